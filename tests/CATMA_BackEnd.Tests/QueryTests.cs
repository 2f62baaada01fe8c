/*
 * Checks the query language of EntryPoint.ParseQuery against the story text: patterns, escaped
 * patterns, phrases, group names, freq, simil, tag, the set operators, where conditions and the
 * messages for bad input. xUnit makes a new QueryTests for each test, so the field initialiser
 * loads a fresh copy of the text each time, with no markup loaded. Each case compares the selected
 * items and their frequencies through AssertQuery as a sorted "key:count" string.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CATMA_BackEnd.Exceptions;
using CATMA_BackEnd.Interfaces;
using Xunit;

namespace CATMA_BackEnd.Tests
{
    public class QueryTests
    {
        private readonly EntryPoint entryPoint = TestText.Load();

        private void AssertQuery(string expected, string query)
        {
            TestText.AssertFrequencies(expected, entryPoint.ParseQuery(query));
        }

        [Fact]
        public void APatternSelectsTheWholeTermsItMatchesInAnyCase()
        {
            // A pattern must match the whole term in any case: "M.*" takes man and mouse but not
            // calm, and "[!m]ouse" takes house but not mouse.
            AssertQuery("man:2 mouse:1", "M.*");
            AssertQuery("house:1", "[!m]ouse");
        }

        [Fact]
        public void AnEscapedPatternMayUseReservedCharacters()
        {
            // Both horse and house start with h and end with e, with letters between.
            AssertQuery("horse:1 house:1", "\\h[a-z]+e");
            // Each alternative must match the whole term, not only its start or its end.
            AssertQuery("house:1", "\\house|m");
        }

        [Fact]
        public void APhraseSelectsEachOfItsOccurrences()
        {
            AssertQuery("old man:2", "\"old man\"");
            // The index files a phrase query opens are closed again.
            int open = Directory.GetFileSystemEntries("/proc/self/fd").Length;
            AssertQuery("old man:2", "\"old man\"");
            Assert.Equal(open, Directory.GetFileSystemEntries("/proc/self/fd").Length);
        }

        [Fact]
        public void AGroupNameSelectsTheStoredSelection()
        {
            List<ISelectable> terms = entryPoint.GetTermsForWordList().ToList();
            terms.ForEach(term => term.Selected = term.Key == "calm");
            entryPoint.SetSelection(terms);
            Assert.True(entryPoint.CreateGroup("weather"));
            // A group is named with '@'; an unknown name selects nothing rather than throwing.
            AssertQuery("calm:1", "@weather");
            AssertQuery("", "@nothing");
        }

        [Fact]
        public void FreqSelectsTermsByFrequency()
        {
            // freq compares each term's count: "> 2" takes the=4, a=3 and and=3. A range such as
            // 2-3 is given with '=' and takes both counts, and the keyword is read in any case.
            AssertQuery("a:3 and:3 the:4", "freq > 2");
            AssertQuery("calm:1 horse:1 house:1 mouse:1 thin:1", "freq <= 1");
            AssertQuery("a:3 and:3 man:2 old:2 sea:2 was:2", "FREQ = 2-3");
        }

        [Fact]
        public void SimilSelectsTermsAtLeastThatSimilar()
        {
            // At 80% the test expects mouse and horse besides house itself; each differs from
            // "house" in one of its five letters.
            AssertQuery("horse:1 house:1 mouse:1", "simil house 80%");
        }

        [Fact]
        public void TagSelectsTheOccurrencesInsideRangesOfThatTagType()
        {
            // With no markup loaded there are no ranges, so tag selects nothing.
            AssertQuery("", "tag = sea");
            entryPoint.LoadMarkupFile(TestText.DataPath("story_markup.xml"));
            // Once story_markup.xml is loaded, only occurrences inside "sea" ranges count, so
            // frequencies fall below the whole text's: the:2 of 4.
            AssertQuery("a:1 and:1 horse:1 man:1 old:1 sea:1 the:2", "tag = sea");
            AssertQuery("a:2 horse:1 mouse:1", "tag =animal");
            // A markup file that fails to load leaves the markup loaded before.
            string broken = Path.ChangeExtension(TestText.Fresh(), ".xml");
            // The copy differs from the good markup in one spot, enough for LoadMarkupFile to
            // throw DocumentLoadException.
            File.WriteAllText(broken, File.ReadAllText(TestText.DataPath("story_markup.xml")).Replace("(89,96)", "(89,end)"));
            Assert.Throws<DocumentLoadException>(() => entryPoint.LoadMarkupFile(broken));
            AssertQuery("a:2 horse:1 mouse:1", "tag =animal");
            entryPoint.CloseMarkupFile();
            AssertQuery("", "tag = sea");
        }

        [Fact]
        public void SelectionOperatorsCombineTheirSides()
        {
            // ',' unites both sides, while '&', '-' and ';' work on occurrences, as the lower
            // counts show: "the - \"the sea\"" drops the two "the" that come before "sea".
            AssertQuery("sea:2 thin:1", "sea, thin");
            AssertQuery("sea:1", "sea & thin");
            AssertQuery("the:2", "the - \"the sea\"");
            AssertQuery("the:2", "the;sea");
            // '&' binds tighter than ',': "sea, thin & calm" is sea plus (thin & calm), which adds
            // nothing, while bracketing sea and thin first leaves sea:1.
            AssertQuery("sea:2", "sea, thin & calm");
            AssertQuery("sea:1", "(sea, thin) & calm");
        }

        [Fact]
        public void WhereKeepsTheOccurrencesThatTheConditionSelects()
        {
            entryPoint.LoadMarkupFile(TestText.DataPath("story_markup.xml"));
            try
            {
                AssertQuery("a:3 and:3 the:4", ".* where freq > 2");
                // Inside a where condition ',' needs both parts: freq > 2 gives a, and, the, and
                // tag = sea keeps only their occurrences in sea ranges, a:1 and:1 the:2. '|' takes
                // either part.
                AssertQuery("a:1 and:1 the:2", ".* where freq > 2, tag = sea");
                AssertQuery("calm:1 horse:1 house:1 mouse:1 sea:2 thin:1", ".* where freq = 1 | simil sea 100%");
                AssertQuery("horse:1 house:1 mouse:1", ".* where (freq = 1 | freq = 4), simil house 80%");
            }
            finally
            {
                entryPoint.CloseMarkupFile();
            }
        }

        [Fact]
        public void AQueryThatDoesNotParseNamesWhereAndWhatWasExpected()
        {
            // The position counts from the start of the second line: in " thin," the comma is at
            // position 6, so the missing operand after it is reported at 7. The list of expected
            // tokens must name RegularExpression and must not offer where.
            ParserException syntax = Assert.Throws<ParserException>(() => entryPoint.ParseQuery("sea,\n thin,"));
            Assert.StartsWith("Syntax error: line 2, position 7! Expecting one of:", syntax.Message);
            Assert.Contains("RegularExpression", syntax.Message);
            Assert.DoesNotContain("where", syntax.Message);

            ParserException lexical = Assert.Throws<ParserException>(() => entryPoint.ParseQuery("sea \"calm"));
            // An unclosed quote forms no token, so a lexical error is reported, with no position.
            Assert.Equal("Lexical error: cannot recognise token!", lexical.Message);

            ParserException range = Assert.Throws<ParserException>(() => entryPoint.ParseQuery("freq > 2-3"));
            // A range is accepted with '=' (FREQ = 2-3 above); with '>' parsing throws.
            Assert.StartsWith("Ranges are invalid when using the > relation.", range.Message);
        }
    }
}
