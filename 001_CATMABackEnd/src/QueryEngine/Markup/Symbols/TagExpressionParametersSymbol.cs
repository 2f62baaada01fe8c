/*
 * Terminal syntax node holding the parameter text of a tag expression. It exposes that text,
 * trimmed, as TagType for other nodes to read, and it cannot be executed itself.
 */
using System;

using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;
using CATMA_BackEnd.SelectionManagement;

namespace CATMA_BackEnd.QueryEngine.Markup.Symbols
{
    internal class TagExpressionParametersSymbol : TerminalNode
    {
        #region Private Data
        private string parameters;
        private string tagType;
        #endregion

        #region Properties
        internal string TagType { get { return tagType; } }
        #endregion

        #region Constructor
        internal TagExpressionParametersSymbol(GoldParser.Parser goldParser, string parms)
            : base(goldParser)
        {
            parameters = parms;
            // Strips spaces and '=' from both ends only, e.g. " = person" becomes "person"; a null
            // parms throws here.
            tagType = parameters.Trim(' ', '=');
        }
        #endregion

        #region Execution Method
        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            throw new NotImplementedException("The Execute method on the TagExpressionParameters type is meaningless!");
        }
        #endregion

        #region Override Methods
        /// <summary>
        /// Returns the raw text, not the trimmed TagType.
        /// </summary>
        public override string ToString()
        {
            return parameters;
        }
        #endregion
    }
}
