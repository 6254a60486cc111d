/*
 * Copies exported data files from a user-chosen folder into a per-user working folder, unpacks the
 * archives, rewrites date-coded names into text file names and copies the results into a node
 * folder that depends on the selected media server. Load fills the server list from the reporting
 * data service, or disables the inputs when the service returns no list. The convert click sets
 * the source, destination, working and temp path fields first, then runs each step in a fixed
 * order that reads those fields. Each step writes its progress to the log box through LogStatus,
 * and the host ManagementConsole, two parents up, supplies navigation.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Types;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Data.Messages;
using Microsoft.Win32;
using ICSharpCode.SharpZipLib.Zip;
namespace jaltaRen.WinForms.Management
{
    public partial class FileConversionControl : UserControl, IDynamicUserControl
    {
        /// <summary>
        /// Servers returned by the data service; null means none, which disables the form on load.
        /// </summary>
        private SummarizeMedia[] m_SummarizeMedia;
        /// <summary>
        /// Relative folder prefix; the server ID, padded to two characters with a leading zero, is
        /// appended to it to form the destination.
        /// </summary>
        private string m_Node = @"DataDirectory\Node_";
        private string m_WorkingDirectory;
        private string m_WorkingTempDirectory;
        private string m_DestinationDirectory;
        /// <summary>
        /// Read once in the constructor from the registry, and empty when the key or value is
        /// missing.
        /// </summary>
        private readonly string m_InstallDirectory;
        private string m_SourceDirectory;
        private const string m_RegistryKeyBase = @"HKEY_LOCAL_MACHINE\SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common";
        /// <summary>
        /// Source patterns, copied in this order; plain .pbx files arrive first so that UnZipFiles
        /// can compare them with the archive contents.
        /// </summary>
        readonly List<string> m_FileSearchList = new List<string>();
        public FileConversionControl()
        {
            m_InstallDirectory = Convert.ToString(Registry.GetValue(m_RegistryKeyBase, "InstallDir", string.Empty));
            m_FileSearchList.Add("*.pbx");
            m_FileSearchList.Add("AC*.zip");
            m_FileSearchList.Add("AD*.zip");
            m_FileSearchList.Add("SM*.zip");
            InitializeComponent();
        }
        public ManagementController ManagementController
        {
            get
            {
                // The control must sit two levels below a ManagementConsole; any other parent
                // makes this cast throw.
                ManagementConsole parent = (ManagementConsole)Parent.Parent;
                return parent.ManagementController;
            }
        }
        public ManagementState ManagementState
        {
            get
            {
                ManagementConsole parent = (ManagementConsole)Parent.Parent;
                return parent.ManagementState;
            }
        }
        /// <summary>
        /// Asks the controller for the previous control and loads it.
        /// </summary>
        private void linkLabel_back_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ManagementController.FireLoadUserControl(ManagementController.NaviateBack());
        }
        /// <summary>
        /// Empty; all setup is done in FileConversionControl_Load.
        /// </summary>
        public void Initialize()
        {}
        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The dialog result is not checked, so a cancel writes whatever path the dialog
            // already holds, which may be empty; btnConvert_Click then rejects an empty path.
            DialogFolderBrowser.ShowDialog();
            txtFolderLocation.Text = DialogFolderBrowser.SelectedPath;
        }
        private void FileConversionControl_Load(object sender, EventArgs e)
        {
            GetMediaServers();
            if (m_SummarizeMedia != null)
            {
                // Binds ID strings as values and names as display text; an empty array still
                // binds, leaving the list enabled but empty.
                DataTable dtbl = new DataTable();
                dtbl.Columns.Add("Value");
                dtbl.Columns.Add("Text");
                foreach (SummarizeMedia mserver in m_SummarizeMedia)
                {
                    dtbl.Rows.Add(mserver.ID.ToString(), mserver.Name);
                }
                ListMedia.DataSource = dtbl;
                ListMedia.ValueMember = "Value";
                ListMedia.DisplayMember = "Text";
            }
            else//if none are configured, disable conversion ability
            {
                ListMedia.Enabled = false;
                txtConversionLog.Enabled = false;
                txtFolderLocation.Enabled = false;
                btnBrowse.Enabled = false;
                btnConvert.Enabled = false;
            }
        }
        public void GetMediaServers()
        {
            // Creates a new data service on each call and stores the returned media array as it
            // is, including null.
            IDataService service = GetService();
            GetAvailableSummarizeMediasRequest request = new GetAvailableSummarizeMediasRequest();
            GetAvailableSummarizeMediasResponse response = service.GetAvailableSummarizeMedias(request);
            m_SummarizeMedia = response.Medias;
        }
        public IDataService GetService()
        {
            return ServiceFactory.Reporting.CreateDataService();
        }
        private void btnConvert_Click(object sender, EventArgs e)
        {
            // This check runs before the conversion; a null SelectedValue is treated as no
            // selection.
            if (Convert.ToString(ListMedia.SelectedValue).Length == 0)
                {
                    // Only a warning; the conversion still proceeds with an empty selection.
                    MessageBox.Show("Choosing a Media Server will greatly enhance your Conversion results.");
                }
            if (txtFolderLocation.Text.Length != 0)
            {
                if (!Directory.Exists(txtFolderLocation.Text))
                {
                    MessageBox.Show("A valid location is required.");
                }
                else
                {
                    // Locks the convert button and restarts the progress bar for this run; both
                    // are restored at the end of this block, after the last step returns.
                    txtConversionLog.Enabled = true;
                    txtConversionLog.Clear();
                    btnConvert.Enabled = false;
                    StatusBar.Value = StatusBar.Minimum;
                    barTimer.Enabled = true;
                    barTimer.Start();
                    m_SourceDirectory =  txtFolderLocation.Text;
                    string node = m_Node;
                    // Pads one-character IDs: ID 7 gives Node_07, ID 12 gives Node_12, and no
                    // selection gives Node_0.
                    if (Convert.ToString(ListMedia.SelectedValue).Length < 2)
                    {
                        node += "0";
                    }
                    // InstallDir is joined with no separator, so it must end in one for the path
                    // to fall inside the install folder.
                    m_DestinationDirectory = m_InstallDirectory + node + ListMedia.SelectedValue;
                    LogStatus("Destination Directory is: " + m_DestinationDirectory);
                    // Must run before copying, because it sets m_WorkingDirectory and
                    // m_WorkingTempDirectory, which every later step reads.
                    GetCleanWorkingDirectory();
                    //Run through each filetype to copy for conversion
                    foreach( string s in m_FileSearchList)
                    {
                        LogStatus("Copying files to Working Directory, " + s);
                        CopyFilesToWorkingDirectory(s);
                    }
                    // Archives are unpacked before they are deleted, and renaming runs after
                    // unpacking so that the extracted .pbx files are included.
                    UnZipFiles();
                    DeleteZipFiles();
                    LogStatus("Start renaming Files.");
                    RenameDatafiles("sm*.pbx", "s");
                    RenameDatafiles("ac*.pbx", "a");
                    RenameDatafiles("ad*.pbx", "a");
                    // Only the renamed .txt files go to the destination; the leftover .pbx files
                    // are removed with the working folder.
                    CopyWorkingFilesToDestinationDirectory();
                    DeleteDirectoryFiles(m_WorkingDirectory, "*.*");
                    DeleteDirectoryFiles(m_WorkingTempDirectory, "*.*");
                    // Runs after both folders are emptied, since the deletion is non-recursive and
                    // fails on a folder that still holds files.
                    DeleteWorkingDirectories();
                    StatusBar.Value = StatusBar.Maximum;
                    barTimer.Stop();
                    btnConvert.Enabled = true;
                    barTimer.Enabled = false;
                }
            }
            else
            {
                MessageBox.Show("You must select a location from where to convert the files from.");
            }
        }
        private void GetCleanWorkingDirectory()
        {
            // A fixed folder under the user's roaming application data, reused by every run.
            m_WorkingDirectory = (Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\ConvertToolBox");
            m_WorkingTempDirectory = m_WorkingDirectory + "\\temp";
            // Purging removes top-level files only; subfolders are left in place.
            if (Directory.Exists(m_WorkingDirectory))
            {
                LogStatus("Working Directory already exists.");
                LogStatus("Purging Working Directory.");
                DeleteDirectoryFiles(m_WorkingDirectory, "*.*");
                LogStatus("Working Directory successfully purged.");
            }
            else
            {
                Directory.CreateDirectory(m_WorkingDirectory);
            }
            if (Directory.Exists(m_WorkingTempDirectory))
            {
                DeleteDirectoryFiles(m_WorkingTempDirectory, "*.*");
            }
            else
            {
                Directory.CreateDirectory(m_WorkingTempDirectory);
            }
            LogStatus("Working Directory is: " + m_WorkingDirectory);
            LogStatus("Temporary Working Directory is: " + m_WorkingTempDirectory);
        }
        private void RenameDatafiles(string FileSearchPattern, string newLeadString)
        {
            DirectoryInfo di = new DirectoryInfo(m_WorkingDirectory);
            //get a list of all the datafiles.
            FileInfo[] datafiles = di.GetFiles(FileSearchPattern);
            //start renaming files.
            foreach (FileInfo datafile in datafiles)
            {
                // Strips the two-letter prefix and reads YYMMDD from the next six characters, so
                // shorter names throw. For example, SM991231.pbx with lead "s" becomes
                // s19991231.txt, and AC050102.pbx with lead "a" becomes a20050102.txt.
                string newFileName = datafile.Name.Remove(0, 2);
                string Year = newFileName.Substring(0, 2);
                string Month = newFileName.Substring(2, 2);
                string Day = newFileName.Substring(4, 2);
                //determine the century    
                Year =  int.Parse(Year) > 38 ? "19" + Year : "20" + Year;
                newFileName = String.Format("{0}{1}{2}{3}.txt", newLeadString, Year, Month, Day);
                LogStatus(datafile.Name + " has been renamed to " + newFileName);
                // Copies rather than moves, overwriting any existing target; the .pbx source stays
                // in the working folder.
                datafile.CopyTo(m_WorkingDirectory + "\\" + newFileName, true);
                // One progress step per renamed file.
                StatusBar.PerformStep();
            }
        }
        private void CopyFilesToWorkingDirectory(string FileCopyPattern)
        {
            LogStatus("Start copying files to working directory.");
            //make a list of all files to copy - local
            DirectoryInfo di = new DirectoryInfo(m_SourceDirectory);
            FileInfo[] LocalArchive = di.GetFiles(FileCopyPattern);
            //copy all files in the list
            foreach (FileInfo LocalArchiveFile in LocalArchive)
            {
                try
                {
                    // Overwrites same-named files; a failure is logged and the loop goes on with
                    // the next file.
                    LocalArchiveFile.CopyTo(m_WorkingDirectory + "\\" + LocalArchiveFile.Name, true);
                    LogStatus(LocalArchiveFile.Name + " successfully copied to working directory.");
                }
                catch (Exception)
                {
                    LogStatus(LocalArchiveFile.Name + " was not copied to working directory.");
                }
            }
        }
        private void DeleteZipFiles()
        {
            LogStatus("Start deleting zipped files.");
            DirectoryInfo di = new DirectoryInfo(m_WorkingDirectory);
            FileInfo[] allzipped = di.GetFiles("*.zip");
            foreach (FileInfo zippedFile in allzipped)
            {
                // Clears the attributes so that read-only copies can be deleted.
                zippedFile.Attributes = FileAttributes.Normal;
                zippedFile.Delete();
                LogStatus(zippedFile.Name + " deleted.");
            }
        }
        private void DeleteDirectoryFiles(string Directory, string FilePattern)
        {
            LogStatus("Starting deletion of working directory files.");
            // Deletes only the files that match the pattern in the top level of the folder.
            DirectoryInfo di = new DirectoryInfo(Directory);
            FileInfo[] df = di.GetFiles(FilePattern);
            foreach (FileInfo filedelete in df)
            {
                filedelete.Attributes = FileAttributes.Normal;
                LogStatus(filedelete.Name + " deleted.");
                filedelete.Delete();
            }
        }
        private void DeleteWorkingDirectories()
        {
            LogStatus("Started deletion of Working Directory.");
            // Temp lives inside the working folder, so it is removed first.
            Directory.Delete(m_WorkingTempDirectory);
            Directory.Delete(m_WorkingDirectory);
        }
        private void CopyWorkingFilesToDestinationDirectory()
        {
            LogStatus("Starting copy of Working Directory files to Destination Directory");
            DirectoryInfo di = new DirectoryInfo(m_WorkingDirectory);
            FileInfo[] txtFiles = di.GetFiles("*.txt");
            foreach (FileInfo file in txtFiles)
            {
                //ensure the file is not set to read-only
                file.Attributes = FileAttributes.Normal;
                // The destination folder is not created here, so it must already exist.
                file.CopyTo(m_DestinationDirectory + "\\" + file.Name, true);
                LogStatus(file.Name + " was successfully copied to " + m_DestinationDirectory);
            }
        }
        private void UnZipFiles()
        {
            LogStatus("Starting to unzip files.");
            FastZip fz = new FastZip();
            //present a list of all the zipped files.
            DirectoryInfo di = new DirectoryInfo(m_WorkingDirectory);
            FileInfo[] allzipped = di.GetFiles("*.zip");
            foreach (FileInfo zipped in allzipped)
            {
                string fullPathZipped = zipped.FullName;
                // Path of a plain .pbx with the same name as the archive, copied earlier from the
                // source; the whole path is lowercased.
                string fullPathUnzipped = fullPathZipped.ToLower().Replace(".zip", ".pbx");
                // Same file name, but inside the temp subfolder, where the archive's content is
                // first extracted for comparison.
                string fullPathTempUnzipped = fullPathZipped.ToLower().Replace(zipped.Name.ToLower(),
                                                                               "temp\\" +
                                                                               zipped.Name.ToLower().Replace(".zip",
                                                                                                             ".pbx"));
                // If a plain copy already exists, the archive's content replaces it only when the
                // extracted version is larger. For example, with a 10 KB original and a 12 KB
                // extracted file, the original is deleted and the archive is unpacked again into
                // the working folder; with 12 KB versus 10 KB the original stays.
                if (File.Exists(fullPathUnzipped))
                {
                    try
                    {
                        fz.ExtractZip(zipped.FullName, m_WorkingTempDirectory, "");
                        LogStatus("File: " + zipped.Name + " unzipped to " + m_WorkingTempDirectory);
                        //check the file sizes to only extract bigger files
                        FileInfo regularfile = new FileInfo(fullPathUnzipped);
                        FileInfo tempfile = new FileInfo(fullPathTempUnzipped);

                        // The temp file is found only if the archive holds a .pbx named like the
                        // archive itself.
                        if (tempfile.Exists && regularfile.Length < tempfile.Length)
                        {
                            LogStatus("Temporary File is greater then Original File.  Deleting Original.");
                            regularfile.Delete();
                            try
                            {
                                fz.ExtractZip(zipped.FullName, m_WorkingDirectory, "");
                                LogStatus("File: " + zipped.Name + " unzipped to " + m_WorkingDirectory);
                            }
                            catch (ArgumentOutOfRangeException argg)
                            {
                                LogStatus("File: " + zipped.Name + " has no size.  " + argg.Message);
                            }
                            catch (ZipException argg)
                            {
                                LogStatus("File: " + zipped.Name + " could not be unzipped.  " + argg.Message);
                            }
                        }
                    }
                    catch (ArgumentOutOfRangeException argg)
                    {
                        // Only these two exception types are logged; any other failure leaves the
                        // method.
                        LogStatus("File: " + zipped.Name + " has no size.  " + argg.Message);
                    }
                    catch (ZipException argg)
                    {
                        LogStatus("File: " + zipped.Name + " could not be unzipped.  " + argg.Message);
                    }
                }
                else
                {
                    // There is no plain copy to compare against, so the archive is extracted
                    // straight into the working folder.
                    LogStatus("Original file does not exist.  Continue with unzip process.");
                    try
                    {
                        fz.ExtractZip(zipped.FullName, m_WorkingDirectory, "");
                        LogStatus("File: " + zipped.Name + " unzipped to " + m_WorkingDirectory);
                    }
                    catch (ArgumentOutOfRangeException argg)
                    {
                        LogStatus("File: " + zipped.Name + " has no size.  " + argg.Message);
                    }
                    catch (ZipException argg)
                    {
                        LogStatus("File: " + zipped.Name + " could not be unzipped.  " + argg.Message);
                    }
                }
            }
        }
        /// <summary>
        /// Every step reports through here; each call adds one line to the log box.
        /// </summary>
        private void LogStatus(string input)
        {
            txtConversionLog.AppendText(input);
            txtConversionLog.AppendText(Environment.NewLine);
        }
        private void barTimer_Tick(object sender, EventArgs e)
        {
            // Wraps the bar back to the minimum once it is full, so it keeps cycling while the
            // timer runs; the designer sets a one-second interval.
            if (StatusBar.Value == StatusBar.Maximum)
            {
                StatusBar.Value = StatusBar.Minimum;
            }
            else
            {
                StatusBar.Value++;
            }
        }
    }
}
