// Stand-in for Syncfusion.Tools.Windows: the combo box, button edit, currency edit, scrollers frame,
// command bars with their bar manager, and the docking/tab/tree event arguments the parts handle.
// Controls are built from the nearest WinForms controls; a command bar is a panel holding its
// controls, docked at the top of the manager's form (or floating in a tool window).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools.XPMenus;

namespace Syncfusion.Windows.Forms.Tools
{
    public class DockContextMenuEventArgs : CancelEventArgs
    {
        public DockContextMenuEventArgs(PopupMenu menu, Control owner) { ContextMenu = menu; Owner = owner; }
        public PopupMenu ContextMenu { get; }
        public Control Owner { get; }
    }
    public delegate void DockContextMenuEventHandler(object sender, DockContextMenuEventArgs arg);

    public class DragAllowEventArgs : CancelEventArgs
    {
        public DragAllowEventArgs(Control control) { Control = control; }
        public Control Control { get; }
    }
    public delegate void DragAllowEventHandler(object sender, DragAllowEventArgs arg);

    public partial class DockingManager
    {
        public event DockContextMenuEventHandler DockContextMenu;
        public event DragAllowEventHandler DragAllow;

        /// <summary>Shows a docked control's context menu (right click on it) unless a handler cancels it.</summary>
        protected virtual void OnDockContextMenu(DockContextMenuEventArgs arg) { DockContextMenu?.Invoke(this, arg); }
        protected virtual void OnDragAllow(DragAllowEventArgs arg) { DragAllow?.Invoke(this, arg); }

        internal void ShowDockContextMenu(Control owner, Point location)
        {
            var menu = new PopupMenu();
            foreach (var text in new[] { "Floating", "Dockable", "Auto Hide", "Hide" }) menu.ParentBarItem.Items.Add(new BarItem(text));
            var e = new DockContextMenuEventArgs(menu, owner);
            OnDockContextMenu(e);
            if (!e.Cancel) menu.Show(owner, location);
        }

        /// <summary>Whether a docked control may be dragged to another place: DragAllow handlers may refuse.</summary>
        public bool AllowDrag(Control control) { var e = new DragAllowEventArgs(control); OnDragAllow(e); return !e.Cancel; }
    }

    public class DropDownPopupEventArgs : CancelEventArgs
    {
        public DropDownPopupEventArgs(ParentBarItem item) { ParentBarItem = item; }
        public ParentBarItem ParentBarItem { get; }
    }
    public delegate void DropDownPopupEventHandler(object sender, DropDownPopupEventArgs e);

    public class TreeViewAdvCancelableSelectionEventArgs : CancelEventArgs
    {
        public TreeViewAdvCancelableSelectionEventArgs(TreeNodeAdv node, TreeViewAction action) { Node = node; Action = action; }
        public TreeNodeAdv Node { get; }
        public TreeViewAction Action { get; }
    }
    public delegate void TreeViewAdvCancelableSelectionEventHandler(object sender, TreeViewAdvCancelableSelectionEventArgs e);

