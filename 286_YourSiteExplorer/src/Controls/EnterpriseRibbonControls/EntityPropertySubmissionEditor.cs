/*
 * A labeled single-value editor for one entity property: a split container holds a label on one
 * side and a swappable text or numeric editor on the other. Focus entering the editor starts an
 * editing state, which clears read-only and applies the editing color. Each text or value change
 * runs the optional validation function and recolors the editor. Enter or leaving focus commits
 * the editor's value to Value if it is valid, and Escape drops it. After InitializeDataSourceLink,
 * every change to Value is written into the entity's property and saved. Editor event handlers are
 * keyed to the current editor type, so they must be unhooked before an editor swap and rehooked
 * after it.
 */
using jaltaRen.Common;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Csla.Core;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using Csla;

namespace YourSiteExplorer.Controls.EnterpriseRibbonControls
{
    public class EntityPropertySubmissionEditor : EntityControlBase
    {
        #region PUBLIC DELEGATES, EVENTS, AND PROPERTIES
        /// <summary>
        /// Two members of this are used: Name reads the entity through reflection in linkToEntity,
        /// and FieldName writes through CSLA in OnEditor_ValueChanged. InitializeDataSourceLink
        /// assigns it before calling the base method.
        /// </summary>
        public IPropertyInfo LinkedProperty { get; set; }

        public override System.Collections.Generic.List<Control> SuperToolTipLinkableControls
        { 
            get
            {
                // Built on each call from the current editor, so after an EditorType swap the list
                // holds the new editor instance.
                return new System.Collections.Generic.List<Control>() { m_EditorControl, glblLabel};
            }
        }

        /// <summary>
        /// The result is cast to string for a TextBox editor and to decimal for a NumericUpDown
        /// editor, so it must return the matching type.
        /// </summary>
        public delegate object DisplayValueDelegate(object value);

        public event EventHandler ValueChanged;

        public event EventHandler EditBegin;

        public event EventHandler EditEnd;

        public enum EditorControlType { TextBox, NumericUpDown };

        #region Browsable Properties 

        [Browsable(true)]
        public EditorControlType EditorType 
        { 
            get 
            { 
                return m_EditorControlType; 
            } 
            set 
            {
                // Unhooking runs while m_EditorControlType still holds the old type, so it
                // detaches TextChanged or ValueChanged from the old editor; assigning the type
                // first would detach the wrong event.
                unhookEvents();
                try
                {
                    m_EditorControlType = value;
                    // Removes the old editor from the panel; it is not disposed here.
                    tlpEditorAlignmentPanel.Controls.Clear();
                    if (value == EditorControlType.TextBox)
                    {
                        this.m_EditorControl = new Syncfusion.Windows.Forms.Tools.TextBoxExt() 
                        { 
                            Dock = DockStyle.None, 
                            Anchor = AnchorStyles.Left | AnchorStyles.Right 
                        };
                    }
                    else if (value == EditorControlType.NumericUpDown)
                    {
                        this.m_EditorControl = new Syncfusion.Windows.Forms.Tools.NumericUpDownExt() 
                        { 
                            Dock = DockStyle.None, 
                            Anchor = AnchorStyles.Left | AnchorStyles.Right,
                            Border3DStyle = Border3DStyle.Flat
                        };
                    }
                    // The hookEvents call after the try then attaches handlers to this new editor
                    // using the new type, even if the try threw.
                    tlpEditorAlignmentPanel.Controls.Add(this.m_EditorControl);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.StackTrace);
                }
                hookEvents();
            } 
        }

        /// <summary>
        /// Swaps the editor without touching m_EditorControlType, so the control passed must be the
        /// class that EditorType names, because hookEvents and the value helpers cast by that type.
        /// </summary>
        Control EditorControl 
        { 
            get 
            { 
                return m_EditorControl; 
            } 
            set
            {
                unhookEvents();
                tlpEditorAlignmentPanel.Controls.Remove(this.m_EditorControl);
                this.m_EditorControl = value;
                tlpEditorAlignmentPanel.Controls.Add(this.m_EditorControl);
                hookEvents();
            }
        }

