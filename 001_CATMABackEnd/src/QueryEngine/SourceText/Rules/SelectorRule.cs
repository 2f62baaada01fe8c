/*
 * Forwards execution to its one child node and returns that child's Selection unchanged, so a
 * Selector node adds no logic of its own.
 */
using Parser = GoldParser.Parser;
using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;
using CATMA_BackEnd.SelectionManagement;

namespace CATMA_BackEnd.QueryEngine.SourceText.Rules
{
    /// <summary>
    /// A SCG rule that encapsulates a Selector node.
    /// </summary>
    internal class SelectorRule : NonTerminalNode
    {
        /// <summary>
        /// This is the only node that Execute consults.
        /// </summary>
        private SyntaxNode child;

        internal SelectorRule(Parser goldParser, SyntaxNode childNode)
            : base(goldParser)
	    {
            child = childNode;
	    }

        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            return child.Execute(sourceMan, groupMan, markupMan);
        }
    }
}
