/*
 * A localized enum drop-down cell model that also reports, for each QueueCondition row, which data
 * type that row's value should have. It uses a map from statistic type to Type supplied by the
 * caller. The map is kept by reference and read on every GetDataTypeMapping call. CreateRenderer
 * pairs the model with DynamicQueueConditionDropDownCellRenderer.
 */
using System;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.CustomControls.CellModel;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.Controls
{
    public class DynamicQueueConditionDropDownCellModel<T> : LocalizedEnumCellModel<T>, jaltaRen.CustomControls.CellModel.IDynamicGridControllerCellModel
    {
        /// <summary>
        /// implement of IDynamicGridControllerCellModel
        /// </summary>
        public int ColumnIndex { get; set; }

        private Dictionary<Enum, Type> m_dataTypeMapping;

        public DynamicQueueConditionDropDownCellModel(int columnIndex, GridModel aGrid, Dictionary<Enum, Type> dataTypeMapping)
            : base(aGrid)
        {
            ColumnIndex = columnIndex;
            m_dataTypeMapping = dataTypeMapping;
        }

        public DynamicQueueConditionDropDownCellModel(int columnIndex, GridModel aGrid, Dictionary<Enum, Type> dataTypeMapping, LocalizedEnumCellModel<T>.FilterCellContents cellFilter)
            : base(aGrid, cellFilter)
        {
            ColumnIndex = columnIndex;
            m_dataTypeMapping = dataTypeMapping;
        }

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new DynamicQueueConditionDropDownCellRenderer<T>(control, this);
        }

        /// <summary>
        /// The argument must be a QueueCondition, and a StatType missing from the map makes the
        /// dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public Type GetDataTypeMapping(object o)
        {
            QueueCondition queueCondition = o as QueueCondition;
            return m_dataTypeMapping[queueCondition.StatType];
        }
    }
}
