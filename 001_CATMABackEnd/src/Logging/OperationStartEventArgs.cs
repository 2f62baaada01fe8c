/*
 * Event data naming an operation and its maximum value; the constructor sets both and nothing can
 * change them afterwards.
 */
using System;

namespace CATMA_BackEnd.Logging
{
    public class OperationStartEventArgs : EventArgs
    {
        public OperationStartEventArgs(string name, int maxValue)
        {
            Name = name;
            MaxValue = maxValue;
        }

        public string Name { get; private set; }
        public int MaxValue { get; private set; }
    }
}
