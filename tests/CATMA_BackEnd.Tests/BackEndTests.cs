/*
 * Exercises the analysis back end through EntryPoint alone, on a fresh copy of the story text for
 * each test. The tests check the term list with its frequencies, the reuse and rebuilding of the
 * index, hit contexts, groups, logging and progress events. Progress and log output are observed
 * by attaching handlers to the static Status and Logger events, and each handler is detached in a
 * finally block so that a failing assertion cannot leave it recording into later tests. Results
 * depend on an earlier SetSelection call, so items are ticked, passed to SetSelection and only
 * then asked for results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CATMA_BackEnd.Interfaces;
using CATMA_BackEnd.Logging;
using CATMA_BackEnd.SelectionManagement;
using Xunit;

namespace CATMA_BackEnd.Tests
{
    public class BackEndTests
    {
        /// <summary>
        /// Full text of the story copy that TestText.Fresh makes; the full-text test rebuilds it
        /// from the hit rows, so it has to match that file character for character.
        /// </summary>
        private const string Story = "The old man and the sea. The old man was thin and the sea was calm. A house, a mouse and a horse.";

        [Fact]
        public void LoadingATextListsEveryTermWithItsFrequency()
        {
            EntryPoint entryPoint = TestText.Load();
            // Counts are worked out from Story with terms lowercased and punctuation dropped:
            // "the" is 4 (The, the, The, the), "a" is 3 from "A house, a mouse and a horse", and
            // there are 12 distinct terms.
            TestText.AssertFrequencies("a:3 and:3 calm:1 horse:1 house:1 man:2 mouse:1 old:2 sea:2 the:4 thin:1 was:2",
                entryPoint.GetTermsForWordList());
        }

        [Fact]
        public void AnUnchangedTextReusesItsIndexAndAChangedOneIsIndexedAgain()
        {
            EntryPoint entryPoint = new EntryPoint();
            string text = TestText.Fresh(), other = TestText.Fresh();
            List<string> operations = new List<string>();
            // Only operation names are recorded; a start named "Indexing Document" shows that
            // InitialiseBackend built a new index rather than reusing one.
            Status.OperationStartEventHandler record = e => operations.Add(e.Name);
            Status.OperationStartEvent += record;
            try
            {
                entryPoint.InitialiseBackend(text);
                Assert.Contains("Indexing Document", operations);
                entryPoint.InitialiseBackend(other);
                // Cleared after other is loaded, so that only operations started by reloading text
                // are checked: reloading an unchanged file must not start indexing.
                operations.Clear();
                entryPoint.InitialiseBackend(text);
                Assert.DoesNotContain("Indexing Document", operations);

                entryPoint.InitialiseBackend(other);
                // The positions and the text of the one loaded before are asked for first.
                List<ISelectable> before = entryPoint.GetTermsForWordList().ToList();
                before.ForEach(term => term.Selected = true);
                entryPoint.SetSelection(before);
                entryPoint.GetSelectionResults(ContextType.FULLTEXT);
                // The content is rewritten and the last-write time is moved a minute ahead, so the
                // file's timestamp surely differs from the copy's; the reload below is then
                // expected to index again.
                File.WriteAllText(text, "A new text, a changed text.");
                File.SetLastWriteTime(text, DateTime.Now.AddMinutes(1));
                operations.Clear();
                entryPoint.InitialiseBackend(text);
                Assert.Contains("Indexing Document", operations);
            }
            finally
            {
                Status.OperationStartEvent -= record;
            }
            List<ISelectable> terms = entryPoint.GetTermsForWordList().ToList();
            // "A new text, a changed text." has "A" and "a", which merge into the single lowercase
            // term a:2.
            TestText.AssertFrequencies("a:2 changed:1 new:1 text:2", terms);
            // The results come from the new text, not from the one loaded before it.
            terms.ForEach(term => term.Selected = term.Key == "text");
            entryPoint.SetSelection(terms);
            // Full-text results sit under the key "FULLTEXT", not under a term, and their rows
            // tile the whole text: each row's before, hit and after, concatenated in order, give
            // the file back.
            List<SelectionResultRow> rows = entryPoint.GetSelectionResults(ContextType.FULLTEXT).Items["FULLTEXT"];
            Assert.Equal("A new text, a changed text.", string.Concat(rows.Select(r => r.TextBefore + r.Hit + r.TextAfter)));
        }

        [Fact]
        public void SelectionResultsGiveTheHitsWithTheirContext()
        {
            EntryPoint entryPoint = TestText.Load();
            // The query yields one term and one phrase; both are ticked so that SetSelection takes
            // them.
            List<ISelectable> selection = entryPoint.ParseQuery("sea, \"old man\"").ToList();
            selection.ForEach(item => item.Selected = true);
            entryPoint.SetSelection(selection);

            // HitPosition counts words from zero, with punctuation not counted: The(0) old(1)
            // man(2) and(3) the(4) sea(5), and the second "sea" is word 13.
            List<SelectionResultRow> kwic = entryPoint.GetSelectionResults(ContextType.KWIC).Items["sea"];
            Assert.Equal(new[] { 5, 13 }, kwic.Select(row => row.HitPosition));
            // The expected context holds five words on each side, with the punctuation between
            // them: "The old man and the" before the first "sea", and ". The old man was thin"
            // after it.
            Assert.Equal(new[] { "The old man and the ", "sea", ". The old man was thin" }, new[] { kwic[0].TextBefore, kwic[0].Hit, kwic[0].TextAfter });
            Assert.Equal(new[] { "man was thin and the ", "sea", " was calm. A house, a" }, new[] { kwic[1].TextBefore, kwic[1].Hit, kwic[1].TextAfter });
            // Index 1 is the second occurrence of the phrase; its hit spans both words, and the
            // context is counted from the phrase's edges.
            SelectionResultRow phrase = entryPoint.GetSelectionResults(ContextType.KWIC).Items["old man"][1];
            Assert.Equal(SelectableType.PHRASE, phrase.Type);
            Assert.Equal(new[] { "man and the sea. The ", "old man", " was thin and the sea" }, new[] { phrase.TextBefore, phrase.Hit, phrase.TextAfter });

            // The VARIABLE context here runs from the hit on to the end of the text, stopping
            // before the closing full stop.
            SelectionResultRow variable = entryPoint.GetSelectionResults(ContextType.VARIABLE).Items["sea"][0];
            Assert.Equal(". The old man was thin and the sea was calm. A house, a mouse and a horse", variable.TextAfter);

            List<SelectionResultRow> fullText = entryPoint.GetSelectionResults(ContextType.FULLTEXT).Items["FULLTEXT"];
            // Full-text rows follow text order and mix the hits of both selected items: old man
            // (words 1-2), sea (5), old man (7-8), sea (13).
            Assert.Equal(new[] { "old man", "sea", "old man", "sea" }, fullText.Select(row => row.Hit));
            Assert.Equal(Story, string.Concat(fullText.Select(row => row.TextBefore + row.Hit + row.TextAfter)));
        }

        [Fact]
        public void GroupsAreCreatedListedRenamedReplacedAndDeleted()
        {
            EntryPoint entryPoint = TestText.Load();
            List<ISelectable> terms = entryPoint.GetTermsForWordList().ToList();
            terms.ForEach(term => term.Selected = term.Key == "sea" || term.Key == "old");
            entryPoint.SetSelection(terms);

            // CreateGroup stores the current selection under the name; a name already in use gives
            // false and leaves the first group's contents as they were, as the next checks show.
            Assert.True(entryPoint.CreateGroup("coast"));
            Assert.False(entryPoint.CreateGroup("coast"));
            Assert.Equal(new[] { "coast" }, entryPoint.GetGroupNames());
            TestText.AssertFrequencies("old:2 sea:2", entryPoint.GetGroupContents("coast"));

            Assert.True(entryPoint.RenameGroup("coast", "shore"));
            Assert.Equal(new[] { "shore" }, entryPoint.GetGroupNames());

            // ReplaceGroup swaps the group's contents for the current selection, so the selection
            // is changed first.
            terms.ForEach(term => term.Selected = term.Key == "man");
            entryPoint.SetSelection(terms);
            Assert.True(entryPoint.ReplaceGroup("shore"));
            TestText.AssertFrequencies("man:2", entryPoint.GetGroupContents("shore"));

            Assert.True(entryPoint.DeleteGroup("shore"));
            Assert.Empty(entryPoint.GetGroupNames());
            // After deletion the group's contents come back as null, not as an empty list.
            Assert.Null(entryPoint.GetGroupContents("shore"));
        }

        [Fact]
        public void TheLogFileGetsEveryMessageAndTheEventOnlyThoseWithinGuiLogLevel()
        {
            // A unique id marks this run's messages, so lines that earlier runs wrote to the same
            // log file cannot satisfy the checks.
            string id = Guid.NewGuid().ToString("N");
            List<string> shown = new List<string>();
            Logger.LogMessageEventHandler record = e => shown.Add(e.Message);
            Logger.LogMessageEvent += record;
            try
            {
                Logger.Debug("debug " + id);
                Logger.Info("info " + id);
                Logger.Fatal("fatal " + id);
            }
            finally
            {
                Logger.LogMessageEvent -= record;
            }
            // Event messages carry a prefix before the bracketed level, which is cut off at the
            // first '['. DEBUG is expected to be missing from the event but present in the file.
            Assert.Equal(new[] { "[INFO] info " + id, "[FATAL] fatal " + id }, shown.Select(m => m.Substring(m.IndexOf('['))));

            // The log file is opened for reading with FileShare.ReadWrite, so that it can be read
            // while another handle still has it open for writing.
            string logFile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\DorviRen\\Catma\\Analyzer\\CATMA_Analyzer.log";
            using (StreamReader reader = new StreamReader(new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                string log = reader.ReadToEnd();
                Assert.Contains("[DEBUG] debug " + id, log);
                Assert.Contains("[INFO] info " + id, log);
                Assert.Contains("[FATAL] fatal " + id, log);
            }
        }

        [Fact]
        public void IndexingATextReportsItsProgress()
        {
            List<string> events = new List<string>();
            // Each start is recorded with its name and its maximum step count, so the expected
            // strings check both.
            Status.OperationStartEventHandler start = e => events.Add("start " + e.Name + " " + e.MaxValue);
            Status.OperationStepEventHandler step = () => events.Add("step");
            Status.OperationEndEventHandler end = () => events.Add("end");
            Status.OperationStartEvent += start;
            Status.OperationStepEvent += step;
            Status.OperationEndEvent += end;
            try
            {
                new EntryPoint().InitialiseBackend(TestText.Fresh());
            }
            finally
            {
                Status.OperationStartEvent -= start;
                Status.OperationStepEvent -= step;
                Status.OperationEndEvent -= end;
            }
            // Indexing the document is expected as the first operation, with a maximum of 1, then
            // one step and an end.
            Assert.Equal(new[] { "start Indexing Document 1", "step", "end" }, events.Take(3));
            // Building the term dictionary takes one step per distinct term: the story has 12, so
            // twelve steps and an end must follow that start.
            int dictionary = events.IndexOf("start Creating Term Dictionary 12");
            Assert.True(dictionary > 0);
            Assert.Equal(Enumerable.Repeat("step", 12).Concat(new[] { "end" }), events.Skip(dictionary + 1).Take(13));
        }
    }
}
