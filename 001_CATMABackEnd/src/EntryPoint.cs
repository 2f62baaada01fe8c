/*
 * Facade over the back end, holding its managers and parser in static fields that every EntryPoint
 * instance shares. InitialiseBackend has to run first: the word list and query methods return null
 * until it has, and the other methods use the managers directly. A query string is parsed into a
 * syntax tree, executed against the document, group and markup managers, and returned as a flat
 * sequence of terms followed by phrases. The caller marks items Selected and passes them to
 * SetSelection, which makes them the current selection used by GetSelectionResults, CreateGroup
 * and ReplaceGroup. Group methods delegate to the group manager by name.
 */
using CATMA_BackEnd.Common;
using CATMA_BackEnd.DocumentManagement;
using CATMA_BackEnd.GroupManagement;
using CATMA_BackEnd.Interfaces;
using CATMA_BackEnd.Logging;
using CATMA_BackEnd.Persistence;
using CATMA_BackEnd.QueryEngine.Parsing;
using CATMA_BackEnd.SelectionManagement;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CATMA_BackEnd
{
    public class EntryPoint
    {
        /// <summary>
        /// Static, so once any instance has initialised, every instance reports IsInitialised as
        /// true.
        /// </summary>
        private static bool isInitialised = false;
        public bool IsInitialised { get { return isInitialised; } }

        private static SourceDocumentManager sourceDocumentManager = null;
        private static GroupManager groupManager = null;
        private static MarkupDocumentManager markupDocumentManager = null;
        private static Parser parser = null;
        private static SelectionManager selectionManager = null;

        /// <summary>
        /// Repeated calls reuse the existing managers and only repoint the document and group
        /// managers at the new path, so their other state is kept.
        /// </summary>
        public void InitialiseBackend(string sourceDocumentPath)
        {
            Logger.Info("Initialising the back end");
            if (sourceDocumentManager == null) { sourceDocumentManager = new SourceDocumentManager(sourceDocumentPath); }
            else { sourceDocumentManager.Path = sourceDocumentPath; }
            // Created with a null path here; LoadMarkupFile supplies the path later.
            if (markupDocumentManager == null) { markupDocumentManager = new MarkupDocumentManager(null); }
            if (groupManager == null) { groupManager = new GroupManager(sourceDocumentPath); }
            else { groupManager.Path = sourceDocumentPath; }
            if (parser == null) { parser = new Parser(); }
            if (selectionManager == null) { selectionManager = new SelectionManager(); }
            isInitialised = true;
        }

        /// <summary>
        /// Before initialisation this creates the markup manager with the given path; afterwards it
        /// only changes the path of the existing one.
        /// </summary>
        public void LoadMarkupFile(string markupDocumentPath)
        {
            if (markupDocumentManager == null) { markupDocumentManager = new MarkupDocumentManager(markupDocumentPath); }
            else { markupDocumentManager.Path = markupDocumentPath; }
        }

        public void CloseMarkupFile()
        {
            if (markupDocumentManager != null) { markupDocumentManager.CloseMarkup(); }
        }

        /// <summary>
        /// Returns null, not an empty sequence, when the back end is not initialised.
        /// </summary>
        public IEnumerable<ISelectable> GetTermsForWordList()
        {
            if(isInitialised)
            {
                return sourceDocumentManager.Terms.Values.Cast<ISelectable>();
            }
            return null;
        }

        public IEnumerable<ISelectable> ParseQuery(string queryString)
        {
            if (isInitialised)
            {
                // The tree is executed from its root node, which returns a single Selection built
                // from the three managers.
                SyntaxNode parserTreeRootNode = parser.Parse(queryString);
                Selection selection = parserTreeRootNode.Execute(sourceDocumentManager, groupManager, markupDocumentManager);
                IEnumerable<ISelectable> terms = selection.Terms.Cast<ISelectable>();
                IEnumerable<ISelectable> phrases = selection.Phrases.Cast<ISelectable>();
                // Terms come before phrases in the returned sequence, matching the order
                // GetGroupContents uses.
                return terms.Concat(phrases);
            }
            return null;
        }

        /// <summary>
        /// Items without Selected set are dropped and the rest are split by Type and cast to Term
        /// or Phrase. The new Selection replaces the current one wholesale, so an empty list or one
        /// with nothing selected leaves an empty current selection.
        /// </summary>
        public void SetSelection(List<ISelectable> selectionList)
        {
            IEnumerable<ISelectable> selected = selectionList.Where(selectable => selectable.Selected);
            IEnumerable<Term> terms = selected.Where(selectable => selectable.Type == SelectableType.TERM).Select(selectable => (Term)selectable);
            IEnumerable<Phrase> phrases = selected.Where(selectable => selectable.Type == SelectableType.PHRASE).Select(selectable => (Phrase)selectable);
            Selection selection = new Selection();
            selection.Terms.AddRange(terms);
            selection.Phrases.AddRange(phrases);
            selectionManager.CurrentSelection = selection;
        }

        /// <summary>
        /// KWIC and VARIABLE give one row list per selected term or phrase key; any other context
        /// yields a single list stored under the key "FULLTEXT".
        /// </summary>
        public SelectionResults GetSelectionResults(ContextType context)
        {
            if (context == ContextType.KWIC || context == ContextType.VARIABLE)
            {
                return selectionManager.GenerateSelectionResults(context, sourceDocumentManager);
            }
            else
            {
                List<SelectionResultRow> results = selectionManager.GenerateFullTextSelectionResults(sourceDocumentManager);
                SelectionResults selectionResults = new SelectionResults();
                selectionResults.Items.Add("FULLTEXT", results);
                return selectionResults;
            }
        }

        public List<string> GetGroupNames()
        {
            return groupManager.GetGroupNames();
        }

        public bool CreateGroup(string name)
        {
            // Saves whatever SetSelection last stored; if it was never called, the current
            // selection is null.
            return groupManager.SaveGroup(name, selectionManager.CurrentSelection);
        }

        /// <summary>
        /// The new group is saved before the old one is deleted, so if the delete fails both names
        /// exist and false is returned. False is returned too when oldName can't be loaded.
        /// </summary>
        public bool RenameGroup(string oldName, string newName)
        {
            Group groupToBeRenamed = groupManager.LoadGroup(oldName);
            // The && chain short-circuits: the save runs only if the load succeeded, and the
            // delete only if the save succeeded.
            if (groupToBeRenamed != null && groupManager.SaveGroup(newName, groupToBeRenamed.Selection) && groupManager.DeleteGroup(oldName))
            {
                return true;
            }
            return false;
        }

        public bool ReplaceGroup(string name)
        {
            return groupManager.ReplaceGroup(name, selectionManager.CurrentSelection);
        }

        public bool DeleteGroup(string name)
        {
            return groupManager.DeleteGroup(name);
        }

        public IEnumerable<ISelectable> GetGroupContents(string name)
        {
            Group group = groupManager.LoadGroup(name);
            // A group that cannot be loaded yields null rather than an empty sequence.
            if (group != null)
            {
                IEnumerable<ISelectable> terms = group.Selection.Terms.Cast<ISelectable>();
                IEnumerable<ISelectable> phrases = group.Selection.Phrases.Cast<ISelectable>();
                return terms.Concat(phrases);
            }
            return null;
        }
    }
}
