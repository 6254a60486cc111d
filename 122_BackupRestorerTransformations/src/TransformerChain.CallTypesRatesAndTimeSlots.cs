/*
 * Fills a configuration DataSet with default call types, time slots, rates, charge bands and a DND
 * reason code when the matching tables lack them, and also repairs date values and drops duplicate
 * forecast rows. Each default-creation block runs inside LogWrapCreateDefault, which logs debug
 * messages around the work and logs and rethrows any exception. Rates are tied to time slots only
 * through charge bands, one per slot. The repair methods edit rows in place: old DateTime values
 * are raised to the SQL minimum, and the offset or "Z" suffix is stripped from "9999" date
 * strings.
 */
namespace BackupRestorer.Transformations {
  using System;
  using System.Collections.Generic;
  using System.Data;
  using System.Linq;

  using BackupRestorer.Properties;

  using jaltaRen.Framework.Common.Collections;
  using jaltaRen.Framework.Common.Data;
  using jaltaRen.Framework.Common.Logging;
  using jaltaRen.Framework.Common.TimeServices;

  public partial class TransformerChain : IDataTransformer {
    #region Methods

    /// <summary>
    /// Adds one digit-pattern row under a new Guid key and returns that key, so a caller can pass
    /// it back as the parent of child patterns. A null pattern is stored as an empty string.
    /// FKParent is set only for a non-empty parent Guid, so top-level patterns keep the column's
    /// default.
    /// </summary>
    private static Guid CreateDigitPattern(
      DataSet aDataSet,
      Guid aParentPattern,
      string aPattern,
      Guid aRateId,
      Guid aCallTypeId) {
      var lDigitPatternTable = aDataSet.Tables["tblConfig_CA_DigitPatterns"];
      var lRow = lDigitPatternTable.NewRow();

      var lPKeyId = Guid.NewGuid();
      lRow.SetField(mPkey, lPKeyId);
      lRow.SetField("FKRate", aRateId);
      lRow.SetField("FKCallType", aCallTypeId);
      lRow.SetField("Pattern", aPattern ?? string.Empty);

      if (aParentPattern != Guid.Empty) {
        lRow.SetField("FKParent", aParentPattern);
      }

      lDigitPatternTable.Rows.Add(lRow);

      return lPKeyId;
    }

    /// <summary>
    /// Returns null when the call-type table already has rows, so callers must handle a null map.
    /// Rows are added one at a time as the initializer runs. An exception partway through leaves
    /// the rows added so far in the table, and LogWrapCreateDefault rethrows it. Keys are fixed
    /// identifiers, and row names come from the localized resources.
    /// </summary>
    private IDictionary<string, Guid> CreateDefaultCallTypes(
      DataSet aDataSet) {
      IDictionary<string, Guid> lCallTypeMap = null;
      if (!HasRows(aDataSet, "tblConfig_CA_CallType")) {
        LogWrapCreateDefault(
          "calltypes",
          () => {
            lCallTypeMap = new Dictionary<string, Guid> {
              { "Emergency", CreateDefaultCallType(aDataSet, Properties.Resources.Emergency) },
              { "InterIsland", CreateDefaultCallType(aDataSet, Properties.Resources.InterIsland) },
              { "Mobile", CreateDefaultCallType(aDataSet, Properties.Resources.Mobile) },
              { mCallTypeNational, CreateDefaultCallType(aDataSet, Properties.Resources.National) },
              { "TollFree", CreateDefaultCallType(aDataSet, Properties.Resources.TollFree) },
              { "TollCharge", CreateDefaultCallType(aDataSet, Properties.Resources.TollCharge) },
              { "Canada", CreateDefaultCallType(aDataSet, Properties.Resources.Canada) },
              { "USA", CreateDefaultCallType(aDataSet, Properties.Resources.USA) },
              { mCallTypeInternational, CreateDefaultCallType(aDataSet, Properties.Resources.International) },
              { "OutOfStateOutboundLongDistance", CreateDefaultCallType(aDataSet, Properties.Resources.OutOfStateOutboundLongDistance) },
              { "NoCallAccountingType", CreateDefaultCallType(aDataSet, Properties.Resources.NoCallAccountingType) },
              { mCallTypeInternal, CreateDefaultCallType(aDataSet, Properties.Resources.Internal) },
              { "InformationOutbound", CreateDefaultCallType(aDataSet, Properties.Resources.InformationOutbound) },
              { mCallTypeLocalOutbound, CreateDefaultCallType(aDataSet, Properties.Resources.LocalOutbound) },
              { mCallTypeLocalInbound, CreateDefaultCallType(aDataSet, Properties.Resources.LocalInbound) },
              { "InStateOutboundLongDistance", CreateDefaultCallType(aDataSet, Properties.Resources.InStateOutboundLongDistance) },
              { "TollFreeInbound", CreateDefaultCallType(aDataSet, Properties.Resources.TollFreeInbound) },
              { "TollFreeOutbound", CreateDefaultCallType(aDataSet, Properties.Resources.TollFreeOutbound) },
              { "LocalOperator", CreateDefaultCallType(aDataSet, Properties.Resources.LocalOperator) },
              { "CollectCallingCard", CreateDefaultCallType(aDataSet, Properties.Resources.CollectCallingCard) },
              { "LongDistanceOperator", CreateDefaultCallType(aDataSet, Properties.Resources.LongDistanceOperator) },
              { "InternationalOperatorAssisted", CreateDefaultCallType(aDataSet, Properties.Resources.InternationalOperatorAssisted) },
              { "AlternateCarrierLongDistance", CreateDefaultCallType(aDataSet, Properties.Resources.AlternateCarrierLongDistance) },
              { "TollChargeLongDistance", CreateDefaultCallType(aDataSet, Properties.Resources.TollChargeLongDistance) },
            };
          });
      }
      return lCallTypeMap;
    }

