/*
 * Compares DataRows for sorting by the ordered sort items held by ItemComparer. Each sort item
 * names one or more properties, either a column of the row or a dotted path through parent
 * relations to a parent row's column. The first sort item that gives a non-zero result decides the
 * order. Empty values (null, empty string or DBNull) sort after non-empty ones in either
 * direction. A sort item whose only property is EventState is compared through StateValueComparer,
 * which maps each sbyte agent state to a weight and compares the weights.
 */
using System;
using System.Collections;
using System.Data;
using jaltaRen.WinForms.CustomControls;
using jaltaRen.Realtime;

namespace jaltaRen.WinForms.Monitors
{
    public class StateItemComparer : ItemComparer
    {
        public StateItemComparer(string sortString)
            : base(sortString)
        {
            m_stateValueComparer = new StateValueComparer();
        }

        public override int Compare(object x, object y)
        {
            int result = 0;
            // Sort items are tried in order; a tie (0) falls through to the next one.
            foreach (SortItem lSortItem in m_sortItems)
            {
                object lXValue = null;
                object lYValue = null;
                var lXDataRow = x as DataRow;
                // The originals are kept so each property walk starts again from the rows being
                // compared.
                var lXDataRowInUse = lXDataRow;
                var lYDataRow = y as DataRow;
                var lYDataRowInUse = lYDataRow;

                bool lUsingStateValueComparer = false;
                // Properties act as fallbacks: the loop stops once both values are found. A plain
                // column name fills both values at once, since a missing value reads as DBNull
                // rather than null, so only a dotted path whose parent row is missing lets the
                // next property be tried.
                for (int lPropsIndex = 0; (lXValue == null || lYValue == null) && lPropsIndex < lSortItem.Properties.Length; ++lPropsIndex)
                {
                    // True only when EventState is the sole property of the sort item.
                    lUsingStateValueComparer = lSortItem.Properties.Length == 1 && lSortItem.Properties[lPropsIndex].Equals("EventState");
                    if (lSortItem.Properties[lPropsIndex].IndexOf(".") > -1)
                    {
                        string[] lSubProps = lSortItem.Properties[lPropsIndex].Split('.');
                        // Every segment but the last names a parent relation, and the last names
                        // the column; for "A.B.Col" the walk follows relation A, then B, and reads
                        // Col.
                        for (int lSubPropsIndex = 0; lSubPropsIndex < lSubProps.Length - 1; lSubPropsIndex++)
                        {
                            lXDataRow = lXDataRow.GetParentRow(lSubProps[lSubPropsIndex]);
                            lYDataRow = lYDataRow.GetParentRow(lSubProps[lSubPropsIndex]);
                        }
                        if (lXDataRow != null && lXValue == null)
                        {
                            lXValue = lXDataRow[lSubProps[lSubProps.Length - 1]];
                        }

                        if (lYDataRow != null && lYValue == null)
                        {
                            lYValue = lYDataRow[lSubProps[lSubProps.Length - 1]];
                        }
                    }
                    else
                    {
                        lXValue = lXDataRow[lSortItem.Properties[lPropsIndex]];
                        lYValue = lYDataRow[lSortItem.Properties[lPropsIndex]];
                    }

                    lXDataRow = lXDataRowInUse;
                    lYDataRow = lYDataRowInUse;
               }


                // Both values present: compare with StateValueComparer, IComparable or
                // Comparer.Default, then negate for descending.
                if (lXValue != null && lYValue != null && !string.Empty.Equals(lXValue) && !string.Empty.Equals(lYValue) && !DBNull.Value.Equals(lXValue) && !DBNull.Value.Equals(lYValue))
                {
                    if (lUsingStateValueComparer)
                    {
                        result = m_stateValueComparer.Compare(lXValue, lYValue);
                    }
                    else if (lXValue is IComparable)
                    {
                        var lXComparable = lXValue as IComparable;
                        result = lXComparable.CompareTo(lYValue);
                    }
                    else
                    {
                        result = Comparer.Default.Compare(lXValue, lYValue);
                    }

                    if (lSortItem.SortDirection == SortDirection.Decending)
                    {
                        result *= -1;
                    }

                
                }
                else if ((lXValue == null || string.Empty.Equals(lXValue) || DBNull.Value.Equals(lXValue)) && (lYValue != null && !string.Empty.Equals(lYValue) && !DBNull.Value.Equals(lYValue)))
                {
                    result = 1;
                }
                else if (lXValue != null && !string.Empty.Equals(lXValue) && !DBNull.Value.Equals(lXValue) && (lYValue == null || string.Empty.Equals(lYValue) || DBNull.Value.Equals(lYValue)))
                {
                    result = -1;
                }
                if (result != 0)
                {
                    break;
                }
            }

            return result;
        }

