/*
 * Shows the local user's name, status text and status icon, and lets them pick a new status from a
 * drop-down menu. Clicking the icon, name, arrow or description opens the menu. Choosing
 * Available, Away, Busy or Do Not Disturb builds a ChatUser from the app identity's EndPoint and
 * the chosen status, then raises UserStatusChanged. The control never updates its own labels on a
 * choice; the owner sets them through the properties.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.WinForm_Applications.ClientShell.Winforms.Chat;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;

namespace jaltaRen.WinForms.Chat
{
    public partial class ChatClientStatusPanel : UserControl
    {
        public ChatClientStatusPanel()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the menu items this method assigns
            // images to.
            InitResources();
        }

        [Browsable( false )]
        public string StatusDescription
        {
            set { this.lblMyStatusDescription.Text = value; }
            get { return lblMyStatusDescription.Text; }
        }

        [Browsable( false )]
        public string StatusUserName
        {
            set { this.lblMyStatusUserName.Text = value; }
            get { return lblMyStatusUserName.Text; }
        }

        [Browsable( false )]
        public ChatUserStatus StatusIconIndex
        {
            // Write-only. FormChatClient.GetImageIndex turns the status into a slot in
            // imageListStatus, whose designer keys are 0 offline, 1 online, 2 away, 3 unknown, 4
            // busy and 5 dnd.
            set { this.lblMyStatusIcon.ImageIndex = FormChatClient.GetImageIndex( value ); }
        }

        [Browsable( false )]
        public bool ExtendedStateVisible
        {
            get
            {
                // Available is read instead of Visible because Visible reports false whenever the
                // menu is closed, while Available reports the state that was set.
                return this.contextMenuItemMyStatusBusy.Available;
            }
            set
            {
                // Busy and Do Not Disturb are always toggled together, so the getter reads only
                // the Busy item.
                this.contextMenuItemMyStatusBusy.Visible = value;
                this.contextMenuItemMyStatusDND.Visible = value;
            }
        }

        private void ShowMyStatusContextMenu( object sender, MouseEventArgs e )
        {
            // The menu opens at this control's bottom-left corner, given in this control's
            // own coordinates, so it sits directly under the panel.
            this.contextMenuStripMyStatus.Show( this, new Point( 0, this.Height ) );
        }

        private void contextMenuItemMyStatusOnline_Click( object sender, EventArgs e )
        {
            StatusChanged( ChatUserStatus.Online );
        }

        private void contextMenuItemMyStatusAway_Click( object sender, EventArgs e )
        {
            StatusChanged( ChatUserStatus.Away );
        }

        private void contextMenuItemMyStatusBusy_Click( object sender, EventArgs e )
        {
            StatusChanged( ChatUserStatus.Busy );
        }

        private void contextMenuItemMyStatusDND_Click( object sender, EventArgs e )
        {
            StatusChanged( ChatUserStatus.DoNotDisturb );
        }

        public event EventHandler<ChatUserStatusChangedEventArgs> UserStatusChanged;
        /// <summary>
        /// With no subscribers, a menu choice changes nothing.
        /// </summary>
        private void OnUserStatusChanged( ChatUserStatusChangedEventArgs e )
        {
            if ( UserStatusChanged != null )
            {
                UserStatusChanged( this, e );
            }
        }

        private void StatusChanged( ChatUserStatus status )
        {
            // The event carries the identity's EndPoint and the new status, not the name shown in
            // the panel.
            ChatUser user = new ChatUser( WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EndPoint, status );
            ChatUserStatusChangedEventArgs e = new ChatUserStatusChangedEventArgs( user );
            OnUserStatusChanged( e );
        }

        private void InitResources()
        {
            ComponentResourceManager resources = new ComponentResourceManager( typeof( ChatClientStatusPanel ) );
            this.contextMenuItemMyStatusOnline.Image = Properties.Resources.onlinestatus;
            // Applies any localized properties stored under the item's name, after the image has
            // been set.
            resources.ApplyResources( this.contextMenuItemMyStatusOnline, "contextMenuItemMyStatusOnline" );

            this.contextMenuItemMyStatusAway.Image = Properties.Resources.awaystatus;
            resources.ApplyResources( this.contextMenuItemMyStatusAway, "contextMenuItemMyStatusAway" );

            this.contextMenuItemMyStatusBusy.Image = Properties.Resources.busystatus;
            resources.ApplyResources( this.contextMenuItemMyStatusBusy, "contextMenuItemMyStatusBusy" );

            this.contextMenuItemMyStatusDND.Image = Properties.Resources.dndstatus;
            resources.ApplyResources( this.contextMenuItemMyStatusDND, "contextMenuItemMyStatusDND" );

            // Be right back reuses the away image.
            this.contextMenuItemMyStatusBRB.Image = Properties.Resources.awaystatus;
            resources.ApplyResources( this.contextMenuItemMyStatusBRB, "contextMenuItemMyStatusBRB" );

            this.contextMenuItemMyStatusOffline.Image = Properties.Resources.offlinestatus;
            resources.ApplyResources( this.contextMenuItemMyStatusOffline, "contextMenuItemMyStatusOffline" );

        }
    }
}
