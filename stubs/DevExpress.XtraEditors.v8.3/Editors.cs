// Stand-in for DevExpress XtraEditors (DevExpress.XtraEditors): each editor is a Control that
// hosts the nearest WinForms control (text box, combo box, check box, up-down, date picker) and
// keeps an EditValue in step with it, raising EditValueChanged when the user changes it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseControl : Control
    {
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public string ToolTip { get; set; }
        public DevExpress.Utils.ToolTipController ToolTipController { get; set; }
    }

    /// <summary>Base of the editors: an EditValue shown through a hosted WinForms control.</summary>
    public class BaseEdit : BaseControl
    {
        private object m_value;
        private bool m_syncing;
        private RepositoryItem m_properties;
        protected Control Inner { get; private set; }
        public BaseEdit() { Size = new Size(100, 20); }
        protected void Host(Control inner)
        {
            Inner = inner; inner.Dock = DockStyle.Fill; Controls.Add(inner);
            inner.TextChanged += (s, e) => { if (!m_syncing) SetValueFromUser(ParseInner()); };
        }
        public RepositoryItem Properties
        {
            get { if (m_properties == null) { m_properties = CreateRepositoryItem(); m_properties.OwnerEdit = this; } return m_properties; }
        }
        protected virtual RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();
        public virtual object EditValue
        {
            get => m_value;
            set
            {
                if (Equals(m_value, value)) return;
                if (!Properties.RaiseEditValueChanging(this, m_value, value)) return;
                m_value = value; SyncInner(); OnEditValueChanged();
            }
        }
        public object OldEditValue { get; private set; }
        public bool ReadOnly { get => Properties.ReadOnly; set { Properties.ReadOnly = value; if (Inner is TextBoxBase t) t.ReadOnly = value; } }
        public bool IsModified { get; set; }
        public override string Text { get => Properties.GetDisplayText(m_value); set { EditValue = value; } }
        public virtual string ErrorText { get; set; }
        internal void SetValueFromUser(object value)
        {
            if (Equals(m_value, value)) return;
            if (!Properties.RaiseEditValueChanging(this, m_value, value)) { SyncInner(); return; }
            OldEditValue = m_value; m_value = value; IsModified = true; OnEditValueChanged();
        }
        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this);
            OnTextChanged(EventArgs.Empty);
        }
        protected void SyncInner()
        {
            if (Inner == null) return;
            m_syncing = true;
            try { ShowValue(m_value); } finally { m_syncing = false; }
        }
        protected virtual void ShowValue(object value) { Inner.Text = Properties.GetDisplayText(value); }
        protected virtual object ParseInner() => Inner.Text;
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging { add => Properties.EditValueChanging += value; remove => Properties.EditValueChanging -= value; }
        public event InvalidValueExceptionEventHandler InvalidValue;
        public virtual void SelectAll() { (Inner as TextBoxBase)?.SelectAll(); }
        public bool DoValidate() { var e = new CancelEventArgs(); OnValidating(e); if (!e.Cancel) OnValidated(EventArgs.Empty); return !e.Cancel; }
        public void Reset() { EditValue = null; }
    }

    public class TextEdit : BaseEdit
    {
        public TextEdit()
        {
            Host(new TextBox { BorderStyle = BorderStyle.FixedSingle });
            Inner.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && Properties.ValidateOnEnterKey) DoValidate(); };
        }
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();
        public int SelectionStart { get => ((TextBox)Inner).SelectionStart; set => ((TextBox)Inner).SelectionStart = value; }
        public int SelectionLength { get => ((TextBox)Inner).SelectionLength; set => ((TextBox)Inner).SelectionLength = value; }
        public string SelectedText { get => ((TextBox)Inner).SelectedText; set => ((TextBox)Inner).SelectedText = value; }
        public int MaxLength { get => ((TextBox)Inner).MaxLength; set => ((TextBox)Inner).MaxLength = value; }
    }
    public class MemoEdit : TextEdit
    {
        public MemoEdit() { ((TextBox)Inner).Multiline = true; ((TextBox)Inner).ScrollBars = ScrollBars.Vertical; }
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoEdit();
        public string[] Lines { get => ((TextBox)Inner).Lines; set => ((TextBox)Inner).Lines = value; }
    }
    public class ButtonEdit : TextEdit
    {
        public ButtonEdit()
        {
            var b = new Button { Dock = DockStyle.Right, Width = 20, Text = "...", TabStop = false };
            b.Click += (s, e) => { var eb = Properties.Buttons.FirstOrDefault(); if (eb != null) PerformClick(eb); };
            Controls.Add(b);
        }
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemButtonEdit();
        public void PerformClick(EditorButton button) { Properties.RaiseButton(this, button); ButtonClick?.Invoke(this, new ButtonPressedEventArgs(button)); }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed { add => Properties.ButtonPressed += value; remove => Properties.ButtonPressed -= value; }
    }
    public class PopupBaseEdit : ButtonEdit
    {
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemPopupBase();
        public bool IsPopupOpen { get; private set; }
        public virtual void ShowPopup() { IsPopupOpen = true; Properties.RaisePopup(this); }
        public virtual void ClosePopup() { IsPopupOpen = false; Properties.RaiseCloseUp(this); }
    }

    /// <summary>A drop-down of the items of Properties.Items.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private readonly ComboBox m_combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDown };
        public ComboBoxEdit()
        {
            Controls.Clear(); Host(m_combo);
            m_combo.DropDown += (s, e) => { m_combo.Items.Clear(); m_combo.Items.AddRange(Properties.Items.ToArray()); ShowPopup(); };
            m_combo.SelectedIndexChanged += (s, e) => { if (m_combo.SelectedItem != null) SetValueFromUser(m_combo.SelectedItem); SelectedIndexChanged?.Invoke(this, EventArgs.Empty); };
        }
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemComboBox();
        public int SelectedIndex { get => Properties.Items.IndexOf(EditValue); set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        public object SelectedItem { get => EditValue; set => EditValue = value; }
        public event EventHandler SelectedIndexChanged;
    }

    /// <summary>A drop-down of a data source's rows: shows the display member, edits the value member.</summary>
    public class LookUpEdit : PopupBaseEdit
    {
        private readonly ComboBox m_combo = new ComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
        private bool m_loading;
        public LookUpEdit()
        {
            Controls.Clear(); Host(m_combo);
            m_combo.DropDown += (s, e) => { Reload(); ShowPopup(); };
            m_combo.SelectionChangeCommitted += (s, e) =>
            {
                if (m_loading) return;
                var item = Properties.Items().ElementAtOrDefault(m_combo.SelectedIndex);
                SetValueFromUser(item == null ? null : RepositoryItemLookUpEditBase.GetField(item, Properties.ValueMember));
            };
        }
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEdit();
        public object GetSelectedDataRow() => EditValue == null ? null : Properties.GetDataSourceRowByKeyValue(EditValue);
        public object GetColumnValue(string fieldName) { var r = GetSelectedDataRow(); return r == null ? null : RepositoryItemLookUpEditBase.GetField(r, fieldName); }
        public int ItemIndex
        {
            get { var r = GetSelectedDataRow(); return r == null ? -1 : Properties.Items().ToList().IndexOf(r); }
            set { var item = Properties.Items().ElementAtOrDefault(value); EditValue = item == null ? null : RepositoryItemLookUpEditBase.GetField(item, Properties.ValueMember); }
        }
        private void Reload()
        {
            m_loading = true;
            try
            {
                m_combo.Items.Clear();
                foreach (var i in Properties.Items()) m_combo.Items.Add(Convert.ToString(RepositoryItemLookUpEditBase.GetField(i, Properties.DisplayMember)));
                m_combo.SelectedIndex = ItemIndex < m_combo.Items.Count ? ItemIndex : -1;
            }
            finally { m_loading = false; }
        }
        protected override void ShowValue(object value) { Reload(); }
        protected override object ParseInner() => EditValue;
    }

    /// <summary>Edits a colour; EditValue is a Color (or its ARGB when StoreColorAsInteger).</summary>
    public class ColorEdit : PopupBaseEdit
    {
        public ColorEdit() { ((TextBox)Inner).ReadOnly = true; }
        public new RepositoryItemColorEdit Properties => (RepositoryItemColorEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemColorEdit();
        public Color Color
        {
            get => EditValue is Color c ? c : EditValue is int i ? Color.FromArgb(i) : Color.Empty;
            set => EditValue = Properties.StoreColorAsInteger ? (object)value.ToArgb() : value;
        }
        public override void ShowPopup()
        {
            base.ShowPopup();
            using (var d = new ColorDialog { Color = Color }) if (d.ShowDialog(FindForm()) == DialogResult.OK) { var old = EditValue; Color = d.Color; }
            ClosePopup();
        }
        protected override void ShowValue(object value) { var c = Color; Inner.BackColor = c.IsEmpty ? SystemColors.Window : c; Inner.Text = Properties.GetDisplayText(value); }
        protected override object ParseInner() => EditValue;
    }

    public class BaseSpinEdit : ButtonEdit
    {
        public new RepositoryItemBaseSpinEdit Properties => (RepositoryItemBaseSpinEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemBaseSpinEdit();
        public event SpinEventHandler Spin { add => Properties.Spin += value; remove => Properties.Spin -= value; }
        protected override void OnMouseWheel(MouseEventArgs e) { base.OnMouseWheel(e); DoSpin(e.Delta > 0); }
        public void DoSpin(bool up) { if (!Properties.RaiseSpin(this, up)) OnSpin(up); }
        protected virtual void OnSpin(bool up) { }
    }
    public class SpinEdit : BaseSpinEdit
    {
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemSpinEdit();
        public decimal Value
        {
            get { try { return EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue); } catch (FormatException) { return 0m; } }
            set { var v = value; if (Properties.MaxValue > Properties.MinValue) v = Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, v)); EditValue = v; }
        }
        protected override void OnSpin(bool up) => Value += up ? Properties.Increment : -Properties.Increment;
        protected override object ParseInner() => decimal.TryParse(Inner.Text, out var d) ? d : EditValue;
        public event EventHandler ValueChanged { add => EditValueChanged += value; remove => EditValueChanged -= value; }
    }
    public class TimeEdit : BaseSpinEdit
    {
        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTimeEdit();
        public DateTime Time { get => EditValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }
        protected override void OnSpin(bool up) => Time = Time.AddMinutes(up ? 1 : -1);
        protected override object ParseInner() => DateTime.TryParse(Inner.Text, out var d) ? d : EditValue;
    }
    public class DateEdit : PopupBaseEdit
    {
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemDateEdit();
        public DateTime DateTime { get => EditValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }
        protected override object ParseInner() => DateTime.TryParse(Inner.Text, out var d) ? d : EditValue;
    }

    /// <summary>A check box whose EditValue is ValueChecked or ValueUnchecked.</summary>
    public class CheckEdit : BaseEdit
    {
        private readonly CheckBox m_box = new CheckBox();
        public CheckEdit()
        {
            Host(m_box);
            m_box.CheckedChanged += (s, e) => { SetValueFromUser(m_box.Checked ? Properties.ValueChecked : Properties.ValueUnchecked); };
            EditValue = false;
        }
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();
        public bool Checked { get => Equals(EditValue, Properties.ValueChecked); set => EditValue = value ? Properties.ValueChecked : Properties.ValueUnchecked; }
        public CheckState CheckState { get => Checked ? CheckState.Checked : CheckState.Unchecked; set => Checked = value != CheckState.Unchecked; }
        public override string Text { get => Properties.Caption; set { Properties.Caption = value; m_box.Text = value; } }
        protected override void ShowValue(object value) { m_box.Checked = Equals(value, Properties.ValueChecked); m_box.Text = Properties.Caption; }
        protected override object ParseInner() => EditValue;
        protected override void OnEditValueChanged() { base.OnEditValueChanged(); CheckedChanged?.Invoke(this, EventArgs.Empty); CheckStateChanged?.Invoke(this, EventArgs.Empty); Properties.RaiseCheckedChanged(this); }
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
    }

    public class SimpleButton : Button
    {
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject();
        public bool AllowFocus { get; set; } = true;
    }
    public class LabelControl : Label { public DevExpress.Utils.AppearanceObject Appearance { get; } = new DevExpress.Utils.AppearanceObject(); }
    public class PanelControl : Panel { public BorderStyles BorderStyle2 { get; set; } public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(); }
    public class GroupControl : GroupBox { public string Text2 { get; set; } }
    public class XtraForm : Form { public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(); }
    public class XtraUserControl : UserControl { }
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);
        public static DialogResult Show(string text, string caption) => MessageBox.Show(text, caption);
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(owner, text, caption, buttons, icon);
    }
}
