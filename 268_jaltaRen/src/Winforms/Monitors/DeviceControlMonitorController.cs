/*
 * Shared base for the device-control monitor controllers, adding grid printing and two nested
 * types. Print checks for installed printers and warns and returns if there are none. Otherwise it
 * wraps the grid in a GridPrintDocument, lets the user adjust page setup, then choose a printer
 * and page range, and prints only when both dialogs return OK.
 */
using System;
using System.Resources;
using System.Reflection;
using System.Windows.Forms;

using Xceed.Grid;
using Xceed.Grid.Collections;

using Microsoft.ApplicationBlocks.UIProcess;

using jaltaRen.WinForms.Controls;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties;

namespace jaltaRen.WinForms.Monitors
{
    public class DeviceControlMonitorController : MonitorController
    {
        #region public methods
        public DeviceControlMonitorController(
            Navigator navigator)
            : base(navigator)
        { }

        public void Print(GridControl control)
        {
            // With no printer installed the dialogs would have nothing to print to. The message
            // text comes from Assembly.GetExecutingAssembly, which is this base class's assembly
            // whichever subclass calls it.
            if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count == 0)
            {
                var resourceManager = new ResourceManager("jaltaRen.WinForm_Applications.ClientShell.WinForms.Monitors.Strings", Assembly.GetExecutingAssembly());
                MessageBox.Show(resourceManager.GetString("MissingPrinterMessage"), resourceManager.GetString("MissingPrinterCaption"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //Converts XceedGrid objects into a printable document
            using (var doc = new GridPrintDocument(control))
            //Setup Page
            using (var setupDlg = new PageSetupDialog())
            {
                setupDlg.Document = doc;
                setupDlg.PageSettings = doc.DefaultPageSettings;
                // AllowPrinter false hides the printer button in page setup, because the printer
                // is chosen in the PrintDialog that follows.
                setupDlg.AllowPrinter = false;

                if (setupDlg.ShowDialog() == DialogResult.OK)
                {
                    // The user's page choices are copied back before printing, so they carry into
                    // the print job.
                    doc.DefaultPageSettings = setupDlg.PageSettings;

                    //Print to a device, a file or to a screen
                    using (var printDlg = new PrintDialog())
                    {
                        printDlg.Document = setupDlg.Document;
                        printDlg.PrinterSettings = doc.PrinterSettings;
                        // AllowSomePages enables the from/to page range fields in the print
                        // dialog.
                        printDlg.AllowSomePages = true;

                        // Cancelling either dialog ends without printing; the using blocks dispose
                        // the document and dialogs on every path.
                        if (printDlg.ShowDialog() == DialogResult.OK)
                        {
                            doc.PrinterSettings = printDlg.PrinterSettings;
                            doc.Print();
                        }
                    }
                }
            }
        }
        #endregion

        #region nested enums
        public enum MonitorType
        {
            CardMonitor,
            GridMonitor,
            UnknownMonitor
        }
        #endregion nested enums
        #region internal structures

        /// <summary>
        /// Pairs a media Guid with a queue ID string. As a mutable struct it is copied on
        /// assignment, so changing a copy leaves the original unchanged.
        /// </summary>
        public struct QueueInfo
        {
            public Guid media;
            public string queueID;
        }
        #endregion
    }
}
