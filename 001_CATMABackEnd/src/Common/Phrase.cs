/*
 * Holds one phrase key and its occurrences as parallel lists: index i of Offsets,
 * FirstTermPositions, LastTermPositions and PhraseTerms all describe the same occurrence.
 * Frequency is a separate count that the query rules increment alongside each add, so nothing in
 * this class keeps it equal to the list lengths. The constructor starts every list empty and
 * Selected false, which lets rules add to a fresh Phrase without null checks.
 */
using System;
using System.Collections.Generic;

using CATMA_BackEnd.Interfaces;
using CATMA_BackEnd.SelectionManagement;

namespace CATMA_BackEnd.Common
{
    [Serializable]
    public class Phrase : ISelectable
    {
        private bool selected;
        private string key;
        private int frequency;
        private List<Offset> offsets;
        /// <summary>
        /// Positions of the first and last term of each occurrence; the query rules match phrases
        /// only by the first position.
        /// </summary>
        private List<int> firstTermPositions;
        private List<int> lastTermPositions;
        private List<List<Term>> phraseTerms;

        public SelectableType Type { get { return SelectableType.PHRASE; } }
        public bool Selected { get { return selected; } set { this.selected = value; } }
        public string Key { get { return this.key; } set { this.key = value; } }
        public int Frequency { get { return this.frequency; } set { this.frequency = value; } }
        public List<Offset> Offsets { get { return this.offsets; } set { this.offsets = value; } }
        public List<int> FirstTermPositions { get { return this.firstTermPositions; } set { this.firstTermPositions = value; } }
        public List<int> LastTermPositions { get { return this.lastTermPositions; } set { this.lastTermPositions = value; } }
        public List<List<Term>> PhraseTerms { get { return this.phraseTerms; } set { this.phraseTerms = value; } }
        
        public Phrase()
        {
            this.offsets = new List<Offset>();
            this.firstTermPositions = new List<int>();
            this.lastTermPositions = new List<int>();
            this.phraseTerms = new List<List<Term>>();
            this.selected = false;
        }
    }
}
