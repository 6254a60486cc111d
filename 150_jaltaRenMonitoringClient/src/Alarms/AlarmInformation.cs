/*
 * Holds one alarm's state as settable properties: its id, whether it is alerting, a classifier
 * string and optional extra details that default to null.
 */
using System;

namespace jaltaRen.Monitoring.Client.Alarms
{
  public class AlarmInformation
  {
    public AlarmInformation(Guid aAlarmId, bool aIsAlerting, string aClassifier, string aAdditionalDetails = null)
    {
      this.AlarmId = aAlarmId;
      this.IsAlerting = aIsAlerting;
      this.Classifier = aClassifier;
      this.AdditionalDetails = aAdditionalDetails;
    }

    public Guid AlarmId { get; set; }

    public bool IsAlerting { get; set; }

    public string Classifier { get; set; }

    public string AdditionalDetails { get; set; }
  }
}
