/*
 * Carries one alarm's state as a data contract and treats two statuses as the same alarm when Id
 * and Classifier match, whatever their severity, value or time. Every constructor chains to the
 * five-argument one. That constructor stamps TimeGenerated with the current UTC time, marks the
 * alarm as in business hours, and turns a null classifier into an empty string so GetHashCode can
 * use it. Clone keeps the original timestamp instead of taking a fresh one.
 */
namespace jaltaRen.Monitoring.Client.Alarms {
    using System;
    using System.Runtime.Serialization;
    using jaltaRen.Framework.Common.Scripting;
    using System.Linq;

    [DataContract(Namespace = "http://vendor.example/Alarms/")]
    public class AlarmStatus {
        public AlarmStatus()
            : this(Guid.Empty) {
        }

        public AlarmStatus(Guid aId)
            : this(aId, null, AlarmSeverity.Normal, null) {
        }

        public AlarmStatus(Guid aId, string aName, AlarmSeverity aSeverity, object aValue)
            : this(aId, aName, aSeverity, aValue, null) {
        }

        public AlarmStatus(Guid aId, string aName, AlarmSeverity aSeverity, object aValue, string aClassifer) {
            Id = aId;
            Name = aName;
            Severity = aSeverity;
            Value = aValue;
            IsInBusinessHours = true;
            TimeGenerated = DateTimeOffset.UtcNow;
            Classifier = aClassifer ?? string.Empty;
        }

        public AlarmStatus Clone() {
            return new AlarmStatus(Id, Name, Severity, Value, Classifier) {
                TimeGenerated = TimeGenerated,
                CategoryName = CategoryName,
                CategoryType = CategoryType,
                AdditionalDetails = AdditionalDetails,
                ValueConverterExpression = ValueConverterExpression,
                IsInBusinessHours = IsInBusinessHours
            };
        }

        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public AlarmSeverity Severity { get; set; }

        [DataMember]
        public object Value { get; set; }

        [DataMember]
        public bool IsInBusinessHours { get; set; }

        [DataMember]
        public DateTimeOffset TimeGenerated { get; set; }

        [DataMember]
        public string Classifier { get; set; }

        [DataMember]
        public string ValueConverterExpression { get; set; }

        [DataMember]
        public string AdditionalDetails { get; set; }

        [DataMember]
        public string CategoryName { get; set; }

        [DataMember]
        public int CategoryType { get; set; }

        public string Code {
            // Split() with no arguments breaks on whitespace, so a Name of "LowDiskSpace on C"
            // gives "LowDiskSpace". The fallback applies only to a null Name, since an empty Name
            // yields an empty Code.
            get { return (Name == null ? null : Name.Split().FirstOrDefault()) ?? "UnknownAlarmName"; }
        }

        public string KnowledgebaseLink {
            get { return "http://kb.vendor.example/kb/SystemMessages/" + Code; }
        }

        public bool Equals(AlarmStatus aStatus) {
            if (aStatus == null) {
                return false;
            }

            if (ReferenceEquals(this, aStatus)) {
                return true;
            }

            return Equals(Id, aStatus.Id) && Equals(Classifier, aStatus.Classifier);
        }

        public override bool Equals(object aObject) {
            return Equals(aObject as AlarmStatus);
        }

        public override int GetHashCode() {
            return Id.GetHashCode() ^ Classifier.GetHashCode();
        }

        public string GetFormattedValue() {
            // The expression is a format string with Value as {0}: "{0} / 60" with a Value of 120
            // runs "120 / 60", and literal braces in it must be doubled. Without an expression, a
            // null Value gives an empty string.
            return string.IsNullOrWhiteSpace(ValueConverterExpression) ? (Value ?? string.Empty).ToString() : ScriptRunner.ExecuteJScript(string.Format(ValueConverterExpression, Value));
        }
    }
}
