using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace jaltaRen.Application.Data.Configuration;

partial class ApplicationData : DataSet
{
  [Serializable]
  [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
  [XmlSchemaProvider("GetTypedTableSchema")]
  public class ErrorMonitorDataTable : TypedTableBase<ErrorMonitorRow>
  {
    private DataColumn columnDevice;
    private DataColumn columnDeviceType;
    private DataColumn columnCommand;
    private DataColumn columnErrorCode;
    private DataColumn columnDateTime;

    [DebuggerNonUserCode]
    public ErrorMonitorDataTable()
    {
      TableName = "ErrorMonitor";
      BeginInit();
      InitClass();
      EndInit();
    }

    [DebuggerNonUserCode]
    internal ErrorMonitorDataTable(DataTable table)
    {
      TableName = table.TableName;
      if (table.CaseSensitive != table.DataSet.CaseSensitive)
      {
        CaseSensitive = table.CaseSensitive;
      }
      if (table.Locale.ToString() != table.DataSet.Locale.ToString())
      {
        Locale = table.Locale;
      }
      if (table.Namespace != table.DataSet.Namespace)
      {
        Namespace = table.Namespace;
      }
      Prefix = table.Prefix;
      MinimumCapacity = table.MinimumCapacity;
    }

    [DebuggerNonUserCode]
    protected ErrorMonitorDataTable(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      InitVars();
    }

    [DebuggerNonUserCode]
    public DataColumn DeviceColumn => columnDevice;

    [DebuggerNonUserCode]
    public DataColumn DeviceTypeColumn => columnDeviceType;

    [DebuggerNonUserCode]
    public DataColumn CommandColumn => columnCommand;

    [DebuggerNonUserCode]
    public DataColumn ErrorCodeColumn => columnErrorCode;

    [DebuggerNonUserCode]
    public DataColumn DateTimeColumn => columnDateTime;

    [DebuggerNonUserCode]
    [Browsable(false)]
    public int Count => Rows.Count;

    [DebuggerNonUserCode]
    public ErrorMonitorRow this[int index] => (ErrorMonitorRow)Rows[index];

    public event ErrorMonitorRowChangeEventHandler ErrorMonitorRowChanging;
    public event ErrorMonitorRowChangeEventHandler ErrorMonitorRowChanged;
    public event ErrorMonitorRowChangeEventHandler ErrorMonitorRowDeleting;
    public event ErrorMonitorRowChangeEventHandler ErrorMonitorRowDeleted;

    [DebuggerNonUserCode]
    public void AddErrorMonitorRow(ErrorMonitorRow row)
    {
      Rows.Add(row);
    }

    [DebuggerNonUserCode]
    public ErrorMonitorRow AddErrorMonitorRow(string Device, string DeviceType, string Command, string ErrorCode, string DateTime)
    {
      var row = (ErrorMonitorRow)NewRow();
      object[] values = { Device, DeviceType, Command, ErrorCode, DateTime };
      row.ItemArray = values;
      Rows.Add(row);
      return row;
    }

    [DebuggerNonUserCode]
    public override DataTable Clone()
    {
      var clone = (ErrorMonitorDataTable)base.Clone();
      clone.InitVars();
      return clone;
    }

    [DebuggerNonUserCode]
    protected override DataTable CreateInstance()
    {
      return new ErrorMonitorDataTable();
    }

    [DebuggerNonUserCode]
    internal void InitVars()
    {
      columnDevice = Columns["Device"];
      columnDeviceType = Columns["DeviceType"];
      columnCommand = Columns["Command"];
      columnErrorCode = Columns["ErrorCode"];
      columnDateTime = Columns["DateTime"];
    }

    [DebuggerNonUserCode]
    private void InitClass()
    {
      columnDevice = new DataColumn("Device", typeof(string), null, MappingType.Element);
      Columns.Add(columnDevice);
      columnDeviceType = new DataColumn("DeviceType", typeof(string), null, MappingType.Element);
      Columns.Add(columnDeviceType);
      columnCommand = new DataColumn("Command", typeof(string), null, MappingType.Element);
      Columns.Add(columnCommand);
      columnErrorCode = new DataColumn("ErrorCode", typeof(string), null, MappingType.Element);
      Columns.Add(columnErrorCode);
      columnDateTime = new DataColumn("DateTime", typeof(string), null, MappingType.Element);
      Columns.Add(columnDateTime);
    }

    [DebuggerNonUserCode]
    public ErrorMonitorRow NewErrorMonitorRow()
    {
      return (ErrorMonitorRow)NewRow();
    }

    [DebuggerNonUserCode]
    protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
    {
      return new ErrorMonitorRow(builder);
    }

    [DebuggerNonUserCode]
    protected override Type GetRowType()
    {
      return typeof(ErrorMonitorRow);
    }

    [DebuggerNonUserCode]
    protected override void OnRowChanged(DataRowChangeEventArgs e)
    {
      base.OnRowChanged(e);
      ErrorMonitorRowChanged?.Invoke(this, new ErrorMonitorRowChangeEvent((ErrorMonitorRow)e.Row, e.Action));
    }

    [DebuggerNonUserCode]
    protected override void OnRowChanging(DataRowChangeEventArgs e)
    {
      base.OnRowChanging(e);
      ErrorMonitorRowChanging?.Invoke(this, new ErrorMonitorRowChangeEvent((ErrorMonitorRow)e.Row, e.Action));
    }

    [DebuggerNonUserCode]
    protected override void OnRowDeleted(DataRowChangeEventArgs e)
    {
      base.OnRowDeleted(e);
      ErrorMonitorRowDeleted?.Invoke(this, new ErrorMonitorRowChangeEvent((ErrorMonitorRow)e.Row, e.Action));
    }

    [DebuggerNonUserCode]
    protected override void OnRowDeleting(DataRowChangeEventArgs e)
    {
      base.OnRowDeleting(e);
      ErrorMonitorRowDeleting?.Invoke(this, new ErrorMonitorRowChangeEvent((ErrorMonitorRow)e.Row, e.Action));
    }

    [DebuggerNonUserCode]
    public void RemoveErrorMonitorRow(ErrorMonitorRow row)
    {
      Rows.Remove(row);
    }

    [DebuggerNonUserCode]
    public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
    {
      var type = new XmlSchemaComplexType();
      var sequence = new XmlSchemaSequence();
      var ds = new ApplicationData();
      var anySchema = new XmlSchemaAny
      {
        Namespace = "http://www.w3.org/2001/XMLSchema",
        MinOccurs = 0m,
        MaxOccurs = decimal.MaxValue,
        ProcessContents = XmlSchemaContentProcessing.Lax
      };
      sequence.Items.Add(anySchema);
      var anyDiffgram = new XmlSchemaAny
      {
        Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1",
        MinOccurs = 1m,
        ProcessContents = XmlSchemaContentProcessing.Lax
      };
      sequence.Items.Add(anyDiffgram);
      var namespaceAttribute = new XmlSchemaAttribute
      {
        Name = "namespace",
        FixedValue = ds.Namespace
      };
      type.Attributes.Add(namespaceAttribute);
      var tableTypeAttribute = new XmlSchemaAttribute
      {
        Name = "tableTypeName",
        FixedValue = "ErrorMonitorDataTable"
      };
      type.Attributes.Add(tableTypeAttribute);
      type.Particle = sequence;
      XmlSchema dsSchema = ds.GetSchemaSerializable();
      if (xs.Contains(dsSchema.TargetNamespace))
      {
        using (var dsStream = new MemoryStream())
        using (var otherStream = new MemoryStream())
        {
          dsSchema.Write(dsStream);
          foreach (XmlSchema schema in xs.Schemas(dsSchema.TargetNamespace))
          {
            otherStream.SetLength(0L);
            schema.Write(otherStream);
            if (dsStream.Length == otherStream.Length)
            {
              dsStream.Position = 0L;
              otherStream.Position = 0L;
              while (dsStream.Position != dsStream.Length && dsStream.ReadByte() == otherStream.ReadByte())
              {
              }
              if (dsStream.Position == dsStream.Length)
              {
                return type;
              }
            }
          }
        }
      }
      xs.Add(dsSchema);
      return type;
    }
  }
}

partial class ApplicationData
{
  public partial class QueueAgentGroupShiftDataTable : TypedTableBase<QueueAgentGroupShiftRow>
  {
    private static TimeSpan columnShiftDuration_defaultValue = TimeSpan.Parse("00:00:00");
    private static TimeSpan columnDNDDuration_defaultValue = TimeSpan.Parse("00:00:00");
    private static TimeSpan columnMakeBusyDuration_defaultValue = TimeSpan.Parse("00:00:00");
    private static TimeSpan columnWorkTimerDuration_defaultValue = TimeSpan.Parse("00:00:00");
    private static TimeSpan columnACDDuration_defaultValue = TimeSpan.Parse("00:00:00");
    private static TimeSpan columnHoldACDDuration_defaultValue = TimeSpan.Parse("00:00:00");
    private static TimeSpan columnNonACDDuration_defaultValue = TimeSpan.Parse("00:00:00");
    private static TimeSpan columnHoldNonACDDuration_defaultValue = TimeSpan.Parse("00:00:00");
    private static TimeSpan columnOutDuration_defaultValue = TimeSpan.Parse("00:00:00");
    private static TimeSpan columnHoldOutDuration_defaultValue = TimeSpan.Parse("00:00:00");
    private static TimeSpan columnOccupancy_defaultValue = TimeSpan.Parse("00:00:00");
    private static TimeSpan columnAvgHandled_defaultValue = TimeSpan.Parse("00:00:00");

