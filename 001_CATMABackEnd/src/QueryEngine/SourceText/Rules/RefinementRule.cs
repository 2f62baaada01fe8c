/*
 * Passes query execution straight through to its single child node, so a Refinement node yields
 * exactly the Selection that its child returns.
 */
using CATMA_BackEnd.QueryEngine.Parsing;
using Parser = GoldParser.Parser;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;
using CATMA_BackEnd.SelectionManagement;

namespace CATMA_BackEnd.QueryEngine.SourceText.Rules
{
    /// <summary>
    /// A SCG rule that encapsulates a Refinement node.
    /// </summary>
    internal class RefinementRule : NonTerminalNode
    {
        private SyntaxNode refinement;

        internal RefinementRule(Parser goldParser, SyntaxNode refinement)
            : base(goldParser)
	    {
            this.refinement = refinement;
	    }

        /// <summary>
        /// The three managers are handed down unchanged. No filtering, merging or copying happens
        /// at this level.
        /// </summary>
        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            return refinement.Execute(sourceMan, groupMan, markupMan);
        }
    }
}
