/*
 * Merges two selections into their union by key. A left-hand term or phrase that shares its key
 * with a right-hand one gains the right-hand occurrences it lacks. Entries that exist only on the
 * right are appended unchanged. The left-hand Term and Phrase objects are updated in place, so the
 * result shares them with lhsSelection. Two progress operations run in turn, one for terms and one
 * for phrases.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using Parser = GoldParser.Parser;

using CATMA_BackEnd.Common;
using CATMA_BackEnd.Logging;
using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.SelectionManagement;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;

namespace CATMA_BackEnd.QueryEngine.SourceText.Rules
{
    class SelectionRule : NonTerminalNode
    {
        SyntaxNode lhsSyntaxNode;
        SyntaxNode rhsSyntaxNode;

        internal SelectionRule(Parser goldParser, SyntaxNode lhs, SyntaxNode rhs) : base(goldParser)
        {
            this.lhsSyntaxNode = lhs;
            this.rhsSyntaxNode = rhs;
        }
        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            Selection s = new Selection(); // result
            Selection lhsSelection = this.lhsSyntaxNode.Execute(sourceMan, groupMan, markupMan);
            Selection rhsSelection = this.rhsSyntaxNode.Execute(sourceMan, groupMan, markupMan);

            // Right-hand terms are reached both by key, to find a same-key partner, and by
            // position, to fetch the offset for a new position.
            Dictionary<string, Term> rhsTermsByKey = rhsSelection.GetTermsByKey();
            Dictionary<int, Term> rhsTermsByPosition = rhsSelection.GetTermsByPosition();

            Dictionary<string, Phrase> rhsPhrasesByKey = rhsSelection.GetPhrasesByKey();
            Dictionary<int, Phrase> rhsPhrasesByPosition = rhsSelection.GetPhrasesByPosition();

            Status.BeginOperation("Executing a SelectionRule (Substep: 1/2)", lhsSelection.Terms.Count);
            foreach (Term lhsTerm in lhsSelection.Terms)
            {
                if (rhsTermsByKey.ContainsKey(lhsTerm.Key))
                {
                    Term rhsTerm = rhsTermsByKey[lhsTerm.Key];
                    // Example: left positions [2, 5] and right positions [5, 9] give 9, so the
                    // left term becomes [2, 5, 9], its frequency rises by 1, and its new offset is
                    // the first offset of the term stored under position 9.
                    IEnumerable<int> result = rhsTerm.Positions.Except(lhsTerm.Positions);
                    foreach (int index in result)
                    {
                        lhsTerm.Frequency++;
                        lhsTerm.Positions.Add(index);
                        lhsTerm.Offsets.Add(rhsTermsByPosition[index].Offsets[0]);
                    }
                    // Removing the matched key leaves only right-only terms in the map, for the
                    // append below.
                    rhsTermsByKey.Remove(lhsTerm.Key);
                }
                // A left term is kept even when the right side has no term with its key.
                s.Terms.Add(lhsTerm);
                Status.Step();
            }
            // rhsTermsByKey contains now the remainder rhsTerms which are not in lhsTerms
            s.Terms.AddRange(rhsTermsByKey.Values);

            Status.BeginOperation("Executing a SelectionRule (Substep 2/2)", lhsSelection.Phrases.Count);
            foreach (Phrase lhsPhrase in lhsSelection.Phrases)
            {
                if (rhsPhrasesByKey.ContainsKey(lhsPhrase.Key))
                {
                    Phrase rhsPhrase = rhsPhrasesByKey[lhsPhrase.Key];
                    // Phrase occurrences are compared by first-term position only; the last
                    // position, offset and term list of each new occurrence are taken from index 0
                    // of the right phrase stored under that first position.
                    IEnumerable<int> result = rhsPhrase.FirstTermPositions.Except(lhsPhrase.FirstTermPositions);
                    foreach (int index in result)
                    {
                        lhsPhrase.Frequency++;
                        lhsPhrase.FirstTermPositions.Add(index);
                        lhsPhrase.LastTermPositions.Add(rhsPhrasesByPosition[index].LastTermPositions[0]);
                        lhsPhrase.Offsets.Add(rhsPhrasesByPosition[index].Offsets[0]);
                        lhsPhrase.PhraseTerms.Add(rhsPhrasesByPosition[index].PhraseTerms[0]);
                    }
                    // As with terms, removing the key leaves only right-only phrases for the final
                    // append.
                    rhsPhrasesByKey.Remove(lhsPhrase.Key);
                }
                s.Phrases.Add(lhsPhrase);
                Status.Step();
            }
            // rhsPhrasesByKey contains now the remainder rhsPhrases which are not in lhsPhrases
            s.Phrases.AddRange(rhsPhrasesByKey.Values);

            return s;
        }
    }
}