    [DebuggerNonUserCode]
    internal void InitVars()
    {
      columnPkey = Columns["Pkey"];
      columnPKQueue = Columns["PKQueue"];
      columnShiftDuration = Columns["ShiftDuration"];
      columnDNDDuration = Columns["DNDDuration"];
      columnMakeBusyDuration = Columns["MakeBusyDuration"];
      columnWorkTimerDuration = Columns["WorkTimerDuration"];
      columnACDDuration = Columns["ACDDuration"];
      columnHoldACDDuration = Columns["HoldACDDuration"];
      columnNonACDDuration = Columns["NonACDDuration"];
      columnHoldNonACDDuration = Columns["HoldNonACDDuration"];
      columnOutDuration = Columns["OutDuration"];
      columnHoldOutDuration = Columns["HoldOutDuration"];
      columnDNDCount = Columns["DNDCount"];
      columnMKBCount = Columns["MKBCount"];
      columnACDCount = Columns["ACDCount"];
      columnShortACDCount = Columns["ShortACDCount"];
      columnHoldACDCount = Columns["HoldACDCount"];
      columnNonACDCount = Columns["NonACDCount"];
      columnHoldNonACDCount = Columns["HoldNonACDCount"];
      columnOutCount = Columns["OutCount"];
      columnHoldOutCount = Columns["HoldOutCount"];
      columnOccupancy = Columns["Occupancy"];
      columnAvgHandled = Columns["AvgHandled"];
    }

