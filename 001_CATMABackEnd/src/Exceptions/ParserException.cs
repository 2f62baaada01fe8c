/*
 * Carries only a message; unlike its sibling exceptions, it takes no inner exception.
 */
using System;

namespace CATMA_BackEnd.Exceptions
{
    public class ParserException : Exception
    {
        public ParserException(string message) : base(message) { }
    }
}
