/*
 * A grid cell model for lookup cells whose bound property holds an entity ID, either as a Guid or
 * as a Guid string, picked from several entity collections shown as tabs in a browse dialog.
 * RaiseDualButtonClick reads the current record's value and builds the dialog preselected on it.
 * After the base click handling, if that dialog ended with OK, it writes the chosen ID back
 * through reflection, unless a DualLookupCellSelectedValueChanged handler marks the change
 * handled. The renderer created here shows the entity name instead of the stored ID, and
 * OnQueryPrefferedClientSize measures that same name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;

using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Utils;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Syncfusion.Grouping;
using jaltaRen.Framework.Common.Interfaces;
using System.Reflection;

namespace YourSiteExplorer.Controls
{
    public class DualLookupBrowseButtonCellModel : ButtonEditCellModel, IDynamicCellType
    {
        internal readonly string[] m_tabTitles;
        private String m_cellTypeName;
        /// <summary>
        /// Each browse dialog receives this dictionary and the tab titles unchanged. The renderer
        /// and DualLookupBrowseButtonCellUtil also read it, and its keys are the collections
        /// searched to turn an ID into a name.
        /// </summary>
        internal Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> m_columnDesc;

        /// <summary>
        /// implement of IDynamicCellType
        /// </summary>
        public int ColumnIndex { get; set; }

        /// <summary>
        /// implement of IDynamicCellType
        /// </summary>
        public object DefaultValue
        {
            // Always an empty string; assignments are ignored, so the default cannot be changed.
            get { return String.Empty; }
            set
            {
                //Do Nothing
            }
        }

        public string GetCellTypeName
        {
            get { return m_cellTypeName; }
        }

        public Type GetCellType
        {
            get
            {
                // The cell type is the runtime type of the first collection key enumerated from
                // m_columnDesc, so UpdateCellType matches only rows whose master type is that
                // collection class.
                Type type = m_columnDesc.Keys.FirstOrDefault().GetType();
                if (type != null)
                    return type;
                else
                    return typeof(String);
            }
        }

        /// <summary>
        /// implement of IDynamicCellType
        /// </summary>
        /// <param name="masterType"></param>
        /// <param name="style"></param>
        public void UpdateCellType(Type masterType, GridTableCellStyleInfo style)
        {
            // When the types differ, the style keeps whatever cell type it already had.
            if (GetCellType.Equals(masterType))
            {
                style.CellType = GetCellTypeName;
            }
        }

        public string BoundPropertyName { get; set; }

        /// <summary>
        /// Passes an empty cell type name and column index 0 to the full constructor.
        /// </summary>
        public DualLookupBrowseButtonCellModel(GridModel grid, string[] tabTitles, 
            Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> columnDesc, string boundPropertyName)
            : this(grid, tabTitles, columnDesc, boundPropertyName, String.Empty, 0)
        {

        }

        public DualLookupBrowseButtonCellModel(GridModel grid, string[] tabTitles, 
            Dictionary<IEntityCollection, BrowseDualEntityCollectionDialogMember> columnDesc, string boundPropertyName, 
            string cellTypeName, int columnIndex)
            : base(grid)
        {
            m_tabTitles = tabTitles;
            m_columnDesc = columnDesc;
            BoundPropertyName = boundPropertyName;
            m_cellTypeName = cellTypeName;
            ColumnIndex = columnIndex;
        }

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new DualLookupBrowseButtonCellRenderer(control, this);
        }

        public override void RaiseDualButtonClick(DualLookupButtonEditCellClickedEventArgs e)
        {
            if (e == null)
                return;
            // The record comes from the grid of the active current cell, and its data must
            // implement IUniqueID. The entity that is edited is then fetched again by that ID from
            // the collection the grid is bound to, so the write goes to that collection's
            // instance.
            GridTableControl control = ((GridTableControl)Grid.ActiveGridView.CurrentCell.Grid);
            GridCurrentCellInfo gridCellInfo = control.Model.CurrentCellInfo;
            Record record = control.Table.CurrentRecord;
            IUniqueID sselectedRecord = ((IUniqueID)record.GetData());
            // With no current cell info or no bound property name there is nothing to write, so
            // the click is ignored.
            if (gridCellInfo == null || String.IsNullOrEmpty(BoundPropertyName))
                return;
            IEntity selectedRecord = GridHelper.FindEntityCollectionFrom(control).GetByID(sselectedRecord.ID);
            if (selectedRecord == null)
                return;

            Type recordType = selectedRecord.GetType();
            PropertyInfo prop = recordType.GetProperty(BoundPropertyName);
            // selectedGuid ends up holding the current value. The property is first read as a
            // boxed Guid. If that fails, it is read as a string: null, empty or non-string values
            // give Guid.Empty, and a non-empty string must be in Guid format.
            Guid selectedGuid = Guid.Empty;
            String selectedValue = String.Empty;
            try
            {
                //Try get as guid
                selectedGuid = (Guid)prop.GetValue(selectedRecord, null);
                ButtonEditStyleProperties EditStyle = new ButtonEditStyleProperties(Grid.Model[e.RowIndex, e.ColIndex]);
            }
            catch
            {
                //nope - convert to guid,Empty guid if null
                selectedValue = prop.GetValue(selectedRecord, null) as String;
                if (selectedValue != null && selectedValue != String.Empty)
                    selectedGuid = new Guid(selectedValue);
            }

            BrowseDualEntityCollectionDialog browseDialog = null;
            // If the dialog cannot be built, BrowseDialog is null and the write-back after the
            // base call is skipped.
            try
            {
                browseDialog = new BrowseDualEntityCollectionDialog(Properties.Resources.SelectDeviceTitle, m_tabTitles, 
                    m_columnDesc, selectedGuid);
            }
            catch
            {
                // Skip cell - Empty
            }

            e.BrowseDialog = browseDialog;

            base.RaiseDualButtonClick(e);

            // Both the write-back and record.EndEdit run only on this path.
            if (e.BrowseDialog != null && e.BrowseDialog.DialogResult == DialogResult.OK)
            {
                DualLookupBrowseButtonCellSelectedValueChangedArgs args = new DualLookupBrowseButtonCellSelectedValueChangedArgs();
                args.RowIndex = gridCellInfo.RowIndex;
                // notify event must be call before setting value
                OnDualLookupBrowseButtonCellSelectedValueChanged(this, args);
                // if someone register a hook and don't need defalut behavior, then just handled it
                if (!args.Handled)
                {
                    IEntity retVal = e.BrowseDialog.GetSelectedRecord();
                    if (retVal == null)
                    {
                        // Clearing the selection resets Guid-typed properties to Guid.Empty and
                        // string-typed properties to an empty string.
                        if (prop.PropertyType == typeof(Guid))
                        {
                            prop.SetValue(selectedRecord, Guid.Empty, null);
                        }
                        else if (prop.PropertyType == typeof(String))
                        {
                            prop.SetValue(selectedRecord, String.Empty, null);
                        }
                    }
                    else
                    {
                        Guid entityID = retVal.ID;
                        // Nothing is written when the chosen ID equals the current one. The Guid
                        // is set directly first; if the setter rejects a Guid, for example on a
                        // string property, it is retried with the Guid's string form.
                        if (entityID != selectedGuid)
                        {
                            try
                            {
                                prop.SetValue(selectedRecord, entityID, null);
                            }
                            catch
                            {
                                prop.SetValue(selectedRecord, entityID.ToString(), null);
                            }
                        }
                    }
                }
                record.EndEdit();
            }
        }

        /// <summary>
        /// The preferred size is the size of the displayed entity name, measured with the style's
        /// font and a near, vertically centred format from the origin, with no width limit.
        /// </summary>
        protected override System.Drawing.Size OnQueryPrefferedClientSize(System.Drawing.Graphics aGraphics, int aRow, int aColumn, GridStyleInfo aStyle, GridQueryBounds aQueryBounds)
        {
            System.Drawing.Size lSize = System.Drawing.Size.Empty;
            DualLookupBrowseButtonCellUtil.DrawEntityName(m_columnDesc, aStyle, BoundPropertyName, (string aEntityName, System.Drawing.Font aFont, System.Drawing.Brush aBrush, System.Drawing.StringFormat aStringFormat) =>
            {
                lSize = aGraphics.MeasureString(aEntityName, aFont, new System.Drawing.Point(0, 0), aStringFormat).ToSize();
            });
            return lSize;

        }

        /// <summary>
        /// This event is raised by DualLookupBrowseButtonCellRenderer to give the opportunity
        /// of putting some custom label before the default rendering process
        /// </summary>
        public event EventHandler<LookupCellRendererPrepareViewStyleInfoEventArgs>
            CellRendererPrepareViewStyleInfo;

        /// <summary>
        /// Raise a LookupCellRendererPrepareViewStyleInfoEventArgs event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnCellRendererPrepareViewStyleInfo(Object sender, LookupCellRendererPrepareViewStyleInfoEventArgs e)
        {
            jaltaRen.Common.EventsHelper.Fire(CellRendererPrepareViewStyleInfo, sender, e);
        }

        /// <summary>
        /// A handler can set Handled to stop the default write-back. RowIndex carries the current
        /// cell's row.
        /// </summary>
        public event EventHandler<DualLookupBrowseButtonCellSelectedValueChangedArgs> DualLookupCellSelectedValueChanged;
        public void OnDualLookupBrowseButtonCellSelectedValueChanged(object sender, DualLookupBrowseButtonCellSelectedValueChangedArgs e)
        {
            jaltaRen.Common.EventsHelper.Fire<DualLookupBrowseButtonCellSelectedValueChangedArgs>(DualLookupCellSelectedValueChanged, sender, e);
        }
    }
}