    [DebuggerNonUserCode]
    private void InitClass()
    {
      columnPkey = new DataColumn("Pkey", typeof(Guid), null, MappingType.Element);
      Columns.Add(columnPkey);
      columnPKQueue = new DataColumn("PKQueue", typeof(Guid), null, MappingType.Element);
      Columns.Add(columnPKQueue);
      columnShiftDuration = new DataColumn("ShiftDuration", typeof(TimeSpan), null, MappingType.Element);
      Columns.Add(columnShiftDuration);
      columnDNDDuration = new DataColumn("DNDDuration", typeof(TimeSpan), null, MappingType.Element);
      Columns.Add(columnDNDDuration);
      columnMakeBusyDuration = new DataColumn("MakeBusyDuration", typeof(TimeSpan), null, MappingType.Element);
      Columns.Add(columnMakeBusyDuration);
      columnWorkTimerDuration = new DataColumn("WorkTimerDuration", typeof(TimeSpan), null, MappingType.Element);
      Columns.Add(columnWorkTimerDuration);
      columnACDDuration = new DataColumn("ACDDuration", typeof(TimeSpan), null, MappingType.Element);
      Columns.Add(columnACDDuration);
      columnHoldACDDuration = new DataColumn("HoldACDDuration", typeof(TimeSpan), null, MappingType.Element);
      Columns.Add(columnHoldACDDuration);
      columnNonACDDuration = new DataColumn("NonACDDuration", typeof(TimeSpan), null, MappingType.Element);
      Columns.Add(columnNonACDDuration);
      columnHoldNonACDDuration = new DataColumn("HoldNonACDDuration", typeof(TimeSpan), null, MappingType.Element);
      Columns.Add(columnHoldNonACDDuration);
      columnOutDuration = new DataColumn("OutDuration", typeof(TimeSpan), null, MappingType.Element);
      Columns.Add(columnOutDuration);
      columnHoldOutDuration = new DataColumn("HoldOutDuration", typeof(TimeSpan), null, MappingType.Element);
      Columns.Add(columnHoldOutDuration);
      columnDNDCount = new DataColumn("DNDCount", typeof(int), null, MappingType.Element);
      Columns.Add(columnDNDCount);
      columnMKBCount = new DataColumn("MKBCount", typeof(int), null, MappingType.Element);
      Columns.Add(columnMKBCount);
      columnACDCount = new DataColumn("ACDCount", typeof(int), null, MappingType.Element);
      Columns.Add(columnACDCount);
      columnShortACDCount = new DataColumn("ShortACDCount", typeof(int), null, MappingType.Element);
      Columns.Add(columnShortACDCount);
      columnHoldACDCount = new DataColumn("HoldACDCount", typeof(int), null, MappingType.Element);
      Columns.Add(columnHoldACDCount);
      columnNonACDCount = new DataColumn("NonACDCount", typeof(int), null, MappingType.Element);
      Columns.Add(columnNonACDCount);
      columnHoldNonACDCount = new DataColumn("HoldNonACDCount", typeof(int), null, MappingType.Element);
      Columns.Add(columnHoldNonACDCount);
      columnOutCount = new DataColumn("OutCount", typeof(int), null, MappingType.Element);
      Columns.Add(columnOutCount);
      columnHoldOutCount = new DataColumn("HoldOutCount", typeof(int), null, MappingType.Element);
      Columns.Add(columnHoldOutCount);
      columnOccupancy = new DataColumn("Occupancy", typeof(TimeSpan), null, MappingType.Element);
      Columns.Add(columnOccupancy);
      columnAvgHandled = new DataColumn("AvgHandled", typeof(TimeSpan), null, MappingType.Element);
      Columns.Add(columnAvgHandled);
      Constraints.Add(new UniqueConstraint("PK_QueueAgentGroupShift", new[] { columnPkey, columnPKQueue }, true));
      Constraints.Add(new UniqueConstraint("Constraint1", new[] { columnPkey }, false));
      columnPkey.AllowDBNull = false;
      columnPkey.Unique = true;
      columnPKQueue.AllowDBNull = false;
      columnShiftDuration.AllowDBNull = false;
      columnShiftDuration.DefaultValue = columnShiftDuration_defaultValue;
      columnDNDDuration.AllowDBNull = false;
      columnDNDDuration.DefaultValue = columnDNDDuration_defaultValue;
      columnMakeBusyDuration.AllowDBNull = false;
      columnMakeBusyDuration.DefaultValue = columnMakeBusyDuration_defaultValue;
      columnWorkTimerDuration.AllowDBNull = false;
      columnWorkTimerDuration.DefaultValue = columnWorkTimerDuration_defaultValue;
      columnACDDuration.AllowDBNull = false;
      columnACDDuration.DefaultValue = columnACDDuration_defaultValue;
      columnHoldACDDuration.AllowDBNull = false;
      columnHoldACDDuration.DefaultValue = columnHoldACDDuration_defaultValue;
      columnNonACDDuration.AllowDBNull = false;
      columnNonACDDuration.DefaultValue = columnNonACDDuration_defaultValue;
      columnHoldNonACDDuration.AllowDBNull = false;
      columnHoldNonACDDuration.DefaultValue = columnHoldNonACDDuration_defaultValue;
      columnOutDuration.AllowDBNull = false;
      columnOutDuration.DefaultValue = columnOutDuration_defaultValue;
      columnHoldOutDuration.AllowDBNull = false;
      columnHoldOutDuration.DefaultValue = columnHoldOutDuration_defaultValue;
      columnDNDCount.AllowDBNull = false;
      columnDNDCount.DefaultValue = -1;
      columnMKBCount.AllowDBNull = false;
      columnMKBCount.DefaultValue = -1;
      columnACDCount.AllowDBNull = false;
      columnACDCount.DefaultValue = -1;
      columnShortACDCount.AllowDBNull = false;
      columnShortACDCount.DefaultValue = -1;
      columnHoldACDCount.AllowDBNull = false;
      columnHoldACDCount.DefaultValue = -1;
      columnNonACDCount.AllowDBNull = false;
      columnNonACDCount.DefaultValue = -1;
      columnHoldNonACDCount.AllowDBNull = false;
      columnHoldNonACDCount.DefaultValue = -1;
      columnOutCount.AllowDBNull = false;
      columnOutCount.DefaultValue = -1;
      columnHoldOutCount.AllowDBNull = false;
      columnHoldOutCount.DefaultValue = -1;
      columnOccupancy.AllowDBNull = false;
      columnOccupancy.DefaultValue = columnOccupancy_defaultValue;
      columnAvgHandled.AllowDBNull = false;
      columnAvgHandled.DefaultValue = columnAvgHandled_defaultValue;
    }

