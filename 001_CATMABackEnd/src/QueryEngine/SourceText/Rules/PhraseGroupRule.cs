using System.Collections.Generic;
using System.Linq;

using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.GroupManagement;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.SelectionManagement;
using CATMA_BackEnd.Common;
using CATMA_BackEnd.Logging;
using CATMA_BackEnd.Persistence;

namespace CATMA_BackEnd.QueryEngine.SourceText.Rules
{
    /// <summary>
    /// Matches an lhs expression immediately followed by an rhs expression. It keeps the lhs
    /// occurrences whose next word position starts any term or phrase of the rhs selection. The
    /// result holds only lhs items, and only the matching occurrences of each.
    /// </summary>
    internal class PhraseGroupRule : NonTerminalNode
    {
        private SyntaxNode lhsSyntaxNode;
        private SyntaxNode rhsSyntaxNode;

        internal PhraseGroupRule(GoldParser.Parser goldParser,
            SyntaxNode lhs, SyntaxNode rhs)
            : base(goldParser)
        {
            lhsSyntaxNode = lhs;
            rhsSyntaxNode = rhs;
        }

        internal override Selection Execute(SourceDocumentManager sourceMan,
            GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            Selection resultFound = new Selection();

            Selection lhs = lhsSyntaxNode.Execute(sourceMan, groupMan, markupMan);
            Selection rhs = rhsSyntaxNode.Execute(sourceMan, groupMan, markupMan);

            Dictionary<int, Term> rhsTermsByBeginPos = rhs.GetTermsByPosition();
            Dictionary<int, Phrase> rhsPhrasesByBeginPos = rhs.GetPhrasesByPosition();
            // Union is lazy, so each Contains below enumerates both key sets again rather than
            // using a prebuilt set.
            IEnumerable<int> rhsPositions = rhsTermsByBeginPos.Keys.Union(rhsPhrasesByBeginPos.Keys);
            
            Status.BeginOperation("Executing a PhraseGroupRule (Substep: 1/2)", lhs.Terms.Count);

            foreach (Term token in lhs.Terms)
            {
                Term term = new Term() { Key = token.Key, Frequency = 0 };

                // Positions and Offsets are parallel lists, so index i pairs an occurrence with
                // its character range.
                for (int i = 0; i < token.Positions.Count; i++)
                {
                    // Example: lhs "the" at positions 4 and 9 with an rhs term at position 5 keeps
                    // only position 4, giving Frequency 1.
                    int pos = token.Positions[i] + 1;

                    if (rhsPositions.Contains(pos))
                    {
                        term.Frequency += 1;
                        term.Offsets.Add(token.Offsets[i]);
                        term.Positions.Add(token.Positions[i]);
                    }
                }

                // Terms with no matching occurrence are dropped from the result.
                if (term.Frequency > 0)
                {
                    resultFound.Terms.Add(term);
                }

                Status.Step();
            }

            Status.BeginOperation("Executing a PhraseGroupRule (Substep: 2/2)", lhs.Phrases.Count);
            
            foreach (Phrase phrase in lhs.Phrases)
            {
                Phrase item = new Phrase() { Key = phrase.Key, Frequency = 0 };

                for (int i = 0; i < phrase.LastTermPositions.Count; i++)
                {
                    // For a phrase the following word is after its last term, so the last-term
                    // position is the one compared.
                    int pos = phrase.LastTermPositions[i] + 1;

                    if (rhsPositions.Contains(pos))
                    {
                        item.Frequency += 1;
                        item.FirstTermPositions.Add(phrase.FirstTermPositions[i]);
                        item.LastTermPositions.Add(phrase.LastTermPositions[i]);
                        // Phrase offsets are copied into new Offset objects, while term offsets
                        // above share the lhs objects.
                        item.Offsets.Add(new Offset()
                        {
                            StartOffset = phrase.Offsets[i].StartOffset,
                            EndOffset = phrase.Offsets[i].EndOffset
                        });
                        item.PhraseTerms.Add(phrase.PhraseTerms[i]);
                    }
                }

                if (item.Frequency > 0)
                {
                    resultFound.Phrases.Add(item);
                }

                Status.Step();
            }

            return resultFound;
        }
    }
}
