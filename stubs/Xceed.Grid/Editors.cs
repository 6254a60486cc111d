// Stand-in for Xceed Grid for .NET (Xceed.Grid.Editors / Viewers): editor and viewer managers
// that wrap a WinForms control, used by the grid to edit and draw cells.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Xceed.Grid.Editors
{
    /// <summary>Edits a cell with a WinForms control placed over it.</summary>
    public class CellEditorManager : ICellEditor
    {
        public CellEditorManager() : this(new TextBox()) { }
        public CellEditorManager(Control template) { TemplateControl = template; }
        public Control TemplateControl { get; }
        public virtual Control Control => TemplateControl;
        public bool HandleActivationClick => true;
        public bool InPlace { get; protected set; } = true;
        public event CellEditorEventHandler ActivatingControl;
        public event CellEditorEventHandler DeactivatingControl;
        public virtual void ActivateControl(Cell cell) => ActivatingControl?.Invoke(this, new CellEditorEventArgs(Control, cell));
        public virtual object GetControlValue()
        {
            var c = Control;
            if (c is ComboBox cb && cb.SelectedValue != null) return cb.SelectedValue;
            if (c is CheckBox chk) return chk.Checked;
            if (c is NumericUpDown n) return n.Value;
            if (c is DateTimePicker d) return d.Value;
            return c.Text;
        }
        public virtual void SetControlValue(object value, IFormatProvider provider)
        {
            var c = Control;
            if (c is ComboBox cb && cb.ValueMember != "" && value != null) { cb.SelectedValue = value; return; }
            if (c is CheckBox chk) { chk.Checked = value is bool b && b; return; }
            if (c is NumericUpDown n) { try { n.Value = Convert.ToDecimal(value); } catch { } return; }
            if (c is DateTimePicker d && value is DateTime dt) { d.Value = dt; return; }
            c.Text = Convert.ToString(value, provider);
        }
        public int GetFittedHeight(AutoHeightMode mode) => Control.PreferredSize.Height;
        public int GetFittedWidth() => Control.PreferredSize.Width;
        public bool IsActivationChar(char charCode) => !char.IsControl(charCode);
        public bool IsActivationKey(Keys keyData) => keyData == Keys.F2;
        public bool IsInputChar(char charCode) => true;
        public bool IsInputKey(Keys keyData) => true;
        internal void RaiseDeactivating(Cell cell) => DeactivatingControl?.Invoke(this, new CellEditorEventArgs(Control, cell));
    }

    /// <summary>Edits a cell with any control, through the control's property of the given name.</summary>
    public class CustomEditor : CellEditorManager
    {
        private readonly System.Reflection.PropertyInfo m_property;
        public CustomEditor(Control template, string propertyName, bool inPlace) : base(template)
        {
            PropertyName = propertyName;
            InPlace = inPlace;
            m_property = template.GetType().GetProperty(propertyName);
        }
        public string PropertyName { get; }
        public override object GetControlValue() => m_property != null ? m_property.GetValue(Control) : base.GetControlValue();
        public override void SetControlValue(object value, IFormatProvider provider)
        {
            if (m_property == null) { base.SetControlValue(value, provider); return; }
            if (value == null || value is DBNull) value = m_property.PropertyType.IsValueType ? Activator.CreateInstance(m_property.PropertyType) : null;
            else if (!m_property.PropertyType.IsInstanceOfType(value)) value = Convert.ChangeType(value, m_property.PropertyType, provider);
            m_property.SetValue(Control, value);
        }
    }

    public class TextEditor : CellEditorManager { public TextEditor() : base(new TextBox()) { } public new TextBox TemplateControl => (TextBox)base.TemplateControl; }
    public class ComboBoxEditor : CellEditorManager { public ComboBoxEditor() : base(new GridComboBox()) { } }
    public class CheckBoxEditor : CellEditorManager { public CheckBoxEditor() : base(new Xceed.Editors.WinCheckBox()) { } }
    public class NumericEditor : CellEditorManager { public NumericEditor() : base(new NumericUpDown()) { } }
    public class DateEditor : CellEditorManager { public DateEditor() : base(new DateTimePicker()) { } }

    public class CellEditorEventArgs : EventArgs
    {
        public CellEditorEventArgs(Control control, Cell cell) { Control = control; Cell = cell; }
        public Control Control { get; }
        public Cell Cell { get; }
    }
    public delegate void CellEditorEventHandler(object sender, CellEditorEventArgs e);

    /// <summary>Draws a cell's value as text (optionally through a format).</summary>
    public class CellViewerManager : ICellViewer
    {
        public CellViewerManager() { }
        public CellViewerManager(Control template) { TemplateControl = template; }
        public CellViewerManager(Control template, string propertyName) { TemplateControl = template; PropertyName = propertyName; }
        public Control TemplateControl { get; }
        public string PropertyName { get; }
        public virtual int GetFittedHeight(Cell cell, AutoHeightMode mode) => cell.Font.Height + 4;
        public virtual int GetFittedWidth(Cell cell) => TextRenderer.MeasureText(cell.GetDisplayText(), cell.Font).Width + 6;
        public virtual bool PaintCellValue(GridPaintEventArgs e, Cell cell)
        {
            TextRenderer.DrawText(e.Graphics, GetText(cell), cell.Font, e.ClientRectangle, cell.ForeColor.IsEmpty ? SystemColors.WindowText : cell.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            return true;
        }
        protected virtual string GetText(Cell cell) => cell.GetDisplayText();
    }

    /// <summary>
    /// A combo box for cells: edits a cell as a drop-down list over it, and draws a cell as the
    /// display member of the item whose value member is the cell's value.
    /// </summary>
    public class GridComboBox : ComboBox, ICellEditor, ICellViewer
    {
        private CellEditorManager m_editor;
        private CellEditorManager Editor => m_editor ?? (m_editor = new CellEditorManager(this));

        /// <summary>The item's text for a value: the item whose value member equals it, else the value itself.</summary>
        public string GetTextForValue(object value)
        {
            if (value == null || value is DBNull) return "";
            foreach (object item in Items)
            {
                object itemValue = string.IsNullOrEmpty(ValueMember) ? item : FilterItemOnProperty(item, ValueMember);
                if (Equals(itemValue, value) || Equals(Convert.ToString(itemValue), Convert.ToString(value))) return GetItemText(item);
            }
            return Convert.ToString(value);
        }

        Control ICellEditor.Control => this;
        void ICellEditor.ActivateControl(Cell cell) => Editor.ActivateControl(cell);
        object ICellEditor.GetControlValue() => !string.IsNullOrEmpty(ValueMember) && SelectedValue != null ? SelectedValue : SelectedItem ?? (object)Text;
        void ICellEditor.SetControlValue(object value, IFormatProvider provider)
        {
            if (!string.IsNullOrEmpty(ValueMember) && value != null && !(value is DBNull)) SelectedValue = value;
            else if (Items.Contains(value)) SelectedItem = value;
            else Text = Convert.ToString(value, provider);
        }
        int ICellEditor.GetFittedHeight(AutoHeightMode mode) => PreferredSize.Height;
        int ICellEditor.GetFittedWidth() => PreferredSize.Width;
        bool ICellEditor.HandleActivationClick => true;
        bool ICellEditor.InPlace => true;
        bool ICellEditor.IsActivationChar(char charCode) => !char.IsControl(charCode);
        bool ICellEditor.IsActivationKey(Keys keyData) => keyData == Keys.F2 || keyData == (Keys.Alt | Keys.Down);
        bool ICellEditor.IsInputChar(char charCode) => true;
        bool ICellEditor.IsInputKey(Keys keyData) => true;

        int ICellViewer.GetFittedHeight(Cell cell, AutoHeightMode mode) => cell.Font.Height + 4;
        int ICellViewer.GetFittedWidth(Cell cell) => TextRenderer.MeasureText(GetTextForValue(cell.Value), cell.Font).Width + 6;
        bool ICellViewer.PaintCellValue(GridPaintEventArgs e, Cell cell)
        {
            TextRenderer.DrawText(e.Graphics, GetTextForValue(cell.Value), cell.Font, e.ClientRectangle,
                cell.ForeColor.IsEmpty ? SystemColors.WindowText : cell.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            return true;
        }
    }
    /// <summary>A picture box that also draws a cell: the image GetImage gives for the cell's value, centred.</summary>
    public class GridImageBox : PictureBox, ICellViewer
    {
        /// <summary>The image for a cell's value: the value itself when it is an image, else the box's own image.</summary>
        protected virtual Image GetImage(object cellValue) => cellValue as Image ?? Image;

        int ICellViewer.GetFittedHeight(Cell cell, AutoHeightMode mode) => (GetImage(cell.Value)?.Height ?? 0) + 4;
        int ICellViewer.GetFittedWidth(Cell cell) => (GetImage(cell.Value)?.Width ?? 0) + 4;
        bool ICellViewer.PaintCellValue(GridPaintEventArgs e, Cell cell)
        {
            var image = GetImage(cell.Value);
            if (image == null) return true;
            var r = e.ClientRectangle;
            e.Graphics.DrawImage(image, r.X + (r.Width - image.Width) / 2, r.Y + (r.Height - image.Height) / 2, image.Width, image.Height);
            return true;
        }
    }
    public class GridCheckBox : CheckBox { }
}

namespace Xceed.Grid.Viewers
{
    public class ImageViewer : Editors.CellViewerManager { }
    public class CheckBoxViewer : Editors.CellViewerManager
    {
        public override bool PaintCellValue(GridPaintEventArgs e, Cell cell)
        {
            var r = new Rectangle((e.ClientRectangle.Width - 13) / 2, (e.ClientRectangle.Height - 13) / 2, 13, 13);
            ControlPaint.DrawCheckBox(e.Graphics, r, cell.Value is bool b && b ? ButtonState.Checked : ButtonState.Normal);
            return true;
        }
    }
}
