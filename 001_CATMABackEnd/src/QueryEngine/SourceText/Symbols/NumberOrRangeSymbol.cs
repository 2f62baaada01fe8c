/*
 * Parses a query token into either a single integer or a "from-to" range and exposes the parsed
 * values through read-only properties. Execute always throws, so this node serves only as a parsed
 * value for other nodes to read.
 */
using System;
using System.Linq;
using Parser = GoldParser.Parser;
using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;
using CATMA_BackEnd.SelectionManagement;

namespace CATMA_BackEnd.QueryEngine.SourceText.Symbols
{
    /// <summary>
    /// An SCG symbol that encapsulates a NumberOrRange node.
    /// </summary>
    internal class NumberOrRangeSymbol : TerminalNode
    {
        private String stringValue;
        private bool isRange = false;
        private int number;
        private int from;
        private int to;

        internal bool IsRange
        {
            get { return isRange; }
        }

        internal int Number
        {
            get { return number; }
        }

        internal int From
        {
            get { return from; }
        }

        internal int To
        {
            get { return to; }
        }

        internal NumberOrRangeSymbol(Parser goldParser, String strVal)
            : base(goldParser)
	    {
            stringValue = strVal;
            // Any '-' makes the token a range. For a range, Number stays 0. For a single number,
            // From and To stay 0.
            if (stringValue.Contains('-'))
            {
                this.isRange = true;
                // Only the first two parts are read, so "1-2-3" gives From 1 and To 2.
                String[] parts = stringValue.Split(new char[] { '-' });
                this.from = Convert.ToInt32(parts[0]);
                this.to = Convert.ToInt32(parts[1]);
                // The upper bound must be strictly greater than the lower one. "3-7" is accepted,
                // while "5-5" and "7-3" throw.
                if (!(to > from))
                    throw new Exception("Invalid range specified");
            }
            else
            {
                // Convert.ToInt32 throws a FormatException when the text is not an integer.
                this.number = Convert.ToInt32(stringValue);
            }
	    }

        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            throw new NotImplementedException("The Execute method on the NumberOrRange type is meaningless!");
        }

        public override String ToString()
        {
            return stringValue;
        }
    }
}
