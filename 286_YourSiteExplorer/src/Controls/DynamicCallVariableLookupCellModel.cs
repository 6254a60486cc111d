/*
 * A lookup-browse cell model that also reports, for each row object, which data type that row's
 * value should have. GetDataTypeMapping takes a VariableCompareCondition or a Variable, looks up
 * its call variable in LookUpManager.CallVariableAll, and maps the variable's type to a .NET type
 * or an entity collection type. CreateRenderer pairs the model with a
 * DynamicCallVariableLookupCellRenderer that uses the same source list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.CellModel;
using jaltaRen.Configuration.BusinessObjects;
using Syncfusion.Windows.Forms.Grid;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using Elderix.Routing.Workflow.Common.Variable;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using WhereInfo = System.Collections.Generic.IEnumerable<jaltaRen.Configuration.BusinessObjects.WhereInfo>;

namespace YourSiteExplorer.Controls
{
    public class DynamicCallVariableLookupCellModel<T, C> : LookupBrowseButtonCellModel<T, C>, IDynamicGridControllerCellModel
        where T : EntityCollection<T, C>, new()
        where C : Entity<C>
    {
        /// <summary>
        /// Both constructors add only the column index to the base lookup setup; the second also
        /// passes the where filter to the base.
        /// </summary>
        public DynamicCallVariableLookupCellModel(int columnIndex, GridModel grid, Func<System.ComponentModel.IBindingList> sourceList, string boundPropertyName)
            : base(grid, sourceList, boundPropertyName)
        {
            ColumnIndex = columnIndex;
        }

        public DynamicCallVariableLookupCellModel(int columnIndex, GridModel grid, Func<IBindingList> sourceList, string boundPropertyName, WhereInfo whereInfo)
            : base(grid, sourceList, boundPropertyName, whereInfo)
        {
            ColumnIndex = columnIndex;
        }

        /// <summary>
        /// implement of IDynamicGridControllerCellModel
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public Type GetDataTypeMapping(object obj)
        {
            CallVariable var;
            // Any object that is not a VariableCompareCondition is cast to Variable, so other
            // types throw InvalidCastException.
            if (obj is VariableCompareCondition)
            {
                VariableCompareCondition variableCompareCondition = obj as VariableCompareCondition;
                var = LookUpManager.CallVariableAll[variableCompareCondition.Variable];
            }
            else
            {
                Variable varible = (Variable)obj;
                var = LookUpManager.CallVariableAll[varible.FKCallVariable];
            }
            // Example: a variable of type Time maps to Int32, like Int. A missing variable, or any
            // type not listed, maps to string.
            if (var == null)
                return typeof(string);
            if (var.VariableType == VariableType.Queue)
                return typeof(QueueCollection);
            if (var.VariableType == VariableType.PromptEntity)
                return typeof(PromptCollection);
            if (var.VariableType == VariableType.Extension)
                return typeof(ExtensionCollection);
            if (var.VariableType == VariableType.Subroutine)
                return typeof(SubroutineCollection);
            if (var.VariableType == VariableType.DateTime)
                return typeof(DateTime);
            if (var.VariableType == VariableType.Hunt)
                return typeof(HuntGroupCollection);
            if (var.VariableType == VariableType.Int || var.VariableType == VariableType.Time)
                return typeof(Int32);
            return typeof(string);
        }

        public override GridCellRendererBase CreateRenderer(GridControlBase control)
        {
            return new DynamicCallVariableLookupCellRenderer<T, C>(control, this, mSourceList);
        }
    }
}
