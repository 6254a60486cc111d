using System;
using System.Windows.Forms;
using jaltaRen.Interop.OfficeCommunicator;
using jaltaRen.CustomControls.Properties;
using System.Drawing;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.CustomControls
{
    /// <summary>
    /// This user control will display the presence status of the signin name
    /// specified. If the signin is not specified then it will monitor the status
    /// of the currently signed in user.
    /// </summary>
    public class CommunicatorStatusControl : UserControl
    {
        #region Fields

        private ICommunicatorClient m_communicatorClient;
        private String m_signInName = String.Empty;
        private Boolean m_allowStateControl;
        private Boolean m_useLargeStateIcons;
        private Image m_stateImage;
        private Image m_stateHolderImage = Properties.Resources.StatusHolder;
        private Image m_UserPhotoImage = Properties.Resources.DefaultUserPhoto;
        private ContextMenuStrip m_presenceControlContextMenu;
        private ContextMenuStrip m_communicatorSignInContextMenu;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip statusToolTip;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        public CommunicatorStatusControl()
        {
            this.InitializeComponent();
            if (!this.IsInDesigner)
            {
                this.m_communicatorClient = CommunicatorClientProvider.GetInstance();
                
                if(this.m_communicatorClient != null)
                {
                    this.m_communicatorClient.ContactChanged += m_communicatorClient_ContactChanged;
                    if (this.m_communicatorClient is LyncClientCcc)
                    {
                        this.IsLync = true;
                    }
                }
            }

            
            this.m_allowStateControl = true;
            // The control starts with the Unknown image before any sign-in name is set; the state
            // image is only refreshed by SignInName, UseLargeStateIcons and ContactChanged.
            this.m_stateImage = CommunicatorPresenceStateInformationProvider.GetStateImage(CommunicatorAvailability.Unknown, this.m_useLargeStateIcons);
            this.statusToolTip.SetToolTip(this, this.StatusText);

            // The menu items are built once here, so the Lync or generic icon set is fixed for the
            // control's lifetime by whatever client the provider returns at construction.
            this.BuildDeviceControlMenus();
        }

        #endregion // Constructors

        #region Public Properties

        public Boolean IsLync { get; private set; }
        #region SignInName

        /// <summary>
        /// Gets or sets the sign-in name.
        /// </summary>
        /// <value>The sign in name as a String.</value>
        /// <remarks>The sign-in name must be in the form of a SIP Uri.</remarks>
        [System.ComponentModel.DefaultValue("")]
        public String SignInName
        {
            get { return this.m_signInName; }
            set
            {
                // Assigning the same name again is a no-op, so it neither refreshes the tooltip
                // nor re-reads the contact's current availability.
                if (this.m_signInName != value)
                {
                    this.m_signInName = value;

                    this.statusToolTip.SetToolTip(this, this.StatusText);

                    if (!this.IsInDesigner && this.m_communicatorClient != null)
                    {
                        // An empty name always shows Unknown, even when it matches the client's
                        // own sign-in name.
                        if (this.m_signInName == String.Empty)
                        {
                            this.m_stateImage = CommunicatorPresenceStateInformationProvider.GetStateImage(CommunicatorAvailability.Unknown, this.m_useLargeStateIcons);
                        }
                        else if (this.m_signInName != this.m_communicatorClient.MySignInName)
                        {
                            // Another contact is shown only while connected and present in
                            // ContactInfoList; otherwise the image falls back to Unknown rather
                            // than Offline.
                            if (this.m_communicatorClient.IsConnected && this.m_communicatorClient.ContactInfoList.Contains(this.m_signInName))
                            {
                                this.m_stateImage = CommunicatorPresenceStateInformationProvider.GetStateImage(this.m_communicatorClient.ContactInfoList[this.m_signInName].Availability, this.m_useLargeStateIcons);
                            }
                            else
                            {
                                this.m_stateImage = CommunicatorPresenceStateInformationProvider.GetStateImage(CommunicatorAvailability.Unknown, this.m_useLargeStateIcons);
                            }
                        }
                        else 
                        {
                            // For the signed-in user, a connected client leaves the previous image
                            // unchanged; only a disconnected client forces Offline.
                            if (!this.m_communicatorClient.IsConnected)
                            {
                                this.m_stateImage = CommunicatorPresenceStateInformationProvider.GetStateImage(CommunicatorAvailability.Offline, this.m_useLargeStateIcons);
                            }
                        }
                    }
                }
            }
        }

        #endregion // SignInName

        #region AllowStateControl

        /// <summary>
        /// Gets or sets the allow state control.
        /// </summary>
        /// <value>The allow state control.</value>
        [System.ComponentModel.DefaultValue(true)]
        public Boolean AllowStateControl
        {
            get { return this.m_allowStateControl; }
            set
            {
                if (this.m_allowStateControl != value)
                {
                    this.m_allowStateControl = value;
                }
            }
        }

        #endregion // AllowStateControl

        #region UseLargeStateIcons

        /// <summary>
        /// Gets or sets a value indicating whether [use large state icon].
        /// </summary>
        /// <value><c>true</c> if [use large state icon]; otherwise, <c>false</c>.</value>
        [System.ComponentModel.DefaultValue(true)]
        public Boolean UseLargeStateIcons
        {
            get { return this.m_useLargeStateIcons; }
            set
            {
                if (this.m_useLargeStateIcons != value)
                {
                    // The same three-way rule as SignInName re-picks the image so its size follows
                    // the new setting; outside a live client it always falls back to Unknown.
                    this.m_useLargeStateIcons = value;
                    
                    //Update the state image
                    if (!this.IsInDesigner && this.m_communicatorClient != null)
                    {
                        if (this.m_signInName == String.Empty)
                        {
                            this.m_stateImage = CommunicatorPresenceStateInformationProvider.GetStateImage(CommunicatorAvailability.Unknown, this.m_useLargeStateIcons);
                        }
                        else if (this.m_signInName != this.m_communicatorClient.MySignInName)
                        {
                            if (this.m_communicatorClient.IsConnected && this.m_communicatorClient.ContactInfoList.Contains(this.m_signInName))
                            {
                                this.m_stateImage = CommunicatorPresenceStateInformationProvider.GetStateImage(this.m_communicatorClient.ContactInfoList[this.m_signInName].Availability, this.m_useLargeStateIcons);
                            }
                            else
                            {
                                this.m_stateImage = CommunicatorPresenceStateInformationProvider.GetStateImage(CommunicatorAvailability.Unknown, this.m_useLargeStateIcons);
                            }
                        }
                        else
                        {
                            if (!this.m_communicatorClient.IsConnected)
                            {
                                this.m_stateImage = CommunicatorPresenceStateInformationProvider.GetStateImage(CommunicatorAvailability.Offline, this.m_useLargeStateIcons);
                            }
                        }
                    }
                    else
                    {
                        this.m_stateImage = CommunicatorPresenceStateInformationProvider.GetStateImage(CommunicatorAvailability.Unknown, this.m_useLargeStateIcons);
                    }
                }
            }
        }

        #endregion // UseLargeStateIcons

        #region ShowTooltip

        /// <summary>
        /// Gets or sets a value indicating whether [show tooltip].
        /// </summary>
        /// <value><c>true</c> if [show tooltip]; otherwise, <c>false</c>.</value>
        [System.ComponentModel.DefaultValue(true)]
        public Boolean ShowTooltip
        {
            get { return this.statusToolTip.Active; }
            set { this.statusToolTip.Active = value; }
        }

        #endregion // ShowTooltip

        /// <summary>
        /// Gets the name of the display.
        /// </summary>
        /// <value>The name of the display.</value>
        public String DisplayName
        {
            get
            {
                String displayName = String.Empty;

                if (!this.IsInDesigner && this.m_communicatorClient != null && this.m_communicatorClient.IsConnected)
                {
                    // Only contacts other than the signed-in user are looked up in
                    // ContactInfoList; the user's own name comes from MyDisplayName. Anything
                    // else, or a disconnected client, yields an empty string.
                    if (this.m_signInName != this.m_communicatorClient.MySignInName && this.m_communicatorClient.ContactInfoList.Contains(this.m_signInName))
                    {
                        displayName = this.m_communicatorClient.ContactInfoList[this.m_signInName].DisplayName;
                    }
                    else if (this.m_signInName == this.m_communicatorClient.MySignInName)
                    {
                        displayName = this.m_communicatorClient.MyDisplayName;
                    }
                }

                return displayName;
            }
        }

        /// <summary>
        /// Gets the presence note.
        /// </summary>
        /// <value>The presence note.</value>
        public String PresenceNote
        {
            get
            {
                String presenceNote = String.Empty;
                if (!this.IsInDesigner && this.m_communicatorClient != null && this.m_communicatorClient.IsConnected)
                {
                    // The signed-in user's own note is never returned; only other contacts have a
                    // note here.
                    if (this.m_signInName != this.m_communicatorClient.MySignInName && this.m_communicatorClient.ContactInfoList.Contains(this.m_signInName))
                    {
                        presenceNote = this.m_communicatorClient.ContactInfoList[this.m_signInName].PresenceNote;
                    }
                }

                return presenceNote;
            }
        }

        /// <summary>
        /// Gets the status text.
        /// </summary>
        /// <value>The status text.</value>
        public String StatusText
        {
            get
            {
                String statusText = Properties.Resources.Unknown;
                // Unknown is returned for the signed-in user, a disconnected client, or a name not
                // in ContactInfoList.
                if (!this.IsInDesigner && this.m_communicatorClient != null && this.m_signInName != this.m_communicatorClient.MySignInName && this.m_communicatorClient.IsConnected && this.m_communicatorClient.ContactInfoList.Contains(this.m_signInName))
                {
                    statusText = this.m_communicatorClient.ContactInfoList[this.m_signInName].StatusText;
                }

                return statusText;
            }
        }
        
        #endregion // Public Properties

        #region Events

        /// <summary>
        /// Fires when the status change event occurs based on the name that is passed in.
        /// </summary>
        public event EventHandler<ContactInfoEventArgs> StatusChange;

        /// <summary>
        /// Raises the <see cref="E:StatusChange"/> event.
        /// </summary>
        /// <param name="e">The <see cref="jaltaRen.Interop.OfficeCommunicator.ContactInfoEventArgs"/> instance containing the event data.</param>
        protected virtual void OnStatusChange(ContactInfoEventArgs e)
        {
            if (this.StatusChange != null)
            {
                this.StatusChange(this, e);
            }
        }

        /// <summary>
        /// Handles the ContactChanged event of the m_communicatorClient control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="jaltaRen.Interop.OfficeCommunicator.ContactInfoEventArgs"/> instance containing the event data.</param>
        private void m_communicatorClient_ContactChanged(object sender, ContactInfoEventArgs e)
        {
            //Update the tooltip
            if (this.m_signInName == e.Key)
            {
                // The event's Index, not the Key, selects the ContactInfoList entry, so Key and
                // Index are expected to refer to the same contact. This assignment and Invalidate
                // run on the raising thread, before the marshalling below.
                this.m_stateImage = CommunicatorPresenceStateInformationProvider.GetStateImage(this.m_communicatorClient.ContactInfoList[e.Index].Availability, this.m_useLargeStateIcons);
                Invalidate();
                try
                {
                    // The tooltip and StatusChange handlers run on the UI thread; Invoke blocks
                    // the raising thread until they finish.
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new MethodInvoker(delegate
                        {
                            this.statusToolTip.SetToolTip(this, this.StatusText);
                            OnStatusChange(e);
                        }));
                    }
                    else
                    {
                        this.statusToolTip.SetToolTip(this, this.StatusText);
                        OnStatusChange(e);
                    }
                }
                catch (Exception ex) 
                {
                    Logger.Log(Level.INFO, "CommunicatorStatusControl", "m_communicatorClient_ContactChanged, Error: " + ex);
                }
               
            }
        }

        #endregion // Events

        #region Control Overrides

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            var statusHolderVisible = false;
            // The 48x33 holder frame is drawn only for the user's own state when the state menu is
            // enabled with large icons; in the designer or without a client it is always shown.
            if (this.m_allowStateControl && this.m_useLargeStateIcons && (this.IsInDesigner || this.m_communicatorClient == null || this.m_signInName == this.m_communicatorClient.MySignInName))
            {
                statusHolderVisible = true;
               
            }
            var statusStart = Point.Empty;
            if (statusHolderVisible)
            {
                e.Graphics.DrawImage(this.m_stateHolderImage, 0, 0, 48, 33);
                // With the holder drawn, the state icon is offset to sit inside the frame.
                statusStart = new Point(6, 5);
            }
            
            // The state icon and photo are drawn only when the provider returns a Lync client;
            // otherwise just the holder frame, if any, is painted.
            if ((CommunicatorClientProvider.GetInstance() as LyncClientCcc) != null)
                {
                    if (this.m_stateImage != null)
                    {
                        if (this.m_stateImage != null)
                        {
                            e.Graphics.DrawImage(this.m_stateImage, new Rectangle(statusStart, this.m_stateImage.Size));
                        }
                        if (statusHolderVisible)
                        {
                            if (this.m_stateImage != null)
                            {
                                // The photo is placed right after the state icon, so its x
                                // position equals the icon width.
                                statusStart = new Point(this.m_stateImage.Width,0);
                            }
                            e.Graphics.DrawImage(this.m_UserPhotoImage, new Rectangle(statusStart, Properties.Resources.DefaultUserPhoto.Size));
                        }
                    }
                    else if (statusHolderVisible)
                    {
                        e.Graphics.DrawImage(this.m_stateHolderImage, 0, 0, 48, 33);
                        statusStart = new Point(6, 5);
                    }
                }

            
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseEnter"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // Hover highlighting follows the same two flags as the holder frame, but not the
            // own-user check, so the image swaps even when no holder is drawn.
            if (this.m_allowStateControl && this.m_useLargeStateIcons)
            {
                this.m_stateHolderImage = Properties.Resources.StatusHolderHighlighted;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseLeave"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (this.m_allowStateControl && this.m_useLargeStateIcons)
            {
                this.m_stateHolderImage = Properties.Resources.StatusHolder;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Click"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            if (this.m_communicatorClient != null)
            {
                // A disconnected client shows the sign-in menu for any contact; the presence menu
                // appears only for the user's own name when state control is allowed.
                if (!this.m_communicatorClient.IsConnected)
                {
                    // Menus open just below the control's bottom-left corner.
                    this.m_communicatorSignInContextMenu.Show(this, 0, this.Height);
                }
                else if (this.m_allowStateControl && this.m_signInName == this.m_communicatorClient.MySignInName)
                {
                    this.m_presenceControlContextMenu.Show(this, 0, this.Height);
                }
            }
        }

        #endregion // Control Overrides

        #region Methods

        /// <summary>
        /// Sends the im request.
        /// </summary>
        /// <param name="sipEndPoint">The sip end point.</param>
        public void SendIMRequest(String sipEndPoint)
        {
            if (this.m_communicatorClient != null)
            {
                this.m_communicatorClient.SendIMRequest(sipEndPoint);
            }
        }

        /// <summary>
        /// Sends the im request.
        /// </summary>
        /// <param name="sipEndPoints">The sip end points.</param>
        public void SendIMRequest(String[] sipEndPoints)
        {
            if (this.m_communicatorClient != null)
            {
                this.m_communicatorClient.SendIMRequest(sipEndPoints);
            }
        }

        /// <summary>
        /// Sends the voice call.
        /// </summary>
        /// <param name="sipEndPoint">The sip end point.</param>
        public void SendVoiceCall(String sipEndPoint)
        {
            if (this.m_communicatorClient != null)
            {
                this.m_communicatorClient.SendVoiceCall(sipEndPoint);
            }
        }

        /// <summary>
        /// Sends the voice call.
        /// </summary>
        /// <param name="sipEndPoints">The sip end points.</param>
        public void SendVoiceCall(String[] sipEndPoints)
        {
            if (this.m_communicatorClient != null)
            {
                this.m_communicatorClient.SendVoiceCall(sipEndPoints);
            }
        }

        /// <summary>
        /// Sends the video call.
        /// </summary>
        /// <param name="sipEndPoint">The sip end point.</param>
        public void SendVideoCall(String sipEndPoint)
        {
            if (this.m_communicatorClient != null)
            {
                this.m_communicatorClient.SendVideoCall(sipEndPoint);
            }
        }

        /// <summary>
        /// Sends the video call.
        /// </summary>
        /// <param name="sipEndPoints">The sip end points.</param>
        public void SendVideoCall(String[] sipEndPoints)
        {
            if (this.m_communicatorClient != null)
            {
                this.m_communicatorClient.SendVideoCall(sipEndPoints);
            }
        }

        #endregion // Methods

        #region Helper Methods

        /// <summary>
        /// Gets a value indicating whether this instance is in designer.
        /// </summary>
        /// <value><c>true</c> if this instance is in designer; otherwise, <c>false</c>.</value>
        /// <remarks>Fix for Visual C++ designer.</remarks>
        private Boolean IsInDesigner
        {
            // DesignMode is false in constructors and for nested controls, so the process name is
            // also checked for the Visual Studio host.
            get { return (base.DesignMode || System.Diagnostics.Process.GetCurrentProcess().ProcessName.Contains("devenv")); }
        }

        /// <summary>
        /// Builds the device control menus.
        /// </summary>
        private void BuildDeviceControlMenus()
        {
            this.m_presenceControlContextMenu = new ContextMenuStrip();
            // BeRightBack and Away share one icon in both sets.
            if ((CommunicatorClientProvider.GetInstance() as LyncClientCcc) != null)
            {
                this.CreatePresenceControlMenuItem(CommunicatorAvailability.Online, Properties.Resources.LyncIdle);
                this.CreatePresenceControlMenuItem(CommunicatorAvailability.Busy, Properties.Resources.LyncBusy);
                this.CreatePresenceControlMenuItem(CommunicatorAvailability.DoNotDisturb, Properties.Resources.LyncDND);
                this.CreatePresenceControlMenuItem(CommunicatorAvailability.BeRightBack, Properties.Resources.LyncAway);
                this.CreatePresenceControlMenuItem(CommunicatorAvailability.Away, Properties.Resources.LyncAway);
                
            }
            else
            {
                this.CreatePresenceControlMenuItem(CommunicatorAvailability.Online, Properties.Resources.presenceOnlineSmall);
                this.CreatePresenceControlMenuItem(CommunicatorAvailability.Busy, Properties.Resources.presenceBusySmall);
                this.CreatePresenceControlMenuItem(CommunicatorAvailability.DoNotDisturb, Properties.Resources.presenceDNDSmall);
                this.CreatePresenceControlMenuItem(CommunicatorAvailability.BeRightBack, Properties.Resources.presenceAwaySmall);
                this.CreatePresenceControlMenuItem(CommunicatorAvailability.Away, Properties.Resources.presenceAwaySmall);
            }

            this.m_communicatorSignInContextMenu = new ContextMenuStrip();
        }

        /// <summary>
        /// Creates the state menu item.
        /// </summary>
        /// <param name="availability">The availability.</param>
        /// <param name="presenceImage">The presence image.</param>
        private void CreatePresenceControlMenuItem(CommunicatorAvailability availability, Image presenceImage)
        {
            // Each item's text comes from the availability; no click handler is attached here.
            this.m_presenceControlContextMenu.Items.Add(CommunicatorPresenceStateInformationProvider.GetStateString(availability), presenceImage);
        }

        #endregion // Helper Methods

        #region Designer Generated Code

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.statusToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // CommunicatorStatusControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Name = "CommunicatorStatusControl";
            this.Size = new System.Drawing.Size(48, 33);

            this.ResumeLayout(false);

        }
        
        #endregion // Designer Generated Code
    }
}