    public partial class TreeViewAdv
    {
        public new event TreeViewAdvCancelableSelectionEventHandler BeforeSelect;
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            base.OnBeforeSelect(e);
            var args = new TreeViewAdvCancelableSelectionEventArgs(e.Node as TreeNodeAdv, e.Action) { Cancel = e.Cancel };
            BeforeSelect?.Invoke(this, args);
            e.Cancel = args.Cancel;
        }
    }

    public partial class ToolStripEx
    {
        public enum ColorScheme { Blue, Silver, Black, Managed }

        /// <summary>Where the strip's caption stands (the stand-in draws no caption).</summary>
        public CaptionAlignment CaptionAlignment { get; set; }
    }

    /// <summary>A combo box: an edit box (TextBox) over a drop-down list of the bound items.</summary>
    public partial class ComboBoxAdv : Control
    {
        private readonly ComboBox m_list = new ComboBox { Dock = DockStyle.Fill, IntegralHeight = false };
        private readonly TextBox m_text = new TextBox { BorderStyle = BorderStyle.None, ReadOnly = true };

        public ComboBoxAdv()
        {
            Controls.Add(m_text);
            Controls.Add(m_list);
            m_list.SelectedIndexChanged += (s, e) => { m_text.Text = m_list.Text; OnSelectedIndexChanged(e); };
            m_text.Click += (s, e) => m_list.DroppedDown = true;
            Size = new Size(121, 21);
            Layout += (s, e) => { m_text.SetBounds(2, 2, Math.Max(0, Width - SystemInformation.VerticalScrollBarWidth - 4), Math.Max(0, Height - 4)); m_text.BringToFront(); };
        }

        /// <summary>Whether the user may type a text that is not one of the items.</summary>
        public bool AllowNewText
        {
            get { return !m_text.ReadOnly; }
            set { m_text.ReadOnly = !value; }
        }

        /// <summary>The edit box that shows the selected item's text.</summary>
        public TextBox TextBox => m_text;
        public ComboBox ListBox => m_list;
        public object DataSource { get => m_list.DataSource; set => m_list.DataSource = value; }
        public string DisplayMember { get => m_list.DisplayMember; set => m_list.DisplayMember = value; }
        public string ValueMember { get => m_list.ValueMember; set => m_list.ValueMember = value; }
        public ComboBox.ObjectCollection Items => m_list.Items;
        public object SelectedItem { get => m_list.SelectedItem; set => m_list.SelectedItem = value; }
        public object SelectedValue { get => m_list.SelectedValue; set => m_list.SelectedValue = value; }
        public int SelectedIndex { get => m_list.SelectedIndex; set => m_list.SelectedIndex = value; }
        public ComboBoxStyle DropDownStyle { get => m_list.DropDownStyle; set { m_list.DropDownStyle = value; m_text.ReadOnly = value == ComboBoxStyle.DropDownList; } }
        public VisualStyle Style { get; set; }
        public override Font Font { get => base.Font; set { base.Font = value; m_text.Font = m_list.Font = value; } }
        public event EventHandler SelectedIndexChanged;
        protected virtual void OnSelectedIndexChanged(EventArgs e) => SelectedIndexChanged?.Invoke(this, e);
    }

    /// <summary>A button of a ButtonEdit, at its right end.</summary>
    public class ButtonEditChildButton : Button
    {
        public ButtonEditChildButton() { Width = 22; Dock = DockStyle.Right; FlatStyle = FlatStyle.System; }
        public ButtonTypes ButtonType { get; set; }
        public bool PreventFocus { get; set; }
    }
    public enum ButtonTypes { Browse, Calculator, Calendar, Check, Combo, Down, Left, Redo, Right, Undo, Up, Currency, Normal, SyncfusionCommunicator }

    /// <summary>A text box with buttons beside it.</summary>
    public class ButtonEdit : Panel
    {
        private readonly TextBoxExt m_text = new TextBoxExt { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };

        public ButtonEdit()
        {
            Buttons = new ButtonEditChildButtonCollection(this);
            Controls.Add(m_text);
            BorderStyle = BorderStyle.FixedSingle;
            Size = new Size(121, 22);
            m_text.TextChanged += (s, e) => OnTextChanged(e);
        }

        public TextBoxExt TextBox => m_text;
        public override string Text { get => m_text.Text; set => m_text.Text = value; }
        public ButtonEditChildButtonCollection Buttons { get; }
        /// <summary>The height the edit needs for its font.</summary>
        protected void DetermineHeightsBasedOnFont(Graphics g, ref int height) { height = ComboDropDown.FontHeight(g, Font); }
        public bool ReadOnly { get => m_text.ReadOnly; set => m_text.ReadOnly = value; }
        public bool UseVisualStyle { get; set; }
        /// <summary>How the buttons are drawn (kept as set).</summary>
        public ButtonAppearance ButtonStyle { get; set; }
        /// <summary>Lays the text box and the buttons out again in the edit's bounds (the given height).</summary>
        protected void UpdateTextBoxAndButtonBounds(int height) { Height = height; PerformLayout(); }
        public event ButtonEditClickEventHandler ButtonClicked;
        internal void Clicked(ButtonEditChildButton b) => ButtonClicked?.Invoke(this, new ButtonEditClickEventArgs(b));
    }

    public class ButtonEditChildButtonCollection : List<ButtonEditChildButton>
    {
        private readonly ButtonEdit m_owner;
        internal ButtonEditChildButtonCollection(ButtonEdit owner) { m_owner = owner; }
        public new void Add(ButtonEditChildButton b)
        {
            base.Add(b);
            m_owner.Controls.Add(b);
            b.Click += (s, e) => m_owner.Clicked(b);
        }
    }

    public class ButtonEditClickEventArgs : EventArgs
    {
        public ButtonEditClickEventArgs(ButtonEditChildButton button) { Button = button; }
        public ButtonEditChildButton Button { get; }
    }
    public delegate void ButtonEditClickEventHandler(object sender, ButtonEditClickEventArgs e);

    /// <summary>A currency text box: DecimalValue shown with the culture's currency format.</summary>
    public class CurrencyEdit : Panel
    {
        private readonly CurrencyTextBox m_text = new CurrencyTextBox { Dock = DockStyle.Fill };
        public CurrencyEdit() { Controls.Add(m_text); Size = new Size(121, 22); m_text.TextChanged += (s, e) => OnTextChanged(e); }
        public CurrencyTextBox CurrencyTextBox => m_text;
        public override string Text { get => m_text.Text; set => m_text.Text = value; }
        public decimal DecimalValue { get => m_text.DecimalValue; set { m_text.DecimalValue = value; DecimalValueChanged?.Invoke(this, EventArgs.Empty); } }
        public event EventHandler DecimalValueChanged;
        /// <summary>Calculator options: the stand-in has no built-in calculator, so these are kept and not used.</summary>
        public bool ShowCalculator { get; set; }
        public bool TransferFromCalculator { get; set; }
        public bool TransferToCalculator { get; set; }
    }

    public enum ScrollBarCustomDrawStyles { None, Office2007, Office2010, Office2016, Metro }

    /// <summary>Scroll bars drawn over a scrollable control: the stand-in keeps the control's own scroll bars.</summary>
    public class ScrollersFrame : Component
    {
        private ScrollableControl m_attached;
        public ScrollBarCustomDrawStyles VisualStyle { get; set; }
        public ScrollableControl AttachedTo { get => m_attached; set { m_attached = value; if (value != null) value.AutoScroll = true; } }
    }

    /// <summary>The tool window a floating command bar sits in.</summary>
    public class CommandBarForm : Form
    {
    }

    public enum CommandBarDockState { Top, Bottom, Left, Right, Floating }
    [Flags] public enum CommandBarDockBorder { None = 0, Top = 1, Bottom = 2, Left = 4, Right = 8, All = 15 }

    /// <summary>A bar holding controls: docked at the top of its manager's form, or floating.</summary>
    public class CommandBar : Panel
    {
        private CommandBarDockState m_state = CommandBarDockState.Top;
        private CommandBarForm m_floatForm;

        public CommandBar() { Dock = DockStyle.Top; Height = 26; }
        public int MinHeight { get => MinimumSize.Height; set => MinimumSize = new Size(MinimumSize.Width, value); }
        public int MinLength { get; set; }
        public int MaxLength { get; set; }
        public int RowIndex { get; set; }
        public int RowOffset { get; set; }
        public bool HideDropDownButton { get; set; }
        public bool HideCloseButton { get; set; }
        public bool OccupyFullRow { get; set; }
        public bool ShowDockModeText { get; set; }
        public CommandBarDockBorder AllowedDockBorders { get; set; } = CommandBarDockBorder.All;

        /// <summary>Docks the bar at an edge of its form or floats it in a tool window; raises CommandBarStateChanged.</summary>
        public CommandBarDockState DockState
        {
            get => m_state;
            set
            {
                if (m_state == value) return;
                var host = m_floatForm != null ? (Form)m_floatForm.Owner : FindForm();
                m_state = value;
                if (value == CommandBarDockState.Floating)
                {
                    m_floatForm = new CommandBarForm { FormBorderStyle = FormBorderStyle.SizableToolWindow, Text = Text, ShowInTaskbar = false, Owner = host, ClientSize = Size };
                    Dock = DockStyle.Fill;
                    m_floatForm.Controls.Add(this);
                    if (host != null && host.Visible) m_floatForm.Show();
                }
                else
                {
                    Dock = value == CommandBarDockState.Bottom ? DockStyle.Bottom : value == CommandBarDockState.Left ? DockStyle.Left : value == CommandBarDockState.Right ? DockStyle.Right : DockStyle.Top;
                    if (m_floatForm != null) { host?.Controls.Add(this); m_floatForm.Dispose(); m_floatForm = null; }
                }
                CommandBarStateChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        public event EventHandler CommandBarStateChanged;
    }
}

namespace Syncfusion.Windows.Forms.Tools.XPMenus
{
    /// <summary>A bar of bar items (a menu or tool bar) kept by the bar manager.</summary>
    public class Bar
    {
        public Bar(BarManager manager, string name) { Manager = manager; BarName = name; }
        public BarManager Manager { get; }
        public string BarName { get; set; }
        public string Caption { get; set; }
        public List<BarItem> Items { get; } = new List<BarItem>();
        internal CommandBar Control;
    }

    /// <summary>The bar manager's bars.</summary>
    public class Bars : List<Bar>
    {
    }

    public class BarManager : Component, ISupportInitialize
    {
        public BarManager(IContainer container) { container?.Add(this); DetachedCommandBars = new CommandBarCollection(this); }
        public Bars Bars { get; } = new Bars();
        public BarManager() : this(null) { }
        public CommandBarCollection DetachedCommandBars { get; }
        /// <summary>The bar items registered with the manager (the shell looks its View item up by ID).</summary>
        public List<BarItem> Items { get; } = new List<BarItem>();
        internal virtual void OnBarAdded(CommandBar bar) { }
        public VisualStyle Style { get; set; }
        public Font Font { get; set; }
        public Color MetroColor { get; set; }
        public bool ResetCustomization { get; set; }
        public string CurrentBaseFormType { get; set; }
        public System.IO.MemoryStream BarPositionInfo { get; set; }
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The command bar showing a bar; made (holding a tool strip of its items) the first time it is asked for.</summary>
        public CommandBar GetBarControl(Bar bar)
        {
            if (bar.Control == null)
            {
                var strip = new ToolStrip { Dock = DockStyle.Fill };
                foreach (var item in bar.Items) strip.Items.Add(item.ToMenuItem());
                bar.Control = new CommandBar { Name = bar.BarName, Text = bar.Caption ?? bar.BarName };
                bar.Control.Controls.Add(strip);
            }
            return bar.Control;
        }

        /// <summary>Reads what SaveBarState wrote: each command bar's dock state, row and visibility by name.</summary>
        public void LoadBarState(Syncfusion.Runtime.Serialization.AppStateSerializer serializer)
        {
            foreach (var bar in DetachedCommandBars.Cast<CommandBar>().Concat(Bars.Select(GetBarControl)))
            {
                var v = serializer.DeserializeObject("CommandBar." + bar.Name) as string;
                if (v == null) continue;
                var p = v.Split(';');
                bar.DockState = (CommandBarDockState)Enum.Parse(typeof(CommandBarDockState), p[0]);
                bar.RowIndex = int.Parse(p[1], CultureInfo.InvariantCulture);
                bar.Visible = bool.Parse(p[2]);
            }
        }

        public void SaveBarState(Syncfusion.Runtime.Serialization.AppStateSerializer serializer)
        {
            foreach (var bar in DetachedCommandBars.Cast<CommandBar>().Concat(Bars.Select(GetBarControl)))
                serializer.SerializeObject("CommandBar." + bar.Name, string.Format(CultureInfo.InvariantCulture, "{0};{1};{2}", bar.DockState, bar.RowIndex, bar.Visible));
            serializer.PersistNow();
        }

        private readonly CommandBarManager m_commandBars = new CommandBarManager();
        public CommandBarManager GetCommandBarManager() => m_commandBars;
    }

    /// <summary>The detached command bars: an ArrayList (the shell's profile save reads it as one); a bar added is put on the manager's form.</summary>
    public class CommandBarCollection : System.Collections.ArrayList
    {
        private readonly BarManager m_owner;
        internal CommandBarCollection(BarManager owner) { m_owner = owner; }
        public override int Add(object value) { int i = base.Add(value); m_owner.OnBarAdded((CommandBar)value); return i; }
        public override void Insert(int index, object value) { base.Insert(index, value); m_owner.OnBarAdded((CommandBar)value); }
    }

    /// <summary>Keeps the command bars' docking context menu.</summary>
    public class CommandBarManager
    {
        public PopupMenu DockBarContextMenu { get; } = new PopupMenu();
    }

    public partial class MainFrameBarManager : BarManager
    {
        private Form m_form;
        /// <summary>The form the bars dock on: detached command bars added before or after are put on it.</summary>
        public Form Form
        {
            get => m_form;
            set { m_form = value; foreach (CommandBar b in DetachedCommandBars) OnBarAdded(b); }
        }
        internal override void OnBarAdded(CommandBar bar) { if (bar.Parent == null) m_form?.Controls.Add(bar); }
    }
}

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>A split container's panel that takes a BackgroundColor brush: it fills the SplitContainer's own panel.</summary>
    public partial class SplitterPanelAdv : System.Windows.Forms.Panel
    {
        public SplitterPanelAdv() { Dock = System.Windows.Forms.DockStyle.Fill; }
        public global::Syncfusion.Drawing.BrushInfo BackgroundColor { get; set; }
    }

    public partial class SplitContainerAdv
    {
        SplitterPanelAdv panel1, panel2;

        /// <summary>The first panel; controls added to it fill the split container's first side.</summary>
        public new SplitterPanelAdv Panel1 => panel1 ?? (panel1 = Host(base.Panel1));
        public new SplitterPanelAdv Panel2 => panel2 ?? (panel2 = Host(base.Panel2));

        static SplitterPanelAdv Host(System.Windows.Forms.SplitterPanel side)
        {
            var p = new SplitterPanelAdv();
            side.Controls.Add(p);
            return p;
        }
    }
}

