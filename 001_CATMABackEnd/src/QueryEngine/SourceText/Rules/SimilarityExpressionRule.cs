using System;
using System.Collections.Generic;
using System.Linq;
using CATMA_BackEnd.QueryEngine.Parsing;
using Parser = GoldParser.Parser;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;
using CATMA_BackEnd.SelectionManagement;
using CATMA_BackEnd.Common;
using CATMA_BackEnd.QueryEngine.SourceText.Symbols;
using Lucene.Net.Index;
using CATMA_BackEnd.Persistence;

namespace CATMA_BackEnd.QueryEngine.SourceText.Rules
{
    /// <summary>
    /// A struct for the biggest common substring of a string.
    /// </summary>
    struct SubString
    {
        internal int IndexA;
        internal int IndexB;
        internal int Length;
    }


    /// <summary>
    /// A SCG rule that encapsulates a SimilarityExpression node.
    /// </summary>
    internal class SimilarityExpressionRule : NonTerminalNode
    {
        private SimilarityExpressionParametersSymbol similarityExpressionParameters;

        internal SimilarityExpressionRule(Parser goldParser, SyntaxNode parms)
            : base(goldParser)
	    {
            similarityExpressionParameters = (SimilarityExpressionParametersSymbol)parms;
	    }

        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            Selection ret = new Selection();

            // Determine all terms in the active document set with a similarity above the specified threshold
            IEnumerable<Common.Term> similarTerms = from term in sourceMan.Terms where Similarity(similarityExpressionParameters.MatchTerm, term.Key) >= similarityExpressionParameters.Weight select term.Value;
            // The matched Term objects are added directly rather than as copies.
            ret.Terms.AddRange(similarTerms);

            return ret;
        }


        #region similarity

        /// <summary>
        /// Determine the similarity between two strings.
        /// </summary>
        /// <param name="s1">string 1</param>
        /// <param name="s2">string 2</param>
        /// <returns>their similarity in percent between 0.0 and 100.0</returns>
        private double Similarity(String s1, String s2)
        {
            if (String.IsNullOrEmpty(s1) || String.IsNullOrEmpty(s2))
                return 0.0;

            double commonCharCount = 0;
            double totalCharCount = s1.Length + s2.Length;

            RecursiveSimilarity(s1, s2, ref commonCharCount);

            // This score counts each shared character once in each string. For "house" and
            // "mouse", "ouse" is shared, giving 8/10, which is 80.
            return Math.Round((commonCharCount / totalCharCount) * 100);
        }

        /// <summary>
        /// The recursive step of the similarity algorithm.
        /// </summary>
        /// <param name="s1">string 1</param>
        /// <param name="s2">string 2</param>
        /// <param name="commonCharCount">the number of common characters</param>
        private void RecursiveSimilarity(String s1, String s2, ref double commonCharCount)
        {
            SubString ss = new SubString();
            FindBiggestSubstring(s1, s2, ref ss);
            if (ss.Length != 0)
            {
                commonCharCount += ss.Length * 2;
                // The left parts are always recursed into, and an empty left part ends with Length
                // 0.
                RecursiveSimilarity(s1.Substring(0, ss.IndexA), s2.Substring(0, ss.IndexB), ref commonCharCount);
                int found1 = ss.IndexA + ss.Length;
                int found2 = ss.IndexB + ss.Length;
                if (found1 < s1.Length && found2 < s2.Length)
                {
                    RecursiveSimilarity(s1.Substring(found1), s2.Substring(found2), ref commonCharCount);
                }
            }
        }

        /// <summary>
        /// A step on the way to find the biggest common substring (per step) of two strings.
        /// </summary>
        /// <param name="s1">string 1</param>
        /// <param name="s2">string 2</param>
        /// <param name="ss">the biggest common substring</param>
        private void FindBiggestSubstring(String s1, String s2, ref SubString ss)
        {
            int length = 1; // Currently determined biggest common length
            // IndexB is set to -1 so the first match of length 1 is accepted. After that only
            // strictly longer matches win, so the earliest longest match is kept.
            ss.IndexB = -1; // -1 means: no common substring found
            for (int i = 0; i <= s1.Length - length; i++)   // Start indexes go: 0 ... length original - length matching
            {
                for (int j = 0; j <= s2.Length - length; j++)
                {
                    // The loop breaks at the first mismatch of growing length k. If a prefix does
                    // not match, no longer string from that start can match either.
                    for (int k = length; k <= Math.Min(s1.Length - i, s2.Length - j); k++)
                    {
                        // The comparison ignores case using the current culture, so similarity
                        // depends on culture settings.
                        if (String.Compare(s1, i, s2, j, k, true) == 0) // Comparison (CurrentCulture ignore case)
                        {
                            if (k > length || ss.IndexB < 0)
                            {
                                ss.IndexA = i;
                                ss.IndexB = j;
                                length = k;
                            }
                        }
                        else
                            break;
                    }
                }
            }

            if (ss.IndexB < 0)
                ss.Length = 0;
            else
                ss.Length = length;
        }

        #endregion

    }
}
