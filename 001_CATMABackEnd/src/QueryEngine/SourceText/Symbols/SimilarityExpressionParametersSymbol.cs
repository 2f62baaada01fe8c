/*
 * Parses a similarity parameter token of the form "term weight%" into a match term and an integer
 * percentage. SimilarityExpressionRule keeps the terms whose similarity score is at least Weight.
 * Example: "house 80%" gives MatchTerm "house" and Weight 80.
 */
using System;
using Parser = GoldParser.Parser;
using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;
using CATMA_BackEnd.SelectionManagement;

namespace CATMA_BackEnd.QueryEngine.SourceText.Symbols
{
    /// <summary>
    /// An SCG symbol that encapsulates a SimilarityExpressionParameters node.
    /// </summary>
    internal class SimilarityExpressionParametersSymbol : TerminalNode
    {
        private String stringValue;
        private String matchTerm;
        private int weight;

        internal String MatchTerm
        {
            get { return matchTerm; }
        }

        internal int Weight
        {
            get { return weight; }
        }

        internal SimilarityExpressionParametersSymbol(Parser goldParser, String strVal)
            : base(goldParser)
	    {
            stringValue = strVal;
            // The split is on single spaces, so a double space leaves an empty second part, and
            // Convert.ToInt32 then throws.
            String[] split = stringValue.Split(' ');
            matchTerm = split[0];
            // TrimEnd removes every trailing '%'. Parts after the second are ignored. A token
            // without a space has no split[1] and throws.
            weight = Convert.ToInt32(split[1].TrimEnd('%'));
	    }

        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            throw new NotImplementedException("The Execute method on the SimilarityExpressionParameters type is meaningless!");
        }

        public override String ToString()
        {
            return stringValue;
        }
    }
}
