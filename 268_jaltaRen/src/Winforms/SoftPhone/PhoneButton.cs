/*
 * Shows one soft-phone key as a picture with a caption and a right-click menu, all supplied by a
 * PhoneButtonDefinition that the button takes over and disposes. The definition's CaptionChanged
 * and ButtonImageChanged events are moved onto the UI thread and refresh the label, the picture
 * and the control size. A click on the picture calls the definition's performButtonClick, which
 * runs the subclass's handleButtonClick and then raises Click. ContextMenuItemDefinition objects
 * form a tree that is turned into menu items once per definition, and the definition's
 * IsContextMenuVisible decides which items show each time the menu opens.
 */
using jaltaRen.Framework.Common.Logging;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.WinForms.SoftPhone
{
    public partial class PhoneButton : UserControl
    {
        /// <summary>
        /// Owned by this control: it is unhooked and disposed when replaced or when DestroyButton
        /// runs.
        /// </summary>
        private PhoneButtonDefinition m_definition;
        /// <summary>
        /// Layout mode: 0 selects the big image with room for the caption below it, and any other
        /// value selects the small image with no caption room.
        /// </summary>
        private int m_iSize;

        public PhoneButton(PhoneButtonDefinition defintion, int initialSize)
        {
            // Set before SetButtonDefinition because changeButtonImage reads it for the first
            // sizing.
            this.m_iSize = initialSize;
            this.InitializeComponent();
            this.SetButtonDefinition(defintion);
        }

        /// <summary>
        /// Releases any previous definition, then builds caption, image, size and menu from the new
        /// one before listening for its change events.
        /// </summary>
        private void SetButtonDefinition(PhoneButtonDefinition definition)
        {
            // The old definition loses its handlers and menu items before it is disposed, so a
            // late event from it cannot update this control.
            if (this.m_definition != null)
            {
                this.m_definition.CaptionChanged -= new System.EventHandler(this.m_definition_CaptionChanged);
                this.m_definition.ButtonImageChanged -= new System.EventHandler(this.m_definition_ButtonImageChanged);
                this.phoneButtonMenuStrip.Items.Clear();
                this.m_definition.Dispose();
                this.m_definition = null;
            }
            this.m_definition = definition;
            // The caption comes before the image because changeButtonImage compares the image
            // width with lblCaption.Width.
            this.changeCaption();
            this.changeButtonImage();
            this.populateContextMenuItems();
            // Subscribing after the first refresh means every later change goes through the
            // thread-marshalling handlers.
            this.m_definition.CaptionChanged += new System.EventHandler(this.m_definition_CaptionChanged);
            this.m_definition.ButtonImageChanged += new System.EventHandler(this.m_definition_ButtonImageChanged);
        }

        /// <summary>
        /// Does the same teardown as SetButtonDefinition but leaves no definition, so
        /// ButtonDefinition returns null afterwards; a second call does nothing.
        /// </summary>
        public void DestroyButton()
        {
            if (this.m_definition != null)
            {
                this.m_definition.CaptionChanged -= new System.EventHandler(this.m_definition_CaptionChanged);
                this.m_definition.ButtonImageChanged -= new System.EventHandler(this.m_definition_ButtonImageChanged);
                this.phoneButtonMenuStrip.Items.Clear();
                this.m_definition.Dispose();
                this.m_definition = null;
            }
        }

        public PhoneButtonDefinition ButtonDefinition
        {
            get { return this.m_definition; }
        }

        /// <summary>
        /// Definition events may be raised on a worker thread; Invoke runs the refresh on the UI
        /// thread and blocks until it finishes.
        /// </summary>
        void m_definition_ButtonImageChanged(object sender, System.EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.changeButtonImage));
            }
            else
            {
                this.changeButtonImage();
            }
        }

        void m_definition_CaptionChanged(object sender, System.EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.changeCaption));
            }
            else
            {
                this.changeCaption();
            }
        }

        /// <summary>
        /// Copies the definition's caption into the label; it expects a definition to be present.
        /// </summary>
        private void changeCaption()
        {
            this.lblCaption.Text = m_definition.Caption;
        }

        /// <summary>
        /// Sizes the control around the chosen image; with no definition nothing changes.
        /// </summary>
        private void changeButtonImage()
        {
            if (this.m_definition != null)
            {
                System.Drawing.Image img = (this.m_iSize == 0 ? this.m_definition.BigButtonImage : this.m_definition.SmallButtonImage);
                pictureBox1.Image = img;
                pictureBox1.Height = img.Height;
                Size sz = img.Size;
                sz.Width = sz.Width + 5;
                // Only the big layout widens to fit the caption. Example: a 48x48 image and a
                // 60-pixel label give 53, which is less than 60, so the width becomes 65; a 16x16
                // small image gives 21x16.
                if (this.m_iSize == 0 && sz.Width < lblCaption.Width)
                {
                    sz.Width = this.lblCaption.Width + 5;
                }
                // Adds 24 pixels of height below the big image for the caption, so the 48x48 case
                // ends at 65x72.
                sz.Height = sz.Height + (this.m_iSize == 0 ? 24 : 0);
                this.Size = sz;
            }
        }

        /// <summary>
        /// Adds one top-level item per definition, names it with MenuKey so the Opening handler can
        /// look it up, and recurses into the children.
        /// </summary>
        private void populateContextMenuItems()
        {
            // A null enumerator means the button has no context menu at all.
            IEnumerator<ContextMenuItemDefinition> menus = this.m_definition.ContextMenus;
            if (menus != null)
            {
                while (menus.MoveNext())
                {
                    ToolStripItem menuItem = phoneButtonMenuStrip.Items.Add(menus.Current.Caption, null, menus.Current.OnClickHandler);
                    menuItem.Name = menus.Current.MenuKey;
                    populateContextMenuItems(menus.Current.ChildMenus, menuItem as ToolStripMenuItem);
                }
                menus.Dispose();
            }
        }

        /// <summary>
        /// Adds the child definitions under toolStrip and recurses for each grandchild; each
        /// enumerator is disposed once it has been read.
        /// </summary>
        private void populateContextMenuItems(IEnumerator<ContextMenuItemDefinition> contextMenus, ToolStripMenuItem toolStrip)
        {
            if (contextMenus != null)
            {
                int iSelectedItemIndex = 0;
                ToolStrip ownerToolStrip = null;

                // While children are added, an item sitting on a drop-down is taken out of its
                // owner, and its index is kept so it can go back in the same place.
                if (toolStrip.IsOnDropDown)
                {
                    ownerToolStrip = toolStrip.Owner;
                    if (ownerToolStrip != null)
                    {
                        iSelectedItemIndex = ownerToolStrip.Items.IndexOf(toolStrip);
                        ownerToolStrip.Items.RemoveAt(iSelectedItemIndex);
                    }
                }

                while (contextMenus.MoveNext())
                {
                    ToolStripItem menuItem = toolStrip.DropDownItems.Add(contextMenus.Current.Caption, null, contextMenus.Current.OnClickHandler);
                    menuItem.Name = contextMenus.Current.MenuKey;
                    populateContextMenuItems(contextMenus.Current.ChildMenus, menuItem as ToolStripMenuItem);
                }

                // The item is put back only if an owner was found and it no longer reports being
                // on a drop-down.
                if (!toolStrip.IsOnDropDown && null != ownerToolStrip)
                {
                    ownerToolStrip.Items.Insert(iSelectedItemIndex, toolStrip);
                }
                contextMenus.Dispose();
            }
        }

        public string Caption
        {
            get { return this.lblCaption.Text; }
        }

        public Control ButtonControl
        {
            get { return this.pictureBox1; }
        }

        /// <summary>
        /// Taken straight from the definition, so it must not be read after DestroyButton.
        /// </summary>
        public string ToolTipCaption
        {
            get
            {
                return this.m_definition.ToolTip;
            }
        }

        /// <summary>
        /// AlwaysVisible overrides a request to hide, so the button cannot be hidden while it is
        /// set. Without a definition, the requested visibility is applied as given.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            base.SetVisibleCore(value || (this.m_definition != null && this.m_definition.AlwaysVisible));
        }

        private void PhoneButton_MouseEnter(object sender, System.EventArgs e)
        {
            this.OnMouseEnter(e);
        }

        private void PhoneButton_MouseLeave(object sender, System.EventArgs e)
        {
            this.OnMouseLeave(e);
        }

        /// <summary>
        /// Only the picture is wired to this handler, so a click on the caption label does not
        /// press the key.
        /// </summary>
        private void pictureBox1_Click(object sender, System.EventArgs e)
        {
            Logger.Log(Level.Information, "User Clicked Softkey");
            this.m_definition.performButtonClick();
        }

        /// <summary>
        /// Runs every time the menu opens: it sets visibility on items up to three levels deep and
        /// cancels the opening when no top-level item is visible.
        /// </summary>
        private void phoneButtonMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // Stays true for an empty menu or a missing definition, so no empty menu pops up.
                bool bCancel = true;
                if (m_definition != null && phoneButtonMenuStrip != null && phoneButtonMenuStrip.Items != null && phoneButtonMenuStrip.Items.Count > 0)
                {
                    foreach (ToolStripItem toolStripItem in phoneButtonMenuStrip.Items)
                    {
                        // One visible top-level item is enough to let the menu open.
                        if (m_definition.IsContextMenuVisible(toolStripItem.Name))
                        {
                            bCancel = false;
                        }
                        ToolStripMenuItem item = toolStripItem as ToolStripMenuItem;
                        item.Visible = m_definition.IsContextMenuVisible(item.Name);
                        if (item != null && item.DropDownItems != null && item.DropDownItems.Count > 0)
                        {
                            for (int i = 0; i < item.DropDownItems.Count; i++)
                            {
                                var dropDownMenuItems = item.DropDownItems[i] as ToolStripMenuItem;
                                dropDownMenuItems.Visible = m_definition.IsContextMenuVisible(dropDownMenuItems.Name);

                                if (dropDownMenuItems != null && dropDownMenuItems.DropDownItems != null && dropDownMenuItems.DropDownItems.Count > 0)
                                {
                                    for (int j = 0; j < dropDownMenuItems.DropDownItems.Count; j++)
                                    {
                                        var subMenuItems = dropDownMenuItems.DropDownItems[j] as ToolStripMenuItem;
                                        subMenuItems.Visible = m_definition.IsContextMenuVisible(subMenuItems.Name);
                                    }
                                }
                            }
                        }
                    }
                }
                // If an exception is thrown before this line, it is logged below and e.Cancel
                // keeps the value it had on entry.
                e.Cancel = bCancel;
            }
            catch (System.Exception ex)
            {
                Logger.Log(Level.Debug, "PhoneButton::phoneButtonMenuStrip_Opening {0} {1}", ex.Message, ex.StackTrace);
            }
        }
    }

    /// <summary>
    /// One menu entry: a key used for lookups and visibility checks, the shown text, a click
    /// handler and an optional enumerator of children.
    /// </summary>
    public class ContextMenuItemDefinition
    {
        private string m_strMenuKey;
        private string m_strCaption;
        private System.EventHandler m_onClickHandler;
        /// <summary>
        /// Held as an enumerator, so it can be walked only once; PhoneButton disposes it after
        /// building the items.
        /// </summary>
        private IEnumerator<ContextMenuItemDefinition> m_childMenus;

        public ContextMenuItemDefinition(string strMenuKey, string strCaption, System.EventHandler onClickHandler)
            : this(strMenuKey, strCaption, onClickHandler, null)
        {
        }

        public ContextMenuItemDefinition(string strMenuKey, string strCaption, System.EventHandler onClickHandler, IEnumerator<ContextMenuItemDefinition> childMenus)
        {
            this.m_strMenuKey = strMenuKey;
            this.m_strCaption = strCaption;
            this.m_onClickHandler = onClickHandler;
            this.m_childMenus = childMenus;
        }

        public string MenuKey
        {
            get { return this.m_strMenuKey; }
        }

        public string Caption
        {
            get { return this.m_strCaption; }
        }

        public System.EventHandler OnClickHandler
        {
            get { return this.m_onClickHandler; }
        }

        public IEnumerator<ContextMenuItemDefinition> ChildMenus
        {
            get { return this.m_childMenus; }
        }
    }

    /// <summary>
    /// Base for what each key shows and does; subclasses supply the text, images, menu and click
    /// behaviour, and call the protected On methods to tell the button about changes.
    /// </summary>
    public abstract class PhoneButtonDefinition : System.IDisposable
    {
        private bool m_bAlwaysVisible;
        private SoftPhoneState m_softPhoneState;
        protected string m_strData;
        protected bool m_bDropdownOnly;

        public abstract string Caption { get; }
        public abstract string ToolTip { get; }
        public abstract System.Drawing.Image SmallButtonImage { get; }
        public abstract System.Drawing.Image BigButtonImage { get; }
        public abstract bool IsAvailable { get; }

        /// <summary>
        /// May return null for no menu; PhoneButton builds the items from it once for each
        /// definition it is given.
        /// </summary>
        public abstract IEnumerator<ContextMenuItemDefinition> ContextMenus { get; }
        public abstract bool IsContextMenuVisible(string MenuKey);

        /// <summary>
        /// The key's action, shared by a click on the button (performButtonClick) and by a menu
        /// item wired to ItemClickHandler.
        /// </summary>
        internal abstract void handleButtonClick();

        public PhoneButtonDefinition(SoftPhoneState state, string strData)
        {
            this.m_bDropdownOnly = false;
            this.m_softPhoneState = state;
            this.m_bAlwaysVisible = false;
            this.m_strData = strData;
        }

        public SoftPhoneState SoftPhoneState
        {
            get { return this.m_softPhoneState; }
        }

        public event System.EventHandler Click;

        public bool AlwaysVisible
        {
            get { return this.m_bAlwaysVisible; }
            set { this.m_bAlwaysVisible = value; }
        }

        public bool IsDropDownOnly
        {
            get { return this.m_bDropdownOnly; }
        }

        /// <summary>
        /// Has the EventHandler signature, so it can be given as a ContextMenuItemDefinition click
        /// handler; unlike performButtonClick it does not raise Click.
        /// </summary>
        public void ItemClickHandler(object sender, System.EventArgs e)
        {
            this.handleButtonClick();
        }

        /// <summary>
        /// The subclass action runs first and then Click is raised, so subscribers see the state
        /// after the action.
        /// </summary>
        internal void performButtonClick()
        {
            this.handleButtonClick();

            if (Click != null)
            {
                Click(this, System.EventArgs.Empty);
            }
        }

        public event System.EventHandler CaptionChanged;

        public event System.EventHandler ButtonImageChanged;

        public event System.EventHandler ButtonFlash;

        protected void OnCaptionChanged()
        {
            if (CaptionChanged != null)
            {
                CaptionChanged(this, System.EventArgs.Empty);
            }
        }

        protected void OnFlashButton()
        {
            if (this.ButtonFlash != null)
            {
                ButtonFlash(this, System.EventArgs.Empty);
            }
        }

        protected void OnButtonImageChanged()
        {
            if (ButtonImageChanged != null)
            {
                ButtonImageChanged(this, System.EventArgs.Empty);
            }
        }

        /// <summary>
        /// Does nothing here; subclasses can override it to release their resources when the owning
        /// PhoneButton replaces or destroys the definition.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }
}
