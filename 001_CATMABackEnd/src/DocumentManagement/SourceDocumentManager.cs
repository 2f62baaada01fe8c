/*
 * Opens a source text through an Indexer and exposes its terms in two views: by term text and by
 * word position. LoadDocument re-indexes when the index is missing or stale, then builds the
 * by-key dictionary right away. The by-position dictionary is built lazily on first access to
 * TermsByPosition. GetText reads the whole file once and serves substrings by character offset,
 * and GetPhraseInfo delegates phrase lookups to the indexer. A new load discards the position map
 * and the cached text of the previous document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using CATMA_BackEnd.Logging;
using CATMA_BackEnd.Common;
using CATMA_BackEnd.Indexing;
using CATMA_BackEnd.Exceptions;
using CATMA_BackEnd.Persistence;

namespace CATMA_BackEnd.DocumentManagement
{
    internal class SourceDocumentManager
    {
        #region Private Data

        private FileInfo fileWrapper;
        private Dictionary<string, Term> terms;
        /// <summary>
        /// Built lazily by TermsByPosition and reset on every load.
        /// </summary>
        private Dictionary<int, Term> termsByPos;
        private Indexer indexer;
        /// <summary>
        /// Full text of the file, read on the first GetText call and reused afterwards.
        /// </summary>
        private string documentContent = null;

        #endregion

        #region Properties

        internal string Path
        {
            get
            {
                if (fileWrapper != null)
                {
                    return fileWrapper.FullName;
                }
                else return string.Empty;
            }
            set
            {
                // Unlike the markup manager, only a change of path triggers a reload, not a change
                // of the file on disk.
                if (!string.IsNullOrEmpty(value) && (fileWrapper == null || fileWrapper.FullName != value))
                {
                    LoadDocument(value);
                }
            }
        }

        internal Dictionary<string, Term> Terms
        {
            get { return terms; }
        }

        internal Dictionary<int, Term> TermsByPosition
        {
            get
            {
                if (termsByPos == null)
                {
                    InitTermsByPosProperty(indexer.GetTermInfo());
                }

                return termsByPos;
            }
        }       

        #endregion

        #region Constructors

        internal SourceDocumentManager(string path)
        {
            LoadDocument(path);
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// The fields are assigned only after indexing and term building succeed, so a failed load
        /// keeps the previous document. Returns true when the index had to be (re)built.
        /// </summary>
        private bool LoadDocument(string path)
        {
            Logger.Info("Loading source document: " + path);

            try
            {
                bool indexChanged = false;
                FileInfo file = FileSystem.GetFileInfo(path);
                // A local indexer is used until the end, and this.indexer is replaced only on
                // success.
                Indexer indexer = new Indexer(file);
                IndexStatus indexStatus = indexer.GetStatus();

                if (!indexStatus.IsIndexed || !indexStatus.IsCurrent)
                {
                    Status.BeginOperation("Indexing Document", 1);
                    indexer.Index();
                    indexChanged = true;
                    Status.Step();
                }

                InitTermsProperty(indexer.GetTermInfo());
                fileWrapper = file;
                // The position map and the cached text belong to the document loaded before.
                termsByPos = null;
                documentContent = null;
                this.indexer = indexer;
                return indexChanged;
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.ToString());
                throw new DocumentLoadException("The source document could not be loaded!", ex);
            }
        }

        /// <summary>
        /// Returns the text from startOffset up to, but not including, endOffset. A missing
        /// endOffset, or one past the last character, returns everything to the end. Example with a
        /// 10-character text: (2, 5) gives 3 characters, (2, 9) gives 7, and (2, 10) gives the 8
        /// characters from index 2. No document, negative offsets or startOffset &gt;= endOffset
        /// give an empty string.
        /// </summary>
        internal string GetText(int startOffset, int? endOffset = null)
        {
            if (fileWrapper == null || startOffset < 0 ||
                endOffset < 0 || startOffset >= endOffset)
            {
                return string.Empty;
            }

            // An empty file leaves documentContent empty, so it is read again on every call.
            if (string.IsNullOrEmpty(documentContent))
            {
                // Reads as UTF-8 unless a byte order mark names another encoding.
                using (StreamReader reader = new StreamReader(this.fileWrapper.FullName, Encoding.UTF8, true))
                {
                    this.documentContent = reader.ReadToEnd();
                }
            }

            if (!endOffset.HasValue || endOffset > this.documentContent.Length - 1)
            {
                return this.documentContent.Substring(startOffset);
            }

            int length = endOffset.Value - startOffset;
            return this.documentContent.Substring(startOffset, length);
        }

        /// <summary>
        /// TermInfo holds parallel lists, so index i picks the text, frequency, offsets and
        /// positions of the same term; a repeated term text makes Add throw.
        /// </summary>
        private void InitTermsProperty(TermInfo termInfo)
        {
            Status.BeginOperation("Creating Term Dictionary", termInfo.Terms.Count);
            terms = new Dictionary<string, Term>();

            for (int i = 0; i < termInfo.Terms.Count; i++)
            {
                terms.Add(termInfo.Terms[i], new Term()
                {
                    Key = termInfo.Terms[i],
                    Frequency = termInfo.TermFrequencies[i],
                    Offsets = termInfo.TermOffsets[i],
                    Positions = termInfo.TermPositions[i]
                });

                Status.Step();
            }
        }

        /// <summary>
        /// Creates one single-occurrence Term for every position of every term, keyed by that
        /// position. Example: a term at positions 3 and 8 yields two entries, each with Frequency 1
        /// and the offset of that occurrence. Two terms sharing a position would make Add throw.
        /// </summary>
        private void InitTermsByPosProperty(TermInfo termInfo)
        {
            Status.BeginOperation("Creating Term Dictionary (By Position)", termInfo.Terms.Count);
            termsByPos = new Dictionary<int, Term>();

            for (int i = 0; i < termInfo.Terms.Count; i++)
            {
                for (int j = 0; j < termInfo.TermPositions[i].Count; j++)
                {
                    Term token = new Term()
                    {
                        Frequency = 1,
                        Key = termInfo.Terms[i]
                    };

                    token.Positions.Add(termInfo.TermPositions[i][j]);
                    token.Offsets.Add(new Offset()
                    {
                        StartOffset = termInfo.TermOffsets[i][j].StartOffset,
                        EndOffset = termInfo.TermOffsets[i][j].EndOffset
                    });

                    termsByPos.Add(token.Positions[0], token);
                }

                Status.Step();
            }
        }

        internal PhraseInfo GetPhraseInfo(string phrase)
        {
            if (string.IsNullOrEmpty(phrase) || indexer == null)
            {
                return null;
            }

            return indexer.GetPhraseInfo(phrase);
        }

        #endregion
    }
}
