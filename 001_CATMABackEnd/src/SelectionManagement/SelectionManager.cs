/*
 * Holds the current selection and turns it into display rows, reporting progress through Status.
 * The context views give each term or phrase key its own list of rows, whose before, hit and after
 * text comes from ContextController. The full-text view merges every occurrence of every term and
 * phrase into one list ordered by position. Each of its rows carries the text since the previous
 * hit and the hit itself, and the last row also holds the rest of the document.
 */
using CATMA_BackEnd.Common;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.Interfaces;
using CATMA_BackEnd.Logging;
using CATMA_BackEnd.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CATMA_BackEnd.SelectionManagement
{
    class SelectionManager
    {
        private Selection currentSelection;
        public Selection CurrentSelection
        {
            get { return currentSelection; }
            set { currentSelection = value; }
        }

        /// <summary>
        /// A null current selection returns empty results. Progress runs in two phases, first over
        /// terms and then over phrases, with one step per key.
        /// </summary>
        internal SelectionResults GenerateSelectionResults(ContextType context, SourceDocumentManager sdm)
        {
            SelectionResults results = new SelectionResults();
            if (currentSelection != null)
            {
				Status.BeginOperation("Generating Selection Results (" + context.ToString() + " - Substep: 1/2)", currentSelection.Terms.Count);
                foreach (Term term in currentSelection.Terms)
                {
                    List<SelectionResultRow> resultList = new  List<SelectionResultRow>();
					foreach (int position in term.Positions)
					{
						// The returned array holds the text before, the hit and the text after, in
						// that order.
						string[] termContext = ContextController.GetTermContext(position, context, sdm);
						resultList.Add(new SelectionResultRow() { Type = term.Type, HitPosition = position, TextBefore = termContext[0], Hit = termContext[1], TextAfter = termContext[2] });
                    }
                    results.Items.Add(term.Key, resultList);
					Status.Step();
                }
				Status.BeginOperation("Generating Selection Results (" + context.ToString() + " - Substep: 2/2)", currentSelection.Phrases.Count);
				foreach (Phrase phrase in currentSelection.Phrases)
                {
                    List<SelectionResultRow> resultList = new List<SelectionResultRow>();
					for (int i = 0; i < phrase.FirstTermPositions.Count; i++)
					{
						// A phrase hit spans from its first to its last term position, while
						// HitPosition records only the first.
						string[] phraseContext = ContextController.GetPhraseContext(phrase.FirstTermPositions[i], phrase.LastTermPositions[i], context, sdm);
						resultList.Add(new SelectionResultRow() { Type = phrase.Type, HitPosition = phrase.FirstTermPositions[i], TextBefore = phraseContext[0], Hit = phraseContext[1], TextAfter = phraseContext[2] });
                    }
                    results.Items.Add(phrase.Key, resultList);
					Status.Step();
                }
            }
            return results;
        }

        internal List<SelectionResultRow> GenerateFullTextSelectionResults(SourceDocumentManager sdm)
        {
            List<SelectionResultRow> results = new List<SelectionResultRow>();
            if (currentSelection != null)
            {
                Dictionary<int, Term> termMap = currentSelection.GetTermsByPosition();
                Dictionary<int, Phrase> phraseMap = currentSelection.GetPhrasesByPosition();
                // Keys and values are concatenated in the same order so that index i still pairs
                // each position with its own instance.
                List<int> keys = termMap.Keys.ToList();
                List<ISelectable> values = termMap.Values.Cast<ISelectable>().ToList();
                keys = new List<int>(keys.Concat(phraseMap.Keys.ToList()));
                values = new List<ISelectable>(values.Concat(phraseMap.Values.Cast<ISelectable>().ToList()));

                Dictionary<int, ISelectable> map = new Dictionary<int, ISelectable>();
                // A phrase starting at the same position as a term makes Add throw
                // ArgumentException.
                for (int i = 0; i < keys.Count; i++) { map.Add(keys[i], values[i]); }

                List<KeyValuePair<int, ISelectable>> sortedList = map.OrderBy(kvp => kvp.Key).ToList();
                // Index of the most recent hit that received a row; every gap is measured from
                // that hit's end offset.
                int lastIndex = 0;
				Status.BeginOperation("Generating Selection Results (" + ContextType.FULLTEXT.ToString() + ")", sortedList.Count);
                for (int i = 0; i < sortedList.Count; i++)
				{
					if (i == 0)
					{
						// The first row runs from offset 0 up to the first hit. Only when this hit
						// is also the last does TextAfter carry the rest of the document.
						results.Add(new SelectionResultRow() { TextBefore = sdm.GetText(0, sortedList[i].Value.Offsets[0].StartOffset), Hit = sdm.GetText(sortedList[i].Value.Offsets[0].StartOffset, sortedList[i].Value.Offsets[0].EndOffset), Type = sortedList[i].Value.Type, TextAfter = (i == (sortedList.Count-1)) ? sdm.GetText(sortedList[i].Value.Offsets[0].EndOffset) : null });
					}
					else
					{
						string textBetween = sdm.GetText(sortedList[lastIndex].Value.Offsets[0].EndOffset, sortedList[i].Value.Offsets[0].StartOffset);
                        // When there is no text between the two hits, this hit gets no row and
                        // lastIndex stays unchanged, so the next gap is measured from the earlier
                        // hit's end.
                        if (string.IsNullOrEmpty(textBetween)) 
						{
							// If the skipped hit is the final one, a closing row without a Hit
							// carries the text after the last hit that did get a row.
							if (i == (sortedList.Count - 1))
							{
								results.Add(new SelectionResultRow() { TextBefore = sdm.GetText(sortedList[lastIndex].Value.Offsets[0].EndOffset) });
							}
							continue; 
						}
						lastIndex = i;
						// TextAfter is filled only on the final hit, so the rows joined in order
						// reproduce the document text around the hits.
						results.Add(new SelectionResultRow() { TextBefore = textBetween, Hit = sdm.GetText(sortedList[i].Value.Offsets[0].StartOffset, sortedList[i].Value.Offsets[0].EndOffset), Type = sortedList[i].Value.Type, TextAfter = (i == (sortedList.Count-1)) ? sdm.GetText(sortedList[i].Value.Offsets[0].EndOffset) : null });
					}
					Status.Step();
				}
            }
            return results;
        }
    }
}
