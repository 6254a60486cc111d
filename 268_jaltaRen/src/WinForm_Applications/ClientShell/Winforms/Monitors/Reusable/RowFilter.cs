/*
 * Shows or hides the rows of an Xceed grid by comparing one column's value in each row against a
 * threshold. PerformanceVariable.ActualName names the column, CompareValue holds the threshold,
 * and setting CompareOperation picks the comparison delegate. FilterRows applies FilterRow to
 * every data row. FilterRow normalises the cell value through ExtractValue and sets Visible from
 * the delegate. RemoveFilter clears the threshold and runs the pass again, which makes every row
 * visible.
 */
using System;

using Xceed.Grid;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForms.CustomControls;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable
{
    public class RowFilter
    {
        private CompareOperationType mCompareOperation;
        /// <summary>
        /// Until CompareOperation is set, this delegate accepts everything, so compared rows stay
        /// visible.
        /// </summary>
        private Func<IComparable, object, bool> mCompareOperationFunc = (comparable, o) => true;
        private FilterPerformanceVariable mPerformanceVariable;
        private GridControl mGridControl;

        public FilterPerformanceVariable PerformanceVariable
        {
            get { return mPerformanceVariable; }
            set { mPerformanceVariable = value; }
        }

        public CompareOperationType CompareOperation
        {
            get { return mCompareOperation; }
            set
            {
                // Setting this property is the only way to change the comparison delegate. A value
                // outside the five handled operations throws ArgumentOutOfRangeException.
                mCompareOperation = value;
                UpdateCompareFunc(mCompareOperation);
            }
        }

        public GridControl GridSource
        {
            get { return mGridControl; }
            set { mGridControl = value; }
        }

        public object CompareValue { get; set; }

        public RowFilter(GridControl gridControl)
        {
            // A null grid is refused with ArgumentException at construction.
            if (gridControl==null) throw new ArgumentException("Cannot Filter on a null grid Control","gridControl");
            mGridControl = gridControl;
        }

        public void FilterRows()
        {
            foreach (DataRow row in mGridControl.DataRows)
            {
                FilterRow(row);
            }
        }

        public void FilterRow(DataRow row)
        {
            // PerformanceVariable must be set before filtering. A missing threshold or missing
            // column name makes the row visible, and a CompareValue that is not IComparable leaves
            // Visible as it was.
            if (CompareValue == null || PerformanceVariable.ActualName == null)
            {
                row.Visible = true;
                return;
            }
            if (CompareValue is IComparable)
            {
                var comparable = ExtractValue(row);

                var compareTo = CompareValue as IComparable;
                // The threshold is the receiver and the cell value is the argument, so each
                // operation reads reversed. With threshold 10 and a cell of 15, 10.CompareTo(15)
                // is negative, which GreaterThan accepts. Built-in types such as decimal, DateTime
                // and TimeSpan throw ArgumentException for an argument of another type. They count
                // a null argument as smaller, so LessThan shows a row with a null cell.
                row.Visible = mCompareOperationFunc(compareTo, comparable);
            }
        }

        public void RemoveFilter()
        {
            CompareValue = null;
            FilterRows();
        }

        private object ExtractValue(DataRow row)
        {
            // The cell and the column are both looked up by ActualName. For a column with a
            // LookupViewer, the looked-up value is compared rather than the stored cell value.
            var cell = row.Cells[PerformanceVariable.ActualName];
            object compareValue;
            var lookupViewer = mGridControl.Columns[PerformanceVariable.ActualName].CellViewer as LookupViewer;
            compareValue = lookupViewer != null
                               ? lookupViewer.GetLookupValue(cell.Value)
                               : cell.Value
                ;

            // Against a TimeSpan threshold, dates are reduced to their time of day, so the
            // comparison uses clock time only; otherwise the variable's date portion is compared.
            if (compareValue is DateTime && CompareValue is TimeSpan)
            {
                compareValue = ((DateTime) compareValue).TimeOfDay;
            }
            else if (compareValue is DateTime && PerformanceVariable.DateTimePortion == FilterPerformanceVariable.eDateTimePortion.Date)
            {
                compareValue = ((DateTime) compareValue).Date;
            }
            else if (compareValue is int || compareValue is float)
            {
                compareValue = Convert.ToDecimal(compareValue);
            }
            return compareValue;
        }

        private void UpdateCompareFunc(CompareOperationType compareOperation)
        {
            switch (compareOperation)
            {
                case CompareOperationType.Equals:
                    mCompareOperationFunc = EqualsOperation;
                    break;
                case CompareOperationType.GreaterThan:
                    mCompareOperationFunc = GreaterThanOperation;
                    break;
                case CompareOperationType.LessThan:
                    mCompareOperationFunc = LessThanOperation;
                    break;
                case CompareOperationType.GreaterOrEqual:
                    mCompareOperationFunc = GreaterOrEqualOperation;
                    break;
                case CompareOperationType.LessOrEqual:
                    mCompareOperationFunc = LessOrEqualOperation;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("compareOperation");
            }
        }

        private static bool EqualsOperation(IComparable comparable, object value)
        {
            //Operation should be inverted to the compare result because elements are switched on the way from the Grid
            return comparable.CompareTo(value) == 0;
        }

        /// <summary>
        /// Shows rows whose cell is above the threshold, since CompareTo is negative when the
        /// threshold is the smaller value.
        /// </summary>
        private static bool GreaterThanOperation(IComparable comparable, object value)
        {
            return comparable.CompareTo(value) < 0;
        }

        /// <summary>
        /// Shows rows whose cell is below the threshold; for example, threshold 10 and cell 4 give
        /// a positive result.
        /// </summary>
        private static bool LessThanOperation(IComparable comparable, object value)
        {
            return comparable.CompareTo(value) > 0;
        }

        /// <summary>
        /// Also accepts equality, so a cell equal to the threshold stays visible.
        /// </summary>
        private static bool GreaterOrEqualOperation(IComparable comparable, object value)
        {
            return comparable.CompareTo(value) <= 0;
        }

        private static bool LessOrEqualOperation(IComparable comparable, object value)
        {
            return comparable.CompareTo(value) >= 0;
        }
    }
}