    [DebuggerNonUserCode]
    public QueueAgentGroupShiftRow NewQueueAgentGroupShiftRow()
    {
      return (QueueAgentGroupShiftRow)NewRow();
    }

    [DebuggerNonUserCode]
    protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
    {
      return new QueueAgentGroupShiftRow(builder);
    }

    [DebuggerNonUserCode]
    protected override Type GetRowType()
    {
      return typeof(QueueAgentGroupShiftRow);
    }

    [DebuggerNonUserCode]
    protected override void OnRowChanged(DataRowChangeEventArgs e)
    {
      base.OnRowChanged(e);
      QueueAgentGroupShiftRowChanged?.Invoke(this, new QueueAgentGroupShiftRowChangeEvent((QueueAgentGroupShiftRow)e.Row, e.Action));
    }

    [DebuggerNonUserCode]
    protected override void OnRowChanging(DataRowChangeEventArgs e)
    {
      base.OnRowChanging(e);
      QueueAgentGroupShiftRowChanging?.Invoke(this, new QueueAgentGroupShiftRowChangeEvent((QueueAgentGroupShiftRow)e.Row, e.Action));
    }

    [DebuggerNonUserCode]
    protected override void OnRowDeleted(DataRowChangeEventArgs e)
    {
      base.OnRowDeleted(e);
      QueueAgentGroupShiftRowDeleted?.Invoke(this, new QueueAgentGroupShiftRowChangeEvent((QueueAgentGroupShiftRow)e.Row, e.Action));
    }

