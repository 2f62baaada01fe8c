/*
 * Merges the term occurrences of two expressions into one selection. RefinementExpressionRule adds
 * the rhs positions of each shared term to the lhs term and then appends the rhs terms the lhs
 * lacks. ConditionRule evaluates its single child unchanged. Only Terms are combined; Phrases of
 * either side do not reach the result.
 */
using System.Linq;
using System.Collections.Generic;

using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.GroupManagement;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.SelectionManagement;
using CATMA_BackEnd.Common;
using CATMA_BackEnd.Logging;

namespace CATMA_BackEnd.QueryEngine.SourceText.Rules
{
    internal class RefinementExpressionRule : NonTerminalNode
    {
        private SyntaxNode lhsSyntaxNode;
        private SyntaxNode rhsSyntaxNode;

        internal RefinementExpressionRule(GoldParser.Parser goldParser, 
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

            // The by-key map is also used to track which rhs terms are still unmatched, since
            // matched keys are removed from it.
            Dictionary<string, Term> rhsTermsByKey = rhs.GetTermsByKey();
            Dictionary<int, Term> rhsTermsByBeginPos = rhs.GetTermsByPosition();

            Status.BeginOperation("Executing a RefinementExpressionRule", lhs.Terms.Count);

            // The lhs Term objects are changed in place and placed in the result, not copied.
            foreach (Term token in lhs.Terms)
            {
                if (rhsTermsByKey.ContainsKey(token.Key))
                {
                    Term lt = rhsTermsByKey[token.Key];
                    // Example: lhs "love" at {3} and rhs "love" at {3, 17} add only position 17,
                    // raising Frequency by one.
                    IEnumerable<int> missingPositions = lt.Positions.Except(token.Positions);

                    foreach (int pos in missingPositions)
                    {
                        token.Frequency += 1;
                        token.Positions.Add(pos);
                        // The offset of an added position comes from the rhs term that starts at
                        // that position.
                        token.Offsets.Add(rhsTermsByBeginPos[pos].Offsets[0]);
                    }

                    rhsTermsByKey.Remove(token.Key);
                }

                resultFound.Terms.Add(token);
                Status.Step();
            }

            // Rhs terms whose key never appeared on the left, e.g. "war" at {20}, are appended as
            // they are.
            resultFound.Terms.AddRange(rhsTermsByKey.Values);

            return resultFound;
        }
    }

    /// <summary>
    /// Wraps a refinement expression in the grammar and returns its selection without changes.
    /// </summary>
    internal class ConditionRule : NonTerminalNode
    {
        private SyntaxNode refinementExpression;
        internal ConditionRule(GoldParser.Parser goldParser, SyntaxNode refinementExpression)
            : base(goldParser)
        {
            this.refinementExpression = refinementExpression;
        }

        internal override Selection Execute(SourceDocumentManager sourceMan,
            GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            return refinementExpression.Execute(sourceMan, groupMan, markupMan);
        }
    }
}
