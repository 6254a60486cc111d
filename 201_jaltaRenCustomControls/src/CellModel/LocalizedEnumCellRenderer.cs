/*
 * Combo-box renderer for enum type T that shows localized member names instead of raw values.
 * OnPrepareViewStyleInfo replaces the cell value with its localized name and sets the tip text.
 * The ControlText setter ignores the text it is given and shows the localized ControlValue. The
 * drop-down button can be hidden by zeroing the model's button bar and skipping button drawing,
 * and read-only cells never draw it. Localization follows the same rule as LocalizedEnumCellModel:
 * the ResourceManager if one is given, otherwise T's TypeConverter.
 */
using Syncfusion.Windows.Forms.Grid;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace jaltaRen.CustomControls.CellModel
{
	/// <summary>
	/// Summary description for LocalizedEnumCellRenderer.
	/// </summary>
	public class LocalizedEnumCellRenderer<T>: GridComboBoxCellRenderer
	{
        private bool m_hideDropDown;
        private ResourceManager m_ResourceManager;
        
        public LocalizedEnumCellRenderer(GridControlBase aGrid, GridCellModelBase aCellModel, bool hideDropDown)
			: base(aGrid, aCellModel)
		{
			m_hideDropDown = hideDropDown;
			// The size is set on the cell model passed in, not on this renderer, so the button
			// space is removed wherever that model is drawn.
			if ((hideDropDown == true))
			{
				aCellModel.ButtonBarSize = new System.Drawing.Size(0, 0);
			}
		}

        public LocalizedEnumCellRenderer(GridControlBase aGrid, GridCellModelBase aCellModel, bool hideDropDown, ResourceManager aResources)
            : this(aGrid, aCellModel, hideDropDown)
        {
            m_ResourceManager = aResources;
        }

		protected override void OnDrawCellButton(GridCellButton button, System.Drawing.Graphics g, int rowIndex, int colIndex, bool bActive, GridStyleInfo style)
		{
			// The button is drawn only for editable cells when hiding is off.
			if (!style.ReadOnly && !m_hideDropDown)
				base.OnDrawCellButton(button, g, rowIndex, colIndex, bActive, style);
		}

        /// <summary>
        /// Synchronizes the DisplayText and actual ControlValue.
        /// </summary>
        /// <param name="index"></param>
        protected override void SynchronizeDisplayText(int index)
        {
            base.SynchronizeDisplayText(index);
        }

        protected override void OnDraw(System.Drawing.Graphics g, Rectangle clientRectangle, int rowIndex, int colIndex, GridStyleInfo style)
        {
            base.OnDraw(g, clientRectangle, rowIndex, colIndex, style);
        }

        /// <summary>
        /// This handles setting the values of the edit box
        /// </summary>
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

        protected override String TextBoxText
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

        /// <summary>
        /// Binds tbe displayvalues to the cell value
        /// </summary>
        public override string ControlText
        {
            get
            {
                return base.ControlText;
            }
            set
            {
                // The incoming value is discarded, so assigning any text shows the localized name
                // of the current ControlValue instead.
                base.ControlText = GetLocalizedString(ControlValue);
            }
        }

        private String GetLocalizedString(Object aValue)
        {
            if (m_ResourceManager != null)
            {
                // When a ResourceManager is set, a null value or one that is not a T gives an
                // empty string.
                if (aValue != null && typeof(T).IsInstanceOfType(aValue))
                    return jaltaRen.Common.LocalizableEnumConverter<T>.Localize((T)aValue, CultureInfo.CurrentUICulture, m_ResourceManager);
                else
                    return String.Empty;
            }
            else
            {
                TypeConverter cvt = TypeDescriptor.GetConverter(typeof(T));
                if (cvt != null)
                    return cvt.ConvertToString(aValue);
                else
                    return string.Empty;
            }
        }

        public override void OnPrepareViewStyleInfo(GridPrepareViewStyleInfoEventArgs e)
        {
            base.OnPrepareViewStyleInfo(e);
            // Runs after the base has prepared the style, so the localized name replaces whatever
            // value the base left. With a ResourceManager, a value that is not a T becomes an
            // empty string.
            e.Style.CellValue = GetLocalizedString(e.Style.CellValue);
            // The tip shows the error text when there is one, otherwise the localized value.
            e.Style.CellTipText = string.IsNullOrEmpty(e.Style.Error) ? e.Style.CellValue.ToString() : e.Style.Error;           
        }
    }
}