        private readonly StateValueComparer m_stateValueComparer;
    }

    public class StateValueComparer : IComparer
    {
        #region IComparer Members
        public int Compare(object x, object y)
        {
            // Both arguments must be boxed sbyte values, otherwise ArgumentException names the bad
            // parameter; a boxed int or enum fails this check.
            if (!(x is sbyte))
            {
                throw new ArgumentException("object must be of type sbyte", "x");
            }

            if (!(y is sbyte))
            {
                throw new ArgumentException("object must be of type sbyte", "y");
            }

            int value1 = GetStateWeight((eAGENT_STATES)Convert.ToSByte(x));
            int value2 = GetStateWeight((eAGENT_STATES)Convert.ToSByte(y));

            return value1.CompareTo(value2);
        }
        #endregion

        #region Subroutines

        private static int GetStateWeight(eAGENT_STATES state)
        {
            int value = -1;
            int index = 0;
            switch (state)
            {
                case eAGENT_STATES.ONLINE_AVAILABLE:
                    value = index++;
                    break;
                case eAGENT_STATES.WORK_HOME:
                    value = index++;
                    break;
                case eAGENT_STATES.OUTSIDE_ACD_HOME:
                case eAGENT_STATES.CONSULTING:
                    value = index++;
                    break;
                case eAGENT_STATES.LOGGED_IN_AVAILABLE:
                    value = index++;
                    break;
                case eAGENT_STATES.OFFLINE:
                case eAGENT_STATES.RESERVED:
                    value = index++;
                    break;
                case eAGENT_STATES.OTHER_DIALING:
                    value = index++;
                    break;
                case eAGENT_STATES.OTHER:
                case eAGENT_STATES.HOLD:
                    value = index++;
                    break;
                case eAGENT_STATES.OTHER_HOLD:
                    value = index++;
                    break;
                case eAGENT_STATES.RECALL_HOLD:
                    value = index++;
                    break;
                case eAGENT_STATES.LOGGED_IN_WORK:
                case eAGENT_STATES.OUTSIDE_HOME:
                    value = index++;
                    break;
                case eAGENT_STATES.ONLINE_WORK:
                case eAGENT_STATES.WRAP_UP:
                    value = index++;
                    break;
                case eAGENT_STATES.eAGENT_STATE_VOICE_RINGING:
                    value = index++;
                    break;
                case eAGENT_STATES.DIALING:
                    value = index++;
                    break;
                case eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_IN_NOT_PRESENT:
                    value = index++;
                    break;
                case eAGENT_STATES.eAGENT_STATE_VOICE_LOGGED_OUT:
                    value = index++;
                    break;
                case eAGENT_STATES.FORCE_OUT:
                    value = index++;
                    break;
                // UNKNOWN, NOT_MONITORED and every state not listed above get weight 14.
                case eAGENT_STATES.UNKNOWN:
                case eAGENT_STATES.NOT_MONITORED:
                    value = 14;
                    break;
                default:
                    value = 14;
                    break;
            }

            return value;
        }

        #endregion
    }

}
