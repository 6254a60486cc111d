/*
 * Holds the abstract alarm-configuration items that an AlarmItemCollection stores: a base item
 * with a device ID, a scope and a change event, and subclasses that add a performance variable
 * name, a lower/upper threshold pair, or a single value. Equality is layered. Each subclass's
 * Equals(obj, useDeviceID) checks its own type, calls the base check, then compares its own extra
 * values, so DeviceID is optional in the comparison while the other values always count.
 * ThresholdAlarmItem also owns one static grid editor shared by all threshold items. When that
 * editor's value changes, its handler writes the new upper bound into the edited row's item. It
 * then walks the later rows, moving each lower bound to just above the previous upper bound until
 * an item's own upper bound still covers it.
 */
using System;
using jaltaRen.Alarms.Common;

namespace jaltaRen.Alarms.Client
{
    /// <summary>
    /// A class which holds all information required for an administrator to configure
    /// an alarm.
    /// </summary>
    public abstract class AlarmItem : IComparable, ICloneable
    {
        /// <summary>
        /// Gets the Alarm which this item was purposed for.
        /// </summary>
        public virtual Alarm Alarm { get { return m_alarm; } }

        /// <summary>
        /// Gets or sets the device for which this alarm is intended.
        /// </summary>
        public virtual Guid DeviceID
        {
            get { return m_deviceID; }
            set { m_deviceID = value; }
        }

        /// <summary>
        /// Gets or sets the scope of the alarm. NOTE: This setting will
        /// not have a visible effect on the State/Notification collections
        /// until the collection has been recreated. This parameter has actual
        /// scope of the item, not desired.
        /// </summary>
        public virtual AlarmItemScope Scope
        {
            get { return m_scope; }
            set { m_scope = value; }
        }

        /// <summary>
        /// Triggered when this item is changed.
        /// </summary>
        public event EventHandler ItemChanged;

