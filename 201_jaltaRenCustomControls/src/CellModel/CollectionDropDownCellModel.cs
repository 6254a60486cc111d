using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;

namespace jaltaRen.CustomControls.CellModel
{
	/// <summary>
	/// Custom CellModel that supports a Collection dropdown control.
	/// </summary>
    /// <typeparam name="T">generic type that will be translated into display values with a DisplayName property</typeparam>
    public class CollectionDropDownCellModel<T> : GridComboBoxCellModel, IDynamicCellType
	{
		#region Properties (11) 

		/// <summary>
        /// Gets or sets a value indicating whether [hide drop down].
        /// </summary>
        /// <value><c>true</c> if [hide drop down]; otherwise, <c>false</c>.</value>
        public bool HideDropDown { get; set; }
        /// <summary>
        /// Gets or sets the choices.
        /// </summary>
        /// <value>The choices.</value>
        public List<T> Choices { get; set; }
        /// <summary>
        /// Gets or sets the name of the cell type.
        /// </summary>
        /// <value>The name of the cell type.</value>
        public string CellTypeName { get; set; }
        /// <summary>
        /// Gets or sets the type of the cell.
        /// </summary>
        /// <value>The type of the cell.</value>
        public System.Type CellType { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [allow non digits].
        /// </summary>
        /// <value><c>true</c> if [allow non digits]; otherwise, <c>false</c>.</value>
        public bool AllowNonDigits { get; set; }
		#endregion Properties 

		#region Constructors (1) 

		/// <summary>
		/// Initializes a new instance of the <see cref="CollectionDropDownCellModel&lt;T&gt;"/> class.
		/// </summary>
        /// <param name="aGrid">The <see cref = "GridModel"></see>.</param>
        /// <param name="cellTypeName">Name of the cell type.</param>
        /// <param name="choices">The choices.</param>
        /// <param name="columnIndex">Index of the column.</param>
        /// <param name="cellType">Type of the cell.</param>
        /// <param name="allowNonDigits">if set to <c>true</c> [allow non digits].</param>
        public CollectionDropDownCellModel(GridModel aGrid, string cellTypeName, List<T> choices, int columnIndex, System.Type cellType, bool allowNonDigits)
            : base(aGrid)
        {
            Choices = choices;
            CellTypeName = cellTypeName;
            ColumnIndex = columnIndex;
            CellType = cellType;
            AllowNonDigits = allowNonDigits;
            // choices must not be null. An empty list hides the drop-down button, so the cell then
            // takes typed input only.
            if (Choices.Count == 0)
            {
                HideDropDown = true;
            }
        }

		#endregion Constructors 

		#region Methods (5) 

		// Public Methods (4) 

		/// <summary>
        /// Creates the renderer for this cell type.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>CellRenderer</returns>
        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            // The two flags are copied into the renderer when it is created, so later changes to
            // them on the model do not reach it. The list is passed by reference, so changes to
            // its items are seen.
            return new CollectionDropDownCellRenderer<T>(control, this, HideDropDown, Choices, AllowNonDigits);
        }

        /// <summary>
        /// Initializes the display and value member properties of the style with the desired value. 
        /// Sets the default style values to be displayed inside the list box of the control.
        /// </summary>
        /// <param name="listBox">The list that gets filled with the choices.</param>
        /// <param name="style">The <see cref="Syncfusion.Windows.Forms.Grid.GridStyleInfo">Grid style info</see> where to get value and display member from.</param>
        /// <param name="exclusive">Indicates if the list should only contain the choices if true otherwise value members that are not in the list.</param>
        public override void FillWithChoices(ListBox listBox, GridStyleInfo style, out bool exclusive)
        {
            // DataSource is replaced by Choices on every fill, whatever the style held before.
            style.DataSource = Choices;
            style.DisplayMember = "DisplayName";
            // Display and value member are both DisplayName, so the stored cell value is the
            // display text. T must expose a public DisplayName property.
            style.ValueMember = "DisplayName";
            base.FillWithChoices(listBox, style, out exclusive);
        }

        /// <summary>
        /// Gets the localized string.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected override string GetLocalizedString(string value)
        {
            return base.GetLocalizedString(value);
        }
        
