/*
 * Context kinds KWIC, VARIABLE and FULLTEXT, numbered 0 to 2 in order.
 */
namespace CATMA_BackEnd.SelectionManagement
{
    public enum ContextType
    {
        KWIC,
        VARIABLE,
        FULLTEXT
    }
}
