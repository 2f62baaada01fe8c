/*
 * Leaf node that holds the text of a comparison operator. It yields no selection: Execute throws.
 * The Relation property maps the text to an enum value.
 */
using System;

using Parser = GoldParser.Parser;

using CATMA_BackEnd.Common;
using CATMA_BackEnd.Logging;
using CATMA_BackEnd.Exceptions;
using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.SelectionManagement;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;

namespace CATMA_BackEnd.QueryEngine.SourceText.Symbols
{
    class RelationalOperatorSymbol : TerminalNode
    {
        private String stringValue;
        
        internal RelationalOperatorSymbol(Parser goldParser, String strVal) : base(goldParser)
        {
            this.stringValue = strVal;
        }
        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            // Any call throws NotImplementedException.
            throw new NotImplementedException("The Execute method on the RelationalOperator type is meaningless!");
        }
        public override string ToString()
        {
            return this.stringValue;
        }
        internal Relation Relation
        {
            get
            {
                // The match is exact: only "=", "<", ">", "<=" and ">=" are accepted. Any other
                // text, such as "< =" with a space, throws ParserException on every read.
                switch (this.stringValue)
                {
                    case "=":
                        return Relation.EQUALS;
                    case "<":
                        return Relation.SMALLER;
                    case ">":
                        return Relation.GREATER;
                    case "<=":
                        return Relation.SMALLEREQUAL;
                    case ">=":
                        return Relation.GREATEREQUAL;
                    default :
                        throw new ParserException("Invalid Relation");
                }
            }
        }
    }
}