        [Browsable(false)]
        public object Value
        {
            get
            {
                return m_value;
            }
            set
            {
                // A null m_value counts every assignment as a change, so setting null twice fires
                // ValueChanged twice. Otherwise Equals decides on the boxed values: if the entity
                // held int 5 and the numeric editor commits decimal 5, Int32.Equals returns false
                // and the event still fires.
                if (m_value == null || !m_value.Equals(value))
                {
                    m_value = value;
                    // While editing, the editor's contents are left as the user typed them;
                    // setEditorIsEditing redisplays Value when editing ends.
                    if (!isEditing)
                    {
                        setEditorDisplayValue(value);
                    }
                    // Once linked to an entity, this reaches OnEditor_ValueChanged, which writes
                    // the value and saves.
                    EventsHelper.Fire(ValueChanged, this, EventArgs.Empty);
                }
            }
        }

        [Browsable(false)]
        bool isEditing
        {
            get
            {
                return m_isEditing;
            }
            set
            {
                // Only real transitions call setEditorIsEditing, so repeated Enter events do not
                // fire EditBegin twice.
                if (m_isEditing != value)
                {
                    m_isEditing = value;
                    setEditorIsEditing(value);
                }
            }
        }

        [Browsable(true)]
        public string EditorLabel 
        { 
            get
            {
                return glblLabel.Text;
            }
            set
            {
                this.glblLabel.Text = value;
            }
        }

        [Browsable(true)]
        public int EditorLabelWidth 
        { 
            get
            {
                return scaMain.SplitterDistance;
            } 
            set
            {
                scaMain.SplitterDistance = value;
            }
        }

        [Browsable(true)]
        public Orientation Orientation 
        { 
            get 
            {
                return scaMain.Orientation;
            }
            set
            {
                scaMain.Orientation = value;
                glblLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                if (value == Orientation.Horizontal)
                {
                    // In horizontal layout the label gets half the container height; at the
                    // designer height of 51 this gives 25 by integer division.
                    EditorLabelWidth = this.scaMain.Height / 2;
                }
            }
        }
        
        [Browsable(true)]
        public System.Drawing.Color EditingBackgroundColor
        {
            get
            {
                return c_editingColor;
            }
            set
            {
                // The new color is only applied at the next start of editing or the next
                // validation.
                c_editingColor = value;
            }
        }
        #endregion
        
        public delegate bool ValidationDelegate(object value);

        /// <summary>
        /// The function receives the raw editor value (string or decimal), not the display-mapped
        /// one; when it is null, validateEditor treats every value as valid.
        /// </summary>
        public ValidationDelegate ValidationFunction
        {
            get
            {
                return d_ValidationFunction;
            }
            set
            {
                d_ValidationFunction = value;
            }
        }

        public DisplayValueDelegate DisplayFunction
        {
            get
            {
                return d_DisplayValueFunction;
            }
            set
            {
                d_DisplayValueFunction = value;
            }
        }
        #endregion

        /// <summary>
        /// The EditorType assignment in the constructor replaces this instance with a freshly built
        /// TextBoxExt.
        /// </summary>
        private Control m_EditorControl = new Syncfusion.Windows.Forms.Tools.TextBoxExt()
        {
            Dock = DockStyle.None,
            Anchor = AnchorStyles.Left | AnchorStyles.Right
        };

        private System.Drawing.Color c_idleColor = System.Drawing.SystemColors.Window;
        private System.Drawing.Color c_editingColor = System.Drawing.Color.NavajoWhite;
        private System.Drawing.Color c_invalidColor = System.Drawing.Color.LightCoral;

        public EntityPropertySubmissionEditor()
        {
            this.InitializeComponent();
            EditorType = EditorControlType.TextBox;
            this.isEditing = false;
        }

        EditorControlType m_EditorControlType;
        object m_value;
        bool m_isEditing;
        /// <summary>
        /// Starts false and is only set by validateEditor, which runs on editor text or value
        /// changes. Entering and leaving, or pressing Enter, without any change therefore commits
        /// nothing.
        /// </summary>
        bool m_isValid;

