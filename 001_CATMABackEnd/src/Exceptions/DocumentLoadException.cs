/*
 * Carries a message together with the exception that caused the failure.
 */
using System;

namespace CATMA_BackEnd.Exceptions
{
    public class DocumentLoadException : Exception
    {
        public DocumentLoadException(string message, Exception innerException) : base(message, innerException) { }
    }
}
