/*
 * Edits an ordered list of host entries, each either an IPv4 address or a name matching the FQDN
 * pattern. NewValue_TextChanged validates the typed text on every change and sets the Add button
 * and error icon; both the Add button and the Enter key add only through that gate. Selected items
 * can be removed several at a time or moved one place at a time through SwapListValues.
 * SwapListValues reselects the moved item, which lets the repeat loops in OnTopClick and
 * OnBottomClick advance. Callers seed the list with AddItems and read it back through the ListBox
 * property.
 */
namespace YourSiteExplorer.Dialogs
{
    using ComponentFactory.Krypton.Toolkit;
    using static jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using YourSiteExplorer.Properties;
    using Syncfusion.Windows.Forms;

    public class IPAddressListDialog : Office2007Form
    {
        /// <summary>
        /// The lookahead limits total length to 2–253 characters. After it come any number of
        /// labels of 1–63 non-dot characters, each ending in a dot, then a final label of 2–63
        /// non-dot characters and an optional trailing dot. Example: "a.bc" matches, but "abc.d"
        /// fails because its last label has one character.
        /// </summary>
        private static string FQDN_Regex = @"(?=^.{2,253}$)(^(?>[^\.]{1,63}\.)*(?>[^\.]){2,63}\.?$)";

        private IContainer components;
        private Label MessageLabel;
        private TextBox NewValue;
        private ListBox List;
        private ErrorProvider BadIPAddressError;
        private KryptonButton buttonDown;
        private KryptonButton buttonUp;
        private KryptonButton RemoveButton;
        private KryptonButton AddButton;
        private KryptonButton OkButton;
        private KryptonButton CancelBtn;

        public bool HighlightTopRow { get; set; }

        public string Message
        {
            get
            {
                return this.MessageLabel.Text;
            }
            set
            {
                this.MessageLabel.Text = value;
            }
        }

        public ListBox ListBox
        {
            get
            {
                return this.List;
            }
        }

        public IPAddressListDialog()
        {
            this.InitializeComponent();
        }

        public static bool ValidateIPAddress(string arg)
        {
            return (IsValidIPAddress(arg) || IsValidFQDN(arg));
        }

        private static bool IsValidIPAddress(string arg)
        {
            return Regex.IsMatch
                (
                    arg,
                    RegExRuleArgs.GetPattern
                        (
                            RegExPatterns.IPV4
                        )
                );
        }

        private static bool IsValidFQDN(string arg)
        {
            return Regex.IsMatch
                (
                    arg,
                    FQDN_Regex
                );
        }

        private void OnTopClick(object sender, EventArgs e)
        {
            // Each OnUpClick moves the item up one place and reselects it at the new index, so the
            // loop stops at 0. With no selection the index is -1 and the loop does not run.
            while (this.List.SelectedIndex > 0)
            {
                this.OnUpClick(sender, e);
            }
        }

        private void OnUpClick(object sender, EventArgs e)
        {
            int selectedIndex = this.List.SelectedIndex;
            if (selectedIndex >= 1)
            {
                this.SwapListValues(selectedIndex - 1, selectedIndex);
            }
        }

        private void OnDownClick(object sender, EventArgs e)
        {
            int selectedIndex = this.List.SelectedIndex;
            // Skips when the last item or nothing is selected. On an empty list both sides are -1,
            // so nothing happens.
            if ((selectedIndex != (this.List.Items.Count - 1)) && (selectedIndex >= 0))
            {
                this.SwapListValues(selectedIndex + 1, selectedIndex);
            }
        }

        private void OnBottomClick(object sender, EventArgs e)
        {
            // The -1 guard is needed: with no selection, -1 stays below Count - 1 while
            // OnDownClick does nothing, so the loop would never end.
            if (this.List.SelectedIndex >= 0)
            {
                while (this.List.SelectedIndex < (this.List.Items.Count - 1))
                {
                    this.OnDownClick(sender, e);
                }
            }
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            this.List.Items.Add(this.NewValue.Text);
            this.NewValue.Text = string.Empty;
            // Re-runs validation against the cleared box and the grown list, which refreshes the
            // Add button and the error icon.
            this.NewValue_TextChanged(sender, e);
            this.NewValue.Focus();
        }

