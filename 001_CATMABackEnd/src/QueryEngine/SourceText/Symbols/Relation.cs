/*
 * Five comparison kinds: equal, smaller, greater, and the two inclusive forms.
 */
namespace CATMA_BackEnd.QueryEngine.SourceText.Symbols
{
    internal enum Relation
    {
        EQUALS,
        SMALLER,
        GREATER,
        SMALLEREQUAL,
        GREATEREQUAL
    }
}
