/*
 * Groups four lists that the constructor starts empty, so callers can append to them without null
 * checks. Nothing in this class keeps the four lists the same length or in step with one another,
 * and each setter replaces a list outright, so any caller that fills them must keep them aligned
 * itself.
 */
using System.Collections.Generic;

using CATMA_BackEnd.Common;

namespace CATMA_BackEnd.Indexing
{
    internal class TermInfo
    {
        private List<string> terms;
        private List<int> termFrequencies;
        /// <summary>
        /// One inner list per entry, unlike TermFrequencies, which holds a single number per entry.
        /// </summary>
        private List<List<Offset>> termOffsets;
        private List<List<int>> termPositions;

        internal TermInfo()
        {
            this.terms = new List<string>();
            this.termFrequencies = new List<int>();
            this.termOffsets = new List<List<Offset>>();
            this.termPositions = new List<List<int>>();
        }

        internal List<string> Terms
        {
            get
            {
                return this.terms;
            }
            set
            {
                this.terms = value;
            }
        }
        internal List<int> TermFrequencies
        {
            get
            {
                return this.termFrequencies;
            }
            set
            {
                this.termFrequencies = value;
            }
        }
        internal List<List<Offset>> TermOffsets
        {
            get
            {
                return this.termOffsets;
            }
            set
            {
                this.termOffsets = value;
            }
        }
        internal List<List<int>> TermPositions
        {
            get
            {
                return this.termPositions;
            }
            set
            {
                this.termPositions = value;
            }
        }
    }
}
