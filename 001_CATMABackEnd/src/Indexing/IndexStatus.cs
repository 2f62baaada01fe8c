/*
 * Two settable flags, indexed and current, with no logic of their own; both start false.
 */
namespace CATMA_BackEnd.Indexing
{
    internal class IndexStatus
    {
        private bool isIndexed;
        private bool isCurrent;

        internal bool IsIndexed { get { return isIndexed; } set { isIndexed = value; } }
        internal bool IsCurrent { get { return isCurrent; } set { isCurrent = value; } }
    }
}
