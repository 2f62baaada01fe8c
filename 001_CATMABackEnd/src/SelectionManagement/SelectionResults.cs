/*
 * Wraps a dictionary from a string key to a list of result rows. It starts empty, and the
 * read-only getter hands out the same dictionary, so callers fill it directly.
 */
using System.Collections.Generic;
using CATMA_BackEnd.QueryEngine;
using CATMA_BackEnd.SelectionManagement;
using CATMA_BackEnd.Common;

namespace CATMA_BackEnd.SelectionManagement
{
    public class SelectionResults
    {
        private Dictionary<string, List<SelectionResultRow>> items;

        public Dictionary<string, List<SelectionResultRow>> Items { get { return this.items; } }

        public SelectionResults()
        {
            this.items = new Dictionary<string, List<SelectionResultRow>>();
        }
    }
}
