/*
 * Holds static helpers and constants for the report designer. The constants name the page-header
 * text boxes, the registry location and the file extension. The methods measure a control's text
 * to size it, and read or write string values under one HKLM key through the 32-bit registry view.
 * Others replace an IIS metabase MIME mapping, probe whether a file can be opened exclusively, and
 * turn alignment words and "pt" strings into WinForms or grid values. ValidateReportViewer checks
 * the registry for the ReportViewer install and warns the user when it is missing. No method
 * depends on another being called first.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Win32;
using jaltaRen.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Utils;
using jaltaRen.Data.DataBase;
using jaltaRen.Framework.Common.General;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.BackgroundWorker;
using jaltaRen.Framework.Common.Encryption;
using jaltaRen.Framework.CommonClasses;
using jaltaRen.Reporting.FlexResourceStrings;
using jaltaRen.Reporting.Models;
using System.DirectoryServices;
using static jaltaRen.Utility;
using jaltaRen.Framework.Common.Conversion;
using jaltaRen.Reporting.Helpers;
using jaltaRen.RDL;
using jaltaRen.RDL.Analytics;
using jaltaRen.RDL.Common;
using jaltaRen.RDL.DataSet;
using static jaltaRen.RDL.DataSource;
using static jaltaRen.RDL.Filters;
using jaltaRen.RDL.PropertyHolders;
using jaltaRen.RDL.ReportItems;
using jaltaRen.RDL.ReportItems.Chart;
using jaltaRen.RDL.ReportItems.Table;
using jaltaRen.RDL.ReportItems.Table.Data;
using jaltaRen.RDL.ReportItems.Table.Design;
using jaltaRen.Reporting.Properties;
using jaltaRen.Reporting.ReportTable.Helpers;
using jaltaRen.Reporting.ReportTable.Wrappers;
using jaltaRen.Reporting.ReportTextBox;
using jaltaRen.Reporting.ReportTable;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.Framework.DataAccess;
using jaltaRen.Framework.DataAccess.BusinessLogicControllerFactory;
using DataObjects = jaltaRen.Framework.DataAccess.DataObjects;




namespace jaltaRen.Reporting
{
    /// <summary>
    /// This class contains the methods and functions to perform 
    /// various operations.
    /// </summary>
    internal class Utility
    {
        #region Global String and Variables

        public const int g_PAGEWIDTH = 792;
        /// <summary>
        /// Must stay declared above allPageHeaderNodes. Static fields initialize in textual order,
        /// and the list constructor would get a null array and fail type initialization if the two
        /// were swapped. The list is a separate copy, so adding to it leaves this array unchanged.
        /// </summary>
        static string[] pageheaderLabels = {"DateRangeTitle", "CreatedByTitle", "CreateDateTitle", "SiteTitle", "DeviceTitle", "ReportTitle"};
        public static List<string> allPageHeaderNodes = new List<string>(pageheaderLabels);
        public const string g_DateRangeTitle = "DateRangeTitle";
        public const string g_CreatedByTitle = "CreatedByTitle";
        public const string g_CreatedDateTitle = "CreateDateTitle";
        public const string g_SiteTitle = "SiteTitle";
        public const string g_DeviceTitle = "DeviceTitle";
        public const string g_ReportTitle = "ReportTitle";
        public const string g_BlankColumn = "blankColumn_textbox_";
        /// <summary>
        /// Suffix appended to a header title to form the value box name; SizeControl compares
        /// against names such as "DateRangeTitle_value".
        /// </summary>
        public const string g_Value = "_value";
        public const string g_FLEXREGNAME = "FlexStartUp";
        public const string g_FLEXSTARTUP = "FlexStartUpAction";
        public const string g_FlexToolBoxVisible = "FlexDesignerToolbox";
        /// <summary>
        /// Computed once when the type is first used; the trailing slash lets callers append a file
        /// name directly.
        /// </summary>
        public static string FlexFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "/FLEX/";
        /// <summary>
        /// Shared by ReadFromRegistry and WriteToRegistry, so both touch the same HKLM key in the
        /// 32-bit view.
        /// </summary>
        private const string subKey = @"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\FlexibleReporting";
        public const string g_RDLEXTENSION = ".rdl";
        public static int NextBlankNumber = 0;

        /// <summary>
        /// Only checked on a 32-bit OS, as evidence that any ReportViewer version is present.
        /// </summary>
        private const string c_RV_RegHive = @"SOFTWARE\Microsoft\ReportViewer";

        /// <summary>
        ///  Report Viewer SP 2
        /// </summary>
        private const string c_RV_2008 = @"SOFTWARE\Microsoft\ReportViewer\v9.0";

        /// <summary>
        ///  Report Viewer SP 2
        /// </summary>
        private const string c_RV_64Bit_OS = @"SOFTWARE\Wow6432Node\Microsoft\ReportViewer\v9.0";

        public const int minColumns = 14;

        #endregion

        #region Methods

        /// <summary>
        /// Used to get the exact control size
        /// </summary>
        /// <param name="c">Control</param>
        /// <returns>Size Structure</returns>
        public static Size SizeControl(Control c)
        {
            // Measures the text with a layout width of 1000000 so it effectively never wraps. It
            // then adds the border (outer minus client size), 20 of padding, and extra width for
            // two named value boxes. Example: text of 80x13 in a control 100 wide with a 96-wide
            // client gives 80+4+20=104; if the control is named "DateRangeTitle_value" it becomes
            // 354. ToSize truncates fractions.
            Graphics g = c.CreateGraphics();
            SizeF size = g.MeasureString(c.Text, c.Font, 1000000);
            size.Width += (c.Width - c.ClientRectangle.Width);
            size.Height += (c.Height - c.ClientRectangle.Height);
            size.Width = size.Width + 20;       // PSS100069819 widen the control for padding.
            if (c.Name == Utility.g_DateRangeTitle + g_Value)
            {
                size.Width += 250;
            }
            if (c.Name == Utility.g_DeviceTitle + g_Value)
            {
                size.Width += 100;
            }
            g.Dispose();

            return size.ToSize();
        }

        /// <summary>
        /// Reads a value from the application's registry key.
        /// </summary>
        /// <param name="KeyName">Name of the key.</param>
        /// <returns>The value, or null if it can not be read.</returns>
        public static string ReadFromRegistry(string KeyName)
        {
            // Returns null when the key does not exist. A missing value makes GetValue return
            // null, and the cast keeps it null. A non-string value, such as a DWORD, fails the
            // cast and is caught as null. The value name is upper-cased to match what
            // WriteToRegistry stores.
            RegistryKey rkSubKey = jaltaRen.Framework.Common.Registry.RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, subKey);
            if (rkSubKey == null)
            {
                return null;
            }

            try
            {
                return (string)rkSubKey.GetValue(KeyName.ToUpper());
            }
            catch
            {
                return null;
            }
            finally
            {
                // Runs on both the success and the caught-exception path, so the key handle is
                // always released once opened.
                rkSubKey.Close();
            }
        }

        /// <summary>
        /// Writes to registry - PSS qa_qualifier='011752'.
        /// </summary>
        /// <param name="KeyName">Name of the key.</param>
        /// <param name="Value">The value.</param>
        /// <returns></returns>
        public static bool WriteToRegistry(string KeyName, object Value)
        {
            try
            {
                // CreateSubKey32Bit opens the key or creates it. Any failure, such as lacking
                // write access to HKLM, is swallowed and reported only as false.
                using (RegistryKey rkSubKey = jaltaRen.Framework.Common.Registry.RegistryKeyEx.CreateSubKey32Bit(Registry.LocalMachine, subKey))
                {
                    rkSubKey.SetValue(KeyName.ToUpper(), Value);
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Sets the type of the MIME.
        /// </summary>
        /// <param name="metabasePath">The metabase path.</param>
        public static void SetMimeTypeProperty(string metabasePath, string newExtension, string newMimeType)
        {
            try
            {
                // Opens the IIS metabase node through ADSI and edits its MimeMap list. It drops
                // the entry whose extension equals newExtension (case-sensitive), adds the new
                // mapping and commits. Any exception is swallowed, so callers get no sign of
                // failure.
                using (DirectoryEntry rootDir = new DirectoryEntry(metabasePath))
                {

                PropertyValueCollection pvc = rootDir.Properties["MimeMap"];

                object existing = null;

                // If several entries share the extension, each match overwrites existing, so only
                // the last one found is removed.
                foreach (object o in pvc)
                {
                    IISOle.IISMimeType iism = (IISOle.IISMimeType)o;
                    if (newExtension == iism.Extension)
                        existing = o;  //Collection is fixed size so can't remove within loop
                }
                // Removal happens after the loop because the collection cannot be changed while it
                // is being enumerated.
                if (null != existing)
                    pvc.Remove(existing);

                IISOle.MimeMap mm = new IISOle.MimeMap();
                mm.Extension = newExtension;
                mm.MimeType = newMimeType;

                pvc.Add(mm);

                // Without this call the removal and addition are not written back to the metabase.
                rootDir.CommitChanges();
                }

            }
            catch (Exception)
            {
            }

        }

        /// <summary>
        /// Determines whether [is file available] [the specified filename].
        /// </summary>
        /// <param name="filename">The filename.</param>
        /// <returns></returns>
        public static bool isFileAvailable(String filename)
        {
            try
            {
                // A file that does not exist counts as available and returns true.
                if (!File.Exists(filename))
                {
                    return true;
                }

                // FileShare.None succeeds only when no other handle is open, so an IOException
                // here means another process holds the file. Exceptions other than IOException,
                // such as access denied, propagate to the caller.
                using (FileStream inputStream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.None))
                {
                    return true;
                }
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>
        /// Converts to horizontal alignment.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <returns></returns>
        public static GridHorizontalAlignment ConvertToHorizontalAlignment(string p)
        {
            // Comparison is case-insensitive via ToLower; any unrecognized word yields Center, and
            // a null p throws.
            GridHorizontalAlignment retVal = GridHorizontalAlignment.Center;

            if (p.ToLower() == "right")
            {
                retVal = GridHorizontalAlignment.Right;
            }
            else if (p.ToLower() == "left")
            {
                retVal = GridHorizontalAlignment.Left;
            }
            else if (p.ToLower() == "center")
            {
                retVal = GridHorizontalAlignment.Center;
            }
            return retVal;
        }

        /// <summary>
        /// Converts to WIN horizontal alignment.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <returns></returns>
        public static HorizontalAlignment ConvertToWinHorizontalAlignment(string p)
        {
            HorizontalAlignment retVal = HorizontalAlignment.Center;

            // Also accepts the "topright" and "topleft" forms. "centerleft" and any unknown text
            // map to Center, not Left.
            switch (p.ToLower())
            {
                case "right":
                case "topright":
                    retVal = HorizontalAlignment.Right;
                    break;
                case "left":
                case "topleft":
                    retVal = HorizontalAlignment.Left;
                    break;
                case "center":
                case "centerleft":
                default:
                    retVal = HorizontalAlignment.Center;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Removes the unit.
        /// </summary>
        /// <param name="pt">The pt.</param>
        /// <returns></returns>
        public static double RemoveUnit(string pt)
        {
            // Parses the text before the first "pt" with en-US rules, so "10.5pt" gives 10.5
            // whatever the machine culture. A string without a lowercase "pt", such as "12" or
            // "12PT", makes IndexOf return -1 and Substring throw.
            return Convert.ToDouble(pt.Substring(0, pt.IndexOf("pt")), new CultureInfo("en-US"));

        }

        internal static ContentAlignment ConvertToWinContentAlignment(string p)
        {
            // Always returns a top-row alignment; unknown words give TopCenter.
            ContentAlignment retVal = ContentAlignment.TopCenter;

            if (p.ToLower() == "right")
            {
                retVal = ContentAlignment.TopRight;
            }
            else if (p.ToLower() == "left")
            {
                retVal = ContentAlignment.TopLeft;
            }
            else if (p.ToLower() == "center")
            {
                retVal = ContentAlignment.TopCenter;
            }
            return retVal;
        }

        /// <summary>
        /// This function validate RS2008 Report viewer feature pack
        /// </summary>
        /// <returns>true if report viewer installed correctly</returns>
        public static bool ValidateReportViewer()
        {
            // Returns false after showing a warning box and logging when a check fails. On a
            // 32-bit OS it checks both the ReportViewer hive and its v9.0 key; on a 64-bit OS it
            // checks only the Wow6432Node v9.0 key.
            StringBuilder errorMessage = new StringBuilder();
            bool validReportViewer = true;

            bool missing2008InReg = false;

            try
            {
                RegistryKey regKeyRenderViewer = null;

                // Tests the operating system's bitness, not that of the running process.
                if (!System.Environment.Is64BitOperatingSystem)      // 32 Bit
                {
                    // user still hasn't installed report viewer 2008
                    using (RegistryKey rvHive = Registry.LocalMachine.OpenSubKey(c_RV_RegHive))
                    if (rvHive == null)
                    {
                        missing2008InReg = true;
                    }
                    regKeyRenderViewer = Registry.LocalMachine.OpenSubKey(c_RV_2008);
                }
                else
                {
                    regKeyRenderViewer = Registry.LocalMachine.OpenSubKey(c_RV_64Bit_OS);
                }

                // The key is opened only to test that it exists, so it is closed at once.
                if (regKeyRenderViewer != null)
                {
                    regKeyRenderViewer.Close();
                }
                if (regKeyRenderViewer == null)
                {
                    errorMessage.Append(Resources.RV2008Required);
                    errorMessage.Append(Resources.RV2008WrongVersion);
                    errorMessage.Append(Resources.RV2008_Exiting);
                    errorMessage.Append(Environment.NewLine);                  // Notify the customer
                    errorMessage.Append(Environment.NewLine);
                    errorMessage.Append(Resources.RV2008IsHere);
                    MessageBox.Show(errorMessage.ToString(), Resources.RV2008WrongVersionTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    validReportViewer = false;

                    Logger.Log(Level.ERROR, "MainForm.ValidateReportViewer. {0}", errorMessage.ToString());
                }

                // Set only on a 32-bit OS. There the missing hive also means the v9.0 key is
                // missing, so both blocks run and two boxes appear. The builder is not cleared, so
                // the second box's text follows the first message.
                if (missing2008InReg)
                {
                    errorMessage.Append(Resources.RV2008Required);
                    errorMessage.Append(Resources.RV2008NotInstalled);
                    errorMessage.Append(Resources.RV2008_Exiting);
                    errorMessage.Append(Environment.NewLine);                  // Notify the customer
                    errorMessage.Append(Environment.NewLine);
                    errorMessage.Append(Resources.RV2008IsHere);
                    errorMessage.Append(Environment.NewLine);
                    MessageBox.Show(errorMessage.ToString(), Resources.RV2008NotInstalledTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    validReportViewer = false;

                    Logger.Log(Level.ERROR, "MainForm.ValidateReportViewer. {0}", errorMessage.ToString());
                }
            }
            catch (Exception e)
            {
                // Logs and leaves validReportViewer as it was, so an exception before either
                // failure block yields true.
                Logger.Log(Level.ERROR, "MainForm.ValidateReportViewer - Can not check the version of the report viewer. {0}", e.Message);
            }

            return validReportViewer;
        }
        #endregion
    }
}
