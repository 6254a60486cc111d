/*
 * Provides static helpers for a reporting service. They print report workbooks through a hidden
 * Excel automation instance, pick and screen printers, download reports from a server for local
 * printing, and compute schedule dates and lookup values. Printing starts in PrintReport or
 * PrintLocal, which pick a printer through LoadInstalledPrinters and GetDefaultPrinter, reject it
 * through IsValidPrinter, swap a PDF name for its spreadsheet sibling, and pass the file to Print,
 * which ends in CleanUpExcel whether or not printing succeeds. The scheduling helpers read the
 * local clock and treat a start interval as a count of quarter hours after midnight. The only
 * shared state is a static dictionary of per-report cell strings that is filled when first
 * requested.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Management;
using System.Net;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.Reporting.Translation;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace jaltaRen.Reporting.Rendering
{
	#region Class Summary Header

	/// <summary>
	/// Summary description for ReportHelper
	/// </summary>

	#endregion Class Summary Header

	public static class ReportHelper
	{
		#region Private Members

		/// <summary>
		/// Cache behind FreezePaneByReportId. It stays null until the first call, is then filled
		/// and handed out as the same instance to every caller, so a change one caller makes to the
		/// returned dictionary is seen by later callers.
		/// </summary>
		private static Dictionary<int, string> mMap;

		/// <summary>
		/// Win32 call that returns the id of the process that owns a window. Print and
		/// IsExcelInstalled pass the automation instance's window handle, so CleanUpExcel knows
		/// which process to kill if Quit does not end it.
		/// </summary>
		[DllImport("user32.dll", SetLastError = true)]
		static extern int GetWindowThreadProcessId(IntPtr hWnd, out int lpdwProcessId);

		/// <summary>
		/// Attempts to cleanup Excel orphaned proceses.
		/// </summary>
		private static void CleanUpExcel(int processId, Microsoft.Office.Interop.Excel.ApplicationClass excel)
		{
			// Shuts down an automation instance in two stages: first Quit and release of the
			// runtime callable wrapper, then a forced kill of the recorded process if it is still
			// running. Each stage is skipped when its input is null or zero, so a caller can pass
			// whatever it obtained before a failure.
			Logger.Log(Level.Debug, "ReportHelper.CleanUpExcel", "Checking for orphaned excel processes.");

			if (excel != null)
            {
				// Quit has to come before ReleaseComObject, because once the wrapper is released
				// the instance can no longer be asked to close.
				excel.Quit();
				System.Runtime.InteropServices.Marshal.ReleaseComObject(excel);
			}

			if (processId != 0)
            {
				// If the process has already ended, GetProcessById throws rather than returning
				// null, and that exception leaves this method.
				var p = System.Diagnostics.Process.GetProcessById(processId);
				if (p != null)
                {
					// HasExited covers the case where Quit already ended the process, so Kill is
					// called only on a process that is still running.
					if (p.HasExited == false)
                    {
						Logger.Log(Level.Info, "ReportHelper.PrintReport(printer, file)", "Killing excel process " + processId);
						p.Kill();
					}
				}
			}
		}

		/// <summary>
		/// Is Excel Installed?  We need to know if Excel is installed on the client - if it is not - we can't export directly to Excel
		/// </summary>
		public static bool IsExcelInstalled()
		{
			// Starts as true so the finally block can tell whether creation succeeded; only the
			// catch sets it to false.
			bool installed = true;

			/*
			Directly attempt to connect to Excel instead of looking for the key in the registry.
				This model is more stable when Excel is installed by different methods or 
				when Excel keys are removed for different reasons - but Excel has not actually been uninstalled.
			*/
			Microsoft.Office.Interop.Excel.ApplicationClass excel = null;
			var processId = 0;
			try
			{
				// Presence is judged only by whether the automation class can be instantiated. Any
				// exception from creating it or from reading its window handle goes to the catch
				// and reports "not installed".
				excel = new Microsoft.Office.Interop.Excel.ApplicationClass();
				GetWindowThreadProcessId(new IntPtr(excel.Hwnd), out processId);
				Logger.Log(Level.Debug, "ReportHelper.IsExcelInstalled", "Excel is installed on this machine.");
			}
			catch
			{
				Logger.Log(Level.Warn, "ReportHelper.IsExcelInstalled", "An exception was encountered while creating an Excel object.  It appears Excel is NOT installed on this machine.");
				installed = false;
			}
			finally
			{
				// Cleanup runs only after a successful probe, so the instance created for the
				// check is shut down before the method returns true.
				if (installed)
				{
					CleanUpExcel(processId, excel);
				}
			}

			return installed;
		}

		/// <summary>
		/// Is Printer Installed? Method to ensure that we have a default printer installed. 
		/// </summary>
		/// <returns></returns>
		public static bool IsPrinterInstalled()
		{
			// Uses the same chain as PrintLocal: the WMI default printer, or the first installed
			// printer when none is flagged, which must then pass IsValidPrinter. With no printers
			// at all the name is empty and the result is false. LoadInstalledPrinters rethrows its
			// errors, so this method can throw instead of returning false.
			var installedPrinters = LoadInstalledPrinters();
			var defaultPrinter = GetDefaultPrinter(installedPrinters);
			return IsValidPrinter(defaultPrinter);
		}

		/// <summary>
		/// Opens the file in a hidden, non-interactive automation instance and prints the workbook
		/// to the named printer. Any failure is logged and rethrown. The finally block closes the
		/// workbook without saving and tears down the instance, so teardown runs after both success
		/// and failure.
		/// </summary>
		public static void Print(string reportFile, string printTo)
		{
			Microsoft.Office.Interop.Excel.ApplicationClass excel = null;
			Microsoft.Office.Interop.Excel.Workbook workbook = null;
			// Stays zero until the window handle is read. CleanUpExcel skips the kill step for
			// zero, so a failure during creation gets only the Quit-and-release stage.
			var processId = 0;

			try
			{
				// Interaction, alerts and visibility are turned off so the instance raises no
				// dialog that would wait for a user while the service runs unattended.
				excel = new Microsoft.Office.Interop.Excel.ApplicationClass
				{
					Interactive = false,
					DisplayAlerts = false,
					Visible = false
				};
				// Read right after creation so the process id is known even if opening or printing
				// fails afterwards.
				GetWindowThreadProcessId(new IntPtr(excel.Hwnd), out processId);
				// Only the file name and the third positional argument (ReadOnly = true) are
				// supplied; every other option takes its default through Type.Missing. The
				// workbook is therefore opened read-only.
				workbook = excel.Workbooks.Open(
					reportFile, 
					Type.Missing, true, Type.Missing, Type.Missing, Type.Missing, 
					Type.Missing, Type.Missing, Type.Missing, Type.Missing, 
					Type.Missing, Type.Missing, Type.Missing, Type.Missing, 
					Type.Missing);

				// The fifth positional argument is ActivePrinter, so output goes to printTo
				// instead of the instance's own default printer; every other print option keeps
				// its default.
				workbook.PrintOutEx(
					Type.Missing, 
					Type.Missing, 
					Type.Missing, 
					Type.Missing, 
					printTo,
					Type.Missing, 
					Type.Missing, 
					Type.Missing, 
					Type.Missing);
				Logger.Log(Level.Debug, "ReportHelper.PrintReport(printer, file)", $"The file {reportFile} has been sent to the printer {printTo}");
			}
			catch (Exception e)
			{
				Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "ReportHelper.PrintReport(printer, file)", "An exception was thrown while attempting to print. " + e);
				throw;
			}
			finally
			{
				// The workbook is closed before CleanUpExcel quits the instance. Close(false)
				// discards changes, so no save prompt can hold up the quit.
				if (workbook != null)
				{
					workbook.Close(false, Type.Missing, Type.Missing);
				}

				// Runs after both success and failure; if creation failed, processId may still be
				// zero and excel null.
				CleanUpExcel(processId, excel);
			}
 		}

		/// <summary>
		/// Gets the default printer from WMI. If no default printer is set, the first printer in the installed printers list is used.
		/// </summary>
		/// <param name="installedPrinters"></param>
		/// <returns></returns>
		private static string GetDefaultPrinter(List<string> installedPrinters)
		{
			// An empty value means no default has been found yet. The fallback below tests the
			// length, so a flagged default with a blank Name also triggers the fallback.
			var defaultPrinter = string.Empty;
			try
			{
				// Queries WMI for every printer and reads its boolean Default property. The loop
				// does not stop at a match, so if more than one entry is flagged, the last one
				// enumerated wins.
				var objectQuery = new ObjectQuery("SELECT * FROM Win32_Printer");
				using (var oSearch = new ManagementObjectSearcher(objectQuery))
				using (var installedPrints = oSearch.Get())
				{
				// The using on the loop variable disposes each ManagementObject at the end of its
				// iteration; the outer usings dispose the searcher and the result collection.
				foreach (ManagementObject printer in installedPrints)
				using (printer)
				{
					if ((bool) printer["Default"])
					{
						defaultPrinter = printer["Name"].ToString();
						if (defaultPrinter.Length > 0)
						{
							Logger.Log(Level.Debug, "ReportHelper.GetDefaultPrinter()", string.Format("Setting the default printer to [{0}]", defaultPrinter));
						}
						else
						{
							Logger.Log(Level.Debug, string.Format("ReportHelper.GetDefaultPrinter() here appears to be a default printer but the name is blank."), new object[] {});							
						}
					}
				}
				}
			}
			catch(Exception ex)
			{
				// A WMI failure is logged as a warning and swallowed rather than thrown. The
				// method then goes on to the fallback, so the caller still gets a name whenever
				// the installed list is non-empty.
				var message = string.Format("ReportHelper.GetDefaultPrinter() Unknown error checking for installed printers. An exception was encountered loading the installed printers on the machine. {0}", ex.ToString());
				var msg = new ZenvafenSystemMessage("REP0014", message, Level.Warn);
				msg.Log();
			}

            // Fallback example: with no flagged default and installed printers ["A", "B"], the
            // result is "A". With an empty list the result is the empty string, which
            // IsValidPrinter rejects.
            if (defaultPrinter.Length <= 0)
            {
				// Default to the first printer in the installed printers list.
                defaultPrinter = installedPrinters.Count > 0 ? installedPrinters[0] : string.Empty;
                var message = "ReportHelper.GetDefaultPrinter() No default printer. Using the Windows ManagementObjectCollection, a default printer does not appear to be set.  Using the first printer in the Installed printers list as the default. Setting printer to [" + defaultPrinter + "]";
                var msg = new ZenvafenSystemMessage("REP0008", message, Level.Warn);
                msg.Log();
            }

            return defaultPrinter;
		}

		/// <summary>
		/// Loads the names of the printers installed on this machine.
		/// </summary>
		/// <returns></returns>
		private static List<string> LoadInstalledPrinters()
		{
			// Starts empty, so a machine with no printers yields an empty list rather than null;
			// callers check Count before reading the first entry.
			var installedPrinters = new List<string>();
			
			try
			{
				// Names come from the System.Drawing installed-printer list, not from the WMI
				// query that GetDefaultPrinter uses. PrintReport checks a requested printer name
				// against this list only.
				if (PrinterSettings.InstalledPrinters.Count > 0)
				{
					installedPrinters.Clear();
					installedPrinters = PrinterSettings.InstalledPrinters.Cast<string>().ToList();
					Logger.Log(Level.Debug, "ReportHelper.LoadInstalledPrinters()", string.Format("Installed printers are : {0}{1}", Environment.NewLine, string.Join(Environment.NewLine, installedPrinters.ToArray())));
				}

			}
			catch (Exception ex)
			{
				var message = string.Format("ReportHelper.LoadInstalledPrinters() Unknown error checking for installed printers. An exception was encountered loading the installed printers on the machine. {0}", ex.ToString());
				var msg = new ZenvafenSystemMessage("REP0014", message, Level.Warn);
				msg.Log();
				// Unlike GetDefaultPrinter, this method rethrows after logging, so
				// IsPrinterInstalled, PrintReport and PrintLocal all pass on a failure to list
				// printers.
				throw;
			}

			return installedPrinters;
		}

		/// <summary>
		/// Validate the printer to see if we're not going to crash our service by trying to the print there. 
		/// </summary>
		/// <param name="printer"></param>
		/// <returns></returns>
		public static bool IsValidPrinter(string printer)
		{
			// Printers to avoid :
			// 1. GoToMyPC printers
			// 2. Document Writers and Document Image Writers
			// 3. OneNote
			// 4. Redirected printers created by Remote Access
			// 5. Print to PDF

			if (string.IsNullOrEmpty(printer))
			{
				// A missing name counts as invalid; this is how "no printer at all" reaches
				// PrintReport and PrintLocal.
				return false;
			}

			// Each test upper-cases the name and searches for a substring, so matching ignores
			// case and position; for example "Shared Document Writer 2" is rejected.
			if (printer.ToUpper().Contains("DOCUMENT WRITER"))
			{
				return false;
			}

			if (printer.ToUpper().Contains("GOTOMYPC"))  
			{
				return false;
			}

			// Needed in addition to the first check, because a name containing "Document Image
			// Writer" does not contain the unbroken text "DOCUMENT WRITER".
			if (printer.ToUpper().Contains("DOCUMENT IMAGE WRITER"))
			{
				return false;
			}

			if (printer.ToUpper().Contains("ONENOTE"))
			{
				return false;
			}

			// The substring can match anywhere, so a local printer whose name merely includes the
			// word is rejected as well.
			if (printer.ToUpper().Contains("REDIRECTED"))
			{
				return false;
			}

			if (printer.ToUpper().Contains("PRINT TO PDF"))
			{
				return false;
			}
			// A name passes only when none of the six fragments appears in it.
			return true;
		}


		#endregion Private Members

		#region Public Methods

		/// <summary>
		/// Prints the report file to the preferred printer, falling back to the default or first installed printer.
		/// PDF reports are printed from their excel version.
		/// </summary>
		/// <param name="filePath">The file.</param>
		/// <param name="preferredPrinter">The printer.</param>
		/// <returns></returns>
		public static bool PrintReport(string filePath, string preferredPrinter)
		{
			// Loaded first because both the fallback and the availability check below compare
			// against this list. An exception while listing printers leaves the method.
			var installedPrinters = LoadInstalledPrinters();

			if (string.IsNullOrEmpty(preferredPrinter))
            {
                // With no preference given, the method uses the WMI default printer, or the first
                // installed printer if none is flagged.
                preferredPrinter = GetDefaultPrinter(installedPrinters);                
			}
			else if (!installedPrinters.Contains(preferredPrinter))
            {
				// A preferred name that is not in the installed list is replaced by the first
				// installed printer. For example, preferring "Floor2" when ["A", "B"] are
				// installed prints to "A"; with no printers the name becomes empty.
				var fallbackPrinter = installedPrinters.Count > 0 ? installedPrinters[0] : string.Empty;
                var message = string.Format("ReportHelper.PrintReport(file, printer) Preferred printer unavailable. The user's preferred printer {0} is not installed on this machine.  Printing to the default printer {1}. To add the preferred printer select Start: Control Panels: Printers and Faxes.", preferredPrinter, fallbackPrinter);
                var msg = new ZenvafenSystemMessage("REP0009", message, Level.Warn);
                msg.Log();

				preferredPrinter = fallbackPrinter;
            }

			// Screening comes after the fallback, so a fallback printer can still be rejected
			// here, in which case nothing is printed and the method returns false.
			if (IsValidPrinter(preferredPrinter))
			{
				// The check ignores case, and only the extension of the path is changed.
				var isPdf = filePath.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase);
		
				if (isPdf)
				{
					// Example: "C:\Reports\r1.PDF" becomes "C:\Reports\r1.xls". The spreadsheet is
					// expected to sit beside the PDF, and the PDF itself is never printed.
					filePath = Path.ChangeExtension(filePath, ".xls");
					
					// A missing spreadsheet ends the method with false and a logged error; nothing
					// is thrown.
					if (!File.Exists(filePath))
					{
						Logger.Log(Level.Error, "ReportHelper.PrintReport(file, printer)", string.Format("Printing failed - can not locate {0} to print. Settings print state to COMPLETE.", filePath));
						var msg = new ZenvafenSystemMessage("REP0022", string.Format("ReportHelper.PrintReport(file, printer) Failed to locate the excel version of the report. The report {0} can not be automatically printed. ", filePath), Level.Error);
						msg.Log();
						return false;
					}
				}
				// Print rethrows its failures, so an exception here leaves PrintReport and skips
				// the delete below.
				Print(filePath, preferredPrinter);

				if (isPdf)
				{
					// After a PDF request prints, only the derived spreadsheet is deleted; a file
					// passed in directly as a spreadsheet stays in place.
					File.Delete(filePath);
				}
			}
			else
			{
				// An invalid printer is logged with code REP0007 and reported as false rather than
				// thrown.
				var message = string.Format("ReportHelper.PrintReport(file, printer) Invalid default printer [{0}]. The Reporting Service can not print to the following types of printers : Document Writers, OneNote, Go To My PC (created by Remote Access) and Redirected printers (created by Remove Access).  An attempt to print to these printers will cause the service to stop responding. Please change the default printer for the account used by the Reporting Service.", preferredPrinter);
				var msg = new ZenvafenSystemMessage("REP0007", message, Level.Error);
				msg.Log();
				return false;
			}
			// True means Print returned without throwing.
			return true;
		}



		/// <summary>
		/// Print File locally to the default printer of this machine.
		/// </summary>
		/// <param name="server"></param>
		/// <param name="fileName"></param>
		public static bool PrintLocal(string server, string fileName)
		{
			// Chooses the printer the same way IsPrinterInstalled does but does not screen it
			// here; the three-argument overload screens the name and returns false for an invalid
			// or empty one.
			var printerToUse = GetDefaultPrinter(LoadInstalledPrinters());
			Logger.Log(Level.Debug, "ReportHelper.PrintLocal", string.Format("Printing report Server {0} to File Name {1}", server, fileName));
				
			return PrintLocal(server, fileName, printerToUse);
		}
		/// <summary>
		/// Downloads using the current Windows identity's default credentials and writes the result
		/// to destination. Any WebException goes to the caller, which PrintLocal uses to detect a
		/// not-found reply.
		/// </summary>
		public static void FetchFile(string source, string destination)
		{
			using (var client = new WebClient())
			{
				client.UseDefaultCredentials = true;
				client.DownloadFile(source, destination);
			}
		}

		/// <summary>
		/// Print Local Option
		/// 1. Validate the target printer
		/// 2. Build the URL to the file on the server (PDF reports are fetched as XLS)
		/// 3. Download it to the local application data folder, trying XLSX if XLS is not found
		/// 4. If the downloaded file is not empty send it to the printer
		/// </summary>
		/// <param name="server"></param>
		/// <param name="fileName"></param>
		/// <param name="printer"></param>
		public static bool PrintLocal(string server, string fileName, string printer)
		{
			
			// Set to true only after Print returns, so every failure path, including the swallowed
			// exceptions, yields false.
			var printed = false;
			// Declared before the try so the catch can report the path and URL that were in use
			// when the failure happened.
			var localFile = string.Empty;
			var url = string.Empty;

			// Screening happens before any download, so an invalid printer causes no network
			// traffic.
			if (!IsValidPrinter(printer))
            {
				var message = string.Format("ReportHelper.PrintReport(file, printer) Invalid default printer [{0}]. The Reporting Service can not print to the following types of printers : Document Writers, OneNote, Go To My PC (created by Remote Access) and Redirected printers (created by Remove Access).  Please assing a valid default default printer on the client machine to print successfully.", printer);
				var msg = new ZenvafenSystemMessage("REP0007", message, Level.Error);
				msg.Log();
				return false;
            }

			// The test and the swap both ignore case. Only a ".pdf" extension is swapped for
			// ".xls"; the rest of the name is kept.
			if (fileName.ToUpper().Contains("PDF"))
			{
				// Example: "Sales.Pdf" becomes "Sales.xls". A name such as "PDFSummary.xlsx"
				// passes the test above, but the pattern is anchored to the end, so the name is
				// left unchanged.
				fileName = Regex.Replace(fileName, @"\.pdf$", ".xls", RegexOptions.IgnoreCase);
			}

			// The download goes straight into the user's local application data folder under the
			// report's own name, so a later download of the same name overwrites it.
			localFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), fileName);
			
			// Get the URL for the file - this page doesn't require a session id
			url = string.Format("{0}/ZENVAFENWeb/flexreport.ashx?filename={1}", server, fileName);

			Logger.Log(Level.Debug, "ReportHelper.PrintLocal", string.Format("The report {0} will be downloaded from the server to {1}", fileName, localFile));
			try
			{
				try
				{
					// The filter below absorbs only a not-found reply. Other web errors and I/O
					// errors jump to the outer catch and end the method with false.
					FetchFile(url, localFile);
				}
				catch (WebException webEx) when ((webEx.Response as HttpWebResponse)?.StatusCode == HttpStatusCode.NotFound)
				{
					Logger.Log(Level.Debug, "ReportHelper.PrintLocal", string.Format("The report {0} was not found on the server as XLS.", fileName));
				}

				// A not-found reply for the XLS file is caught above, so this XLSX retry is reached
				// whenever the file is still missing.
				if (!File.Exists(localFile))
				{	
					// Example: "...flexreport.ashx?filename=Sales.xls" becomes
					// "...filename=Sales.xlsx", and the local path is rewritten the same way;
					// Replace acts on every occurrence of "xls" in each string.
					url = url.Replace("xls", "xlsx");
					localFile = localFile.Replace("xls", "xlsx");
					// This second download has no filter, so any failure here, including
					// not-found, goes to the outer catch.
					FetchFile(url, localFile);
				}

				// If the file is still absent, neither branch runs and the method returns false
				// without a log entry.
				if (File.Exists(localFile))
				{
					long size = 0;
					// The length is read through a short-lived stream that is closed before Print
					// opens the same file.
					using (var fileLengthReader = File.Open(localFile, FileMode.OpenOrCreate))
					{
						size = fileLengthReader.Length;
					}

					// An empty download counts as a failed print instead of being handed to Excel.
					if (size > 0)
					{
						// Exceptions rethrown by Print are caught by the outer handler, so this
						// method reports them as false instead of throwing.
						Print(localFile, printer);
						printed = true;
					}
					else
					{
						Logger.Log(Level.Error, string.Format("ReportHelper.PrintLocal Attempting to print {0} locally. The size of the downloaded file is 0. The file may have been deleted from the server before it was printed.  If you are printing as PDF, try XLS. ", fileName), new object[] { });
						printed = false;
					}
				}
			}
			catch(Exception ex)
			{
				// Every exception, whether from the download, the size check or printing, is
				// logged twice, once as a coded warning and once as an error carrying the
				// exception text, and is then swallowed.
				var message = string.Format("ReportHelper.PrintLocal Attempting to print {0} locally.  An exception was thrown downloading the report from the server using {1}. The file should get written to {2}", fileName, url, localFile);
				var msg = new ZenvafenSystemMessage("REP0023", message, Level.Warn);
				msg.Log();
				Logger.Log(Level.Error, "ReportHelper.PrintLocal " + ex.ToString(), new object[] { });
			}

			return printed;
		}

		/// <summary>
		/// Gets the translated name of a report, optionally stripped down to a safe name. 
		/// </summary>
		/// <param name="reportID"></param>
		/// <param name="asSafeName"></param>
		/// <returns></returns>
		public static string TranslatedReportName(int reportID, bool asSafeName)
        {
			// The name comes from the lookup layer for the current UI culture, so the same id can
			// give different text depending on the thread's culture.
			var reportNameTranslator = new jaltaRen.Lookup.Translation.ReportNames();
			var name = reportNameTranslator.GetTranslatedReportName(reportID, System.Globalization.CultureInfo.CurrentUICulture);

			if (asSafeName)
            {
				// The pattern keeps only ASCII letters, digits, apostrophes and commas. For
				// example, "Sales by Region (Daily)" becomes "SalesbyRegionDaily", and accented
				// letters are removed too.
				name = Regex.Replace(name, "[^a-zA-Z0-9',]", "");
            }
			return name;
        }

        /// <summary>
        /// Checks membership in a fixed list of five report ids that is rebuilt on every call; any
        /// other id, including zero or a negative one, returns false.
        /// </summary>
        public static bool IsChart(int reportID)
        {
            var chartReports = new List<int>() { 784, 786, 788, 816, 817 };

            return chartReports.Contains(reportID);

        }

        /// <summary>
        /// Returns a table from report id to a column-letter-and-row string, filled on the first
        /// call and reused afterwards. Ids that are absent have no entry, so callers need
        /// TryGetValue or ContainsKey rather than the indexer. Example: id 22 gives "E15", and id 5
        /// has no entry.
        /// </summary>
        public static Dictionary<int, string> FreezePaneByReportId()
        {
            // The dictionary is created on first use only; later calls keep the same instance.
            if (mMap == null)
            {
                mMap = new Dictionary<int, string>();
            }

            // A non-empty cache is returned as it is, so the fill below runs only while the
            // dictionary is empty.
            if (mMap.Any())
            {
                return mMap;
            }

            // Dictionary.Add throws ArgumentException on a repeated key, so a new id must not
            // already appear anywhere in this list.
            mMap.Add(1, "C8");
            mMap.Add(2, "C8");
            mMap.Add(3, "D8");
            mMap.Add(4, "D8");
            mMap.Add(6, "C8");
            mMap.Add(7, "C8");
            mMap.Add(8, "C8");
            mMap.Add(9, "C8");
            mMap.Add(10, "D8");
            mMap.Add(11, "C8");
            mMap.Add(12, "D8");
            mMap.Add(13, "C8");
            mMap.Add(14, "D8");
            mMap.Add(15, "C8");
            mMap.Add(18, "C8");
            mMap.Add(20, "D8");
            mMap.Add(21, "D8");
            mMap.Add(22, "E15");
            mMap.Add(23, "C8");
            mMap.Add(24, "C8");
            mMap.Add(25, "C8");
            mMap.Add(26, "C8");
            mMap.Add(27, "C8");
            mMap.Add(28, "C8");
            mMap.Add(29, "C8");
            mMap.Add(30, "C8");
            mMap.Add(31, "C8");
            mMap.Add(32, "C8");
            mMap.Add(33, "C8");
            mMap.Add(34, "C8");
            mMap.Add(37, "C8");
            mMap.Add(38, "C8");
            mMap.Add(39, "C8");
            mMap.Add(40, "C8");
            mMap.Add(43, "C8");
            mMap.Add(44, "C8");
            mMap.Add(45, "C8");
            mMap.Add(46, "C8");
            mMap.Add(50, "D9");
            mMap.Add(51, "D8");
            mMap.Add(52, "D8");
            mMap.Add(53, "D8");
            mMap.Add(54, "D8");
            mMap.Add(55, "D8");
            mMap.Add(56, "D8");
            mMap.Add(57, "D8");
            mMap.Add(58, "D16");
            mMap.Add(59, "C8");
            mMap.Add(63, "D10");
            mMap.Add(65, "E10");
            mMap.Add(66, "D8");
            mMap.Add(67, "C8");
            mMap.Add(68, "C8");
            mMap.Add(69, "C8");
            mMap.Add(70, "C8");
            mMap.Add(71, "E9");
            mMap.Add(73, "C8");
            mMap.Add(74, "D10");
            mMap.Add(75, "F10");
            mMap.Add(76, "D8");
            mMap.Add(77, "D8");
            mMap.Add(78, "E9");
            mMap.Add(79, "C8");
            mMap.Add(80, "C8");
            mMap.Add(81, "C8");
            mMap.Add(82, "C8");
            mMap.Add(83, "D8");
            mMap.Add(84, "C8");
            mMap.Add(85, "C8");
            mMap.Add(86, "C8");
            mMap.Add(87, "C8");
            mMap.Add(88, "D8");
            mMap.Add(89, "D8");
            mMap.Add(90, "E8");
            mMap.Add(91, "E8");
            mMap.Add(92, "C8");
            mMap.Add(93, "C8");
            mMap.Add(94, "C8");
            mMap.Add(95, "C8");
            mMap.Add(96, "B8");
            mMap.Add(97, "C8");
            mMap.Add(98, "C8");
            mMap.Add(99, "C8");
            mMap.Add(100, "C8");
            mMap.Add(101, "B8");
            mMap.Add(102, "D8");
            mMap.Add(103, "B8");
            mMap.Add(104, "B8");
            mMap.Add(105, "B8");
            mMap.Add(106, "D8");
            mMap.Add(107, "C8");
            mMap.Add(108, "C8");
            mMap.Add(109, "C8");
            mMap.Add(110, "C8");
            mMap.Add(111, "B8");
            mMap.Add(112, "C8");
            mMap.Add(113, "C8");
            mMap.Add(114, "C8");
            mMap.Add(115, "C8");
            mMap.Add(116, "B8");
            mMap.Add(117, "C11");
            mMap.Add(118, "B8");
            mMap.Add(119, "B8");
            mMap.Add(120, "D8");
            mMap.Add(121, "C8");
            mMap.Add(122, "C8");
            mMap.Add(123, "D8");
            mMap.Add(124, "C8");
            mMap.Add(125, "C8");
            mMap.Add(126, "C8");
            mMap.Add(127, "C8");
            mMap.Add(128, "C8");
            mMap.Add(129, "C8");
            mMap.Add(130, "B8");
            mMap.Add(131, "B8");
            mMap.Add(132, "C8");
            mMap.Add(133, "C8");
            mMap.Add(135, "C8");
            mMap.Add(136, "D8");
            mMap.Add(137, "C8");
            mMap.Add(139, "C8");
            mMap.Add(140, "D8");
            mMap.Add(141, "C8");
            mMap.Add(142, "C8");
            mMap.Add(143, "C8");
            mMap.Add(144, "C8");
            mMap.Add(145, "C8");
            mMap.Add(146, "C8");
            mMap.Add(147, "C8");
            mMap.Add(148, "C8");
            mMap.Add(149, "D8");
            mMap.Add(150, "D8");
            mMap.Add(151, "D8");
            mMap.Add(152, "D8");
            mMap.Add(153, "D8");
            mMap.Add(154, "D8");
            mMap.Add(155, "B8");
            mMap.Add(156, "B8");
            mMap.Add(157, "B8");
            mMap.Add(158, "B8");
            mMap.Add(159, "B8");
            mMap.Add(160, "B8");
            mMap.Add(161, "B8");
            mMap.Add(162, "B8");
            mMap.Add(163, "B8");
            mMap.Add(164, "B8");
            mMap.Add(166, "C8");
            mMap.Add(167, "D8");
            mMap.Add(169, "C8");
            mMap.Add(170, "D8");
            mMap.Add(172, "C8");
            mMap.Add(173, "D8");
            mMap.Add(175, "C8");
            mMap.Add(177, "C8");
            mMap.Add(179, "C8");
            mMap.Add(181, "C8");
            mMap.Add(182, "D8");
            mMap.Add(184, "C8");
            mMap.Add(185, "D8");
            mMap.Add(187, "C8");
            mMap.Add(188, "D8");
            mMap.Add(190, "C8");
            mMap.Add(191, "D8");
            mMap.Add(193, "C8");
            mMap.Add(195, "C8");
            mMap.Add(197, "C8");
            mMap.Add(199, "C8");
            mMap.Add(200, "B8");
            mMap.Add(202, "C8");
            mMap.Add(203, "C8");
            mMap.Add(204, "D8");
            mMap.Add(205, "D8");
            mMap.Add(206, "D8");
            mMap.Add(207, "B8");
            mMap.Add(208, "B8");
            mMap.Add(209, "B8");
            mMap.Add(210, "B8");
            mMap.Add(211, "D8");
            mMap.Add(213, "C8");
            mMap.Add(214, "D8");
            mMap.Add(216, "C8");
            mMap.Add(217, "D8");
            mMap.Add(219, "C8");
            mMap.Add(220, "D8");
            mMap.Add(222, "C8");
            mMap.Add(224, "C8");
            mMap.Add(226, "C8");
            mMap.Add(227, "D8");
            mMap.Add(228, "B8");
            mMap.Add(229, "D8");
            mMap.Add(325, "E8");
            mMap.Add(326, "E8");
            mMap.Add(327, "B8");
            mMap.Add(328, "D8");
            mMap.Add(330, "B8");
            mMap.Add(331, "E8");
            mMap.Add(334, "G8");
            mMap.Add(335, "G8");
            mMap.Add(371, "B8");
            mMap.Add(372, "B8");
            mMap.Add(373, "B8");
            mMap.Add(374, "B8");
            mMap.Add(375, "B8");
            mMap.Add(376, "B8");
            mMap.Add(377, "B8");
            mMap.Add(378, "B8");
            mMap.Add(379, "B8");
            mMap.Add(380, "B8");
            mMap.Add(381, "B8");
            mMap.Add(382, "C8");
            mMap.Add(383, "B8");
            mMap.Add(389, "B8");
            mMap.Add(399, "D8");
            mMap.Add(406, "B8");
            mMap.Add(409, "C8");
            mMap.Add(412, "C8");
            mMap.Add(413, "D8");
            mMap.Add(415, "D8");
            mMap.Add(416, "D8");
            mMap.Add(500, "C8");
            mMap.Add(502, "C8");
            mMap.Add(503, "E8");
            mMap.Add(504, "B8");
            mMap.Add(505, "B8");
            mMap.Add(506, "B8");
            mMap.Add(508, "D8");
            mMap.Add(509, "B8");
            mMap.Add(510, "C8");
            mMap.Add(511, "C8");
            mMap.Add(512, "D8");
            mMap.Add(513, "D8");
            mMap.Add(514, "D8");
            mMap.Add(515, "F8");
            mMap.Add(516, "D8");
            mMap.Add(517, "D8");
            mMap.Add(518, "D8");
            mMap.Add(519, "D8");
            mMap.Add(520, "D8");
            mMap.Add(521, "D8");
            mMap.Add(522, "D8");
            mMap.Add(523, "D8");
            mMap.Add(524, "C8");
            mMap.Add(525, "C8");
            mMap.Add(526, "E8");
            mMap.Add(527, "D8");
            mMap.Add(528, "D8");
            mMap.Add(529, "B8");
            mMap.Add(530, "B8");
            mMap.Add(531, "B8");
            mMap.Add(601, "B8");
            mMap.Add(602, "B9");
            mMap.Add(603, "B9");
            mMap.Add(604, "B9");
            mMap.Add(605, "B9");
            mMap.Add(606, "B8");
            mMap.Add(607, "D8");
            mMap.Add(608, "B10");
            mMap.Add(609, "B9");
            mMap.Add(611, "E9");
            mMap.Add(612, "C9");
            mMap.Add(613, "B9");
            mMap.Add(614, "C9");
            mMap.Add(615, "B9");
            mMap.Add(616, "B9");
            mMap.Add(617, "B9");
            mMap.Add(618, "C9");
            mMap.Add(619, "E9");
            mMap.Add(620, "B9");
            mMap.Add(621, "D9");
            mMap.Add(622, "B9");
            mMap.Add(623, "C9");
            mMap.Add(624, "E9");
            mMap.Add(625, "C10");
            mMap.Add(626, "C9");
            mMap.Add(627, "D9");
            mMap.Add(628, "D9");
            mMap.Add(629, "B10");
            mMap.Add(630, "B9");
            mMap.Add(631, "B9");
            mMap.Add(632, "B9");
            mMap.Add(633, "B9");
            mMap.Add(634, "C8");
            mMap.Add(635, "C8");
            mMap.Add(636, "C9");
            mMap.Add(637, "C9");
            mMap.Add(638, "C9");
            mMap.Add(639, "B10");
            mMap.Add(640, "B9");
            mMap.Add(641, "B9");
            mMap.Add(642, "C9");
            mMap.Add(643, "B11");
            mMap.Add(644, "C9");
            mMap.Add(645, "B8");
            mMap.Add(646, "C9");
            mMap.Add(647, "F9");
            mMap.Add(648, "D9");
            mMap.Add(649, "D9");
            mMap.Add(650, "C9");
            mMap.Add(651, "B8");
            mMap.Add(652, "B8");
            mMap.Add(653, "C9");
            mMap.Add(654, "D9");
            mMap.Add(655, "B9");
            mMap.Add(656, "E9");
            mMap.Add(657, "C9");
            mMap.Add(658, "D9");
            mMap.Add(659, "D8");
            mMap.Add(661, "B9");
            mMap.Add(662, "B9");
            mMap.Add(663, "B8");
            mMap.Add(664, "B9");
            mMap.Add(665, "C9");
            mMap.Add(666, "B11");
            mMap.Add(667, "C9");
            mMap.Add(668, "B9");
            mMap.Add(669, "B10");
            mMap.Add(670, "B9");
            mMap.Add(671, "B9");
            mMap.Add(672, "C9");
            mMap.Add(673, "E10");
            mMap.Add(674, "C9");
            mMap.Add(675, "B9");
            mMap.Add(676, "B9");
            mMap.Add(677, "C10");
            mMap.Add(678, "B9");
            mMap.Add(679, "B9");
            mMap.Add(680, "B9");
            mMap.Add(681, "D9");
            mMap.Add(682, "E9");
            mMap.Add(683, "B9");
            mMap.Add(684, "C8");
            mMap.Add(685, "B9");
            mMap.Add(686, "C9");
            mMap.Add(687, "D9");
            mMap.Add(688, "B9");
            mMap.Add(689, "B9");
            mMap.Add(690, "E9");
            mMap.Add(691, "D8");
            mMap.Add(692, "C10");
            mMap.Add(693, "C9");
            mMap.Add(694, "B9");
            mMap.Add(695, "B9");
            mMap.Add(696, "C9");
            mMap.Add(697, "B9");
            mMap.Add(698, "F9");
            mMap.Add(699, "B9");
            mMap.Add(700, "C9");
            mMap.Add(701, "B8");
            mMap.Add(702, "B8");
            mMap.Add(703, "B9");
            mMap.Add(704, "B9");
            mMap.Add(705, "D9");
            mMap.Add(706, "D9");
            mMap.Add(707, "D9");
            mMap.Add(708, "D10");
            mMap.Add(709, "B9");
            mMap.Add(710, "D9");
            mMap.Add(711, "C9");
            mMap.Add(712, "C9");
            mMap.Add(713, "B9");
            mMap.Add(714, "C9");
            mMap.Add(715, "F9");
            mMap.Add(716, "D9");
            mMap.Add(717, "D9");
            mMap.Add(721, "B9");
            mMap.Add(722, "B9");
            // From here on the ids are not in ascending order. Insertion order has no effect on
            // lookups, but it means a duplicate check has to cover the whole list, not just the
            // neighbouring lines.
            mMap.Add(774, "G8");
            mMap.Add(775, "G9");
            mMap.Add(718, "B10");
            mMap.Add(719, "B9");
            mMap.Add(720, "B10");
            mMap.Add(723, "B8");
            mMap.Add(743, "E10");
            mMap.Add(744, "D9");
            mMap.Add(724, "B8");
            mMap.Add(738, "G9");
            mMap.Add(726, "D9");
            mMap.Add(728, "F9");
            mMap.Add(735, "E9");
            mMap.Add(737, "F8");
            mMap.Add(739, "D8");
            mMap.Add(740, "D12");
            mMap.Add(741, "D9");
            mMap.Add(742, "D9");
            mMap.Add(745, "D8");
            mMap.Add(759, "D9");
            mMap.Add(764, "D9");
            mMap.Add(765, "D8");
            mMap.Add(757, "B8");
            mMap.Add(748, "C8");
            mMap.Add(749, "C8");
            mMap.Add(750, "C8");
            mMap.Add(751, "C8");
            mMap.Add(752, "D8");
            mMap.Add(753, "C8");
            mMap.Add(754, "B8");
            mMap.Add(755, "B8");
            mMap.Add(758, "D9");
            mMap.Add(770, "B8");
            mMap.Add(771, "C8");
            mMap.Add(772, "B8");
            mMap.Add(773, "B8");
            mMap.Add(760, "C8");
            mMap.Add(761, "C8");
            mMap.Add(763, "B8");
            mMap.Add(776, "B8");
            mMap.Add(766, "D8");
            mMap.Add(767, "E8");
            mMap.Add(768, "C8");
            mMap.Add(769, "C8");
            mMap.Add(777, "F8");
            mMap.Add(778, "F8");
            mMap.Add(779, "F8");
            mMap.Add(780, "E8");
            mMap.Add(781, "F9");
            mMap.Add(782, "D10");
            mMap.Add(783, "B9");
            mMap.Add(787, "E9");
            mMap.Add(789, "D8");
            mMap.Add(791, "B8");
            mMap.Add(792, "B8");
            mMap.Add(793, "B8");
            mMap.Add(794, "C8");
            mMap.Add(795, "D8");
            mMap.Add(796, "C8");
            mMap.Add(797, "D8");
            mMap.Add(798, "C8");
            mMap.Add(799, "D8");
            mMap.Add(800, "C8");
            mMap.Add(801, "C8");
            mMap.Add(802, "C8");
            mMap.Add(803, "D8");
            mMap.Add(804, "D8");
            mMap.Add(805, "B8");
            mMap.Add(806, "B8");
            mMap.Add(807, "B8");
            mMap.Add(808, "B8");
            mMap.Add(810, "D8");
            mMap.Add(811, "D8");
            mMap.Add(812, "C8");
            mMap.Add(813, "C8");
            mMap.Add(814, "D8");
            mMap.Add(815, "D8");
            mMap.Add(821, "D9");
            mMap.Add(822, "C8");
            mMap.Add(823, "F7");
            mMap.Add(824, "C8");
            mMap.Add(825, "C8");
            mMap.Add(826, "F7");
            mMap.Add(827, "C7");
            mMap.Add(828, "C8");
            mMap.Add(829, "C8");
            mMap.Add(830, "C8");
            mMap.Add(831, "C8");

            // The same instance is returned on every call after the fill.
            return mMap;


        }

		#endregion All Other Methods

		#region Utility Methods

        /// <summary>
        /// Calculate Date Range
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="aTimeSpan"></param>
        /// <param name="startDate"></param>
        /// <param name="endDate"></param>
        public static void CalculateDateRange(DateTime fromDate, TimeSpans aTimeSpan, out DateTime startDate, out DateTime endDate)
        {
            // Every result is a local date truncated to midnight. fromDate is read only by
            // FromGivenStartDateToCurrentDate, and values without a case fall to the default,
            // which gives today to today.
            switch (aTimeSpan)
            {
                case TimeSpans.CurrentDay:
                    startDate = DateTime.Now.Date;
                    endDate = startDate;
                    break;
                case TimeSpans.CurrentMonthToDate:
                    startDate = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).Date;
                    endDate = DateTime.Now.Date;
                    break;
                case TimeSpans.FromGivenStartDateToCurrentDate:
                    startDate = fromDate.Date;
                    endDate = DateTime.Now.Date;
                    break;
                case TimeSpans.Previous5DaysExcludingRunDay:
                    // Example for a run on the 10th: the excluding variant gives the 5th to the
                    // 9th, five days; the including variant below gives the 5th to the 10th.
                    startDate = DateTime.Now.AddDays(-5).Date;
                    endDate = DateTime.Now.AddDays(-1).Date;
                    break;
                case TimeSpans.Previous5DaysIncludingRunDay:
                    startDate = DateTime.Now.AddDays(-5).Date;
                    endDate = DateTime.Now.Date;
                    break;
                case TimeSpans.Previous7DaysExcludingRunDay:
                    startDate = DateTime.Now.AddDays(-7).Date;
                    endDate = DateTime.Now.AddDays(-1).Date;
                    break;
                case TimeSpans.Previous7DaysIncludingRunDay:
                    startDate = DateTime.Now.AddDays(-7).Date;
                    endDate = DateTime.Now.Date;
                    break;
                case TimeSpans.PreviousDay:
                    startDate = DateTime.Now.AddDays(-1).Date;
                    endDate = startDate;
                    break;
                case TimeSpans.PreviousMonth:
                    // Both nested constructions reduce to the first of last month and the day
                    // before the first of this month. For a run on 10 March that is 1 February to
                    // the last day of February; in January, AddMonths(-1) rolls the year back to
                    // December.
                    startDate = new DateTime(new DateTime(DateTime.Now.AddMonths(-1).Year, DateTime.Now.AddMonths(-1).Month, 1).Year, new DateTime(DateTime.Now.AddMonths(-1).Year, DateTime.Now.AddMonths(-1).Month, 1).Month, 1).Date;
                    endDate = new DateTime(new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).Year, new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1).Month, 1).AddDays(-1).Date;
                    break;
                case TimeSpans.YearToDate:
                    startDate = (new DateTime(DateTime.Now.Year, 1, 1)).Date;
                    endDate = DateTime.Now.Date;
                    break;
                case TimeSpans.Next5Days:
                    startDate = DateTime.Now.Date;
                    // Forward ranges start today and end the given number of days or months later.
                    // AddMonths clamps to the month's last day, so on 31 January NextMonth ends on
                    // 28 or 29 February.
                    endDate = DateTime.Now.Date.AddDays(5);
                    break;
                case TimeSpans.Next7Days:
                    startDate = DateTime.Now.Date;
                    endDate = DateTime.Now.Date.AddDays(7);
                    break;
                case TimeSpans.Next14Days:
                    startDate = DateTime.Now.Date;
                    endDate = DateTime.Now.Date.AddDays(14);
                    break;
                case TimeSpans.Next21Days:
                    startDate = DateTime.Now.Date;
                    endDate = DateTime.Now.Date.AddDays(21);
                    break;
                case TimeSpans.NextMonth:
                    startDate = DateTime.Now.Date;
                    endDate = DateTime.Now.Date.AddMonths(1);
                    break;
                case TimeSpans.Next2Months:
                    startDate = DateTime.Now.Date;
                    endDate = DateTime.Now.Date.AddMonths(2);
                    break;
                case TimeSpans.Next3Months:
                    startDate = DateTime.Now.Date;
                    endDate = DateTime.Now.Date.AddMonths(3);
                    break;
                case TimeSpans.Next6Months:
                    startDate = DateTime.Now.Date;
                    endDate = DateTime.Now.Date.AddMonths(6);
                    break;
                default:
                    startDate = DateTime.Now.Date;
                    endDate = DateTime.Now.Date;
                    break;
            }
        }

        /// <summary>
        /// Calculate Next Run Date
        /// </summary>
        /// <param name="runTime"></param>
        /// <param name="aStartInterval"></param>
        /// <returns></returns>
        public static System.DateTime CalculateNextRunDate(jaltaRen.Lookup.RunTimes runTime, int aStartInterval)
        {
            // Starts as the current instant, and no case assigns it for run types not listed
            // below, so those get the present time including its time of day.
            var aNewDate = System.DateTime.Now;
            switch (runTime)
            {
                case jaltaRen.Lookup.RunTimes.EveryDay:
                    // Example with aStartInterval 34 (34 × 15 = 510 minutes, which is 08:30):
                    // before 08:30 the result is today at 08:30; at or after 08:30 it is tomorrow
                    // at 08:30.
                    aNewDate = CanRunToday(aStartInterval)
                        ? GetRunTimeForToday(aStartInterval)
                        : GetRunTimeForPlusDay(1, aStartInterval);
                    break;
                case jaltaRen.Lookup.RunTimes.EveryWeekDay:
                    // Saturday and Sunday go straight to the next Monday; HandleAnyDayOfWeek
                    // cannot return today here, because today is not Monday.
                    if (System.DateTime.Now.DayOfWeek == DayOfWeek.Sunday ||
                        System.DateTime.Now.DayOfWeek == DayOfWeek.Saturday)
                    {
                        aNewDate = HandleAnyDayOfWeek(DayOfWeek.Monday, aStartInterval);
                    }
                    else
                    {
                        // On a weekday the result is today if the start time is still ahead;
                        // otherwise it is the next weekday, with Friday moving to Monday.
                        if (CanRunToday(aStartInterval))
                            aNewDate = GetRunTimeForToday(aStartInterval);
                        else
                            aNewDate = System.DateTime.Now.DayOfWeek == DayOfWeek.Friday
                                ? HandleAnyDayOfWeek(DayOfWeek.Monday, aStartInterval)
                                : GetRunTimeForPlusDay(1, aStartInterval);
                    }
                    break;
                case jaltaRen.Lookup.RunTimes.EveryFriday:
                    // Every fixed-weekday schedule goes through HandleAnyDayOfWeek, which returns
                    // today only when today is that weekday and the start time is still ahead.
                    aNewDate = HandleAnyDayOfWeek(DayOfWeek.Friday, aStartInterval);
                    break;
                case jaltaRen.Lookup.RunTimes.EveryMonday:
                    aNewDate = HandleAnyDayOfWeek(DayOfWeek.Monday, aStartInterval);
                    break;
                case jaltaRen.Lookup.RunTimes.EverySaturday:
                    aNewDate = HandleAnyDayOfWeek(DayOfWeek.Saturday, aStartInterval);
                    break;
                case jaltaRen.Lookup.RunTimes.EverySunday:
                    aNewDate = HandleAnyDayOfWeek(DayOfWeek.Sunday, aStartInterval);
                    break;
                case jaltaRen.Lookup.RunTimes.EveryThursday:
                    aNewDate = HandleAnyDayOfWeek(DayOfWeek.Thursday, aStartInterval);
                    break;
                case jaltaRen.Lookup.RunTimes.EveryTuesday:
                    aNewDate = HandleAnyDayOfWeek(DayOfWeek.Tuesday, aStartInterval);
                    break;
                case jaltaRen.Lookup.RunTimes.EveryWednesday:
                    aNewDate = HandleAnyDayOfWeek(DayOfWeek.Wednesday, aStartInterval);
                    break;
                case jaltaRen.Lookup.RunTimes.EndofMonth:
                    // Month-boundary schedules have their own helpers because their targets depend
                    // on month length rather than a fixed number of days.
                    aNewDate = GetRunTimeForEndOfMonth(aStartInterval);
                    break;
                case jaltaRen.Lookup.RunTimes.StartofMonth:
                    aNewDate = GetRunTimeForStartOfMonth(aStartInterval);
                    break;
            }
            return aNewDate;
        }

        /// <summary>
        /// Convert jaltaRen.Lookup.ComparisonOperators to RDL
        /// </summary>
        /// <param name="parmOperator"></param>
        /// <returns></returns>
        public static string ConvertOperatorToRDL(jaltaRen.Lookup.ComparisonOperators parmOperator)
        {
            // Operators without a case below return "1".
            var ReturnVal = "1";
            switch (parmOperator)
            {
                case jaltaRen.Lookup.ComparisonOperators.Between:
                    ReturnVal = "4";
                    break;
                case jaltaRen.Lookup.ComparisonOperators.Equal:
                    ReturnVal = "5";
                    break;
                case jaltaRen.Lookup.ComparisonOperators.GreaterThan:
                    ReturnVal = "2";
                    break;
                case jaltaRen.Lookup.ComparisonOperators.GreaterThanOrEqual:
                    ReturnVal = "0";
                    break;
                case jaltaRen.Lookup.ComparisonOperators.LessThan:
                    ReturnVal = "3";
                    break;
                case jaltaRen.Lookup.ComparisonOperators.LessThanOrEqual:
                    ReturnVal = "4";
                    break;
            }
            return ReturnVal;
        }

        /// <summary>
        /// Get Operator Symbol
        /// </summary>
        /// <param name="parmOperator"></param>
        /// <returns></returns>
        public static string GetOperatorSymbol(jaltaRen.Lookup.ComparisonOperators parmOperator)
        {
            // Values without a case fall back to ">=", the same text as GreaterThanOrEqual.
            // Between and Equal return words rather than symbols.
            var ReturnVal = ">=";

            switch (parmOperator)
            {
                case jaltaRen.Lookup.ComparisonOperators.Between:
                    ReturnVal = "Between";
                    break;
                case jaltaRen.Lookup.ComparisonOperators.Equal:
                    ReturnVal = "Equals";
                    break;
                case jaltaRen.Lookup.ComparisonOperators.GreaterThan:
                    ReturnVal = ">";
                    break;
                case jaltaRen.Lookup.ComparisonOperators.GreaterThanOrEqual:
                    ReturnVal = ">=";
                    break;
                case jaltaRen.Lookup.ComparisonOperators.LessThan:
                    ReturnVal = "<";
                    break;
                case jaltaRen.Lookup.ComparisonOperators.LessThanOrEqual:
                    ReturnVal = "<=";
                    break;
            }

            return ReturnVal;
        }

        /// <summary>
        /// Convert On Off Array To DaysOfWeek
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public static string[] ConvertOnOffArrayToDaysOfWeek(StringCollection values)
        {
            // The input is read by position, with Monday at index 0 and Sunday at index 6; the
            // output uses "1" for Sunday through "7" for Saturday. Only the exact string "1"
            // counts as on. Example: ["0","1","0","0","0","0","1"] gives ["3","1"], Tuesday then
            // Sunday, in index order rather than numeric order.
            var mDays = new List<string>();
            // Converting the numeric days into the ones from the day of week enumeration
            var dayIndex = "1";

            for (var i = 0; i < values.Count; i++)
            {
                if (values[i] == "1")
                {
                    // Then the day is turned on
                    if (i == 6) // Sunday is LAST in the ON/OFF Array, we need sunday FIRST in the DOW array
                        mDays.Add("1");
                    else
                    {
                        dayIndex = (i + 2).ToString();
                        mDays.Add(dayIndex);
                    }
                }
            }	// End For i

            // dayIndex is reassigned only inside the "on" branch, so when no day is on it still
            // holds "1" and the result is ["1"], Sunday. An empty collection gives the same
            // result.
            if (mDays.Count < 1)
            {
                //no run days were found, just use the last day of week calculated.
                mDays.Add(dayIndex);
            }
            return mDays.ToArray();
        }


        /// <summary>
        /// Can Run Today
        /// </summary>
        /// <param name="aStartInterval"></param>
        /// <returns></returns>
        private static bool CanRunToday(int aStartInterval)
        {
            // Compares minutes since midnight with the interval converted to minutes, and the
            // start minute itself already counts as too late. Example: interval 34 is 510 minutes,
            // so 08:29 (509) gives true and 08:30 (510) gives false. An interval of 96 or more
            // always gives true, because the clock never reaches 1440 minutes.
            return (System.DateTime.Now.Hour * 60 + System.DateTime.Now.Minute) < (aStartInterval * 15); //interal in quarter hours.
        }

        /// <summary>
        /// Get Run Time For Today
        /// </summary>
        /// <param name="aStartInterval"></param>
        /// <returns></returns>
        private static DateTime GetRunTimeForToday(int aStartInterval)
        {
            var potentialRuntime = DateTime.Now.Date;
            // Midnight today plus the interval; this helper does not check whether that time has
            // already passed.
            return potentialRuntime.AddMinutes(aStartInterval * 15);
        }

        /// <summary>
        /// Get Run Time For Plus Day
        /// </summary>
        /// <param name="srtDay"></param>
        /// <param name="aStartInterval"></param>
        /// <returns></returns>
        private static DateTime GetRunTimeForPlusDay(short srtDay, int aStartInterval)
        {
            var potentialRuntime = DateTime.Now.Date;
            // Whole days are added before the interval, so GetRunTimeForPlusDay(7, 34) is a week
            // from today at 08:30.
            potentialRuntime = potentialRuntime.AddDays(srtDay);
            return potentialRuntime.AddMinutes(aStartInterval * 15);
        }

        /// <summary>
        /// Handle Any Day Of Week
        /// </summary>
        /// <param name="eDay"></param>
        /// <param name="aStartInterval"></param>
        /// <returns></returns>
        private static DateTime HandleAnyDayOfWeek(DayOfWeek eDay, int aStartInterval)
        {
            // Day comparisons use the DayOfWeek numbering, Sunday 0 through Saturday 6.
            var now = DateTime.Now.Date;	//strip away time for date-date comparison.

            if (now.DayOfWeek == eDay)
            {
                // When today is the target day, the result is today if time remains; otherwise it
                // is the same weekday next week.
                if (!CanRunToday(aStartInterval))
                    return GetRunTimeForPlusDay(7, aStartInterval); //wait a week
                else
                    return GetRunTimeForToday(aStartInterval);
            }

            const int DAYS_IN_WEEK = 7;

            // An earlier target wraps into next week: on Wednesday (3), Monday (1) is 7 - 3 + 1 =
            // 5 days ahead. A later target is a plain difference: Wednesday to Friday (5) is 2
            // days. The equal case was handled above, so this branch sees only strictly earlier
            // targets.
            if (eDay <= DateTime.Now.DayOfWeek)
                return GetRunTimeForPlusDay((short)(DAYS_IN_WEEK - (int)DateTime.Now.DayOfWeek + (int)eDay), aStartInterval);
            else
                return GetRunTimeForPlusDay((short)(eDay - DateTime.Now.DayOfWeek), aStartInterval);

        }

        /// <summary>
        /// Moves two months ahead and steps back one day from that month's first, which gives the
        /// last day of next month. From 31 January, AddMonths(2) gives 31 March, so the result is
        /// the last day of February.
        /// </summary>
        private static DateTime GetLastDayOfNextMonth(DateTime myDate)
        {
            var myEndDate = myDate.AddMonths(2);
            return (new DateTime(myEndDate.Year, myEndDate.Month, 1).AddDays(-1));
        }

        /// <summary>
        /// Same method with one month: from 15 January, the first of February minus one day is 31
        /// January. AddMonths clamping does not matter, because only the year and month are kept.
        /// </summary>
        private static DateTime GetLastDayOfAnyMonth(DateTime myDate)
        {
            var myEndDate = myDate.AddMonths(1);
            return (new DateTime(myEndDate.Year, myEndDate.Month, 1).AddDays(-1));
        }

        /// <summary>
        /// Get Run Time For End Of Month
        /// </summary>
        /// <param name="aStartInterval"></param>
        /// <returns></returns>
        private static DateTime GetRunTimeForEndOfMonth(int aStartInterval)
        {
            DateTime endOfThisMonth;
            // If tomorrow is the 1st, today is the last day of the month.
            if (System.DateTime.Now.AddDays(1).Day == 1)
            {
                // if tomorrow is the first of the month, today is the last day of the month.
                if (CanRunToday(aStartInterval))
                {
                    return GetRunTimeForToday(aStartInterval);
                }

                // We're running once a month, and this IS the last day. So it must be the next last day of the month we want.
                endOfThisMonth = GetLastDayOfNextMonth(DateTime.Now.Date).Date;
                return endOfThisMonth.Date.AddMinutes(aStartInterval * 15);
            }
            else
            {
                //we're not expecting to run at the day of month end, so calc month-end date as normal.
                endOfThisMonth = GetLastDayOfAnyMonth(DateTime.Now.Date).Date;
                return endOfThisMonth.AddMinutes(aStartInterval * 15);
            }
        }

        /// <summary>
        /// Only the year and month of the shifted date are used, so 31 January still gives 1
        /// February.
        /// </summary>
        private static DateTime GetFirstDayOfNextMonth(DateTime myDate)
        {
            var myEndDate = myDate.AddMonths(1);
            return new DateTime(myEndDate.Year, myEndDate.Month, 1);
        }

        /// <summary>
        /// Get Run Time For Start Of Month
        /// </summary>
        /// <param name="aStartInterval"></param>
        /// <returns></returns>
        private static DateTime GetRunTimeForStartOfMonth(int aStartInterval)
        {
            // On the 1st with the start time still ahead, the run is today. In every other case,
            // including the 1st after the start time, the target is the 1st of next month.
            if (DateTime.Now.Day == 1 && CanRunToday(aStartInterval))
                return GetRunTimeForToday(aStartInterval);

            var startOfNextMonth = GetFirstDayOfNextMonth(DateTime.Now.Date);
            return startOfNextMonth.Date.AddMinutes(aStartInterval * 15);
        }

        /// <summary>
        /// Convert To OnOffArray
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public static string[] ConvertToOnOffArray(StringCollection values)
        {
            // Every slot is assigned below according to whether its day number is present, so the
            // result depends only on which of "1" to "7" appear; other strings are ignored.
            // Example: {"1","3"} turns on index 1 (Tuesday) and index 6 (Sunday) and sets the rest
            // to "0", the reverse of ConvertOnOffArrayToDaysOfWeek's mapping.
            var chkbxCheckedValues = new[] { "1", "1", "1", "1", "1", "1", "1" };

            // Sunday is FIRST in the DOW array but LAST in the ON/OFF Array,
            chkbxCheckedValues[6] = values.Contains("1") ? "1" : "0";
            chkbxCheckedValues[0] = values.Contains("2") ? "1" : "0";
            chkbxCheckedValues[1] = values.Contains("3") ? "1" : "0";
            chkbxCheckedValues[2] = values.Contains("4") ? "1" : "0";
            chkbxCheckedValues[3] = values.Contains("5") ? "1" : "0";
            chkbxCheckedValues[4] = values.Contains("6") ? "1" : "0";
            chkbxCheckedValues[5] = values.Contains("7") ? "1" : "0";

            return chkbxCheckedValues;
        }

	    /// <summary>
	    /// Uses WMI to find the Windows service whose process id matches this process and returns
	    /// that service's Name. When the process is not running as a service, the query returns
	    /// nothing and a fixed display string is returned instead. If several services share the
	    /// process, the first one enumerated is used.
	    /// </summary>
	    public static string ServiceName()
	    {
		    var pid = Process.GetCurrentProcess().Id;
	
		    var query = "SELECT * FROM Win32_Service where ProcessId = " + pid;
		    using (var searcher = new ManagementObjectSearcher(query))
		    using (var queryCollection = searcher.Get())
		    {

		    var serviceName = queryCollection.Cast<ManagementBaseObject>().Any()
			    ? (string)queryCollection.Cast<ManagementBaseObject>().First()["Name"]
			    : "jaltaRen Reporting Service";

		    return serviceName;
		    }
	    }

		#endregion Utility Methods

	}
}
