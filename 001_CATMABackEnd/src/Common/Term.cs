using System;
using System.Collections.Generic;
using CATMA_BackEnd.Interfaces;
using CATMA_BackEnd.SelectionManagement;

namespace CATMA_BackEnd.Common
{
    /// <summary>
    /// Represents a tokenized segment of the source document.
    /// </summary>
    [Serializable()]
    public class Term : ISelectable
    {
        /// <summary>
        /// Does the Term belong to the result selection.
        /// </summary>
        private bool selected;

        /// <summary>
        /// Term identifier and is a unique value for each unique
        /// Term/Phrase in the index.
        /// </summary>
        private string key;

        /// <summary>
        /// Number of occurrences of this Term/Phrase.
        /// </summary>
        private int frequency;

        /// <summary>
        /// Offsets for each of the Term/Phrases.
        /// </summary>
        private List<Offset> offsets;

        /// <summary>
        /// Term/Phrase position indicies that are universal for all
        /// markup and source documents.
        /// </summary>
        private List<int> positions;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public Term()
        {
            // Both lists start out empty rather than null, so callers can add to them straight
            // away.
            this.offsets = new List<Offset>();
            this.positions = new List<int>();
            this.selected = false;
        }

        public SelectableType Type
        {
            get { return SelectableType.TERM; }
        }
       
        public bool Selected
        {
            get { return selected; }
            set { selected = value; }
        }
    
        public string Key
        {
            get { return key; }
            set { key = value; }
        }
      
        public int Frequency
        {
            get { return frequency; }
            set { frequency = value; }
        }
      
        public List<Offset> Offsets
        {
            get { return offsets; }
            set { offsets = value; }
        }

        public List<int> Positions
        {
            get { return positions; }
            set { positions = value; }
        }
    }
}