namespace Syncfusion.Windows.Forms.Tools
{
    /// <summary>A text box with a drop button: the button shows PopupControl in a PopupControlContainer under the box.</summary>
    public partial class ComboDropDown : Control, ISupportInitialize
    {
        readonly TextBox m_text = new TextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
        readonly Button m_button = new Button { Dock = DockStyle.Right, Width = 18, FlatStyle = FlatStyle.Flat, Text = "\u25BE", TabStop = false };
        PopupControlContainer m_container;
        ComboBoxStyle m_style = ComboBoxStyle.DropDown;

        public ComboDropDown()
        {
            Controls.Add(m_text);
            Controls.Add(m_button);
            Size = new Size(121, 21);
            m_button.Click += (s, e) => ShowPopup();
            m_text.TextChanged += (s, e) => OnTextChanged(e);
        }

        public TextBox TextBox => m_text;
        public override string Text { get => m_text.Text; set => m_text.Text = value; }
        public object Style { get; set; }
        public int DropDownWidth { get; set; }
        public Control PopupControl { get; set; }
        /// <summary>DropDownList: the text is only set by code.</summary>
        public ComboBoxStyle DropDownStyle { get => m_style; set { m_style = value; m_text.ReadOnly = value == ComboBoxStyle.DropDownList; } }
        public PopupControlContainer PopupContainer => m_container ?? (m_container = CreatePopupContainer());

