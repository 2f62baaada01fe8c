using System.Collections.Generic;
using System.Linq;

namespace CATMA_BackEnd.Indexing
{
    /// <summary>
    /// A container class to return general information about a phrase.
    /// </summary>
    internal class PhraseInfo
    {
        /// <summary>
        /// Does the phrase exist?
        /// </summary>
        private bool exists;

        /// <summary>
        /// Stores the Keys of all Terms that compose the phrase so that it can be
        /// retrieved from the relational data generator.
        /// </summary>
        private List<string> terms;

        /// <summary>
        /// Default constructor.
        /// </summary>
        internal PhraseInfo()
        {
            // Terms starts out empty; PhraseSymbol reads Terms[0] and builds from the list only
            // when Exists is true, so an existing phrase needs at least one key.
            terms = new List<string>();
        }

        /// <summary>
        /// Does the phrase exist?
        /// </summary>
        internal bool Exists
        {
            get { return exists; }
            set { exists = value; }
        }

        /// <summary>
        /// Keys of the Terms that compose the phrase.
        /// </summary>
        internal List<string> Terms
        {
            get { return terms; }
            set { terms = value; }
        }
    }
}
