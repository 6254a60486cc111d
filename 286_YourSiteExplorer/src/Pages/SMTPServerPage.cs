/*
 * Settings page for an SMTPServer record. It binds the outgoing, incoming and OAuth mail settings
 * to controls and runs connection tests against them. LoadState binds each control to a record
 * property, narrows the protocol lists, picks defaults for a new record, and shows either the
 * outgoing and incoming tabs or the single OAuth tab depending on the incoming protocol. Changing
 * a protocol or a security check box recomputes default ports and placeholder texts. Each test
 * button starts its own BackgroundWorker: DoWork calls the record's test method and stores an
 * outcome in fields for its direction, then the Completed handler restores the controls and
 * reports that outcome.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net.Mail;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using Csla.Validation;
using Rebex.Net;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Controls;
using ImapException = Rebex.Net.ImapException;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class SMTPServerPage : DataPageBase
    {
        /// <summary>
        /// Runs the outgoing test off the UI thread. Its Completed handler reads the fields below
        /// that start with mResult, mErrorMessage and mUnknown.
        /// </summary>
        private BackgroundWorker mBackGroundWorkerOutgoing;
        /// <summary>
        /// Runs the incoming test, reporting through the mIncoming fields. It is separate from the
        /// outgoing worker, so one direction's test never overwrites the other's outcome.
        /// </summary>
        private BackgroundWorker mBackGroundWorkerIncoming;
        /// <summary>
        /// Placeholder hint shown in the empty outgoing server box while the outgoing protocol is
        /// SMTP.
        /// </summary>
        private const string mSmtpBannerText = "smtp.gmail.com";
        /// <summary>
        /// Placeholder hint for the empty incoming server box while the incoming protocol is IMAP.
        /// </summary>
        private const string mImapBannerText = "imap.gmail.com";
        /// <summary>
        /// Placeholder hint used for the OAuth server box, and for the server boxes when Http or
        /// POP3ISSUE19510 is chosen.
        /// </summary>
        private const string mMicrosoftBannerText = "outlook.office365.com";

        /// <summary>
        /// Outcome of the last outgoing test. It is written on the worker thread and read by the
        /// Completed handler on the UI thread. Every path through the outgoing DoWork assigns it
        /// before returning, so it is not cleared between runs.
        /// </summary>
        private ResultEmailTesting mResultEmailTesting;
        /// <summary>
        /// User-facing text for the outgoing error box. It is set only in the outgoing catch block,
        /// together with ErrorWhileExecuting.
        /// </summary>
        private string mErrorMessageTestEmail;
        /// <summary>
        /// Exception kept by the outgoing catch when it is not an SmtpException two levels down.
        /// </summary>
        private Exception mUnknownException;

        /// <summary>
        /// Outcome of the last incoming test. Each of the three paths in the incoming DoWork
        /// (success, known mail error, anything else) assigns it.
        /// </summary>
        private ResultEmailTesting mIncomingResultEmailTesting;
        /// <summary>
        /// Resource prefix plus the inner mail exception's message. It is read only when the
        /// incoming outcome is ErrorWhileExecuting.
        /// </summary>
        private string mIncomingErrorMessageTestEmail;
        /// <summary>
        /// Exception that the incoming Completed handler rethrows on the UI thread when the outcome
        /// is UnknownException.
        /// </summary>
        private Exception mIncomingUnknownException;

        /// <summary>
        /// Outcomes a test can report. The Completed handlers branch on them with if/else chains,
        /// so a value they do not list shows nothing.
        /// </summary>
        public enum ResultEmailTesting
        {
            NoEmailAddress,
            ErrorWhileExecuting,
            Success,
            UnknownException
        }

        /// <summary>
        /// Builds the controls and wires the workers and alias editors. Data is not touched until
        /// LoadState runs.
        /// </summary>
        public SMTPServerPage()
        {
            // Init must run in the constructor because it calls InitializeComponent and then
            // adjusts controls that only exist afterwards.
            Init();

        }

        /// <summary>
        /// Typed view of the page's record. The as cast yields null if the base holds something
        /// other than an SMTPServer, which is why updateHeader checks for null.
        /// </summary>
        public SMTPServer DataSource
        {
            get
            {
                // Most methods below dereference this without a null check, so they rely on an
                // SMTPServer being loaded.
                return base.DataSource as SMTPServer;
            }
        }

        /// <summary>
        /// Binds controls, prepares the protocol lists, applies defaults for a new record, and
        /// chooses which tabs and test buttons are available.
        /// </summary>
        public override void LoadState()
        {
            // Bindings are registered while binding is suspended, before base.LoadState runs.
            BindingSuspended = true;

            // The outgoing and incoming log check boxes are also bound a second time further down,
            // to the OAuth tab's copies, so both tabs edit the same two properties.
            AddBoundControl(new BindingInfo(this.checkBoxEnableRebexTestOutgoingConnectionLogs, SMTPServer.Properties.EnableRebexTestOutgoingConnectionLogs));
            AddBoundControl(new BindingInfo(this.checkBoxEnableRebexTestIncomingConnectionLogs, SMTPServer.Properties.EnableRebexTestIncomingConnectionLogs));
            AddBoundControl(new BindingInfo(this.textBoxSMTPMailServer, SMTPServer.Properties.OutgoingServerName));
            AddBoundControl(new BindingInfo(this.comboBoxOutgoingServerProtocol, SMTPServer.Properties.OutgoingServerProtocol));
            // FromEmailAddress, FromName, EmailAliases, IncommingFolder and both timeouts each
            // have a second control on the OAuth tab bound to the same property. Either tab's
            // control therefore writes the same record field.
            AddBoundControl(new BindingInfo(textBoxFromEmailAddress, SMTPServer.Properties.FromEmailAddress));
            AddBoundControl(new BindingInfo(textBoxUsername, SMTPServer.Properties.Username));
            AddBoundControl(new BindingInfo(textBoxPassword, SMTPServer.Properties.Password));
            AddBoundControl(new BindingInfo(checkBoxSMTPAuthenticationRequired, SMTPServer.Properties.IsSMTPAutheticationRequired));
            AddBoundControl(new BindingInfo(textBoxFromName, SMTPServer.Properties.FromName));
            AddBoundControl(new BindingInfo(textBoxDomain, SMTPServer.Properties.Domain));
            AddBoundControl(new BindingInfo(txtIncommingServer, SMTPServer.Properties.IncommingServerName));
            AddBoundControl(new BindingInfo(ddlServerProtocol, SMTPServer.Properties.IncommingServerProtocol));
            AddBoundControl(new BindingInfo(numericUpDownOutgoingConnectionTimeout, SMTPServer.Properties.OutgoingConnectionTimeout));
            AddBoundControl(new BindingInfo(checkBoxTLS, SMTPServer.Properties.IncommingEnableTLS));
            AddBoundControl(new BindingInfo(checkBoxSSL, SMTPServer.Properties.EnableSSL));
            AddBoundControl(new BindingInfo(numericUpDownIncommingPort, SMTPServer.Properties.IncommingPort));
            AddBoundControl(new BindingInfo(numericUpDownSMTPPort, SMTPServer.Properties.Port));
            AddBoundControl(new BindingInfo(numericUpDownIncommingConnectionTimeout, SMTPServer.Properties.IncommingConnectionTimeout));
            AddBoundControl(new BindingInfo(textBoxIncommingFolder, SMTPServer.Properties.IncommingFolder));
            AddBoundControl(new BindingInfo(textBoxIncommingUsername, SMTPServer.Properties.IncommingUsername));
            AddBoundControl(new BindingInfo(textBoxIncommingPassword, SMTPServer.Properties.IncommingPassword));
            AddBoundControl(new BindingInfo(textBoxIncommingDomain, SMTPServer.Properties.IncommingDomain));
            AddBoundControl(new BindingInfo(checkBoxIncommingLogonSameAsOutgoing, SMTPServer.Properties.IncommingUserInfoSameAsOutgoingUserInfo));
            // The aliases text box is hidden by Init. It keeps the bound semicolon-separated
            // string, and the entity collection control displays it.
            AddBoundControl(new BindingInfo(textBoxAliases, SMTPServer.Properties.EmailAliases));
            // Add new fields to binding for Button Test Rebex Connection
            AddBoundControl(new BindingInfo(this.checkBoxEnableRebexOAuthTestIncomingConnectionLogs, SMTPServer.Properties.EnableRebexTestIncomingConnectionLogs));
            AddBoundControl(new BindingInfo(this.checkBoxEnableRebexOAuthTestOutgoingConnectionLogs, SMTPServer.Properties.EnableRebexTestOutgoingConnectionLogs));
            // Add new fields to binding for Microsoft OAuth
            AddBoundControl(new BindingInfo(this.textBoxOAuthClientId, SMTPServer.Properties.OAuthClientId));
            AddBoundControl(new BindingInfo(this.textBoxOAuthTenantId, SMTPServer.Properties.OAuthTenantId));
            AddBoundControl(new BindingInfo(this.textBoxOAuthClientSecret, SMTPServer.Properties.OAuthClientSecret));
            AddBoundControl(new BindingInfo(this.textBoxOAuthServer, SMTPServer.Properties.OAuthServer));
            AddBoundControl(new BindingInfo(this.textBoxOAuthMicrosoftUsername, SMTPServer.Properties.OAuthUsername));
            AddBoundControl(new BindingInfo(this.textBoxOAuthAliases, SMTPServer.Properties.EmailAliases));
            AddBoundControl(new BindingInfo(this.textBoxOAuthFromEmailAddress, SMTPServer.Properties.FromEmailAddress));
            AddBoundControl(new BindingInfo(this.textBoxOAuthFromName, SMTPServer.Properties.FromName));
            // Add new fields to binding for Google OAuth
            AddBoundControl(new BindingInfo(this.textBoxOAuthServiceAccountKey, SMTPServer.Properties.OAuthServiceAccountKey));
            // The Microsoft and Gmail username boxes are both bound to OAuthUsername, so only one
            // stored username exists for either OAuth provider.
            AddBoundControl(new BindingInfo(this.textBoxOAuthGmailUsername, SMTPServer.Properties.OAuthUsername));
            // Add new fields to outgoing timeout and incoming folder
            AddBoundControl(new BindingInfo(this.textBoxOAuthIncomingFolder, SMTPServer.Properties.IncommingFolder));
            AddBoundControl(new BindingInfo(this.numericUpDownOAuthIncomingConnectionTimeout, SMTPServer.Properties.IncommingConnectionTimeout));
            AddBoundControl(new BindingInfo(this.numericUpDownOAuthOutgoingConnectionTimeout, SMTPServer.Properties.OutgoingConnectionTimeout));
            
            // All values of the incoming protocol enum, narrowed below according to the stored
            // protocol.
            var allowedIncommingProtocols = Enum.GetValues(typeof (IncommingMailServerProtocol))
                .Cast<IncommingMailServerProtocol>().ToList();
            // POP3 is offered only to a record already using it. Every other record also loses the
            // two OAuth protocols. Example: a stored IMAP record sees the full list minus POP3,
            // RebexOffice365 and RebexGmail.
            ddlServerProtocol.DataSource = DataSource.IncommingServerProtocol == IncommingMailServerProtocol.POP3 ? allowedIncommingProtocols
                : allowedIncommingProtocols.Where(p => p != IncommingMailServerProtocol.POP3 && 
                    p != IncommingMailServerProtocol.RebexOffice365 && p != IncommingMailServerProtocol.RebexGmail).ToList();

            // All outgoing protocol values. The filter below removes RebexMicrosoft and
            // RebexGoogle unless the incoming protocol is one of the OAuth ones.
            var allowedOutgoingProtocols = Enum.GetValues(typeof(OutgoingMailServerProtocol))
                .Cast<OutgoingMailServerProtocol>().ToList();

            // The outgoing list offers the two OAuth protocols only when the incoming protocol is
            // an OAuth one. OAuth records still hold
            // them, and only the defaults below or the stored value can put them there.
            comboBoxOutgoingServerProtocol.DataSource = allowedOutgoingProtocols.Where(p =>
                DataSource.IncommingServerProtocol == IncommingMailServerProtocol.RebexOffice365 ||
                DataSource.IncommingServerProtocol == IncommingMailServerProtocol.RebexGmail ||
                (p != OutgoingMailServerProtocol.RebexMicrosoft && p != OutgoingMailServerProtocol.RebexGoogle)).ToList();

            // Runs after both combo lists have their DataSource, so the bound protocol values can
            // match items in the lists.
            base.LoadState();

            // Aligns the enabled state of the logon controls with the check boxes the binding has
            // just filled.
            EnableLogonInformationUIComponents();
            EnableIncomingLogonInfoUIComponents();

            // The marquee bars stay hidden until a test starts.
            progressBarTestOutgoingConnection.Visible = false;
            progressBarTestIncomingConnection.Visible = false;

            // A test button is usable only once its server name is filled in. The text-changed
            // handlers keep applying this rule as the user types.
            buttonAdvTestIncomingConnection.Enabled = !string.IsNullOrEmpty(txtIncommingServer.Text);
            buttonAdvTestOutgoingConnection.Enabled = !string.IsNullOrEmpty(textBoxSMTPMailServer.Text);

            // Both OAuth test buttons follow the OAuth server box here. The OAuth branch below can
            // replace this with the fuller field check.
            buttonAdvTestRebexOAuthIncomingConnection.Enabled = buttonAdvTestRebexOAuthOutgoingConnection.Enabled = !string.IsNullOrEmpty(textBoxOAuthServer.Text);

            EnableIncomingLogonInfoUIComponents();

            // Picks defaults for an unsaved record. Setting SelectedItem fires the protocol change
            // handlers, which also set the port and placeholder text. Example: IMAP with TLS
            // unchecked gives incoming port 143, and SMTP with SSL unchecked gives port 25.
            if (DataSource.IsNew)
            {
                ddlServerProtocol.SelectedItem = IncommingMailServerProtocol.IMAP;
                comboBoxOutgoingServerProtocol.SelectedItem = OutgoingMailServerProtocol.SMTP;

                // Set defaults for outgoing protocol (SMTP) and incoming protocol (IMAP).
                if (DataSource.IncommingServerProtocol == IncommingMailServerProtocol.RebexOffice365)
                {
                    ddlServerProtocol.SelectedItem = IncommingMailServerProtocol.RebexOffice365;
                    comboBoxOutgoingServerProtocol.SelectedItem = OutgoingMailServerProtocol.RebexMicrosoft;
                }
                else if (DataSource.IncommingServerProtocol == IncommingMailServerProtocol.RebexGmail)
                {
                    ddlServerProtocol.SelectedItem = IncommingMailServerProtocol.RebexGmail;
                    comboBoxOutgoingServerProtocol.SelectedItem = OutgoingMailServerProtocol.RebexGoogle;
                }
                else if (DataSource.IncommingServerProtocol == IncommingMailServerProtocol.POP3ISSUE19510)
                {
                    ddlServerProtocol.SelectedItem = IncommingMailServerProtocol.POP3ISSUE19510;
                    comboBoxOutgoingServerProtocol.SelectedItem = OutgoingMailServerProtocol.Http;
                }
            }

            // The incoming protocol decides the layout. IMAP and POP3ISSUE19510 show the two
            // classic tabs. The OAuth protocols show only the OAuth tab. For POP3 neither branch
            // runs, so tab visibility is left unchanged.
            if (DataSource.IncommingServerProtocol == IncommingMailServerProtocol.POP3ISSUE19510 ||
                DataSource.IncommingServerProtocol == IncommingMailServerProtocol.IMAP)
            {
                tabPageIncoming.TabVisible = true;
                tabPageOutgoing.TabVisible = true;
                tabPageAdvOAuth.TabVisible = false;
            }
            else if (DataSource.IncommingServerProtocol == IncommingMailServerProtocol.RebexOffice365 || 
                DataSource.IncommingServerProtocol == IncommingMailServerProtocol.RebexGmail)
            {
                // The OAuth progress bars are hidden until a test starts, just as the classic bars
                // are hidden above.
                progressBarRebexOAuthOutgoingConnection.Visible = progressBarRebexOAuthIncomingConnection.Visible = false;

                // Both OAuth test buttons require every field the chosen provider needs, which
                // overrides the server-box rule set above.
                buttonAdvTestRebexOAuthOutgoingConnection.Enabled = buttonAdvTestRebexOAuthIncomingConnection.Enabled =
                    EnableButtonAdvTestRebexOAuthConnection(DataSource.IncommingServerProtocol);

                tabPageIncoming.TabVisible = false;
                tabPageOutgoing.TabVisible = false;
                tabPageAdvOAuth.TabVisible = true;

                // Shows only the server group box for the chosen provider and renames the tab to
                // match.
                if (DataSource.IncommingServerProtocol == IncommingMailServerProtocol.RebexOffice365)
                {
                    tabPageAdvOAuth.Text = "Microsoft OAuth";
                    flowLayoutPanelOAuthMicrosoftServerInformation.Visible = true;
                    flowLayoutPanelOAuthGmailServerInformation.Visible = false;
                }
                else if (DataSource.IncommingServerProtocol == IncommingMailServerProtocol.RebexGmail)
                {
                    tabPageAdvOAuth.Text = "Gmail OAuth";
                    flowLayoutPanelOAuthMicrosoftServerInformation.Visible = false;
                    flowLayoutPanelOAuthGmailServerInformation.Visible = true;
                }
            }
        }

        /// <summary>
        /// The header shows the record's name. Nothing is updated while no SMTPServer is loaded.
        /// </summary>
        protected override void updateHeader()
        {
            if (DataSource != null)
            {
                updateHeader(true, DataSource.Name, String.Empty);
            }
        }

        protected override void App_BeforeSave(object sender, BeforeSaveEventArgs args)
        {
            base.App_BeforeSave(sender, args);
        }

        /// <summary>
        /// After a save, the incoming logon boxes are re-enabled or disabled to match the saved
        /// same-as-outgoing flag.
        /// </summary>
        protected override void App_AfterSave(object sender, AfterSaveEventArgs args)
        {
            base.App_AfterSave(sender, args);
            EnableIncomingLogonInfoUIComponents();
        }

        /// <summary>
        /// Whenever the data source changes, the outgoing and OAuth test buttons follow the
        /// record's validation state.
        /// </summary>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs args)
        {
            base.OnDataSourceChanged(sender, args);

            // Any broken validation rule disables the test. Because this runs on data source
            // changes, it can replace the server-name rule applied in LoadState.
            buttonAdvTestOutgoingConnection.Enabled = !DataSource.BrokenRulesCollection.Any();
            buttonAdvTestRebexOAuthOutgoingConnection.Enabled = buttonAdvTestRebexOAuthIncomingConnection.Enabled = !DataSource.BrokenRulesCollection.Any();
        }
        
        #region Init, Setup

        /// <summary>
        /// Builds the designer controls, then adds the runtime parts that the designer does not
        /// set: placeholder texts, workers and alias editors.
        /// </summary>
        private void Init()
        {
            InitializeComponent();

            // The banner text entries are created in InitializeComponent, so their texts can only
            // be set after it has run.
            bannerTextProvider1.GetBannerText(textBoxSMTPMailServer).Text = mSmtpBannerText;
            bannerTextProvider1.GetBannerText(txtIncommingServer).Text = mImapBannerText;
            bannerTextProvider1.GetBannerText(textBoxOAuthServer).Text = mMicrosoftBannerText;

            // There is one worker per direction, so an outgoing and an incoming test may run at
            // once. Each writes its own result, message and exception fields.
            mBackGroundWorkerOutgoing = new BackgroundWorker();
            mBackGroundWorkerOutgoing.DoWork += BackgroundWorkerOutgoingDoWork;
            mBackGroundWorkerOutgoing.RunWorkerCompleted += BackgroundWorkerOutgoingRunWorkerCompleted;
            
            mBackGroundWorkerIncoming = new BackgroundWorker();
            mBackGroundWorkerIncoming.DoWork += BackgroundWorkerIncomingDoWork;
            mBackGroundWorkerIncoming.RunWorkerCompleted += BackgroundWorkerIncomingRunWorkerCompleted;

            // Puts the alias editor in the hidden text box's table cell (column 1, row 2). The
            // text box remains the bound store, and its TextChanged handler copies the string into
            // the editor's ValueMulti.
            groupBoxIncomingLogonInfo.Enabled = true;
            textBoxAliases.Visible = false;
            userInfoPanel.Controls.Add(this.entityCollectionAliases, 1, 2);
            entityCollectionAliases.AutoEllipsis = EllipsisFormat.End;
            entityCollectionAliases.UseCustomToolTip = true;
            // The tooltip lists one alias per line. Example: "a@x;b@y" becomes two lines.
            entityCollectionAliases.CustomizeToolTip = () => { return this.textBoxAliases.Text.Replace(";", Environment.NewLine); };
            this.textBoxAliases.TextChanged += (sender, eventArgs) =>
            {
                entityCollectionAliases.ValueMulti = textBoxAliases.Text;
            };

            // Same arrangement for the OAuth tab: the hidden OAuth aliases box holds the string,
            // and the entity collection control shows it in cell (1, 2).
            textBoxOAuthAliases.Visible = false;
            tableLayoutPanelOAuthUserInformation.Controls.Add(this.entityCollectionOAuthAliases, 1, 2);
            entityCollectionOAuthAliases.AutoEllipsis = EllipsisFormat.End;
            entityCollectionOAuthAliases.UseCustomToolTip = true;
            // Anchoring both sides lets the OAuth alias editor stretch with its table column.
            entityCollectionOAuthAliases.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            entityCollectionOAuthAliases.CustomizeToolTip = () => { return this.textBoxOAuthAliases.Text.Replace(";", Environment.NewLine); };
            this.textBoxOAuthAliases.TextChanged += (sender, eventArgs) =>
            {
                entityCollectionOAuthAliases.ValueMulti = textBoxOAuthAliases.Text;
            };
        }

        #endregion

        #region UI component handling
        /// <summary>
        /// The six outgoing username, password and domain controls are editable only while SMTP
        /// authentication is required. Unchecking the box disables them but keeps their text.
        /// </summary>
        private void EnableLogonInformationUIComponents()
        {
            labelUserName.Enabled = checkBoxSMTPAuthenticationRequired.Checked;
            textBoxUsername.Enabled = checkBoxSMTPAuthenticationRequired.Checked;
            labelPassword.Enabled = checkBoxSMTPAuthenticationRequired.Checked;
            textBoxPassword.Enabled = checkBoxSMTPAuthenticationRequired.Checked;
            labelDomain.Enabled = checkBoxSMTPAuthenticationRequired.Checked;
            textBoxDomain.Enabled = checkBoxSMTPAuthenticationRequired.Checked;
        }

        /// <summary>
        /// The incoming credential boxes are locked while they mirror the outgoing ones. Unchecking
        /// unlocks them and leaves the copied values in place.
        /// </summary>
        private void EnableIncomingLogonInfoUIComponents()
        {
            textBoxIncommingUsername.Enabled = !checkBoxIncommingLogonSameAsOutgoing.Checked;
            textBoxIncommingPassword.Enabled = !checkBoxIncommingLogonSameAsOutgoing.Checked;
            textBoxIncommingDomain.Enabled = !checkBoxIncommingLogonSameAsOutgoing.Checked; 
        }

        #endregion

        #region EventHandling
        private void CheckBoxSMTPAuthenticationRequiredCheckedChanged(object sender, EventArgs args)
        {
            EnableLogonInformationUIComponents();
        }

        /// <summary>
        /// The marquee bar is shown and the controls disabled before the worker starts. While those
        /// controls stay disabled, a second click cannot reach RunWorkerAsync on a busy worker,
        /// which would throw InvalidOperationException.
        /// </summary>
        private void ButtonOutgoingTestEmailClick(Object sender, EventArgs args)
        {
            ShowOutgoingTestEmailProgress(true);
            mBackGroundWorkerOutgoing.RunWorkerAsync();
        }

        /// <summary>
        /// Shared by the classic incoming button and the OAuth incoming button. The protocol check
        /// in ShowIncomingTestEmailProgress picks which controls are locked.
        /// </summary>
        private void ButtonIncomingTestEmailClick(object sender, EventArgs args)
        {
            ShowIncomingTestEmailProgress(true);
            mBackGroundWorkerIncoming.RunWorkerAsync();
        }


        /// <summary>
        /// Toggle UI components depending on process running
        /// </summary>
        /// <param name="processRunning"></param>
        private void ShowOutgoingTestEmailProgress(bool processRunning)
        {
            // The branch depends on the stored outgoing protocol, not on which button was clicked.
            // A protocol value outside both branches changes nothing.
            if (DataSource.OutgoingServerProtocol == OutgoingMailServerProtocol.SMTP || 
                DataSource.OutgoingServerProtocol == OutgoingMailServerProtocol.Http)
            {
                progressBarTestOutgoingConnection.Visible = processRunning;
                buttonAdvTestOutgoingConnection.Enabled = !processRunning;
                groupBoxLogonInformation.Enabled = !processRunning;
                groupBoxServerInformation.Enabled = !processRunning;
                groupBoxUserInformation.Enabled = !processRunning;
                groupBoxIncomingServerInfo.Enabled = !processRunning;
            }
            else if (DataSource.OutgoingServerProtocol == OutgoingMailServerProtocol.RebexMicrosoft ||
                DataSource.OutgoingServerProtocol == OutgoingMailServerProtocol.RebexGoogle)
            {
                // In the OAuth layout, disabling the whole connection table locks both OAuth test
                // buttons, including the other direction's.
                progressBarRebexOAuthOutgoingConnection.Visible = processRunning;

                tableLayoutPanelOAuthConnection.Enabled = !processRunning;

                groupBoxOAuthMicrosoftServerInformation.Enabled = !processRunning;
                groupBoxOAuthGmailServerInformation.Enabled = !processRunning;
                groupBoxOAuthUserInformation.Enabled = !processRunning;
            }
        }

        private void ShowIncomingTestEmailProgress(bool processRunning)
        {
            // POP3, IMAP and POP3ISSUE19510 use the classic incoming controls. The two OAuth
            // protocols use the OAuth tab.
            if (DataSource.IncommingServerProtocol == IncommingMailServerProtocol.POP3 ||
                DataSource.IncommingServerProtocol == IncommingMailServerProtocol.IMAP ||
                DataSource.IncommingServerProtocol == IncommingMailServerProtocol.POP3ISSUE19510)
            {
                progressBarTestIncomingConnection.Visible = processRunning;
                buttonAdvTestIncomingConnection.Enabled = !processRunning;
                groupBoxIncomingLogonInfo.Enabled = !processRunning;
                groupBoxIncomingServerInfo.Enabled = !processRunning;
            }
            else if (DataSource.IncommingServerProtocol == IncommingMailServerProtocol.RebexOffice365 || 
                DataSource.IncommingServerProtocol == IncommingMailServerProtocol.RebexGmail)
            {
                progressBarRebexOAuthIncomingConnection.Visible = processRunning;

                tableLayoutPanelOAuthConnection.Enabled = !processRunning;

                groupBoxOAuthMicrosoftServerInformation.Enabled = !processRunning;
                groupBoxOAuthGmailServerInformation.Enabled = !processRunning;
                groupBoxOAuthUserInformation.Enabled = !processRunning;
            }
        }

        /// <summary>
        /// Tests whether an email address can be sent out and displays the result of the email testing.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void BackgroundWorkerOutgoingDoWork(object sender, DoWorkEventArgs args)
        {
            // Runs on the worker thread and must not touch controls. It reads only the record and
            // writes the outcome fields that the Completed handler reads.
            using (new DebugStopWatch("Email server setup test execution time: ", Level.CONFIG))
            {
                // The test mail goes to the signed-in user's address. Without one, the outcome is
                // NoEmailAddress and no connection is attempted.
                var emailAddress = SMTPServer.getCurrentUserEmailAddress();

                // Check if a email address exists for the logged on user.
                if (String.IsNullOrEmpty(emailAddress))
                {
                    mResultEmailTesting = ResultEmailTesting.NoEmailAddress;
                    return;
                }
                // At this point we should have a valid email address for the logged on user.

                // Test if an email can be sent out from this email address.
                try
                {
                    Logger.Log(Level.Verbose, "Testing outgoing email....");
                    
                    // Any exception from the record's test lands in the catch block below.
                    // Reaching the next line means the send succeeded.
                    DataSource.TestOutgoingEmail(emailAddress);

                    mResultEmailTesting = ResultEmailTesting.Success;
                }
                catch (Exception exception)
                {
                    // To get user readable error message
                    mErrorMessageTestEmail = Resources.SMTPTestOutgoingEmailError;
                    // Both catch branches report ErrorWhileExecuting with the same resource
                    // message. They differ only in how the exception is logged.
                    mResultEmailTesting = ResultEmailTesting.ErrorWhileExecuting;

                    // Handle different exception scenarios
                    if (exception.InnerException != null && 
                        exception.InnerException.InnerException != null && 
                        exception.InnerException.InnerException is System.Net.Mail.SmtpException)
                    {
                        // Log exception
                        Logger.Log(this, exception);
                    }
                    
                    else
                    {
                        // Any other exception is stored and recorded as a severe system message
                        // with its full text.
                        mUnknownException = exception;
                        var sm = new ZenvafenSystemMessage("CFG0014", "YSE: Email server connection test general error",
                            exception.ToString(), Level.Severe);
                        sm.Log();
                    }
                }
            }
        }

        /// <summary>
        /// Display the result of the email testing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void BackgroundWorkerOutgoingRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            // Runs after DoWork and re-enables the controls first, whatever the outcome.
            ShowOutgoingTestEmailProgress(false);

            // Indicate the logged on user does not have an email address.
            // E-mail is not sent out.
            Logger.Log(Level.CONFIG, "Result of outgoing email testing:");
            if (mResultEmailTesting == ResultEmailTesting.NoEmailAddress)
            {
                Logger.Log(Level.Warning, "User logged in does not have an associated email address therefore cannot test outgoing email.");

                // The message names the signed-in identity, with an empty string substituted when
                // the name is null.
                MessageBox.Show(this,
                    String.Format(Resources.SMTPTestEmailErrorMessageNoEmailAddressNew, Authentication.Instance.CurrentIdentity.Name ?? ""),
                    Resources.SMTPTestEmailErrorHeader, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
            else if (mResultEmailTesting == ResultEmailTesting.ErrorWhileExecuting)
            {
                Logger.Log(Level.Severe, "There was an error while executing the outgoing email testing. An exception should have been logged." + Environment.NewLine + mErrorMessageTestEmail);

                // Show error in messagebox so user can reproduce the problem.
                MessageBox.Show(this, mErrorMessageTestEmail, Resources.SMTPTestOutgoingEmailErrorHeader,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }
            else if (mResultEmailTesting == ResultEmailTesting.Success)
            {
                Logger.Log(Level.CONFIG, "Outgoing email testing success!");
                
                MessageBox.Show(this, Resources.SMTPEmalTestSuccess,
                    Resources.SMTPEMailTest, MessageBoxButtons.OK, MessageBoxIcon.Information);

                return;
            }
            else if (mResultEmailTesting == ResultEmailTesting.UnknownException)
            {
                Logger.Log(Level.Severe, "There was an unknown error while executing outgoing email testing. An exception should have been logged.");
                // Rethrows the stored exception from the Completed handler, so it surfaces on the
                // UI thread instead of being lost with the worker.
                throw mUnknownException;
            }
        }

        /// <summary>
        /// Test Incoming connection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void BackgroundWorkerIncomingDoWork(object sender, DoWorkEventArgs args)
        {
            // Worker-thread counterpart of the outgoing test. It reads only the record and writes
            // the mIncoming fields.
            using (new DebugStopWatch("Incoming server connection test time: ", Level.CONFIG))
            {
                try
                {
                    // Log the incoming connection values, helps with debugging
                    Logger.Log(Level.CONFIG,
                        "Performing Incoming test with following parameters: Server Name: {0} Folder: {1}, Port: {2}, Connection Timeout: {3}, TLS Enabled: {4} Protocol: {5}",
                        DataSource.IncommingServerName, DataSource.IncommingFolder, DataSource.IncommingPort,
                        DataSource.IncommingConnectionTimeout, DataSource.IncommingEnableTLS,
                        DataSource.IncommingServerProtocol);

                    // Any failure is sorted by the catch block below. Returning normally means the
                    // incoming connection worked.
                    DataSource.TestIncomingConnection();

                    mIncomingResultEmailTesting = ResultEmailTesting.Success;
                }
                catch (Exception exception)
                {
                    // Handle different exception scenarios
                    // Rebex exceptions
                    if (exception.InnerException != null && exception.InnerException.InnerException != null 
                        && (exception.InnerException.InnerException is ImapException 
                        || exception.InnerException.InnerException is Rebex.Net.SmtpException))
                    {
                        // Example: an inner message "Login failed" gives the resource prefix, a
                        // line break, then "Login failed". An empty inner message gives the prefix
                        // alone.
                        mIncomingErrorMessageTestEmail = String.IsNullOrEmpty(exception.InnerException.InnerException.Message)
                            ? Resources.IMAPErrorMessageBeginPart
                            : Resources.IMAPErrorMessageBeginPart
                              + Environment.NewLine
                              + exception.InnerException.InnerException.Message;

                        // Log exception
                        Logger.Log(this, exception);
                        mIncomingResultEmailTesting = ResultEmailTesting.ErrorWhileExecuting;
                    }
                        // Unknown problems
                    else
                    {
                        // Anything else is kept and rethrown on the UI thread by the Completed
                        // handler.
                        mIncomingUnknownException = exception;
                        mIncomingResultEmailTesting = ResultEmailTesting.UnknownException;
                    }
                }
            }
        }

        /// <summary>
        /// Display the result of the incoming email testing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void BackgroundWorkerIncomingRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs args)
        {
            // Re-enables the incoming controls before showing any result.
            ShowIncomingTestEmailProgress(false);

            // The Completed handler reads the incoming result fields, which only the incoming
            // worker writes.
            if (mIncomingResultEmailTesting == ResultEmailTesting.ErrorWhileExecuting)
            {
                MessageBox.Show(this, mIncomingErrorMessageTestEmail, Resources.ErrorMessageTitle, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            else if (mIncomingResultEmailTesting == ResultEmailTesting.Success)
            {
                MessageBox.Show(this, Resources.IMAPConnectionTestSuccess, Resources.Success, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else if (mIncomingResultEmailTesting == ResultEmailTesting.UnknownException)
            {
                // Rethrowing here raises the worker's exception on the UI thread, where the
                // application's UI exception handling sees it.
                throw mIncomingUnknownException;
            }
        }

        #endregion

        #region protocoll and port handling
        /// <summary>
        /// Sets the default incoming port for the chosen protocol and TLS state. Protocols not
        /// listed here leave the port unchanged.
        /// </summary>
        private void UpdateIncomingPorts()
        {
            // No ValueMember is set on the list, so SelectedValue is the enum item itself. Its
            // name is parsed back into the enum.
            var incomingServerProtocol = (IncommingMailServerProtocol) Enum.Parse(typeof (IncommingMailServerProtocol),
                ddlServerProtocol.SelectedValue.ToString());

            if (incomingServerProtocol == IncommingMailServerProtocol.IMAP)
            {
                // IMAP uses 993 with TLS and 143 without.
                numericUpDownIncommingPort.Value =
                    checkBoxTLS.Checked ? 993 : 143;
            }
            else if (incomingServerProtocol == IncommingMailServerProtocol.POP3)
            {
                // POP3 uses 995 with TLS and 110 without.
                numericUpDownIncommingPort.Value =
                    checkBoxTLS.Checked ? 995 : 110;
            }
            else if (incomingServerProtocol == IncommingMailServerProtocol.POP3ISSUE19510)
            {
                // POP3ISSUE19510 sets both the incoming and the outgoing port from the TLS box.
                // Example: TLS checked makes both 443.
                numericUpDownIncommingPort.Value =
                numericUpDownSMTPPort.Value =
                    checkBoxTLS.Checked ? 443 : 80;
            }
        }

        /// <summary>
        /// Sets the default outgoing port for the chosen protocol and SSL state. The OAuth
        /// protocols leave the port unchanged.
        /// </summary>
        private void UpdateOutgoingPorts()
        {
            var outgoingServerProtocol = (OutgoingMailServerProtocol)Enum.Parse(typeof(OutgoingMailServerProtocol),
                comboBoxOutgoingServerProtocol.SelectedValue.ToString());

            if (outgoingServerProtocol == OutgoingMailServerProtocol.SMTP)
            {
                // SMTP uses 587 when SSL is checked and 25 otherwise.
                numericUpDownSMTPPort.Value =
                    checkBoxSSL.Checked ? 587 : 25;
            }
            else if (outgoingServerProtocol == OutgoingMailServerProtocol.Http)
            {
                // Http uses 443 with SSL and 80 without.
                numericUpDownSMTPPort.Value =
                    checkBoxSSL.Checked ? 443 : 80;
            }
        }

        /// <summary>
        /// Changes the incoming placeholder hint for IMAP and POP3ISSUE19510 only. Other protocols
        /// keep the last hint shown.
        /// </summary>
        private void UpdateIncomingServerBannerText()
        {
            var incomingServerProtocol = (IncommingMailServerProtocol)Enum.Parse(typeof(IncommingMailServerProtocol),
                ddlServerProtocol.SelectedValue.ToString());

            if (incomingServerProtocol == IncommingMailServerProtocol.IMAP)
            {
                bannerTextProvider1.GetBannerText(txtIncommingServer).Text = mImapBannerText;
            }
            else if (incomingServerProtocol == IncommingMailServerProtocol.POP3ISSUE19510)
            {
                bannerTextProvider1.GetBannerText(txtIncommingServer).Text = mMicrosoftBannerText;
            }
        }

        /// <summary>
        /// Changes the outgoing placeholder hint for SMTP and Http only.
        /// </summary>
        private void UpdateOutgoingServerBannerText()
        {
            var outgoingServerProtocol = (OutgoingMailServerProtocol)Enum.Parse(typeof(OutgoingMailServerProtocol),
                comboBoxOutgoingServerProtocol.SelectedValue.ToString());

            if (outgoingServerProtocol == OutgoingMailServerProtocol.SMTP)
            {
                bannerTextProvider1.GetBannerText(textBoxSMTPMailServer).Text = mSmtpBannerText;
            }
            else if (outgoingServerProtocol == OutgoingMailServerProtocol.Http)
            {
                bannerTextProvider1.GetBannerText(textBoxSMTPMailServer).Text = mMicrosoftBannerText;
            }
        }

        /// <summary>
        /// Updates the hint before the port. Both read the newly selected protocol.
        /// </summary>
        private void ServerProtocolSelectedIndexChanged(object sender, EventArgs args)
        {
            UpdateIncomingServerBannerText();
            UpdateIncomingPorts();
        }

        private void OutgoingServerProtocolSelectedIndexChanged(object sender, EventArgs args)
        {
            UpdateOutgoingServerBannerText();
            UpdateOutgoingPorts();
        }

        /// <summary>
        /// Toggling TLS recomputes the incoming port, and for POP3ISSUE19510 the outgoing port as
        /// well.
        /// </summary>
        private void CheckBoxTslCheckedChanged(object sender, EventArgs args)
        {
            UpdateIncomingPorts();
        }

        /// <summary>
        /// Copies first, so the boxes already hold the outgoing values when they become locked.
        /// </summary>
        private void CheckBoxIncommingLogonSameAsOutgoingCheckedChanged(object sender, EventArgs args)
        {
            SetIncomingLogonInfoAsOutgoingLogonInfo();
            EnableIncomingLogonInfoUIComponents();
        }

        /// <summary>
        /// Mirrors the outgoing credentials into the incoming boxes only while the same-as-outgoing
        /// box is checked. Otherwise it does nothing.
        /// </summary>
        private void SetIncomingLogonInfoAsOutgoingLogonInfo()
        {
            if (checkBoxIncommingLogonSameAsOutgoing.Checked)
            {
                textBoxIncommingUsername.Text = textBoxUsername.Text;
                textBoxIncommingPassword.Text = textBoxPassword.Text;
                textBoxIncommingDomain.Text = textBoxDomain.Text;
            }
        }

        /// <summary>
        /// Each outgoing credential change repeats the copy, so the mirrored incoming values follow
        /// every keystroke.
        /// </summary>
        private void TextBoxUsernameTextChanged(object sender, EventArgs args)
        {
            SetIncomingLogonInfoAsOutgoingLogonInfo();
        }

        private void TextBoxPasswordTextChanged(object sender, EventArgs args)
        {
            SetIncomingLogonInfoAsOutgoingLogonInfo();
        }

        private void TextBoxDomainTextChanged(object sender, EventArgs args)
        {
            SetIncomingLogonInfoAsOutgoingLogonInfo();
        }

        private void TxtIncommingServerTextChanged(object sender, EventArgs e)
        {
            buttonAdvTestIncomingConnection.Enabled = !string.IsNullOrEmpty(txtIncommingServer.Text);
        }
        
        private void SmtpMailServerNameChanged(object sender, EventArgs e)
        {
            buttonAdvTestOutgoingConnection.Enabled = !string.IsNullOrEmpty(textBoxSMTPMailServer.Text);
        }

        /// <summary>
        /// Toggling SSL recomputes the outgoing port for SMTP or Http.
        /// </summary>
        private void checkBoxSSL_CheckedChanged(object sender, EventArgs e)
        {
            UpdateOutgoingPorts();
        }

        #endregion protocoll and port handling

        /// <summary>
        /// The entity collection control's clear button empties the hidden aliases box. Its
        /// TextChanged handler then clears the editor's display.
        /// </summary>
        private void OnFromEmailClearButtonClicked(object sender, EventArgs e)
        {
            textBoxAliases.Text = String.Empty;
        }

        /// <summary>
        /// Opens a modal list editor seeded from the semicolon-separated aliases and writes the
        /// list back only if the user confirms.
        /// </summary>
        private void OnFromEmailLaunchEditDialog(object sender, EventArgs e)
        {
            EmailListDialog emailEditor = new EmailListDialog(EmailListDialog.DialogFormat.Email);
            emailEditor.HideUpDownArrows();

            // Empty pieces are dropped. Example: "a@x;;b@y;" seeds two items.
            string[] fromList = (from string s in textBoxAliases.Text.Split(new char[] { ';' }) where (s.Length > 0) select s).ToArray();
            emailEditor.Text = Resources.SMTPServerAliasEditorTitle;
            emailEditor.AddItems(fromList);

            // The list is read in FormClosing, while the dialog still exists. With OK the items
            // are joined by ';', and any other result leaves the aliases unchanged.
            emailEditor.FormClosing += (s, a) =>
            {
                List<String> list = emailEditor.GetList().Items.Cast<Object>().Select(item => item.ToString()).ToList();
                if (emailEditor.DialogResult == DialogResult.OK)
                {
                    this.textBoxAliases.Text = String.Join(";", list);
                }
            };
            emailEditor.StartPosition = FormStartPosition.CenterParent;
            // ShowDialog blocks until the editor closes, so disposing it right after is done only
            // once the handler has run.
            emailEditor.ShowDialog();
            emailEditor.Dispose();
        }

        private void OnMicrosoftOAuthFromEmailClearButtonClicked(object sender, EventArgs e)
        {
            textBoxOAuthAliases.Text = String.Empty;
        }

        /// <summary>
        /// Same editor flow as the classic aliases, writing to the OAuth aliases box instead.
        /// </summary>
        private void OnMicrosoftOAuthFromEmailLaunchEditDialog(object sender, EventArgs e)
        {
            EmailListDialog emailEditor = new EmailListDialog(EmailListDialog.DialogFormat.Email);
            emailEditor.HideUpDownArrows();

            string[] fromList = (from string s in textBoxOAuthAliases.Text.Split(new char[] { ';' }) where (s.Length > 0) select s).ToArray();
            emailEditor.Text = Resources.SMTPServerAliasEditorTitle;
            emailEditor.AddItems(fromList);

            emailEditor.FormClosing += (s, a) =>
            {
                List<String> list = emailEditor.GetList().Items.Cast<Object>().Select(item => item.ToString()).ToList();
                if (emailEditor.DialogResult == DialogResult.OK)
                {
                    this.textBoxOAuthAliases.Text = String.Join(";", list);
                }
            };
            emailEditor.StartPosition = FormStartPosition.CenterParent;
            emailEditor.ShowDialog();
            emailEditor.Dispose();
        }

        /// <summary>
        /// Check if Rebex OAuth connection should be enabled or not. If we don't have the required fields for each Incoming/Outgoing server protocol, don't enable.
        /// </summary>
        /// <param name="serverProtocol"></param>
        /// <returns>True and false.</returns>
        private bool EnableButtonAdvTestRebexOAuthConnection(IncommingMailServerProtocol serverProtocol)
        {
            // The shared requirements read the Microsoft username box for both providers; that box
            // is bound to the same OAuthUsername property as the Gmail box. From name and from
            // address come from the classic tab's boxes, which share their properties with the
            // OAuth copies.
            bool enableButton = !string.IsNullOrEmpty(textBoxOAuthMicrosoftUsername.Text) && !string.IsNullOrEmpty(textBoxFromName.Text) && !string.IsNullOrEmpty(textBoxFromEmailAddress.Text);
            // Office 365 also needs client id, client secret, tenant id and server. Example: all
            // filled but an empty tenant id returns false.
            if (serverProtocol == IncommingMailServerProtocol.RebexOffice365)
            {
                enableButton = enableButton && !string.IsNullOrEmpty(textBoxOAuthClientId.Text) && !string.IsNullOrEmpty(textBoxOAuthClientSecret.Text) && !string.IsNullOrEmpty(textBoxOAuthTenantId.Text) && !string.IsNullOrEmpty(textBoxOAuthServer.Text);
            }
            else if (serverProtocol == IncommingMailServerProtocol.RebexGmail)
            {
                // For Gmail, the service account key is required in addition to the common
                // checks.
                enableButton = enableButton && !string.IsNullOrEmpty(textBoxOAuthServiceAccountKey.Text);
            }
            // Any other protocol gets only the shared checks.
            return enableButton;
        }
    }
}