        protected virtual PopupControlContainer CreatePopupContainer()
        {
            var c = new PopupControlContainer();
            c.CloseUp += (s, e) => OnPopupClosed(e);
            return c;
        }

        protected virtual void OnBeforePopup() { }
        protected virtual void OnPopupClosed(PopupClosedEventArgs e) { }

        /// <summary>Shows PopupControl under the box (at least as wide as DropDownWidth).</summary>
        public void ShowPopup()
        {
            OnBeforePopup();
            var c = PopupContainer;
            if (PopupControl != null && PopupControl.Parent != c) { c.Controls.Clear(); PopupControl.Dock = DockStyle.Fill; c.Controls.Add(PopupControl); }
            c.Size = new Size(Math.Max(Width, DropDownWidth), c.Height > 0 ? c.Height : 150);
            c.ParentControl = this;
            c.ShowPopup(PointToScreen(new Point(0, Height)));
        }

        public void HidePopup() { m_container?.HidePopup(PopupCloseType.Done); }

        internal static int FontHeight(Graphics g, Font font) => TextRenderer.MeasureText(g, "Xg", font).Height + 6;
        /// <summary>The height the box needs for its font.</summary>
        protected void DetermineHeightsBasedOnFont(Graphics g, ref int height) { height = FontHeight(g, Font); }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public partial class ComboBoxAdv
    {
        /// <summary>The height the box needs for its font.</summary>
        protected void DetermineHeightsBasedOnFont(Graphics g, ref int height) { height = ComboDropDown.FontHeight(g, Font); }
    }
    public partial class ProgressBarAdv
    {
        /// <summary>Advances the bar by its Step (the export wizard moves it one row at a time).</summary>
        public void Increment() { Increment(Step); }
    }
}
