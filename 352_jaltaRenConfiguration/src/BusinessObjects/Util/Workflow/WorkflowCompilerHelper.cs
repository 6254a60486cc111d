/*
 * Prepares workflow XOML definitions and their files for compilation.
 * IsWorkflowDefinitionDifferent compares two definitions as text after serializing each element
 * below the root, so a change to root attributes alone is not seen. ValidateXomlFile writes a
 * time-stamped temp copy of a XOML file, filling an empty x:Class attribute from its GUID folder
 * name; CleanUp deletes such a copy. The other methods build output paths and file names,
 * stripping the symbols in invalidSymbols.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Collections.ObjectModel;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.Util.Workflow
{
    public class WorkflowCompilerHelper
    {
        internal static ReadOnlyCollection<char> invalidSymbols = new ReadOnlyCollection<char>(
            new List<char> { ':', '*', '?', '<', '>', '"', '/', '\\', '&', '%', '#', '|' });

        public static bool IsWorkflowDefinitionDifferent(string entity1, string entity2)
        {
            bool isDefinitionDifferent = false;

            // A null or empty definition on either side yields false, meaning "not different".
            if (string.IsNullOrEmpty(entity1) || string.IsNullOrEmpty(entity2))
            {
                return false;
            }

            string lhsxoml1 = GetXOMLWithoutRoot(entity1);
            string lhsxoml2 = GetXOMLWithoutRoot(entity2);

            // If parsing fails, GetXOMLWithoutRoot returns an empty string, so two unparseable
            // definitions compare as equal; CompareTo is culture-sensitive.
            if (lhsxoml1.CompareTo(lhsxoml2) != 0)
            {
                isDefinitionDifferent = true;
            }

            return isDefinitionDifferent;
        }

        public static bool IsWorkflowDefinitionDifferent(IWorkflowEntity entity1, IWorkflowEntity entity2)
        {
            bool isDefinitionDifferent = false;

            // Only two versions of the same entity are compared: different IDs, or equal
            // LastModified values, return false without parsing any XOML.
            if (entity1.ID != entity2.ID)
            {
                return false;
            }

            if (entity1.LastModified == entity2.LastModified)
            {
                return false;
            }

            if (String.IsNullOrEmpty(entity1.WorkflowData) || String.IsNullOrEmpty(entity2.WorkflowData))
            {
                return false;
            }

            string lhsxoml1 = GetXOMLWithoutRoot(entity1.WorkflowData);

            string lhsxoml2 = GetXOMLWithoutRoot(entity2.WorkflowData);

            if (lhsxoml1.CompareTo(lhsxoml2) != 0)
            {
                isDefinitionDifferent = true;
            }

            return isDefinitionDifferent;
        }

        public static string GetOutputFilename(string outputFolder, string wfEntityName, string extension)
        {
            StringBuilder sb = new StringBuilder();
            // The extension is appended as given, so it must include its dot: "Main" with ".xoml"
            // gives "Main.xoml".
            sb.Append(wfEntityName);
            sb.Append(extension);

            // Creates the output folder if it is absent, so building the path also changes the
            // disk.
            if (!Directory.Exists(outputFolder))
            {
                Directory.CreateDirectory(outputFolder);
            }

            return Path.Combine(outputFolder, sb.ToString());
        }

        internal static bool ValidateXomlFile(string xomlFilename, ref string xomlTempFilename)
        {
            // An empty name returns false and leaves xomlTempFilename untouched; a missing file or
            // a non-XOML extension throws instead.
            if (String.IsNullOrEmpty(xomlFilename))
            {
                return false;
            }

            if (!File.Exists(xomlFilename))
            {
                throw new FileNotFoundException("Cannot locate XOML file: " + Path.GetFullPath(xomlFilename));
            }

            FileInfo xomlFileInfo = new FileInfo(xomlFilename);
            // The check is a case-insensitive substring test, so ".XOML" passes.
            if (!xomlFileInfo.Extension.ToLower().Contains("xoml"))
            {
                throw new InvalidOperationException("Provided file is not a XOML file: " + Path.Combine(Path.GetDirectoryName(xomlFilename), xomlFilename));
            }

            // Appending DateTime.Now ticks gives each validation of the same file, such as
            // Flow.xoml, its own temp name, Flow_<ticks>.xoml.
            xomlTempFilename = Path.GetTempPath() + Path.GetFileNameWithoutExtension(xomlFileInfo.Name) + "_" + DateTime.Now.Ticks.ToString() + ".xoml";

            // The file's parent folder name must parse as a GUID, or new Guid throws
            // FormatException.
            string guid = Path.GetDirectoryName(xomlFilename).Split(Path.DirectorySeparatorChar).Last();

            string className = WorkflowEntity<Callflow>.CompiledClassName(new Guid(guid));

            XmlDocument xomlDocument = new XmlDocument();
            xomlDocument.Load(xomlFilename);

            // GetAttribute returns an empty string when the attribute is absent, so an existing
            // x:Class is kept and only a missing or empty one is filled.
            if (xomlDocument.DocumentElement.GetAttribute("Class", "http://schemas.microsoft.com/winfx/2006/xaml") == "")
            {
                xomlDocument.DocumentElement.SetAttribute("Class", "http://schemas.microsoft.com/winfx/2006/xaml", className);
            }

            // The source file is left unchanged; only the temp copy carries the added class name.
            xomlDocument.Save(xomlTempFilename);

            return true;
        }

        internal static void CleanUp(string wfTempFileName)
        {
            if (File.Exists(wfTempFileName))
            {
                File.Delete(wfTempFileName);
            }
        }

        internal static string FormatDateTimeToFilenameSuffix(DateTime datetime)
        {
            string formattedString = String.Empty;

            // Day, month, year and time are joined with hyphens instead of slashes or colons, so
            // the suffix can appear in a file name.
            formattedString = String.Format("_{0:dd-MM-yyyy}_{1:HH-mm-ssss.fff}", datetime, datetime);

            Logger.Log(Level.Debug, "FormatDateTimeToFilenameSuffix is {0}", datetime.ToString("MM/dd/yyyy hh:mm:ss.fff"));
            return formattedString;
        }

        internal static string FormatWorkflowNameToFilename(string wfEntityName)
        {
            string workflowName = wfEntityName;

            // Strip symbols that are invalid in file names
            foreach (var symbol in invalidSymbols)
            {
                // Symbols are removed, not replaced, so "A/B: Test" becomes "AB Test" after
                // trimming.
                workflowName = workflowName.Replace(symbol.ToString(), "");
            }

            // Trim the workflow name
            workflowName = workflowName.Trim();

            return workflowName;
        }

        private static string GetXOMLWithoutRoot(string entity)
        {
            string xomlWithoutRoot = string.Empty;

            // The text is encoded as UTF-8 before parsing, so non-ASCII characters are kept.
            MemoryStream ms = new MemoryStream(Encoding.UTF8.GetBytes(entity));

            try
            {
                XmlReader xomlReader = XmlReader.Create(ms);

                // Any parse error is logged and swallowed, leaving the result empty.
                XDocument xDocLhs = XDocument.Load(xomlReader);

                try
                {
                    XElement xRootEleLhs = xDocLhs.Root;

                    // A document's descendants include the root, so the root is taken out of the
                    // list. Each remaining element is serialized with all its children, so nested
                    // elements appear several times. The text still reflects every element below
                    // the root.
                    List<XElement> listLhs = xDocLhs.Descendants().ToList();

                    xRootEleLhs.Remove();

                    listLhs.Remove(xRootEleLhs);

                    StringBuilder sb = new StringBuilder();

                    foreach (XElement elem in listLhs)
                    {
                        sb.AppendLine(elem.ToString());
                    }

                    xomlWithoutRoot = sb.ToString();
                }
                catch (Exception ex)
                {
                    Logger.Log(ex);
                }
                finally
                {
                    xomlReader.Close();
                    xomlReader = null;
                    xDocLhs = null;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
            finally
            {
                ms.Close();
                ms.Dispose();
                ms = null;
            }

            return xomlWithoutRoot;
        }
    }
}
