/*
 * Describes one performance variable for alarm configuration: display name, underlying name and
 * data type, whether thresholds are allowed, a template Alarm and an optional AlarmItemCollection.
 * The shorter constructors all chain into the six-argument one and fill in the missing parts with
 * null or false. The DataColumn form takes the actual name and type from the column. ToString
 * returns DisplayName, which is null for values built with the two-argument constructor.
 */
using System;
using jaltaRen.Alarms.Common;
using System.Data;

namespace jaltaRen.Alarms.Client
{
    public struct PerformanceVariable
    {
        #region Constructors

        public PerformanceVariable(string actualName, Type variableType)
            : this(null, actualName, variableType, null, false)
        { }

        public PerformanceVariable(string displayName, DataColumn column, Alarm template, bool allowsThresholds)
            : this(displayName, column.ColumnName, column.DataType, template, allowsThresholds)
        { }

        public PerformanceVariable(string displayName, string actualName, Type variableType, Alarm template, bool allowsThresholds)
            : this(displayName, actualName, variableType, template, allowsThresholds, null)
        { }

        /// <summary>
        /// The this() call assigns every auto-property's backing field first, which a struct
        /// constructor needs before it can call property setters.
        /// </summary>
        public PerformanceVariable(string displayName,
                    string actualName,
                    Type variableType,
                    Alarm template,
                    bool allowsThresholds,
                    AlarmItemCollection alarmCollectionType)
            : this()
        {
            this.DisplayName = displayName;
            this.ActualName = actualName;
            this.VariableType = variableType;
            this.AllowsThresholds = allowsThresholds;
            this.AlarmTemplate = template;
            this.AlarmItemCollection = alarmCollectionType;
        }

        #endregion

        #region Properties

        public string DisplayName { get; private set; }

        public string ActualName { get; private set; }

        /// <summary>
        /// This is the only property with a public setter. Because the type is a struct, setting it
        /// changes only the copy it is called on.
        /// </summary>
        public Type VariableType { get; set; }

        public bool AllowsThresholds { get; private set; }

        public Alarm AlarmTemplate { get; private set; }

        public AlarmItemCollection AlarmItemCollection { get; private set; }

        #endregion

        #region Methods

        public override string ToString()
        {
            return this.DisplayName;
        }

        #endregion
    }
}
