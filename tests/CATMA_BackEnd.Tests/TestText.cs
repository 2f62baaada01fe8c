using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CATMA_BackEnd;
using CATMA_BackEnd.Interfaces;
using Xunit;

// EntryPoint keeps its state in static fields, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CATMA_BackEnd.Tests
{
    /// <summary>
    /// Copies of the test text under new names, so that each test gets its own index and groups.
    /// </summary>
    internal static class TestText
    {
        internal static string DataPath(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        internal static string Fresh()
        {
            string folder = Path.Combine(Path.GetTempPath(), "catma-tests");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "story_" + Guid.NewGuid().ToString("N") + ".txt");
            File.Copy(DataPath("story.txt"), path);
            return path;
        }

        internal static EntryPoint Load()
        {
            EntryPoint entryPoint = new EntryPoint();
            entryPoint.CloseMarkupFile();
            entryPoint.InitialiseBackend(Fresh());
            return entryPoint;
        }

        internal static Dictionary<string, int> Frequencies(IEnumerable<ISelectable> items)
        {
            return items.ToDictionary(item => item.Key, item => item.Frequency);
        }

        internal static void AssertFrequencies(string expected, IEnumerable<ISelectable> items)
        {
            string actual = string.Join(" ", Frequencies(items).OrderBy(kvp => kvp.Key, StringComparer.Ordinal)
                .Select(kvp => kvp.Key + ":" + kvp.Value));
            Assert.Equal(expected, actual);
        }
    }
}
