/*
 * Runs both child nodes and keeps only those left-hand term occurrences whose position also holds
 * some right-hand term. It builds new Term objects, so the left selection's terms stay unchanged.
 * Left-hand phrases pass through unfiltered, and right-hand phrases are ignored.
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
    class QueryTwoRule : NonTerminalNode
    {
        SyntaxNode lhsSyntaxNode;
        SyntaxNode rhsSyntaxNode;

        internal QueryTwoRule(Parser goldParser, SyntaxNode lhs, SyntaxNode rhs) : base(goldParser)
        {
            this.lhsSyntaxNode = lhs;
            this.rhsSyntaxNode = rhs;
        }
        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            Selection s = new Selection(); // result
            Selection lhsSelection = this.lhsSyntaxNode.Execute(sourceMan, groupMan, markupMan);
            Selection rhsSelection = this.rhsSyntaxNode.Execute(sourceMan, groupMan, markupMan);

            // Only the keys (positions) of this map are used, to test whether a right-hand term
            // sits at a given position.
            Dictionary<int, Term> rhsTermsByPosition = rhsSelection.GetTermsByPosition();

            Status.BeginOperation("Executing a QueryRefinementRule", lhsSelection.Terms.Count);
            foreach (Term lhsTerm in lhsSelection.Terms)
            {
                Term newTerm = new Term { Key = lhsTerm.Key, Frequency = 0  };
                // Example: left positions [3, 8, 12] and right positions {8, 20} give {8}, so the
                // new term gets frequency 1, with the offset and position taken from index 1.
                IEnumerable<int> result = lhsTerm.Positions.Intersect(rhsTermsByPosition.Keys);
                for (int i = 0; i < lhsTerm.Positions.Count; i++)
                {
                    if(result.Contains(lhsTerm.Positions[i]))
                    {
                        newTerm.Frequency++;
                        newTerm.Offsets.Add(lhsTerm.Offsets[i]);
                        newTerm.Positions.Add(lhsTerm.Positions[i]);
                    }
                }
                // Terms with no surviving occurrence are dropped from the result.
                if (newTerm.Frequency > 0)
                {
                    s.Terms.Add(newTerm);
                }
                Status.Step();
            }

            // Phrases are copied from the left selection as they are, with no position test.
            s.Phrases.AddRange(lhsSelection.Phrases);

            return s;
        }
    }
}