    /// <summary>
    /// Adds a call-type row with only its key and name set; all other columns keep their defaults.
    /// </summary>
    private static Guid CreateDefaultCallType(DataSet aDataSet, string aName) {
      var lDataTable = aDataSet.Tables["tblConfig_CA_CallType"];
      var lRow = lDataTable.NewRow();

      var lPKeyId = Guid.NewGuid();
      lRow.SetField(mPkey, lPKeyId);
      lRow.SetField(mName, aName);
      lDataTable.Rows.Add(lRow);

      return lPKeyId;
    }

    /// <summary>
    /// Convenience overload for a rate with a single time slot; the new rate's key is discarded.
    /// </summary>
    private static void CreateRate(
      DataSet aDataSet,
      string aName,
      decimal aCostPerMinute,
      Guid aTimeSlotId) {
      CreateRate(aDataSet, aName, aCostPerMinute, new List<Guid> { aTimeSlotId });
    }

    /// <summary>
    /// Creates the rate row with a zero per-call surcharge, then one charge band per time slot at
    /// the same per-minute cost. For example, the Default rate with four slots gives one rate row
    /// and four charge bands, each at 1. An empty slot sequence leaves a rate with no charge bands.
    /// </summary>
    private static Guid CreateRate(
      DataSet aDataSet,
      string aName,
      decimal aCostPerMinute,
      IEnumerable<Guid> aTimeSlotIds) {
      var lRateTable = aDataSet.Tables["tblConfig_CA_Rate"];
      var lRow = lRateTable.NewRow();

      var lRateId = Guid.NewGuid();
      lRow.SetField(mPkey, lRateId);
      lRow.SetField(mName, aName);
      lRow.SetField("SurchargePerCall", 0d);
      lRateTable.Rows.Add(lRow);

      aTimeSlotIds.ForEach(
        aTimeSlotId =>
          TransformUtil.CreateChargeBandWith(
            aDataSet,
            lRateId,
            aTimeSlotId,
            aCostPerMinute));
      return lRateId;
    }

    /// <summary>
    /// Expects the table to exist, because a missing name makes the indexer return null. Rows
    /// marked deleted but not yet accepted still count.
    /// </summary>
    private static bool HasRows(
      DataSet aDataSet,
      string aTableName) {
      return aDataSet.Tables[aTableName].Rows.Count > 0;
    }

