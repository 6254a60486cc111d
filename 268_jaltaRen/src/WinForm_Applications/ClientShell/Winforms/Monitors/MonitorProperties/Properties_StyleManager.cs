/*
 * Lets the user view, edit and save the style sheet of an Xceed grid monitor, with a live preview
 * grid beside a PropertyGrid. On load it fills the preview with three columns and two sample rows.
 * It then reads the saved sheet from the monitor state's GridStyle stream, or starts from a new
 * StyleSheet, and wraps it in a MonitorStyle or GridMonitorStyle shown in the PropertyGrid.
 * PropertyGrid edits and template picks from the popup menu rebind the wrapper, reapply the sheet
 * to the preview and set a dirty flag. Save writes the sheet back into the state and clears the
 * flag. XceedGridMonitorState is read in OnLoad and Save, so it has to be assigned before the
 * control loads.
 */
using jaltaRen.Common;
using jaltaRen.WinForms.Monitors;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Xceed.Grid;
using Xceed.Utils.Collections;
using Xceed.Utils.ComponentModel;
using System.Collections.Generic;
using HorizontalAlignment = Xceed.Grid.HorizontalAlignment;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorProperties
{
	/// <summary>
	/// A persisted-control page whose only stored output is the serialized style sheet kept in
	/// XceedGridMonitorState.GridStyle.
	/// </summary>
	public class Properties_StyleManager : UserControl, IPersistedControl
	{
        #region Constructors

        /// <summary>
        /// The template hooks are attached after InitializeComponent because the bar items only
        /// exist once it has run.
        /// </summary>
        public Properties_StyleManager()
        {
            InitializeComponent();

            gridControl1.UIStyle = Xceed.UI.UIStyle.Office2010;

            #region Xceed StyleSheet hooks

            // Each menu item binds a predefined Xceed sheet through LoadTemplateStyle, which marks
            // the page dirty. barDefault instead passes a new empty StyleSheet, which resets the
            // preview to default styling.
            barArmy.Click += (aSender, aArgs) => LoadTemplateStyle(StyleSheet.Army); 
            barClassic.Click += (aSender, aArgs) => LoadTemplateStyle(StyleSheet.Classic); 
            barDocument.Click += (aSender, aArgs) => LoadTemplateStyle(StyleSheet.Document); 
            barGradient.Click += (aSender, aArgs) => LoadTemplateStyle(StyleSheet.Gradient); 
            barInverse.Click += (aSender, aArgs) => LoadTemplateStyle(StyleSheet.InverseGreen);
            barLargeBlues.Click += (aSender, aArgs) => LoadTemplateStyle(StyleSheet.TheLargeBlues); 
            barSunshine.Click += (aSender, aArgs) => LoadTemplateStyle(StyleSheet.Sunshine); 
            barTan.Click += (aSender, aArgs) => LoadTemplateStyle(StyleSheet.Tan); 
            barTerminal.Click += (aSender, aArgs) => LoadTemplateStyle(StyleSheet.Terminal); 
            barTheBlues.Click += (aSender, aArgs) => LoadTemplateStyle(StyleSheet.TheBlues);
            barWinform.Click += (aSender, aArgs) => LoadTemplateStyle(StyleSheet.WinForm);
            barXceed.Click += (aSender, aArgs) => LoadTemplateStyle(StyleSheet.Xceed);
            barDefault.Click += (aSender, aArgs) => LoadTemplateStyle(new StyleSheet());

            #endregion

        }

        #endregion
		#region Private Fields
        /// <summary>
        /// Wrapper currently shown in the PropertyGrid. BindStyleSheet replaces it on every bind,
        /// and its StyleSheet is the object that Save serializes.
        /// </summary>
        MonitorStyle mStyle;
        /// <summary>
        /// Set by PropertyGrid edits and template picks, and cleared only by Save. Save writes
        /// nothing while it is false.
        /// </summary>
        bool mIsDirty = false;
        /// <summary>
        /// Backing field for XceedGridMonitorState. Its runtime type decides which wrapper class
        /// BindStyleSheet builds.
        /// </summary>
        XceedGridMonitorState mMonitorState = null;

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs from the Load event wired in InitializeComponent, so it runs once the control is
        /// first shown.
        /// </summary>
        void OnLoad(object aSender, EventArgs aArgs)
        {
            // BeginInit and EndInit bracket the column and row additions so the grid takes them as
            // one batch.
            gridControl1.BeginInit();
            AddColumns(jaltaRen.WinForms.Monitors.Resources.Columnnames.Header1, jaltaRen.WinForms.Monitors.Resources.Columnnames.Header2, jaltaRen.WinForms.Monitors.Resources.Columnnames.Header3);
            AddRowToGrid();
            AddRowToGrid();
            gridControl1.EndInit();
            StyleSheet stylesheet = new StyleSheet();
            // A null GridStyle means no sheet has been saved yet, so the new default sheet created
            // above is bound.
            if (XceedGridMonitorState.GridStyle != null)
            {
                // The stream is rewound because Save leaves the MemoryStream positioned at its end
                // after writing, and loading from there would read nothing.
                XceedGridMonitorState.GridStyle.Position = 0;
                stylesheet = StyleSheet.Load(XceedGridMonitorState.GridStyle);
            }
            // mIsDirty is still false on the first load, so this bind does not raise
            // ControlIsDirty.
            BindStyleSheet(stylesheet);
        }

        /// <summary>
        /// Adds one preview row with the same resource text in its first three cells. EndEdit
        /// commits the row begun by AddNew.
        /// </summary>
        private void AddRowToGrid()
        {
            var row = gridControl1.DataRows.AddNew();
            Cell cell = row.Cells[0];
            Cell cell2 = row.Cells[1];
            Cell cell3 = row.Cells[2];
            string data = jaltaRen.WinForms.Monitors.Resources.Columnnames.Data;
            cell3.Value = cell2.Value = cell.Value = data;
            row.EndEdit();
        }

        /// <summary>
        /// Appends one column per header string in argument order; an empty argument list adds
        /// nothing.
        /// </summary>
        void AddColumns(params string[] aColumnHeaders)
        {
            foreach (string s in aColumnHeaders)
            {
                gridControl1.Columns.Add(new Xceed.Grid.Column(s));
            }
        }

        /// <summary>
        /// By the time this runs, the wrapper's setter has already written the new value into
        /// mStyle.StyleSheet. Rebinding raises ControlIsDirty and builds a fresh wrapper over the
        /// same sheet so the PropertyGrid re-reads every value.
        /// </summary>
        void OnPropertyGridValueChanged(object aSender, PropertyValueChangedEventArgs aArgs)
        {
            mIsDirty = true;
            BindStyleSheet(mStyle.StyleSheet);
            gridControl1.ApplyStyleSheet(mStyle.StyleSheet);
            // Restores the Office2010 UI style on the preview after the sheet has been applied.
            gridControl1.UIStyle = Xceed.UI.UIStyle.Office2010;
        }

        void OnLoadStyleClick(object aSender, EventArgs aArgs)
        {
            // The point is in button coordinates, so the menu opens just under the button's
            // bottom-left corner. For example, a 23-pixel-high button gives (0, 23).
            popupMenu1.Show(btnLoadStyle, new System.Drawing.Point(0, btnLoadStyle.Height));
        }

        /// <summary>
        /// Callers must set mIsDirty before calling if they want ControlIsDirty raised, as
        /// LoadTemplateStyle and OnPropertyGridValueChanged do. Card monitors get the base
        /// MonitorStyle, which offers only background colours and alternation. All other monitors,
        /// including a null state, get GridMonitorStyle, which adds fonts, foreground colours and
        /// alignment.
        /// </summary>
        private void BindStyleSheet(StyleSheet aSheet)
        {
            if (mIsDirty && ControlIsDirty != null)
            {
                ControlIsDirty(this, EventArgs.Empty);
            }
            mStyle = IsCardMonitor() ? new MonitorStyle(aSheet) as MonitorStyle : new GridMonitorStyle(aSheet);
            gridControl1.ApplyStyleSheet(aSheet);
            this.propertyGrid1.SelectedObject = mStyle;
        }

        private bool IsCardMonitor()
        {
            // True only when the state is a CardMonitorState or a type derived from it. A null
            // state gives false.
            return mMonitorState as CardMonitorState != null;
        }


        /// <summary>
        /// The dirty flag is set first so that BindStyleSheet raises ControlIsDirty for this
        /// change.
        /// </summary>
        void LoadTemplateStyle(StyleSheet aTemplateStyle)
        {
            mIsDirty = true;
            this.BindStyleSheet(aTemplateStyle);
        }

        #endregion

        #region Internal Classes
        /// <summary>
        /// Adapter shown in the PropertyGrid. Each property reads and writes straight into the
        /// wrapped StyleSheet, so an edit changes the sheet itself rather than a copy.
        /// </summary>
        [DefaultProperty("ColumnAlignment")]
        internal class MonitorStyle
        {
            #region Constructor
            public MonitorStyle(StyleSheet aStyleSheet)
            {
                StyleSheet = aStyleSheet;
            }
            #endregion

            /// <summary>
            /// Hidden from the PropertyGrid; the control reads it to apply and save the sheet.
            /// </summary>
            [Browsable(false)]
            public StyleSheet StyleSheet { get; private set; }

            #region ColumnSettings Properties

            /// <summary>
            /// Column settings map to the sheet's ColumnManagerRow style, which styles the header
            /// row.
            /// </summary>
            [LocalizedCategory("ColumnSettings")]
            [LocalizedDisplayName("ColumnColorBackground")]
            public System.Drawing.Color ColumnColorBackground
            {
                get
                {
                    return StyleSheet.ColumnManagerRow.BackColor;
                }
                set
                {
                    StyleSheet.ColumnManagerRow.BackColor = value;
                }
            }

            #endregion

            #region RowSettings Properties
            [LocalizedCategory("RowSettings")]
            [LocalizedDisplayName("RowColorBackground")]
            public System.Drawing.Color RowColorBackground
            {
                // Reads do not add a style. On a sheet with no data-row styles the getter returns
                // a new, detached style's colour and leaves the sheet unchanged, while the setter
                // creates index 0 first.
                get
                {
                    return GetRowGridStyle(0).BackColor;
                }
                set
                {
                    GetRowGridStyle(0, true).BackColor = value;
                }
            }
            #endregion

            #region RowAlternateSettings Properties
            [LocalizedCategory("RowAlternateSettings")]
            [LocalizedDisplayName("AlternateIsEnabled")]
            [TypeConverter(typeof(LocalizedBooleanConverter))]
            public bool AlternateIsEnabled
            {
                // Alternation counts as enabled whenever the sheet holds two or more data-row
                // styles. Any setter that targets index 1 therefore turns it on as a side effect.
                get { return StyleSheet.DataRows.Count > 1; }
                set
                {
                    // Turning the switch off removes every style after the first, so only index 0
                    // survives. For example, a count of 3 drops to 1. Turning it on appends one
                    // empty style, or two when the sheet has none, so that index 1 exists.
                    if (value)
                        GetRowGridStyle(1, true);
                    else while (StyleSheet.DataRows.Count > 1)
                            StyleSheet.DataRows.RemoveAt(1);
                }
            }

            [LocalizedCategory("RowAlternateSettings")]
            [LocalizedDisplayName("AlternateRowColorBackground")]
            public System.Drawing.Color AlternateRowColorBackground
            {
                get
                {
                    // While alternation is off, this reads a new default style, so the grid shows
                    // that style's colour and nothing is added to the sheet.
                    return GetRowGridStyle(1).BackColor;
                }
                set
                {
                    GetRowGridStyle(1, true).BackColor = value;
                }
            }
            #endregion

            /// <summary>
            /// With aAddIfNotExists set, empty styles are appended until aIndex exists. For
            /// example, a count of 0 and an index of 1 adds two styles. Without it, an out-of-range
            /// index returns a detached new style, so values written to it would be lost; that is
            /// why only getters call it that way.
            /// </summary>
            protected VisualGridElementStyle GetRowGridStyle(int aIndex, bool aAddIfNotExists = false)
            {
                while (aAddIfNotExists && StyleSheet.DataRows.Count < (aIndex + 1)) StyleSheet.DataRows.Add(new VisualGridElementStyle());
                if (StyleSheet.DataRows.Count <= aIndex) return new VisualGridElementStyle();
                return StyleSheet.DataRows[aIndex];
            }
            #region LocalizedBooleanConverter Class

            /// <summary>
            /// Shows the localized Yes/No resource strings in the PropertyGrid instead of
            /// True/False for AlternateIsEnabled.
            /// </summary>
            private class LocalizedBooleanConverter : BooleanConverter
            {
                ComponentResourceManager resources = new ComponentResourceManager(typeof(Properties_StyleManager));

                /// <summary>
                /// Index 0 holds the label for false and index 1 the label for true; the
                /// constructor fills both from resources.
                /// </summary>
                string[] values =
            {
                "",
                ""
            };

                public LocalizedBooleanConverter()
                {
                    values[0] = resources.GetString("AlternateIsEnabled_No");
                    values[1] = resources.GetString("AlternateIsEnabled_Yes");
                }

                /// <summary>
                /// A bool going to string is mapped through the values array, with true at index 1.
                /// Every other type pair is left to BooleanConverter.
                /// </summary>
                public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
                {
                    if (value is bool && destinationType == typeof(string))
                    {
                        return values[(bool)value ? 1 : 0];
                    }
                    return base.ConvertTo(context, culture, value, destinationType);
                }

                /// <summary>
                /// Typed text must match a localized label exactly, using ordinal string equality.
                /// Anything else, such as "True", is passed to BooleanConverter.
                /// </summary>
                public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
                {
                    string sValue = value as string;

                    if (values[0] == sValue)
                        return (false);

                    if (values[1] == sValue)
                        return (true);

                    return (base.ConvertFrom(context, culture, value));
                }
            }
            #endregion
        }

        /// <summary>
        /// Adds foreground colour, font and alignment for the header row, the first row style and
        /// the alternate row style.
        /// </summary>
        [DefaultProperty("ColumnAlignment")]
        internal class GridMonitorStyle : MonitorStyle
        {
            #region Constructor
            public GridMonitorStyle(StyleSheet aSheet) : base(aSheet) { }
            #endregion
            #region Localized HorizontalAlignmentConverter Class

            /// <summary>
            /// Converts HorizontalAlignment values to and from localized labels, with indices 0 to
            /// 3 standing for Left, Center, Right and Default.
            /// </summary>
            private class LocalizedHorizontalAlignmentConverter : EnumConverter
            {
                ComponentResourceManager resources = new ComponentResourceManager(typeof(Properties_StyleManager));

                string[] values =
           {
                "",
                "",
                "",
                ""
            };

                public LocalizedHorizontalAlignmentConverter() : base(typeof(HorizontalAlignment))
                {
                    values[0] = resources.GetString("HorizontalAlignment_Left");
                    values[1] = resources.GetString("HorizontalAlignment_Center");
                    values[2] = resources.GetString("HorizontalAlignment_Right");
                    values[3] = resources.GetString("HorizontalAlignment_Default");
                }

                public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
                {
                    if (value is HorizontalAlignment && destinationType == typeof(string))
                    {
                        // Any value other than Left, Center or Right, including Default itself, is
                        // shown with the Default label.
                        switch ((HorizontalAlignment)value)
                        {
                            case HorizontalAlignment.Left:
                                return (values[0]);
                            case HorizontalAlignment.Center:
                                return (values[1]);
                            case HorizontalAlignment.Right:
                                return (values[2]);
                            default:
                                return (values[3]);
                        }
                    }
                    return base.ConvertTo(context, culture, value, destinationType);
                }

                /// <summary>
                /// Labels are checked in the order Left, Center, Right, Default, and the first
                /// match wins. If two resource labels were equal, the earlier enum value would be
                /// chosen.
                /// </summary>
                public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
                {
                    string sValue = value as string;

                    if (values[0] == sValue)
                        return (HorizontalAlignment.Left);

                    if (values[1] == sValue)
                        return (HorizontalAlignment.Center);

                    if (values[2] == sValue)
                        return (HorizontalAlignment.Right);

                    if (values[3] == sValue)
                        return (HorizontalAlignment.Default);

                    return (base.ConvertFrom(context, culture, value));
                }
            }
            #endregion

            #region ColumnSettings Properties
            /// <summary>
            /// Foreground colour of the header row, taken from the sheet's ColumnManagerRow style.
            /// </summary>
            [LocalizedCategory("ColumnSettings")]
            [LocalizedDisplayName("ColumnColorForeground")]
            public System.Drawing.Color ColumnColorForeground
            {
                get
                {
                    return StyleSheet.ColumnManagerRow.ForeColor;
                }
                set
                {
                    StyleSheet.ColumnManagerRow.ForeColor = value;
                }
            }

            [LocalizedCategory("ColumnSettings")]
            [LocalizedDisplayName("ColumnFont")]
            public System.Drawing.Font ColumnFont
            {
                get
                {
                    return StyleSheet.ColumnManagerRow.Font;
                }
                set
                {
                    StyleSheet.ColumnManagerRow.Font = value;
                }
            }

            [LocalizedCategory("ColumnSettings")]
            [LocalizedDisplayName("ColumnAlignment")]
            [TypeConverter(typeof(LocalizedHorizontalAlignmentConverter))]
            public HorizontalAlignment ColumnAlignment
            {
                get
                {
                    return StyleSheet.ColumnManagerRow.HorizontalAlignment;
                }
                set
                {
                    StyleSheet.ColumnManagerRow.HorizontalAlignment = value;
                }
            }
            #endregion

            #region RowSettings Properties
            [LocalizedCategory("RowSettings")]
            [LocalizedDisplayName("RowForegroundColor")]
            public System.Drawing.Color RowForegroundColor
            {
                get
                {
                    return GetRowGridStyle(0).ForeColor;
                }
                set
                {
                    // Setting any row property creates the style at index 0 if the sheet has none.
                    GetRowGridStyle(0, true).ForeColor = value;
                }
            }

            [LocalizedCategory("RowSettings")]
            [LocalizedDisplayName("RowFont")]
            public System.Drawing.Font RowFont
            {
                get
                {
                    return GetRowGridStyle(0).Font;
                }
                set
                {
                    GetRowGridStyle(0, true).Font = value;
                }
            }

            [LocalizedCategory("RowSettings")]
            [LocalizedDisplayName("RowAlignment")]
            [TypeConverter(typeof(LocalizedHorizontalAlignmentConverter))]
            public HorizontalAlignment RowAlignment
            {
                get
                {
                    return GetRowGridStyle(0).HorizontalAlignment;
                }
                set
                {
                    GetRowGridStyle(0, true).HorizontalAlignment = value;
                }
            }
            #endregion

            #region RowAlternateSettings Properties
            [LocalizedCategory("RowAlternateSettings")]
            [LocalizedDisplayName("AlternateRowForegroundColor")]
            public System.Drawing.Color AlternateRowForegroundColor
            {
                get
                {
                    return GetRowGridStyle(1).ForeColor;
                }
                set
                {
                    // Writing any alternate-row property creates index 1, and index 0 too if
                    // needed. For example, a count of 1 becomes 2, which also switches
                    // AlternateIsEnabled on.
                    GetRowGridStyle(1, true).ForeColor = value;
                }
            }

            [LocalizedCategory("RowAlternateSettings")]
            [LocalizedDisplayName("AlternateRowFont")]
            public System.Drawing.Font AlternateRowFont
            {
                get
                {
                    return GetRowGridStyle(1).Font;
                }
                set
                {
                    GetRowGridStyle(1, true).Font = value;
                }
            }

            [LocalizedCategory("RowAlternateSettings")]
            [LocalizedDisplayName("AlternateRowAlignment")]
            [TypeConverter(typeof(LocalizedHorizontalAlignmentConverter))]
            public HorizontalAlignment AlternateRowAlignment
            {
                get
                {
                    return GetRowGridStyle(1).HorizontalAlignment;
                }
                set
                {
                    GetRowGridStyle(1, true).HorizontalAlignment = value;
                }
            }
            #endregion

        }
        #endregion
        #region IPersistedControl Members
        /// <summary>
        /// Raised from BindStyleSheet each time a bind happens while mIsDirty is set, but only when
        /// a handler is attached.
        /// </summary>
        public event EventHandler ControlIsDirty;

        /// <summary>
        /// The monitor state being edited. OnLoad reads GridStyle from it and Save writes GridStyle
        /// back and notifies it.
        /// </summary>
        public XceedGridMonitorState XceedGridMonitorState
        {
            get
            {
                return mMonitorState;
            }
            set
            {
                mMonitorState = value;
            }
        }

        /// <summary>
        /// Always returns the localized page title; values assigned to it are discarded.
        /// </summary>
        public string ControlName
        {
            get
            {
                return Strings.GridStyleControlTitle;
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Always reports false and ignores sets. The pending-change state is held in mIsDirty and
        /// acted on in Save.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Does nothing. The edited sheet and the dirty flag stay as they are, and the stored
        /// GridStyle is unchanged until Save runs.
        /// </summary>
        public void Cancel()
        {

        }

        /// <summary>
        /// Acts only while mIsDirty is set. It serializes the current sheet into a new MemoryStream
        /// left positioned at its end, which OnLoad later rewinds. It then stores the stream as
        /// GridStyle, notifies the state with "MonitorProperties", marks the state dirty and clears
        /// the flag, so a repeated Save writes nothing.
        /// </summary>
        public void Save()
        {
            if (mIsDirty == true)
            {
                System.IO.MemoryStream memStream = new System.IO.MemoryStream();
                this.mStyle.StyleSheet.Save(memStream);
                this.XceedGridMonitorState.GridStyle = memStream;
                mMonitorState.FireStateChanged("MonitorProperties");
                mMonitorState.MakeStateDirty();
                mIsDirty = false;
            }
        }

        #endregion

        #region Component Designer generated code

        private Xceed.Grid.GroupByRow groupByRow1;
        private Xceed.Grid.Column column1;
        private Xceed.Grid.Column column2;
        private Xceed.Grid.Column column3;
        private Xceed.Grid.DataRow dataRowTemplate1;
        private Xceed.Grid.DataCell celldataRowTemplate1column1;
        private Xceed.Grid.DataCell celldataRowTemplate1column2;
        private Xceed.Grid.DataCell celldataRowTemplate1column3;
        private Xceed.Grid.ColumnManagerRow columnManagerRow1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column1;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column2;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow1column3;
        private Xceed.Grid.ValueRow valueRow2;
        private Xceed.Grid.ValueCell cellvalueRow2column1;
        private Xceed.Grid.ValueCell cellvalueRow2column2;
        private Xceed.Grid.ValueCell cellvalueRow2column3;
        private Xceed.Grid.ValueRow valueRow1;
        private Xceed.Grid.ValueCell cellvalueRow1column1;
        private Xceed.Grid.ValueCell cellvalueRow1column2;
        private System.Windows.Forms.PropertyGrid propertyGrid1;
        private System.Windows.Forms.Label label2;
        private Xceed.Grid.GridControl gridControl1;
        private Xceed.Grid.GroupByRow groupByRow2;
        private Xceed.Grid.ColumnManagerRow columnManagerRow2;
        private Xceed.Grid.Column column4;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column4;
        private Xceed.Grid.Column column5;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column5;
        private Xceed.Grid.Column column6;
        private Xceed.Grid.ColumnManagerCell cellcolumnManagerRow2column6;
        private Syncfusion.Windows.Forms.ButtonAdv btnLoadStyle;
        private Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu popupMenu1;
        private Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem parentBarItem1;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barArmy;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barClassic;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barDocument;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barGradient;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barInverse;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barSunshine;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barTan;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barTerminal;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barTheBlues;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barLargeBlues;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barWinform;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barXceed;
        private Xceed.Grid.DataRow dataRow1;
        private Syncfusion.Windows.Forms.Tools.XPMenus.BarItem barDefault;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposes the designer container, which owns popupMenu1, before the base control tears
        /// down its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. It creates a read-only preview grid with no selection or cell
        /// navigation, three unsortable columns and a hidden group-by row. It wires the
        /// PropertyGrid to OnPropertyGridValueChanged, the load-style button to OnLoadStyleClick
        /// and Load to OnLoad. It fills the popup menu with barDefault first and then the template
        /// items; sizes and texts come from the resource file.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Properties_StyleManager));
            string handlePercent = jaltaRen.WinForms.Monitors.Resources.Columnnames.HandlePercent;
            this.groupByRow1 = new Xceed.Grid.GroupByRow();
            this.column1 = new Xceed.Grid.Column();
            this.column2 = new Xceed.Grid.Column();
            this.column3 = new Xceed.Grid.Column();
            this.dataRowTemplate1 = new Xceed.Grid.DataRow();
            this.celldataRowTemplate1column1 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column2 = new Xceed.Grid.DataCell();
            this.celldataRowTemplate1column3 = new Xceed.Grid.DataCell();
            this.columnManagerRow1 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow1column1 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column2 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow1column3 = new Xceed.Grid.ColumnManagerCell();
            this.valueRow2 = new Xceed.Grid.ValueRow();
            this.cellvalueRow2column1 = new Xceed.Grid.ValueCell();
            this.cellvalueRow2column2 = new Xceed.Grid.ValueCell();
            this.cellvalueRow2column3 = new Xceed.Grid.ValueCell();
            this.valueRow1 = new Xceed.Grid.ValueRow();
            this.cellvalueRow1column1 = new Xceed.Grid.ValueCell();
            this.cellvalueRow1column2 = new Xceed.Grid.ValueCell();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.gridControl1 = new Xceed.Grid.GridControl();
            this.column4 = new Xceed.Grid.Column();
            this.column5 = new Xceed.Grid.Column();
            this.column6 = new Xceed.Grid.Column();
            this.dataRow1 = new Xceed.Grid.DataRow();
            this.groupByRow2 = new Xceed.Grid.GroupByRow();
            this.columnManagerRow2 = new Xceed.Grid.ColumnManagerRow();
            this.cellcolumnManagerRow2column4 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column5 = new Xceed.Grid.ColumnManagerCell();
            this.cellcolumnManagerRow2column6 = new Xceed.Grid.ColumnManagerCell();
            this.label2 = new System.Windows.Forms.Label();
            this.btnLoadStyle = new Syncfusion.Windows.Forms.ButtonAdv();
            this.popupMenu1 = new Syncfusion.Windows.Forms.Tools.XPMenus.PopupMenu(this.components);
            this.parentBarItem1 = new Syncfusion.Windows.Forms.Tools.XPMenus.ParentBarItem();
            this.barDefault = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barArmy = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barClassic = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barDocument = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barGradient = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barInverse = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barSunshine = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barTan = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barTerminal = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barTheBlues = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barLargeBlues = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barWinform = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            this.barXceed = new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueRow2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).BeginInit();
            this.SuspendLayout();
            // 
            // groupByRow1
            // 
            resources.ApplyResources(this.groupByRow1, "groupByRow1");
            this.groupByRow1.AccessibleDescription = handlePercent;
            this.groupByRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("groupByRow1.RowSelector.AccessibleDefaultActionDescription");
            this.groupByRow1.RowSelector.AccessibleDescription = handlePercent;
            this.groupByRow1.RowSelector.AccessibleName = resources.GetString("groupByRow1.RowSelector.AccessibleName");
            // 
            // column1
            // 
            this.column1.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.column1, "column1");
            // 
            // column2
            // 
            this.column2.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.column2, "column2");
            // 
            // column3
            // 
            this.column3.SortDirection = Xceed.Grid.SortDirection.None;
            resources.ApplyResources(this.column3, "column3");
            // 
            // dataRowTemplate1
            // 
            resources.ApplyResources(this.dataRowTemplate1, "dataRowTemplate1");
            this.dataRowTemplate1.AccessibleDescription = handlePercent;
            this.dataRowTemplate1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("dataRowTemplate1.RowSelector.AccessibleDefaultActionDescription");
            this.dataRowTemplate1.RowSelector.AccessibleDescription = handlePercent;
            this.dataRowTemplate1.RowSelector.AccessibleName = resources.GetString("dataRowTemplate1.RowSelector.AccessibleName");
            // 
            // celldataRowTemplate1column1
            // 
            resources.ApplyResources(this.celldataRowTemplate1column1, "celldataRowTemplate1column1");
            this.celldataRowTemplate1column1.AccessibleDescription = handlePercent;
            this.celldataRowTemplate1column1.AccessibleName = handlePercent;
            // 
            // celldataRowTemplate1column2
            // 
            resources.ApplyResources(this.celldataRowTemplate1column2, "celldataRowTemplate1column2");
            this.celldataRowTemplate1column2.AccessibleDescription = handlePercent;
            this.celldataRowTemplate1column2.AccessibleName = handlePercent;
            // 
            // celldataRowTemplate1column3
            // 
            resources.ApplyResources(this.celldataRowTemplate1column3, "celldataRowTemplate1column3");
            this.celldataRowTemplate1column3.AccessibleDescription = handlePercent;
            this.celldataRowTemplate1column3.AccessibleName = handlePercent;
            // 
            // columnManagerRow1
            // 
            resources.ApplyResources(this.columnManagerRow1, "columnManagerRow1");
            this.columnManagerRow1.AccessibleDescription = handlePercent;
            this.columnManagerRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("columnManagerRow1.RowSelector.AccessibleDefaultActionDescription");
            this.columnManagerRow1.RowSelector.AccessibleDescription = handlePercent;
            this.columnManagerRow1.RowSelector.AccessibleName = resources.GetString("columnManagerRow1.RowSelector.AccessibleName");
            // 
            // cellcolumnManagerRow1column1
            // 
            resources.ApplyResources(this.cellcolumnManagerRow1column1, "cellcolumnManagerRow1column1");
            this.cellcolumnManagerRow1column1.AccessibleName = handlePercent;
            // 
            // cellcolumnManagerRow1column2
            // 
            resources.ApplyResources(this.cellcolumnManagerRow1column2, "cellcolumnManagerRow1column2");
            this.cellcolumnManagerRow1column2.AccessibleName = handlePercent;
            // 
            // cellcolumnManagerRow1column3
            // 
            resources.ApplyResources(this.cellcolumnManagerRow1column3, "cellcolumnManagerRow1column3");
            this.cellcolumnManagerRow1column3.AccessibleName = handlePercent;
            // 
            // valueRow2
            // 
            resources.ApplyResources(this.valueRow2, "valueRow2");
            this.valueRow2.AccessibleDescription = handlePercent;
            this.valueRow2.RowSelector.AccessibleDefaultActionDescription = resources.GetString("valueRow2.RowSelector.AccessibleDefaultActionDescription");
            this.valueRow2.RowSelector.AccessibleDescription = handlePercent;
            this.valueRow2.RowSelector.AccessibleName = resources.GetString("valueRow2.RowSelector.AccessibleName");
            // 
            // cellvalueRow2column1
            // 
            resources.ApplyResources(this.cellvalueRow2column1, "cellvalueRow2column1");
            this.cellvalueRow2column1.AccessibleDescription = handlePercent;
            this.cellvalueRow2column1.AccessibleName = handlePercent;
            // 
            // cellvalueRow2column2
            // 
            resources.ApplyResources(this.cellvalueRow2column2, "cellvalueRow2column2");
            this.cellvalueRow2column2.AccessibleDescription = handlePercent;
            this.cellvalueRow2column2.AccessibleName = handlePercent;
            // 
            // cellvalueRow2column3
            // 
            resources.ApplyResources(this.cellvalueRow2column3, "cellvalueRow2column3");
            this.cellvalueRow2column3.AccessibleDescription = handlePercent;
            this.cellvalueRow2column3.AccessibleName = handlePercent;
            // 
            // valueRow1
            // 
            resources.ApplyResources(this.valueRow1, "valueRow1");
            this.valueRow1.AccessibleDescription = handlePercent;
            this.valueRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("valueRow1.RowSelector.AccessibleDefaultActionDescription");
            this.valueRow1.RowSelector.AccessibleDescription = handlePercent;
            this.valueRow1.RowSelector.AccessibleName = resources.GetString("valueRow1.RowSelector.AccessibleName");
            // 
            // cellvalueRow1column1
            // 
            resources.ApplyResources(this.cellvalueRow1column1, "cellvalueRow1column1");
            this.cellvalueRow1column1.AccessibleDescription = handlePercent;
            this.cellvalueRow1column1.AccessibleName = handlePercent;
            // 
            // cellvalueRow1column2
            // 
            resources.ApplyResources(this.cellvalueRow1column2, "cellvalueRow1column2");
            this.cellvalueRow1column2.AccessibleDescription = handlePercent;
            this.cellvalueRow1column2.AccessibleName = handlePercent;
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.ToolbarVisible = false;
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.OnPropertyGridValueChanged);
            // 
            // gridControl1
            // 
            this.gridControl1.AllowCellNavigation = false;
            this.gridControl1.Columns.Add(this.column4);
            this.gridControl1.Columns.Add(this.column5);
            this.gridControl1.Columns.Add(this.column6);
            this.gridControl1.DataRowTemplate = this.dataRow1;
            this.gridControl1.FixedColumnSplitter.Visible = false;
            this.gridControl1.FixedHeaderRows.Add(this.groupByRow2);
            this.gridControl1.FixedHeaderRows.Add(this.columnManagerRow2);
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.ReadOnly = true;
            this.gridControl1.ScrollBars = Xceed.Grid.GridScrollBars.Both;
            this.gridControl1.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.gridControl1.UIStyle = Xceed.UI.UIStyle.Office2010;
            // 
            // column4
            // 
            this.column4.CanBeGrouped = true;
            this.column4.CanBeSorted = false;
            resources.ApplyResources(this.column4, "column4");
            // 
            // column5
            // 
            this.column5.CanBeSorted = false;
            resources.ApplyResources(this.column5, "column5");
            // 
            // column6
            // 
            this.column6.CanBeSorted = false;
            resources.ApplyResources(this.column6, "column6");
            // 
            // dataRow1
            // 
            resources.ApplyResources(this.dataRow1, "dataRow1");
            this.dataRow1.AccessibleDescription = handlePercent;
            this.dataRow1.RowSelector.AccessibleDefaultActionDescription = resources.GetString("dataRow1.RowSelector.AccessibleDefaultActionDescription");
            this.dataRow1.RowSelector.AccessibleDescription = handlePercent;
            this.dataRow1.RowSelector.AccessibleName = resources.GetString("dataRow1.RowSelector.AccessibleName");
            // 
            // groupByRow2
            // 
            resources.ApplyResources(this.groupByRow2, "groupByRow2");
            this.groupByRow2.AccessibleDescription = handlePercent;
            this.groupByRow2.RowSelector.AccessibleDefaultActionDescription = resources.GetString("groupByRow2.RowSelector.AccessibleDefaultActionDescription");
            this.groupByRow2.RowSelector.AccessibleDescription = handlePercent;
            this.groupByRow2.RowSelector.AccessibleName = resources.GetString("groupByRow2.RowSelector.AccessibleName");
            this.groupByRow2.Visible = false;
            // 
            // columnManagerRow2
            // 
            resources.ApplyResources(this.columnManagerRow2, "columnManagerRow2");
            this.columnManagerRow2.AccessibleDescription = handlePercent;
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column4);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column5);
            this.columnManagerRow2.Cells.Add(this.cellcolumnManagerRow2column6);
            this.columnManagerRow2.RowSelector.AccessibleDefaultActionDescription = resources.GetString("columnManagerRow2.RowSelector.AccessibleDefaultActionDescription");
            this.columnManagerRow2.RowSelector.AccessibleDescription = handlePercent;
            this.columnManagerRow2.RowSelector.AccessibleName = resources.GetString("columnManagerRow2.RowSelector.AccessibleName");
            // 
            // cellcolumnManagerRow2column4
            // 
            resources.ApplyResources(this.cellcolumnManagerRow2column4, "cellcolumnManagerRow2column4");
            // 
            // cellcolumnManagerRow2column5
            // 
            resources.ApplyResources(this.cellcolumnManagerRow2column5, "cellcolumnManagerRow2column5");
            // 
            // cellcolumnManagerRow2column6
            // 
            resources.ApplyResources(this.cellcolumnManagerRow2column6, "cellcolumnManagerRow2column6");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnLoadStyle
            // 
            this.btnLoadStyle.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2010;
            resources.ApplyResources(this.btnLoadStyle, "btnLoadStyle");
            this.btnLoadStyle.Name = "btnLoadStyle";
            this.btnLoadStyle.UseVisualStyle = true;
            this.btnLoadStyle.Click += new System.EventHandler(this.OnLoadStyleClick);
            // 
            // popupMenu1
            // 
            this.popupMenu1.ParentBarItem = this.parentBarItem1;
            // 
            // parentBarItem1
            // 
            this.parentBarItem1.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPMenus.BarItem[] {
            this.barDefault,
            this.barArmy,
            this.barClassic,
            this.barDocument,
            this.barGradient,
            this.barInverse,
            this.barSunshine,
            this.barTan,
            this.barTerminal,
            this.barTheBlues,
            this.barLargeBlues,
            this.barWinform,
            this.barXceed});
            this.parentBarItem1.ShortcutText = handlePercent;
            // 
            // barDefault
            // 
            this.barDefault.ID = "(Default)";
            this.barDefault.ShortcutText = handlePercent;
            resources.ApplyResources(this.barDefault, "barDefault");
            // 
            // barArmy
            // 
            this.barArmy.ID = "Army";
            this.barArmy.ShortcutText = handlePercent;
            resources.ApplyResources(this.barArmy, "barArmy");
            // 
            // barClassic
            // 
            this.barClassic.ID = "wee!";
            this.barClassic.ShortcutText = handlePercent;
            resources.ApplyResources(this.barClassic, "barClassic");
            // 
            // barDocument
            // 
            this.barDocument.ID = "Document";
            this.barDocument.ShortcutText = handlePercent;
            resources.ApplyResources(this.barDocument, "barDocument");
            // 
            // barGradient
            // 
            this.barGradient.ID = "Gradient";
            this.barGradient.ShortcutText = handlePercent;
            resources.ApplyResources(this.barGradient, "barGradient");
            // 
            // barInverse
            // 
            this.barInverse.ID = "Inverse green";
            this.barInverse.ShortcutText = handlePercent;
            resources.ApplyResources(this.barInverse, "barInverse");
            // 
            // barSunshine
            // 
            this.barSunshine.ID = "Sunshine";
            this.barSunshine.ShortcutText = handlePercent;
            resources.ApplyResources(this.barSunshine, "barSunshine");
            // 
            // barTan
            // 
            this.barTan.ID = "Tan";
            this.barTan.ShortcutText = handlePercent;
            resources.ApplyResources(this.barTan, "barTan");
            // 
            // barTerminal
            // 
            this.barTerminal.ID = "Terminal";
            this.barTerminal.ShortcutText = handlePercent;
            resources.ApplyResources(this.barTerminal, "barTerminal");
            // 
            // barTheBlues
            // 
            this.barTheBlues.ID = "The Blues";
            this.barTheBlues.ShortcutText = handlePercent;
            resources.ApplyResources(this.barTheBlues, "barTheBlues");
            // 
            // barLargeBlues
            // 
            this.barLargeBlues.ID = "The Large Blues";
            this.barLargeBlues.ShortcutText = handlePercent;
            resources.ApplyResources(this.barLargeBlues, "barLargeBlues");
            // 
            // barWinform
            // 
            this.barWinform.ID = "Winform";
            this.barWinform.ShortcutText = handlePercent;
            resources.ApplyResources(this.barWinform, "barWinform");
            // 
            // barXceed
            // 
            this.barXceed.ID = "Xceed";
            this.barXceed.ShortcutText = handlePercent;
            resources.ApplyResources(this.barXceed, "barXceed");
            // 
            // Properties_StyleManager
            // 
            this.Controls.Add(this.btnLoadStyle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.propertyGrid1);
            this.Controls.Add(this.gridControl1);
            this.Name = "Properties_StyleManager";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.dataRowTemplate1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueRow2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.valueRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataRow1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.columnManagerRow2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