        ValidationDelegate d_ValidationFunction;
        DisplayValueDelegate d_DisplayValueFunction;

        #region CONTROL INITIALIZATION AND DATA SOURCE BINDING

        public void InitializeDataSourceLink(IEntity dataSource, IPropertyInfo dsProperty)
        {
            LinkedProperty = dsProperty;
            base.InitializeDataSourceLink(dataSource);
        }

        protected override void linkToEntity()
        {
            // Value is loaded before the ValueChanged handler is attached, so the initial load is
            // neither written back nor saved. If the entity type has no public property with that
            // name, GetProperty returns null and the GetValue call throws.
            this.Value = m_Entity.GetType().GetProperty(LinkedProperty.Name).GetValue(m_Entity,null);
            this.ValueChanged += new EventHandler(OnEditor_ValueChanged);
        }

        protected override void unlinkFromEntity()
        {
            // Removing a newly created delegate works because delegates compare equal by target
            // and method.
            this.ValueChanged -= new EventHandler(OnEditor_ValueChanged);
        }

        #endregion

        void OnEditor_ValueChanged(object sender, EventArgs e)
        {
            // Writes through a new PropertyInfo<object> built from FieldName, then persists
            // through the base class's SaveEntity.
            m_Entity.SetPropertyValue<object>(new PropertyInfo<object>(LinkedProperty.FieldName), Value);
            SaveEntity();
        }

        void setEditorDisplayValue(object value)
        {
            // Without a display function, a TextBox needs Value to be a string or null; the
            // (string) cast throws InvalidCastException on anything else. The numeric branch uses
            // Convert.ToDecimal, which turns null into 0.
            if (m_EditorControlType == EditorControlType.TextBox)
            {
                ((Syncfusion.Windows.Forms.Tools.TextBoxExt)m_EditorControl).Text =
                    (d_DisplayValueFunction == null) ? (string)value : (string)d_DisplayValueFunction(value);
            }
            else if(m_EditorControlType == EditorControlType.NumericUpDown)
            {
                ((Syncfusion.Windows.Forms.Tools.NumericUpDownExt)m_EditorControl).Value =
                    (d_DisplayValueFunction == null) ? Convert.ToDecimal(value) : (decimal)d_DisplayValueFunction(value); 
            }
        }

        /// <summary>
        /// The value's type follows the editor: string for TextBox and decimal for NumericUpDown.
        /// </summary>
        object getEditorValue()
        {
            if (m_EditorControlType == EditorControlType.TextBox)
            {
                return ((Syncfusion.Windows.Forms.Tools.TextBoxExt)m_EditorControl).Text;
            }
            else if(m_EditorControlType == EditorControlType.NumericUpDown)
            {
                return ((Syncfusion.Windows.Forms.Tools.NumericUpDownExt)m_EditorControl).Value; 
            }
            return null;
        }

        void setEditorIsEditing(bool isEditing)
        {
            if (isEditing)
            {
                this.m_EditorControl.BackColor = this.c_editingColor;
                // Shows the committed Value when editing starts. The matching call when editing
                // stops restores it again, which is how Escape reverts any typing.
                this.setEditorDisplayValue(this.Value);

                if (m_EditorControlType == EditorControlType.TextBox)
                {
                    ((Syncfusion.Windows.Forms.Tools.TextBoxExt)m_EditorControl).ReadOnly = false;
                }
                else if(m_EditorControlType == EditorControlType.NumericUpDown)
                {
                    ((Syncfusion.Windows.Forms.Tools.NumericUpDownExt)m_EditorControl).ReadOnly = false;
                }

                // EditBegin fires only after the editor is colored, refreshed and made writable.
                EventsHelper.Fire(EditBegin, this, EventArgs.Empty);
            }
            else
            {
                this.m_EditorControl.BackColor = this.c_idleColor;
                this.setEditorDisplayValue(this.Value);

                if (m_EditorControlType == EditorControlType.TextBox)
                {
                    ((Syncfusion.Windows.Forms.Tools.TextBoxExt)m_EditorControl).ReadOnly = true;
                }
                else if(m_EditorControlType == EditorControlType.NumericUpDown)
                {
                    ((Syncfusion.Windows.Forms.Tools.NumericUpDownExt)m_EditorControl).ReadOnly = true;
                }
                // By the time EditEnd fires, the editor is read-only and shows the committed
                // Value.
                EventsHelper.Fire(EditEnd, this, EventArgs.Empty);

                // To refresh the properties in the property grid
                m_EditorControl.Enabled = false;
                m_EditorControl.Enabled = true;
            }
        }