    /// <summary>
    /// Returns the Default rate's key only when both time slots and rates were missing. In every
    /// other case it returns Guid.Empty.
    /// </summary>
    private Guid CreateDefaultTimeSlotAndRates(
      DataSet aDataSet) {
      var lDefaultRate = Guid.Empty;
      LogWrapCreateDefault(
        "timeslots and rates",
        () => {
          // Both flags are computed before anything is created, so the rate created below does not
          // change lNeedDefaultRate for the later all-week check.
          var lNeedDefaultTimesSlots = !HasTimeSlots(aDataSet);
          var lNeedDefaultRate = !HasRows(aDataSet, "tblConfig_CA_Rate");

          List<Guid> lTimeSlots;
          if (lNeedDefaultTimesSlots) {
            // Weekday slots cover 0–7, 7–19 and 19–24 hours on Monday to Friday, and the weekend
            // slot covers all of Sunday and Saturday. Together they span the whole week without
            // overlap, and none is marked as default.
            lTimeSlots = new List<Guid> {
              CreateWeekdayTimeSlot(
                aDataSet,
                Properties.Resources.MorningCheap,
                false,
                TimeSpan.Zero,
                TimeSpan.FromHours(7)),

              CreateWeekdayTimeSlot(
                aDataSet,
                Properties.Resources.Standard,
                false,
                TimeSpan.FromHours(7),
                TimeSpan.FromHours(19)),

              CreateWeekdayTimeSlot(
                aDataSet,
                Properties.Resources.EveningCheap,
                false,
                TimeSpan.FromHours(19),
                TimeSpan.FromHours(24)),

              CreateFullDayTimeSlot(
                aDataSet,
                Properties.Resources.Weekend,
                false,
                true, false, false, false, false, false, true)
            };
            // When slots exist but rates are missing, no Default rate is made here.
            if (lNeedDefaultRate) {
              lDefaultRate =
                CreateRate(
                  aDataSet,
                  Properties.Resources.Default,
                  1,
                  lTimeSlots);
            }
          }

          // With no rates and no all-week slot, a zero-cost rate is bound to a new 24/7 slot
          // marked as default. This can run in the same pass as the Default rate above, giving two
          // rates.
          if (!HasAllWeekTimeSlot(aDataSet) && lNeedDefaultRate) {
            CreateRate(
              aDataSet,
              Properties.Resources.Zero,
              0,
              CreateFullDayTimeSlot(
                aDataSet,
                Properties.Resources.TwentyFourSeven,
                true,
                true, true, true, true, true, true, true));
          } else {
            // Uses the same all-week test as HasAllWeekTimeSlot. A 24-hour duration is
            // 864,000,000,000 ticks. If rates exist but no such slot does, lRow is null and
            // nothing is marked.
            var lRow =
              aDataSet.Tables[mTimeSlotTableName].AsEnumerable()
                .FirstOrDefault(
                  aRow =>
                    aRow.GetFieldOrDefault<byte>("DaysOfWeek") == 127 &&
                    aRow.GetFieldOrDefault<long>("StartTime") == 0L &&
                    aRow.GetFieldOrDefault<long>("Duration") == TimeSpan.FromHours(24).Ticks);
            if (lRow != null) {
              lRow["UseAsDefault"] = true;
            }
          }
        });
      return lDefaultRate;
    }

    /// <summary>
    /// A row matches only when all three fields match exactly. A slot starting at midnight but
    /// lasting 23 hours does not count.
    /// </summary>
    private static bool HasAllWeekTimeSlot(DataSet aDataSet) {
      return aDataSet.Tables[mTimeSlotTableName].AsEnumerable()
        .Any(
          aRow =>
            aRow.GetFieldOrDefault<byte>("DaysOfWeek") == 127 &&
            aRow.GetFieldOrDefault<long>("StartTime") == 0L &&
            aRow.GetFieldOrDefault<long>("Duration") == TimeSpan.FromHours(24).Ticks);
    }

    /// <summary>
    /// Only rows with a non-empty name count, so a table holding only unnamed slots is treated as
    /// empty and the default slots are created.
    /// </summary>
    private static bool HasTimeSlots(
      DataSet aDataSet) {
      return aDataSet.Tables[mTimeSlotTableName].AsEnumerable()
        .Any(
          aRow =>
            !string.IsNullOrEmpty(aRow.GetFieldOrDefault<string>(mName)));
    }

