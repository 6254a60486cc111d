/*
 * Shows three incoming record streams, each in its own group box with a records-today label, a
 * last-received label and a text box. Callers feed data through the StreamSet exposed for each
 * stream. The control listens to each set's PropertyChanged event and routes it through a
 * per-stream handler, which hands that stream's controls to the shared UpdateStreamControls.
 * InitializeStreamControls sets the row layout and the descriptions that title each group box and
 * show or hide it. The reset buttons raise OnResetLinkClicked with the stream's StreamType, while
 * the clear buttons only empty the visible text box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using jaltaRen.Framework.Common.PropertyServices;

namespace YourSiteExplorer.Controls.NetworkMonitor
{
    public partial class DataStreamControl : UserControl
    {
        /// <summary>
        /// Bindable data for one stream. Each setter hands its literal property name to
        /// SetPropertyValue, and UpdateStreamControls matches on those same strings, so they must
        /// stay in step with the property names.
        /// </summary>
        public class StreamSet : NotifyPropertyChangedBase
        {
            private string mDescription;
            private int mRecordsToday;
            private DateTime mLastReceived;
            private string mRecords;

            public string Description
            {
                get { return mDescription; }
                set { SetPropertyValue(ref mDescription, value, "Description"); }
            }

            public int RecordsToday
            {
                get { return mRecordsToday; }
                set { SetPropertyValue(ref mRecordsToday, value, "RecordsToday"); }
            }

            public DateTime LastReceived
            {
                get { return mLastReceived; }
                set { SetPropertyValue(ref mLastReceived, value, "LastReceived"); }
            }

            public string Records
            {
                get { return mRecords; }
                set { SetPropertyValue(ref mRecords, value, "Records"); }
            }
        }
        
        public delegate void OnResetLinkDelegate(object sender, ResetLinkEventArgs args);

        /// <summary>
        /// Raised by all three reset buttons; with no subscriber, OnResetClick skips the call and a
        /// reset click does nothing.
        /// </summary>
        public event OnResetLinkDelegate OnResetLinkClicked;

        private readonly StreamSet mSmdrStreamSet = new StreamSet();
        private readonly StreamSet mAcdStreamSet = new StreamSet();

        public DataStreamControl()
        {
            InitializeComponent();

            mSmdrStreamSet.PropertyChanged += SmdrStreamSetOnPropertyChanged;
            mAcdStreamSet.PropertyChanged += AcdStreamSetOnPropertyChanged;
            // mConversationStreamSet is declared further down, but like every field initializer it
            // is assigned before this constructor body runs, so subscribing to it here is valid.
            mConversationStreamSet.PropertyChanged += ConversationStreamSetOnPropertyChanged;
        }

        public StreamSet SmdrStreamSet
        {
            get { return mSmdrStreamSet; }
        }

        public StreamSet AcdStreamSet
        {
            get { return mAcdStreamSet; }
        }

        public StreamSet ConversationStreamSet
        {
            get { return mConversationStreamSet; }
        }

        public void EnableStreamControls(bool enabled)
        {
            groupBox_SMDR.Enabled = enabled;
            groupBox_ACD.Enabled = enabled;
            mConversationStreamGroupBox.Enabled = enabled;
        }

        /// <summary>
        /// Overrides the per-stream visibility set from Description, so passing true also shows a
        /// group box whose description is empty.
        /// </summary>
        public void SetStreamControlVisibility(bool visible)
        {
            groupBox_SMDR.Visible = visible;
            groupBox_ACD.Visible = visible;
            mConversationStreamGroupBox.Visible = visible;
        }

        public void InitializeStreamControls(string smdrDescription, string acdDescription,
            string conversationDescription)
        {
            // Without a conversation description, the SMDR and ACD rows share the height 50/50 and
            // the conversation row is collapsed to zero; otherwise all three rows size to their
            // content.
            if (string.IsNullOrEmpty(conversationDescription))
            {
                mStreamLayout.RowStyles[mStreamLayout.GetRow(groupBox_SMDR)] =
                    new RowStyle(SizeType.Percent, 50);
                mStreamLayout.RowStyles[mStreamLayout.GetRow(groupBox_ACD)] =
                    new RowStyle(SizeType.Percent, 50);
                mStreamLayout.RowStyles[mStreamLayout.GetRow(mConversationStreamGroupBox)] =
                    new RowStyle(SizeType.Absolute, 0);
            }
            else
            {
                mStreamLayout.RowStyles[mStreamLayout.GetRow(groupBox_SMDR)] =
                    new RowStyle(SizeType.AutoSize);
                mStreamLayout.RowStyles[mStreamLayout.GetRow(groupBox_ACD)] =
                    new RowStyle(SizeType.AutoSize);
                mStreamLayout.RowStyles[mStreamLayout.GetRow(mConversationStreamGroupBox)] =
                    new RowStyle(SizeType.AutoSize);
            }

            // Setting the descriptions after the layout lets the Description branch of
            // UpdateStreamControls title each group box and hide those with an empty description.
            SmdrStreamSet.Description = smdrDescription;
            AcdStreamSet.Description = acdDescription;
            ConversationStreamSet.Description = conversationDescription;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void OnSmdrClearClick(object sender, EventArgs e)
        {
            // Only the text box is emptied; the StreamSet's Records value is left as it was.
            textBox_SMDR.Clear();
        }

        private void OnAcdClearClick(object sender, EventArgs e)
        {
            textBox_ACD.Clear();
        }

        private void OnSmdrResetClick(object sender, EventArgs e)
        {
            OnResetClick(StreamType.Smdr);
        }

        private void OnResetClick(StreamType streamType)
        {
            if (OnResetLinkClicked != null)
            {
                OnResetLinkClicked(this, new ResetLinkEventArgs(streamType));
            }
        }

        private void OnAcdResetClick(object sender, EventArgs e)
        {
            OnResetClick(StreamType.Acd);
        }

        private readonly StreamSet mConversationStreamSet = new StreamSet();
        private void OnClearConversationButtonClick(object sender, EventArgs e)
        {
            mConversationSteamTextBox.Clear();
        }

        private void OnResetConversationLinkButtonClick(object sender, EventArgs e)
        {
            OnResetClick(StreamType.Conversation);
        }

        private void ConversationStreamSetOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // Each handler passes its own header prefix and controls; this one titles the
            // conversation box "CDR " followed by the description.
            UpdateStreamControls(sender, args, "CDR", mConversationStreamGroupBox, mConversationsTodayDynamicLabel,
                mConversationsLastReceivedDynamicLabel, mConversationSteamTextBox);
        }

        private void AcdStreamSetOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            UpdateStreamControls(sender, args, "ACD", 
                groupBox_ACD, label_ACDRecordsToday, label_ACDLastReceived, textBox_ACD);
        }

        private void SmdrStreamSetOnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            UpdateStreamControls(sender, args, "SMDR",
                groupBox_SMDR, label_SMDRRecordsToday, label_SMDRLastReceived, textBox_SMDR);
        }

        private static void UpdateStreamControls(object sender, PropertyChangedEventArgs args, string groupBoxHeader,
            GroupBox groupBox, Label recordsTodayDynamicLabel, Label lastReceivedDynamicLabel, TextBox recordsTextBox)
        {
            // The sender must be a StreamSet; any other object fails this cast.
            var streamSet = (StreamSet) sender;
            // Property names not matched below are ignored.
            if (args.PropertyName == "Description")
            {
                // For example, the header ACD and the description Main give the title "ACD Main".
                groupBox.Text = groupBoxHeader + " " + streamSet.Description;
                groupBox.Visible = !string.IsNullOrEmpty(streamSet.Description);
            }
            else if (args.PropertyName == "RecordsToday")
            {
                // Appending an empty string turns the count into label text, and likewise below
                // turns the DateTime into text in the current culture's default format.
                recordsTodayDynamicLabel.Text = streamSet.RecordsToday + "";
            }
            else if (args.PropertyName == "LastReceived")
            {
                lastReceivedDynamicLabel.Text = streamSet.LastReceived + "";
            }
            else if (args.PropertyName == "Records")
            {
                recordsTextBox.Text = streamSet.Records;
            }
        }
    }
}
