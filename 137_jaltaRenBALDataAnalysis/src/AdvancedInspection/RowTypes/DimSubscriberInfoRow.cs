/*
 * Builds one cached row per subscriber Guid found on a call record and writes it as tab-separated
 * text. The name, reporting value and plan come from the configuration subscriber table, and the
 * rate name comes from the configuration rate table. Callers go through GetRow, which resolves the
 * Guid, returns null when there is none, and otherwise reuses a cached row or calls the private
 * constructor. The constructor takes the next value of a static counter as its key and adds itself
 * to a static list, so the cache and the numbering are shared by every caller for the life of the
 * process.
 */
using System;
using System.Collections.Generic;
using jaltaRen.BAL.DataAnalysis.Devices;
using jaltaRen.BAL.DataAnalysis.Interfaces;
using static jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;

namespace jaltaRen.BAL.DataAnalysis.AdvancedInspection.RowTypes
{
  public class DimSubscriberInfoRow : CSVRow
  {
    /// <summary>
    /// Primary Key is stored as a string so we don't have to convert it every time since it is necessary to write for the FactAgentEvent table
    /// </summary>
    public string PKey;
    /// <summary>
    /// These three fields stay null when no configuration row matches subscriberGuid, and string
    /// concatenation in ToCSVString then writes them as empty fields.
    /// </summary>
    private string subscriberName;
    private string subscriberReporting;
    private string subscriberPlan;
    private string subscriberRate;
    /// <summary>
    /// This is the lookup key for GetRow's cache; it is never Guid.Empty, because GetRow returns
    /// null before construction in that case.
    /// </summary>
    private Guid subscriberGuid;

    /// <summary>
    /// Only ToCSVString sets this flag and nothing here clears it, so it stays true after the first
    /// serialization.
    /// </summary>
    public bool HasSubscriberBeenWrittenToFile;

    /// <summary>
    /// GetRow searches this list linearly, and entries are only ever added to it.
    /// </summary>
    private static List<DimSubscriberInfoRow> subscribers = new List< DimSubscriberInfoRow >();

    /// <summary>
    /// The counter starts at 1 and rises after each construction, so the first subscriber gets PKey
    /// "1" and the second gets "2".
    /// </summary>
    private static int dimSubscriberInfoCounter = 1;

    private DimSubscriberInfoRow(ISMDRRecord record)
    {
      PKey = dimSubscriberInfoCounter.ToString();
      // The rate comes from the record that first created the row; later records for the same
      // subscriber reuse the cached row and keep this rate.
      subscriberRate = GetSubscriberRate( record );
      subscriberGuid = GetSubscriberGuid( record );
      // The loop does not break, so if several configuration rows share the Guid, the last match
      // wins.
      foreach ( tblConfig_CA_SubscriberRow row in Global.YoursiteDS.tblConfig_CA_Subscriber )
      {
        if ( row.Pkey == subscriberGuid )
        {
          subscriberName = row.Name;
          subscriberReporting = row.Reporting;
          subscriberPlan = row.tblConfig_CA_SubscriberPlanRow.Name;
        }
      }
      subscribers.Add(this);
      dimSubscriberInfoCounter++;
    }

    /// <summary>
    /// Returns the name of the first rate row whose Pkey equals the record's
    /// SubscriberCallRatePKey. It returns an empty string when the record has no costed record or
    /// no row matches.
    /// </summary>
    private static string GetSubscriberRate(ISMDRRecord record)
    {
      string subscriberRateName = "";
      foreach ( tblConfig_CA_RateRow row in Global.YoursiteDS.tblConfig_CA_Rate )
      {
        if ( record.CostedRecord != null && record.CostedRecord.SubscriberCallRatePKey == row.Pkey )
        {
          subscriberRateName = row.Name;
          break;
        }
      }

      return subscriberRateName;
    }

    /// <summary>
    /// The called subscriber is tried first, then the calling subscriber, then the third; the first
    /// one that IsDeviceNullOrInvalid does not reject supplies the Guid. Example: an invalid called
    /// subscriber and a valid calling subscriber yield the calling subscriber's PKey.
    /// </summary>
    private static Guid GetSubscriberGuid(ISMDRRecord record)
    {
      if ( !IsDeviceNullOrInvalid( record.CalledSubscriber ) )
      {
        return record.CalledSubscriber.PKey;
      }

      if ( !IsDeviceNullOrInvalid( record.CallingSubscriber ) )
      {
        return record.CallingSubscriber.PKey;
      }

      if ( !IsDeviceNullOrInvalid( record.ThirdSubscriber ) )
      {
        return record.ThirdSubscriber.PKey;
      }

      return Guid.Empty;
    }

    public static DimSubscriberInfoRow GetRow(ISMDRRecord record)
    {
      Guid pKey = GetSubscriberGuid( record );
      // When the record has no usable subscriber, no row is created or cached and the caller gets
      // null.
      if ( pKey == Guid.Empty )
      {
        return null;
      }

      foreach ( DimSubscriberInfoRow row in subscribers )
      {
        if ( row.subscriberGuid == pKey )
        {
          return row;
        }
      }

      // On a cache miss, the constructor adds the new row to subscribers, so the next call with
      // the same Guid returns that row.
      return new DimSubscriberInfoRow( record );

    }

    public override string ToCSVString()
    {
      // The row is marked as written before the string is built; the line ends with a tab after
      // the rate field.
      HasSubscriberBeenWrittenToFile = true;
      return PKey + "\t" +
             subscriberName + "\t" +
             subscriberReporting + "\t" +
             subscriberPlan + "\t" +
             subscriberRate + "\t";
    }
  }
}
