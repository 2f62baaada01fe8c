/*
 * Keeps the left-hand term and phrase occurrences that have a right-hand term or phrase near them,
 * within SpanContext token positions on either side. Both children run first. The right side's
 * term and phrase positions are merged into one key set. Two passes follow, one over terms and one
 * over phrases, and each pass reports its own progress. An occurrence is returned only when its
 * window meets that key set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CATMA_BackEnd.QueryEngine.Parsing;
using Parser = GoldParser.Parser;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;
using CATMA_BackEnd.SelectionManagement;
using CATMA_BackEnd.Common;

namespace CATMA_BackEnd.QueryEngine.SourceText.Rules
{
    /// <summary>
    /// A SCG rule that encapsulates an AMP node that is a child of a SelectionTerm parent node.
    /// </summary>
    internal class SelectionTermAmpRule : NonTerminalNode
    {
        SyntaxNode lhsSyntaxNode;
        SyntaxNode rhsSyntaxNode;

        internal SelectionTermAmpRule(Parser goldParser, SyntaxNode lhs, SyntaxNode rhs)
            : base(goldParser)
	    {
            this.lhsSyntaxNode = lhs;
            this.rhsSyntaxNode = rhs;
	    }

        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            Selection ret = new Selection();
            Selection lhsSelection = lhsSyntaxNode.Execute(sourceMan, groupMan, markupMan);
            Selection rhsSelection = rhsSyntaxNode.Execute(sourceMan, groupMan, markupMan);
            Dictionary<int, Term> rhsTermsByPos = rhsSelection.GetTermsByPosition();
            Dictionary<int, Phrase> rhsPhrasesByPos = rhsSelection.GetPhrasesByPosition();
            // The union drops duplicate positions, so a position held by both a term and a phrase
            // counts once.
            IEnumerable<int> rhsKeys = rhsTermsByPos.Keys.Union<int>(rhsPhrasesByPos.Keys);

            Logging.Status.BeginOperation("Executing a SelectionTermAmpRule (Substep: 1/2)", lhsSelection.Terms.Count);
            foreach (Term t in lhsSelection.Terms)
            {
                Term tr = new Term { Key = t.Key, Frequency = 0 };
                // With a SpanContext of 0 or less the window below stays empty, and no term is
                // kept.
                int spanContext = Properties.Settings.Default.SpanContext;
                for (int i = 0; i < t.Positions.Count; i++)
                {
                    List<int> spanPositions = new List<int>();
                    // j starts at 1, so the occurrence's own position is never in its window.
                    // Example: SpanContext 2 and a term at position 10 check 8, 9, 11 and 12, but
                    // not 10.
                    for (int j = 1; j <= spanContext; j++)
                    {
                        spanPositions.Add(t.Positions[i] + j);
                        spanPositions.Add(t.Positions[i] - j);
                    }
                    // Only treat ranges inside the document
                    List<int> intersect = new List<int>(rhsKeys.Intersect(spanPositions));
                    if (intersect.Count > 0)
                    {
                        tr.Frequency += 1;
                        tr.Offsets.Add(t.Offsets[i]);
                        tr.Positions.Add(t.Positions[i]);
                    }
                }
                // Terms with no occurrence near the right side are left out of the result.
                if (tr.Frequency > 0)
                    ret.Terms.Add(tr);
                Logging.Status.Step();
            }

            Logging.Status.BeginOperation("Executing a SelectionTermAmpRule (Substep: 2/2)", lhsSelection.Phrases.Count);
            foreach (Phrase p in lhsSelection.Phrases)
            {
                Phrase pr = new Phrase { Key = p.Key, Frequency = 0 };
                int spanContext = Properties.Settings.Default.SpanContext;
                // FirstTermPositions, LastTermPositions, Offsets and PhraseTerms are parallel
                // lists, and index i refers to one occurrence in each.
                for (int i = 0; i < p.FirstTermPositions.Count; i++)
                {
                    List<int> spanPositions = new List<int>();
                    // A phrase's window lies after its last term and before its first term, so
                    // positions inside the phrase are not checked. Example: first 5, last 7 and
                    // SpanContext 1 check only 4 and 8.
                    for (int j = 1; j <= spanContext; j++)
                    {
                        spanPositions.Add(p.LastTermPositions[i] + j);
                        spanPositions.Add(p.FirstTermPositions[i] - j);
                    }
                    // Only treat ranges inside the document
                    List<int> intersect = new List<int>(rhsKeys.Intersect(spanPositions));
                    if (intersect.Count > 0)
                    {
                        pr.Frequency += 1;
                        pr.FirstTermPositions.Add(p.FirstTermPositions[i]);
                        pr.LastTermPositions.Add(p.LastTermPositions[i]);
                        pr.Offsets.Add(new Offset { StartOffset = p.Offsets[i].StartOffset, EndOffset = p.Offsets[i].EndOffset }); // Create a real copy!
                        // The kept occurrence's entries are appended at the same index in every
                        // list, which keeps the four lists parallel.
                        pr.PhraseTerms.Add(p.PhraseTerms[i]);
                    }
                }
                if (pr.Frequency > 0)
                    ret.Phrases.Add(pr);
                Logging.Status.Step();
            }

            return ret;
        }

    }
}
