/*
 * Runs the markup step of a query. It gathers every tagged range whose tag has the requested type
 * from the loaded markup. For each term of the source document, it keeps only the occurrences that
 * lie wholly inside one of those ranges. Terms left with no such occurrence are dropped from the
 * result. Progress advances by one step per term.
 */
using System.Collections.Generic;
using System.Linq;

using CATMA_BackEnd.Common;
using CATMA_BackEnd.Logging;
using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.QueryEngine.Markup.Symbols;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;
using CATMA_BackEnd.SelectionManagement;

namespace CATMA_BackEnd.QueryEngine.Markup.Rules
{
    /// <summary>
    /// Selects the term occurrences that lie inside a range tagged with a tag of the given type.
    /// </summary>
    internal class TagExpressionRule : NonTerminalNode
    {
        private TagExpressionParametersSymbol tagExpressionParameters;

        internal TagExpressionRule(GoldParser.Parser goldParser, SyntaxNode parms)
            : base(goldParser)
        {
            tagExpressionParameters = (TagExpressionParametersSymbol)parms;
        }

        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            Selection ret = new Selection();
            // With no markup loaded nothing is tagged, so the selection stays empty.
            if (!markupMan.IsMarkupLoaded)
            {
                return ret;
            }

            // The ranges of all tags of that type go into one list; overlapping ranges do no harm
            // because an occurrence needs to fit in only one.
            List<Offset> ranges = markupMan.Tags.Values
                .Where(tag => tag.Type == tagExpressionParameters.TagType)
                .SelectMany(tag => tag.Offsets).ToList();

            Status.BeginOperation("Executing a TagExpressionRule", sourceMan.Terms.Count);
            foreach (Term t in sourceMan.Terms.Values)
            {
                // A new term starting at frequency zero collects the matches, so the source term's
                // lists are left unchanged.
                Term tr = new Term { Key = t.Key, Frequency = 0 };
                for (int i = 0; i < t.Positions.Count; i++)
                {
                    // Containment is inclusive at both ends: with a range 10–50, an occurrence at
                    // 12–18 or 10–50 is kept, but one at 45–55 is not. The loop runs over
                    // Positions and indexes Offsets at the same index, so the two lists must be
                    // parallel and Offsets must be at least as long.
                    if (ranges.Any(r => t.Offsets[i].StartOffset >= r.StartOffset && t.Offsets[i].EndOffset <= r.EndOffset))
                    {
                        tr.Frequency += 1;
                        tr.Offsets.Add(t.Offsets[i]);
                        tr.Positions.Add(t.Positions[i]);
                    }
                }
                if (tr.Frequency > 0)
                    ret.Terms.Add(tr);
                Status.Step();
            }

            return ret;
        }
    }
}
