/*
 * Carries a message and the underlying exception, passing both to the base Exception.
 */
using System;

namespace CATMA_BackEnd.Exceptions
{
    public class IndexerException : Exception
    {
        public IndexerException(string message, Exception innerException) : base(message, innerException) { }
    }
}
