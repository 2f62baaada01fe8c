using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.SelectionManagement;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;
using System.Threading;

namespace CATMA_BackEnd.QueryEngine.SourceText.Symbols
{
    /// <summary>
    /// Handles a user specified phrase.
    /// 
    /// {phraseLiteral} 
    /// </summary>
    internal class PhraseSymbol : TerminalNode
    {
        private string stringValue;

        private int remainingWorkItems;
        private ManualResetEvent manualResetEvent;

        internal PhraseSymbol(GoldParser.Parser goldParser, string strVal) : base(goldParser)
        {
            stringValue = strVal;
        }

        /// <summary>
        /// Returns the selection of terms that are included in the phrase.
        /// </summary>
        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            Selection selection = new Selection();
            // remove quotation marks from query
            Indexing.PhraseInfo phraseInfo = sourceMan.GetPhraseInfo(this.stringValue.Trim('"'));

            if (phraseInfo != null && phraseInfo.Exists)
            {
                Common.Phrase phrase = new Common.Phrase();
                StringBuilder stringBuilder = new StringBuilder();

                // key of this phrase is built using the terms
                foreach (string term in phraseInfo.Terms)
                {
                    stringBuilder.Append(term);
                    stringBuilder.Append(' ');
                }

                //remove last whitespace
                stringBuilder.Remove(stringBuilder.Length - 1, 1);

                phrase.Key = stringBuilder.ToString();

                // For a phrase of n terms the tail holds terms 1 to n-1; for a one-term phrase it
                // is empty and each start position is a complete hit.
                List<string> tail = phraseInfo.Terms.GetRange(1, phraseInfo.Terms.Count - 1);
                Common.Term head = sourceMan.Terms[phraseInfo.Terms[0]];

                // a phrase can only start at the positions of its first term
                remainingWorkItems = head.Positions.Count;
                manualResetEvent = new ManualResetEvent(false);
                for (int x = 0; x < head.Positions.Count; x++)
                {
                    phrase.PhraseTerms.Add(new List<Common.Term>());
                    phrase.PhraseTerms[x].Add(sourceMan.TermsByPosition[head.Positions[x]]);
                    // Each work item gets its own copy of the tail because GetNextPhraseTerm
                    // removes from it; its list of phrase terms is shared with
                    // phrase.PhraseTerms[x].
                    ThreadStateObject state = new ThreadStateObject() { Tail = new List<string>(tail), PhraseTermsList = phrase.PhraseTerms[x], TermsByPos = sourceMan.TermsByPosition };
                    System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(ThreadPoolCallback), state);
                }
                // wait until all phrase start positions have been processed before continuing
                manualResetEvent.WaitOne(); 
                manualResetEvent.Close();

                // remove all instances of multiple hits for the same phrase
                bool circulate = true;
                while (circulate)
                {
                    circulate = false;
                    for (int x = 0; x < phrase.PhraseTerms.Count; x++)
                    {
                        // should be removed
                        if (phrase.PhraseTerms[x].Count != phraseInfo.Terms.Count)
                        {
                            phrase.PhraseTerms.RemoveAt(x);
                            circulate = true;
                            break; // exit for loop
                        }
                    }
                }

                // Frequency counts only the complete matches that are left after the filtering
                // above.
                phrase.Frequency = phrase.PhraseTerms.Count;

                // calculate additional characteristics for each phrase
                foreach (List<Common.Term> terms in phrase.PhraseTerms)
                {
                    // Only Positions[0] and Offsets[0] are read, so each term in the list is taken
                    // to stand for a single occurrence, as stored per position in TermsByPosition.
                    phrase.FirstTermPositions.Add(terms[0].Positions[0]);
                    phrase.LastTermPositions.Add(terms[phraseInfo.Terms.Count - 1].Positions[0]);

                    phrase.Offsets.Add(new Common.Offset()
                    {
                        StartOffset = terms[0].Offsets[0].StartOffset,
                        EndOffset = terms[phraseInfo.Terms.Count - 1].Offsets[0].EndOffset
                    });
                }

                selection.Phrases.Add(phrase);
            }
            return selection;
        }

        /// <summary>
        /// To find further terms of a phrase only processing has to be done on the specified terms.
        /// Therefore we are using the ThreadPool mechanism to allow different phrase building processes
        /// to run in parallel.
        /// </summary>
        public void ThreadPoolCallback(Object state)
        {
            ThreadStateObject data = (ThreadStateObject)state;
            GetNextPhraseTerm(data);

            // The decrement is atomic and its result is read, so only the last work item calls Set,
            // after its list is finished.
            if (Interlocked.Decrement(ref remainingWorkItems) == 0)
            {
                manualResetEvent.Set();
            }
        }

        public override string ToString()
        {
            return stringValue;
        }

        private void GetNextPhraseTerm(ThreadStateObject state)
        {

            if (state.Tail.Count >= 1)
            {
                IEnumerable<Common.Term> phraseTermQuery;

                // set control variables to new values
                string nextTerm = state.Tail[0];
                // The next term must sit exactly one position after the last term found; if
                // nothing matches there, the list stops growing while the tail is still used up.
                int nextPosition = state.PhraseTermsList[state.PhraseTermsList.Count - 1].Positions[0] + 1;

                // use LINQ to query the Dictionary<int, Common.Term> TermsByPos
                phraseTermQuery = from kvp in state.TermsByPos
                                  where kvp.Key == nextPosition && kvp.Value.Key == nextTerm
                                  select kvp.Value;

                state.PhraseTermsList.AddRange(phraseTermQuery);
                state.Tail.RemoveAt(0);
                // The recursion goes one level deep for each tail term, so its depth equals the
                // number of terms in the phrase minus one.
                GetNextPhraseTerm(state);
            }
        }
    }

    /// <summary>
    /// A separate state holder for each work item, so the threads share no list that they change.
    /// </summary>
    internal class ThreadStateObject
    {
        internal List<string> Tail;
        internal List<Common.Term> PhraseTermsList;
        internal Dictionary<int, Common.Term> TermsByPos;
    }
}
