/*
 * Combo-box cell for values of enum type T. Its list shows each member's localized name, while the
 * value kept is the enum member itself. FillWithChoices builds that list from
 * ResourceEnumConverter, optionally passes it through a caller's filter, and then replaces each
 * display string. CreateRenderer hands the hide-drop-down flag and the resource manager to a
 * LocalizedEnumCellRenderer, which localizes the shown value by the same rule. With a
 * ResourceManager, names come from LocalizableEnumConverter; without one, they come from T's
 * TypeConverter.
 */
using Syncfusion.Windows.Forms.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Resources;
using System.Windows.Forms;


namespace jaltaRen.CustomControls.CellModel
{
	/// <summary>
	/// Summary description for LocalizedEnumCellModel.
	/// </summary>
	public class LocalizedEnumCellModel<T> : GenericEnumCellModel<T>
	{
        public bool HideDropDown { get; set; }
        /// <summary>
        /// Receives the full member-and-name list and returns the list to offer; if it returns
        /// null, the localizing loop is skipped and the data source is set to null.
        /// </summary>
        public delegate List<KeyValuePair<Enum, String>> FilterCellContents(List<KeyValuePair<Enum, String>> contents);
        private ResourceManager m_ResourceManager;
        private FilterCellContents m_CellFilter;

        public LocalizedEnumCellModel(GridModel aGrid)
            : this(aGrid, null, false)
        {
        }

        /// <summary>
        /// Only this constructor sets a ResourceManager; every other one leaves it null, so names
        /// fall back to T's TypeConverter.
        /// </summary>
        public LocalizedEnumCellModel(GridModel aGrid, ResourceManager aResources)
            : this(aGrid, null, false)
        {
            m_ResourceManager = aResources;
        }

        public LocalizedEnumCellModel(GridModel aGrid, bool hideDropDown)
            : this(aGrid, null, hideDropDown)
        {
        }

        public LocalizedEnumCellModel(GridModel aGrid, FilterCellContents cellFilter)
            : this(aGrid,cellFilter,false)
        {
        }

        public LocalizedEnumCellModel(GridModel aGrid, FilterCellContents cellFilter, bool hideDropDown)
            : base( aGrid)
        {
            m_CellFilter =cellFilter;
            this.HideDropDown = hideDropDown;
        }

        #region GridSlotModelBase Members

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new LocalizedEnumCellRenderer<T>(control, this, this.HideDropDown, m_ResourceManager);
        }

        public override void FillWithChoices(ListBox listBox, GridStyleInfo style, out bool exclusive)
        {
            List<KeyValuePair<Enum, String>> localizedEnums;
            
            if (m_CellFilter == null)
                localizedEnums = jaltaRen.Common.ResourceEnumConverter.GetValues(typeof(T));
            else
            {
                List<KeyValuePair<Enum, String>> unfilteredEnums = jaltaRen.Common.ResourceEnumConverter.GetValues(typeof(T));
                localizedEnums = m_CellFilter(unfilteredEnums);
            }
            // Localize the full value of each member
            if (localizedEnums != null)
                for (int count = 0; count < localizedEnums.Count; count++)
                    localizedEnums[count] = new KeyValuePair<Enum, String>(localizedEnums[count].Key, GetLocalizedString(localizedEnums[count].Key));
            // Each entry is a KeyValuePair, so the list displays Value (the localized name) and
            // uses Key (the enum member) as the value.
            style.DataSource = localizedEnums;
            style.DisplayMember = "Value";
            style.ValueMember = "Key";
            base.FillWithChoices(listBox, style, out exclusive);
        }

        #endregion

        protected override string GetLocalizedString(string value)
        {
            return base.GetLocalizedString(value);
        }

        /// <summary>
        /// Enum keys resolve to this overload rather than the string one, because an Enum does not
        /// convert implicitly to string.
        /// </summary>
        private String GetLocalizedString(Object aValue)
        {
            if (m_ResourceManager != null)
            {
                // A null value, or one that is not a T, gives an empty string instead of a cast
                // failure.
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

        public override TypeConverter GetTypeConverter(GridStyleInfo style)
        {
            return base.GetTypeConverter(style);
        }
	}
}
