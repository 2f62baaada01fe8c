using CATMA_BackEnd.Common;
using CATMA_BackEnd.Exceptions;
using CATMA_BackEnd.Logging;
using Lucene.Net.Analysis;
using Lucene.Net.Analysis.Core;
using Lucene.Net.Analysis.TokenAttributes;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;
using FSDirectory = Lucene.Net.Store.FSDirectory;
using Lucene.Net.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace CATMA_BackEnd.Indexing
{
    /// <summary>
    /// The indexer class is responsible for indexing a source document with Apache Lucene,
    /// querying the index of a document and extracting information from it.
    /// </summary>
    internal class Indexer
    {
        private readonly FileInfo document;
        private readonly FileInfo documentIndexDir;

        /// <summary>
        /// Constructor for the Indexer class. Creates the directory structure where the document
        /// index is stored if not already existing.
        /// </summary>
        /// <param name="file"></param>
        internal Indexer(FileInfo file)
        {
            // The configured store path is resolved against the application data folder and
            // created on first use.
            String docIndexStorePath = Properties.Settings.Default.IndexStorePath;
            docIndexStorePath = Persistence.FileSystem.GetFullApplicationDataPath(docIndexStorePath);
            // Does the <docIndexStorePath> directory exist?
            if (!Directory.Exists(docIndexStorePath))
                Directory.CreateDirectory(docIndexStorePath);
            this.document = file;
            // The index directory is the store path plus the file name without its last extension
            // plus "_index\", so "a.txt" and "a.xml" share one index directory. A name with no dot
            // is taken whole.
            documentIndexDir = new FileInfo(docIndexStorePath + Path.GetFileNameWithoutExtension(file.Name) + "_index\\");
        }

        /// <summary>
        /// This method writes a source document into a Lucene index.
        /// </summary>
        internal void Index()
        {
            IndexWriter writer = null;
            try {
                /* Create an index writer with a simple analyzer
                 * Whitespace Analyzer isn't used here, because the text is preprocessed
                 * The index is destroyed whenever this method is called     */
                IndexWriterConfig config = new IndexWriterConfig(LuceneVersion.LUCENE_48, new SimpleAnalyzer(LuceneVersion.LUCENE_48)) { OpenMode = OpenMode.CREATE };
                // Lucene 4.8 sets no limit on a field's length, so every term of a large document
                // is indexed.
                writer = new IndexWriter(FSDirectory.Open(documentIndexDir.FullName), config);

                // Create a new document
                Document currentDocument = new Document();
                // Add fields for the filepath, the timestamp for last modified and the content
                currentDocument.Add(new StringField("path", document.FullName, Field.Store.YES));
                // The source's last write time in ticks is stored so GetStatus can tell whether
                // the index is current.
                currentDocument.Add(new StringField("modified", document.LastWriteTime.Ticks.ToString(), Field.Store.YES));
                // The reader is handed to Lucene, which reads the text while AddDocument runs. The
                // third argument lets a byte order mark override UTF-8.
                StreamReader stream = new StreamReader(document.FullName, System.Text.Encoding.UTF8, true);
                // The term vector of the contents field has to contain both offsets and positions!
                FieldType contentsType = new FieldType(TextField.TYPE_NOT_STORED) { StoreTermVectors = true, StoreTermVectorPositions = true, StoreTermVectorOffsets = true };
                currentDocument.Add(new Field("contents", stream, contentsType));

                // Write the document to the index
                writer.AddDocument(currentDocument);

                // Optimize and close the writer
                writer.ForceMerge(1);
                writer.Dispose();
            } catch (Exception e) {
                Logger.Debug(e.ToString());
                // The write lock is released and nothing of this attempt is committed.
                if (writer != null)
                    writer.Rollback();
                // Every failure, including an unreadable source file, is wrapped so callers only
                // have to catch IndexerException.
                throw new IndexerException("The document could not be indexed!", e);
            }
        }

        /// <summary>
        /// Gets the current status of the index and returns a data structure containing this information.
        /// </summary>
        /// <returns>the status of the index</returns>
        internal IndexStatus GetStatus()
        {
            Logger.Info("Determining the status of the index");

            // Initialise the index status
            IndexReader reader = null;
            try {
                IndexStatus idxStat = new IndexStatus();

                // Determine, whether there is an index directory for the document
                if (DirectoryReader.IndexExists(FSDirectory.Open(documentIndexDir.FullName)))
                    idxStat.IsIndexed = true;
                else {
                    idxStat.IsIndexed = false;
                    // IsCurrent keeps its default value when there is no index.
                    return idxStat; // Since there is no index there is no need to determine if it is current
                }

                // Determine, whether the index is current
                reader = DirectoryReader.Open(FSDirectory.Open(documentIndexDir.FullName));
                // The index only ever holds one document, so document number 0 is the indexed
                // source.
                Document indexingDocument = reader.Document(0);
                IIndexableField currentModified = indexingDocument.GetField("modified");
                long indexedModified = Convert.ToInt64(currentModified.GetStringValue());
                // The index is current, if the <modified> timestamps match
                if (indexedModified == document.LastWriteTime.Ticks)
                    idxStat.IsCurrent = true;
                
                // Close the reader
                reader.Dispose();

                return idxStat;
            } catch (Exception e) {
                Logger.Debug(e.ToString());
                if (reader != null)
                    reader.Dispose();
                throw new IndexerException("The index status for the document could not be retrieved!", e);
            }
        }

        /// <summary>
        /// Gets lexical information about the term occurrences of the document, assuming that it has been indexed by this indexer.
        /// </summary>
        /// <returns>term information for the document</returns>
        internal TermInfo GetTermInfo()
        {
            try {
                // Open an index reader and determine the term vector of the document
                IndexReader reader = DirectoryReader.Open(FSDirectory.Open(documentIndexDir.FullName));
                // Positions and offsets can be read back only because the contents field was
                // indexed with them.
                Terms termVector = reader.GetTermVector(0, "contents");
                TermsEnum termsEnum = termVector.GetEnumerator();

                Status.BeginOperation("Generating Term Information", (int)termVector.Count);

                // Convert the term vector information to a data structure
                TermInfo tInfo = new TermInfo();
                // All TermInfo lists are indexed in parallel, so entry i of Terms,
                // TermFrequencies, TermOffsets and TermPositions describe the same term.
                for (int i = 0; termsEnum.MoveNext(); i++) {
                    // The vector holds the one document, and each position comes with its offsets.
                    DocsAndPositionsEnum occurrences = termsEnum.DocsAndPositions(null, null);
                    occurrences.NextDoc();
                    tInfo.Terms.Add(termsEnum.Term.Utf8ToString());
                    tInfo.TermFrequencies.Add(occurrences.Freq);

                    tInfo.TermOffsets.Add(new List<Offset>());
                    tInfo.TermPositions.Add(new List<int>());
                    for (int j = 0; j < occurrences.Freq; j++) {
                        tInfo.TermPositions[i].Add(occurrences.NextPosition());
                        tInfo.TermOffsets[i].Add(new Offset { StartOffset = occurrences.StartOffset, EndOffset = occurrences.EndOffset });
                    }

                    Status.Step();
                }

                reader.Dispose();
                return tInfo;
            } catch (Exception e) {
                Logger.Debug(e.ToString());
                throw new IndexerException("Term information for the document could not be retrieved! Has the document been indexed?", e);
            }
        }

        /// <summary>
        /// Gets information on whether or not a phrase is present in the document, assuming that it has been indexed by this indexer.
        /// </summary>
        /// <param name="phrase">the phrase</param>
        /// <returns>phrase information for the document</returns>
        internal PhraseInfo GetPhraseInfo(String phrase)
        {
            Logger.Info("Determining existence of the phrase: " + phrase);
            PhraseInfo pInfo = new PhraseInfo();

            // Convert the phrase to a phrase query
            SimpleAnalyzer analyzer = new SimpleAnalyzer(LuceneVersion.LUCENE_48);
            // The phrase is tokenized with the same SimpleAnalyzer used for indexing, so its terms
            // match the indexed terms. Each term is added in order, so matches must be adjacent.
            TokenStream tStream = analyzer.GetTokenStream("contents", new StringReader(phrase));
            ICharTermAttribute token = tStream.AddAttribute<ICharTermAttribute>();
            IndexReader reader = DirectoryReader.Open(FSDirectory.Open(documentIndexDir.FullName));
            IndexSearcher searcher = new IndexSearcher(reader);
            PhraseQuery phraseQuery = new PhraseQuery();
            tStream.Reset();
            // Each term keeps the field name "contents" with the token's text.
            while (tStream.IncrementToken()) {
                pInfo.Terms.Add(token.ToString());
                phraseQuery.Add(new Lucene.Net.Index.Term("contents", token.ToString()));
            }
            tStream.End();
            tStream.Dispose();

            // Assert that the phrase query has a non-zero number of results
            TopDocs results = searcher.Search(phraseQuery, 1);
            reader.Dispose();
            // An empty phrase yields a query with no terms, so Exists stays false.
            if (results.TotalHits > 0)
                pInfo.Exists = true;

            return pInfo;
        }

    }
}
