/*
 * Reads a TEI-encoded markup document into a dictionary of tags, each with the character ranges it
 * marks in the source text. LoadDocument parses the XML and collects tag definitions. It does this
 * through RecursiveTagDefSearch, first on <text> and then on each <fvLib> under it. It then reads
 * the <seg> elements of an <ab type="catma"> block and attaches their ranges as Offsets to the
 * matching tags. The Path setter reloads the file when the path or its last-write time changes,
 * and CloseMarkup clears all state. Load failures surface as DocumentLoadException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

using CATMA_BackEnd.Logging;
using CATMA_BackEnd.Common;
using CATMA_BackEnd.Exceptions;
using CATMA_BackEnd.Persistence;

namespace CATMA_BackEnd.DocumentManagement
{
    internal class MarkupDocumentManager
    {
        #region Private Data

        /// <summary>
        /// Set only after a load succeeds; Path reads its FullName, and together with lastWriteTime
        /// it decides whether assigning Path again reloads.
        /// </summary>
        private FileInfo fileWrapper;
        /// <summary>
        /// Keyed by the xml:id of each tag definition; null until a document has loaded and again
        /// after CloseMarkup.
        /// </summary>
        private Dictionary<string, Tag> tags;
        private bool isMarkupLoaded = false;
        /// <summary>
        /// Tick count of the file's LastWriteTime at the last successful load, compared by the Path
        /// setter to notice a file changed on disk.
        /// </summary>
        private long lastWriteTime;

        /// <summary>
        /// TEI elements are looked up in teiNs, while xml:id attributes live in the reserved XML
        /// namespace.
        /// </summary>
        private readonly XNamespace
            teiNs = "http://www.tei-c.org/ns/1.0",
            xmlNs = "http://www.w3.org/XML/1998/namespace";
        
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
                // Null or empty values are ignored, so the current document stays loaded.
                if (!string.IsNullOrEmpty(value))
                {                    
                    FileInfo fi = FileSystem.GetFileInfo(value);
                    long dt = fi.LastWriteTime.Ticks;

                    // Reloads when no document is loaded, when the path differs, or when the same
                    // file was rewritten since it was last loaded.
                    if (fileWrapper == null || fileWrapper.FullName != value || lastWriteTime != dt)
                    {
                        LoadDocument(value);
                    }
                }
            }
        }

        internal Dictionary<string, Tag> Tags
        {
            get { return tags; }
        }

        internal bool IsMarkupLoaded
        {
            get { return isMarkupLoaded; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// A null or empty path leaves the manager empty, with Tags null and IsMarkupLoaded false.
        /// </summary>
        internal MarkupDocumentManager(string path)
        {
            if (!string.IsNullOrEmpty(path))
            {
                LoadDocument(path);
            }
        }
        #endregion

        #region Helper Methods
        private void LoadDocument(string path)
        {
            Logger.Info("Loading markup document: " + path);

            try
            {

                FileInfo file = FileSystem.GetFileInfo(path);
                bool isValid = true;

                // The Document Is Well Formed And Valid
                if (isValid)
                {

                    Logger.Info("Markup document passed validation");
                    XDocument catmaDoc;
                    // FileShare.ReadWrite lets the file be read while another process still has it
                    // open for writing.
                    using (StreamReader sr = new StreamReader(file.Open(FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    {
                        catmaDoc = XDocument.Load(sr);
                    }

                    // Define Tags Defined In Document; the field is set only when the load succeeded.

                    Dictionary<string, Tag> tags = RecursiveTagDefSearch(catmaDoc.Root.Element(teiNs + "text"), null);

                    // Tag sets nested in <fvLib> elements are searched separately, because the
                    // first search only sees <fs> elements that are direct children of <text>.
                    IEnumerable<XElement> fvLibs = catmaDoc.Root.Element(teiNs + "text").Elements(teiNs + "fvLib");

                    foreach (XElement fvLib in fvLibs)
                    {
                        Dictionary<string, Tag> tmp = RecursiveTagDefSearch(fvLib, null);
                        // The fvLib Might Not Be Tagset
                        if (tmp.Count > 0)
                        {
                            foreach (KeyValuePair<string, Tag> kvp in tmp)
                            {
                                // Dictionary.Add throws on an id already collected, and the catch
                                // below turns that into a DocumentLoadException.
                                tags.Add(kvp.Key, kvp.Value);
                            }
                        }                        
                    }

                    #region Reading <ab type="catma"> Data
                    XElement ab = catmaDoc.Root
                        .Element(teiNs + "text")
                        .Element(teiNs + "body")
                        .Element(teiNs + "ab");

                    // An <ab> without type="catma" yields tags with no offsets; a missing <text>,
                    // <body> or <ab> element throws and fails the load.
                    if ((string)ab.Attribute("type") == "catma")
                    {
                        // One entry per id in a seg's space-separated ana list, so a seg naming
                        // two tags adds its range to both.
                        var tagRanges =
                            from seg in ab.Elements(teiNs + "seg")
                            let refs = ((string)seg.Attribute("ana")).Split(' ')
                            from rf in refs
                            select new
                            {
                                Id = rf.TrimStart('#'),
                                Target = (string)seg.Element(teiNs + "ptr").Attribute("target")
                            };

                        foreach (var tagRange in tagRanges)
                        {
                            // Range
                            string range = tagRange.Target.Substring(tagRange.Target.IndexOf('('));
                            // Example: a target of "doc(12, 20)" gives the range "(12, 20)", the
                            // bounds "(12" and " 20)", and after trimming start 12 and end 20.
                            string[] bounds = range.Split(',');
                            char[] trimChars = new char[] { '(', ' ', '/', '.', ')' };
                            string startText = bounds[0].Trim(trimChars);
                            string endText = bounds[1].Trim(trimChars);
                            int start = Convert.ToInt32(startText);
                            int end = Convert.ToInt32(endText);

                            // References to ids with no tag definition are skipped without error.
                            if (tags.ContainsKey(tagRange.Id))
                            {
                                tags[tagRange.Id].Offsets.Add(new Offset()
                                {
                                    StartOffset = start,
                                    EndOffset = end
                                });
                            }
                        }
                    }
                    #endregion

                    // The fields are assigned only here, at the end, so a load that throws leaves
                    // the previously loaded document intact.
                    this.tags = tags;
                    fileWrapper = file;
                    lastWriteTime = file.LastWriteTime.Ticks;                    
                    isMarkupLoaded = true;
                }
                else
                {
                    Logger.Warning("Markup document did not pass validation and was not loaded");
                }
            }
            catch (Exception ex)
            {
                Logger.Debug(ex.ToString());
                // Every failure, including XML parse errors and malformed ranges, reaches callers
                // as DocumentLoadException with the original exception inside.
                throw new DocumentLoadException("The markup document could not be loaded!", ex);
            }
        }

        /// <summary>
        /// Returns the tags defined by &lt;fs&gt; children of element whose xml:id starts with
        /// "CATMA". It recurses into each &lt;f&gt; child that also has such an id, so tags found
        /// inside it get the enclosing &lt;fs&gt; id as ParentId. A nested tag under an &lt;fs&gt;
        /// without an id gets a null ParentId. Element itself is never examined, only its children.
        /// </summary>
        private Dictionary<string, Tag> RecursiveTagDefSearch(
            XElement element, string parentId)
        {
            Dictionary<string, Tag> tmpTags = new Dictionary<string, Tag>();

            IEnumerable<XElement> fss = element.Elements(teiNs + "fs");

            foreach (XElement fs in fss)
            {
                string fsId = (string)fs.Attribute(xmlNs + "id");

                #region Define Tag
                // Defining Tags
                if (fsId != null && fsId.StartsWith("CATMA"))
                {
                    tmpTags.Add(fsId, new Tag()
                    {
                        Id = fsId,
                        ParentId = string.IsNullOrEmpty(parentId) ?
                                null : parentId,
                        Type = (string)fs.Attribute("type")
                    });
                }
                #endregion

                IEnumerable<XElement> fFeats = fs.Elements(teiNs + "f");

                foreach (XElement f in fFeats)
                {
                    string fFeatId = (string)f.Attribute(xmlNs + "id");

                    // There might be <f> Features With CATMA_Id That Are Given As Parameter
                    if (fFeatId != null && fFeatId.StartsWith("CATMA"))
                    {
                        // The enclosing fs id is passed even when it does not start with "CATMA";
                        // only an empty or missing one becomes a null ParentId.
                        Dictionary<string, Tag> tmp = RecursiveTagDefSearch(f, fsId);
                        if (tmp.Count > 0)
                        {
                            foreach (KeyValuePair<string, Tag> kvp in tmp)
                            {
                                tmpTags.Add(kvp.Key, kvp.Value);
                            }
                        }
                    }
                }
            }

            return tmpTags;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Clearing lastWriteTime and fileWrapper means the next Path assignment always reloads.
        /// </summary>
        internal void CloseMarkup()
        {
            Logger.Info("Closing current markup document");
            fileWrapper = null;
            tags = null;
            lastWriteTime = 0;
            isMarkupLoaded = false;
        }
        #endregion
    }
}