        void validateEditor()
        {
            if (d_ValidationFunction != null)
            {
                // Example: if the function rejects empty strings and the user clears the text box,
                // m_isValid becomes false and the box turns c_invalidColor while editing.
                m_isValid = d_ValidationFunction(getEditorValue());
            }
            else
            {
                m_isValid = true;
            }
            if (isEditing)
            {
                if (m_isValid)
                {
                    this.m_EditorControl.BackColor = this.c_editingColor;
                }
                else
                {
                    this.m_EditorControl.BackColor = this.c_invalidColor;
                }
            }
            else
            {
                // When not editing, for example when redisplaying Value fires TextChanged, the
                // color stays idle, but m_isValid is still recomputed from the shown value.
                this.m_EditorControl.BackColor = this.c_idleColor;
            }
        }

        #region CONTROL EVENTS

        /// <summary>
        /// Common focus and key handlers go on every editor. The change event is chosen by
        /// m_EditorControlType, which must already match the editor.
        /// </summary>
        void hookEvents()
        {
            if (m_EditorControl != null)
            {
                m_EditorControl.Enter += new EventHandler(OnEditorEnter);
                m_EditorControl.Leave += new EventHandler(OnEditorLeave);
                m_EditorControl.KeyDown += new KeyEventHandler(OnEditorKeyDown);

                if (m_EditorControlType == EditorControlType.TextBox)
                {
                    (m_EditorControl as Syncfusion.Windows.Forms.Tools.TextBoxExt)
                        .TextChanged += new EventHandler(OnEditorValueChanged);
                }
                else if(m_EditorControlType == EditorControlType.NumericUpDown)
                {
                    (m_EditorControl as Syncfusion.Windows.Forms.Tools.NumericUpDownExt)
                        .ValueChanged += new EventHandler(OnEditorValueChanged);
                }
            }
        }

        /// <summary>
        /// Mirrors hookEvents and relies on the same type match to detach the right change event.
        /// </summary>
        void unhookEvents()
        {
            if (m_EditorControl != null)
            {
                m_EditorControl.Enter -= new EventHandler(OnEditorEnter);
                m_EditorControl.Leave -= new EventHandler(OnEditorLeave);
                m_EditorControl.KeyDown -= new KeyEventHandler(OnEditorKeyDown);

                if (m_EditorControlType == EditorControlType.TextBox)
                {
                    (m_EditorControl as Syncfusion.Windows.Forms.Tools.TextBoxExt)
                        .TextChanged -= new EventHandler(OnEditorValueChanged);
                }
                else if(m_EditorControlType == EditorControlType.NumericUpDown)
                {
                    (m_EditorControl as Syncfusion.Windows.Forms.Tools.NumericUpDownExt)
                        .ValueChanged -= new EventHandler(OnEditorValueChanged);
                }
            }
        }

        void OnEditorEnter(object sender, EventArgs e)
        {
            isEditing = true;
        }

        void OnEditorLeave(object sender, EventArgs e)
        {
            // Invalid input is dropped on leave; the isEditing=false that follows redisplays the
            // last committed Value.
            if (isEditing && m_isValid)
            {
                Value = getEditorValue();
            }
            isEditing = false;
        }

        void OnEditorValueChanged(object sender, EventArgs e)
        {
            validateEditor();
        }

