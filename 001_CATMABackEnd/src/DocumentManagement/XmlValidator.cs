using System;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Reflection;
using CATMA_BackEnd.Common;
using CATMA_BackEnd.Logging;

namespace CATMA_BackEnd.DocumentManagement
{
    /// <summary>
    /// Validates XML files against a DTD / Schema according to their type.
    /// The schema/DTD is determined from the type of the document to validate
    /// and the version number. (based on namespaces) 
    /// </summary>
    class XmlValidator
    {

        #region events

        /// <summary>
        /// Messages are collected in static fields, so concurrent validations would mix their
        /// errors.
        /// </summary>
        private static void xmlReaderSettings_ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            errorMessage = errorMessage + e.Message + "\r\n";
            errorCount += 1;
        }

        #endregion

        #region fields,properties

        private static int errorCount;
        private static String errorMessage;
        
        #endregion

        #region methods

        /// <summary>
        /// Validates a MarkupDocument against an XML schema.
        /// </summary>
        /// <param name="xmlDoc">a MarkupDocument object to check</param>
        /// <returns>validity, whether the MarkupDocument contains an error message</returns>
        internal static Boolean ValidateMarkupDocument(Stream xmlDoc)
        {
            try
            {
                // The counters are reset for each call because they are static and keep values
                // from earlier runs.
                errorCount = 0;
                errorMessage = String.Empty;

                // The schema is read from an embedded resource, so the resource name must match
                // the assembly's default namespace, folder and file name.
                Stream sch = Assembly.GetExecutingAssembly().GetManifestResourceStream("CATMA_BackEnd.DocumentManagement.teilite_w_ab_fs.xsd");
                XmlTextReader sr = new XmlTextReader(sch);
                XmlSchemaSet schemaSet = new XmlSchemaSet();
                schemaSet.Add(null, sr);
                // Closing the schema reader also closes the resource stream.
                sr.Close();
                XmlReaderSettings xmlSettings = new XmlReaderSettings();
                xmlSettings.ValidationType = ValidationType.Schema;
                xmlSettings.Schemas.Add(schemaSet);
                xmlSettings.ValidationEventHandler += new ValidationEventHandler(xmlReaderSettings_ValidationEventHandler);
                // Reading to the end is what makes validation run. The handler collects schema
                // errors without throwing them. The reader is closed also when reading throws.
                using (XmlReader reader = XmlReader.Create(xmlDoc, xmlSettings))
                {
                    do
                    {
                    }
                    while (reader.Read());     // only necessary to parse an XML document, because validation EventHandlers were attached.
                }

                if (errorCount > 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }

            }
            catch (Exception e)
            {
                // Parse or I/O errors also return false, so callers cannot tell them apart from
                // schema violations.
                Logger.Error("XML validation failed: " + e.Message);
                Logger.Debug(e.ToString());
                return false;
            }
        }


        #endregion

    }
}
