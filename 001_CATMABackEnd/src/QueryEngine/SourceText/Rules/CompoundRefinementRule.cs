/*
 * Narrows the left-hand selection to those term occurrences that sit at the same token position as
 * some term of the right-hand selection. Both child nodes are executed first with the same three
 * managers. The right result is turned into a map keyed by position. Each left term is then
 * rebuilt with only its matching occurrences.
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
using CATMA_BackEnd.Logging;

namespace CATMA_BackEnd.QueryEngine.SourceText.Rules
{
    /// <summary>
    /// A SCG rule that encapsulates a CompoundRefinement node.
    /// </summary>
    internal class CompoundRefinementRule : NonTerminalNode
    {
        SyntaxNode lhsSyntaxNode;
        SyntaxNode rhsSyntaxNode;

        internal CompoundRefinementRule(Parser goldParser, SyntaxNode lhs, SyntaxNode rhs)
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
            // Only the keys of this map are used, as the set of positions that hold a right-hand
            // term.
            Dictionary<int, Term> rhsTermsByPos = rhsSelection.GetTermsByPosition();

            Status.BeginOperation("Executing a CompoundRefinementRule", lhsSelection.Terms.Count);
            foreach (Term t in lhsSelection.Terms)
            {
                Term tr = new Term { Key = t.Key, Frequency = 0 };
                IEnumerable<int> keys = t.Positions.Intersect<int>(rhsTermsByPos.Keys);
                // Positions and Offsets are parallel lists, so index i picks the position and
                // offset of one occurrence. Example: positions [3, 7, 12] with right-hand keys {7,
                // 20} keep only index 1, giving Frequency 1.
                for (int i = 0; i < t.Positions.Count; i++)
                {
                    if (keys.Contains(t.Positions[i]))
                    {
                        tr.Frequency += 1;
                        tr.Offsets.Add(t.Offsets[i]);
                        tr.Positions.Add(t.Positions[i]);
                    }
                }
                // A left term with no surviving occurrence is dropped rather than returned with
                // Frequency 0.
                if (tr.Frequency > 0)
                    ret.Terms.Add(tr);
                Status.Step();
            }

            return ret;
        }

    }
}
