/*
 * Collects SMDR timestamp records for each media server while records arrive, then reports them
 * when Finish runs. HandleSmdrRecord keeps currentDate as the date of the latest successfully
 * parsed record. It then files each timestamp record under its media id in one of two
 * dictionaries. Records whose parsed date equals currentDate, and records that no supported
 * culture can parse, go to timeStampRecords. Records parsed to a different day go to
 * timeStampRecordError. Finish turns the first dictionary into one warning result and the second
 * into one error result, each with a detail per media server that lists its records.
 */
#region using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using jaltaRen.Validation.HealthCheckValidator.Engine;
using jaltaRen.Validation.HealthCheckValidator.ValidationEngine;

#endregion

namespace jaltaRen.Validation.Validators
{
    public class SmdrTimeStampValidator : Validator
    {
        /// <summary>
        /// Keyed by media id and holding the timestamp records that TimeStampValid accepted, in
        /// arrival order; its Count is the number of media servers named in the warning summary.
        /// </summary>
        readonly Dictionary<int, List<SmdrRecord>> timeStampRecords;
        /// <summary>
        /// Keyed the same way, this holds timestamp records whose parsed date differs from
        /// currentDate.
        /// </summary>
        readonly Dictionary<int, List<SmdrRecord>> timeStampRecordError;
        /// <summary>
        /// Starts at DateTime.MinValue.Date, so a timestamp that parses before any dated record has
        /// been seen is compared against that floor and is filed as an error.
        /// </summary>
        DateTime currentDate;
        readonly List<string> supportedCultureInfo;

        public override string Name
        {
            get { return "SMDR Time Stamp Validator"; }
        }

        public override string Description
        {
            get { return "Checks if the PBX clock was changed."; }
        }

        /// <summary>
        /// Called for each record encountered during the parse
        /// </summary>
        public override void HandleSmdrRecord(int mediaId, SmdrRecord record)
        {
            //Check for a new date first
            if (record.IsParsedSuccessfully)
            {
                // Records carrying the MinValue date are skipped so they do not reset the running
                // date. Because this update runs before the timestamp test, a timestamp record
                // that parsed with a date of its own is compared against that same date.
                if (record.RecordTime.Date != DateTime.MinValue.Date)
                {
                    currentDate = record.RecordTime.Date;
                }
            }

            if (record.IsTimeStamp)
            {
                if (TimeStampValid(record))
                {
                    if (!timeStampRecords.ContainsKey(mediaId))
                    {
                        timeStampRecords.Add(mediaId, new List<SmdrRecord>
                            {
                                record
                            });
                    }
                    else
                    {
                        timeStampRecords[mediaId].Add(record);
                    }
                }
                else
                {
                    if (!timeStampRecordError.ContainsKey(mediaId))
                    {
                        timeStampRecordError.Add(mediaId, new List<SmdrRecord>
                            {
                                record
                            });
                    }
                    else
                    {
                        timeStampRecordError[mediaId].Add(record);
                    }
                }
            }
        }

        private bool TimeStampValid(Record record)
        {
            var timeStampString = record.RawRecord.Trim();
            // Each culture name is resolved and tried in list order. The first culture whose month
            // and day abbreviations fit decides the result, so later cultures are consulted only
            // when earlier ones fail to parse.
            foreach (var culture in supportedCultureInfo.Select(cultureInfo => CultureInfo.GetCultureInfo(cultureInfo)))
            {
                DateTime timeStamp;
                // The match must be exact, including the four spaces before the day-of-week
                // abbreviation and the two fractional-second digits.
                if (DateTime.TryParseExact(timeStampString, "yyyy-MMM-dd HH:mm:ss.ff    ddd", culture, DateTimeStyles.None, out timeStamp))
                {
                    // Only the date part is compared, so a timestamp at any time of day on
                    // currentDate's day counts as valid.
                    return timeStamp.Date == currentDate.Date;
                }
            }
            // A string that no culture can parse is treated as valid, so it ends up in the warning
            // set rather than the error set.
            return true;
        }

        /// <summary>
        /// Called after all the data has been received
        /// </summary>
        public override void Finish()
        {
            // Warnings are reported before errors; each reporter emits nothing when its dictionary
            // is empty.
            ReportTimeStampWarnings();
            ReportTimeStampErrors();

            base.Finish();
        }

        /// <summary>
        /// Write warnings
        /// </summary>
        private void ReportTimeStampWarnings()
        {
            if (timeStampRecords.Count > 0)
            {
                // The summary counts media servers, not records: two servers with five timestamps
                // each produce "2 media servers have timestamps".
                var report = new ValidationResult(ValidationResultType.Warning, Name,
                                                  timeStampRecords.Count + " media servers have timestamps", Name);

                foreach (var mediaServer in timeStampRecords)
                {
                    var summary = new StringBuilder();
                    summary.AppendFormat("Media server {0} has {1} timestamps, which probably means its clock was changed", mediaServer.Key,
                                         mediaServer.Value.Count);

                    var warning = new ValidationResult.AdditionalDetail(summary.ToString());

                    foreach (var smdrRecord in mediaServer.Value)
                    {
                        warning.AssociatedRecords.Add(smdrRecord);
                    }

                    report.AdditionalDetails.Add(warning);
                }

                Report(report);
            }
        }

        /// <summary>
        /// Write errors
        /// </summary>
        private void ReportTimeStampErrors()
        {
            if (timeStampRecordError.Count > 0)
            {
                // As with the warnings, the leading number is the count of media ids with at least
                // one mismatching timestamp.
                var report = new ValidationResult(ValidationResultType.Error, Name,
                                                  timeStampRecordError.Count + " media servers have timestamps set to a different day", Name);

                foreach (var mediaServer in timeStampRecordError)
                {
                    var summary = new StringBuilder();
                    summary.AppendFormat("Media server {0} has {1} timestamps set to a different day", mediaServer.Key,
                                         mediaServer.Value.Count);

                    var warning = new ValidationResult.AdditionalDetail(summary.ToString());

                    foreach (var smdrRecord in mediaServer.Value)
                    {
                        warning.AssociatedRecords.Add(smdrRecord);
                    }

                    report.AdditionalDetails.Add(warning);
                }

                Report(report);
            }
        }

        public SmdrTimeStampValidator()
        {
            timeStampRecords = new Dictionary<int, List<SmdrRecord>>();
            timeStampRecordError = new Dictionary<int, List<SmdrRecord>>();
            currentDate = DateTime.MinValue.Date;
            // Culture names used by TimeStampValid, tried in this order.
            supportedCultureInfo = new List<string> {"en-US", "fr-FR", "es-ES", "it-IT", "nl-NL", "pt-BR", "zh-CN"};
        }
    }
}
