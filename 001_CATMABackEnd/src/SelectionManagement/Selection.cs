/*
 * Serializable set of selected terms and phrases with lookups by key and by position. The position
 * lookups split every occurrence into its own instance with a frequency of 1, which the full-text
 * view in SelectionManager merges and sorts into text order.
 */
using CATMA_BackEnd.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CATMA_BackEnd.SelectionManagement
{
    [Serializable]
    public class Selection
    {
        List<Term> terms;

        public List<Term> Terms
        {
            get { return terms; }
            set { terms = value; }
        }
        List<Phrase> phrases;

        public List<Phrase> Phrases
        {
            get { return phrases; }
            set { phrases = value; }
        }

        public Selection()
        {
            terms = new List<Term>();
            phrases = new List<Phrase>();
        }

        public Dictionary<string, Term> GetTermsByKey()
        {
            // ToDictionary throws ArgumentException if two terms share a Key; GetPhrasesByKey
            // behaves the same way.
            return Terms.ToDictionary(t => t.Key);
        }

        public Dictionary<string, Phrase> GetPhrasesByKey()
        {
            return Phrases.ToDictionary(p => p.Key);
        }

        /// <summary>
        /// Positions[j] and Offsets[j] are read as parallel lists describing one occurrence.
        /// Example: a term at positions 3 and 9 yields two entries, keyed 3 and 9, each holding one
        /// position and one offset. Two terms at the same position make Add throw
        /// ArgumentException.
        /// </summary>
        public Dictionary<int, Term> GetTermsByPosition()
        {
            Dictionary<int, Term> termsByPosition = new Dictionary<int, Term>();
            for (int i = 0; i < Terms.Count; i++)
            {
                for (int j = 0; j < Terms[i].Positions.Count; j++)
                {
                    Term termInstance = new Term() { Key = Terms[i].Key, Frequency = 1 };
                    termInstance.Positions.Add(Terms[i].Positions[j]);
                    // A new Offset is built so the per-occurrence instance does not share the
                    // Offset object with the original term.
                    termInstance.Offsets.Add(new Offset() { StartOffset = Terms[i].Offsets[j].StartOffset, EndOffset = Terms[i].Offsets[j].EndOffset });
                    termsByPosition.Add(termInstance.Positions[0], termInstance);
                }
            }
            return termsByPosition;
        }

        public Dictionary<int, Phrase> GetPhrasesByPosition()
        {
            Dictionary<int, Phrase> phrasesByPosition = new Dictionary<int, Phrase>();
            for (int i = 0; i < Phrases.Count; i++)
            {
                // FirstTermPositions, LastTermPositions, Offsets and PhraseTerms are indexed in
                // parallel; each occurrence is keyed by its first term position.
                for (int j = 0; j < Phrases[i].FirstTermPositions.Count; j++)
                {
                    Phrase phraseInstance = new Phrase() { Key = Phrases[i].Key, Frequency = 1 };
                    phraseInstance.FirstTermPositions.Add(Phrases[i].FirstTermPositions[j]);
                    phraseInstance.LastTermPositions.Add(Phrases[i].LastTermPositions[j]);
                    phraseInstance.Offsets.Add(new Offset() { StartOffset = Phrases[i].Offsets[j].StartOffset, EndOffset = Phrases[i].Offsets[j].EndOffset });
                    phraseInstance.PhraseTerms.Add(Phrases[i].PhraseTerms[j]);
                    phrasesByPosition.Add(phraseInstance.FirstTermPositions[0], phraseInstance);
                }
            }
            return phrasesByPosition;
        }
    }
}