        /// <summary>
        /// Raises the ItemChanged event when called.
        /// </summary>
        protected virtual void OnItemChanged()
        {
            // The event is raised only when at least one handler is attached, because invoking a
            // null delegate would throw.
            if (ItemChanged != null) ItemChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Subclasses define the order. AlarmItemCollection sorts its visible list with this method
        /// after every refilter, so items that cannot compare to each other make that sort throw.
        /// </summary>
        public abstract int CompareTo(object obj);

        public abstract object Clone();

        /// <summary>
        /// This constructor is the only place this class sets m_alarm; the Alarm property has no
        /// setter.
        /// </summary>
        protected AlarmItem(Alarm alarm)
        {
            this.m_alarm = alarm;
        }

        /// <summary>
        /// Protected so subclasses can read or replace the backing values directly without going
        /// through the virtual properties.
        /// </summary>
        protected Alarm m_alarm;
        protected Guid m_deviceID;
        protected AlarmItemScope m_scope;

        /// <summary>
        /// Compares this instance to another instance to determine if
        /// they are equal. Optionally they can not check the device id.
        /// Device ID is checked by default. To get equals to function correctly
        /// directly overwrite Object.Equals()
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="useDeviceID"></param>
        /// <returns></returns>
        public virtual bool Equals(object obj, bool useDeviceID)
        {
            // A null or non-AlarmItem obj gives false. When useDeviceID is false, any AlarmItem
            // matches; otherwise the two DeviceIDs must be equal.
            bool equals = obj is AlarmItem;
            if (obj is AlarmItem)
            {
                AlarmItem ai = (AlarmItem)obj;
                if (useDeviceID) equals = this.DeviceID.Equals(ai.DeviceID);
            }
            return equals;
        }

        /// <summary>
        /// By default checks if the compared items DeviceID. Can be overwritten
        /// to check more. If override implement overwrite Equals(obj) to call
        /// Equals(obj, true).
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Plain Equals always includes DeviceID. Subclasses override only the two-argument
            // form, so virtual dispatch still reaches their extra checks from here.
            return Equals(obj, true);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Adds the name of the performance variable the alarm watches. Filtering by
    /// "PerformanceVariable" in AlarmItemCollection reads this name.
    /// </summary>
    public abstract class PerformanceVariableAlarmItem : AlarmItem
    {
        public abstract string PerformanceVariableName
        {get;set;}

        protected PerformanceVariableAlarmItem(Alarm alarm) : base(alarm) {}

        public override bool Equals(object obj, bool useDeviceID)
        {
            // The type is checked first, then the base check (type and optional DeviceID), then an
            // ordinal string comparison of PerformanceVariableName.
            bool equals = obj is PerformanceVariableAlarmItem;
            if (obj is PerformanceVariableAlarmItem)
            {
                PerformanceVariableAlarmItem pvai = (PerformanceVariableAlarmItem)obj;
                equals = base.Equals(obj, useDeviceID);
                equals = equals && this.PerformanceVariableName.Equals(pvai.PerformanceVariableName);
            }
            return equals;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// A range alarm with lower and upper bounds whose concrete type is chosen by the subclass.
    /// Equality also requires both bounds to be equal.
    /// </summary>
    public abstract class ThresholdAlarmItem : PerformanceVariableAlarmItem
    {
        /// <summary>
        /// updateBounds handles TimeSpan, DateTime, int, float and decimal here. A bound of any
        /// other type is left untouched by the cascade.
        /// </summary>
        public abstract object LowerBound { get; set; }

        public abstract object UpperBound { get; set; }

        /// <summary>
        /// A single editor instance is shared by every threshold item in the process. The static
        /// constructor creates it and attaches ValueChanged, so each edit made through it runs
        /// m_numtEditor_ValueChanged.
        /// </summary>
        protected static jaltaRen.WinForms.CustomControls.NumericAndTimeEditor m_numtEditor;

        public static jaltaRen.WinForms.CustomControls.NumericAndTimeEditor UpperBoundEditor
        {
            get { return m_numtEditor; }
        }

        /// <summary>
        /// Runs once, before the first use of ThresholdAlarmItem, so the handler is attached
        /// exactly once however many items exist.
        /// </summary>
        static ThresholdAlarmItem()
        {
            m_numtEditor = new jaltaRen.WinForms.CustomControls.NumericAndTimeEditor("LowerBound");
            m_numtEditor.ValueChanged += new EventHandler(m_numtEditor_ValueChanged);
        }

        protected ThresholdAlarmItem(Alarm alarm) : base(alarm) { }

        public override bool Equals(object obj, bool useDeviceID)
        {
            bool equals = obj is ThresholdAlarmItem;
            if (obj is ThresholdAlarmItem)
            {
                ThresholdAlarmItem ti = (ThresholdAlarmItem)obj;
                equals = base.Equals(obj, useDeviceID);
                equals = equals && this.LowerBound.Equals(ti.LowerBound);
                equals = equals && this.UpperBound.Equals(ti.UpperBound);
            }
            return equals;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Applies an edited upper bound, then cascades it forward. For example, with int bounds,
        /// if the edited row's upper becomes 10 and the next item is 5..8, that item becomes 11..11
        /// and the walk continues with 11. A following item of 20..30 then becomes 12..30 and the
        /// walk stops.
        /// </summary>
        private static void m_numtEditor_ValueChanged(object sender, EventArgs e)
        {
            jaltaRen.WinForms.CustomControls.NumericAndTimeEditor numtEditor = (jaltaRen.WinForms.CustomControls.NumericAndTimeEditor)sender;
            // The sender must be the shared editor, its current cell's row must be an Xceed
            // DataRow, and the grid's DataSource must be an AlarmItemCollection; otherwise these
            // casts throw.
            Xceed.Grid.DataRow dataRow = (Xceed.Grid.DataRow)numtEditor.CurrentCell.ParentRow;
            int currRowIndex = dataRow.Index;

            AlarmItemCollection alarmItemCollection = (AlarmItemCollection)numtEditor.CurrentCell.ParentGrid.DataSource;
            // The grid row's Index is used directly as the position in the bound collection, so
            // the two orders must match.
            ThresholdAlarmItem thresholdAlarmItem = (ThresholdAlarmItem)alarmItemCollection[currRowIndex];

            // The value is read back from the item so that lastUpper holds what the item actually
            // stored rather than the raw editor value.
            thresholdAlarmItem.UpperBound = numtEditor.GetControlValue();

            object lastUpper = thresholdAlarmItem.UpperBound;

            // A float at its maximum becomes decimal.MaxValue because updateBounds converts float
            // and decimal bounds to decimal, and float.MaxValue lies outside decimal's range.
            if (lastUpper is float && (float)lastUpper == float.MaxValue) lastUpper = decimal.MaxValue;

            // A row counts as grouped only if it has a parent group with a non-empty title. Only
            // then is the cascade limited to that group's rows.
            bool isGroupWise = false;
            if (dataRow.ParentGroup != null && dataRow.ParentGroup.Title != string.Empty)
            {
                isGroupWise = true;
            }

            if (isGroupWise)
            {
                // Finds the edited row's position in the group's sorted rows. If the row is not
                // found, sortedIndex ends at Count and the loop below does nothing.
                Xceed.Grid.Collections.ReadOnlyDataRowList sortedRows = dataRow.ParentGroup.GetSortedDataRows(false);
                int sortedIndex = 0;
                foreach (Xceed.Grid.DataRow dRow in sortedRows)
                {
                    if (dRow == dataRow) break;
                    ++sortedIndex;
                }

                bool stop = false;
                // Only rows after the edited one in group order are adjusted. Their collection
                // positions come from each row's Index.
                for (int i = (sortedIndex + 1); i < sortedRows.Count; ++i)
                {
                    int index = sortedRows[i].Index;

                    updateBounds(alarmItemCollection, ref lastUpper, index, ref stop);
                    if (stop) break;
                }
            }
            else
            {
                // If the edited row is the last one, stop starts true and no item is touched.
                int nextRowIndex = currRowIndex + 1;
                bool stop = (nextRowIndex >= alarmItemCollection.Count);
                while (!stop)
                {
                    updateBounds(alarmItemCollection, ref lastUpper, nextRowIndex, ref stop);
                    if (!stop)
                    {
                        ++nextRowIndex;
                        stop = (nextRowIndex >= alarmItemCollection.Count);
                    }
                }
            }
        }

        /// <summary>
        /// Moves item i's lower bound to one step above lastUpper. The step is one second for
        /// TimeSpan and DateTime, 1 for int, and 0.01 for float and decimal. The lower bound is set
        /// in both branches. The cascade continues (stop = false, lastUpper advanced) only when the
        /// new lower exceeds the item's upper, which is then raised to match. lastUpper must have
        /// the same type as the item's LowerBound, or the cast throws.
        /// </summary>
        private static void updateBounds(AlarmItemCollection alarmItemCollection, ref object lastUpper, int i, ref bool stop)
        {
            ThresholdAlarmItem ai = (ThresholdAlarmItem)alarmItemCollection[i];
            if (ai.LowerBound is TimeSpan)
            {
                TimeSpan lastUpperTS = (TimeSpan)lastUpper;
                TimeSpan currLowerTS = (TimeSpan)ai.LowerBound;
                // With lastUpper 00:05:00 and a lower of 00:10:00, 00:05:00 < 00:09:59, so the
                // lower becomes 00:05:01 and the walk stops.
                if (lastUpperTS < currLowerTS.Subtract(new TimeSpan(0, 0, 0, 1)))
                {
                    ai.LowerBound = lastUpperTS.Add(new TimeSpan(0, 0, 0, 1));
                    stop = true;
                }
                else
                {
                    ai.LowerBound = lastUpperTS.Add(new TimeSpan(0, 0, 0, 1));
                    currLowerTS = (TimeSpan)ai.LowerBound;
                    TimeSpan currUpperTS = (TimeSpan)ai.UpperBound;
                    if (currLowerTS > currUpperTS)
                    {
                        ai.UpperBound = currLowerTS;
                        lastUpper = currLowerTS;
                        stop = false;
                    }
                    else stop = true;
                }
            }
            else if (ai.LowerBound is DateTime)
            {
                DateTime lastUpperDT = (DateTime)lastUpper;
                DateTime currLowerDT = (DateTime)ai.LowerBound;
                if (lastUpperDT < currLowerDT.Subtract(new TimeSpan(0, 0, 0, 1)))
                {
                    ai.LowerBound = lastUpperDT.AddSeconds(1);
                    stop = true;
                }
                else
                {
                    ai.LowerBound = lastUpperDT.Add(new TimeSpan(0, 0, 0, 1));
                    currLowerDT = (DateTime)ai.LowerBound;
                    DateTime currUpperDT = (DateTime)ai.UpperBound;
                    if (currLowerDT > currUpperDT)
                    {
                        ai.UpperBound = currLowerDT;
                        lastUpper = currLowerDT;
                        stop = false;
                    }
                    else stop = true;
                }
            }
            else if (ai.LowerBound is int)
            {
                int lastUpperInt = (int)lastUpper;
                int currLowerInt = (int)ai.LowerBound;
                // With lastUpper 10 and a lower of 15, 10 < 14, so the lower becomes 11 and stop
                // is set. With a lower of 11, the else branch sets it to 11 and compares it with
                // the upper.
                if (lastUpperInt < currLowerInt - 1)
                {
                    ai.LowerBound = lastUpperInt + 1;
                    stop = true;
                }
                else
                {
                    ai.LowerBound = lastUpperInt + 1;
                    currLowerInt = (int)ai.LowerBound;
                    int currUpperInt = (int)ai.UpperBound;
                    if (currLowerInt > currUpperInt)
                    {
                        ai.UpperBound = currLowerInt;
                        lastUpper = currLowerInt;
                        stop = false;
                    }
                    else stop = true;
                }
            }
            else if (ai.LowerBound is float || ai.LowerBound is decimal)
            {
                // Float and decimal bounds are converted to decimal; new bounds are written back
                // in the item's own bound type.
                decimal lastUpperDec = toDecimal(lastUpper);
                decimal currLowerDec = toDecimal(ai.LowerBound);
                // With lastUpper 2.50 and a lower of 3.00, 2.50 < 2.99, so the lower becomes 2.51
                // (a float if the bound was a float) and the walk stops.
                if (lastUpperDec < currLowerDec - .01M)
                {
                    ai.LowerBound = fromDecimal(lastUpperDec + .01M, ai.LowerBound);
                    stop = true;
                }
                else
                {
                    ai.LowerBound = fromDecimal(lastUpperDec + .01M, ai.LowerBound);
                    currLowerDec = toDecimal(ai.LowerBound);
                    decimal currUpperDec = toDecimal(ai.UpperBound);
                    if (currLowerDec > currUpperDec)
                    {
                        ai.UpperBound = fromDecimal(currLowerDec, ai.UpperBound);
                        // lastUpper is kept as a decimal even for float items; toDecimal accepts
                        // either type on the next call.
                        lastUpper = currLowerDec;
                        stop = false;
                    }
                    else stop = true;
                }
            }
        }

        /// <summary>
        /// float.MaxValue maps to decimal.MaxValue because Convert.ToDecimal throws
        /// OverflowException for values beyond decimal's range.
        /// </summary>
        private static decimal toDecimal(object value)
        {
            if (value is float && (float)value == float.MaxValue) return decimal.MaxValue;
            return Convert.ToDecimal(value);
        }

        /// <summary>
        /// Returns a float when the existing bound is a float, so the item keeps its bound type;
        /// otherwise it returns the decimal. The cast to float can lose decimal precision.
        /// </summary>
        private static object fromDecimal(decimal value, object like)
        {
            if (like is float) return (float)value;
            return value;
        }
    }

    /// <summary>
    /// A single-value alarm. Two items are equal only if their Value objects are equal under this
    /// item's Value.Equals.
    /// </summary>
    public abstract class ValueAlarmItem : PerformanceVariableAlarmItem
    {
        public abstract object Value { get; set; }

        protected ValueAlarmItem(Alarm alarm) : base(alarm) { }

        public override bool Equals(object obj, bool useDeviceID)
        {
            bool equals = obj is ValueAlarmItem;
            if (obj is ValueAlarmItem)
            {
                ValueAlarmItem vi = (ValueAlarmItem)obj;
                equals = base.Equals(obj, useDeviceID);
                equals = equals && this.Value.Equals(vi.Value);
            }
            return equals;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

}
