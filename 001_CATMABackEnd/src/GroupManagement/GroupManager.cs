/*
 * Stores named selections of a document as XML files in a per-document folder under the
 * application's group store. Init resolves that folder from the GroupStorePath setting and the
 * document's file name, creating it if needed. The save, replace, load, delete and list methods
 * then map a group name to "<name>.xml" inside it. Path reassigns the document and with it the
 * folder.
 */
using System;
using System.Collections.Generic;
using System.IO;

using CATMA_BackEnd.Logging;
using CATMA_BackEnd.Exceptions;
using CATMA_BackEnd.Properties;
using CATMA_BackEnd.Persistence;
using CATMA_BackEnd.SelectionManagement;

namespace CATMA_BackEnd.GroupManagement
{
    internal class GroupManager
    {
        private FileInfo document;
        private DirectoryInfo documentGroupDir;

        internal string Path
        {
            get
            {
                if (document != null)
                {
                    return document.FullName;
                }
                else return string.Empty;
            }
            set
            {
                if (!string.IsNullOrEmpty(value) && 
                    (document == null || document.FullName != value))
                {
                    // Reinitialises only when the path changes.
                    Init(value);
                }
            }
        }

        internal GroupManager(string path)
        {
            Init(path);
        }

        private void Init(string path)
        {
            document = FileSystem.GetFileInfo(path);
            string gsPath = Settings.Default.GroupStorePath;
            gsPath = FileSystem.GetFullApplicationDataPath(gsPath);

            if (!Directory.Exists(gsPath))
            {
                Directory.CreateDirectory(gsPath);
            }

            // Example: a document named novel.txt maps to the folder "<group store>novel_groups\",
            // so documents with the same name in different directories share one folder.
            documentGroupDir = new DirectoryInfo(gsPath + System.IO.Path.GetFileNameWithoutExtension(
                document.Name) + "_groups\\");

            if (!documentGroupDir.Exists)
            {
                documentGroupDir.Create();
            }
        }

        /// <summary>
        /// Returns the result of Serializer.XmlSerialize; ReplaceGroup differs only in passing true
        /// instead of false as its last argument.
        /// </summary>
        internal bool SaveGroup(string name, Selection selection)
        {
            Logger.Info("Creating a new group: " + name);
            // The group name becomes the file name as given.
            FileInfo file = new FileInfo(documentGroupDir.FullName + name + ".xml");            
            Group group = new Group() { Name = name, Selection = selection };

            return Serializer.XmlSerialize(
                group, typeof(Group), file.FullName, false);
        }

        internal bool ReplaceGroup(string name, Selection selection)
        {
            Logger.Info("Replacing group: " + name);
            FileInfo file = new FileInfo(documentGroupDir.FullName + name + ".xml");
            Group group = new Group() { Name = name, Selection = selection };
            return Serializer.XmlSerialize(
                group, typeof(Group), file.FullName, true);
        }

        internal Group LoadGroup(string name)
        {
            Logger.Info("Loading group: " + name);
            FileInfo file = new FileInfo(documentGroupDir.FullName + name + ".xml");

            if (file.Exists)
            {
                // Returns null when the file is missing or its content does not deserialize to a
                // Group.
                return Serializer.XmlDeserialize(typeof(Group), file.FullName) as Group;
            }

            return null;
        }

        internal bool DeleteGroup(string name)
        {
            Logger.Info("Deleting group: " + name);

            try
            {
                FileInfo file = new FileInfo(documentGroupDir.FullName + name + ".xml");
                // FileInfo.Delete does nothing for a missing file, so deleting an unknown name
                // still returns true; only I/O or permission errors return false.
                file.Delete();
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("Failed to delete the group: " + name);
                Logger.Debug(ex.ToString());
                return false;
            }
        }

        internal List<string> GetGroupNames()
        {
            FileInfo[] files = documentGroupDir.GetFiles("*.xml");
            List<string> groupNames = new List<string>();

            foreach (FileInfo file in files)
            {
                // Strips the extension at the last dot, so "act.one.xml" lists as "act.one".
                groupNames.Add(file.Name.Remove(file.Name.LastIndexOf('.')));
            }

            return groupNames;
        }
    }
}
