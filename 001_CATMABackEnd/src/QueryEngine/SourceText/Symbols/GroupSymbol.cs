/*
 * Leaf node for a group reference: it strips any leading '@' characters, loads the group by the
 * remaining name, and returns that group's Selection. When LoadGroup returns null, it returns a
 * new, empty selection instead.
 */
using System;
using CATMA_BackEnd.QueryEngine;
using Parser = GoldParser.Parser;

using CATMA_BackEnd.Common;
using CATMA_BackEnd.Logging;
using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.SelectionManagement;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;

namespace CATMA_BackEnd.QueryEngine.SourceText.Symbols
{
    class GroupSymbol : TerminalNode
    {
        private string stringValue;

        internal GroupSymbol(Parser goldParser, string strVal) : base(goldParser)
        {
            this.stringValue = strVal;
        }
        internal override Selection Execute(SourceDocumentManager sourceMan, GroupManager groupMan, MarkupDocumentManager markupMan)
        {
            Selection s = new Selection();
         
            // TrimStart removes every leading '@', so "@@x" and "@x" both load "x".
            Group grp = groupMan.LoadGroup(this.stringValue.TrimStart(new char[]{'@'}));
            if (grp != null)
            {
                s = grp.Selection;
            }
            return s;
        }    
        public override string ToString()
        {
            return this.stringValue;
        }
    }
}
