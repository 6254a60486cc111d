/*
 * Holds one agent event's keys, date, time, duration and peg values and writes them as one
 * tab-separated line of seventeen fields, with no trailing tab. The constructor fills only
 * AgentEventRecordKey, and callers set every other property. IsValid accepts the row only once
 * AgentKey holds a non-empty Guid.
 */
using System;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection.RowTypes
{
  public class FactAgentEventCreditingRow : CSVRow
  {
    public UInt64 FactAgentEventKey { get; set; }
    public UInt64 AgentEventRecordKey { get; set; }
    public Guid MediaServerKey { get; set; }
    public Guid AgentKey { get; set; }
    public Guid AgentGroupKey { get; set; }
    public Guid EmployeeKey { get; set; }
    public Guid ExtensionKey { get; set; }
    public Guid QueueKey { get; set; }
    public Guid DNDReasonKey { get; set; }
    public Guid MKBReasonKey { get; set; }
    public Int16 AgentStateKey { get; set; }
    public string AgentStateReasonCodeKey { get; set; }
    public UInt64 AgentShiftId { get; set; }
    public int DateKey { get; set; }
    public int TimeKey { get; set; }
    public Int32 Duration { get; set; }
    public Int16 Peg { get; set; }

    /// <summary>
    /// The argument goes to AgentEventRecordKey, and FactAgentEventKey stays zero until a caller
    /// sets it.
    /// </summary>
    public FactAgentEventCreditingRow(UInt64 pKey)
    {
      AgentEventRecordKey = pKey;
    }


    /// <summary>
    /// AgentGroupKey, ExtensionKey, QueueKey, DNDReasonKey and MKBReasonKey are formatted by
    /// GetGuidString, while MediaServerKey, AgentKey and EmployeeKey use Guid.ToString.
    /// AgentShiftId goes through GetNullableValue, and a null AgentStateReasonCodeKey concatenates
    /// as an empty field.
    /// </summary>
    public override string ToCSVString()
    {
      return
        FactAgentEventKey.ToString() + "\t" +
        AgentEventRecordKey.ToString() + "\t" +
        MediaServerKey.ToString() + "\t" +
        AgentKey.ToString() + "\t" +
        GetGuidString( AgentGroupKey ) + "\t" +
        EmployeeKey.ToString() + "\t" +
        GetGuidString( ExtensionKey ) + "\t" +
        GetGuidString( QueueKey ) + "\t" +
        GetGuidString( DNDReasonKey ) + "\t" +
        GetGuidString( MKBReasonKey ) + "\t" +
        AgentStateKey.ToString() + "\t" +
        AgentStateReasonCodeKey + "\t" +
        GetNullableValue( AgentShiftId ) + "\t" +
        DateKey.ToString() + "\t" +
        TimeKey.ToString() + "\t" +
        Duration.ToString() + "\t" +
        Peg.ToString();
    }

    /// <summary>
    /// Only AgentKey is checked; a row with every other key empty still counts as valid.
    /// </summary>
    public override bool IsValid
    {
      get
      {
        return AgentKey != Guid.Empty;
      }
    }
  }
}
