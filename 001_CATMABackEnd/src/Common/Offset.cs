/*
 * Serializable pair of text offsets marking where a hit starts and ends in the source document;
 * neither property checks that start precedes end.
 */
using System;

namespace CATMA_BackEnd.Common
{
    [Serializable]
    public class Offset
    {
        int startOffset;

        public int StartOffset
        {
            get { return startOffset; }
            set { startOffset = value; }
        }
        int endOffset;

        public int EndOffset
        {
            get { return endOffset; }
            set { endOffset = value; }
        }
    }
}
