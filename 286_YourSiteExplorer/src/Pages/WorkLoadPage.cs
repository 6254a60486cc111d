/*
 * Provides a settings page that edits one WorkLoad. The page covers its name, an outgoing-voice
 * flag bound through the base page, a maximum contact count for each of five media, and a
 * symmetric grid of toggle buttons marking which pairs of media exclude each other. On load, the
 * WorkLoad's values are copied into the spinners and buttons with the spinner handlers detached,
 * then rows and columns are hidden for media that have no current media server. Afterwards each
 * spinner or button handler writes straight back into the WorkLoad, keeps the pair exclusion equal
 * on both media, recomputes which buttons are enabled and which icon each shows, and marks the
 * WorkLoad dirty. Setting a medium's maximum to zero clears every exclusion involving that medium.
 */
using Csla;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla.Core;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Lookup;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;
using YourSiteExplorer.ObjectModel;
using Syncfusion.Windows.Forms;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Derives from DataPageBase, from which it uses DataSource, AddBoundControl, LoadState, the
    /// hookEvents/unhookEvents pair and the header and content panels filled in
    /// InitializeComponent.
    /// </summary>
    public class WorkLoadPage : DataPageBase
    {
        /// <summary>
        /// Gives each medium a fixed position from 0 to 4. That position indexes mediaEnabled, both
        /// dimensions of mButtonMatrix, mControlMatrix and mTableColumns, and the constructor's
        /// arrays are written in the same order, so reordering or inserting a member must be
        /// mirrored there. ControlMediaTypeColumnRowVisibility walks Enum.GetValues, which returns
        /// members sorted by value, so the values must stay contiguous from 0 to match the array
        /// indices.
        /// </summary>
        private enum MediaIndex
        {
            Voice=0,
            Chat=1,
            Email=2,
            OpenMedia=3,
            Sms=4
        }
        /// <summary>
        /// Holds the five diagonal buttons that pair a medium with itself. They get no Click
        /// handler, and ControlMediaTypeColumnRowVisibility disables them on every load.
        /// </summary>
        readonly IEnumerable<Control> mSelfButtons;
        /// <summary>
        /// Holds the column styles of tableLayoutPanel1, one per MediaIndex. Their SizeType is
        /// switched to collapse or restore a whole medium column.
        /// </summary>
        readonly List<ColumnStyle> mTableColumns;
        /// <summary>
        /// Indexed [row][column] by MediaIndex: the button at [r][c] sits on medium r's row and
        /// shows whether r excludes c, and [c][r] is its mirror for the same pair. The index order
        /// follows MediaIndex, not the grid, where SMS sits in the column before open media.
        /// </summary>
        readonly Control[][] mButtonMatrix;
        /// <summary>
        /// Holds the row label and max-contacts spinner for each MediaIndex, which are shown or
        /// hidden together with their row.
        /// </summary>
        readonly Control[][] mControlMatrix;

        /// <summary>
        /// Designer container owned by this page; notifyIcon1 is created with it, and Dispose
        /// releases it.
        /// </summary>
        private IContainer components;
        private Label labelName;
        private TextBox textBoxName;
        private Label labelMediatypeName;
        private Label labelMaxConnection;
        private Label labelDisallowedMediaType;
        private TableLayoutPanel tableLayoutPanel1;
        private Label labelMediaTypeVoice;
        private Label labelMediaTypeChat;
        private Label labelMediaTypeEmail;
        private Label labelMediaTypeOpenMedia;
        private Label labelMediaTypeSMS;
        private ButtonAdv buttonDisallowedMediaTypeVoiceRowVoice;
        private ButtonAdv buttonDisallowedMediaTypeEmailRowVoice;
        private ButtonAdv buttonDisallowedMediaTypeChatRowVoice;
        private ButtonAdv buttonDisallowedMediaTypeOpenMediaRowVoice;
        private ButtonAdv buttonDisallowedMediaTypeSMSRowVoice;
        private ButtonAdv buttonDisallowedMediaTypeEmailRowChat;
        private ButtonAdv buttonDisallowedMediaTypeEmailRowEmail;
        private ButtonAdv buttonDisallowedMediaTypeEmailRowOpenMedia;
        private ButtonAdv buttonDisallowedMediaTypeEmailRowSMS;
        private CheckBox checkBoxApplyRuleToOutgoingVoiceCall;
        private ButtonAdv buttonDisallowedMediaTypeVoiceRowChat;
        private ButtonAdv buttonDisallowedMediaTypeChatRowChat;
        private ButtonAdv buttonDisallowedMediaTypeOpenMediaRowChat;
        private ButtonAdv buttonDisallowedMediaTypeSMSRowChat;
        private ButtonAdv buttonDisallowedMediaTypeVoiceRowEmail;
        private ButtonAdv buttonDisallowedMediaTypeChatRowEmail;
        private ButtonAdv buttonDisallowedMediaTypeOpenMediaRowEmail;
        private ButtonAdv buttonDisallowedMediaTypeSMSRowEmail;
        private ButtonAdv buttonDisallowedMediaTypeVoiceRowOpenMedia;
        private ButtonAdv buttonDisallowedMediaTypeChatRowOpenMedia;
        private ButtonAdv buttonDisallowedMediaTypeOpenMediaRowOpenMedia;
        private ButtonAdv buttonDisallowedMediaTypeSMSRowOpenMedia;
        private ButtonAdv buttonDisallowedMediaTypeChatRowSMS;
        private ButtonAdv buttonDisallowedMediaTypeVoiceRowSMS;
        private ButtonAdv buttonDisallowedMediaTypeOpenMediaRowSMS;
        private ButtonAdv buttonDisallowedMediaTypeSMSRowSMS;
        private NotifyIcon notifyIcon1;
        private HelpProvider helpProvider1;
        private NumericUpDown numericUpDownMaxVoiceConnection;
        private NumericUpDown numericUpDownMaxChatConnection;
        private NumericUpDown numericUpDownMaxEmailConnection;
        private NumericUpDown numericUpDownMaxOpenMediaConnection;
        private NumericUpDown numericUpDownMaxSMSConnection;

        /// <summary>
        /// InitializeComponent must run first, because the lists below capture the control fields
        /// it creates and would otherwise hold nulls.
        /// </summary>
        public WorkLoadPage()
        {
            InitializeComponent();

            // These buttons are the ones where the row and column medium are the same, i.e. the
            // diagonal of mButtonMatrix.
            mSelfButtons = new List<Control>
            {
                buttonDisallowedMediaTypeVoiceRowVoice,
                buttonDisallowedMediaTypeChatRowChat,
                buttonDisallowedMediaTypeEmailRowEmail,
                buttonDisallowedMediaTypeOpenMediaRowOpenMedia,
                buttonDisallowedMediaTypeSMSRowSMS
            };
            // Rows name the medium owning the flag and columns the medium excluded; for example
            // mButtonMatrix[1][2] is the chat-row email button, which reflects
            // ChatWorkLoadMediaType.IsExcludedForEmail.
            mButtonMatrix = new[]
            {
                new Control[]{buttonDisallowedMediaTypeVoiceRowVoice,buttonDisallowedMediaTypeVoiceRowChat,buttonDisallowedMediaTypeVoiceRowEmail,buttonDisallowedMediaTypeVoiceRowOpenMedia,buttonDisallowedMediaTypeVoiceRowSMS},
                new Control[]{buttonDisallowedMediaTypeChatRowVoice,buttonDisallowedMediaTypeChatRowChat,buttonDisallowedMediaTypeChatRowEmail,buttonDisallowedMediaTypeChatRowOpenMedia,buttonDisallowedMediaTypeChatRowSMS},
                new Control[]{buttonDisallowedMediaTypeEmailRowVoice,buttonDisallowedMediaTypeEmailRowChat,buttonDisallowedMediaTypeEmailRowEmail,buttonDisallowedMediaTypeEmailRowOpenMedia,buttonDisallowedMediaTypeEmailRowSMS},
                new Control[]{buttonDisallowedMediaTypeOpenMediaRowVoice,buttonDisallowedMediaTypeOpenMediaRowChat,buttonDisallowedMediaTypeOpenMediaRowEmail,buttonDisallowedMediaTypeOpenMediaRowOpenMedia,buttonDisallowedMediaTypeOpenMediaRowSMS},
                new Control[]{buttonDisallowedMediaTypeSMSRowVoice,buttonDisallowedMediaTypeSMSRowChat,buttonDisallowedMediaTypeSMSRowEmail,buttonDisallowedMediaTypeSMSRowOpenMedia,buttonDisallowedMediaTypeSMSRowSMS}
            };
            // Each row pairs a medium's name label with its spinner, in MediaIndex order, so a
            // medium's row can be hidden as a unit.
            mControlMatrix = new[]
            {
                new Control[]{labelMediaTypeVoice,numericUpDownMaxVoiceConnection},
                new Control[]{labelMediaTypeChat,numericUpDownMaxChatConnection},
                new Control[]{labelMediaTypeEmail,numericUpDownMaxEmailConnection},
                new Control[]{labelMediaTypeOpenMedia,numericUpDownMaxOpenMediaConnection},
                new Control[]{labelMediaTypeSMS,numericUpDownMaxSMSConnection}
            };
            // Must come after mButtonMatrix is assigned, because GetControlFor reads
            // mButtonMatrix[0]; swapping the two assignments would throw NullReferenceException
            // here.
            mTableColumns = new List<ColumnStyle>
            {
                GetControlFor(MediaIndex.Voice),
                GetControlFor(MediaIndex.Chat),
                GetControlFor(MediaIndex.Email),
                GetControlFor(MediaIndex.OpenMedia),
                GetControlFor(MediaIndex.Sms)
            };
        }

        /// <summary>
        /// Typed view of the base data source. The as-cast yields null when the base holds anything
        /// but a WorkLoad, and every method below dereferences it unchecked, so a WorkLoad must be
        /// in place before LoadState or any handler runs.
        /// </summary>
        public WorkLoad DataSource
        {
            get { return base.DataSource as WorkLoad; }
        }

        /// <summary>
        /// Only the name and the outgoing-voice flag go through AddBoundControl. The spinners and
        /// exclusion buttons have no binding and are filled by AssignValuesToControlsOnLoad after
        /// base.LoadState returns. Visibility is adjusted last, once every control holds its value.
        /// </summary>
        public override void LoadState()
        {
            BindingSuspended = true;
            AddBoundControl(new BindingInfo(textBoxName, WorkLoad.Properties.Name));
            AddBoundControl(new BindingInfo(checkBoxApplyRuleToOutgoingVoiceCall, WorkLoad.Properties.ApplyRuleToOutgoingVoiceCall));
            base.LoadState();
            AssignValuesToControlsOnLoad();
            // A default WorkLoad keeps its name read-only; the text box still shows the bound
            // name, only editing is blocked.
            textBoxName.Enabled = !DataSource.IsDefault;
            // Runs on every load, so the visible rows and columns follow the media servers present
            // when the page is loaded, not when it was constructed.
            ControlMediaTypeColumnRowVisibility();
        }

        /// <summary>
        /// Attaches one ValueChanged handler per spinner. Adding a handler that is already attached
        /// makes it run twice per change, while removing one that is not attached does nothing, so
        /// calls here must stay balanced with UnHookValueChangedEvents_NumericUpDownMax.
        /// </summary>
        private void HookValueChangedEvents_NumericUpDownMax()
        {
            numericUpDownMaxVoiceConnection.ValueChanged += OnNumericUpDownVoiceMaxConnectionValueChanged;            
            numericUpDownMaxChatConnection.ValueChanged += OnNumericUpDownChatMaxConnection_ValueChanged;
            numericUpDownMaxEmailConnection.ValueChanged += OnNumericUpDownEmailMaxConnectionValueChanged;
            numericUpDownMaxOpenMediaConnection.ValueChanged += OnNumericUpDownOpenMediaMaxConnectionValueChanged;
            // The SMS handler keeps its SelectedIndexChanged name but listens to ValueChanged like
            // the other four.
            numericUpDownMaxSMSConnection.ValueChanged += OnNumericUpDownSmsMaxConnectionSelectedIndexChanged;
        }

        /// <summary>
        /// Wires the base handlers first, then the spinners, then the twenty off-diagonal exclusion
        /// buttons (four per row). The five diagonal buttons stay unwired, and unhookEvents must
        /// remove exactly the same set.
        /// </summary>
        protected override void hookEvents()
        {
            base.hookEvents();

            HookValueChangedEvents_NumericUpDownMax();
            
            // Both buttons of each mirror pair get their own handler, for example VoiceRowChat
            // here and ChatRowVoice below, so a click on either side updates the pair.
            buttonDisallowedMediaTypeVoiceRowChat.Click += OnButtonDisallowedMediaTypeVoiceRowChatClicked;
            buttonDisallowedMediaTypeVoiceRowEmail.Click += OnButtonDisallowedMediaTypeVoiceRowEmailClicked;
            buttonDisallowedMediaTypeVoiceRowOpenMedia.Click += OnButtonDisallowedMediaTypeVoiceRowOpenMediaClicked;
            buttonDisallowedMediaTypeVoiceRowSMS.Click += OnButtonDisallowedMediaTypeVoiceRowSMSClicked;

            buttonDisallowedMediaTypeChatRowVoice.Click += OnButtonDisallowedMediaTypeChatRowVoiceClicked;
            buttonDisallowedMediaTypeChatRowEmail.Click += OnButtonDisallowedMediaTypeChatRowEmailClicked;
            buttonDisallowedMediaTypeChatRowOpenMedia.Click += OnButtonDisallowedMediaTypeChatRowOpenMediaClicked;
            buttonDisallowedMediaTypeChatRowSMS.Click += OnButtonDisallowedMediaTypeChatRowSMSClicked;

            buttonDisallowedMediaTypeEmailRowVoice.Click += OnButtonDisallowedMediaTypeEmailRowVoiceClicked;
            buttonDisallowedMediaTypeEmailRowChat.Click += OnButtonDisallowedMediaTypeEmailRowChatClicked;
            buttonDisallowedMediaTypeEmailRowOpenMedia.Click += OnButtonDisallowedMediaTypeEmailRowOpenMediaClicked;
            buttonDisallowedMediaTypeEmailRowSMS.Click += OnButtonDisallowedMediaTypeEmailRowSMSClicked;

            buttonDisallowedMediaTypeOpenMediaRowVoice.Click += OnButtonDisallowedMediaTypeOpenMediaRowVoiceClicked;
            buttonDisallowedMediaTypeOpenMediaRowChat.Click += OnButtonDisallowedMediaTypeOpenMediaRowChatClicked;
            buttonDisallowedMediaTypeOpenMediaRowEmail.Click += OnButtonDisallowedMediaTypeOpenMediaRowEmailClicked;
            buttonDisallowedMediaTypeOpenMediaRowSMS.Click += OnButtonDisallowedMediaTypeOpenMediaRowSMSClicked;

            buttonDisallowedMediaTypeSMSRowVoice.Click += OnButtonDisallowedMediaTypeSMSRowVoiceClicked;
            buttonDisallowedMediaTypeSMSRowChat.Click += OnButtonDisallowedMediaTypeSMSRowChatClicked;
            buttonDisallowedMediaTypeSMSRowEmail.Click += OnButtonDisallowedMediaTypeSMSRowEmailClicked;
            buttonDisallowedMediaTypeSMSRowOpenMedia.Click += OnButtonDisallowedMediaTypeSMSRowOpenMediaClicked;

        }

        /// <summary>
        /// Also used by AssignValuesToControlsOnLoad to silence the spinners while their values are
        /// set from the WorkLoad.
        /// </summary>
        private void UnHookValueChangedEvents_NumericUpDownMax()
        {
            numericUpDownMaxVoiceConnection.ValueChanged -= OnNumericUpDownVoiceMaxConnectionValueChanged;            
            numericUpDownMaxChatConnection.ValueChanged -= OnNumericUpDownChatMaxConnection_ValueChanged;
            numericUpDownMaxEmailConnection.ValueChanged -= OnNumericUpDownEmailMaxConnectionValueChanged;
            numericUpDownMaxOpenMediaConnection.ValueChanged -= OnNumericUpDownOpenMediaMaxConnectionValueChanged;
            numericUpDownMaxSMSConnection.ValueChanged -= OnNumericUpDownSmsMaxConnectionSelectedIndexChanged;
        }

        /// <summary>
        /// Removes every handler that hookEvents added, in the same grouping. Once it has run, no
        /// spinner or exclusion button writes into DataSource.
        /// </summary>
        protected override void unhookEvents()
        {
            base.unhookEvents();

            UnHookValueChangedEvents_NumericUpDownMax();
            
            buttonDisallowedMediaTypeVoiceRowChat.Click -= OnButtonDisallowedMediaTypeVoiceRowChatClicked;
            buttonDisallowedMediaTypeVoiceRowEmail.Click -= OnButtonDisallowedMediaTypeVoiceRowEmailClicked;
            buttonDisallowedMediaTypeVoiceRowOpenMedia.Click -= OnButtonDisallowedMediaTypeVoiceRowOpenMediaClicked;
            buttonDisallowedMediaTypeVoiceRowSMS.Click -= OnButtonDisallowedMediaTypeVoiceRowSMSClicked;

            buttonDisallowedMediaTypeChatRowVoice.Click -= OnButtonDisallowedMediaTypeChatRowVoiceClicked;
            buttonDisallowedMediaTypeChatRowEmail.Click -= OnButtonDisallowedMediaTypeChatRowEmailClicked;
            buttonDisallowedMediaTypeChatRowOpenMedia.Click -= OnButtonDisallowedMediaTypeChatRowOpenMediaClicked;
            buttonDisallowedMediaTypeChatRowSMS.Click -= OnButtonDisallowedMediaTypeChatRowSMSClicked;

            buttonDisallowedMediaTypeEmailRowVoice.Click -= OnButtonDisallowedMediaTypeEmailRowVoiceClicked;
            buttonDisallowedMediaTypeEmailRowChat.Click -= OnButtonDisallowedMediaTypeEmailRowChatClicked;
            buttonDisallowedMediaTypeEmailRowOpenMedia.Click -= OnButtonDisallowedMediaTypeEmailRowOpenMediaClicked;
            buttonDisallowedMediaTypeEmailRowSMS.Click -= OnButtonDisallowedMediaTypeEmailRowSMSClicked;

            buttonDisallowedMediaTypeOpenMediaRowVoice.Click -= OnButtonDisallowedMediaTypeOpenMediaRowVoiceClicked;
            buttonDisallowedMediaTypeOpenMediaRowChat.Click -= OnButtonDisallowedMediaTypeOpenMediaRowChatClicked;
            buttonDisallowedMediaTypeOpenMediaRowEmail.Click -= OnButtonDisallowedMediaTypeOpenMediaRowEmailClicked;
            buttonDisallowedMediaTypeOpenMediaRowSMS.Click -= OnButtonDisallowedMediaTypeOpenMediaRowSMSClicked;

            buttonDisallowedMediaTypeSMSRowVoice.Click -= OnButtonDisallowedMediaTypeSMSRowVoiceClicked;
            buttonDisallowedMediaTypeSMSRowChat.Click -= OnButtonDisallowedMediaTypeSMSRowChatClicked;
            buttonDisallowedMediaTypeSMSRowEmail.Click -= OnButtonDisallowedMediaTypeSMSRowEmailClicked;
            buttonDisallowedMediaTypeSMSRowOpenMedia.Click -= OnButtonDisallowedMediaTypeSMSRowOpenMediaClicked;
        }

        
        /// <summary>
        /// Hides the rows, columns and buttons of media that have no non-historical media server of
        /// a matching type. Worked example: with only voice and email servers, mediaEnabled is
        /// [true,false,true,false,false]. The chat, open media and SMS rows lose their label and
        /// spinner, button [0][2] (voice excludes email) stays visible, [0][1] is hidden, and the
        /// chat column switches to SizeType.Absolute.
        /// </summary>
        private void ControlMediaTypeColumnRowVisibility()
        {
            // ToList takes one snapshot, so the five Any checks below scan the same list rather
            // than enumerating the source five times.
            List<MediaServerBase> mediaType = LookUpManager.MediaServerNonHistoricalOnly.ToList();
            // Built in MediaIndex order so that mediaEnabled[i] lines up with the matrices. Voice
            // is true when a server's type is any member of VoiceNodeTypes, while every other
            // medium matches a single NodeTypes value. An empty server list makes all five false
            // and hides every media row and button.
            List<bool> mediaEnabled = new List<bool>
            {
                mediaType.Any(value=>MediaServerCollection.VoiceNodeTypes.Contains(value.MediaServerType)),
                mediaType.Any(nt=> nt.MediaServerType == NodeTypes.ChatServer),
                mediaType.Any(value=>value.MediaServerType==NodeTypes.EmailServer),
                mediaType.Any(value=>value.MediaServerType==NodeTypes.OpenMediaServer),
                mediaType.Any(value=>value.MediaServerType == NodeTypes.SMSServer)                
            };
            // Diagonal buttons would mean a medium excluding itself, which no handler records, so
            // they stay disabled even when visible.
            mSelfButtons.ForEach(control => control.Enabled = false);

            foreach(int rowIndex in Enum.GetValues(typeof(MediaIndex)).Cast<int>())
            {
                // The outer index is the row medium and the inner index is the column medium; both
                // run 0 to 4.
                bool outerMediaEnabled = mediaEnabled[rowIndex];

                // A hidden spinner keeps its value and raises no event, so a medium without a
                // server keeps its stored MaxContacts.
                mControlMatrix[rowIndex].ForEach(control => control.Visible = outerMediaEnabled);

                foreach (int columnIndex in Enum.GetValues(typeof(MediaIndex)).Cast<int>())
                {
                    bool innerMediaEnabled = mediaEnabled[columnIndex];
                    // A button shows only when both its row and column media have servers; for
                    // example the SMS-row chat button needs both an SMS and a chat server.
                    mButtonMatrix[rowIndex][columnIndex].Visible = outerMediaEnabled && innerMediaEnabled;
                }
                // Indexed by rowIndex but holding column styles, so a medium's column collapses
                // together with its row. AutoSize lets the visible buttons set the width, while
                // Absolute uses the fixed width already stored on that ColumnStyle.
                mTableColumns[rowIndex].SizeType = outerMediaEnabled ? SizeType.AutoSize : SizeType.Absolute;
            }
        }

        /// <summary>
        /// Copies the WorkLoad's five MaxContacts values and twenty exclusion flags into the
        /// controls, then derives enabled states and icons. The spinners are set with their
        /// handlers detached, because each handler writes MaxContacts back and marks the WorkLoad
        /// dirty. For zero, a handler also clears every exclusion of that medium, which would wipe
        /// loaded flags and dirty an unchanged record.
        /// </summary>
        private void AssignValuesToControlsOnLoad()
        {
            UnHookValueChangedEvents_NumericUpDownMax();

            // The NumericUpDown Value setter throws ArgumentOutOfRangeException outside
            // Minimum..Maximum. The maxima set in InitializeComponent are 1 for voice, 10 for chat
            // and open media, 20 for email and 30 for SMS, so stored MaxContacts must fall within
            // those ranges.
            numericUpDownMaxVoiceConnection.Value = DataSource.VoiceWorkLoadMediaType.MaxContacts;
            numericUpDownMaxChatConnection.Value = DataSource.ChatWorkLoadMediaType.MaxContacts;
            numericUpDownMaxEmailConnection.Value = DataSource.EmailWorkLoadMediaType.MaxContacts;
            numericUpDownMaxOpenMediaConnection.Value = DataSource.OpenMediaWorkLoadMediaType.MaxContacts;
            numericUpDownMaxSMSConnection.Value= DataSource.SMSWorkLoadMediaType.MaxContacts;

            // Only the spinners were detached. The exclusion handlers listen to Click, and the
            // State assignments below set the buttons directly.
            HookValueChangedEvents_NumericUpDownMax();
            
            // Pressed means the row medium excludes the column medium. Each button of a mirror
            // pair is read from its own flag; for example VoiceRowChat uses
            // Voice.IsExcludedForChat and ChatRowVoice uses Chat.IsExcludedForVoice.
            buttonDisallowedMediaTypeVoiceRowChat.State = DataSource.VoiceWorkLoadMediaType.IsExcludedForChat ? ButtonAdvState.Pressed : ButtonAdvState.Normal;
            buttonDisallowedMediaTypeVoiceRowEmail.State = DataSource.VoiceWorkLoadMediaType.IsExcludedForEmail ? ButtonAdvState.Pressed : ButtonAdvState.Normal;            
            buttonDisallowedMediaTypeVoiceRowOpenMedia.State = DataSource.VoiceWorkLoadMediaType.IsExcludedForOpenMedia ? ButtonAdvState.Pressed : ButtonAdvState.Normal;            
            buttonDisallowedMediaTypeVoiceRowSMS.State = DataSource.VoiceWorkLoadMediaType.IsExcludedForSMS ? ButtonAdvState.Pressed : ButtonAdvState.Normal;
            
            buttonDisallowedMediaTypeChatRowVoice.State = DataSource.ChatWorkLoadMediaType.IsExcludedForVoice ? ButtonAdvState.Pressed : ButtonAdvState.Normal;
            buttonDisallowedMediaTypeChatRowEmail.State = DataSource.ChatWorkLoadMediaType.IsExcludedForEmail ? ButtonAdvState.Pressed : ButtonAdvState.Normal;            
            buttonDisallowedMediaTypeChatRowOpenMedia.State = DataSource.ChatWorkLoadMediaType.IsExcludedForOpenMedia ? ButtonAdvState.Pressed : ButtonAdvState.Normal;            
            buttonDisallowedMediaTypeChatRowSMS.State = DataSource.ChatWorkLoadMediaType.IsExcludedForSMS ? ButtonAdvState.Pressed : ButtonAdvState.Normal;
            
            buttonDisallowedMediaTypeEmailRowChat.State = DataSource.EmailWorkLoadMediaType.IsExcludedForChat ? ButtonAdvState.Pressed : ButtonAdvState.Normal;
            buttonDisallowedMediaTypeEmailRowVoice.State = DataSource.EmailWorkLoadMediaType.IsExcludedForVoice ? ButtonAdvState.Pressed : ButtonAdvState.Normal;            
            buttonDisallowedMediaTypeEmailRowOpenMedia.State = DataSource.EmailWorkLoadMediaType.IsExcludedForOpenMedia ? ButtonAdvState.Pressed : ButtonAdvState.Normal;            
            buttonDisallowedMediaTypeEmailRowSMS.State = DataSource.EmailWorkLoadMediaType.IsExcludedForSMS ? ButtonAdvState.Pressed : ButtonAdvState.Normal;

            buttonDisallowedMediaTypeOpenMediaRowChat.State = DataSource.OpenMediaWorkLoadMediaType.IsExcludedForChat ? ButtonAdvState.Pressed : ButtonAdvState.Normal;
            buttonDisallowedMediaTypeOpenMediaRowEmail.State = DataSource.OpenMediaWorkLoadMediaType.IsExcludedForEmail ? ButtonAdvState.Pressed : ButtonAdvState.Normal;            
            buttonDisallowedMediaTypeOpenMediaRowVoice.State = DataSource.OpenMediaWorkLoadMediaType.IsExcludedForVoice ? ButtonAdvState.Pressed : ButtonAdvState.Normal;            
            buttonDisallowedMediaTypeOpenMediaRowSMS.State = DataSource.OpenMediaWorkLoadMediaType.IsExcludedForSMS ? ButtonAdvState.Pressed : ButtonAdvState.Normal;

            buttonDisallowedMediaTypeSMSRowChat.State = DataSource.SMSWorkLoadMediaType.IsExcludedForChat ? ButtonAdvState.Pressed : ButtonAdvState.Normal;
            buttonDisallowedMediaTypeSMSRowEmail.State = DataSource.SMSWorkLoadMediaType.IsExcludedForEmail ? ButtonAdvState.Pressed : ButtonAdvState.Normal;           
            buttonDisallowedMediaTypeSMSRowVoice.State = DataSource.SMSWorkLoadMediaType.IsExcludedForVoice ? ButtonAdvState.Pressed : ButtonAdvState.Normal;           
            buttonDisallowedMediaTypeSMSRowOpenMedia.State = DataSource.SMSWorkLoadMediaType.IsExcludedForOpenMedia ? ButtonAdvState.Pressed : ButtonAdvState.Normal;

            // Must follow the State assignments, since it enables buttons from MaxContacts and
            // then chooses icons from Enabled and the flags.
            EnableButtonBasedOnMaxConnection();
        }

        /// <summary>
        /// Enables the exclusion buttons column by column: every off-diagonal button in medium M's
        /// column is enabled exactly when M's MaxContacts is above zero, so zero or a negative
        /// value disables it. Example: email at 0 and chat at 3 disable VoiceRowEmail,
        /// ChatRowEmail, OpenMediaRowEmail and SMSRowEmail, while EmailRowChat stays enabled
        /// because a button's row medium plays no part. Disabled buttons keep their State; only
        /// their icon changes.
        /// </summary>
        private void EnableButtonBasedOnMaxConnection()
        {
            bool varBoolean = (DataSource.VoiceWorkLoadMediaType.MaxContacts > 0);
            // Buttons named ...RowVoice all sit in the voice column, so voice's maximum gates
            // these four.
            buttonDisallowedMediaTypeChatRowVoice.Enabled = buttonDisallowedMediaTypeEmailRowVoice.Enabled =           
            buttonDisallowedMediaTypeOpenMediaRowVoice.Enabled=buttonDisallowedMediaTypeSMSRowVoice.Enabled=varBoolean;
            
            varBoolean = (DataSource.ChatWorkLoadMediaType.MaxContacts > 0);
            buttonDisallowedMediaTypeVoiceRowChat.Enabled= buttonDisallowedMediaTypeEmailRowChat.Enabled= buttonDisallowedMediaTypeOpenMediaRowChat.Enabled=
            buttonDisallowedMediaTypeSMSRowChat.Enabled= varBoolean;
            
            varBoolean = (DataSource.EmailWorkLoadMediaType.MaxContacts > 0);
            buttonDisallowedMediaTypeVoiceRowEmail.Enabled=buttonDisallowedMediaTypeChatRowEmail.Enabled=buttonDisallowedMediaTypeOpenMediaRowEmail.Enabled=
            buttonDisallowedMediaTypeSMSRowEmail.Enabled = varBoolean;
            
            varBoolean = (DataSource.OpenMediaWorkLoadMediaType.MaxContacts > 0);
            buttonDisallowedMediaTypeVoiceRowOpenMedia.Enabled=buttonDisallowedMediaTypeChatRowOpenMedia.Enabled=buttonDisallowedMediaTypeEmailRowOpenMedia.Enabled=
            buttonDisallowedMediaTypeSMSRowOpenMedia.Enabled = varBoolean;

            varBoolean = (DataSource.SMSWorkLoadMediaType.MaxContacts > 0);
            buttonDisallowedMediaTypeVoiceRowSMS.Enabled= buttonDisallowedMediaTypeChatRowSMS.Enabled= buttonDisallowedMediaTypeEmailRowSMS.Enabled=
            buttonDisallowedMediaTypeOpenMediaRowSMS.Enabled = varBoolean;

            // Icons depend on Enabled, so they are chosen only after all five columns are settled.
            SetImageToButtons();
        }

        /// <summary>
        /// Stores the voice spinner value, re-derives enabled states and icons, and when the value
        /// is zero removes every exclusion involving voice from both sides of the grid, in the
        /// flags and on the buttons. The WorkLoad is marked dirty for any change, zero or not.
        /// </summary>
        private void OnNumericUpDownVoiceMaxConnectionValueChanged(object sender, EventArgs e)
        {
            // Converts the decimal Value through its string form. This parses only while the
            // spinner holds a whole number; a fractional Value would make int.Parse throw
            // FormatException.
            DataSource.VoiceWorkLoadMediaType.MaxContacts = int.Parse(numericUpDownMaxVoiceConnection.Value.ToString());
            EnableButtonBasedOnMaxConnection();
            SetImageToButtons();
            // At this point SetImageToButtons has already run with the voice flags still set. The
            // voice-row buttons, whose enablement depends on the other media, may therefore still
            // show red icons, and the explicit image assignments below put them back to plain.
            if(DataSource.VoiceWorkLoadMediaType.MaxContacts == 0)
            {
                // Both the voice-row button and its mirror are released for each other medium, so
                // neither side stays pressed once voice takes no contacts.
                buttonDisallowedMediaTypeVoiceRowEmail.State = buttonDisallowedMediaTypeEmailRowVoice.State= ButtonAdvState.Normal;
                buttonDisallowedMediaTypeVoiceRowChat.State = buttonDisallowedMediaTypeChatRowVoice.State = ButtonAdvState.Normal;
                buttonDisallowedMediaTypeVoiceRowOpenMedia.State = buttonDisallowedMediaTypeOpenMediaRowVoice.State = ButtonAdvState.Normal;
                buttonDisallowedMediaTypeVoiceRowSMS.State = buttonDisallowedMediaTypeSMSRowVoice.State = ButtonAdvState.Normal;

                buttonDisallowedMediaTypeVoiceRowEmail.Image = Resources.mail32x32;
                buttonDisallowedMediaTypeVoiceRowChat.Image = Resources.message32x32;
                buttonDisallowedMediaTypeVoiceRowOpenMedia.Image = Resources.OpenMedia32x32;
                buttonDisallowedMediaTypeVoiceRowSMS.Image = Resources.pda_write32x32;

                // Clears the voice side of each pair, and RestoreVoiceButtonsOnNonVoiceRows clears
                // the other side. Example: with Voice.IsExcludedForEmail and
                // Email.IsExcludedForVoice both true, setting the voice spinner to 0 leaves both
                // false.
                DataSource.VoiceWorkLoadMediaType.IsExcludedForEmail = false;
                DataSource.VoiceWorkLoadMediaType.IsExcludedForChat = false;
                DataSource.VoiceWorkLoadMediaType.IsExcludedForSMS = false;
                DataSource.VoiceWorkLoadMediaType.IsExcludedForOpenMedia = false;
                RestoreVoiceButtonsOnNonVoiceRows();
            }
            // Runs on every value change, so stepping the spinner away and back still leaves the
            // WorkLoad dirty.
            DataSource.MakeWorkLoadDirty();
        }

        /// <summary>
        /// Resets the voice column: plain headset icons and IsExcludedForVoice cleared on the four
        /// other media. It is called only from the voice handler's zero branch, where these buttons
        /// are already disabled, so the plain icon matches what SetImageToButtons would choose.
        /// </summary>
        private void RestoreVoiceButtonsOnNonVoiceRows()
        {
            buttonDisallowedMediaTypeEmailRowVoice.Image = Resources.headset32x32;
            buttonDisallowedMediaTypeChatRowVoice.Image = Resources.headset32x32;
            buttonDisallowedMediaTypeSMSRowVoice.Image = Resources.headset32x32;
            buttonDisallowedMediaTypeOpenMediaRowVoice.Image = Resources.headset32x32;

            DataSource.EmailWorkLoadMediaType.IsExcludedForVoice = false;
            DataSource.ChatWorkLoadMediaType.IsExcludedForVoice = false;
            DataSource.OpenMediaWorkLoadMediaType.IsExcludedForVoice = false;
            DataSource.SMSWorkLoadMediaType.IsExcludedForVoice = false;
        }

        /// <summary>
        /// Applies the voice handler's sequence to chat: store MaxContacts, refresh enablement and
        /// icons, and on zero release and clear every chat pair on both sides before marking dirty.
        /// Example: chat going from 2 to 0 disables the four buttons in the chat column and leaves
        /// Chat.IsExcludedForEmail and Email.IsExcludedForChat both false.
        /// </summary>
        private void OnNumericUpDownChatMaxConnection_ValueChanged(object sender, EventArgs e)
        {
            DataSource.ChatWorkLoadMediaType.MaxContacts = int.Parse(numericUpDownMaxChatConnection.Value.ToString());
            EnableButtonBasedOnMaxConnection();
            SetImageToButtons();
            if (DataSource.ChatWorkLoadMediaType.MaxContacts == 0)
            {
                buttonDisallowedMediaTypeChatRowEmail.State = buttonDisallowedMediaTypeEmailRowChat.State = ButtonAdvState.Normal;
                buttonDisallowedMediaTypeChatRowVoice.State = buttonDisallowedMediaTypeVoiceRowChat.State = ButtonAdvState.Normal;
                buttonDisallowedMediaTypeChatRowOpenMedia.State = buttonDisallowedMediaTypeOpenMediaRowChat.State = ButtonAdvState.Normal;
                buttonDisallowedMediaTypeChatRowSMS.State = buttonDisallowedMediaTypeSMSRowChat.State = ButtonAdvState.Normal;

                // The chat row's own buttons get plain icons here because they can stay enabled
                // for other media, and SetImageToButtons read the flags before they were cleared.
                buttonDisallowedMediaTypeChatRowEmail.Image = Resources.mail32x32;
                buttonDisallowedMediaTypeChatRowVoice.Image = Resources.headset32x32;
                buttonDisallowedMediaTypeChatRowOpenMedia.Image = Resources.OpenMedia32x32;
                buttonDisallowedMediaTypeChatRowSMS.Image = Resources.pda_write32x32;

                DataSource.ChatWorkLoadMediaType.IsExcludedForEmail = false;
                DataSource.ChatWorkLoadMediaType.IsExcludedForVoice = false;
                DataSource.ChatWorkLoadMediaType.IsExcludedForSMS = false;
                DataSource.ChatWorkLoadMediaType.IsExcludedForOpenMedia = false;
                RestoreChatButtonsOnNonChatRows();
            }            
            DataSource.MakeWorkLoadDirty();
        }

        /// <summary>
        /// Chat-column counterpart of RestoreVoiceButtonsOnNonVoiceRows: sets message icons and
        /// clears IsExcludedForChat on voice, email, open media and SMS.
        /// </summary>
        private void RestoreChatButtonsOnNonChatRows()
        {
            buttonDisallowedMediaTypeEmailRowChat.Image = Resources.message32x32;
            buttonDisallowedMediaTypeVoiceRowChat.Image = Resources.message32x32;
            buttonDisallowedMediaTypeSMSRowChat.Image = Resources.message32x32;
            buttonDisallowedMediaTypeOpenMediaRowChat.Image = Resources.message32x32;
        
            DataSource.EmailWorkLoadMediaType.IsExcludedForChat = false;
            DataSource.VoiceWorkLoadMediaType.IsExcludedForChat = false;
            DataSource.OpenMediaWorkLoadMediaType.IsExcludedForChat = false;
            DataSource.SMSWorkLoadMediaType.IsExcludedForChat = false;
        }

        /// <summary>
        /// Email version of the same sequence. A zero email maximum leaves no email exclusion
        /// pressed or stored, either on the email row or in the email column.
        /// </summary>
        private void OnNumericUpDownEmailMaxConnectionValueChanged(object sender, EventArgs e)
        {
            DataSource.EmailWorkLoadMediaType.MaxContacts = int.Parse(numericUpDownMaxEmailConnection.Value.ToString());
            EnableButtonBasedOnMaxConnection();
            SetImageToButtons();
            if (DataSource.EmailWorkLoadMediaType.MaxContacts == 0)
            {
                buttonDisallowedMediaTypeEmailRowChat.State = buttonDisallowedMediaTypeChatRowEmail.State = ButtonAdvState.Normal;
                buttonDisallowedMediaTypeEmailRowVoice.State = buttonDisallowedMediaTypeVoiceRowEmail.State = ButtonAdvState.Normal;
                buttonDisallowedMediaTypeEmailRowOpenMedia.State = buttonDisallowedMediaTypeOpenMediaRowEmail.State = ButtonAdvState.Normal;
                buttonDisallowedMediaTypeEmailRowSMS.State = buttonDisallowedMediaTypeSMSRowEmail.State = ButtonAdvState.Normal;

                buttonDisallowedMediaTypeEmailRowChat.Image = Resources.message32x32;
                buttonDisallowedMediaTypeEmailRowVoice.Image = Resources.headset32x32;
                buttonDisallowedMediaTypeEmailRowOpenMedia.Image = Resources.OpenMedia32x32;
                buttonDisallowedMediaTypeEmailRowSMS.Image = Resources.pda_write32x32;

                DataSource.EmailWorkLoadMediaType.IsExcludedForChat = false;
                DataSource.EmailWorkLoadMediaType.IsExcludedForVoice = false;
                DataSource.EmailWorkLoadMediaType.IsExcludedForSMS = false;
                DataSource.EmailWorkLoadMediaType.IsExcludedForOpenMedia = false;
                RestoreEmailButtonsOnNonEmailRows();
            }
            DataSource.MakeWorkLoadDirty();
        }

        /// <summary>
        /// Email-column reset: sets mail icons and clears IsExcludedForEmail for chat, voice, open
        /// media and SMS.
        /// </summary>
        private void RestoreEmailButtonsOnNonEmailRows()
        {
            buttonDisallowedMediaTypeChatRowEmail.Image = Resources.mail32x32;
            buttonDisallowedMediaTypeVoiceRowEmail.Image = Resources.mail32x32;
            buttonDisallowedMediaTypeSMSRowEmail.Image = Resources.mail32x32;
            buttonDisallowedMediaTypeOpenMediaRowEmail.Image = Resources.mail32x32;

            DataSource.ChatWorkLoadMediaType.IsExcludedForEmail = false;
            DataSource.VoiceWorkLoadMediaType.IsExcludedForEmail = false;
            DataSource.OpenMediaWorkLoadMediaType.IsExcludedForEmail = false;
            DataSource.SMSWorkLoadMediaType.IsExcludedForEmail = false;
        }

        /// <summary>
        /// Open media version of the same sequence; its spinner allows 0 to 10 contacts.
        /// </summary>
        private void OnNumericUpDownOpenMediaMaxConnectionValueChanged(object sender, EventArgs e)
        {
            DataSource.OpenMediaWorkLoadMediaType.MaxContacts = int.Parse(numericUpDownMaxOpenMediaConnection.Value.ToString());
            EnableButtonBasedOnMaxConnection();
            SetImageToButtons();
            // Zero branch for open media: all eight buttons of the open media row and column are
            // released and every open media pair is cleared on both sides.
            if (DataSource.OpenMediaWorkLoadMediaType.MaxContacts == 0)
            {
                buttonDisallowedMediaTypeOpenMediaRowEmail.State = buttonDisallowedMediaTypeEmailRowOpenMedia.State = ButtonAdvState.Normal;
                buttonDisallowedMediaTypeOpenMediaRowVoice.State = buttonDisallowedMediaTypeVoiceRowOpenMedia.State = ButtonAdvState.Normal;
                buttonDisallowedMediaTypeOpenMediaRowChat.State = buttonDisallowedMediaTypeChatRowOpenMedia.State = ButtonAdvState.Normal;
                buttonDisallowedMediaTypeOpenMediaRowSMS.State = buttonDisallowedMediaTypeSMSRowOpenMedia.State = ButtonAdvState.Normal;

                buttonDisallowedMediaTypeOpenMediaRowEmail.Image = Resources.mail32x32;
                buttonDisallowedMediaTypeOpenMediaRowVoice.Image = Resources.headset32x32;
                buttonDisallowedMediaTypeOpenMediaRowChat.Image = Resources.message32x32;
                buttonDisallowedMediaTypeOpenMediaRowSMS.Image = Resources.pda_write32x32;

                DataSource.OpenMediaWorkLoadMediaType.IsExcludedForEmail = false;
                DataSource.OpenMediaWorkLoadMediaType.IsExcludedForVoice = false;
                DataSource.OpenMediaWorkLoadMediaType.IsExcludedForSMS = false;
                DataSource.OpenMediaWorkLoadMediaType.IsExcludedForChat = false;
                RestoreOpenMediaButtonsOnNonOpenMediaRows();
            }
            DataSource.MakeWorkLoadDirty();
        }

        /// <summary>
        /// Open media column reset: sets OpenMedia icons and clears IsExcludedForOpenMedia for
        /// chat, voice, email and SMS.
        /// </summary>
        private void RestoreOpenMediaButtonsOnNonOpenMediaRows()
        {
            buttonDisallowedMediaTypeChatRowOpenMedia.Image = Resources.OpenMedia32x32;
            buttonDisallowedMediaTypeVoiceRowOpenMedia.Image = Resources.OpenMedia32x32;
            buttonDisallowedMediaTypeSMSRowOpenMedia.Image = Resources.OpenMedia32x32;
            buttonDisallowedMediaTypeEmailRowOpenMedia.Image = Resources.OpenMedia32x32;
            
            DataSource.ChatWorkLoadMediaType.IsExcludedForOpenMedia = false;
            DataSource.VoiceWorkLoadMediaType.IsExcludedForOpenMedia = false;
            DataSource.EmailWorkLoadMediaType.IsExcludedForOpenMedia = false;
            DataSource.SMSWorkLoadMediaType.IsExcludedForOpenMedia = false;
        }

        /// <summary>
        /// SMS version of the same sequence; its spinner allows 0 to 30 contacts.
        /// </summary>
        private void OnNumericUpDownSmsMaxConnectionSelectedIndexChanged(object sender, EventArgs e)
        {
            DataSource.SMSWorkLoadMediaType.MaxContacts = int.Parse(numericUpDownMaxSMSConnection.Value.ToString());
            EnableButtonBasedOnMaxConnection();
            SetImageToButtons();
            // Zero branch for SMS releases both sides of every SMS pair; for example SMSRowEmail
            // and EmailRowSMS both return to Normal.
            if (DataSource.SMSWorkLoadMediaType.MaxContacts == 0)
            {
                buttonDisallowedMediaTypeSMSRowEmail.State = buttonDisallowedMediaTypeEmailRowSMS.State = ButtonAdvState.Normal;
                buttonDisallowedMediaTypeSMSRowVoice.State = buttonDisallowedMediaTypeVoiceRowSMS.State =  ButtonAdvState.Normal;
                buttonDisallowedMediaTypeSMSRowChat.State = buttonDisallowedMediaTypeChatRowSMS.State = ButtonAdvState.Normal;
                buttonDisallowedMediaTypeSMSRowOpenMedia.State = buttonDisallowedMediaTypeOpenMediaRowSMS.State = ButtonAdvState.Normal;

                buttonDisallowedMediaTypeSMSRowEmail.Image = Resources.mail32x32;
                buttonDisallowedMediaTypeSMSRowVoice.Image = Resources.headset32x32;
                buttonDisallowedMediaTypeSMSRowChat.Image = Resources.message32x32;
                buttonDisallowedMediaTypeSMSRowOpenMedia.Image = Resources.OpenMedia32x32;

                DataSource.SMSWorkLoadMediaType.IsExcludedForEmail = false;
                DataSource.SMSWorkLoadMediaType.IsExcludedForVoice = false;
                DataSource.SMSWorkLoadMediaType.IsExcludedForOpenMedia = false;
                DataSource.SMSWorkLoadMediaType.IsExcludedForChat = false;
                RestoreSMSButtonsOnNonSMSRows();
            }
            DataSource.MakeWorkLoadDirty();
        }

        /// <summary>
        /// SMS column reset: sets pda_write icons and clears IsExcludedForSMS for email, voice,
        /// open media and chat.
        /// </summary>
        private void RestoreSMSButtonsOnNonSMSRows()
        {
            buttonDisallowedMediaTypeEmailRowSMS.Image = Resources.pda_write32x32;
            buttonDisallowedMediaTypeVoiceRowSMS.Image = Resources.pda_write32x32;
            buttonDisallowedMediaTypeOpenMediaRowSMS.Image = Resources.pda_write32x32;
            buttonDisallowedMediaTypeChatRowSMS.Image = Resources.pda_write32x32;

            DataSource.EmailWorkLoadMediaType.IsExcludedForSMS = false;
            DataSource.VoiceWorkLoadMediaType.IsExcludedForSMS = false;
            DataSource.ChatWorkLoadMediaType.IsExcludedForSMS = false;
            DataSource.OpenMediaWorkLoadMediaType.IsExcludedForSMS = false;
        }

        /// <summary>
        /// Each click handler turns the clicked button's State into the row medium's flag for the
        /// column medium, copies it into the mirror flag and mirror button, marks the WorkLoad
        /// dirty and refreshes icons. This keeps X.IsExcludedForY equal to Y.IsExcludedForX.
        /// Example: pressing VoiceRowChat sets Voice.IsExcludedForChat and Chat.IsExcludedForVoice
        /// to true and shows ChatRowVoice pressed, with both icons red while both columns are
        /// enabled.
        /// </summary>
        private void OnButtonDisallowedMediaTypeVoiceRowChatClicked(object sender, EventArgs e)
        {
            // The State seen at Click time is taken as the choice; PushButton is set true for
            // these buttons in InitializeComponent, which makes them toggle buttons.
            DataSource.VoiceWorkLoadMediaType.IsExcludedForChat = 
                buttonDisallowedMediaTypeVoiceRowChat.State == ButtonAdvState.Pressed;
            DataSource.ChatWorkLoadMediaType.IsExcludedForVoice = DataSource.VoiceWorkLoadMediaType.IsExcludedForChat;
            // The mirror button's State is copied rather than toggled, so it always ends equal to
            // the clicked button.
            buttonDisallowedMediaTypeChatRowVoice.State = buttonDisallowedMediaTypeVoiceRowChat.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }
        private void OnButtonDisallowedMediaTypeVoiceRowEmailClicked(object sender, EventArgs e)
        {
            DataSource.VoiceWorkLoadMediaType.IsExcludedForEmail =              
                buttonDisallowedMediaTypeVoiceRowEmail.State == ButtonAdvState.Pressed;
            DataSource.EmailWorkLoadMediaType.IsExcludedForVoice = DataSource.VoiceWorkLoadMediaType.IsExcludedForEmail;
            buttonDisallowedMediaTypeEmailRowVoice.State = buttonDisallowedMediaTypeVoiceRowEmail.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }
        private void OnButtonDisallowedMediaTypeVoiceRowOpenMediaClicked(object sender, EventArgs e)
        {
            DataSource.VoiceWorkLoadMediaType.IsExcludedForOpenMedia =
                buttonDisallowedMediaTypeVoiceRowOpenMedia.State == ButtonAdvState.Pressed;
            DataSource.OpenMediaWorkLoadMediaType.IsExcludedForVoice =
                                    DataSource.VoiceWorkLoadMediaType.IsExcludedForOpenMedia;
            buttonDisallowedMediaTypeOpenMediaRowVoice.State = buttonDisallowedMediaTypeVoiceRowOpenMedia.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }
        private void OnButtonDisallowedMediaTypeVoiceRowSMSClicked(object sender, EventArgs e)
        {
            DataSource.VoiceWorkLoadMediaType.IsExcludedForSMS =                
                buttonDisallowedMediaTypeVoiceRowSMS.State == ButtonAdvState.Pressed;          
            DataSource.SMSWorkLoadMediaType.IsExcludedForVoice = DataSource.VoiceWorkLoadMediaType.IsExcludedForSMS;
            buttonDisallowedMediaTypeSMSRowVoice.State = buttonDisallowedMediaTypeVoiceRowSMS.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }


        /// <summary>
        /// The chat-row handlers drive the same pairs from the other side; for example clicking
        /// ChatRowVoice updates the pair that VoiceRowChat also controls, so whichever button is
        /// clicked, both flags and both buttons end equal.
        /// </summary>
        private void OnButtonDisallowedMediaTypeChatRowVoiceClicked(object sender, EventArgs e)
        {
            DataSource.ChatWorkLoadMediaType.IsExcludedForVoice = buttonDisallowedMediaTypeChatRowVoice.State == ButtonAdvState.Pressed;
            DataSource.VoiceWorkLoadMediaType.IsExcludedForChat = DataSource.ChatWorkLoadMediaType.IsExcludedForVoice;
            buttonDisallowedMediaTypeVoiceRowChat.State = buttonDisallowedMediaTypeChatRowVoice.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }
        private void OnButtonDisallowedMediaTypeChatRowEmailClicked(object sender, EventArgs e)
        {
            DataSource.ChatWorkLoadMediaType.IsExcludedForEmail = buttonDisallowedMediaTypeChatRowEmail.State == ButtonAdvState.Pressed;
            DataSource.EmailWorkLoadMediaType.IsExcludedForChat = DataSource.ChatWorkLoadMediaType.IsExcludedForEmail;
            buttonDisallowedMediaTypeEmailRowChat.State = buttonDisallowedMediaTypeChatRowEmail.State;            
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }
        private void OnButtonDisallowedMediaTypeChatRowOpenMediaClicked(object sender, EventArgs e)
        {
            DataSource.ChatWorkLoadMediaType.IsExcludedForOpenMedia = buttonDisallowedMediaTypeChatRowOpenMedia.State == ButtonAdvState.Pressed;
            DataSource.OpenMediaWorkLoadMediaType.IsExcludedForChat = DataSource.ChatWorkLoadMediaType.IsExcludedForOpenMedia;
            buttonDisallowedMediaTypeOpenMediaRowChat.State = buttonDisallowedMediaTypeChatRowOpenMedia.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }
        private void OnButtonDisallowedMediaTypeChatRowSMSClicked(object sender, EventArgs e)
        {
            DataSource.ChatWorkLoadMediaType.IsExcludedForSMS = buttonDisallowedMediaTypeChatRowSMS.State == ButtonAdvState.Pressed;
            DataSource.SMSWorkLoadMediaType.IsExcludedForChat = DataSource.ChatWorkLoadMediaType.IsExcludedForSMS;
            buttonDisallowedMediaTypeSMSRowChat.State = buttonDisallowedMediaTypeChatRowSMS.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }


        /// <summary>
        /// Email-row handlers follow the same pattern, writing the email flag first and then the
        /// mirror on the other medium.
        /// </summary>
        private void OnButtonDisallowedMediaTypeEmailRowVoiceClicked(object sender, EventArgs e)
        {
            DataSource.EmailWorkLoadMediaType.IsExcludedForVoice = buttonDisallowedMediaTypeEmailRowVoice.State == ButtonAdvState.Pressed;
            DataSource.VoiceWorkLoadMediaType.IsExcludedForEmail = DataSource.EmailWorkLoadMediaType.IsExcludedForVoice;
            buttonDisallowedMediaTypeVoiceRowEmail.State = buttonDisallowedMediaTypeEmailRowVoice.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }
        private void OnButtonDisallowedMediaTypeEmailRowChatClicked(object sender, EventArgs e)
        {
            DataSource.EmailWorkLoadMediaType.IsExcludedForChat = buttonDisallowedMediaTypeEmailRowChat.State == ButtonAdvState.Pressed;
            DataSource.ChatWorkLoadMediaType.IsExcludedForEmail = DataSource.EmailWorkLoadMediaType.IsExcludedForChat;
            buttonDisallowedMediaTypeChatRowEmail.State = buttonDisallowedMediaTypeEmailRowChat.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }
        private void OnButtonDisallowedMediaTypeEmailRowOpenMediaClicked(object sender, EventArgs e)
        {
            DataSource.EmailWorkLoadMediaType.IsExcludedForOpenMedia =  buttonDisallowedMediaTypeEmailRowOpenMedia.State == ButtonAdvState.Pressed;
            DataSource.OpenMediaWorkLoadMediaType.IsExcludedForEmail = DataSource.EmailWorkLoadMediaType.IsExcludedForOpenMedia;
            buttonDisallowedMediaTypeOpenMediaRowEmail.State = buttonDisallowedMediaTypeEmailRowOpenMedia.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }
        private void OnButtonDisallowedMediaTypeEmailRowSMSClicked(object sender, EventArgs e)
        {
            DataSource.EmailWorkLoadMediaType.IsExcludedForSMS = buttonDisallowedMediaTypeEmailRowSMS.State == ButtonAdvState.Pressed;
            DataSource.SMSWorkLoadMediaType.IsExcludedForEmail = DataSource.EmailWorkLoadMediaType.IsExcludedForSMS;
            buttonDisallowedMediaTypeSMSRowEmail.State = buttonDisallowedMediaTypeEmailRowSMS.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }


        /// <summary>
        /// Open media row handlers follow the same pattern, with the open media flag written first.
        /// </summary>
        private void OnButtonDisallowedMediaTypeOpenMediaRowVoiceClicked(object sender, EventArgs e)
        {
            DataSource.OpenMediaWorkLoadMediaType.IsExcludedForVoice = buttonDisallowedMediaTypeOpenMediaRowVoice.State == ButtonAdvState.Pressed;
            DataSource.VoiceWorkLoadMediaType.IsExcludedForOpenMedia = DataSource.OpenMediaWorkLoadMediaType.IsExcludedForVoice;            
            buttonDisallowedMediaTypeVoiceRowOpenMedia.State = buttonDisallowedMediaTypeOpenMediaRowVoice.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }
        private void OnButtonDisallowedMediaTypeOpenMediaRowChatClicked(object sender, EventArgs e)
        {
            DataSource.OpenMediaWorkLoadMediaType.IsExcludedForChat = buttonDisallowedMediaTypeOpenMediaRowChat.State == ButtonAdvState.Pressed;
            DataSource.ChatWorkLoadMediaType.IsExcludedForOpenMedia = DataSource.OpenMediaWorkLoadMediaType.IsExcludedForChat;
            buttonDisallowedMediaTypeChatRowOpenMedia.State = buttonDisallowedMediaTypeOpenMediaRowChat.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }
        private void OnButtonDisallowedMediaTypeOpenMediaRowEmailClicked(object sender, EventArgs e)
        {
            DataSource.OpenMediaWorkLoadMediaType.IsExcludedForEmail = buttonDisallowedMediaTypeOpenMediaRowEmail.State == ButtonAdvState.Pressed;
            DataSource.EmailWorkLoadMediaType.IsExcludedForOpenMedia = DataSource.OpenMediaWorkLoadMediaType.IsExcludedForEmail;
            buttonDisallowedMediaTypeEmailRowOpenMedia.State = buttonDisallowedMediaTypeOpenMediaRowEmail.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }
        private void OnButtonDisallowedMediaTypeOpenMediaRowSMSClicked(object sender, EventArgs e)
        {
            DataSource.OpenMediaWorkLoadMediaType.IsExcludedForSMS = buttonDisallowedMediaTypeOpenMediaRowSMS.State == ButtonAdvState.Pressed;
            DataSource.SMSWorkLoadMediaType.IsExcludedForOpenMedia = DataSource.OpenMediaWorkLoadMediaType.IsExcludedForSMS;
            buttonDisallowedMediaTypeSMSRowOpenMedia.State = buttonDisallowedMediaTypeOpenMediaRowSMS.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }


        /// <summary>
        /// SMS-row handlers follow the same pattern, with the SMS flag written first.
        /// </summary>
        private void OnButtonDisallowedMediaTypeSMSRowVoiceClicked(object sender, EventArgs e)
        {
            DataSource.SMSWorkLoadMediaType.IsExcludedForVoice = buttonDisallowedMediaTypeSMSRowVoice.State == ButtonAdvState.Pressed;
            DataSource.VoiceWorkLoadMediaType.IsExcludedForSMS = DataSource.SMSWorkLoadMediaType.IsExcludedForVoice;
            buttonDisallowedMediaTypeVoiceRowSMS.State = buttonDisallowedMediaTypeSMSRowVoice.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }
        private void OnButtonDisallowedMediaTypeSMSRowChatClicked(object sender, EventArgs e)
        {
            DataSource.SMSWorkLoadMediaType.IsExcludedForChat = buttonDisallowedMediaTypeSMSRowChat.State == ButtonAdvState.Pressed;
            DataSource.ChatWorkLoadMediaType.IsExcludedForSMS = DataSource.SMSWorkLoadMediaType.IsExcludedForChat;
            buttonDisallowedMediaTypeChatRowSMS.State = buttonDisallowedMediaTypeSMSRowChat.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }
        private void OnButtonDisallowedMediaTypeSMSRowEmailClicked(object sender, EventArgs e)
        {
            DataSource.SMSWorkLoadMediaType.IsExcludedForEmail = buttonDisallowedMediaTypeSMSRowEmail.State == ButtonAdvState.Pressed;
            DataSource.EmailWorkLoadMediaType.IsExcludedForSMS = DataSource.SMSWorkLoadMediaType.IsExcludedForEmail;
            buttonDisallowedMediaTypeEmailRowSMS.State = buttonDisallowedMediaTypeSMSRowEmail.State;
            DataSource.MakeWorkLoadDirty();
            SetImageToButtons();
        }
        private void OnButtonDisallowedMediaTypeSMSRowOpenMediaClicked(object sender, EventArgs e)
        {
            DataSource.SMSWorkLoadMediaType.IsExcludedForOpenMedia = buttonDisallowedMediaTypeSMSRowOpenMedia.State == ButtonAdvState.Pressed;
            DataSource.OpenMediaWorkLoadMediaType.IsExcludedForSMS = DataSource.SMSWorkLoadMediaType.IsExcludedForOpenMedia;            
            buttonDisallowedMediaTypeOpenMediaRowSMS.State = buttonDisallowedMediaTypeSMSRowOpenMedia.State;
            // Same steps as the other click handlers, with the icons refreshed before the WorkLoad
            // is marked dirty.
            SetImageToButtons();
            DataSource.MakeWorkLoadDirty();
        }

        /// <summary>
        /// Chooses each off-diagonal button's icon from two inputs: the red "no" icon only when the
        /// button is enabled and its row medium's flag for the column medium is true, otherwise the
        /// column medium's plain icon. Example: Voice.IsExcludedForChat true but chat MaxContacts 0
        /// disables VoiceRowChat, which then shows message32x32 rather than nomessage32x32red. The
        /// diagonal buttons are not touched and keep their designer icons.
        /// </summary>
        private void SetImageToButtons()
        {
            buttonDisallowedMediaTypeVoiceRowChat.Image = buttonDisallowedMediaTypeVoiceRowChat.Enabled && DataSource.VoiceWorkLoadMediaType.IsExcludedForChat ? 
                Resources.nomessage32x32red : Resources.message32x32;
            buttonDisallowedMediaTypeVoiceRowEmail.Image = buttonDisallowedMediaTypeVoiceRowEmail.Enabled && DataSource.VoiceWorkLoadMediaType.IsExcludedForEmail ? 
                Resources.nomail32x32red : Resources.mail32x32;
            buttonDisallowedMediaTypeVoiceRowOpenMedia.Image = buttonDisallowedMediaTypeVoiceRowOpenMedia.Enabled && DataSource.VoiceWorkLoadMediaType.IsExcludedForOpenMedia ? 
                Resources.noOpenMedia32x32red : Resources.OpenMedia32x32;
            buttonDisallowedMediaTypeVoiceRowSMS.Image = buttonDisallowedMediaTypeVoiceRowSMS.Enabled && DataSource.VoiceWorkLoadMediaType.IsExcludedForSMS ? 
                Resources.nopda_write32x32red : Resources.pda_write32x32;



            // Each icon reads its own button's flag, not the mirror's, so the icons on the two
            // sides of a pair depend on those two flags and on each side's Enabled.
            buttonDisallowedMediaTypeChatRowVoice.Image = buttonDisallowedMediaTypeChatRowVoice.Enabled && DataSource.ChatWorkLoadMediaType.IsExcludedForVoice ? 
                Resources.noheadset32x32red : Resources.headset32x32;
            buttonDisallowedMediaTypeChatRowEmail.Image = buttonDisallowedMediaTypeChatRowEmail.Enabled && DataSource.ChatWorkLoadMediaType.IsExcludedForEmail ? 
                Resources.nomail32x32red : Resources.mail32x32;
            buttonDisallowedMediaTypeChatRowOpenMedia.Image = buttonDisallowedMediaTypeChatRowOpenMedia.Enabled && DataSource.ChatWorkLoadMediaType.IsExcludedForOpenMedia ? 
                Resources.noOpenMedia32x32red : Resources.OpenMedia32x32;
            buttonDisallowedMediaTypeChatRowSMS.Image = buttonDisallowedMediaTypeChatRowSMS.Enabled && DataSource.ChatWorkLoadMediaType.IsExcludedForSMS ?
                Resources.nopda_write32x32red : Resources.pda_write32x32;



            buttonDisallowedMediaTypeEmailRowVoice.Image = buttonDisallowedMediaTypeEmailRowVoice.Enabled && DataSource.EmailWorkLoadMediaType.IsExcludedForVoice ?
                Resources.noheadset32x32red : Resources.headset32x32;
            buttonDisallowedMediaTypeEmailRowChat.Image = buttonDisallowedMediaTypeEmailRowChat.Enabled && DataSource.EmailWorkLoadMediaType.IsExcludedForChat ?
                Resources.nomessage32x32red : Resources.message32x32;
            buttonDisallowedMediaTypeEmailRowOpenMedia.Image = buttonDisallowedMediaTypeEmailRowOpenMedia.Enabled && DataSource.EmailWorkLoadMediaType.IsExcludedForOpenMedia ? 
                Resources.noOpenMedia32x32red : Resources.OpenMedia32x32;
            buttonDisallowedMediaTypeEmailRowSMS.Image = buttonDisallowedMediaTypeEmailRowSMS.Enabled && DataSource.EmailWorkLoadMediaType.IsExcludedForSMS ? 
                Resources.nopda_write32x32red : Resources.pda_write32x32;




            buttonDisallowedMediaTypeOpenMediaRowVoice.Image = buttonDisallowedMediaTypeOpenMediaRowVoice.Enabled && DataSource.OpenMediaWorkLoadMediaType.IsExcludedForVoice ? 
                Resources.noheadset32x32red : Resources.headset32x32;
            buttonDisallowedMediaTypeOpenMediaRowChat.Image = buttonDisallowedMediaTypeOpenMediaRowChat.Enabled && DataSource.OpenMediaWorkLoadMediaType.IsExcludedForChat ? 
                Resources.nomessage32x32red : Resources.message32x32;
            buttonDisallowedMediaTypeOpenMediaRowEmail.Image = buttonDisallowedMediaTypeOpenMediaRowEmail.Enabled && DataSource.OpenMediaWorkLoadMediaType.IsExcludedForEmail ?
                Resources.nomail32x32red : Resources.mail32x32;
            buttonDisallowedMediaTypeOpenMediaRowSMS.Image = buttonDisallowedMediaTypeOpenMediaRowSMS.Enabled && DataSource.OpenMediaWorkLoadMediaType.IsExcludedForSMS ?
                Resources.nopda_write32x32red : Resources.pda_write32x32;




            buttonDisallowedMediaTypeSMSRowVoice.Image = buttonDisallowedMediaTypeSMSRowVoice.Enabled && DataSource.SMSWorkLoadMediaType.IsExcludedForVoice ? 
                Resources.noheadset32x32red : Resources.headset32x32;
            buttonDisallowedMediaTypeSMSRowChat.Image = buttonDisallowedMediaTypeSMSRowChat.Enabled && DataSource.SMSWorkLoadMediaType.IsExcludedForChat ? 
                Resources.nomessage32x32red : Resources.message32x32;
            buttonDisallowedMediaTypeSMSRowEmail.Image = buttonDisallowedMediaTypeSMSRowEmail.Enabled && DataSource.SMSWorkLoadMediaType.IsExcludedForEmail ? 
                Resources.nomail32x32red : Resources.mail32x32;
            buttonDisallowedMediaTypeSMSRowOpenMedia.Image = buttonDisallowedMediaTypeSMSRowOpenMedia.Enabled && DataSource.SMSWorkLoadMediaType.IsExcludedForOpenMedia ? 
                Resources.noOpenMedia32x32red : Resources.OpenMedia32x32;
        }

        /// <summary>
        /// Finds a medium's ColumnStyle by asking the panel which column that medium's voice-row
        /// button occupies. Example: MediaIndex.Email maps to VoiceRowEmail, placed at column 7 in
        /// InitializeComponent, so ColumnStyles[7] is returned. A column index beyond
        /// ColumnStyles.Count would throw ArgumentOutOfRangeException.
        /// </summary>
        private ColumnStyle GetControlFor(MediaIndex mediaIndex)
        {
            return tableLayoutPanel1.ColumnStyles[tableLayoutPanel1.GetColumn(mButtonMatrix[0][(int) mediaIndex])];
        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer container, and notifyIcon1 with it, only on explicit disposal,
        /// then always calls the base.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Controls are placed in tableLayoutPanel1 by (column, row), with media
        /// rows 6 to 10 and exclusion columns 5 to 9, both in the order voice, chat, email, SMS,
        /// open media; names sit in column 1 and spinners in column 3. Text, sizes and positions
        /// come from the resource file through ApplyResources, while spinner maxima and button
        /// icons are assigned in code after it. Every exclusion button is a PushButton with
        /// ResetStateOnLostFocus false, so its State survives focus changes.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WorkLoadPage));
            labelName = new Label();
            textBoxName = new TextBox();
            tableLayoutPanel1 = new TableLayoutPanel();
            labelDisallowedMediaType = new Label();
            checkBoxApplyRuleToOutgoingVoiceCall = new CheckBox();
            labelMaxConnection = new Label();
            labelMediatypeName = new Label();
            labelMediaTypeVoice = new Label();
            labelMediaTypeChat = new Label();
            labelMediaTypeEmail = new Label();
            labelMediaTypeOpenMedia = new Label();
            labelMediaTypeSMS = new Label();
            buttonDisallowedMediaTypeVoiceRowVoice = new ButtonAdv();
            buttonDisallowedMediaTypeEmailRowVoice = new ButtonAdv();
            buttonDisallowedMediaTypeChatRowVoice = new ButtonAdv();
            buttonDisallowedMediaTypeOpenMediaRowVoice = new ButtonAdv();
            buttonDisallowedMediaTypeSMSRowVoice = new ButtonAdv();
            buttonDisallowedMediaTypeEmailRowChat = new ButtonAdv();
            buttonDisallowedMediaTypeEmailRowEmail = new ButtonAdv();
            buttonDisallowedMediaTypeEmailRowOpenMedia = new ButtonAdv();
            buttonDisallowedMediaTypeEmailRowSMS = new ButtonAdv();
            buttonDisallowedMediaTypeVoiceRowChat = new ButtonAdv();
            buttonDisallowedMediaTypeChatRowChat = new ButtonAdv();
            buttonDisallowedMediaTypeOpenMediaRowChat = new ButtonAdv();
            buttonDisallowedMediaTypeSMSRowChat = new ButtonAdv();
            buttonDisallowedMediaTypeVoiceRowEmail = new ButtonAdv();
            buttonDisallowedMediaTypeChatRowEmail = new ButtonAdv();
            buttonDisallowedMediaTypeOpenMediaRowEmail = new ButtonAdv();
            buttonDisallowedMediaTypeSMSRowEmail = new ButtonAdv();
            buttonDisallowedMediaTypeChatRowOpenMedia = new ButtonAdv();
            buttonDisallowedMediaTypeOpenMediaRowOpenMedia = new ButtonAdv();
            buttonDisallowedMediaTypeSMSRowOpenMedia = new ButtonAdv();
            buttonDisallowedMediaTypeChatRowSMS = new ButtonAdv();
            buttonDisallowedMediaTypeVoiceRowSMS = new ButtonAdv();
            buttonDisallowedMediaTypeOpenMediaRowSMS = new ButtonAdv();
            buttonDisallowedMediaTypeSMSRowSMS = new ButtonAdv();
            buttonDisallowedMediaTypeVoiceRowOpenMedia = new ButtonAdv();
            numericUpDownMaxVoiceConnection = new NumericUpDown();
            numericUpDownMaxChatConnection = new NumericUpDown();
            numericUpDownMaxOpenMediaConnection = new NumericUpDown();
            numericUpDownMaxSMSConnection = new NumericUpDown();
            numericUpDownMaxEmailConnection = new NumericUpDown();
            notifyIcon1 = new NotifyIcon(components);
            helpProvider1 = new HelpProvider();
            ((ISupportInitialize)mSyncIncompleteTimer).BeginInit();
            panelContentContainer.SuspendLayout();
            panelBaseHeader.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)numericUpDownMaxVoiceConnection).BeginInit();
            ((ISupportInitialize)numericUpDownMaxChatConnection).BeginInit();
            ((ISupportInitialize)numericUpDownMaxOpenMediaConnection).BeginInit();
            ((ISupportInitialize)numericUpDownMaxSMSConnection).BeginInit();
            ((ISupportInitialize)numericUpDownMaxEmailConnection).BeginInit();
            SuspendLayout();
            // 
            // mSyncIncompleteTimer
            // 
            mSyncIncompleteTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(kryptonHeader, "kryptonHeader");
            kryptonHeader.Name = "kryptonHeader";
            kryptonHeader.StateCommon.Back.Color1 = Color.FromArgb(153, 180, 209);
            kryptonHeader.StateCommon.Back.Color2 = Color.FromArgb(153, 180, 209);
            kryptonHeader.StateCommon.Back.Image = (Image)resources.GetObject("kryptonHeader.StateCommon.Back.Image");
            kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.CenterMiddle;
            kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            kryptonHeader.Values.Image = (Image)resources.GetObject("kryptonHeader.Values.Image");
            // 
            // informationBarControl
            // 
            informationBarControl.FixItVisible = true;
            resources.ApplyResources(informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            panelContentContainer.Controls.Add(tableLayoutPanel1);
            resources.ApplyResources(panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(panelBaseHeader, "panelBaseHeader");
            panelBaseHeader.Controls.SetChildIndex(informationBarControl, 0);
            panelBaseHeader.Controls.SetChildIndex(kryptonHeader, 0);
            // 
            // labelName
            // 
            resources.ApplyResources(labelName, "labelName");
            labelName.Name = "labelName";
            // 
            // textBoxName
            // 
            tableLayoutPanel1.SetColumnSpan(textBoxName, 7);
            resources.ApplyResources(textBoxName, "textBoxName");
            textBoxName.Name = "textBoxName";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(labelDisallowedMediaType, 5, 5);
            tableLayoutPanel1.Controls.Add(textBoxName, 3, 1);
            tableLayoutPanel1.Controls.Add(checkBoxApplyRuleToOutgoingVoiceCall, 1, 3);
            tableLayoutPanel1.Controls.Add(labelName, 1, 1);
            tableLayoutPanel1.Controls.Add(labelMaxConnection, 3, 5);
            tableLayoutPanel1.Controls.Add(labelMediatypeName, 1, 5);
            tableLayoutPanel1.Controls.Add(labelMediaTypeVoice, 1, 6);
            tableLayoutPanel1.Controls.Add(labelMediaTypeChat, 1, 7);
            tableLayoutPanel1.Controls.Add(labelMediaTypeEmail, 1, 8);
            tableLayoutPanel1.Controls.Add(labelMediaTypeOpenMedia, 1, 10);
            tableLayoutPanel1.Controls.Add(labelMediaTypeSMS, 1, 9);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeVoiceRowVoice, 5, 6);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeEmailRowVoice, 5, 8);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeChatRowVoice, 5, 7);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeOpenMediaRowVoice, 5, 10);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeSMSRowVoice, 5, 9);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeEmailRowChat, 6, 8);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeEmailRowEmail, 7, 8);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeEmailRowOpenMedia, 9, 8);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeEmailRowSMS, 8, 8);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeVoiceRowChat, 6, 6);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeChatRowChat, 6, 7);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeOpenMediaRowChat, 6, 10);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeSMSRowChat, 6, 9);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeVoiceRowEmail, 7, 6);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeChatRowEmail, 7, 7);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeOpenMediaRowEmail, 7, 10);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeSMSRowEmail, 7, 9);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeChatRowOpenMedia, 9, 7);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeOpenMediaRowOpenMedia, 9, 10);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeSMSRowOpenMedia, 9, 9);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeChatRowSMS, 8, 7);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeVoiceRowSMS, 8, 6);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeOpenMediaRowSMS, 8, 10);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeSMSRowSMS, 8, 9);
            tableLayoutPanel1.Controls.Add(buttonDisallowedMediaTypeVoiceRowOpenMedia, 9, 6);
            tableLayoutPanel1.Controls.Add(numericUpDownMaxVoiceConnection, 3, 6);
            tableLayoutPanel1.Controls.Add(numericUpDownMaxChatConnection, 3, 7);
            tableLayoutPanel1.Controls.Add(numericUpDownMaxOpenMediaConnection, 3, 10);
            tableLayoutPanel1.Controls.Add(numericUpDownMaxSMSConnection, 3, 9);
            tableLayoutPanel1.Controls.Add(numericUpDownMaxEmailConnection, 3, 8);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // labelDisallowedMediaType
            // 
            resources.ApplyResources(labelDisallowedMediaType, "labelDisallowedMediaType");
            tableLayoutPanel1.SetColumnSpan(labelDisallowedMediaType, 6);
            labelDisallowedMediaType.Name = "labelDisallowedMediaType";
            // 
            // checkBoxApplyRuleToOutgoingVoiceCall
            // 
            resources.ApplyResources(checkBoxApplyRuleToOutgoingVoiceCall, "checkBoxApplyRuleToOutgoingVoiceCall");
            tableLayoutPanel1.SetColumnSpan(checkBoxApplyRuleToOutgoingVoiceCall, 9);
            checkBoxApplyRuleToOutgoingVoiceCall.Name = "checkBoxApplyRuleToOutgoingVoiceCall";
            checkBoxApplyRuleToOutgoingVoiceCall.UseVisualStyleBackColor = true;
            // 
            // labelMaxConnection
            // 
            resources.ApplyResources(labelMaxConnection, "labelMaxConnection");
            labelMaxConnection.Name = "labelMaxConnection";
            // 
            // labelMediatypeName
            // 
            resources.ApplyResources(labelMediatypeName, "labelMediatypeName");
            labelMediatypeName.Name = "labelMediatypeName";
            // 
            // labelMediaTypeVoice
            // 
            resources.ApplyResources(labelMediaTypeVoice, "labelMediaTypeVoice");
            labelMediaTypeVoice.Name = "labelMediaTypeVoice";
            // 
            // labelMediaTypeChat
            // 
            resources.ApplyResources(labelMediaTypeChat, "labelMediaTypeChat");
            labelMediaTypeChat.Name = "labelMediaTypeChat";
            // 
            // labelMediaTypeEmail
            // 
            resources.ApplyResources(labelMediaTypeEmail, "labelMediaTypeEmail");
            labelMediaTypeEmail.Name = "labelMediaTypeEmail";
            // 
            // labelMediaTypeOpenMedia
            // 
            resources.ApplyResources(labelMediaTypeOpenMedia, "labelMediaTypeOpenMedia");
            labelMediaTypeOpenMedia.Name = "labelMediaTypeOpenMedia";
            // 
            // labelMediaTypeSMS
            // 
            resources.ApplyResources(labelMediaTypeSMS, "labelMediaTypeSMS");
            labelMediaTypeSMS.Name = "labelMediaTypeSMS";
            // 
            // buttonDisallowedMediaTypeVoiceRowVoice
            // 
            buttonDisallowedMediaTypeVoiceRowVoice.Appearance = ButtonAppearance.Office2010;
            resources.ApplyResources(buttonDisallowedMediaTypeVoiceRowVoice, "buttonDisallowedMediaTypeVoiceRowVoice");
            buttonDisallowedMediaTypeVoiceRowVoice.Image = Resources.headset32x32;
            buttonDisallowedMediaTypeVoiceRowVoice.KeepFocusRectangle = false;
            buttonDisallowedMediaTypeVoiceRowVoice.Name = "buttonDisallowedMediaTypeVoiceRowVoice";
            buttonDisallowedMediaTypeVoiceRowVoice.PushButton = true;
            buttonDisallowedMediaTypeVoiceRowVoice.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeVoiceRowVoice.Tag = "voice";
            buttonDisallowedMediaTypeVoiceRowVoice.UseVisualStyle = true;
            buttonDisallowedMediaTypeVoiceRowVoice.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeEmailRowVoice
            // 
            buttonDisallowedMediaTypeEmailRowVoice.Appearance = ButtonAppearance.Office2010;
            resources.ApplyResources(buttonDisallowedMediaTypeEmailRowVoice, "buttonDisallowedMediaTypeEmailRowVoice");
            buttonDisallowedMediaTypeEmailRowVoice.Image = Resources.headset32x32;
            buttonDisallowedMediaTypeEmailRowVoice.KeepFocusRectangle = false;
            buttonDisallowedMediaTypeEmailRowVoice.Name = "buttonDisallowedMediaTypeEmailRowVoice";
            buttonDisallowedMediaTypeEmailRowVoice.PushButton = true;
            buttonDisallowedMediaTypeEmailRowVoice.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeEmailRowVoice.Tag = "voice";
            buttonDisallowedMediaTypeEmailRowVoice.UseVisualStyle = true;
            buttonDisallowedMediaTypeEmailRowVoice.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeChatRowVoice
            // 
            buttonDisallowedMediaTypeChatRowVoice.Appearance = ButtonAppearance.Office2010;
            resources.ApplyResources(buttonDisallowedMediaTypeChatRowVoice, "buttonDisallowedMediaTypeChatRowVoice");
            buttonDisallowedMediaTypeChatRowVoice.Image = Resources.headset32x32;
            buttonDisallowedMediaTypeChatRowVoice.KeepFocusRectangle = false;
            buttonDisallowedMediaTypeChatRowVoice.Name = "buttonDisallowedMediaTypeChatRowVoice";
            buttonDisallowedMediaTypeChatRowVoice.PushButton = true;
            buttonDisallowedMediaTypeChatRowVoice.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeChatRowVoice.Tag = "voice";
            buttonDisallowedMediaTypeChatRowVoice.UseVisualStyle = true;
            buttonDisallowedMediaTypeChatRowVoice.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeOpenMediaRowVoice
            // 
            buttonDisallowedMediaTypeOpenMediaRowVoice.Appearance = ButtonAppearance.Office2010;
            buttonDisallowedMediaTypeOpenMediaRowVoice.Image = Resources.headset32x32;
            buttonDisallowedMediaTypeOpenMediaRowVoice.KeepFocusRectangle = false;
            resources.ApplyResources(buttonDisallowedMediaTypeOpenMediaRowVoice, "buttonDisallowedMediaTypeOpenMediaRowVoice");
            buttonDisallowedMediaTypeOpenMediaRowVoice.Name = "buttonDisallowedMediaTypeOpenMediaRowVoice";
            buttonDisallowedMediaTypeOpenMediaRowVoice.PushButton = true;
            buttonDisallowedMediaTypeOpenMediaRowVoice.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeOpenMediaRowVoice.Tag = "voice";
            buttonDisallowedMediaTypeOpenMediaRowVoice.UseVisualStyle = true;
            buttonDisallowedMediaTypeOpenMediaRowVoice.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeSMSRowVoice
            // 
            buttonDisallowedMediaTypeSMSRowVoice.Appearance = ButtonAppearance.Office2010;
            resources.ApplyResources(buttonDisallowedMediaTypeSMSRowVoice, "buttonDisallowedMediaTypeSMSRowVoice");
            buttonDisallowedMediaTypeSMSRowVoice.Image = Resources.headset32x32;
            buttonDisallowedMediaTypeSMSRowVoice.KeepFocusRectangle = false;
            buttonDisallowedMediaTypeSMSRowVoice.Name = "buttonDisallowedMediaTypeSMSRowVoice";
            buttonDisallowedMediaTypeSMSRowVoice.PushButton = true;
            buttonDisallowedMediaTypeSMSRowVoice.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeSMSRowVoice.Tag = "voice";
            buttonDisallowedMediaTypeSMSRowVoice.UseVisualStyle = true;
            buttonDisallowedMediaTypeSMSRowVoice.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeEmailRowChat
            // 
            buttonDisallowedMediaTypeEmailRowChat.Appearance = ButtonAppearance.Office2010;
            resources.ApplyResources(buttonDisallowedMediaTypeEmailRowChat, "buttonDisallowedMediaTypeEmailRowChat");
            buttonDisallowedMediaTypeEmailRowChat.Image = Resources.message32x32;
            buttonDisallowedMediaTypeEmailRowChat.KeepFocusRectangle = false;
            buttonDisallowedMediaTypeEmailRowChat.Name = "buttonDisallowedMediaTypeEmailRowChat";
            buttonDisallowedMediaTypeEmailRowChat.PushButton = true;
            buttonDisallowedMediaTypeEmailRowChat.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeEmailRowChat.Tag = "chat";
            buttonDisallowedMediaTypeEmailRowChat.UseVisualStyle = true;
            buttonDisallowedMediaTypeEmailRowChat.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeEmailRowEmail
            // 
            buttonDisallowedMediaTypeEmailRowEmail.Appearance = ButtonAppearance.Office2010;
            resources.ApplyResources(buttonDisallowedMediaTypeEmailRowEmail, "buttonDisallowedMediaTypeEmailRowEmail");
            buttonDisallowedMediaTypeEmailRowEmail.Image = Resources.mail32x32;
            buttonDisallowedMediaTypeEmailRowEmail.KeepFocusRectangle = false;
            buttonDisallowedMediaTypeEmailRowEmail.Name = "buttonDisallowedMediaTypeEmailRowEmail";
            buttonDisallowedMediaTypeEmailRowEmail.PushButton = true;
            buttonDisallowedMediaTypeEmailRowEmail.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeEmailRowEmail.Tag = "email";
            buttonDisallowedMediaTypeEmailRowEmail.UseVisualStyle = true;
            buttonDisallowedMediaTypeEmailRowEmail.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeEmailRowOpenMedia
            // 
            buttonDisallowedMediaTypeEmailRowOpenMedia.Appearance = ButtonAppearance.Office2010;
            buttonDisallowedMediaTypeEmailRowOpenMedia.Image = Resources.OpenMedia32x32;
            buttonDisallowedMediaTypeEmailRowOpenMedia.KeepFocusRectangle = false;
            resources.ApplyResources(buttonDisallowedMediaTypeEmailRowOpenMedia, "buttonDisallowedMediaTypeEmailRowOpenMedia");
            buttonDisallowedMediaTypeEmailRowOpenMedia.Name = "buttonDisallowedMediaTypeEmailRowOpenMedia";
            buttonDisallowedMediaTypeEmailRowOpenMedia.PushButton = true;
            buttonDisallowedMediaTypeEmailRowOpenMedia.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeEmailRowOpenMedia.Tag = "OpenMedia";
            buttonDisallowedMediaTypeEmailRowOpenMedia.UseVisualStyle = true;
            buttonDisallowedMediaTypeEmailRowOpenMedia.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeEmailRowSMS
            // 
            buttonDisallowedMediaTypeEmailRowSMS.Appearance = ButtonAppearance.Office2010;
            resources.ApplyResources(buttonDisallowedMediaTypeEmailRowSMS, "buttonDisallowedMediaTypeEmailRowSMS");
            buttonDisallowedMediaTypeEmailRowSMS.Image = Resources.pda_write32x32;
            buttonDisallowedMediaTypeEmailRowSMS.KeepFocusRectangle = false;
            buttonDisallowedMediaTypeEmailRowSMS.Name = "buttonDisallowedMediaTypeEmailRowSMS";
            buttonDisallowedMediaTypeEmailRowSMS.PushButton = true;
            buttonDisallowedMediaTypeEmailRowSMS.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeEmailRowSMS.Tag = "sms";
            buttonDisallowedMediaTypeEmailRowSMS.UseVisualStyle = true;
            buttonDisallowedMediaTypeEmailRowSMS.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeVoiceRowChat
            // 
            buttonDisallowedMediaTypeVoiceRowChat.Appearance = ButtonAppearance.Office2010;
            resources.ApplyResources(buttonDisallowedMediaTypeVoiceRowChat, "buttonDisallowedMediaTypeVoiceRowChat");
            buttonDisallowedMediaTypeVoiceRowChat.Image = Resources.message32x32;
            buttonDisallowedMediaTypeVoiceRowChat.KeepFocusRectangle = false;
            buttonDisallowedMediaTypeVoiceRowChat.Name = "buttonDisallowedMediaTypeVoiceRowChat";
            buttonDisallowedMediaTypeVoiceRowChat.PushButton = true;
            buttonDisallowedMediaTypeVoiceRowChat.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeVoiceRowChat.Tag = "chat";
            buttonDisallowedMediaTypeVoiceRowChat.UseVisualStyle = true;
            buttonDisallowedMediaTypeVoiceRowChat.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeChatRowChat
            // 
            buttonDisallowedMediaTypeChatRowChat.Appearance = ButtonAppearance.Office2010;
            resources.ApplyResources(buttonDisallowedMediaTypeChatRowChat, "buttonDisallowedMediaTypeChatRowChat");
            buttonDisallowedMediaTypeChatRowChat.Image = Resources.message32x32;
            buttonDisallowedMediaTypeChatRowChat.KeepFocusRectangle = false;
            buttonDisallowedMediaTypeChatRowChat.Name = "buttonDisallowedMediaTypeChatRowChat";
            buttonDisallowedMediaTypeChatRowChat.PushButton = true;
            buttonDisallowedMediaTypeChatRowChat.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeChatRowChat.Tag = "chat";
            buttonDisallowedMediaTypeChatRowChat.UseVisualStyle = true;
            buttonDisallowedMediaTypeChatRowChat.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeOpenMediaRowChat
            // 
            buttonDisallowedMediaTypeOpenMediaRowChat.Appearance = ButtonAppearance.Office2010;
            buttonDisallowedMediaTypeOpenMediaRowChat.Image = Resources.message32x32;
            buttonDisallowedMediaTypeOpenMediaRowChat.KeepFocusRectangle = false;
            resources.ApplyResources(buttonDisallowedMediaTypeOpenMediaRowChat, "buttonDisallowedMediaTypeOpenMediaRowChat");
            buttonDisallowedMediaTypeOpenMediaRowChat.Name = "buttonDisallowedMediaTypeOpenMediaRowChat";
            buttonDisallowedMediaTypeOpenMediaRowChat.PushButton = true;
            buttonDisallowedMediaTypeOpenMediaRowChat.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeOpenMediaRowChat.Tag = "chat";
            buttonDisallowedMediaTypeOpenMediaRowChat.UseVisualStyle = true;
            buttonDisallowedMediaTypeOpenMediaRowChat.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeSMSRowChat
            // 
            buttonDisallowedMediaTypeSMSRowChat.Appearance = ButtonAppearance.Office2010;
            resources.ApplyResources(buttonDisallowedMediaTypeSMSRowChat, "buttonDisallowedMediaTypeSMSRowChat");
            buttonDisallowedMediaTypeSMSRowChat.Image = Resources.message32x32;
            buttonDisallowedMediaTypeSMSRowChat.KeepFocusRectangle = false;
            buttonDisallowedMediaTypeSMSRowChat.Name = "buttonDisallowedMediaTypeSMSRowChat";
            buttonDisallowedMediaTypeSMSRowChat.PushButton = true;
            buttonDisallowedMediaTypeSMSRowChat.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeSMSRowChat.Tag = "chat";
            buttonDisallowedMediaTypeSMSRowChat.UseVisualStyle = true;
            buttonDisallowedMediaTypeSMSRowChat.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeVoiceRowEmail
            // 
            buttonDisallowedMediaTypeVoiceRowEmail.Appearance = ButtonAppearance.Office2010;
            resources.ApplyResources(buttonDisallowedMediaTypeVoiceRowEmail, "buttonDisallowedMediaTypeVoiceRowEmail");
            buttonDisallowedMediaTypeVoiceRowEmail.Image = Resources.mail32x32;
            buttonDisallowedMediaTypeVoiceRowEmail.KeepFocusRectangle = false;
            buttonDisallowedMediaTypeVoiceRowEmail.Name = "buttonDisallowedMediaTypeVoiceRowEmail";
            buttonDisallowedMediaTypeVoiceRowEmail.PushButton = true;
            buttonDisallowedMediaTypeVoiceRowEmail.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeVoiceRowEmail.Tag = "email";
            buttonDisallowedMediaTypeVoiceRowEmail.UseVisualStyle = true;
            buttonDisallowedMediaTypeVoiceRowEmail.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeChatRowEmail
            // 
            buttonDisallowedMediaTypeChatRowEmail.Appearance = ButtonAppearance.Office2010;
            resources.ApplyResources(buttonDisallowedMediaTypeChatRowEmail, "buttonDisallowedMediaTypeChatRowEmail");
            buttonDisallowedMediaTypeChatRowEmail.Image = Resources.mail32x32;
            buttonDisallowedMediaTypeChatRowEmail.KeepFocusRectangle = false;
            buttonDisallowedMediaTypeChatRowEmail.Name = "buttonDisallowedMediaTypeChatRowEmail";
            buttonDisallowedMediaTypeChatRowEmail.PushButton = true;
            buttonDisallowedMediaTypeChatRowEmail.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeChatRowEmail.Tag = "email";
            buttonDisallowedMediaTypeChatRowEmail.UseVisualStyle = true;
            buttonDisallowedMediaTypeChatRowEmail.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeOpenMediaRowEmail
            // 
            buttonDisallowedMediaTypeOpenMediaRowEmail.Appearance = ButtonAppearance.Office2010;
            buttonDisallowedMediaTypeOpenMediaRowEmail.Image = Resources.mail32x32;
            buttonDisallowedMediaTypeOpenMediaRowEmail.KeepFocusRectangle = false;
            resources.ApplyResources(buttonDisallowedMediaTypeOpenMediaRowEmail, "buttonDisallowedMediaTypeOpenMediaRowEmail");
            buttonDisallowedMediaTypeOpenMediaRowEmail.Name = "buttonDisallowedMediaTypeOpenMediaRowEmail";
            buttonDisallowedMediaTypeOpenMediaRowEmail.PushButton = true;
            buttonDisallowedMediaTypeOpenMediaRowEmail.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeOpenMediaRowEmail.Tag = "email";
            buttonDisallowedMediaTypeOpenMediaRowEmail.UseVisualStyle = true;
            buttonDisallowedMediaTypeOpenMediaRowEmail.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeSMSRowEmail
            // 
            buttonDisallowedMediaTypeSMSRowEmail.Appearance = ButtonAppearance.Office2010;
            resources.ApplyResources(buttonDisallowedMediaTypeSMSRowEmail, "buttonDisallowedMediaTypeSMSRowEmail");
            buttonDisallowedMediaTypeSMSRowEmail.Image = Resources.mail32x32;
            buttonDisallowedMediaTypeSMSRowEmail.KeepFocusRectangle = false;
            buttonDisallowedMediaTypeSMSRowEmail.Name = "buttonDisallowedMediaTypeSMSRowEmail";
            buttonDisallowedMediaTypeSMSRowEmail.PushButton = true;
            buttonDisallowedMediaTypeSMSRowEmail.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeSMSRowEmail.Tag = "email";
            buttonDisallowedMediaTypeSMSRowEmail.UseVisualStyle = true;
            buttonDisallowedMediaTypeSMSRowEmail.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeChatRowOpenMedia
            // 
            buttonDisallowedMediaTypeChatRowOpenMedia.Appearance = ButtonAppearance.Office2010;
            buttonDisallowedMediaTypeChatRowOpenMedia.Image = Resources.OpenMedia32x32;
            buttonDisallowedMediaTypeChatRowOpenMedia.KeepFocusRectangle = false;
            resources.ApplyResources(buttonDisallowedMediaTypeChatRowOpenMedia, "buttonDisallowedMediaTypeChatRowOpenMedia");
            buttonDisallowedMediaTypeChatRowOpenMedia.Name = "buttonDisallowedMediaTypeChatRowOpenMedia";
            buttonDisallowedMediaTypeChatRowOpenMedia.PushButton = true;
            buttonDisallowedMediaTypeChatRowOpenMedia.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeChatRowOpenMedia.Tag = "OpenMedia";
            buttonDisallowedMediaTypeChatRowOpenMedia.UseVisualStyle = true;
            buttonDisallowedMediaTypeChatRowOpenMedia.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeOpenMediaRowOpenMedia
            // 
            buttonDisallowedMediaTypeOpenMediaRowOpenMedia.Appearance = ButtonAppearance.Office2010;
            buttonDisallowedMediaTypeOpenMediaRowOpenMedia.Image = Resources.OpenMedia32x32;
            buttonDisallowedMediaTypeOpenMediaRowOpenMedia.KeepFocusRectangle = false;
            resources.ApplyResources(buttonDisallowedMediaTypeOpenMediaRowOpenMedia, "buttonDisallowedMediaTypeOpenMediaRowOpenMedia");
            buttonDisallowedMediaTypeOpenMediaRowOpenMedia.Name = "buttonDisallowedMediaTypeOpenMediaRowOpenMedia";
            buttonDisallowedMediaTypeOpenMediaRowOpenMedia.PushButton = true;
            buttonDisallowedMediaTypeOpenMediaRowOpenMedia.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeOpenMediaRowOpenMedia.Tag = "OpenMedia";
            buttonDisallowedMediaTypeOpenMediaRowOpenMedia.UseVisualStyle = true;
            buttonDisallowedMediaTypeOpenMediaRowOpenMedia.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeSMSRowOpenMedia
            // 
            buttonDisallowedMediaTypeSMSRowOpenMedia.Appearance = ButtonAppearance.Office2010;
            buttonDisallowedMediaTypeSMSRowOpenMedia.Image = Resources.OpenMedia32x32;
            buttonDisallowedMediaTypeSMSRowOpenMedia.KeepFocusRectangle = false;
            resources.ApplyResources(buttonDisallowedMediaTypeSMSRowOpenMedia, "buttonDisallowedMediaTypeSMSRowOpenMedia");
            buttonDisallowedMediaTypeSMSRowOpenMedia.Name = "buttonDisallowedMediaTypeSMSRowOpenMedia";
            buttonDisallowedMediaTypeSMSRowOpenMedia.PushButton = true;
            buttonDisallowedMediaTypeSMSRowOpenMedia.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeSMSRowOpenMedia.Tag = "OpenMedia";
            buttonDisallowedMediaTypeSMSRowOpenMedia.UseVisualStyle = true;
            buttonDisallowedMediaTypeSMSRowOpenMedia.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeChatRowSMS
            // 
            buttonDisallowedMediaTypeChatRowSMS.Appearance = ButtonAppearance.Office2010;
            resources.ApplyResources(buttonDisallowedMediaTypeChatRowSMS, "buttonDisallowedMediaTypeChatRowSMS");
            buttonDisallowedMediaTypeChatRowSMS.Image = Resources.pda_write32x32;
            buttonDisallowedMediaTypeChatRowSMS.KeepFocusRectangle = false;
            buttonDisallowedMediaTypeChatRowSMS.Name = "buttonDisallowedMediaTypeChatRowSMS";
            buttonDisallowedMediaTypeChatRowSMS.PushButton = true;
            buttonDisallowedMediaTypeChatRowSMS.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeChatRowSMS.Tag = "sms";
            buttonDisallowedMediaTypeChatRowSMS.UseVisualStyle = true;
            buttonDisallowedMediaTypeChatRowSMS.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeVoiceRowSMS
            // 
            buttonDisallowedMediaTypeVoiceRowSMS.Appearance = ButtonAppearance.Office2010;
            resources.ApplyResources(buttonDisallowedMediaTypeVoiceRowSMS, "buttonDisallowedMediaTypeVoiceRowSMS");
            buttonDisallowedMediaTypeVoiceRowSMS.Image = Resources.pda_write32x32;
            buttonDisallowedMediaTypeVoiceRowSMS.KeepFocusRectangle = false;
            buttonDisallowedMediaTypeVoiceRowSMS.Name = "buttonDisallowedMediaTypeVoiceRowSMS";
            buttonDisallowedMediaTypeVoiceRowSMS.PushButton = true;
            buttonDisallowedMediaTypeVoiceRowSMS.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeVoiceRowSMS.Tag = "sms";
            buttonDisallowedMediaTypeVoiceRowSMS.UseVisualStyle = true;
            buttonDisallowedMediaTypeVoiceRowSMS.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeOpenMediaRowSMS
            // 
            buttonDisallowedMediaTypeOpenMediaRowSMS.Appearance = ButtonAppearance.Office2010;
            buttonDisallowedMediaTypeOpenMediaRowSMS.Image = Resources.pda_write32x32;
            buttonDisallowedMediaTypeOpenMediaRowSMS.KeepFocusRectangle = false;
            resources.ApplyResources(buttonDisallowedMediaTypeOpenMediaRowSMS, "buttonDisallowedMediaTypeOpenMediaRowSMS");
            buttonDisallowedMediaTypeOpenMediaRowSMS.Name = "buttonDisallowedMediaTypeOpenMediaRowSMS";
            buttonDisallowedMediaTypeOpenMediaRowSMS.PushButton = true;
            buttonDisallowedMediaTypeOpenMediaRowSMS.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeOpenMediaRowSMS.Tag = "sms";
            buttonDisallowedMediaTypeOpenMediaRowSMS.UseVisualStyle = true;
            buttonDisallowedMediaTypeOpenMediaRowSMS.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeSMSRowSMS
            // 
            buttonDisallowedMediaTypeSMSRowSMS.Appearance = ButtonAppearance.Office2010;
            resources.ApplyResources(buttonDisallowedMediaTypeSMSRowSMS, "buttonDisallowedMediaTypeSMSRowSMS");
            buttonDisallowedMediaTypeSMSRowSMS.Image = Resources.pda_write32x32;
            buttonDisallowedMediaTypeSMSRowSMS.KeepFocusRectangle = false;
            buttonDisallowedMediaTypeSMSRowSMS.Name = "buttonDisallowedMediaTypeSMSRowSMS";
            buttonDisallowedMediaTypeSMSRowSMS.PushButton = true;
            buttonDisallowedMediaTypeSMSRowSMS.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeSMSRowSMS.Tag = "sms";
            buttonDisallowedMediaTypeSMSRowSMS.UseVisualStyle = true;
            buttonDisallowedMediaTypeSMSRowSMS.UseVisualStyleBackColor = true;
            // 
            // buttonDisallowedMediaTypeVoiceRowOpenMedia
            // 
            buttonDisallowedMediaTypeVoiceRowOpenMedia.Appearance = ButtonAppearance.Office2010;
            buttonDisallowedMediaTypeVoiceRowOpenMedia.Image = Resources.OpenMedia32x32;
            buttonDisallowedMediaTypeVoiceRowOpenMedia.KeepFocusRectangle = false;
            resources.ApplyResources(buttonDisallowedMediaTypeVoiceRowOpenMedia, "buttonDisallowedMediaTypeVoiceRowOpenMedia");
            buttonDisallowedMediaTypeVoiceRowOpenMedia.Name = "buttonDisallowedMediaTypeVoiceRowOpenMedia";
            buttonDisallowedMediaTypeVoiceRowOpenMedia.PushButton = true;
            buttonDisallowedMediaTypeVoiceRowOpenMedia.ResetStateOnLostFocus = false;
            buttonDisallowedMediaTypeVoiceRowOpenMedia.Tag = "OpenMedia";
            buttonDisallowedMediaTypeVoiceRowOpenMedia.UseVisualStyle = true;
            buttonDisallowedMediaTypeVoiceRowOpenMedia.UseVisualStyleBackColor = true;
            // 
            // numericUpDownMaxVoiceConnection
            // 
            resources.ApplyResources(numericUpDownMaxVoiceConnection, "numericUpDownMaxVoiceConnection");
            numericUpDownMaxVoiceConnection.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            numericUpDownMaxVoiceConnection.Name = "numericUpDownMaxVoiceConnection";
            numericUpDownMaxVoiceConnection.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // numericUpDownMaxChatConnection
            // 
            resources.ApplyResources(numericUpDownMaxChatConnection, "numericUpDownMaxChatConnection");
            numericUpDownMaxChatConnection.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            numericUpDownMaxChatConnection.Name = "numericUpDownMaxChatConnection";
            // 
            // numericUpDownMaxOpenMediaConnection
            // 
            resources.ApplyResources(numericUpDownMaxOpenMediaConnection, "numericUpDownMaxOpenMediaConnection");
            numericUpDownMaxOpenMediaConnection.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            numericUpDownMaxOpenMediaConnection.Name = "numericUpDownMaxOpenMediaConnection";
            // 
            // numericUpDownMaxSMSConnection
            // 
            resources.ApplyResources(numericUpDownMaxSMSConnection, "numericUpDownMaxSMSConnection");
            numericUpDownMaxSMSConnection.Maximum = new decimal(new int[] { 30, 0, 0, 0 });
            numericUpDownMaxSMSConnection.Name = "numericUpDownMaxSMSConnection";
            // 
            // numericUpDownMaxEmailConnection
            // 
            resources.ApplyResources(numericUpDownMaxEmailConnection, "numericUpDownMaxEmailConnection");
            numericUpDownMaxEmailConnection.Maximum = new decimal(new int[] { 20, 0, 0, 0 });
            numericUpDownMaxEmailConnection.Name = "numericUpDownMaxEmailConnection";
            // 
            // notifyIcon1
            // 
            resources.ApplyResources(notifyIcon1, "notifyIcon1");
            // 
            // WorkLoadPage
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Name = "WorkLoadPage";
            ((ISupportInitialize)mSyncIncompleteTimer).EndInit();
            panelContentContainer.ResumeLayout(false);
            panelBaseHeader.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)numericUpDownMaxVoiceConnection).EndInit();
            ((ISupportInitialize)numericUpDownMaxChatConnection).EndInit();
            ((ISupportInitialize)numericUpDownMaxOpenMediaConnection).EndInit();
            ((ISupportInitialize)numericUpDownMaxSMSConnection).EndInit();
            ((ISupportInitialize)numericUpDownMaxEmailConnection).EndInit();
            ResumeLayout(false);
        }
    }
}
