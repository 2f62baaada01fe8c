using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.SelectionManagement;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;

namespace CATMA_BackEnd.QueryEngine.SourceText.Rules
{
    /// <summary>
    /// A parenthesised selection: its selection is the inner selection's.
    /// </summary>
    class BaseSelectionRule : NonTerminalNode
    {
        private SyntaxNode selection;

        internal BaseSelectionRule(GoldParser.Parser goldParser, SyntaxNode selection) : base(goldParser)
        {
            this.selection = selection;
        }
        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            return this.selection.Execute(sourceMan, groupMan, markupMan);
        }
    }
}
