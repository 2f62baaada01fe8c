/*
 * Event data holding one log message text, set once by the constructor.
 */
using System;

namespace CATMA_BackEnd.Logging
{
    public class LogMessageEventArgs : EventArgs
    {
        public LogMessageEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; private set; }
    }
}
