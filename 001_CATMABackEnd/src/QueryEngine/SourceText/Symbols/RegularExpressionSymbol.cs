/*
 * Leaf node that selects every indexed term whose key matches the stored pattern, ignoring case.
 * It returns the Term values of sourceMan.Terms and never any phrases.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Collections.Generic;


using Parser = GoldParser.Parser;

using CATMA_BackEnd.Common;
using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.SelectionManagement;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;

namespace CATMA_BackEnd.QueryEngine.SourceText.Symbols
{
    class RegularExpressionSymbol : TerminalNode
    {
        private string stringValue;

        internal RegularExpressionSymbol(Parser goldParser, string strVal) : base(goldParser)
        {
            this.stringValue = strVal;
        }
        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            // The anchors force the whole key to match, not a substring, also for each
            // alternative of "a|b". Every '!' becomes '^', e.g. "[!a]og" becomes "^(?:[^a]og)$".
            string pattern = "^(?:" + this.stringValue.Replace('!', '^') + ")$";
            // The filter runs lazily, during AddRange below. A malformed pattern throws an
            // ArgumentException when the first key is tested, and not at all when Terms is empty.
            IEnumerable<Term> terms = sourceMan.Terms.Where(kvp => Regex.IsMatch(kvp.Key, pattern, RegexOptions.IgnoreCase)).Select(kvp => kvp.Value);
            Selection s = new Selection();
            s.Terms.AddRange(terms);

            return s;
        }
        public override string ToString()
        {
            return this.stringValue;
        }
    }
}
