using System;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;

namespace jaltaRen.BAL.DataAnalysis
{
  /// <summary>
  /// This exception is thrown if no data was found in one
  /// or more days in the selected period.
  /// </summary>
  public class ReplayNoDataException : Exception
  {
    /// <summary>
    /// Holds the array the caller passed, not a copy. The DateRange setter can replace it after
    /// construction.
    /// </summary>
    DateTime[] dates;

    public ReplayNoDataException(DateTime[] daterange) : base("No Data for daterange")
    {
      dates = daterange;
    }

    public DateTime[] DateRange
    {
      get
      {
        return dates;
      }
      set
      {
        dates = value;
      }
    }

    /// <summary>
    /// Assumes the range is ordered, so the first element is the start. An empty array throws
    /// IndexOutOfRangeException, and a null range throws NullReferenceException.
    /// </summary>
    public DateTime StartDate
    {
      get
      {
        return dates[0];
      }
    }
    /// <summary>
    /// The last element is the end. With one date the start and end are the same day. An empty or
    /// null array throws as in StartDate.
    /// </summary>
    public DateTime EndDate
    {
      get
      {
        return dates[dates.Length - 1];
      }
    }
  }

  /// <summary>
  /// Helper for getting the stream types and file types per parser.
  /// </summary>
  public class StreamTypeHelper
  {
    /// <summary>
    /// The ACD check runs first, so a parser type that both helpers accept maps to ACD.
    /// </summary>
    public static StreamTypes GetStreamTypeFromParserType(ParserTypes parser)
    {
      if (ParserTypesHelper.IsACDType(parser))
        return StreamTypes.ACD;

      else if (ParserTypesHelper.IsSMDRType(parser))
        return StreamTypes.SMDR;

      // Parser types that neither helper accepts map to Unknown rather than throwing.
      return StreamTypes.Unknown;
    }
  }
}