        /// <summary>
        /// Returns a TypeConverter for a set of choices if available. 
        /// </summary>
        /// <param name="style">The <see cref="Syncfusion.Windows.Forms.Grid.GridStyleInfo">style</see> for which to retrieve the control.</param>
        /// <returns>TypeConverter</returns>
        public override TypeConverter GetTypeConverter(GridStyleInfo style)
        {
            return base.GetTypeConverter(style);
        }

		#endregion Methods 

        #region IDynamicCellType Members

        /// <summary>
        /// Gets or sets the index of the column.
        /// </summary>
        /// <value>The index of the column.</value>
        
        public int ColumnIndex { get; set; }
        
        /// <summary>
        /// Gets or sets the default value.
        /// </summary>
        /// <value>The default value.</value>
        public object DefaultValue
        {
            get
            {
                // The default is always an empty string, and the setter ignores any value.
                return string.Empty;
            }
            set
            {
                // no need to provide implementation.
            }
        }
        
        /// <summary>
        /// Gets the name of the cell type.
        /// </summary>
        /// <value>The name of the cell type.</value>
        
        public string GetCellTypeName
        {
            get
            {
                return CellTypeName;
            }
        }
        
        /// <summary>
        /// Gets the type of the cell.
        /// </summary>
        /// <value>The type of the cell.</value>
        
        public System.Type GetCellType
        {
            get
            {
                return CellType;
            }
        }


        /// <summary>
        /// Updates the type of the cell.
        /// </summary>
        /// <param name="masterType">Type of the master.</param>
        /// <param name="style">The style.</param>
        
        public void UpdateCellType(System.Type masterType, GridTableCellStyleInfo style)
        {
            // Only cells whose master type equals CellType get this model's name. Other styles are
            // left unchanged. CellType must not be null here.
            if (GetCellType.Equals(masterType))
            {
                style.CellType = GetCellTypeName;
            }


        }
        #endregion
    }


    /// <summary>
    ///  Handles the rendering of the <cref see ="CollectionDropDownCellModel{T}"/>
    /// </summary>
    /// <typeparam name="T">the type of the collection </typeparam>
    public class CollectionDropDownCellRenderer<T> : GridComboBoxCellRenderer
    {
        #region Fields (2) 

        /// <summary>
        /// The <see cref="hideDropDown"/> hides the button if set to true.
        /// </summary>
        private bool m_hideDropDown;
        /// <summary>
        /// The <see cref="choices"/> to show in the drop down list.
        /// </summary>
        private List<T> m_choices;
        
        /// <summary>
        /// <see cref="bool"/> if <c>true</c> allows non digits to be entered into the string
        /// </summary>
        private bool m_allowNonDigits;
        
        /// <summary>
        ///  The <see cref="m_keyPressed"/> determines if a key was pressed.
        /// </summary>
        private bool m_keyPressed;

        #endregion Fields 

        #region Constructors (1) 

        /// <summary>
        ///  Initializes a new instance of <see cref = "CollectionDropDownCellRenderer{T}"> CollectionDropDownCellRenderer</see> class.
        /// </summary>
        /// <param name="aGrid">The GridControl.</param>
        /// <param name="aCellModel">The GridCellModel <see cref="CollectionDropDownCellModel{T}"/>.</param>
        /// <param name="hideDropDown">if set to <c>true</c> [hide drop down].</param>
        /// <param name="choices"> The list of choices.</param>
        /// <param name="allowNonDigits">if set to <c>true</c> allow non digits.</param>
        public CollectionDropDownCellRenderer(GridControlBase aGrid, GridCellModelBase aCellModel, bool hideDropDown, List<T> choices, bool allowNonDigits) : base(aGrid, aCellModel)
        {
            m_hideDropDown = hideDropDown;
            if (m_hideDropDown)
            {
                // A zero button bar reserves no room for the button. This changes the shared cell
                // model, not just this renderer.
                aCellModel.ButtonBarSize = new Size(0, 0);
            }
            m_choices = choices;
            m_allowNonDigits = allowNonDigits;
        }

        #endregion Constructors 

        #region Methods (10) 

        // Public Methods (3) 

