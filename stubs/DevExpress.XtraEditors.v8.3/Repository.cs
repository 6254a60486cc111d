// Stand-in for DevExpress XtraEditors (DevExpress.XtraEditors.Repository / Controls / Mask):
// repository items hold an editor's settings and turn values into display text; the grid uses
// them for its columns' cells and the stand-alone editors keep one as their Properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }
    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = "";
        public bool UseMaskAsDisplayFormat { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public char PlaceHolder { get; set; } = '_';
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public bool BeepOnError { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Combo, Ellipsis, Delete, DropDown, SpinUp, SpinDown, SpinRight, SpinLeft, Search, Clear }
    public enum ExceptionMode { Default, DisplayError, ThrowException, NoAction, Ignore }
    public enum ColorText { Native, Integer, None }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum CheckStyles { Standard, Radio, UserDefined }
    public enum HorzAlignment { Default, Near, Center, Far }

    /// <summary>A button shown in a button edit.</summary>
    public class EditorButton
    {
        public EditorButton() { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, HorzAlignment imageAlignment, Image image)
        { Kind = kind; Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft; Image = image; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, HorzAlignment imageAlignment, Image image, KeyShortcut shortcut, object appearance, string toolTip)
            : this(kind, caption, width, enabled, visible, isLeft, imageAlignment, image) { ToolTip = toolTip; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft, HorzAlignment imageAlignment, Image image, KeyShortcut shortcut, object appearance, string toolTip, object tag)
            : this(kind, caption, width, enabled, visible, isLeft, imageAlignment, image, shortcut, appearance, toolTip) { Tag = tag; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public Image Image { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public int Index { get; internal set; }
        public bool IsDefaultButton { get; set; }
        public KeyShortcut Shortcut { get; set; }
    }
    public class KeyShortcut
    {
        public KeyShortcut() { }
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
        public static KeyShortcut Empty { get; } = new KeyShortcut();
    }
    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        protected override void InsertItem(int index, EditorButton item) { base.InsertItem(index, item); for (int i = 0; i < Count; i++) this[i].Index = i; }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) { FieldName = fieldName; Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, DevExpress.Utils.HorzAlignment alignment)
            : this(fieldName, caption, width) { FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, DevExpress.Utils.HorzAlignment alignment, DevExpress.Data.ColumnSortOrder sortOrder)
            : this(fieldName, caption, width, formatType, formatString, visible, alignment) { SortOrder = sortOrder; }
        public string FieldName { get; set; }
        public string Caption { get; set; }
        public int Width { get; set; } = 20;
        public bool Visible { get; set; } = true;
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }
        public DevExpress.Utils.HorzAlignment Alignment { get; set; }
        public DevExpress.Data.ColumnSortOrder SortOrder { get; set; }
    }
    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] columns) { foreach (var c in columns) Add(c); }
        public LookUpColumnInfo this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);
    }

    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; }
        public object Value { get; set; }
        public bool Valid { get; set; } = true;
        public string ErrorText { get; set; } = "";
    }
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
    public class SpinEventArgs : EventArgs { public SpinEventArgs(bool isSpinUp) { IsSpinUp = isSpinUp; } public bool IsSpinUp { get; } public bool Handled { get; set; } }
    public delegate void SpinEventHandler(object sender, SpinEventArgs e);
    public class ButtonPressedEventArgs : EventArgs { public ButtonPressedEventArgs(EditorButton button) { Button = button; } public EditorButton Button { get; } }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    public class ChangingEventArgs : CancelEventArgs { public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; } public object OldValue { get; } public object NewValue { get; set; } }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);
    public class InvalidValueExceptionEventArgs : EventArgs { public string ErrorText { get; set; } public ExceptionMode ExceptionMode { get; set; } public object Value { get; set; } }
    public delegate void InvalidValueExceptionEventHandler(object sender, InvalidValueExceptionEventArgs e);
    public class ConvertEditValueEventArgs : EventArgs { public object Value { get; set; } public bool Handled { get; set; } }
    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);
    public class ComboBoxItemCollection : Collection<object> { public void AddRange(object[] items) { foreach (var i in items) Add(i); } }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>An editor's settings; makes the editor and the text of a value.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        public string Name { get; set; }
        public string AccessibleName { get; set; }
        public string AccessibleDescription { get; set; }
        public bool ReadOnly { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public string NullText { get; set; } = "";
        public BorderStyles BorderStyle { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public object Tag { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public virtual string EditorTypeName => GetType().Name.Replace("RepositoryItem", "");
        public BaseEdit OwnerEdit { get; internal set; }
        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Click;
        public event EventHandler Leave;
        public event EventHandler Enter;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event CancelEventHandler Validating;
        public event ConvertEditValueEventHandler ParseEditValue;
        public event ConvertEditValueEventHandler FormatEditValue;
        internal void RaiseEditValueChanged(object sender) => EditValueChanged?.Invoke(sender, EventArgs.Empty);
        internal bool RaiseEditValueChanging(object sender, object oldValue, object newValue)
        { if (EditValueChanging == null) return true; var e = new ChangingEventArgs(oldValue, newValue); EditValueChanging(sender, e); return !e.Cancel; }
        public virtual string GetDisplayText(object editValue) => GetDisplayText(DisplayFormat, editValue);
        protected virtual string GetDisplayText(FormatInfo format, object editValue)
        {
            if (editValue == null || editValue is DBNull) return NullText ?? "";
            return (format ?? DisplayFormat).GetDisplayText(editValue);
        }
        public string GetDisplayTextPublic(FormatInfo format, object editValue) => GetDisplayText(format, editValue);
        public virtual BaseEdit CreateEditor() => new TextEdit();
        public virtual void BeginUpdate() { }
        public virtual void EndUpdate() { }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public virtual void Assign(RepositoryItem item) { ReadOnly = item.ReadOnly; NullText = item.NullText; DisplayFormat.Assign(item.DisplayFormat); EditFormat.Assign(item.EditFormat); }
    }
    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        public CharacterCasing CharacterCasing { get; set; }
        public int MaxLength { get; set; }
        public char PasswordChar { get; set; }
        public bool AllowNullInput { get; set; }
        public DefaultBoolean AllowNullInput2 { get; set; }
        /// <summary>Enter validates the editor's value (TextEdit).</summary>
        public bool ValidateOnEnterKey { get; set; }
        public override BaseEdit CreateEditor() => new TextEdit();
        public override void Assign(RepositoryItem item) { base.Assign(item); if (item is RepositoryItemTextEdit t) ValidateOnEnterKey = t.ValidateOnEnterKey; }
    }
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit { public ScrollBars ScrollBars { get; set; } public bool WordWrap { get; set; } = true; public override BaseEdit CreateEditor() => new MemoEdit(); }
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit() { Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis)); }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        internal void RaiseButton(object sender, EditorButton b) { ButtonPressed?.Invoke(sender, new ButtonPressedEventArgs(b)); ButtonClick?.Invoke(sender, new ButtonPressedEventArgs(b)); }
        public override BaseEdit CreateEditor() => new ButtonEdit();
    }
    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase() { Buttons.Clear(); Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }
        public bool ShowPopupShadow { get; set; }
        public Size PopupFormSize { get; set; }
        public event EventHandler Popup;
        public event EventHandler CloseUp;
        internal void RaisePopup(object s) => Popup?.Invoke(s, EventArgs.Empty);
        internal void RaiseCloseUp(object s) => CloseUp?.Invoke(s, EventArgs.Empty);
    }
    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        public override BaseEdit CreateEditor() => new ComboBoxEdit();
    }
    /// <summary>A lookup: shows, for a value, the display member of the data source item whose value member equals it.</summary>
    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
    {
        public object DataSource { get; set; }
        public string DisplayMember { get; set; } = "";
        public string ValueMember { get; set; } = "";
        public int DropDownRows { get; set; } = 7;
        public object GetDataSourceRowByKeyValue(object keyValue) => Items().FirstOrDefault(i => ValueEquals(GetField(i, ValueMember), keyValue));
        public object GetKeyValueByDisplayText(string text) { var i = Items().FirstOrDefault(x => Convert.ToString(GetField(x, DisplayMember)) == text); return i == null ? null : GetField(i, ValueMember); }
        public override string GetDisplayText(object editValue) => GetDisplayText(DisplayFormat, editValue);
        protected override string GetDisplayText(FormatInfo format, object editValue)
        {
            if (editValue == null || editValue is DBNull) return NullText ?? "";
            var row = GetDataSourceRowByKeyValue(editValue);
            return row == null ? (string.IsNullOrEmpty(ValueMember) ? Convert.ToString(editValue) : NullText ?? "") : Convert.ToString(GetField(row, DisplayMember));
        }
        internal IEnumerable<object> Items()
        {
            var list = DataSource == null ? null : ListBindingHelper.GetList(DataSource) as IEnumerable;
            return list == null ? Enumerable.Empty<object>() : list.Cast<object>();
        }
        internal static object GetField(object item, string member)
        {
            if (string.IsNullOrEmpty(member)) return item;
            var pd = TypeDescriptor.GetProperties(item).Find(member, true);
            return pd?.GetValue(item);
        }
        private static bool ValueEquals(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null) return false;
            try { return Equals(Convert.ChangeType(b, a.GetType()), a); } catch { return false; }
        }
    }
    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowHeader { get; set; } = true;
        public bool ShowFooter { get; set; } = true;
        public bool ShowLines { get; set; } = true;
        public bool AutoSearchColumnIndex2 { get; set; }
        public int AutoSearchColumnIndex { get; set; }
        public int PopupWidth { get; set; }
        public bool HotTrackItems { get; set; }
        public DevExpress.XtraEditors.Controls.ExceptionMode ExceptionMode { get; set; }
        public override BaseEdit CreateEditor() => new LookUpEdit();
    }
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public string Caption { get; set; } = "";
        public CheckStyles CheckStyle { get; set; }
        public bool AllowGrayed { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public DevExpress.Utils.HorzAlignment GlyphAlignment { get; set; }
        public override string GetDisplayText(object editValue) => Equals(editValue, ValueChecked) ? "\u2611" : "\u2610";
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        internal void RaiseCheckedChanged(object s) { CheckedChanged?.Invoke(s, EventArgs.Empty); CheckStateChanged?.Invoke(s, EventArgs.Empty); }
        public override BaseEdit CreateEditor() => new CheckEdit();
        public DevExpress.XtraEditors.ViewInfo.BaseEditViewInfo CreateViewInfo() => new DevExpress.XtraEditors.ViewInfo.CheckEditViewInfo(this);
        public DevExpress.XtraEditors.Drawing.BaseEditPainter CreatePainter() => new DevExpress.XtraEditors.Drawing.CheckEditPainter();
    }
    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        public DevExpress.Utils.HorzAlignment ColorAlignment { get; set; }
        public ColorText ColorText { get; set; }
        public bool StoreColorAsInteger { get; set; }
        public bool ShowCustomColors { get; set; } = true;
        public bool ShowSystemColors { get; set; } = true;
        public bool ShowWebColors { get; set; } = true;
        public override string GetDisplayText(object editValue) => ColorText == ColorText.None ? "" : base.GetDisplayText(editValue);
        public override BaseEdit CreateEditor() => new ColorEdit();
    }
    public class RepositoryItemBaseSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemBaseSpinEdit() { Buttons.Clear(); Buttons.Add(new EditorButton(ButtonPredefines.SpinUp)); }
        public event SpinEventHandler Spin;
        internal bool RaiseSpin(object s, bool up) { if (Spin == null) return false; var e = new SpinEventArgs(up); Spin(s, e); return e.Handled; }
    }
    public class RepositoryItemSpinEdit : RepositoryItemBaseSpinEdit
    {
        public bool IsFloatValue { get; set; } = true;
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; } = 1;
        public override BaseEdit CreateEditor() => new SpinEdit();
    }
    public class RepositoryItemTimeEdit : RepositoryItemBaseSpinEdit
    {
        public RepositoryItemTimeEdit() { DisplayFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = "T"; }
        public bool ShowMeridian { get; set; }
        public bool UseCtrlIncrement { get; set; }
        public override BaseEdit CreateEditor() => new TimeEdit();
    }
    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit() { DisplayFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = "d"; }
        public DateTime MinValue { get; set; } = DateTime.MinValue;
        public DateTime MaxValue { get; set; } = DateTime.MaxValue;
        public override BaseEdit CreateEditor() => new DateEdit();
    }
    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (var i in items) Add(i); }
        public RepositoryItem this[string name] => this.FirstOrDefault(i => i.Name == name);
        /// <summary>Adds a new repository item of the editor kind of that name: a registered editor's, else the built-in RepositoryItem&lt;name&gt;.</summary>
        public RepositoryItem Add(string editorName)
        {
            var info = Registrator.EditorRegistrationInfo.Default.Editors[editorName];
            var item = info != null ? info.CreateRepositoryItem()
                : (RepositoryItem)Activator.CreateInstance(typeof(RepositoryItem).Assembly.GetType(typeof(RepositoryItem).Namespace + ".RepositoryItem" + editorName, true));
            Add(item);
            return item;
        }
    }
}