    /// <summary>
    /// Passes the day flags in Sunday-to-Saturday order, set for Monday through Friday only. Start
    /// and end are given as times of day, not as a duration.
    /// </summary>
    private static Guid CreateWeekdayTimeSlot(
      DataSet aDataSet,
      string aName,
      bool aUseAsDefault,
      TimeSpan aStartTime,
      TimeSpan aEndTime) {
      return TransformUtil.FindCreateTimeSlot(
        aDataSet,
        aName,
        aStartTime,
        aEndTime,
        aUseAsDefault,
        false, true, true, true, true, true, false);
    }

    /// <summary>
    /// Always spans midnight to 24 hours. The caller picks the days in Sunday-to-Saturday order.
    /// </summary>
    private static Guid CreateFullDayTimeSlot(
      DataSet aDataSet,
      string aName,
      bool aUseAsDefault,
      bool aSunday,
      bool aMonday,
      bool aTuesday,
      bool aWednesday,
      bool aThursday,
      bool aFriday,
      bool aSaturday) {
      return TransformUtil.FindCreateTimeSlot(
        aDataSet,
        aName,
        TimeSpan.Zero,
        TimeSpan.FromHours(24),
        aUseAsDefault,
        aSunday, aMonday, aTuesday, aWednesday, aThursday, aFriday, aSaturday);
    }

    /// <summary>
    /// On failure the "Finished" message is skipped. The exception is logged at Error level and
    /// rethrown with its original stack trace, so a failed default stops the calling
    /// transformation.
    /// </summary>
    private void LogWrapCreateDefault(
      string aDefaultType,
      Action aCreateDefaultAction) {
      try {
        Logger.Log(this, Level.Debug, "Creating default {0}", aDefaultType);
        aCreateDefaultAction();
        Logger.Log(this, Level.Debug, "Finished creating default {0}", aDefaultType);
      } catch (Exception lException) {
        Logger.Log(this, Level.Error, "An error occurred while creating default {0}: {1}", aDefaultType, lException);
        throw;
      }
    }

    /// <summary>
    /// A dataset without the DND table is left unchanged.
    /// </summary>
    private void AddDefaultDndReasonCode(
      DataSet aTransformedData) {
      var lDndTable = aTransformedData.Tables["tblConfig_DNDReasonCode"];
      if (lDndTable != null) {
        var lReportingReason =
          lDndTable.SelectSingle(
            "Reporting",
            "1");
        // A default row is added only when SelectSingle returns nothing for Reporting "1", so
        // running this again does not add a duplicate.
        if ((lReportingReason == null)) {
          LogWrapCreateDefault(
            "DND reason code",
            () => {
              var lRow = lDndTable.NewRow();
              lRow[mPkey] = Guid.NewGuid();
              lRow[mName] = Properties.Resources.DndNoReason;
              lRow["Reporting"] = "1";
              lDndTable.Rows.Add(lRow);
            });
        }
      }
    }

    /// <summary>
    /// The DateTime columns are found once per table, by data type. Only non-null values earlier
    /// than TimeUtil.SqlMinDate are changed, and each change is logged.
    /// </summary>
    private void ProtectAgainstSqlUnderflow(
      DataSet aDataSet) {
      foreach (DataTable lTable in aDataSet.Tables) {
        var lDateTimeColumns = lTable.Columns.Cast<DataColumn>().Where(
          aColumn =>
            aColumn.DataType == typeof(DateTime)).ToList();

        foreach (DataRow lRow in lTable.Rows) {
          // Only the row is written here, not lDateTimeColumns, so the filtered column list can be
          // enumerated safely while values change.
          foreach (
            var lColumn in
              lDateTimeColumns.Where(
                lColumn =>
                  !lRow.IsNull(lColumn) &&
                    ((DateTime)lRow[lColumn]) < TimeUtil.SqlMinDate)) {
            SetDateTimeToSqlMinValue(lRow, lColumn);
          }
        }
      }
    }

    /// <summary>
    /// The log line names the table, the column and the comma-joined primary key values, then gives
    /// the old and new values to the millisecond, before the new value is stored.
    /// </summary>
    private void SetDateTimeToSqlMinValue(
      DataRow aRow,
      DataColumn aColumn) {
      Logger.Log(
        this,
        Level.Debug,
        "Shifting {0} {1} {2} from {3} to {4}",
        aRow.Table.TableName,
        aColumn.ColumnName,
        string.Join(",", aRow.GetPrimaryKey().Select(aKey => aKey.ToString()).ToArray()),
        ((DateTime)aRow[aColumn]).ToString("yyyy-MM-dd HH:mm:ss.fff"),
        TimeUtil.SqlMinDate.ToString("yyyy-MM-dd HH:mm:ss.fff"));

      aRow[aColumn] = TimeUtil.SqlMinDate;
    }

