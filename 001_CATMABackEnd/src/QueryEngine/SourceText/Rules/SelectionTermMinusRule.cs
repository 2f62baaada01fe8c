/*
 * Subtracts the right-hand selection from the left by position. A left-hand term occurrence, or
 * phrase occurrence judged by its first-term position, is kept only if no right-hand term sits at
 * that position and no right-hand phrase starts there. It builds new Term and Phrase objects, so
 * the left selection is left unchanged. Entries left with no occurrences are dropped.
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
    class SelectionTermMinusRule : NonTerminalNode
    {
        SyntaxNode lhsSyntaxNode;
        SyntaxNode rhsSyntaxNode;

        internal SelectionTermMinusRule(Parser goldParser, SyntaxNode lhs, SyntaxNode rhs) : base(goldParser)
        {
            this.lhsSyntaxNode = lhs;
            this.rhsSyntaxNode = rhs;
        }
        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            Selection s = new Selection(); // result
            Selection lhsSelection = this.lhsSyntaxNode.Execute(sourceMan, groupMan, markupMan);
            Selection rhsSelection = this.rhsSyntaxNode.Execute(sourceMan, groupMan, markupMan);

            Dictionary<int, Term> rhsTermsByPosition = rhsSelection.GetTermsByPosition();
            Dictionary<int, Phrase> rhsPhrasesByPosition = rhsSelection.GetPhrasesByPosition();

            // Example: right terms at {4, 7} and right phrases starting at {7, 10} give the
            // blocked set {4, 7, 10}.
            IEnumerable<int> rhsTermPhrasePositions = rhsTermsByPosition.Keys.Union(rhsPhrasesByPosition.Keys);

            Status.BeginOperation("Executing a SelectionTermMinusRule (Substep: 1/2)", lhsSelection.Terms.Count);
            foreach (Term lhsTerm in lhsSelection.Terms)
            {
                Term newTerm = new Term { Key = lhsTerm.Key, Frequency = 0  };
                // Example: left positions [4, 5, 10] against the blocked set {4, 7, 10} give {4,
                // 10}, so only position 5 is kept and the new frequency is 1.
                IEnumerable<int> result = lhsTerm.Positions.Intersect(rhsTermPhrasePositions);
                for (int i = 0; i < lhsTerm.Positions.Count; i++)
                {
                    if(!result.Contains(lhsTerm.Positions[i]))
                    {
                        newTerm.Frequency++;
                        newTerm.Offsets.Add(lhsTerm.Offsets[i]);
                        newTerm.Positions.Add(lhsTerm.Positions[i]);
                    }
                }
                if (newTerm.Frequency > 0)
                {
                    s.Terms.Add(newTerm);
                }
                Status.Step();
            }

            Status.BeginOperation("Executing a SelectionTermMinusRule (Substep: 2/2)", lhsSelection.Phrases.Count);
            foreach (Phrase lhsPhrase in lhsSelection.Phrases)
            {
                // Only the first-term position is tested, so a phrase that starts on a free
                // position survives even if its later terms overlap right-hand matches.
                Phrase newPhrase = new Phrase { Key = lhsPhrase.Key, Frequency = 0 };

                IEnumerable<int> result = lhsPhrase.FirstTermPositions.Intersect(rhsTermPhrasePositions);
                for (int i = 0; i < lhsPhrase.FirstTermPositions.Count; i++)
                {
                    
                    if (!result.Contains(lhsPhrase.FirstTermPositions[i])) 
                    {
                        newPhrase.Frequency++;
                        newPhrase.FirstTermPositions.Add(lhsPhrase.FirstTermPositions[i]);
                        newPhrase.LastTermPositions.Add(lhsPhrase.LastTermPositions[i]);
                        // The offset is copied into a new Offset object, while the PhraseTerms
                        // entry below is added as the same list reference.
                        newPhrase.Offsets.Add(new Offset { StartOffset = lhsPhrase.Offsets[i].StartOffset, EndOffset = lhsPhrase.Offsets[i].EndOffset });
                        newPhrase.PhraseTerms.Add(lhsPhrase.PhraseTerms[i]);
                    }
                }
                // Phrases with no surviving occurrence are not added to the result.
                if (newPhrase.Frequency > 0)
                {
                    s.Phrases.Add(newPhrase);
                }
                Status.Step();
            }

            return s;
        }
    }
}
