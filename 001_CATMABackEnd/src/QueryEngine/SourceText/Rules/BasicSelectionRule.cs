/*
 * Query tree node that wraps a single child: it passes the same three managers down and returns
 * the child's selection unchanged, adding no filtering or merging of its own.
 */
using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.SelectionManagement;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;

namespace CATMA_BackEnd.QueryEngine.SourceText.Rules
{
    class BasicSelectionRule : NonTerminalNode
    {
        private SyntaxNode phrase; 

        internal BasicSelectionRule(GoldParser.Parser goldParser, SyntaxNode phrase) : base(goldParser)
        {
            this.phrase = phrase;
        }
        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            return this.phrase.Execute(sourceMan, groupMan, markupMan);
        }       
    }
}
