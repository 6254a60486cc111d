/*
 * Base for the device selection helpers that feed a device grid and a group grid for one monitor
 * type. A subclass supplies the device and group types, column sets and header texts. The base
 * turns a device type into a new entity collection through a type map and passes it through an
 * overridable filter. It also configures Syncfusion grid columns from SelectionColumnInfo lists.
 * The media server column needs its lookup cell model registered through
 * AddMediaServerLookupToGrid before the grid shows it.
 */
using Syncfusion.Windows.Forms.Grid.Grouping;
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CCS;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.CustomControls;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.Properties;
using jaltaRen.WinForms.CustomControls;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.MonitorStates.DeviceSelection
{
    internal abstract class SelectionHelperBase
    {
        #region Position Columns
        /// <summary>
        /// Column definitions shared by every helper through the static lists below. Name serves
        /// both as the bound property and, unless DisplayName is set, as the resource key for the
        /// header.
        /// </summary>
        protected static readonly SelectionColumnInfo mNameColumn = new SelectionColumnInfo {Name = SelectionHelperBase.cNameColumn, Width = 100};
        private static readonly SelectionColumnInfo mReportingColumn = new SelectionColumnInfo {Name = SelectionHelperBase.cReportingColumn, Width = 75};
        private static readonly SelectionColumnInfo mLastNameColumn = new SelectionColumnInfo {Name = SelectionHelperBase.cLastName, Width = 75};
        private static readonly SelectionColumnInfo mFirstNameColumn = new SelectionColumnInfo {Name = "FirstName", Width = 75};
        /// <summary>
        /// Shown through the custom MediaServerLookup cell type and kept out of the filter columns.
        /// </summary>
        private static readonly SelectionColumnInfo mMediaServerColumn = new SelectionColumnInfo {Name = SelectionHelperBase.cMediaServerColumn, Width = 75, CellType = SelectionHelperBase.cMediaServerLookup, AllowFiltering = false};
        #endregion Position Columns

        #region Column constants
        /// <summary>
        /// Appended by InitializeColumns as a hidden column after the listed ones.
        /// </summary>
        private const string cDeviceIdColumn = "ID";

        private const string cMediaServerLookup = "MediaServerLookup";
        private const string cMediaServerColumn = "MediaServerRefId";
        private const string cReportingColumn = "Reporting";
        protected const string cLastName = "LastName";
        protected const string cNameColumn = "Name";
        #endregion Column constants

        #region Abstract Members
        public abstract IEnumerable<SelectionColumnInfo> DeviceColumns { get; }
        public abstract IEnumerable<SelectionColumnInfo> GroupColumns { get; }

        public abstract string DeviceGridHeaderText { get; }
        public abstract string GroupGridHeaderText { get; }

        public abstract EMonitorType MonitorType { get; }
        public abstract DeviceTypes DeviceType { get; }
        public abstract DeviceTypes GroupType { get; }
        #endregion Abstract Members

        #region Virtual
        /// <summary>
        /// Both grids sort by Name unless a subclass overrides these.
        /// </summary>
        public virtual string DeviceSortByColumn
        {
            get { return SelectionHelperBase.cNameColumn; }
        }
        public virtual string GroupSortByColumn
        {
            get { return SelectionHelperBase.cNameColumn; }
        }
        #endregion Virtual

        #region Public methods
        /// <summary>
        /// Example: a helper whose DeviceType is Queue gets a new QueueCollection, which
        /// FilterDeviceCollection returns unchanged unless overridden.
        /// </summary>
        public IEntityCollection CreateDeviceCollection()
        {
            return FilterDeviceCollection(CreateCollectionFromDeviceType(DeviceType));
        }

        public IEntityCollection CreateGroupCollection()
        {
            return FilterGroupCollection(CreateCollectionFromDeviceType(GroupType));
        }

        /// <summary>
        /// Default title hooks return the current title unchanged; the overloads take the checked
        /// IDs either as a flat set or grouped by device type.
        /// </summary>
        public virtual string MonitorTitle(string aCurrentTitle, ICollection<Guid> aCheckedEntities)
        {
            return aCurrentTitle;
        }

        public virtual string MonitorTitle(string aCurrentTitle, IDictionary<DeviceTypes, IList<Guid>> aCheckedEntities)
        {
            return aCurrentTitle;
        }

        /// <summary>
        /// Registers the lookup cell model under the MediaServerLookup name that mMediaServerColumn
        /// uses as its CellType, with all media servers as the lookup source.
        /// </summary>
        public static void AddMediaServerLookupToGrid(GroupingFilteredPagedList aGrid)
        {
            aGrid.GroupingFilteredList.Grid.TableModel.CellModels.Add(cMediaServerLookup, new EntityLookupCellModel<MediaServerCollection, MediaServerBase>(aGrid.GroupingFilteredList.Grid.TableModel, LookUpManager.MediaServersAll));
        }

        /// <summary>
        /// Replaces all columns of the grid's table with one per SelectionColumnInfo, in list
        /// order, then adds the ID column. Columns with AllowFiltering are also added to the filter
        /// list. For example, mNodeReportingNameColumns yields MediaServerRefId, Reporting and
        /// Name, and MediaServerRefId is never a filter column.
        /// </summary>
        public static void InitializeColumns(GroupingFilteredList aGroupingFilteredList, IEnumerable<SelectionColumnInfo> aColumnInfo)
        {
            var tableDescriptor = aGroupingFilteredList.Grid.TableDescriptor;
            var columnCollection = tableDescriptor.Columns;
            columnCollection.Clear();
            foreach (var columnInfo in aColumnInfo)
            {
                var name = columnInfo.Name;
                // An empty DisplayName makes the header the resource string keyed by the column
                // name, so Reporting is looked up under "Reporting".
                var columnDescriptor = new GridColumnDescriptor(name, name, string.IsNullOrEmpty(columnInfo.DisplayName) ? ClientShell.Properties.Resources.ResourceManager.GetString(name) : columnInfo.DisplayName, true, columnInfo.Width);
                columnDescriptor.Appearance.AnyRecordFieldCell.CellType = columnInfo.CellType;
                columnCollection.Add(columnDescriptor);
                if (columnInfo.AllowFiltering)
                    aGroupingFilteredList.GridColumnDescriptorsToFilterOn.Add(columnDescriptor);
            }
            // ID is added as a column, then removed from the visible columns, so it is part of the
            // table but has no header.
            columnCollection.Add(cDeviceIdColumn);
            tableDescriptor.VisibleColumns.Remove(cDeviceIdColumn); //hidding header
        }
        #endregion Public methods

        #region Private Methods
        /// <summary>
        /// Maps each supported device type to the collection class created for it. Ten types are
        /// listed, and any other type throws KeyNotFoundException in
        /// CreateCollectionFromDeviceType.
        /// </summary>
        private static readonly IDictionary<DeviceTypes, Type> mTypeMap = new Dictionary<DeviceTypes, Type>
                                                             {
                                                                 {DeviceTypes.Agent, typeof (AgentCollection)},
                                                                 {DeviceTypes.AgentGroup, typeof (AgentGroupCollection)},
                                                                 {DeviceTypes.VoiceExtension, typeof (ExtensionCollection)},
                                                                 {DeviceTypes.VoiceExtensionGroup, typeof (ExtensionGroupCollection)},
                                                                 {DeviceTypes.Employee, typeof (EmployeeCollection)},
                                                                 {DeviceTypes.EmployeeGroup, typeof (EmployeeGroupCollection)},
                                                                 {DeviceTypes.Queue, typeof (QueueCollection)},
                                                                 {DeviceTypes.QueueGroup, typeof (QueueGroupCollection)},
                                                                 {DeviceTypes.Normal, typeof (ScheduleCollection)},
                                                                 {DeviceTypes.HuntGroup, typeof (HuntGroupCollection)},
                                                             };

        /// <summary>
        /// Static initializers run in textual order, so these lists must stay below the column
        /// fields they reference or they would capture null entries.
        /// </summary>
        protected static readonly List<SelectionColumnInfo> mReportingNameColumns = new List<SelectionColumnInfo>
                                                                       {
                                                                           mReportingColumn,
                                                                           mNameColumn
                                                                       };

        protected static readonly List<SelectionColumnInfo> mReportingLastFirstNameColumns = new List<SelectionColumnInfo>
                                                                                {
                                                                                    mReportingColumn,
                                                                                    mLastNameColumn,
                                                                                    mFirstNameColumn
                                                                                };
        /// <summary>
        /// The Node variants put the media server column in front of the plain lists.
        /// </summary>
        protected static readonly List<SelectionColumnInfo> mNodeReportingNameColumns = new List<SelectionColumnInfo>
                                                                           {
                                                                               mMediaServerColumn,
                                                                               mReportingColumn,
                                                                               mNameColumn
                                                                           };
        protected static readonly List<SelectionColumnInfo> mNodeReportingLastFirstNameColumns = new List<SelectionColumnInfo>
                                                                                    {
                                                                                        mMediaServerColumn,
                                                                                        mReportingColumn,
                                                                                        mLastNameColumn,
                                                                                        mFirstNameColumn
                                                                                    };

        /// <summary>
        /// Hooks that let a subclass narrow the new collection before it is returned; the base
        /// returns it unchanged.
        /// </summary>
        protected virtual IEntityCollection FilterDeviceCollection(IEntityCollection aCollection)
        {
            return aCollection;
        }

        protected virtual IEntityCollection FilterGroupCollection(IEntityCollection aCollection)
        {
            return aCollection;
        }

        private static IEntityCollection CreateCollectionFromDeviceType(DeviceTypes aDeviceType)
        {
            // The mapped type needs a public parameterless constructor, or
            // Activator.CreateInstance throws.
            return (IEntityCollection)Activator.CreateInstance(mTypeMap[aDeviceType]);
        }
        #endregion Private Methods
    }
}
