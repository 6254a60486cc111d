/*
 * Lists the synchronization report XML files in the configured sync directory in a paged grid, and
 * lets the user retire reports by renaming them to a ".deleted.xml" name. BindGridControl scans
 * the directory and sorts files by the word "failed", "pending" or "complete" in their names. It
 * builds a DataTable of link text, URL, date and status and fills the footer counts; callers must
 * then call DataBind themselves. The delete handlers rename files, run DeleteDuplicatePendingFiles
 * and rebind, so the grid shows the directory as it is after the change. Column positions are
 * shared through the GridColumns enum, and row painting decides which rows can be viewed, deleted
 * or marked.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.IO;
using System.Text;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using IO = System.IO;

namespace DalvoRia
{
    public partial class SyncReports : BaseSecurityAccessReporting, IRequiresSessionState
    {
        public SyncReports()
        {
            // Page_Load is attached by hand here, not by automatic event wiring.
            this.Load += new EventHandler(Page_Load);
        }
        
        /// <summary>
        /// Hides the base Profile with a cast to the application's profile type.
        /// </summary>
        protected new DefaultProfile Profile {
            get {
                return ((DefaultProfile)(this.Context.Profile));
            }
        }
        
        protected ASP.global_asax ApplicationInstance {
            get {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// Handlers are attached before base.OnInit, so they are in place for the postback events
        /// raised later in the page life cycle.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            grdSyncReports.RowDataBound += new GridViewRowEventHandler(grdSyncReports_RowDataBound);
            grdSyncReports.PageIndexChanging += new GridViewPageEventHandler(PageIndexChanging);
            btnDeleteMarked.Click += new EventHandler(DeleteAllMarked);
            base.OnInit(e);
        }

        #region Form Handlers
        
        /// <summary>
        /// Labels are localized on every request. The directory scan and binding run only on the
        /// first GET, because on postbacks the grid comes back from view state and each handler
        /// rebinds on its own.
        /// </summary>
        protected void Page_Load(Object sender, EventArgs e)
        {
            SetUpFormLanguage();

            if (!IsPostBack) {
                // The client script gets the toggle box and the grid's rendered id, so one click
                // can check or clear every row's mark box.
                chkToggleMarked.Attributes.Add("onclick", "ChangeCheck(document.all.chkToggleMarked,document.all." + grdSyncReports.ClientID + ");");
                // Duplicates are removed from disk before the first scan so they don't show up as
                // extra pending rows.
                DeleteDuplicatePendingFiles();
                BindGridControl();
                grdSyncReports.DataBind();
            }
        }

        /// <summary>
        /// The data source is not kept between requests, so it is rebuilt before the new page index
        /// is applied and bound. The select-all box is cleared because it referred to the old page.
        /// </summary>
        protected void PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            BindGridControl();
            chkToggleMarked.Checked = false;
            grdSyncReports.PageIndex = e.NewPageIndex;
            grdSyncReports.DataBind();

        }

        #region Language Handlers

        private void SetUpFormLanguage()
        {
            LocalizeGridHeaders();
            LocalizeHeader();
            LocalizeFooter();
            lnkAccessRSS.InnerHtml = Resources.ZENVAFENWebstrings._3300AccessRSSFeed;
        }

        private void LocalizeHeader()
        {
            spnSyncReportsInbox.InnerText = Resources.ZENVAFENWebstrings._3300SyncInbox;
            chkRefresh.Text = Resources.ZENVAFENWebstrings._734;
        }

        private void LocalizeFooter()
        {
            chkToggleMarked.Text = Resources.ZENVAFENWebstrings._984;
            btnDeleteMarked.Text = Resources.ZENVAFENWebstrings._418;
            cellReportStateCounts.Text = Resources.ZENVAFENWebstrings._3300ReportStatistics;
        }

        /// <summary>
        /// Each cell reads as "label: count", for example "Failed: 3" when three failed files were
        /// found.
        /// </summary>
        private void LocalizeTotals(int numFailed, int numPending, int numComplete, int numTotal)
        {
            cellFailed.Text = Resources.ZENVAFENWebstrings._3300Failed + ": " + Conversions.ToString(numFailed);
            cellPending.Text = Resources.ZENVAFENWebstrings._1913 + ": " + Conversions.ToString(numPending);
            cellComplete.Text = Resources.ZENVAFENWebstrings._1912 + ": " + Conversions.ToString(numComplete);
            spnTotalMessage.InnerHtml = Resources.ZENVAFENWebstrings._448 + ": " + Conversions.ToString(numTotal);
        }

        /// <summary>
        /// Column indices come from GridColumns, so they must match the order of the columns
        /// declared in the page markup.
        /// </summary>
        private void LocalizeGridHeaders()
        {
            grdSyncReports.Columns[(int)GridColumns.gcStatus].HeaderText = Resources.ZENVAFENWebstrings._455;
            grdSyncReports.Columns[(int)GridColumns.gcName].HeaderText = Resources.ZENVAFENWebstrings._627;
            grdSyncReports.Columns[(int)GridColumns.gcReportDate].HeaderText = Resources.ZENVAFENWebstrings._444;
            grdSyncReports.Columns[(int)GridColumns.gcSelect].HeaderText = Resources.ZENVAFENWebstrings._424;
        }

        #endregion

        #endregion

        /// <summary>
        /// Cell positions in grdSyncReports. The cell at gcView holds a HyperLink and the cell at
        /// gcDelete a LinkButton as its first child control, which grdSyncReports_RowDataBound
        /// relies on.
        /// </summary>
        private enum GridColumns : int 
        {
            gcName = 0,
            gcReportDate = 1,
            gcStatus = 2,
            gcView = 3,
            gcDelete = 4,
            gcSelect = 5
        }

        #region Bind Gridview Control

        /// <summary>
        /// Only sets DataSource; the caller must call DataBind afterwards. When the directory is
        /// missing, the table stays empty and the footer totals are not updated.
        /// </summary>
        protected void BindGridControl()
        {
            DataTable dtable;
            String path = jaltaRen.BAL.Settings.Common.SyncDir;
            IO.DirectoryInfo di = new IO.DirectoryInfo(path);
            dtable = new DataTable();
            dtable.Columns.Add("LinkTextName");
            dtable.Columns.Add("Target");
            dtable.Columns.Add("URLAddress");
            dtable.Columns.Add("Date");
            dtable.Columns.Add("Status");
            int counter = 0;
            List<IO.FileInfo> valid = new List<IO.FileInfo>();
            List<IO.FileInfo> invalid = new List<IO.FileInfo>();
            int numCompleted = 0;
            int numPending = 0;
            int numFailed = 0;
            int numTotal = 0;

            // Reports file can be in many status'
            if (IO.Directory.Exists(di.FullName)) {
                int Cnt;
                IO.FileInfo[] reports = di.GetFiles();
                foreach (IO.FileInfo f in reports) {
                    // Only an exact, case-sensitive ".xml" extension counts. For example,
                    // "r1.pending.xmlSR" has the extension ".xmlSR", so it is neither listed nor
                    // reported in the warning.
                    if (f.Extension.Equals(".xml")) {
                        // Strings.InStr returns a 1-based position or 0, so the bitwise OR of the
                        // three results is nonzero exactly when at least one of the words appears,
                        // matched case-sensitively. Names containing "deleted" and none of the
                        // three words are ignored; every other XML file goes to the warning list.
                        if ((Strings.InStr(f.Name, "failed", CompareMethod.Binary)  | Strings.InStr(f.Name, "pending", CompareMethod.Binary) | Strings.InStr(f.Name, "complete", CompareMethod.Binary)) != 0) {
                            valid.Add(f);
                        } else if (Strings.InStr(f.Name, "deleted", CompareMethod.Binary) == 0) {
                            invalid.Add(f);
                        }
                    }
                }

                // Runs before any rows are built, so a pending file that shares its base name with
                // another listed file never gets a row or a count.
                RemovePendingDuplicates(ref valid);
                

                foreach (IO.FileInfo s in valid) {
                    HyperLink link = new HyperLink();

                    // Adds a row whose first column briefly holds the counter. The counter always
                    // equals the new row's index, and every column is overwritten below.
                    dtable.Rows.Add(new object[] { counter });

                    // The checks run in this order, so a name holding both "failed" and "complete"
                    // is treated as failed.
                    if (Strings.InStr(s.Name, "failed", CompareMethod.Binary) != 0)
                    {
                        // For "r1.failed.xml", the link text becomes "r1.xml" and the URL
                        // parameter becomes "r1.failed", which is the name without ".xml".
                        link.Text = Strings.Replace(s.Name, ".failed", "", 1, -1, CompareMethod.Binary);
                        dtable.Rows[counter]["Status"] = Resources.ZENVAFENWebstrings._3300Failed;
                        link.NavigateUrl = "RenderSyncReport.aspx?syncreport=" + Strings.Replace(s.Name, ".xml", "", 1, -1, CompareMethod.Binary);
                        numFailed = numFailed + 1;
                    } else if (Strings.InStr(s.Name, "pending", CompareMethod.Binary) != 0) {
                        link.Text = Strings.Replace(s.Name, ".pending", "", 1, -1, CompareMethod.Binary);
                        // DataTable column lookup ignores case when column names are unique, so
                        // "status" and "UrlAddress" reach the Status and URLAddress columns.
                        // Pending rows show progress read from the file and get no link.
                        dtable.Rows[counter]["status"] = GetDetailedFileStatus(s.FullName);
                        link.NavigateUrl = "";
                        numPending = numPending + 1;
                    } else if (Strings.InStr(s.Name, "complete", CompareMethod.Binary) != 0) {
                        link.Text = Strings.Replace(s.Name, ".complete", "", 1, -1, CompareMethod.Binary);
                        dtable.Rows[counter]["Status"] = Resources.ZENVAFENWebstrings._1912;
                        link.NavigateUrl = "RenderSyncReport.aspx?syncreport=" + Strings.Replace(s.Name, ".xml", "", 1, -1, CompareMethod.Binary);
                        numCompleted = numCompleted + 1;
                    } else {
                        link.Text = "Unknown File";
                        dtable.Rows[counter]["Status"] = "Unknown";
                        link.NavigateUrl = "";
                    }

                    link.Target = "_blank";
                    dtable.Rows[counter]["LinkTextName"] = link.Text;
                    dtable.Rows[counter]["UrlAddress"] = link.NavigateUrl;
                    // The date shown is the file's creation time, not its last write time.
                    dtable.Rows[counter]["Date"] = s.CreationTime;
                    counter = counter + 1;
                }

                numTotal = numFailed + numPending + numCompleted;

                LocalizeTotals(numFailed, numPending, numCompleted, numFailed + numPending + numCompleted);

                // Unrecognized files are logged in one warning that lists each file's string form,
                // separated by commas.
                Cnt = invalid.Count;
                if (Cnt > 0) {
                    StringBuilder msg = new StringBuilder();
                    msg.Append("Warning: The following unrecognized files were detected in the Synchronization Reports directory: ");
                    int loopTo = Cnt - 1;
                    for (int i = 0; i <= loopTo; i++) {
                        if (i > 0) {
                            msg.Append(", ");
                        }
                        msg.Append(invalid[i]);
                    }

                    msg.Append(".");
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, msg.ToString());
                }
            } else {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Warning, "Syncreports directory not found");
            }

            // The grid binds through the table's DefaultView, so this descending sort by link text
            // is the display order, and paging applies to the sorted rows.
            dtable.DefaultView.Sort = "LinkTextName DESC";
            grdSyncReports.AutoGenerateColumns = false;
            grdSyncReports.DataSource = dtable;
                     
        }

        /// <summary>
        /// Reads the pending file as XML and returns the second field of the first row of the first
        /// table with "%" appended, so "40" becomes "40%". An empty table yields the localized
        /// pending text. A missing table or column, or unreadable XML, throws inside the try; the
        /// error is logged and the pending text is returned.
        /// </summary>
        protected string GetDetailedFileStatus(string path)
        {
            string returnstring;

            try {
                DataSet ds = new DataSet();
                String temp = String.Empty;
                ds.ReadXml(path);
                if (ds.Tables[0].Rows.Count == 0) {
                    temp = Resources.ZENVAFENWebstrings._1913;
                } else {
                    temp = Conversions.ToString(Operators.AddObject(ds.Tables[0].Rows[0].ItemArray[1], "%"));
                }

                returnstring = temp;
            } catch (Exception ex) {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Exception while reading xml", "caught an exception when trying to load the contents of the pending file (" + path + ") Exception: " + ex.ToString());
                returnstring = Resources.ZENVAFENWebstrings._1913;
            }
            return returnstring;
        }

        #endregion

        #region Delete Report Functions

        /// <summary>
        /// The row's name cell, cut at the first dot, is matched against the base names of files in
        /// the sync directory, and the match is renamed to "&lt;base&gt;.deleted.xml". Any
        /// exception is logged and the grid is not rebound.
        /// </summary>
        protected void DeleteRow(object sender, GridViewDeleteEventArgs e)
        {
            try {
                int rowIndex = e.RowIndex;
                string msg = grdSyncReports.Rows[rowIndex].Cells[(int)GridColumns.gcName].Text;
                String path = jaltaRen.BAL.Settings.Common.SyncDir;
                if (!path.EndsWith("\\\\")) {
                    path += "\\\\";
                }
                String tmp;
                String dest;
                tmp = String.Empty;
                string[] fileEntries = Directory.GetFiles(path);
                foreach (string file in fileEntries) {
                    // Matches the file name's base name exactly. Pending and already deleted files
                    // are skipped; if several files match, the last one listed wins.
                    if (Path.GetFileName(file).Split('.')[0] == msg.Split('.')[0] & !(file.Contains("pending")) & !(Path.GetFileName(file).Contains(".deleted."))) {
                        tmp = file;
                    }
                }

                // When no file matches, nothing is renamed and the grid is not rebound.
                if (string.IsNullOrEmpty(tmp)) {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "sync report deletion error", "couldn't find the file "+ msg);
                    return;
                }

                dest = path + "\\\\" + msg.Split('.')[0] + ".deleted.xml";
                // File.Move throws when the target already exists, so an older deleted copy with
                // the same base name is removed first.
                if (IO.File.Exists(dest)) {
                    IO.File.Delete(dest);
                }

                RenameFile(tmp, dest);
                
                // After the rename, leftover pending duplicates are cleaned up and the grid is
                // rebuilt from the directory.
                DeleteDuplicatePendingFiles();

                BindGridControl();
                grdSyncReports.DataBind();
            } catch (Exception ex) {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "sync report deletion failure", "exception caught while deleting report: " + ex.ToString());
            }
        }

        /// <summary>
        /// Moves only when the source exists, so a missing source is skipped silently. A failed
        /// move is logged rather than thrown, so callers go on to the next file.
        /// </summary>
        protected void RenameFile(string src, string trg)
        {
            try {
                if (IO.File.Exists(src)) {
                    IO.File.Move(src, trg);
                }
            } catch (Exception ex) {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Couldn't delete the file: " + src + "\\nException: " + ex.ToString());
            }
        }

        /// <summary>
        /// Compares file names, without the directory, cut at the first dot.
        /// </summary>
        protected void DeleteDuplicatePendingFiles()
        {
            // deletes duplicate pending report xml files.  This is necessary since there are
            // two kinds of pending reports, one with 2 letters after the .xml (ie. .xmlSR) and those
            // with just the .xml.  (Just the .xml are supposed to be reports that never sync because they
            // have no data to sync).  We shouldn't see reports with just the .xml, but since we do they will
            // gum up the recognition of what are true "pending" reports if they never get deleted.  This
            // is why we have this method
            int cnt;
            String path = jaltaRen.BAL.Settings.Common.SyncDir;
            string file;
            try {
                // Any exception ends the whole pass; files already deleted stay deleted.
                string[] fileEntries1 = Directory.GetFiles(path);
                // find pending reports, which can show up 2 times
                foreach (string file_loopVariable in fileEntries1) {
                    file = file_loopVariable;
                    if (file.Contains("pending")) {
                        cnt = 0;
                        // look at every file in the dir to find ones that are similar
                        // Similar means that the count of how many duplicates exists (2) and if for sure
                        // the selected file is a duplicate (contained in fileEntries2).
                        string[] fileEntries2 = Directory.GetFiles(path);
                        string item;
                        foreach (string item_loopVariable in fileEntries2) {
                            item = item_loopVariable;
                            // The count includes the file itself, so reaching 2 means one other
                            // file shares the base name. The file is deleted once even when more
                            // files share it, and a pending file that shares its base with a
                            // complete or failed report is deleted too.
                            if (Path.GetFileName(file).Split('.')[0] == Path.GetFileName(item).Split('.')[0]) {
                                cnt = cnt + 1;
                                if (cnt == 2) {
                                    IO.File.Delete(file);
                                }
                            }
                        }
                    }
                }
            } catch (Exception ex) {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Couldn't delete a duplicate file at " + path + "\\nException: " + ex.ToString());
            }
        }

        #endregion

        #region Delete All Marked Reports
       
        /// <summary>
        /// Rebuilds each marked file name as "&lt;base&gt;.failed.xml" or
        /// "&lt;base&gt;.complete.xml", chosen from the localized status cell text. If the source
        /// file is missing, RenameFile does nothing.
        /// </summary>
        protected void DeleteAllMarked(object sender, EventArgs e)
        {
            CheckBox chkMark;
            foreach (GridViewRow item in grdSyncReports.Rows) {
               
                chkMark = (CheckBox)item.FindControl("chkMark");

                // The mark box is disabled for rows that are neither complete nor failed (see
                // grdSyncReports_RowDataBound), so marked rows are expected to be in one of those
                // two states.
                if (chkMark.Checked) {
                    string msg = item.Cells[(int)GridColumns.gcName].Text;
                    // The status cell is HTML-encoded when rendered, so it is decoded before being
                    // compared with the localized failed text. Any other status is taken as
                    // complete.
                    string dt = this.Server.HtmlDecode(item.Cells[(int)GridColumns.gcStatus].Text) == Resources.ZENVAFENWebstrings._3300Failed ? "failed" : "complete";
                    string path = jaltaRen.BAL.Settings.Common.SyncDir;
                   
                    if (!path.EndsWith(@"\")) {
                        path += @"\";
                    }

                    // For the name "r1.xml" marked Failed, "r1.failed.xml" is renamed to
                    // "r1.deleted.xml".
                    string tmp = path + msg.Split('.')[0] + "." + dt + ".xml";
                    string dest = path + msg.Split('.')[0] + ".deleted.xml";
                    RenameFile(tmp, dest);
                }
            }

            // Rebinding after all the renames makes the grid and the counts match the directory.
            // The select-all box is cleared because the marked rows are gone.
            DeleteDuplicatePendingFiles();

            BindGridControl();
            grdSyncReports.DataBind();
            chkToggleMarked.Checked = false;
        }

        #endregion

        #region Paint Grid

        /// <summary>
        /// Complete and failed rows get the localized captions on their view and delete controls.
        /// Every other row has those cells blanked and its mark box disabled, so pending reports
        /// can be neither opened, deleted nor marked.
        /// </summary>
        protected void grdSyncReports_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            string strChkStatus = string.Empty;
            if (e.Row.RowType == DataControlRowType.DataRow) {

                // Decoded for the same reason as in DeleteAllMarked, so localized text with
                // encoded characters still matches.
                strChkStatus = this.Server.HtmlDecode(e.Row.Cells[(int)GridColumns.gcStatus].Text);

                if (strChkStatus == Resources.ZENVAFENWebstrings._1912 | strChkStatus == Resources.ZENVAFENWebstrings._3300Failed) {
                    ((HyperLink)e.Row.Cells[(int)GridColumns.gcView].Controls[0]).Text = Resources.ZENVAFENWebstrings._447;
                    ((LinkButton)e.Row.Cells[(int)GridColumns.gcDelete].Controls[0]).Text = Resources.ZENVAFENWebstrings._116;
                } else {
                    e.Row.Cells[(int)GridColumns.gcView].Text = "";
                    e.Row.Cells[(int)GridColumns.gcDelete].Text = "";
                    CheckBox chkMark = (CheckBox)e.Row.FindControl("chkMark");
                     chkMark.Enabled=false;
                }
            }
        }

        #endregion

        #region Supporting Functions

        /// <summary>
        /// Drops from the list each pending file whose base name, the part before the first dot, is
        /// shared with another listed file; the files stay on disk. Example: of "r1.pending.xml"
        /// and "r1.complete.xml", only the complete entry is kept.
        /// </summary>
        protected void RemovePendingDuplicates(ref List<IO.FileInfo> valid)
        {
            int cnt;
            List<IO.FileInfo> remove = new List<IO.FileInfo>();

            cnt = 0;
            int i = 0;
            string s;
            IO.FileInfo file;
             
            //Look for duplicates pending reports, since they happen (only 1 should exist).  This is in case the key file was updated, but
            //the delete criterion couldn't delete all the duplicates (only deletes 1).  Duplicates also happen because there are pending files with
            //and without \*xml, and only 1 ever gets deleted.
            foreach (IO.FileInfo file_loopVariable in valid) {
                file = file_loopVariable;
                s = file.Name.Split('.')[0];
                // The inner count includes the file itself, so a count above 1 means another entry
                // shares the base name.
                for (i = 0; i <= valid.Count - 1; i++) {
                    if (s == valid[i].Name.Split('.')[0]) {
                        cnt = cnt + 1;
                    }
                }
                if (cnt > 1 & Strings.InStr(file.Name, "pending", CompareMethod.Binary) != 0) {
                    remove.Add(file);
                }

                cnt = 0;
            }
            // Entries are removed after the scan because changing a List while a foreach walks it
            // throws InvalidOperationException.
            if (remove.Count > 0) {
                foreach (IO.FileInfo file_loopVariable in remove) {
                    file = file_loopVariable;
                    valid.Remove(file);
                }
            }
        }

        #endregion
    }
}
