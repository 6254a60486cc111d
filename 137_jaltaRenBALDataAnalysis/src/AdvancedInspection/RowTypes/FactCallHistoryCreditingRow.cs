/*
 * Collects the keys and per-device credit counters for one call history record and writes them as
 * one tab-separated line. AddDeviceKey stores a device's PKey in the key property for its type,
 * and IsCreditingRowForDevice compares against that same property. AddDeviceForCrediting keeps a
 * list without duplicates of the devices credited for the record. Callers set the counters
 * directly, grouped by agent, extension, trunk, account code, queue, DNIS, ANI, condition branch
 * and port. This class only reads them in ToCSVString, whose concatenation order fixes the column
 * layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using Queue = jaltaRen.BAL.DataAnalysis.Devices.Queue;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection.RowTypes
{
  public class FactCallHistoryCreditingRow : CSVRow
  {
    public UInt64 FactCallHistoryKey { get; set; }
    /// <summary>
    /// In the output, SummaryRecordKey is placed after the device keys rather than next to
    /// FactCallHistoryKey.
    /// </summary>
    public UInt64 SummaryRecordKey { get; set; }
    public Guid MediaServerKey { get; set; }
    public Guid AgentKey { get; set; }
    public Guid EmployeeKey { get; private set; }
    public Guid ExtensionKey { get; set; }
    public Guid TrunkKey { get; set; }
    public Guid QueueKey { get; set; }
    public Guid AgentGroupKey { get; private set; }
    public Guid DNISKey { get; set; }
    public Guid AccountCodeKey { get; set; }
    public Guid AniKey { get; set; }

    /// <summary>
    /// This column is going to store the "Pkey" (based on STARTING offset) of the CDRs where call account codes are found
    /// </summary>
    public int CallAccountingInfoKey { get; set; }
    public Guid LocationKey { get; set; }
    /// <summary>
    /// ContactKey and ContentKey are written with plain ToString, so zero appears as "0" rather
    /// than as an empty field.
    /// </summary>
    public UInt64 ContactKey { get; set; }
    public UInt64 ContentKey { get; set; }
    public int DateKey { get; set; }
    public int TimeKey { get; set; }
    /// <summary>
    /// CarrierCost and SubscriberCost are floats formatted by float.ToString with the current
    /// culture, so the decimal separator in the output follows the thread's culture settings.
    /// </summary>
    public float CarrierCost { get; private set; }
    public float SubscriberCost { get; private set; }
    /// <summary>
    /// Declaration order has no effect on output; a counter's column is decided only by where it
    /// appears in ToCSVString, which currently follows this same order.
    /// </summary>
    public int AgentCreditACD { get; set; }
    public int AgentCreditACDTimeToAnswer { get; set; }
    public int AgentCreditACDDuration { get; set; }
    public int AgentCreditNonACD { get; set;}
    public int AgentCreditNonACDTimeToAnswer { get; set; }
    public int AgentCreditNonACDDuration { get; set; }
    public int AgentCreditOut { get; set; }
    public int AgentCreditOutDuration { get; set; }
    public int AgentCreditLongAbandon { get; set; }
    public int AgentCreditTimeToAbandon { get; set; }
    public int AgentCreditShortAbandon { get; set; }
    public int AgentCreditRequeued { get; set; }
    public int AgentCreditInternal { get; set; }
    public int AgentCreditTransferIn { get; set; }
    public int AgentCreditTransferOut { get; set; }
    public int AgentCreditConference { get; set; }
    public int AgentCreditACDCallWithAccountCode { get; set; }
    public int AgentCreditOpenCount { get; set; }
    public int AgentCreditReply { get; set; }
    public int AgentCreditNoReplyNeeded { get; set; }
    public int AgentCreditJunkMail { get; set; }
    public int AgentCreditHoldACDDuration { get; set; }
    public int AgentCreditHoldACDCount { get; set; }
    public int AgentCreditReadCount { get; set; }
    public int AgentCreditReadDuration { get; set; }
    // ExtensionCreditXXXX
    public int ExtensionCreditACD { get; set; }
    public int ExtensionCreditACDTimeToAnswer { get; set; }
    public int ExtensionCreditACDDuration { get; set; }
    public int ExtensionCreditNonACD { get; set; }
    public int ExtensionCreditNonACDTimeToAnswer { get; set; }
    public int ExtensionCreditNonACDDuration { get; set; }
    public int ExtensionCreditOut { get; set; }
    public int ExtensionCreditOutDuration { get; set; }
    public int ExtensionCreditLongAbandon { get; set; }
    public int ExtensionCreditTimeToAbandon { get; set; }
    public int ExtensionCreditShortAbandon { get; set; }
    public int ExtensionCreditRequeued { get; set; }
    public int ExtensionCreditInternal { get; set; }
    public int ExtensionCreditTransferIn { get; set; }
    public int ExtensionCreditTransferOut { get; set; }
    public int ExtensionCreditConference { get; set; }
    // TrunkCreditXXXX
    public int TrunkCreditACD { get; set; }
    public int TrunkCreditACDTimeToAnswer { get; set; }
    public int TrunkCreditACDDuration { get; set; }
    public int TrunkCreditNonACD { get; set; }
    public int TrunkCreditNonACDTimeToAnswer { get; set; }
    public int TrunkCreditNonACDDuration { get; set; }
    public int TrunkCreditOut { get; set; }
    public int TrunkCreditOutDuration { get; set; }
    // AccountCodeCreditXXXX
    public int AccountCodeCreditACD { get; set; }
    public int AccountCodeCreditACDDuration { get; set; }
    public int AccountCodeCreditNonACD { get; set; }
    public int AccountCodeCreditNonACDDuration { get; set; }
    public int AccountCodeCreditOut { get; set; }
    public int AccountCodeCreditOutDuration { get; set; }
    public int AccountCodeCreditInternal { get; set; }
    // QueueCreditXXXX
    public int QueueCreditACD { get; set; }
    public int QueueCreditACDTimeToAnswer { get; set; }
    public int QueueCreditACDDuration { get; set; }
    public int QueueCreditLongAbandon { get; set; }
    public int QueueCreditShortAbandon { get; set; }
    public int QueueCreditTimeToAbandon { get; set; }
    public int QueueCreditInterflowed { get; set; }
    public int QueueCreditTimeToInterflow { get; set; }
    public int QueueCreditOffered { get; set; }
    public int QueueCreditOpenCount { get; set; }
    public int QueueCreditServiceCount { get; set; }
    public int QueueCreditRequeued { get; set; }
    public int QueueCreditUnavailable { get; set; }
    public int QueueCreditInternal { get; set; }
    /// <summary>
    /// AnswerBy1 to AnswerBy4 are written as four adjacent columns in numeric order, both here and
    /// in the DNIS group.
    /// </summary>
    public int QueueCreditAnswerBy1 { get; set; }
    public int QueueCreditAnswerBy2 { get; set; }
    public int QueueCreditAnswerBy3 { get; set; }
    public int QueueCreditAnswerBy4 { get; set; }
    public int QueueCreditConference { get; set; }
    public int QueueCreditContinuingCase { get; set; }
    public int QueueCreditTransferInToQueue { get; set; }
    public int QueueCreditTransferOutToQueue { get; set; }
    public int QueueCreditTransferOutToAgent { get; set; }
    public int QueueCreditTransferOutToOther { get; set; }
    public int QueueCreditReply { get; set; }
    public int QueueCreditJunk { get; set; }
    public int QueueCreditNoReplyNeeded { get; set; }
    public int QueueCreditHoldDuration { get; set; }
    public int QueueCreditHoldCount { get; set; }
    public int QueueCreditReadCount { get; set; }
    public int QueueCreditReadDuration { get; set; }
    // DnisCreditXXX
    public int DnisCreditACD { get; set; }
    public int DnisCreditACDTimeToAnswer { get; set; }
    public int DnisCreditACDDuration { get; set; }
    public int DnisCreditNonACD { get; set; }
    public int DnisCreditNonACDTimeToAnswer { get; set; }
    public int DnisCreditNonACDDuration { get; set; }
    public int DnisCreditLongAbandon { get; set; }
    public int DnisCreditTimeToAbandon { get; set; }
    public int DnisCreditOffered { get; set; }
    public int DnisCreditServiceCount { get; set; }
    public int DnisCreditRequeued { get; set; }
    public int DnisCreditUnavailable { get; set; }
    public int DnisCreditAnswerBy1 { get; set; }
    public int DnisCreditAnswerBy2 { get; set; }
    public int DnisCreditAnswerBy3 { get; set; }
    public int DnisCreditAnswerBy4 { get; set; }
    public int DnisCreditInterflow { get; set; }
    // ANICreditXXXXX
    public int ANICreditACD { get; set; }
    public int ANICreditACDTimeToAnswer { get; set; }
    public int ANICreditACDDuration { get; set; }
    public int ANICreditNonACD { get; set; }
    public int ANICreditNonACDTimeToAnswer { get; set; }
    public int ANICreditNonACDDuration { get; set; }
    public int ANICreditOut { get; set; }
    public int ANICreditOutDuration { get; set; }
    // ConditionBranchXXXX
    public int ConditionBranchDuration { get; set; }
    public int ConditionBranchTerminatedByUser { get; set; }
    public int ConditionBranchTerminatedByCallflow { get; set; }
    public int ConditionBranchTerminatedByTransfer { get; set; }
    public int ConditionBranchRepeatCount { get; set; }
    /// <summary>
    /// The port counters close the line, and PortFailedTransfer is the last field, with no tab
    /// after it.
    /// </summary>
    public int PortOffered { get; set; }
    public int PortInbound { get; set; }
    public int PortDuration { get; set; }
    public int PortAbandon { get; set; }
    public int PortTransferred { get; set; }
    public int PortFailedTransfer { get; set; }

    /// <summary>
    /// Holds the devices that got credit from this record, in the order first added. The private
    /// setter lets callers change the contents but not replace the list.
    /// </summary>
    public List< Device > DevicesCreditedForThisRecord { get; private set; }


    public FactCallHistoryCreditingRow()
    {
      // The list is created here so AddDeviceForCrediting never works on a null list.
      DevicesCreditedForThisRecord = new List< Device >();
      // A value of -1 means no CDR key has been recorded, and ToCSVString writes any negative
      // value as an empty field. Zero is a real key: a value of 0 is written as "0".
      CallAccountingInfoKey = -1;
    }

    /// <summary>
    /// Ignores null and any device already in the list, as judged by List.Contains through Device's
    /// Equals; adding the same device twice leaves one entry.
    /// </summary>
    public void AddDeviceForCrediting( Device device )
    {
      if ( device != null && !DevicesCreditedForThisRecord.Contains( device ) )
      {
        DevicesCreditedForThisRecord.Add( device );
      }
    }

    /// <summary>
    /// Reports whether the key property for the device's type equals the device's PKey. Types are
    /// tested in the order Agent, Extn, Trunk, Queue, DNISDigits, ANIDigits, AccCode, and the first
    /// match decides. Example: an Extn whose PKey equals ExtensionKey gives true even when AgentKey
    /// is unset.
    /// </summary>
    public bool IsCreditingRowForDevice(Device device)
    {
      // Unset key properties hold Guid.Empty, so without this check a device with an empty PKey
      // would match every unset key.
      if (device == null || device.PKey == Guid.Empty)
      {
        return false;
      }

      if ( device is Agent )
      {
        return AgentKey == device.PKey;
      }
      
      if ( device is Extn )
      {
        return ExtensionKey == device.PKey;
      }

      if ( device is Trunk )
      {
        return TrunkKey == device.PKey;
      }

      if ( device is Queue )
      {
        return QueueKey == device.PKey;
      }

      if ( device is DNISDigits )
      {
        return DNISKey == device.PKey;
      }

      if ( device is ANIDigits )
      {
        return AniKey == device.PKey;
      }

      if ( device is AccCode )
      {
        return AccountCodeKey == device.PKey;
      }

      // Any device type outside the seven checked above is never reported as the key of this row.
      return false;
    }

    /// <summary>
    /// Joins the fields with one tab between each pair and none after the last. Guid keys go
    /// through GetGuidString, the numeric keys and counters through ToString, and
    /// CallAccountingInfoKey becomes an empty field when negative. AgentKey is written twice, as
    /// the third field and again right after AniKey, so a layout change must account for both
    /// positions.
    /// </summary>
    public override string ToCSVString()
    {
      return FactCallHistoryKey.ToString() + "\t" +
             GetGuidString( MediaServerKey ) + "\t" +
             GetGuidString( AgentKey ) + "\t" +
             GetGuidString( EmployeeKey ) + "\t" +
             GetGuidString( ExtensionKey ) + "\t" +
             GetGuidString( TrunkKey ) + "\t" +
             GetGuidString( QueueKey ) + "\t" +
             GetGuidString( DNISKey ) + "\t" +
             GetGuidString( AccountCodeKey ) + "\t" +
             GetGuidString( AniKey ) + "\t" +
             GetGuidString( AgentKey ) + "\t" +
             SummaryRecordKey.ToString() + "\t" +
             ( CallAccountingInfoKey >= 0 ? CallAccountingInfoKey.ToString() : "" ) + "\t" +
             GetGuidString( LocationKey ) + "\t" +
             ContactKey.ToString() + "\t" +
             ContentKey.ToString() + "\t" +
             DateKey.ToString() + "\t" +
             TimeKey.ToString() + "\t" +
             CarrierCost.ToString() + "\t" + 
             SubscriberCost.ToString() + "\t" +
             AgentCreditACD.ToString() + "\t" +
            AgentCreditACDTimeToAnswer.ToString() + "\t" +
            AgentCreditACDDuration.ToString() + "\t" +
            AgentCreditNonACD.ToString() + "\t" +
            AgentCreditNonACDTimeToAnswer.ToString() + "\t" +
            AgentCreditNonACDDuration.ToString() + "\t" +
            AgentCreditOut.ToString() + "\t" +
            AgentCreditOutDuration.ToString() + "\t" +
            AgentCreditLongAbandon.ToString() + "\t" +
            AgentCreditTimeToAbandon.ToString() + "\t" +
            AgentCreditShortAbandon.ToString() + "\t" +
            AgentCreditRequeued.ToString() + "\t" +
              AgentCreditInternal.ToString() + "\t" +
              AgentCreditTransferIn.ToString() + "\t" +
              AgentCreditTransferOut.ToString() + "\t" +
            AgentCreditConference.ToString() + "\t" +
             AgentCreditACDCallWithAccountCode.ToString() + "\t" +
             AgentCreditOpenCount.ToString() + "\t" +
             AgentCreditReply.ToString() + "\t" +
             AgentCreditNoReplyNeeded.ToString() + "\t" +
             AgentCreditJunkMail.ToString() + "\t" +
             AgentCreditHoldACDDuration.ToString() + "\t" +
             AgentCreditHoldACDCount.ToString() + "\t" +
             AgentCreditReadCount.ToString() + "\t" +
             AgentCreditReadDuration.ToString() + "\t" +
            ExtensionCreditACD.ToString() + "\t" +
            ExtensionCreditACDTimeToAnswer.ToString() + "\t" +
            ExtensionCreditACDDuration.ToString() + "\t" +
            ExtensionCreditNonACD.ToString() + "\t" +
            ExtensionCreditNonACDTimeToAnswer.ToString() + "\t" +
            ExtensionCreditNonACDDuration.ToString() + "\t" +
            ExtensionCreditOut.ToString() + "\t" +
            ExtensionCreditOutDuration.ToString() + "\t" +
            ExtensionCreditLongAbandon.ToString() + "\t" +
            ExtensionCreditTimeToAbandon.ToString() + "\t" +
            ExtensionCreditShortAbandon.ToString() + "\t" +
            ExtensionCreditRequeued.ToString() + "\t" +
              ExtensionCreditInternal.ToString() + "\t" +
              ExtensionCreditTransferIn.ToString() + "\t" +
              ExtensionCreditTransferOut.ToString() + "\t" +
            ExtensionCreditConference.ToString() + "\t" +
            TrunkCreditACD.ToString() + "\t" +
            TrunkCreditACDTimeToAnswer.ToString() + "\t" +
            TrunkCreditACDDuration.ToString() + "\t" +
            TrunkCreditNonACD.ToString() + "\t" +
            TrunkCreditNonACDTimeToAnswer.ToString() + "\t" +
            TrunkCreditNonACDDuration.ToString() + "\t" +
            TrunkCreditOut.ToString() + "\t" +
            TrunkCreditOutDuration.ToString() + "\t" +
             AccountCodeCreditACD.ToString()  +"\t" +
            AccountCodeCreditACDDuration.ToString()  +"\t" +
            AccountCodeCreditNonACD.ToString()  +"\t" +
            AccountCodeCreditNonACDDuration.ToString()  +"\t" +
            AccountCodeCreditOut.ToString()  +"\t" +
            AccountCodeCreditOutDuration.ToString()  +"\t" +
             AccountCodeCreditInternal.ToString() + "\t" +
            QueueCreditACD.ToString() + "\t" +
            QueueCreditACDTimeToAnswer.ToString() + "\t" +
            QueueCreditACDDuration.ToString() + "\t" +
            QueueCreditLongAbandon.ToString() + "\t" +
            QueueCreditShortAbandon.ToString() + "\t" +
            QueueCreditTimeToAbandon.ToString() + "\t" +
            QueueCreditInterflowed.ToString() + "\t" +
              QueueCreditTimeToInterflow.ToString() + "\t" +
              QueueCreditOffered.ToString() + "\t" +
              QueueCreditOpenCount.ToString() + "\t" +
              QueueCreditServiceCount.ToString() + "\t" +
              QueueCreditRequeued.ToString() + "\t" +
              QueueCreditUnavailable.ToString() + "\t" +
              QueueCreditInternal.ToString() + "\t" +
              QueueCreditAnswerBy1.ToString() + "\t" +
              QueueCreditAnswerBy2.ToString() + "\t" +
              QueueCreditAnswerBy3.ToString() + "\t" +
              QueueCreditAnswerBy4.ToString() + "\t" +
              QueueCreditConference.ToString() + "\t" +
              QueueCreditContinuingCase.ToString() + "\t" +
              QueueCreditTransferInToQueue.ToString() + "\t" +
              QueueCreditTransferOutToQueue.ToString() + "\t" +
              QueueCreditTransferOutToAgent.ToString() + "\t" +
              QueueCreditTransferOutToOther.ToString() + "\t" +
              QueueCreditReply.ToString() + "\t" +
              QueueCreditJunk.ToString() + "\t" +
              QueueCreditNoReplyNeeded.ToString() + "\t" +
              QueueCreditHoldDuration.ToString() + "\t" +
              QueueCreditHoldCount.ToString() + "\t" +
              QueueCreditReadCount.ToString() + "\t" +
              QueueCreditReadDuration.ToString() + "\t" +
              DnisCreditACD.ToString() + "\t" +
              DnisCreditACDTimeToAnswer.ToString() + "\t" +
              DnisCreditACDDuration.ToString() + "\t" +
              DnisCreditNonACD.ToString() + "\t" +
              DnisCreditNonACDTimeToAnswer.ToString() + "\t" +
              DnisCreditNonACDDuration.ToString() + "\t" +
              DnisCreditLongAbandon.ToString() + "\t" +
              DnisCreditTimeToAbandon.ToString() + "\t" +
              DnisCreditOffered.ToString() + "\t" +
              DnisCreditServiceCount.ToString() + "\t" +
              DnisCreditRequeued.ToString() + "\t" +
              DnisCreditUnavailable.ToString() + "\t" +
              DnisCreditAnswerBy1.ToString() + "\t" +
              DnisCreditAnswerBy2.ToString() + "\t" +
              DnisCreditAnswerBy3.ToString() + "\t" +
              DnisCreditAnswerBy4.ToString() + "\t" +
              DnisCreditInterflow.ToString() + "\t" +
              ANICreditACD.ToString() + "\t" +
              ANICreditACDTimeToAnswer.ToString() + "\t" +
              ANICreditACDDuration.ToString() + "\t" +
              ANICreditNonACD.ToString() + "\t" +
              ANICreditNonACDTimeToAnswer.ToString() + "\t" +
              ANICreditNonACDDuration.ToString() + "\t" +
              ANICreditOut.ToString() + "\t" +
              ANICreditOutDuration.ToString() + "\t" +
              ConditionBranchDuration.ToString() + "\t" +
              ConditionBranchTerminatedByUser.ToString() + "\t" +
              ConditionBranchTerminatedByCallflow.ToString() + "\t" +
              ConditionBranchTerminatedByTransfer.ToString() + "\t" +
              ConditionBranchRepeatCount.ToString() + "\t" +
              PortOffered.ToString() + "\t" +
              PortInbound.ToString() + "\t" +
              PortDuration.ToString() + "\t" +
              PortAbandon.ToString() + "\t" +
              PortTransferred.ToString() + "\t" +
              PortFailedTransfer.ToString();
    }

    /// <summary>
    /// The Device of this type will be the "main" key of this call history record
    /// </summary>
    /// <param name="device"></param>
    public void AddDeviceKey(Device device)
    {
      // A null device or an empty PKey leaves every key unchanged, so a later valid device can
      // still set it.
      if (device == null || device.PKey == Guid.Empty)
      {
        return;
      }

      // The type order matches IsCreditingRowForDevice, so the key set here is the one that method
      // later compares. Each branch returns, so a call writes at most one key, and a later device
      // of the same type overwrites it.
      if ( device is Agent )
      {
        AgentKey = device.PKey;
        return;
      }

      if (device is Extn)
      {
        ExtensionKey = device.PKey;
        return;
      }

      if (device is Trunk)
      {
        TrunkKey = device.PKey;
        return;
      }

      if (device is Queue)
      {
        QueueKey = device.PKey;
        return;
      }

      if (device is DNISDigits)
      {
        DNISKey = device.PKey;
        return;
      }

      if (device is ANIDigits)
      {
        AniKey = device.PKey;
        return;
      }

      // AccCode is tested last; a device of any other type reaches the end without changing any
      // key.
      if (device is AccCode)
      {
        AccountCodeKey = device.PKey;
      }
    }

  }
}
