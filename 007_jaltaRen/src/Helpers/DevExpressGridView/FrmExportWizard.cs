/*
 * Runs a four-page wizard dialog that exports a DevExpress GridView to a file in a format the user
 * picks: a type page, a file-name page, a confirmation page and a progress page. The radio buttons
 * and their picture boxes set m_exportType, and the save dialog's filter, extension and title are
 * built from that type when the file page opens. Entering the progress page hands the type, grid
 * and file name to Controller.ExportTo. The controller's State events then drive a looping
 * progress bar and enable Finish. Load must run hookEvents before an export starts, and Finish
 * runs unhookEvents before closing.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Export;
using DevExpress.XtraGrid.Views.Grid;
using Excel = Interop.ExcelStrong;

namespace jaltaRen.Helpers.DevExpressGridView
{
    /// <summary>
    /// Designer-built form. Every piece of wizard state lives in the private fields below and is
    /// changed only by the event handlers.
    /// </summary>
    public class frmExportWizard : System.Windows.Forms.Form
    {        
        private Syncfusion.Windows.Forms.Tools.WizardControl wizardControl1;
        private Syncfusion.Windows.Forms.Tools.GradientPanel gradientPanel1;
        private Syncfusion.Windows.Forms.Tools.WizardContainer wizardContainer1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlPageExportType;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlPageSelectFileName;
        private System.Windows.Forms.Label lblExportTypeMsg1;
        private System.Windows.Forms.RadioButton rdoHTML;
        private System.Windows.Forms.RadioButton rdoExcel;
        private System.Windows.Forms.RadioButton rdoXML;
        private System.Windows.Forms.RadioButton rdoText;
        private System.Windows.Forms.PictureBox pbHTML;
        private System.Windows.Forms.PictureBox pbExcel;
        private System.Windows.Forms.PictureBox pbText;
        private System.Windows.Forms.PictureBox pbXML;
        private System.Windows.Forms.Label lblSelectExportFileNameMsg1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.Label lblFilename;
        private System.Windows.Forms.TextBox txtFilename;
        private System.Windows.Forms.Button btnBrowseForFile;
        private System.Windows.Forms.GroupBox grpAccess;
        private System.Windows.Forms.Label lblAccessMsg1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAccessPassword;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlPageConfirmExport;
        private System.Windows.Forms.Label lblConfirmMsg2;
        private System.Windows.Forms.Label lblExportType;
        private System.Windows.Forms.Label lblExportTypeValue;
        private System.Windows.Forms.Label lblExportFileName;
        private System.Windows.Forms.Label lblExportFileNameValue;
        private Syncfusion.Windows.Forms.Tools.WizardControlPage wizardControlPageProgress;
        private System.Windows.Forms.Label lblTotalRows;
        private System.Windows.Forms.Label lblRowCount;
        private System.Windows.Forms.Label lblCurrentOperation;
        private System.Windows.Forms.Label lblCurrentOperationValue;
        private System.Windows.Forms.Label lblProgress;
        private Syncfusion.Windows.Forms.Tools.ProgressBarAdv pbExport;
        private System.Windows.Forms.TextBox txtAccessTableName;
        private System.Windows.Forms.Label lblAccessTableName;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.ProgressBar progressBar_Export;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblDesc;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Backing field for Controller. It stays null until the getter first runs or a caller
        /// assigns it.
        /// </summary>
        private jaltaRen.WinForms.Controls.InspectorsController m_controller;
        /// <summary>
        /// The getter creates a default InspectorsController on first use, so State never reads a
        /// null controller. Assign a different controller before the form loads: hookEvents
        /// subscribes to the State of whichever controller is current at that moment, and
        /// unhookEvents later removes handlers from the then-current State.
        /// </summary>
        public jaltaRen.WinForms.Controls.InspectorsController Controller
        {
            get
            {
                if (m_controller == null)
                {
                    m_controller = new jaltaRen.WinForms.Controls.InspectorsController();
                }
                return m_controller;
            }
            set
            {
                m_controller = value;
            }
        }

        /// <summary>
        /// Forwards to Controller.State. Because the getter runs Controller's lazy creation,
        /// reading State can itself create the controller.
        /// </summary>
        protected jaltaRen.WinForms.Controls.InspectorsState State
        {
            get
            {
                return Controller.State;
            }
        }

        /// <summary>
        /// The export format chosen on the first page. SetDefaults and the radio CheckedChanged
        /// handlers write it. The file dialog setup, the confirm page, the completion message and
        /// ExportTo read it.
        /// </summary>
        private ExportTypes.ExportType m_exportType;

        private GridView m_GridView;
        private string m_appTitle;

        /// <summary>
        /// Set once the export is judged finished. link_Progress checks it so its completion step
        /// runs only once, and State_ExportStarted clears it for each new export.
        /// </summary>
        private bool m_ExportComplete = false;

        /// <summary>
        /// Target path. It is copied from txtFilename when the file page is shown and overwritten
        /// by a successful browse. BeforeNext compares it with string.Empty to block an empty path.
        /// </summary>
        private string m_FileName;

        private string m_accessTableName;        
        private string m_accessPassword;
        /// <summary>
        /// Frame counter for the looping progressBar_Export animation. timer1_Tick advances it and
        /// resets it to zero when the bar wraps.
        /// </summary>
        int Count;
        /// <summary>
        /// True from ExportStarted until ExportComplete. FormClosing reads it to refuse closing the
        /// window while an export runs.
        /// </summary>
        private bool m_ExportInProgress;

        public string FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }

        public string AccessPassword
        {
            get { return m_accessPassword; }
            set { m_accessPassword = value; }
        }

        public string AccessTableName
        {
            get { return m_accessTableName; }
            set { m_accessTableName = value; }
        }

        #region Constructors
        /// <summary>
        /// Only stores the grid and the title here. Localized text, defaults and event hooks are
        /// applied later in the Load handler. If InitializeComponent throws, the error is logged
        /// and shown, and the form is left only partly built.
        /// </summary>
        public frmExportWizard(GridView gridVW, string appTitle)
        {
            try
            {
                InitializeComponent();
                m_GridView = gridVW;
                m_appTitle = appTitle;
            }
            catch (System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,            "Error in frmExportWizard: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }
#endregion

        /// <summary>
        /// Standard designer dispose. It disposes the components container, which owns the wizard
        /// pages and timer1 because they were constructed with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. It chains the pages ExportType, SelectFileName, ConfirmExport
        /// and Progress through NextPage and PreviousPage, and checks rdoExcel before its
        /// CheckedChanged handler is attached. It disables Finish on all four pages and Next, Back
        /// and Cancel on the progress page, so only code can later enable Finish there. It also
        /// wires Finish, Cancel, BeforeNext, AfterPageSelect, Load and FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmExportWizard));
            this.wizardControl1 = new Syncfusion.Windows.Forms.Tools.WizardControl();
            this.gradientPanel1 = new Syncfusion.Windows.Forms.Tools.GradientPanel();
            this.lblDesc = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.wizardControlPageExportType = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.pbXML = new System.Windows.Forms.PictureBox();
            this.pbText = new System.Windows.Forms.PictureBox();
            this.pbExcel = new System.Windows.Forms.PictureBox();
            this.pbHTML = new System.Windows.Forms.PictureBox();
            this.rdoText = new System.Windows.Forms.RadioButton();
            this.rdoXML = new System.Windows.Forms.RadioButton();
            this.rdoExcel = new System.Windows.Forms.RadioButton();
            this.rdoHTML = new System.Windows.Forms.RadioButton();
            this.lblExportTypeMsg1 = new System.Windows.Forms.Label();
            this.wizardControlPageSelectFileName = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.grpAccess = new System.Windows.Forms.GroupBox();
            this.txtAccessTableName = new System.Windows.Forms.TextBox();
            this.lblAccessTableName = new System.Windows.Forms.Label();
            this.txtAccessPassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblAccessMsg1 = new System.Windows.Forms.Label();
            this.lblSelectExportFileNameMsg1 = new System.Windows.Forms.Label();
            this.btnBrowseForFile = new System.Windows.Forms.Button();
            this.txtFilename = new System.Windows.Forms.TextBox();
            this.lblFilename = new System.Windows.Forms.Label();
            this.wizardControlPageConfirmExport = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.lblExportFileNameValue = new System.Windows.Forms.Label();
            this.lblExportFileName = new System.Windows.Forms.Label();
            this.lblExportTypeValue = new System.Windows.Forms.Label();
            this.lblExportType = new System.Windows.Forms.Label();
            this.lblConfirmMsg2 = new System.Windows.Forms.Label();
            this.wizardControlPageProgress = new Syncfusion.Windows.Forms.Tools.WizardControlPage(this.components);
            this.progressBar_Export = new System.Windows.Forms.ProgressBar();
            this.pbExport = new Syncfusion.Windows.Forms.Tools.ProgressBarAdv();
            this.lblProgress = new System.Windows.Forms.Label();
            this.lblCurrentOperationValue = new System.Windows.Forms.Label();
            this.lblCurrentOperation = new System.Windows.Forms.Label();
            this.lblRowCount = new System.Windows.Forms.Label();
            this.lblTotalRows = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).BeginInit();
            this.wizardControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.wizardContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPageExportType)).BeginInit();
            this.wizardControlPageExportType.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbXML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbText)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHTML)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPageSelectFileName)).BeginInit();
            this.wizardControlPageSelectFileName.SuspendLayout();
            this.grpAccess.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPageConfirmExport)).BeginInit();
            this.wizardControlPageConfirmExport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPageProgress)).BeginInit();
            this.wizardControlPageProgress.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbExport)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.BackButton.Anchor")));
            ((System.Windows.Forms.ButtonBase)(this.wizardControl1.BackButton)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.BackButton.ImeMode")));
            this.wizardControl1.BackButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.BackButton.Location")));
            this.wizardControl1.BackButton.Name = "backButton";
            this.wizardControl1.BackButton.Text = resources.GetString("wizardControl1.BackButton.Text");
            this.wizardControl1.Banner = null;
            this.wizardControl1.BannerPanel = this.gradientPanel1;
            this.wizardControl1.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.CancelButton.Anchor")));
            ((System.Windows.Forms.ButtonBase)(this.wizardControl1.CancelButton)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.CancelButton.ImeMode")));
            this.wizardControl1.CancelButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.CancelButton.Location")));
            this.wizardControl1.CancelButton.Name = "cancelButton";
            this.wizardControl1.CancelButton.Text = resources.GetString("wizardControl1.CancelButton.Text");
            this.wizardControl1.Controls.Add(this.wizardContainer1);
            this.wizardControl1.Controls.Add(this.gradientPanel1);
            this.wizardControl1.Description = this.lblDesc;
            resources.ApplyResources(this.wizardControl1, "wizardControl1");
            this.wizardControl1.FinishButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.FinishButton.Anchor")));
            this.wizardControl1.FinishButton.Enabled = ((bool)(resources.GetObject("wizardControl1.FinishButton.Enabled")));
            ((System.Windows.Forms.ButtonBase)(this.wizardControl1.FinishButton)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.FinishButton.ImeMode")));
            this.wizardControl1.FinishButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.FinishButton.Location")));
            this.wizardControl1.FinishButton.Name = "finishButton";
            this.wizardControl1.FinishButton.Text = resources.GetString("wizardControl1.FinishButton.Text");
            this.wizardControl1.GridBagLayout.ContainerControl = this.wizardControl1;
            this.wizardControl1.HelpButton.Enabled = ((bool)(resources.GetObject("wizardControl1.HelpButton.Enabled")));
            ((System.Windows.Forms.ButtonBase)(this.wizardControl1.HelpButton)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.HelpButton.ImeMode")));
            this.wizardControl1.HelpButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.HelpButton.Location")));
            this.wizardControl1.HelpButton.Name = "helpButton";
            this.wizardControl1.HelpButton.Text = resources.GetString("wizardControl1.HelpButton.Text");
            this.wizardControl1.HelpButton.Visible = ((bool)(resources.GetObject("wizardControl1.HelpButton.Visible")));
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("wizardControl1.NextButton.Anchor")));
            ((System.Windows.Forms.ButtonBase)(this.wizardControl1.NextButton)).ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("wizardControl1.NextButton.ImeMode")));
            this.wizardControl1.NextButton.Location = ((System.Drawing.Point)(resources.GetObject("wizardControl1.NextButton.Location")));
            this.wizardControl1.NextButton.Name = "nextButton";
            this.wizardControl1.NextButton.Text = resources.GetString("wizardControl1.NextButton.Text");
            this.wizardControl1.SelectedWizardPage = this.wizardControlPageExportType;
            this.wizardControl1.Title = this.lblTitle;
            this.wizardControl1.WizardPageContainer = this.wizardContainer1;
            this.wizardControl1.WizardPages = new Syncfusion.Windows.Forms.Tools.WizardControlPage[] {
        this.wizardControlPageExportType,
        this.wizardControlPageSelectFileName,
        this.wizardControlPageConfirmExport,
        this.wizardControlPageProgress};
            this.wizardControl1.Finish += new System.EventHandler(this.wizardControl1_Finish);
            this.wizardControl1.Cancel += new System.EventHandler(this.wizardControl1_Cancel);
            this.wizardControl1.BeforeNext += new System.ComponentModel.CancelEventHandler(this.wizardControl1_BeforeNext);
            this.wizardControl1.AfterPageSelect += new Syncfusion.Windows.Forms.Tools.Wizard.WizardPageSelectEventHandler(this.wizardControl1_AfterPageSelect);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackColor = System.Drawing.Color.White;
            this.gradientPanel1.BorderColor = System.Drawing.Color.White;
            this.gradientPanel1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gradientPanel1.Controls.Add(this.lblDesc);
            this.gradientPanel1.Controls.Add(this.lblTitle);
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.Name = "gradientPanel1";
            // 
            // lblDesc
            // 
            resources.ApplyResources(this.lblDesc, "lblDesc");
            this.lblDesc.Name = "lblDesc";
            // 
            // lblTitle
            // 
            resources.ApplyResources(this.lblTitle, "lblTitle");
            this.lblTitle.Name = "lblTitle";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // wizardContainer1
            // 
            this.wizardContainer1.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.wizardContainer1.Controls.Add(this.wizardControlPageExportType);
            this.wizardContainer1.Controls.Add(this.wizardControlPageSelectFileName);
            this.wizardContainer1.Controls.Add(this.wizardControlPageConfirmExport);
            this.wizardContainer1.Controls.Add(this.wizardControlPageProgress);
            resources.ApplyResources(this.wizardContainer1, "wizardContainer1");
            this.wizardContainer1.Name = "wizardContainer1";
            // 
            // wizardControlPageExportType
            // 
            this.wizardControlPageExportType.BackColor = System.Drawing.SystemColors.Control;
            this.wizardControlPageExportType.BackEnabled = false;
            this.wizardControlPageExportType.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizardControlPageExportType.CancelOverFinish = false;
            this.wizardControlPageExportType.Controls.Add(this.pbXML);
            this.wizardControlPageExportType.Controls.Add(this.pbText);
            this.wizardControlPageExportType.Controls.Add(this.pbExcel);
            this.wizardControlPageExportType.Controls.Add(this.pbHTML);
            this.wizardControlPageExportType.Controls.Add(this.rdoText);
            this.wizardControlPageExportType.Controls.Add(this.rdoXML);
            this.wizardControlPageExportType.Controls.Add(this.rdoExcel);
            this.wizardControlPageExportType.Controls.Add(this.rdoHTML);
            this.wizardControlPageExportType.Controls.Add(this.lblExportTypeMsg1);
            resources.ApplyResources(this.wizardControlPageExportType, "wizardControlPageExportType");
            this.wizardControlPageExportType.FinishEnabled = false;
            this.wizardControlPageExportType.FullPage = false;
            this.wizardControlPageExportType.HelpEnabled = false;
            this.wizardControlPageExportType.HelpVisible = false;
            this.wizardControlPageExportType.LayoutName = "Card1";
            this.wizardControlPageExportType.Name = "wizardControlPageExportType";
            this.wizardControlPageExportType.NextPage = this.wizardControlPageSelectFileName;
            this.wizardControlPageExportType.PreviousPage = null;
            // 
            // pbXML
            // 
            resources.ApplyResources(this.pbXML, "pbXML");
            this.pbXML.Name = "pbXML";
            this.pbXML.TabStop = false;
            this.pbXML.Click += new System.EventHandler(this.pbXML_Click);
            // 
            // pbText
            // 
            resources.ApplyResources(this.pbText, "pbText");
            this.pbText.Name = "pbText";
            this.pbText.TabStop = false;
            this.pbText.Click += new System.EventHandler(this.pbText_Click);
            // 
            // pbExcel
            // 
            resources.ApplyResources(this.pbExcel, "pbExcel");
            this.pbExcel.Name = "pbExcel";
            this.pbExcel.TabStop = false;
            this.pbExcel.Click += new System.EventHandler(this.pbExcel_Click);
            // 
            // pbHTML
            // 
            resources.ApplyResources(this.pbHTML, "pbHTML");
            this.pbHTML.Name = "pbHTML";
            this.pbHTML.TabStop = false;
            this.pbHTML.Click += new System.EventHandler(this.pbHTML_Click);
            // 
            // rdoText
            // 
            resources.ApplyResources(this.rdoText, "rdoText");
            this.rdoText.Name = "rdoText";
            this.rdoText.CheckedChanged += new System.EventHandler(this.rdoText_CheckedChanged);
            // 
            // rdoXML
            // 
            resources.ApplyResources(this.rdoXML, "rdoXML");
            this.rdoXML.Name = "rdoXML";
            this.rdoXML.CheckedChanged += new System.EventHandler(this.rdoXML_CheckedChanged);
            // 
            // rdoExcel
            // 
            this.rdoExcel.Checked = true;
            resources.ApplyResources(this.rdoExcel, "rdoExcel");
            this.rdoExcel.Name = "rdoExcel";
            this.rdoExcel.TabStop = true;
            this.rdoExcel.CheckedChanged += new System.EventHandler(this.rdoExcel_CheckedChanged);
            // 
            // rdoHTML
            // 
            resources.ApplyResources(this.rdoHTML, "rdoHTML");
            this.rdoHTML.Name = "rdoHTML";
            this.rdoHTML.CheckedChanged += new System.EventHandler(this.rdoHTML_CheckedChanged);
            // 
            // lblExportTypeMsg1
            // 
            resources.ApplyResources(this.lblExportTypeMsg1, "lblExportTypeMsg1");
            this.lblExportTypeMsg1.Name = "lblExportTypeMsg1";
            // 
            // wizardControlPageSelectFileName
            // 
            this.wizardControlPageSelectFileName.BackColor = System.Drawing.SystemColors.Control;
            this.wizardControlPageSelectFileName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizardControlPageSelectFileName.CancelOverFinish = false;
            this.wizardControlPageSelectFileName.Controls.Add(this.grpAccess);
            this.wizardControlPageSelectFileName.Controls.Add(this.lblSelectExportFileNameMsg1);
            this.wizardControlPageSelectFileName.Controls.Add(this.btnBrowseForFile);
            this.wizardControlPageSelectFileName.Controls.Add(this.txtFilename);
            this.wizardControlPageSelectFileName.Controls.Add(this.lblFilename);
            resources.ApplyResources(this.wizardControlPageSelectFileName, "wizardControlPageSelectFileName");
            this.wizardControlPageSelectFileName.FinishEnabled = false;
            this.wizardControlPageSelectFileName.FullPage = false;
            this.wizardControlPageSelectFileName.HelpEnabled = false;
            this.wizardControlPageSelectFileName.HelpVisible = false;
            this.wizardControlPageSelectFileName.LayoutName = "Card2";
            this.wizardControlPageSelectFileName.Name = "wizardControlPageSelectFileName";
            this.wizardControlPageSelectFileName.NextPage = this.wizardControlPageConfirmExport;
            this.wizardControlPageSelectFileName.PreviousPage = this.wizardControlPageExportType;
            // 
            // grpAccess
            // 
            this.grpAccess.Controls.Add(this.txtAccessTableName);
            this.grpAccess.Controls.Add(this.lblAccessTableName);
            this.grpAccess.Controls.Add(this.txtAccessPassword);
            this.grpAccess.Controls.Add(this.label3);
            this.grpAccess.Controls.Add(this.lblAccessMsg1);
            resources.ApplyResources(this.grpAccess, "grpAccess");
            this.grpAccess.Name = "grpAccess";
            this.grpAccess.TabStop = false;
            // 
            // txtAccessTableName
            // 
            resources.ApplyResources(this.txtAccessTableName, "txtAccessTableName");
            this.txtAccessTableName.Name = "txtAccessTableName";
            this.txtAccessTableName.ReadOnly = true;
            // 
            // lblAccessTableName
            // 
            resources.ApplyResources(this.lblAccessTableName, "lblAccessTableName");
            this.lblAccessTableName.Name = "lblAccessTableName";
            // 
            // txtAccessPassword
            // 
            resources.ApplyResources(this.txtAccessPassword, "txtAccessPassword");
            this.txtAccessPassword.Name = "txtAccessPassword";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // lblAccessMsg1
            // 
            resources.ApplyResources(this.lblAccessMsg1, "lblAccessMsg1");
            this.lblAccessMsg1.Name = "lblAccessMsg1";
            // 
            // lblSelectExportFileNameMsg1
            // 
            resources.ApplyResources(this.lblSelectExportFileNameMsg1, "lblSelectExportFileNameMsg1");
            this.lblSelectExportFileNameMsg1.Name = "lblSelectExportFileNameMsg1";
            // 
            // btnBrowseForFile
            // 
            resources.ApplyResources(this.btnBrowseForFile, "btnBrowseForFile");
            this.btnBrowseForFile.Name = "btnBrowseForFile";
            this.btnBrowseForFile.Click += new System.EventHandler(this.btnBrowseForFile_Click);
            // 
            // txtFilename
            // 
            resources.ApplyResources(this.txtFilename, "txtFilename");
            this.txtFilename.Name = "txtFilename";
            this.txtFilename.ReadOnly = true;
            // 
            // lblFilename
            // 
            resources.ApplyResources(this.lblFilename, "lblFilename");
            this.lblFilename.Name = "lblFilename";
            // 
            // wizardControlPageConfirmExport
            // 
            this.wizardControlPageConfirmExport.BackColor = System.Drawing.SystemColors.Control;
            this.wizardControlPageConfirmExport.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizardControlPageConfirmExport.CancelOverFinish = false;
            this.wizardControlPageConfirmExport.Controls.Add(this.lblExportFileNameValue);
            this.wizardControlPageConfirmExport.Controls.Add(this.lblExportFileName);
            this.wizardControlPageConfirmExport.Controls.Add(this.lblExportTypeValue);
            this.wizardControlPageConfirmExport.Controls.Add(this.lblExportType);
            this.wizardControlPageConfirmExport.Controls.Add(this.lblConfirmMsg2);
            resources.ApplyResources(this.wizardControlPageConfirmExport, "wizardControlPageConfirmExport");
            this.wizardControlPageConfirmExport.FinishEnabled = false;
            this.wizardControlPageConfirmExport.FullPage = false;
            this.wizardControlPageConfirmExport.HelpEnabled = false;
            this.wizardControlPageConfirmExport.HelpVisible = false;
            this.wizardControlPageConfirmExport.LayoutName = "Card3";
            this.wizardControlPageConfirmExport.Name = "wizardControlPageConfirmExport";
            this.wizardControlPageConfirmExport.NextPage = this.wizardControlPageProgress;
            this.wizardControlPageConfirmExport.PreviousPage = this.wizardControlPageSelectFileName;
            // 
            // lblExportFileNameValue
            // 
            resources.ApplyResources(this.lblExportFileNameValue, "lblExportFileNameValue");
            this.lblExportFileNameValue.Name = "lblExportFileNameValue";
            // 
            // lblExportFileName
            // 
            resources.ApplyResources(this.lblExportFileName, "lblExportFileName");
            this.lblExportFileName.Name = "lblExportFileName";
            // 
            // lblExportTypeValue
            // 
            resources.ApplyResources(this.lblExportTypeValue, "lblExportTypeValue");
            this.lblExportTypeValue.Name = "lblExportTypeValue";
            // 
            // lblExportType
            // 
            resources.ApplyResources(this.lblExportType, "lblExportType");
            this.lblExportType.Name = "lblExportType";
            // 
            // lblConfirmMsg2
            // 
            resources.ApplyResources(this.lblConfirmMsg2, "lblConfirmMsg2");
            this.lblConfirmMsg2.Name = "lblConfirmMsg2";
            // 
            // wizardControlPageProgress
            // 
            this.wizardControlPageProgress.BackColor = System.Drawing.SystemColors.Control;
            this.wizardControlPageProgress.BackEnabled = false;
            this.wizardControlPageProgress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.wizardControlPageProgress.CancelEnabled = false;
            this.wizardControlPageProgress.CancelOverFinish = false;
            this.wizardControlPageProgress.Controls.Add(this.progressBar_Export);
            this.wizardControlPageProgress.Controls.Add(this.pbExport);
            this.wizardControlPageProgress.Controls.Add(this.lblProgress);
            this.wizardControlPageProgress.Controls.Add(this.lblCurrentOperationValue);
            this.wizardControlPageProgress.Controls.Add(this.lblCurrentOperation);
            this.wizardControlPageProgress.Controls.Add(this.lblRowCount);
            this.wizardControlPageProgress.Controls.Add(this.lblTotalRows);
            resources.ApplyResources(this.wizardControlPageProgress, "wizardControlPageProgress");
            this.wizardControlPageProgress.FinishEnabled = false;
            this.wizardControlPageProgress.FullPage = false;
            this.wizardControlPageProgress.HelpEnabled = false;
            this.wizardControlPageProgress.HelpVisible = false;
            this.wizardControlPageProgress.LayoutName = "Card4";
            this.wizardControlPageProgress.Name = "wizardControlPageProgress";
            this.wizardControlPageProgress.NextEnabled = false;
            this.wizardControlPageProgress.NextPage = null;
            this.wizardControlPageProgress.PreviousPage = this.wizardControlPageConfirmExport;
            // 
            // progressBar_Export
            // 
            resources.ApplyResources(this.progressBar_Export, "progressBar_Export");
            this.progressBar_Export.Name = "progressBar_Export";
            // 
            // pbExport
            // 
            this.pbExport.BackGradientEndColor = System.Drawing.Color.White;
            this.pbExport.BackGradientStartColor = System.Drawing.Color.LightGray;
            this.pbExport.BackgroundFallbackStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.Tube;
            this.pbExport.BackgroundStyle = Syncfusion.Windows.Forms.Tools.ProgressBarBackgroundStyles.Gradient;
            this.pbExport.BackMultipleColors = new System.Drawing.Color[0];
            this.pbExport.BackSegments = false;
            this.pbExport.BackTubeEndColor = System.Drawing.Color.White;
            this.pbExport.BackTubeStartColor = System.Drawing.Color.LightGray;
            this.pbExport.BorderColor = System.Drawing.Color.Black;
            this.pbExport.CustomText = null;
            this.pbExport.CustomWaitingRender = false;
            this.pbExport.FontColor = System.Drawing.Color.White;
            this.pbExport.ForegroundImage = null;
            this.pbExport.GradientEndColor = System.Drawing.Color.Lime;
            this.pbExport.GradientStartColor = System.Drawing.Color.Red;
            resources.ApplyResources(this.pbExport, "pbExport");
            this.pbExport.MultipleColors = new System.Drawing.Color[0];
            this.pbExport.Name = "pbExport";
            this.pbExport.ProgressFallbackStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.Segmented;
            this.pbExport.ProgressStyle = Syncfusion.Windows.Forms.Tools.ProgressBarStyles.Segmented;
            this.pbExport.SegmentWidth = 12;
            this.pbExport.Step = 1;
            this.pbExport.ThemesEnabled = false;
            this.pbExport.TubeEndColor = System.Drawing.Color.Honeydew;
            this.pbExport.TubeStartColor = System.Drawing.Color.Green;
            this.pbExport.Value = 0;
            this.pbExport.WaitingGradientWidth = 400;
            // 
            // lblProgress
            // 
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.Name = "lblProgress";
            // 
            // lblCurrentOperationValue
            // 
            resources.ApplyResources(this.lblCurrentOperationValue, "lblCurrentOperationValue");
            this.lblCurrentOperationValue.Name = "lblCurrentOperationValue";
            // 
            // lblCurrentOperation
            // 
            resources.ApplyResources(this.lblCurrentOperation, "lblCurrentOperation");
            this.lblCurrentOperation.Name = "lblCurrentOperation";
            // 
            // lblRowCount
            // 
            resources.ApplyResources(this.lblRowCount, "lblRowCount");
            this.lblRowCount.Name = "lblRowCount";
            // 
            // lblTotalRows
            // 
            resources.ApplyResources(this.lblTotalRows, "lblTotalRows");
            this.lblTotalRows.Name = "lblTotalRows";
            // 
            // saveFileDialog1
            // 
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmExportWizard
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.wizardControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmExportWizard";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmExportWizard_FormClosing);
            this.Load += new System.EventHandler(this.frmExportWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1.GridBagLayout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControl1)).EndInit();
            this.wizardControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.wizardContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPageExportType)).EndInit();
            this.wizardControlPageExportType.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbXML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbText)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbHTML)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPageSelectFileName)).EndInit();
            this.wizardControlPageSelectFileName.ResumeLayout(false);
            this.wizardControlPageSelectFileName.PerformLayout();
            this.grpAccess.ResumeLayout(false);
            this.grpAccess.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPageConfirmExport)).EndInit();
            this.wizardControlPageConfirmExport.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.wizardControlPageProgress)).EndInit();
            this.wizardControlPageProgress.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbExport)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Clicking the icon checks the matching radio button, which raises that button's
        /// CheckedChanged and updates m_exportType.
        /// </summary>
        private void pbHTML_Click(object sender, System.EventArgs e)
        {
            try
            {
                SelectRadioControl(rdoHTML);
            }
            catch (System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in pbHTML_Click: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same as the HTML icon, but for the Excel choice.
        /// </summary>
        private void pbExcel_Click(object sender, System.EventArgs e)
        {
            try
            {
                SelectRadioControl(rdoExcel);
            }
            catch (System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in pbExcel_Click: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same as the other icons, routing the click to rdoXML.
        /// </summary>
        private void pbXML_Click(object sender, System.EventArgs e)
        {
            try
            {
                SelectRadioControl(rdoXML);
            }
            catch (System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in pbXML_Click: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Same as the other icons, routing the click to rdoText.
        /// </summary>
        private void pbText_Click(object sender, System.EventArgs e)
        {
            try
            {
                SelectRadioControl(rdoText);
            }
            catch (System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in pbText_Click: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Records HTML as the export type. The handler runs on any CheckedChanged of this button,
        /// including the change it raises when the button is unchecked.
        /// </summary>
        private void rdoHTML_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                m_exportType = ExportTypes.ExportType.HTML;
            }
            catch (System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in rdoHTML_CheckedChanged: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Records MSExcel as the export type.
        /// </summary>
        private void rdoExcel_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                m_exportType = ExportTypes.ExportType.MSExcel;
            }
            catch (System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in rdoHTML_CheckedChanged: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Records XML as the export type.
        /// </summary>
        private void rdoXML_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                m_exportType = ExportTypes.ExportType.XML;
            }
            catch (System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in rdoXML_CheckedChanged: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Records Text as the export type.
        /// </summary>
        private void rdoText_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                m_exportType = ExportTypes.ExportType.Text;
            }
            catch (System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in rdoText_CheckedChanged: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Runs only after State_ExportComplete has enabled Finish on the progress page. It offers
        /// to open the exported file, removes the State subscriptions, then closes. The close
        /// succeeds because m_ExportInProgress is already false by then.
        /// </summary>
        private void wizardControl1_Finish(object sender, System.EventArgs e)
        {
            try
            {
                OpenFile(FileName);
                unhookEvents();
                Close();
            }
            catch (System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in wizardControl1_Finish: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Asks for confirmation, with No as the default button. Only a Yes answer sets
        /// DialogResult.Cancel and closes the form.
        /// </summary>
        private void wizardControl1_Cancel(object sender, System.EventArgs e)
        {
            try
            {
                if ((System.Windows.Forms.MessageBox.Show(this, ExportCommon.getString(11), this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button2)
                                == System.Windows.Forms.DialogResult.Yes))
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    this.Close();
                }
            }
            catch (System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in wizardControl1_Cancel: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }


        /// <summary>
        /// The order matters. Radio labels are set first, then the Excel default, then the
        /// generated table name. State handlers are attached before the user can reach the progress
        /// page. The window title is taken last from the caller's appTitle.
        /// </summary>
        private void frmExportWizard_Load(object sender, System.EventArgs e)
        {
            try
            {
                SetupLocalizedResources();
                SetDefaults();
                SetAccessTableName();
                hookEvents();
                this.Text = m_appTitle;
            }
            catch (System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in frmExportWizard_Load: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Vetoes every close request, including Finish, Cancel and the window's close box, while
        /// an export is running.
        /// </summary>
        private void frmExportWizard_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            e.Cancel = m_ExportInProgress;
        }


        /// <summary>
        /// Only the file page is validated. When FileName is exactly the empty string, a warning is
        /// shown and the move forward is cancelled. FileName is never null here, because
        /// AfterPageSelect copies it from the text box whenever this page is shown.
        /// </summary>
        private void wizardControl1_BeforeNext(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                if (((wizardControl1.SelectedPage == wizardControlPageSelectFileName) && (string.Empty == FileName)))
                {
                    System.Windows.Forms.MessageBox.Show(this, ExportCommon.getString(12), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
            }
            catch (System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in wizardControl1_BeforeNext: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// The description label's size is reset on every page change, so longer descriptions wrap
        /// inside a fixed 445 by 34 box instead of auto-sizing. The Access table name and password
        /// are read when the file page is shown, so later edits to those boxes are not captured.
        /// Showing the progress page is what starts the export.
        /// </summary>
        private void wizardControl1_AfterPageSelect(object sender, Syncfusion.Windows.Forms.Tools.WizardPageSelectEventArgs e)
        {
            lblDesc.AutoSize = false;
            lblDesc.Width = 445;
            lblDesc.Height = 34;
            try
            {
                if (wizardControl1.SelectedPage == wizardControlPageSelectFileName)
                {
                    FileName = txtFilename.Text;
                    WizPaneSelect_SelectFile();
                    AccessTableName = txtAccessTableName.Text;
                    AccessPassword = txtAccessPassword.Text;
                }
                else if (wizardControl1.SelectedPage == wizardControlPageConfirmExport)
                {
                    WizPaneSelect_Confirm();
                }
                else if (wizardControl1.SelectedPage == wizardControlPageProgress)
                {
                    WizPaneSelect_Progress();
                }
            }
            catch (System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in wizardControl1_AfterPageSelect: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }


        /// <summary>
        /// The dialog was set up with the filter, extension and title for the current type when the
        /// file page was shown. A cancelled dialog leaves both FileName and the read-only text box
        /// unchanged.
        /// </summary>
        private void btnBrowseForFile_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.FileDialog fileDlg = GetFileDialogForExportType();
                if ((fileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK))
                {
                    FileName = fileDlg.FileName;
                    txtFilename.Text = fileDlg.FileName;
                }
            }
            catch (System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in btnBrowseForFile_Click: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Progress callback from a DevExpress export link. A call from another thread is re-sent
        /// to the UI thread with Invoke and the original call returns. Finish is enabled only the
        /// first time the Exporting phase reports position 100. For example, positions 40 and then
        /// 100 in that phase enable Finish on the second call.
        /// </summary>
        private void link_Progress(object sender, DevExpress.XtraGrid.Export.ProgressEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ProgressEventHandler(link_Progress), new object[] { sender, e });
                return;
            }
            try
            {
                pbExport.Value = e.Position;
                if ((!m_ExportComplete) && ((e.Phase == ExportPhase.Exporting) && (e.Position == 100)))
                {
                    m_ExportComplete = true;
                    wizardControlPageProgress.FinishEnabled = true;
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in link_Progress: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }


        /// <summary>
        /// Advances the segmented bar one step per updated row, after marshalling to the UI thread.
        /// Finish is enabled once the bar value equals the grid's RowCount. For example, with 250
        /// visible rows, the 250th update enables it.
        /// </summary>
        private void ExportDataAdapter_RowUpdated(object sender, System.Data.OleDb.OleDbRowUpdatedEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new System.Data.OleDb.OleDbRowUpdatedEventHandler(ExportDataAdapter_RowUpdated), new object[] { sender, e });
                return;
            }
            try
            {
                lblCurrentOperationValue.Text = ExportCommon.getString(19);
                pbExport.Increment();
                if ((pbExport.Value == m_GridView.RowCount))
                {
                    wizardControlPageProgress.FinishEnabled = true;
                    this.Cursor = System.Windows.Forms.Cursors.Default;
                }
            }
            catch (System.Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in ExportDataAdapter_RowUpdated: {0} {1}", ex.Message, ex.StackTrace);
                System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), ex.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                this.Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Reports a database error from the Access export on the UI thread. It then re-enables
        /// Back and Cancel on the progress page so the user can leave it, and restores the normal
        /// cursor.
        /// </summary>
        private void exportAccess_OnDatabaseErrorEventHandler(object sender, DatabaseErrorEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new ExportToAccess.DatabaseExcetionDelegate(exportAccess_OnDatabaseErrorEventHandler), new object[] { sender, e });
                return;
            }
            jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                "Error in ExportDataAdapter_RowUpdated: {0} {1}", e.DatabaseException.Message, e.DatabaseException.StackTrace);
            System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(18), e.DatabaseException.ToString()), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);

            wizardControlPageProgress.CancelEnabled = true;
            wizardControlPageProgress.BackEnabled = true;
            this.Cursor = System.Windows.Forms.Cursors.Default;

        }

        /// <summary>
        /// Builds a name from the current local time in the form
        /// tblExport_year_month_day_hour_minute_second, filling the read-only table name box. The
        /// parts are not zero-padded, so month 3 appears as "3" rather than "03".
        /// </summary>
        private void SetAccessTableName()
        {
            StringBuilder strName = new StringBuilder();
            DateTime dt = DateTime.Now;
            strName.Append("tblExport_");
            strName.Append(dt.Year.ToString());
            strName.Append("_");
            strName.Append(dt.Month.ToString());
            strName.Append("_");
            strName.Append(dt.Day.ToString());
            strName.Append("_");
            strName.Append(dt.Hour.ToString());
            strName.Append("_");
            strName.Append(dt.Minute.ToString());
            strName.Append("_");
            strName.Append(dt.Second.ToString());
            txtAccessTableName.Text = strName.ToString();
        }

        /// <summary>
        /// Opens the saved workbook in a hidden, non-interactive Excel instance. It turns off
        /// wrapping and auto-fits the columns across all cells of the first sheet, selects A1, and
        /// saves. Errors are only logged. The early return in catch still runs the finally block,
        /// which releases each COM object, closes the workbook without saving again and quits
        /// Excel.
        /// </summary>
        protected void FixExcelOutput(string fileName)
        {
            Excel._Application excel = null;
            Excel._Workbook workbook = null;
            Excel._Worksheet worksheet = null;
            Excel.Range rng = null;
            Excel.Range cell = null;

            try
            {
                excel = new Excel.ApplicationClass();
                excel.DisplayAlerts = false;
                excel.Interactive = false;
                excel.Visible = false;
                workbook = excel.Workbooks.Open(fileName, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                worksheet = (Excel._Worksheet)workbook.Worksheets[1];
                worksheet.Cells.Select();
                rng = (Excel.Range)excel.Selection;
                rng.WrapText = false;
                rng.Columns.AutoFit();
                cell = (Excel.Range)rng.Cells[1, 1];
                cell.Select();
                workbook.Save();
            }
            catch (Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "Error formatting Excel saved search: {0} {1}", ex.Message, ex.StackTrace);
                return;
            }
            finally
            {
                if (excel != null)
                {
                    if (rng != null)
                    {
                        Marshal.ReleaseComObject(rng);
                    }
                    if (cell != null)
                    {
                        Marshal.ReleaseComObject(cell);
                    }
                    if (worksheet != null)
                    {
                        Marshal.ReleaseComObject(worksheet);
                    }
                    rng = null;
                    cell = null;
                    worksheet = null;
                    if (workbook != null)
                    {
                        workbook.Close(false, Type.Missing, Type.Missing);
                        Marshal.ReleaseComObject(workbook);
                    }
                    workbook = null;
                    excel.DisplayAlerts = true;
                    excel.Interactive = true;
                    excel.Visible = true;
                    excel.Quit();
                    Marshal.ReleaseComObject(excel);
                    excel = null;
                    GC.SuppressFinalize(this);
                    // Collecting and waiting for finalizers releases any runtime callable wrappers
                    // still alive, such as intermediate Range objects from the Cells and Columns
                    // calls, so the Excel process can exit.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }
        }

        /// <summary>
        /// Called from AfterPageSelect each time the progress page is shown, so showing the page
        /// again calls ExportTo again with the current type, grid and path.
        /// </summary>
        private void WizPaneSelect_Progress()
        {
            Controller.ExportTo(m_exportType, m_GridView, FileName);
        }

        /// <summary>
        /// Each call adds one more subscription. Calls must be paired one-to-one with unhookEvents,
        /// or the handlers run more than once per event.
        /// </summary>
        private void hookEvents()
        {
            State.ExportStarted += new System.EventHandler(State_ExportStarted);
            State.ExportComplete += new jaltaRen.WinForms.Controls.InspectorsState.ExportCompleteHandler(State_ExportComplete);
        }

        /// <summary>
        /// Removing through new delegate instances works because delegate equality compares target
        /// and method. These removals match the handlers added by hookEvents on the same State
        /// object.
        /// </summary>
        private void unhookEvents()
        {
            State.ExportStarted -= new System.EventHandler(State_ExportStarted);
            State.ExportComplete -= new jaltaRen.WinForms.Controls.InspectorsState.ExportCompleteHandler(State_ExportComplete);
        }

        /// <summary>
        /// Puts the form into its busy state: wait cursor, closing blocked, Back and Cancel
        /// disabled. It also starts the looping bar animation with a 10 ms tick.
        /// </summary>
        private void State_ExportStarted(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            m_ExportComplete = false;
            m_ExportInProgress = true;
            wizardControlPageProgress.CancelEnabled = false;
            wizardControlPageProgress.BackEnabled = false;
            timer1.Interval = 10;
            timer1.Start();
        }

        /// <summary>
        /// Draws an indeterminate animation. The bar advances by one each tick and jumps back to
        /// Minimum with Count reset once it reaches Maximum. With a Maximum of 100, one cycle takes
        /// about a hundred ticks.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (progressBar_Export.Value == progressBar_Export.Maximum)
            {
                progressBar_Export.Value = progressBar_Export.Minimum;
                Count = 0;
            }
            progressBar_Export.Value = Count++;
        }

        /// <summary>
        /// Undoes the busy state that State_ExportStarted set, fills the bar and stops the
        /// animation. It reports success with the type's display name, then enables Finish, which
        /// is the only way forward from the progress page.
        /// </summary>
        private void State_ExportComplete(object sender, ExportCompleteEventArgs e)
        {
            m_ExportComplete = true;
            m_ExportInProgress = false;
            progressBar_Export.Value = progressBar_Export.Maximum;
            timer1.Stop();
            this.Cursor = System.Windows.Forms.Cursors.Default;
            System.Windows.Forms.MessageBox.Show(this, string.Format(ExportCommon.getString(15), ExportTypes.GetName(this.m_exportType)), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            wizardControlPageProgress.FinishEnabled = true;
        }

        /// <summary>
        /// Fills the file page prompt with the type's display name, then hides the Access group and
        /// prepares the save dialog for the chosen type.
        /// </summary>
        private void WizPaneSelect_SelectFile()
        {
            lblSelectExportFileNameMsg1.Text = string.Format(ExportCommon.getString(20), ExportTypes.GetName(this.m_exportType));
            SetupFileSelectForNonAccess();
        }

        /// <summary>
        /// Shows the chosen type's display name and the path that BeforeNext has already checked is
        /// not empty.
        /// </summary>
        private void WizPaneSelect_Confirm()
        {
            lblExportTypeValue.Text = ExportTypes.GetName(m_exportType);
            lblExportFileNameValue.Text = FileName;
        }

        /// <summary>
        /// Builds a DevExpress export link for the given provider and reports its progress through
        /// link_Progress. Each call attaches that handler to a new link object.
        /// </summary>
        private void ExportGridView(DevExpress.XtraExport.IExportProvider provider)
        {

            BaseExportLink link = m_GridView.CreateExportLink(provider);
            link.Progress += new ProgressEventHandler(link_Progress);
            link.ExportTo(true);
        }

        /// <summary>
        /// Returns saveFileDialog1 for every export type, so the browse button and
        /// SetupFileDialogForExportType share one dialog instance.
        /// </summary>
        private System.Windows.Forms.FileDialog GetFileDialogForExportType()
        {
            return saveFileDialog1;
        }

        /// <summary>
        /// Hides the Access options group and passes resource string 14 as the dialog title format.
        /// </summary>
        private void SetupFileSelectForNonAccess()
        {
            grpAccess.Visible = false;
            SetupFileDialogForExportType(ExportCommon.getString(14));
        }

        /// <summary>
        /// The title argument is a format string whose {0} receives the type's display name. Filter
        /// and DefaultExt come from ExportTypes for the same type.
        /// </summary>
        private void SetupFileDialogForExportType(string title)
        {
            System.Windows.Forms.FileDialog fileDlg = GetFileDialogForExportType();
            fileDlg.Filter = ExportTypes.GetFileFilter(this.m_exportType);
            fileDlg.DefaultExt = ExportTypes.GetFileExtension(m_exportType);
            fileDlg.Title = string.Format(title, ExportTypes.GetName(m_exportType));
        }

        /// <summary>
        /// Setting Checked to true on an already checked button raises no CheckedChanged. The
        /// designer also checked rdoExcel before attaching its handler. So the field is assigned
        /// directly to keep it in step with the selected button.
        /// </summary>
        private void SetDefaults()
        {
            rdoExcel.Checked = true;
            m_exportType = ExportTypes.ExportType.MSExcel;
        }

        private void SelectRadioControl(System.Windows.Forms.RadioButton rd)
        {
            rd.Checked = true;
        }

        /// <summary>
        /// Takes the radio labels from ExportTypes.GetName, the same source the prompt, confirm
        /// page and completion message use, so every place shows the same type names.
        /// </summary>
        private void SetupLocalizedResources()
        {
            // Set the radio buttons to the correct labels
            rdoExcel.Text = ExportTypes.GetName(ExportTypes.ExportType.MSExcel);
            rdoHTML.Text = ExportTypes.GetName(ExportTypes.ExportType.HTML);
            rdoText.Text = ExportTypes.GetName(ExportTypes.ExportType.Text);
            rdoXML.Text = ExportTypes.GetName(ExportTypes.ExportType.XML);

        }

        /// <summary>
        /// Runs only on a Yes answer. It blocks the UI thread for 2.5 seconds, then starts the file
        /// with the "Open" shell verb so the system's associated program opens it. Disposing the
        /// Process object releases only the local handle and leaves the started program running. A
        /// launch failure is logged and shown with resource string 17.
        /// </summary>
        private void OpenFile(string fileName)
        {
            if ((System.Windows.Forms.MessageBox.Show(this, ExportCommon.getString(16), this.Text, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes))
            {
                try
                {
                    System.Threading.Thread.Sleep(2500);
                    using (Process objExplorer = new Process())
                    {
                    objExplorer.StartInfo= new ProcessStartInfo
                        {
                            FileName = fileName,
                            Verb = "Open",
                            WindowStyle = ProcessWindowStyle.Normal
                        };
                    objExplorer.Start();
                    }

                }
                catch (System.Exception ex)
                {
                    jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error,
                    "Error opening file: {0} {1}", ex.Message, ex.StackTrace);
                    System.Windows.Forms.MessageBox.Show(this, ExportCommon.getString(17), this.Text, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                }
            }
        }
    }
}
