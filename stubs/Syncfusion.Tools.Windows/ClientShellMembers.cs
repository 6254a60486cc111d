// Stand-in members of Syncfusion Tools (WinForms) that 268's client shell calls: see Wizard.cs.
using System.ComponentModel;

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class WizardControlPage
    {
        public WizardControlPage() { }

        /// <summary>A designer page: added to the form's components so it is disposed with them.</summary>
        public WizardControlPage(IContainer container) : this()
        {
            container?.Add(this);
        }
    }
}

namespace Syncfusion.Windows.Forms.Tools
{
    public partial class DateTimePickerAdv
    {
        private bool m_isNullDate;

        /// <summary>True while the picker shows no date (only when EnableNullDate); picking a date clears it.</summary>
        public bool IsNullDate
        {
            get { return EnableNullDate && m_isNullDate; }
            set { m_isNullDate = value; }
        }

        protected override void OnValueChanged(System.EventArgs eventargs)
        {
            m_isNullDate = false;
            base.OnValueChanged(eventargs);
        }
    }
}

namespace Syncfusion.Windows.Forms.Tools
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// The status bar: a panel docked at the bottom of its form that lays its panels out in a
    /// row, left-aligned panels from the left and right-aligned ones from the right, Spacing
    /// apart; with AutoHeightControls it fits its height to the tallest panel.
    /// </summary>
    public partial class StatusBarAdv
    {
        public bool AutoHeightControls { get; set; } = true;

        protected override void OnCreateControl()
        {
            if (Dock == DockStyle.None) Dock = DockStyle.Bottom;
            base.OnCreateControl();
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            var panels = Controls.Cast<Control>().Where(c => c.Visible).ToList();
            if (AutoHeightControls && panels.Count > 0) Height = panels.Max(c => c.Height) + Padding.Vertical;
            int left = Padding.Left, right = ClientSize.Width - Padding.Right;
            foreach (var c in panels)
            {
                var panel = c as StatusBarAdvPanel;
                if (panel != null && panel.SizeToContent) panel.Width = TextRenderer.MeasureText(panel.Text, panel.Font).Width + 8;
                if (panel != null && panel.Alignment == HorizontalAlignment.Right)
                {
                    right -= c.Width;
                    c.Location = new Point(right, Padding.Top);
                    right -= Spacing.Width;
                }
                else
                {
                    c.Location = new Point(left, Padding.Top);
                    left += c.Width + Spacing.Width;
                }
            }
        }
    }

    /// <summary>A status bar panel: its border (3-D on the given sides, or a single line), and whether its width follows its text.</summary>
    public partial class StatusBarAdvPanel
    {
        public Border3DStyle Border3DStyle { get; set; }
        public Border3DSide BorderSides { get; set; } = Border3DSide.All;
        public ButtonBorderStyle BorderSingle { get; set; } = ButtonBorderStyle.None;
        public Color BorderColor { get; set; }
        public bool SizeToContent { get; set; }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Parent?.PerformLayout();
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            if (BorderSingle != ButtonBorderStyle.None)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, BorderColor.IsEmpty ? SystemColors.ControlDark : BorderColor, BorderSingle);
            else if (Border3DStyle != 0)
                ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle, BorderSides);
        }
    }

    /// <summary>The ribbon's quick-access texts, set for the user's language.</summary>
    public partial class SystemTextValues
    {
        public string QuickAccessCustomizeCaptionText { get; set; }
        public string QuickAccessPlaceBelowText { get; set; }
        public string QuickAccessPlaceAboveText { get; set; }
        public string QuickAccessMinimizeRibbon { get; set; }
    }

    /// <summary>The items of the ribbon's context menu, which its handlers may remove before it opens.</summary>
    public partial class ContextMenuEventArgs
    {
        public List<ToolStripItem> ContextMenuItems { get; } = new List<ToolStripItem>();
    }

    /// <summary>The quick-access customize drop-down about to open.</summary>
    public partial class DropDownEventArgs
    {
        public DropDownEventArgs() { }
        public DropDownEventArgs(ToolStripDropDown dropDown) { DropDown = dropDown; }
        public ToolStripDropDown DropDown { get; private set; }
    }

    /// <summary>A quick-access button that mirrors a ribbon button: its image, text and click.</summary>
    public partial class QuickButtonReflectable : ToolStripButton
    {
        public QuickButtonReflectable(ToolStripButton button) : base(button.Text, button.Image, (s, e) => button.PerformClick())
        {
            ToolTipText = button.ToolTipText;
            Enabled = button.Enabled;
            button.EnabledChanged += (s, e) => Enabled = button.Enabled;
        }
    }

    public partial class RibbonControlAdv
    {
        readonly HashSet<ToolStripItem> notInCustomQuickAccess = new HashSet<ToolStripItem>();
        bool minimized;

        /// <summary>Whether an item is offered in the quick-access customize dialog.</summary>
        public void SetUseInCustomQuickAccessDialog(ToolStripItem item, bool use)
        {
            if (use) notInCustomQuickAccess.Remove(item); else notInCustomQuickAccess.Add(item);
        }

        /// <summary>Whether the ribbon draws and manages its form's frame (off while the form is docked to a screen edge).</summary>
        public bool IsFormManager { get; set; } = true;
        public bool AllowCollapse { get; set; } = true;
        public bool ShowQuickPanelBelowRibbon { get; set; }
        public bool QuickPanelVisible { get; set; } = true;

        /// <summary>Collapses the ribbon to its tab row (the selected tab's panel is hidden) or expands it.</summary>
        public bool MinimizePanel
        {
            get { return minimized; }
            set
            {
                minimized = value;
                if (SelectedTab?.Panel != null) SelectedTab.Panel.Visible = !value;
            }
        }

        /// <summary>Reads the ribbon's stored state (collapsed, quick panel below): the values SaveState wrote.</summary>
        public void LoadState(Syncfusion.Runtime.Serialization.AppStateSerializer serializer)
        {
            object value = serializer.DeserializeObject("RibbonControlAdv.Minimized");
            if (value is bool b) MinimizePanel = b;
            value = serializer.DeserializeObject("RibbonControlAdv.QuickPanelBelow");
            if (value is bool below) ShowQuickPanelBelowRibbon = below;
        }

        public void SaveState(Syncfusion.Runtime.Serialization.AppStateSerializer serializer)
        {
            serializer.SerializeObject("RibbonControlAdv.Minimized", MinimizePanel);
            serializer.SerializeObject("RibbonControlAdv.QuickPanelBelow", ShowQuickPanelBelowRibbon);
        }
    }

    public partial class ToolStripGallery
    {
        public ToolstripGalleryBorderStyle BorderStyle { get; set; }
        public Padding ItemPadding { get; set; }
    }

    public partial class DockingManager
    {
        /// <summary>The docked control last activated, or null.</summary>
        public Control ActiveControl { get; private set; }
    }
}