        private void NewValue_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) && this.AddButton.Enabled)
            {
                this.OnAddClick(sender, e);
            }
        }

        private void OnRemoveClick(object sender, EventArgs e)
        {
            // The selected items are copied first because removing from Items changes
            // SelectedItems during the loop.
            List<object> list = this.List.SelectedItems.Cast<object>().ToList<object>();
            foreach (object obj2 in list)
            {
                this.List.Items.Remove(obj2);
            }
        }

        private void OnDraw(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            e.DrawFocusRectangle();
            if (e.Index != -1)
            {
                Brush black = Brushes.Black;
                Font font = e.Font;
                if ((e.Index == 0) && this.HighlightTopRow)
                {
                    black = Brushes.Black;
                    font = new Font(e.Font.Name, e.Font.Size, FontStyle.Bold);
                }
                e.Graphics.DrawString(((ListBox)sender).Items[e.Index].ToString(), font, black, e.Bounds, StringFormat.GenericTypographic);
                // Only the bold font created here is disposed; e.Font belongs to the event.
                if (!object.ReferenceEquals(font, e.Font))
                {
                    font.Dispose();
                }
            }
        }

        private void SwapListValues(int index1, int index2)
        {
            object obj2 = this.List.Items[index1];
            this.List.Items[index1] = this.List.Items[index2];
            this.List.Items[index2] = obj2;
            // With MultiExtended selection, setting SelectedIndex adds to the selection. Clearing
            // it to -1 first leaves only the moved item selected at index1.
            this.List.SelectedIndex = -1;
            this.List.SelectedIndex = index1;
        }

        internal void AddItems(IEnumerable<object> emailAddresses)
        {
            // Adds the items as given, without the format and duplicate checks that guard the Add
            // button.
            this.List.Items.AddRange(emailAddresses.ToArray<object>());
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            base.Close();
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            base.Close();
        }

        private void List_SelectedValueChanged(object sender, EventArgs e)
        {
            this.RemoveButton.Enabled = this.List.SelectedItem != null;
        }

        private void NewValue_TextChanged(object sender, EventArgs e)
        {
            bool flag = ValidateIPAddress(this.NewValue.Text);
            bool flag2 = this.List.Items.Contains(this.NewValue.Text);
            if (flag && !flag2)
            {
                this.AddButton.Enabled = true;
                this.BadIPAddressError.SetError(this.NewValue, string.Empty);
            }
            else if (flag2)
            {
                this.AddButton.Enabled = false;
                this.BadIPAddressError.SetError(this.NewValue, Resources.ErrorDuplicateIPAddress);
            }
            else
            {
                this.AddButton.Enabled = false;
                this.BadIPAddressError.SetError(this.NewValue, Resources.ErrorInvalidIPAddressOrDNS);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(IPAddressListDialog));
            this.MessageLabel = new Label();
            this.NewValue = new TextBox();
            this.List = new ListBox();
            this.BadIPAddressError = new ErrorProvider(this.components);
            this.buttonDown = new KryptonButton();
            this.buttonUp = new KryptonButton();
            this.RemoveButton = new KryptonButton();
            this.AddButton = new KryptonButton();
            this.OkButton = new KryptonButton();
            this.CancelBtn = new KryptonButton();
            ((ISupportInitialize)this.BadIPAddressError).BeginInit();
            base.SuspendLayout();
            manager.ApplyResources(this.MessageLabel, "MessageLabel");
            this.MessageLabel.Name = "MessageLabel";
            manager.ApplyResources(this.NewValue, "NewValue");
            this.NewValue.Name = "NewValue";
            this.NewValue.TextChanged += new EventHandler(this.NewValue_TextChanged);
            this.NewValue.KeyDown += new KeyEventHandler(this.NewValue_KeyDown);
            this.List.DrawMode = DrawMode.OwnerDrawFixed;
            this.List.FormattingEnabled = true;
            manager.ApplyResources(this.List, "List");
            this.List.Name = "List";
            this.List.SelectionMode = SelectionMode.MultiExtended;
            this.List.DrawItem += new DrawItemEventHandler(this.OnDraw);
            this.List.SelectedValueChanged += new EventHandler(this.List_SelectedValueChanged);
            this.BadIPAddressError.ContainerControl = this;
            manager.ApplyResources(this.buttonDown, "buttonDown");
            this.buttonDown.Name = "buttonDown";
            this.buttonDown.StateCommon.Back.ColorStyle = PaletteColorStyle.ButtonStandalone;
            this.buttonDown.Values.Image = Resources.navigate_down16x16;
            this.buttonDown.Values.Text = manager.GetString("buttonDown.Values.Text");
            this.buttonDown.Click += new EventHandler(this.OnDownClick);
            manager.ApplyResources(this.buttonUp, "buttonUp");
            this.buttonUp.Name = "buttonUp";
            this.buttonUp.StateCommon.Back.ColorStyle = PaletteColorStyle.ButtonStandalone;
            this.buttonUp.Values.Image = Resources.navigate_up16x16;
            this.buttonUp.Values.Text = manager.GetString("buttonUp.Values.Text");
            this.buttonUp.Click += new EventHandler(this.OnUpClick);
            manager.ApplyResources(this.RemoveButton, "RemoveButton");
            this.RemoveButton.Name = "RemoveButton";
            this.RemoveButton.StateCommon.Back.ColorStyle = PaletteColorStyle.ButtonStandalone;
            this.RemoveButton.Values.Text = manager.GetString("RemoveButton.Values.Text");
            this.RemoveButton.Click += new EventHandler(this.OnRemoveClick);
            manager.ApplyResources(this.AddButton, "AddButton");
            this.AddButton.Name = "AddButton";
            this.AddButton.StateCommon.Back.ColorStyle = PaletteColorStyle.ButtonStandalone;
            this.AddButton.Values.Text = manager.GetString("AddButton.Values.Text");
            this.AddButton.Click += new EventHandler(this.OnAddClick);
            manager.ApplyResources(this.OkButton, "OkButton");
            this.OkButton.DialogResult = DialogResult.OK;
            this.OkButton.Name = "OkButton";
            this.OkButton.StateCommon.Back.ColorStyle = PaletteColorStyle.ButtonStandalone;
            this.OkButton.Values.Text = manager.GetString("OkButton.Values.Text");
            this.OkButton.Click += new EventHandler(this.OnOkClick);
            manager.ApplyResources(this.CancelBtn, "CancelBtn");
            this.CancelBtn.DialogResult = DialogResult.Cancel;
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.StateCommon.Back.ColorStyle = PaletteColorStyle.ButtonStandalone;
            this.CancelBtn.Values.Text = manager.GetString("CancelBtn.Values.Text");
            this.CancelBtn.Click += new EventHandler(this.OnCancelClick);
            manager.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            base.Controls.Add(this.NewValue);
            base.Controls.Add(this.List);
            base.Controls.Add(this.OkButton);
            base.Controls.Add(this.AddButton);
            base.Controls.Add(this.buttonUp);
            base.Controls.Add(this.buttonDown);
            base.Controls.Add(this.RemoveButton);
            base.Controls.Add(this.CancelBtn);
            base.Controls.Add(this.MessageLabel);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "IPAddressListDialog";
            base.ShowIcon = false;
            ((ISupportInitialize)this.BadIPAddressError).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
