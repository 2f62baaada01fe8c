using System;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

namespace CATMA_BackEnd.Persistence
{
    /// <summary>
    /// Encapsulates XML Serialization functionality.
    /// </summary>
    static class Serializer
    {

        #region methods

        /// <summary>
        /// Serializes an object as XML.
        /// </summary>
        /// <param name="objectRef">the object</param>
        /// <param name="t">the type</param>
        /// <param name="path">the serialization destination</param>
        /// <param name="overWrite">whether or not to overwrite an existing XML file</param>
        /// <returns>whether or not the operation was successful</returns>
        internal static bool XmlSerialize(Object objectRef, Type t, String path, bool overWrite)
        {
            try {
                XmlSerializer xmlSerializer = new XmlSerializer(t);
                FileInfo file = new FileInfo(path);
                FileStream stream;
                // With overWrite false, an existing file makes CreateNew throw. This returns false
                // without touching the file.
                if (overWrite)
                    stream = file.Open(FileMode.Create);
                else {
                    try {
                        stream = file.Open(FileMode.CreateNew);
                    } catch (System.IO.IOException e) {
                        Logging.Logger.Error(e.Message);
                        return false;
                    }
                }
                // Disposing the writer flushes it and closes the file stream, also when
                // serialization throws.
                using (StreamWriter sw = new StreamWriter(stream))
                {
                    xmlSerializer.Serialize(sw, objectRef);
                }

                return true;
            } catch (Exception e) {
                // Errors are logged and reported as false, never thrown. If serialization fails,
                // the file may be left half written.
                Logging.Logger.Error("Failed to serialize an object to XML");
                Logging.Logger.Debug(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Deserializes an object from XML.
        /// </summary>
        /// <param name="t">the type</param>
        /// <param name="path">the serialization source</param>
        /// <returns>the serialized object</returns>
        internal static Object XmlDeserialize(Type t, String path)
        {
            try {
                XmlSerializer xmlSerializer = new XmlSerializer(t);
                FileInfo file = new FileInfo(path);
                using (FileStream stream = file.OpenRead())
                {
                    return xmlSerializer.Deserialize(stream);
                }
            } catch (Exception e) {
                Logging.Logger.Error("Failed to deserialize an object from XML");
                Logging.Logger.Debug(e.ToString());
                // On failure null is returned, so callers must check for null before casting the
                // result.
                return null;
            }
        }

        #endregion

    }
}
