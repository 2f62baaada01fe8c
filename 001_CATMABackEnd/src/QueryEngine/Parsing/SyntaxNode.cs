using CATMA_BackEnd.SelectionManagement;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;

namespace CATMA_BackEnd.QueryEngine.Parsing
{
    /// <summary>
    /// Super class for all SyntaxNodes.
    /// </summary>
    internal abstract class SyntaxNode
    {
        /// <summary>
        /// Execute the node and return the selection.
        /// </summary>
        /// <returns>
        /// Execute the node and return the selection.
        /// </returns>
        internal abstract Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan);
    }
}