        /// <summary>
        /// Called after the background and text of the cell have been drawn but before the bounds of the cell 
        /// and optional cell grid horizontal / vertical lines have been drawn. 
        /// </summary>
        /// <param name="button">The cell button.</param>
        /// <param name="g">The graphics.</param>
        /// <param name="rowIndex">The row index.</param>
        /// <param name="colIndex">The col index.</param>
        /// <param name="bActive">if set to <c>true</c> [b active].</param>
        /// <param name="style">The style.</param>
        protected override void OnDrawCellButton(GridCellButton button, System.Drawing.Graphics g, int rowIndex, int colIndex, bool bActive, GridStyleInfo style)
        {   
            //Do not show the DropDown button if style is ReadOnly
            if (!style.ReadOnly && !m_hideDropDown)
            {
                // The button is drawn only for editable cells with choices, matching the
                // empty-list rule in the model.
                base.OnDrawCellButton(button, g, rowIndex, colIndex, bActive, style);
            }
        }

        protected override void SynchronizeDisplayText(int index)
        {
            base.SynchronizeDisplayText(index);
        }

        /// <summary>
        /// Called every time the grid needs to paint a cell with this renderer.
        /// </summary>
        /// <param name="g">The <see cref="System.Drawing.Graphics">Graphics</see> object.</param>
        /// <param name="clientRectangle">The client rectangle.</param>
        /// <param name="rowIndex">Row index of the cell being drawn.</param>
        /// <param name="colIndex">Column index of the cell being drawn.</param>
        /// <param name="style">The <see cref="GridStyleInfo">style</see> off the cell being drawn.</param>
        protected override void OnDraw(System.Drawing.Graphics g, Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style)
        {
            base.OnDraw(g, clientRectangle, rowIndex, colIndex, style);
        }
        public override object ControlValue
        {
            get
            {
                return base.ControlValue;
            }
            set
            {
                base.ControlValue = value;
            }
        }
        protected override void InitializeControlText(object controlValue)
        {
            base.InitializeControlText(controlValue);
        }
        protected override string TextBoxText
        {
            get
            {
                return base.TextBoxText;
            }
            set
            {
                base.TextBoxText = value;
            }
        }
        public override string ControlText
        {
            get
            {
                return base.ControlText;
            }
            set
            {
                base.ControlText = value;
            }
        }
        /// <summary>
        /// The value is converted through T's TypeConverter. The result stays empty if no converter
        /// is returned.
        /// </summary>
        private string GetLocalizedString(object aValue)
        {
            string s = string.Empty;
            TypeConverter converter = TypeDescriptor.GetConverter(typeof(T));
            if (converter != null)
            {
                s = converter.ConvertToString(aValue);
            }
            return s;
        }
        public override void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e)
        {
            base.OnPrepareViewStyleInfo(e);
            // CellValue is replaced by its string form before display. The tip shows the error
            // text when there is one, otherwise that string.
            e.Style.CellValue = GetLocalizedString(e.Style.CellValue);
            e.Style.CellTipText = string.IsNullOrEmpty(e.Style.Error) ? e.Style.CellValue.ToString() : e.Style.Error;
        }
        protected override void OnInitialize(int rowIndex, int colIndex)
        {
            m_keyPressed = false;
            base.OnInitialize(rowIndex, colIndex);
        }
        protected override void OnCloseDropDown(PopupCloseType reason)
        {
            base.OnCloseDropDown(reason);
            if (reason == PopupCloseType.Done)
            {
                // Clearing the flag makes OnSetControlText use the chosen item (ControlValue)
                // rather than the typed text.
                m_keyPressed = false;
                ControlText = ControlValue.ToString();
                CurrentCell.NotifyChanged();
            }
        }
        /// <summary>
        /// The text argument is not used. The source is the typed text after a key press, otherwise
        /// ControlValue.
        /// </summary>
        protected override void OnSetControlText(string text)
        {
            if (m_keyPressed)
            {
                base.OnSetControlText(GetLocalizedString(TextBoxText));
            }
            else
            {
                base.OnSetControlText(GetLocalizedString(ControlValue));
            }
        }
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (m_allowNonDigits)
            {
                base.OnKeyPress(e);
                m_keyPressed = true;
                return;
            }
            // Control keys such as Backspace pass too, but not Ctrl+V (22), so no letters are pasted.
            else if (char.IsDigit(e.KeyChar) || (char.IsControl(e.KeyChar) && e.KeyChar != (char)22))
            {
                base.OnKeyPress(e);
                m_keyPressed = true;
                return;
            }
            // A rejected key also clears the flag, so the next text update comes from
            // ControlValue.
            e.Handled = true;
            m_keyPressed = false;
        }
        #endregion Methods 
    }
}