    /// <summary>
    /// Keeps the first row met for each ScheduleID and StartDateTime pair and marks later ones for
    /// deletion. The SortedList is used only for key lookup.
    /// </summary>
    private static void RemoveDuplicateForecastRows(
      DataSet aTransformedData) {
      var lScheduleForecasts = new Dictionary<Guid, SortedList<DateTime, DataRow>>();
      var lRowsToDelete = new List<DataRow>();
      aTransformedData.ForEachRowInTable(
        "tblCCS_ForecastData",
        aRow => {
          // Both values go through ToString. A DBNull or malformed value makes the Guid
          // constructor or DateTime.Parse throw, which stops the whole pass.
          var lScheduleId = new Guid(aRow["ScheduleID"].ToString());
          var lStartTime = DateTime.Parse(aRow["StartDateTime"].ToString());
          if (!lScheduleForecasts.ContainsKey(lScheduleId)) {
            lScheduleForecasts.Add(lScheduleId, new SortedList<DateTime, DataRow>());
          }

          if (lScheduleForecasts[lScheduleId].ContainsKey(lStartTime)) {
            lRowsToDelete.Add(aRow);
          } else {
            lScheduleForecasts[lScheduleId].Add(lStartTime, aRow);
          }
        });
      // Deletion waits until enumeration ends so the table is not changed while its rows are being
      // visited. Delete marks existing rows as deleted and removes newly added rows outright.
      lRowsToDelete.ForEach(
        aRow =>
          aRow.Delete());
    }

    /// <summary>
    /// Columns are chosen by name, not by data type: names ending in "Date" or "DateTime", plus
    /// "CreatedOn" and "ModifiedOn". The same test picks the tables and then, per row, the columns.
    /// </summary>
    private static void ProtectAgainstDateTimeError(DataSet lDataSet) {
      var lTimeSlotTables = lDataSet.Tables.Cast<DataTable>().Where(
        dt => dt.Columns.Cast<DataColumn>().Any(
          dc => dc.ColumnName.EndsWith("Date") || dc.ColumnName.EndsWith("DateTime")
                || String.Equals(dc.ColumnName, "CreatedOn") || String.Equals(dc.ColumnName, "ModifiedOn")));

      int lCounter = 0;

      foreach (DataTable dt in lTimeSlotTables) {
        foreach (DataRow dr in dt.Rows) {
          foreach (DataColumn dc in dt.Columns.Cast<DataColumn>().Where(
            c => c.ColumnName.EndsWith("Date") || c.ColumnName.EndsWith("DateTime")
                 || String.Equals(c.ColumnName, "CreatedOn") || String.Equals(c.ColumnName, "ModifiedOn"))) {
            // The test is on the value's string form, so a column of any type whose text starts
            // with "9999" is included.
            if (dr[dc.ColumnName].ToString().StartsWith("9999")) {
              lCounter++;
              var lDate = dr[dc.ColumnName].ToString();
              // A value ending in a six-character offset such as "+05:00" has that offset cut
              // off. A "Z" suffix loses just that one character. A 9999 value with no suffix at
              // all is left as it is.
              if (!lDate.EndsWith("Z")) {
                if (lDate.Length >= 6 &&
                    (lDate[lDate.Length-6] == '+' || lDate[lDate.Length-6] == '-') &&
                    lDate[lDate.Length-3] == ':') {
                  dr[dc.ColumnName] = lDate.Substring(0, lDate.Length-6);
                }
              } else {
                dr[dc.ColumnName] = lDate.Substring(0, lDate.Length-1);
              }
            }
          }
        }
      }

      // The logged count includes every "9999" value found, even those with no suffix that were
      // left unchanged.
      if (lCounter != 0) {
        Logger.Log(Level.Error, "Timezone information has been modified for {0} rows  to prevent DateTime overflow", lCounter.ToString());
      }
    }
    #endregion Methods
  }
}