    [DebuggerNonUserCode]
    protected override void OnRowDeleting(DataRowChangeEventArgs e)
    {
      base.OnRowDeleting(e);
      QueueAgentGroupShiftRowDeleting?.Invoke(this, new QueueAgentGroupShiftRowChangeEvent((QueueAgentGroupShiftRow)e.Row, e.Action));
    }

    [DebuggerNonUserCode]
    public void RemoveQueueAgentGroupShiftRow(QueueAgentGroupShiftRow row)
    {
      Rows.Remove(row);
    }

    [DebuggerNonUserCode]
    public static XmlSchemaComplexType GetTypedTableSchema(XmlSchemaSet xs)
    {
      var type = new XmlSchemaComplexType();
      var sequence = new XmlSchemaSequence();
      var ds = new ApplicationData();
      var anySchema = new XmlSchemaAny
      {
        Namespace = "http://www.w3.org/2001/XMLSchema",
        MinOccurs = 0m,
        MaxOccurs = decimal.MaxValue,
        ProcessContents = XmlSchemaContentProcessing.Lax
      };
      sequence.Items.Add(anySchema);
      var anyDiffgram = new XmlSchemaAny
      {
        Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1",
        MinOccurs = 1m,
        ProcessContents = XmlSchemaContentProcessing.Lax
      };
      sequence.Items.Add(anyDiffgram);
      var namespaceAttribute = new XmlSchemaAttribute
      {
        Name = "namespace",
        FixedValue = ds.Namespace
      };
      type.Attributes.Add(namespaceAttribute);
      var tableTypeAttribute = new XmlSchemaAttribute
      {
        Name = "tableTypeName",
        FixedValue = "QueueAgentGroupShiftDataTable"
      };
      type.Attributes.Add(tableTypeAttribute);
      type.Particle = sequence;
      XmlSchema dsSchema = ds.GetSchemaSerializable();
      if (xs.Contains(dsSchema.TargetNamespace))
      {
        using (var dsStream = new MemoryStream())
        using (var otherStream = new MemoryStream())
        {
          dsSchema.Write(dsStream);
          foreach (XmlSchema schema in xs.Schemas(dsSchema.TargetNamespace))
          {
            otherStream.SetLength(0L);
            schema.Write(otherStream);
            if (dsStream.Length == otherStream.Length)
            {
              dsStream.Position = 0L;
              otherStream.Position = 0L;
              while (dsStream.Position != dsStream.Length && dsStream.ReadByte() == otherStream.ReadByte())
              {
              }
              if (dsStream.Position == dsStream.Length)
              {
                return type;
              }
            }
          }
        }
      }
      xs.Add(dsSchema);
      return type;
    }
  }
}

partial class ApplicationData
{
  [Serializable]
  [GeneratedCode("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
  [XmlSchemaProvider("GetTypedTableSchema")]
  public partial class QueueGroupByPeriodDataTable : TypedTableBase<QueueGroupByPeriodRow>
  {
    private DataColumn columnPkey;
    private DataColumn columnInterval;
    private DataColumn columnIntervalTime;
    private DataColumn columnOfferred;
    private DataColumn columnHandled;
    private DataColumn columnShortAbandon;
    private DataColumn columnAbandon;
    private DataColumn columnInterflow;
    private DataColumn columnRequeue;
    private DataColumn columnHandleByOnePercent;
    private DataColumn columnHandleByTwoPercent;
    private DataColumn columnHandleByThreePercent;
    private DataColumn columnHandleByFourPercent;
    private DataColumn columnAverageTimeToHandle;
    private DataColumn columnAverageTimeToAbandon;
    private DataColumn columnAverageTimeToInterflow;
    private DataColumn columnTotalTalk;
    private DataColumn columnAverageTalk;
    private DataColumn columnServiceLevelPercentToday;
    private DataColumn columnHandlePercent;
    private DataColumn columnTotalWorktimer;
    private DataColumn columnTotalMakeBusy;
    private DataColumn columnTotalOccupancy;

    [DebuggerNonUserCode]
    public QueueGroupByPeriodDataTable()
    {
      TableName = "QueueGroupByPeriod";
      BeginInit();
      InitClass();
      EndInit();
    }

    [DebuggerNonUserCode]
    internal QueueGroupByPeriodDataTable(DataTable table)
    {
      TableName = table.TableName;
      if (table.CaseSensitive != table.DataSet.CaseSensitive)
      {
        CaseSensitive = table.CaseSensitive;
      }
      if (table.Locale.ToString() != table.DataSet.Locale.ToString())
      {
        Locale = table.Locale;
      }
      if (table.Namespace != table.DataSet.Namespace)
      {
        Namespace = table.Namespace;
      }
      Prefix = table.Prefix;
      MinimumCapacity = table.MinimumCapacity;
    }

    [DebuggerNonUserCode]
    protected QueueGroupByPeriodDataTable(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
      InitVars();
    }

    [DebuggerNonUserCode]
    public DataColumn PkeyColumn => columnPkey;
  }
}
