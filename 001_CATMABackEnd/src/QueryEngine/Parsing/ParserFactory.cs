using System;
using System.IO;
using System.Reflection;

namespace CATMA_BackEnd.QueryEngine.Parsing
{
    /// <summary>
    /// A helper class that implements the singleton design pattern and returns 
    /// the target language parser wrapped by a GoldParser.
    /// </summary>
    internal static class ParserFactory
    {
        private static GoldParser.Grammar queryGrammar;
        private static bool initialised = false;

        /// <summary>
        /// Create a parser that parses the QueryTarget language
        /// using a GoldParser.
        /// </summary>
        /// <param name="reader">
        /// Object that wraps the input to be parsed.
        /// </param>
        internal static GoldParser.Parser CreateParser(StringReader reader)
        {
            // Every parser built here shares the one grammar loaded by Initialise, so calling this
            // first throws a ParserException rather than building a parser with a null grammar.
            if (initialised)
            {
                return new GoldParser.Parser(reader, queryGrammar);
            }
            else
            {
                throw new Exceptions.ParserException("The ParserFactory must be initialised before calling CreateParser!");
            }
        }

        /// <summary>
        /// Initialise the ParserFactory. This must be called prior to CreateParser().
        /// </summary>
        internal static void Initialise()
        {
            // Repeat calls keep the grammar already loaded; the flag is set only after the grammar
            // is built, so a failed load leaves the factory uninitialised.
            if (!initialised)
            {
                // The name must match the embedded resource's full manifest name, namespace path
                // included, or the stream is null and the grammar cannot be read.
                BinaryReader reader = GetResourceReader("CATMA_BackEnd.QueryEngine.Parsing.CATMA.cgt");
                queryGrammar = new GoldParser.Grammar(reader);
                initialised = true;
            }
        }

        /// <summary>
        /// Gets a resource from the current assembly using Reflection
        /// and wraps it in a BinaryReader.
        /// </summary>
        /// <param name="resourceName">
        /// The name of the resource that is to be wrapped in the BinaryReader.
        /// </param>
        private static BinaryReader GetResourceReader(string resourceName)
        {
            return new BinaryReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName));
        }
    }
}