        /// <summary>
        /// Enter commits a valid value and Escape discards the edit. When not editing, every key
        /// press is suppressed, so typing does nothing until the editor has focus-driven edit mode.
        /// </summary>
        void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (isEditing)
            {
                if (e.KeyCode == Keys.Enter)
                {
                    e.SuppressKeyPress = true;
                    if (m_isValid)
                    {
                        // Value is set while still editing, so its setter does not touch the
                        // display; isEditing=false just after redisplays the new value.
                        Value = getEditorValue();
                    }
                    isEditing = false;
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    e.SuppressKeyPress = true;
                    isEditing = false;
                }
            }
            else
            {
                e.SuppressKeyPress = true;
            }
        }
        #endregion

        #region DESIGNER CODE

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container; the child controls are disposed by the base Dispose
            // through the Controls collection.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        Syncfusion.Windows.Forms.Tools.SplitContainerAdv scaMain;
        Syncfusion.Windows.Forms.Tools.GradientLabel glblLabel;
        System.Windows.Forms.TableLayoutPanel tlpEditorAlignmentPanel;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.scaMain = new Syncfusion.Windows.Forms.Tools.SplitContainerAdv();
            this.glblLabel = new Syncfusion.Windows.Forms.Tools.GradientLabel();
            this.tlpEditorAlignmentPanel = new System.Windows.Forms.TableLayoutPanel();
            this.scaMain.Panel1.SuspendLayout();
            this.scaMain.Panel2.SuspendLayout();
            this.scaMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // scaMain
            // 
            this.scaMain.BackColor = System.Drawing.Color.Transparent;
            this.scaMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scaMain.FixedPanel = Syncfusion.Windows.Forms.Tools.Enums.FixedPanel.Panel1;
            this.scaMain.IsSplitterFixed = true;
            this.scaMain.Location = new System.Drawing.Point(0, 0);
            this.scaMain.MinimumSize = new System.Drawing.Size(20, 20);
            this.scaMain.Name = "scaMain";
            this.scaMain.Panel1.Controls.Add(this.glblLabel);
            this.scaMain.Panel2.Controls.Add(this.tlpEditorAlignmentPanel);
            this.scaMain.Size = new System.Drawing.Size(240, 51);
            this.scaMain.SplitterDistance = 100;
            this.scaMain.SplitterWidth = 1;
            this.scaMain.TabIndex = 0;
            this.scaMain.Text = "splitContainerAdv1";
            // 
            // glblLabel
            // 
            this.glblLabel.BackgroundColor = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Transparent);
            this.glblLabel.BorderAppearance = System.Windows.Forms.BorderStyle.None;
            this.glblLabel.BorderSides = ((System.Windows.Forms.Border3DSide)((((System.Windows.Forms.Border3DSide.Left | System.Windows.Forms.Border3DSide.Top) 
            | System.Windows.Forms.Border3DSide.Right) 
            | System.Windows.Forms.Border3DSide.Bottom)));
            this.glblLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.glblLabel.Location = new System.Drawing.Point(0, 0);
            this.glblLabel.Name = "glblLabel";
            this.glblLabel.Size = new System.Drawing.Size(100, 51);
            this.glblLabel.TabIndex = 0;
            this.glblLabel.Text = "gradientLabel1";
            this.glblLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpEditorAlignmentPanel
            // 
            this.tlpEditorAlignmentPanel.ColumnCount = 1;
            this.tlpEditorAlignmentPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpEditorAlignmentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpEditorAlignmentPanel.Location = new System.Drawing.Point(0, 0);
            this.tlpEditorAlignmentPanel.Name = "tlpEditorAlignmentPanel";
            this.tlpEditorAlignmentPanel.RowCount = 1;
            this.tlpEditorAlignmentPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpEditorAlignmentPanel.Size = new System.Drawing.Size(139, 51);
            this.tlpEditorAlignmentPanel.TabIndex = 0;
            // 
            // EntityPropertySubmissionEditor
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.scaMain);
            this.MinimumSize = new System.Drawing.Size(30, 30);
            this.Name = "EntityPropertySubmissionEditor";
            this.Size = new System.Drawing.Size(240, 51);
            this.scaMain.Panel1.ResumeLayout(false);
            this.scaMain.Panel2.ResumeLayout(false);
            this.scaMain.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
    }
}
