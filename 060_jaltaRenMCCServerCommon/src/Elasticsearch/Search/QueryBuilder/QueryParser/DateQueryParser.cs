/*
 * Turns a client's date search terms into Elasticsearch query-string date ranges written in UTC.
 * ConvertClientToServerTimeZone first stores the client culture and the time zone or minute offset
 * in instance fields. Every later parse and UTC conversion reads those fields, so the private
 * methods rely on that call having run first. Terms holding an and/or token are split in two and
 * each side is handled alone. Each side loses its comparison symbol, then ProcessSingleDate
 * matches it against month, year, month-day, bare-day and free-form shapes and asks
 * GetUtcDateTimeString for the start and end of the span. Text that fails to parse but holds ? or
 * * goes to ProcessWildCardDateQuery, which expands the unknown digit into OR-ed day or month
 * ranges.
 */
namespace jaltaRen.MCC.Server.Common.Elasticsearch.Search.QueryBuilder.QueryParser {
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Text;
    using Framework.Common.Collections;
    using Framework.Common.Logging;
    using Framework.Common.Utils;

    internal class DateQueryParser {
        CultureInfo mClientCulture;
        String mTimeZoneId;
        /// <summary>
        /// Minutes to add to a client local time to reach UTC. It is set only when DateDetails has
        /// a third part, and when it has a value it wins over mTimeZoneInfo. For a UTC+02:00
        /// client, -120 gives -2 hours, the same as the negated offset read from mTimeZoneInfo.
        /// </summary>
        TimeSpan? mTimeZoneOffset;
        TimeZoneInfo mTimeZoneInfo;

        /// <summary>
        /// Returns the query text for the given tokens. If anything throws, it logs the exception
        /// and returns the tokens joined by spaces. The caller's array may be changed in place,
        /// because the symbol filter writes the stripped token back into it.
        /// </summary>
        public String ConvertClientToServerTimeZone(IElasticsearchQueryBuilder searchQueryBuilder, String[] values) {
            // Joined before any token loses its symbol, so the fallback keeps the input as typed.
            var result = String.Join(" ", values);
            try {
                // Without DateDetails, the server's own culture and local zone stand in for the
                // client's.
                if (CollectionUtil.IsNullOrEmpty(searchQueryBuilder.DateDetails)) {
                    mClientCulture = CultureInfo.CurrentCulture;
                    mTimeZoneId = TimeZoneInfo.Local.Id;
                    mTimeZoneInfo = TimeZoneInfo.Local;
                }
                else {
                    // DateDetails reads as culture|zone id or culture|zone id|minutes. A single
                    // part makes the read of index 1 throw, and so does an unknown culture name;
                    // the catch then returns the plain joined input.
                    var details = searchQueryBuilder.DateDetails.Split('|');
                    mClientCulture = new CultureInfo(details[0]);
                    mTimeZoneId = details[1];

                    if (details.Length == 2 && !CollectionUtil.IsNullOrEmpty(mTimeZoneId)) {
                        // Zone ids are compared case-insensitively, and an unknown id falls back
                        // to the server's local zone instead of failing.
                        mTimeZoneInfo = TimeZoneInfo.GetSystemTimeZones().FirstOrDefault(t => t.Id.ToLower() == mTimeZoneId.ToLower()) ?? TimeZoneInfo.Local;
                    }
                    else if (details.Length == 3) {
                        // The third part must be a whole number of minutes; any other text throws
                        // into the catch.
                        mTimeZoneOffset = new TimeSpan(0, Convert.ToInt32(details[2]), 0);
                    }
                }

                // This is a substring test in any case, so a token only has to contain the letters
                // or/and somewhere to take the two-sided path.
                if ((values.Any(x => x.ToLower().Contains("or"))) || (values.Any(x => x.ToLower().Contains("and")))) {
                    return ProcessMultipleDateSearch(values);
                }

                // Strips one comparison symbol from the tokens and passes it on separately, so the
                // date text parses without it.
                var filteredSymbol = FilterGreaterAndLessThanSymbols(ref values);
                return ProcessSingleDate(values, filteredSymbol);
            }
            catch (Exception ex) {
                Logger.Log(this, ex);
            }

            return result;
        }

        /// <summary>
        /// Splits at the first operator token only; every token after it, including any later
        /// operator, forms the right side. Each side keeps its own symbol, so &gt;=2020-01-01 and
        /// &lt;2020-02-01 gives one bound per side.
        /// </summary>
        String ProcessMultipleDateSearch(String[] values) {
            var indexOfOperator = Array.FindIndex(values, x => x.ToLower().Contains("or") || x.ToLower().Contains("and"));
            var tokensBeforeOperator = ArrayExtensions.Take(values, indexOfOperator);
            var tokensAfterOperator = ArrayExtensions.Skip(values, indexOfOperator + 1);

            var firstSymbolValue = FilterGreaterAndLessThanSymbols(ref tokensBeforeOperator);
            var secondSymbolValue = FilterGreaterAndLessThanSymbols(ref tokensAfterOperator);

            // The operator token is copied back exactly as typed, between the two converted sides.
            return String.Format("({0} {1} {2})", ProcessSingleDate(tokensBeforeOperator, firstSymbolValue), values[indexOfOperator], ProcessSingleDate(tokensAfterOperator, secondSymbolValue));
        }

        /// <summary>
        /// Tries fixed shapes in order and the first match wins; it then builds a from and a to
        /// value, each turned into UTC text by GetUtcDateTimeString. Any ':' in the tokens marks
        /// the input as carrying a time.
        /// </summary>
        String ProcessSingleDate(String[] values, String filteredSymbol) {
            var isTimeProvided = values.Any(x => x.Contains(":"));
            var valuesString = String.Join(" ", values);

            DateTime monthOnly;
            DateTime yearMonthOnly;
            DateTime yearOnly;
            DateTime monthDay;
            DateTime partialMonthAndDay;
            String fromDate;
            String toDate;

            // A bare English month name, read through the invariant culture, covers that month of
            // the current year, which exact parsing fills in. For March, from is March 1 and to is
            // March 31; with no symbol, GetUtcDateTimeString pushes to on to April 1.
            if (DateTime.TryParseExact(valuesString, "MMMM", CultureInfo.InvariantCulture, DateTimeStyles.None, out monthOnly) ||
                DateTime.TryParseExact(valuesString, "MMM", CultureInfo.InvariantCulture, DateTimeStyles.None, out monthOnly)) {
                fromDate = GetUtcDateTimeString(new[]{ monthOnly.ToString(mClientCulture) }, filteredSymbol, false, isTimeProvided);
                toDate = GetUtcDateTimeString(new[] { monthOnly.AddMonths(1).Subtract(TimeSpan.FromDays(1)).ToString(mClientCulture) }, filteredSymbol, true, isTimeProvided);
            }
            else if (DateTime.TryParseExact(valuesString, "yyyy/MM", CultureInfo.InvariantCulture, DateTimeStyles.None, out yearMonthOnly) ||
                DateTime.TryParseExact(valuesString, "yyyy/M", CultureInfo.InvariantCulture, DateTimeStyles.None, out yearMonthOnly) ||
                DateTime.TryParseExact(valuesString, "yyyy/MM/", CultureInfo.InvariantCulture, DateTimeStyles.None, out yearMonthOnly) ||
                DateTime.TryParseExact(valuesString, "yyyy/M/", CultureInfo.InvariantCulture, DateTimeStyles.None, out yearMonthOnly) ||
                DateTime.TryParseExact(valuesString, "yyyy MM", CultureInfo.InvariantCulture, DateTimeStyles.None, out yearMonthOnly) ||
                DateTime.TryParseExact(valuesString, "yyyy M", CultureInfo.InvariantCulture, DateTimeStyles.None, out yearMonthOnly)) {
                // Year and month, split by a slash or a space, with an optional trailing slash.
                // For 2020/3, from is 2020-03-01 and to is 2020-03-31, which is pushed on to
                // 2020-04-01.
                fromDate = GetUtcDateTimeString(new[] { yearMonthOnly.ToString(mClientCulture) }, filteredSymbol, false, isTimeProvided);
                toDate = GetUtcDateTimeString(new[] { yearMonthOnly.AddMonths(1).Subtract(TimeSpan.FromDays(1)).ToString(mClientCulture) }, filteredSymbol, true, isTimeProvided);
            }
            else if (DateTime.TryParseExact(valuesString, "yyyy", CultureInfo.InvariantCulture, DateTimeStyles.None, out yearOnly) ||
                    DateTime.TryParseExact(valuesString, "yyyy/", CultureInfo.InvariantCulture, DateTimeStyles.None, out yearOnly)) {
                // A year alone runs from January 1 to December 31, and the end is pushed a day on
                // to January 1 of the next year.
                fromDate = GetUtcDateTimeString(new[] { yearOnly.ToString(mClientCulture) }, filteredSymbol, false, isTimeProvided);
                toDate = GetUtcDateTimeString(new[] { yearOnly.AddYears(1).Subtract(TimeSpan.FromDays(1)).ToString(mClientCulture) }, filteredSymbol, true, isTimeProvided);
            }
            else if (DateTime.TryParseExact(valuesString, "MMMM dd", mClientCulture, DateTimeStyles.None, out monthDay) ||
                DateTime.TryParseExact(valuesString, "MMMM d", mClientCulture, DateTimeStyles.None, out monthDay) ||
                DateTime.TryParseExact(valuesString, "MMM dd", mClientCulture, DateTimeStyles.None, out monthDay) ||
                DateTime.TryParseExact(valuesString, "MMM d", mClientCulture, DateTimeStyles.None, out monthDay) ||
                DateTime.TryParseExact(valuesString, "dd MMMM", mClientCulture, DateTimeStyles.None, out monthDay) ||
                DateTime.TryParseExact(valuesString, "d MMMM", mClientCulture, DateTimeStyles.None, out monthDay) ||
                DateTime.TryParseExact(valuesString, "dd MMM", mClientCulture, DateTimeStyles.None, out monthDay) ||
                DateTime.TryParseExact(valuesString, "d MMM", mClientCulture, DateTimeStyles.None, out monthDay)) {
                // Month and day in either order, parsed with the client culture's month names in
                // the current year, cover that single day; to gets its 24-hour push later.
                fromDate = GetUtcDateTimeString(new[] { monthDay.ToString(mClientCulture) }, filteredSymbol, isTimeProvided: isTimeProvided);
                toDate = GetUtcDateTimeString(new[] { monthDay.ToString(mClientCulture) }, filteredSymbol, isToDate: true, isTimeProvided: isTimeProvided);
            }
            else if ((valuesString.Length == 1 || valuesString.Length == 2) && DateTime.TryParseExact(String.Concat(valuesString.Length == 1 ? "0" + valuesString : valuesString, "/", mClientCulture.DateTimeFormat.GetMonthName(DateTime.Today.Month), "/", DateTime.Today.Year.ToString()), "dd'/'MMMM'/'yyyy", mClientCulture, DateTimeStyles.None, out partialMonthAndDay)) {
                fromDate = GetUtcDateTimeString(new[] { partialMonthAndDay.ToString(mClientCulture) }, filteredSymbol, isTimeProvided: isTimeProvided);
                toDate = GetUtcDateTimeString(new[] { partialMonthAndDay.ToString(mClientCulture) }, filteredSymbol, true, isTimeProvided);
            }
            else {
                // Anything else is passed on as typed, to the culture parser and to the word and
                // wildcard handling behind GetUtcDateTimeString.
                fromDate = GetUtcDateTimeString(values, filteredSymbol, isTimeProvided: isTimeProvided);
                toDate = GetUtcDateTimeString(values, filteredSymbol, true, isTimeProvided);
            }

            // A from with no to is the wildcard case: its from text is already a complete query
            // and only needs parentheses.
            if (!String.IsNullOrEmpty(fromDate) && String.IsNullOrEmpty(toDate)) {
                return String.Format("({0})", fromDate);
            }

            if (!String.IsNullOrEmpty(fromDate) && !String.IsNullOrEmpty(toDate)) {
                // Without a symbol the result is a half-open range, with from included and to
                // excluded.
                if (CollectionUtil.IsNullOrEmpty(filteredSymbol)) {
                    return String.Format("(>={0} AND <{1})", fromDate, toDate);
                }

                // With a symbol only from is used. For a date without a time, <= has already had
                // from moved to 23:59:59 of that day, while < and >= point at its midnight.
                if (!filteredSymbol.Equals(">")) {
                    return filteredSymbol + fromDate;
                }

                // > becomes >= because from was already moved past the given day or second. For
                // example, >2020-03-05 ends as >= the start of March 6, converted to UTC.
                return filteredSymbol + "=" + fromDate;
            }

            return String.Empty;
        }

        /// <summary>
        /// Parses the joined tokens and shifts the result so the symbol or range end lands on the
        /// right instant, then returns it as UTC text. It returns an empty string when the text
        /// neither parses nor holds a wildcard.
        /// </summary>
        String GetUtcDateTimeString(String[] values, String filteredSymbol, Boolean isToDate = false, Boolean isTimeProvided = false) {
            String resultantDateTime;

            var convertedDateTime = GetConvertedDateTime(String.Join(" ", values));

            // MinValue is how GetConvertedDateTime reports that nothing parsed.
            if (convertedDateTime == DateTime.MinValue) {
                var dateString = String.Join(" ", values);

                if (dateString.Contains("?") || dateString.Contains("*")) {
                    // A wildcard query already covers its whole span, so only the from call builds
                    // it and the to call returns empty.
                    return isToDate ? String.Empty : ProcessWildCardDateQuery(dateString);
                }

                return String.Empty;
            }

            // With a time given, range ends and > move by one second instead of one day. For
            // example, 10:15:00 with no symbol covers 10:15:00 up to 10:15:01.
            if (isTimeProvided) {
                if (CollectionUtil.IsNullOrEmpty(filteredSymbol)) {
                    if (isToDate) {
                        convertedDateTime = convertedDateTime.AddSeconds(1);
                    }
                }
                else if (filteredSymbol.Equals(">")) {
                    convertedDateTime = convertedDateTime.AddSeconds(1);
                }
            }
            else {
                // True for a month name followed by a four-digit year, as in March 2020, which the
                // culture parser reads as the first of that month.
                var dayNotProvided = DayNotProvided(values);

                if (CollectionUtil.IsNullOrEmpty(filteredSymbol)) {
                    // A month-and-year input ends one month later and any other date one day
                    // later: March 2020 runs to April 1, and 2020-03-05 runs to March 6.
                    if (dayNotProvided && isToDate) {
                        convertedDateTime = convertedDateTime.AddMonths(1);
                    }
                    else if (isToDate) {
                        convertedDateTime = convertedDateTime.AddHours(24);
                    }
                }
                else {
                    // < and >= need no shift, since both already mean the start of the given day.
                    switch (filteredSymbol) {
                        case ">":
                            if (dayNotProvided && isToDate) {
                                convertedDateTime = convertedDateTime.AddMonths(1);
                            }
                            else {
                                // > on a date means after that whole day, so from moves to the
                                // next midnight.
                                convertedDateTime = convertedDateTime.AddHours(24);
                            }

                            break;
                        case "<=":
                            // <= means up to the end of that day, so 2020-03-05 becomes 2020-03-05
                            // 23:59:59.
                            convertedDateTime = convertedDateTime.AddHours(24).Subtract(TimeSpan.FromSeconds(1));
                            break;
                    }
                }
            }

            resultantDateTime = ConvertToUtcTimeString(convertedDateTime);

            return resultantDateTime;
        }

        /// <summary>
        /// Tries the client culture's parser first, then the words today and yesterday, then a
        /// weekday name. It returns DateTime.MinValue when none of them applies.
        /// </summary>
        DateTime GetConvertedDateTime(String dateString) {
            DateTime result;

            if (DateTime.TryParse(dateString, mClientCulture, DateTimeStyles.None, out result)) {
                return result;
            }

            // Uses the same sign as mTimeZoneOffset: added to local time it gives UTC, so
            // subtracting it from UtcNow gives the client's local now.
            var timeZoneOffset = mTimeZoneOffset.HasValue ? mTimeZoneOffset.Value : -mTimeZoneInfo.GetUtcOffset(DateTime.Now);
            var textualDateString = dateString.ToLower();

            switch (textualDateString) {
                case "today": {
                    // This is the client's calendar date, not the server's. Its kind is set to
                    // Unspecified so that ConvertToUtcTimeString applies the client offset to it,
                    // instead of taking it as UTC already.
                    return DateTime.SpecifyKind(DateTime.UtcNow.Add(-timeZoneOffset).Date, DateTimeKind.Unspecified);
                }
                case "yesterday": {
                    return DateTime.SpecifyKind(DateTime.UtcNow.Add(-timeZoneOffset).AddDays(-1).Date, DateTimeKind.Unspecified);
                }
            }

            DayOfWeek dayOfWeek;
            // Weekday names match case-insensitively.
            if (!Enum.TryParse(dateString, true, out dayOfWeek)) {
                return DateTime.MinValue;
            }

            // Finds the named day in the current Sunday-first week of the server's date. On a
            // Wednesday, Monday gives two days back and Friday two days ahead.
            var dateTime = DateTime.Today;
            dateTime = dateTime.AddDays(-(Int32)DateTime.Today.DayOfWeek);
            dateTime = dateTime.AddDays((Int32)dayOfWeek);

            // The date is written out and read back in the client culture; a failed read returns
            // MinValue.
            if (DateTime.TryParse(dateTime.ToString(mClientCulture), mClientCulture, DateTimeStyles.None, out result)) {
                return result;
            }

            return DateTime.MinValue;
        }

        /// <summary>
        /// Output looks like yyyy-MM-ddTHH\:mm\:ss, with a backslash before each colon, since a
        /// colon is special in query-string syntax. For a UTC+02:00 client, 2020-03-05 00:00
        /// becomes 2020-03-04T22\:00\:00.
        /// </summary>
        String ConvertToUtcTimeString(DateTime dateTime) {
            // A value already marked UTC is formatted without any shift.
            if (dateTime.Kind == DateTimeKind.Utc) {
                return dateTime.ToString("yyyy-MM-dd\'T\'HH\\\\:mm\\\\:ss");
            }

            // The zone's offset is taken at the given instant, so daylight saving follows the
            // searched date, not today. A minute offset from DateDetails applies alike to every
            // date.
            var timeZoneOffset = mTimeZoneOffset.HasValue ? mTimeZoneOffset.Value : -mTimeZoneInfo.GetUtcOffset(dateTime);
            var convertedDateTime = dateTime.Add(timeZoneOffset);

            convertedDateTime = DateTime.SpecifyKind(convertedDateTime, DateTimeKind.Utc);
            return convertedDateTime.ToString("yyyy-MM-dd\'T\'HH\\\\:mm\\\\:ss");
        }

        /// <summary>
        /// Finds the first token holding a comparison symbol and removes every copy of that symbol
        /// from it, in the caller's array. It returns the symbol, or an empty string when no token
        /// has one.
        /// </summary>
        static String FilterGreaterAndLessThanSymbols(ref String[] values) {
            var filteredSymbol = "";

            var indexOfFirst = Array.FindIndex(values, x => x.Contains(">=") || x.Contains("<=") || x.Contains(">") || x.Contains("<"));

            if (indexOfFirst < 0) {
                return filteredSymbol;
            }

            var tokenHavingSymbol = values[indexOfFirst];

            // Two-character symbols are tested before their one-character prefixes; testing <
            // first would leave = behind in <=5.
            if (tokenHavingSymbol.Contains("<=")) {
                values[indexOfFirst] = tokenHavingSymbol.Replace("<=", "");
                filteredSymbol = "<=";
            }
            else if (tokenHavingSymbol.Contains("<")) {
                values[indexOfFirst] = tokenHavingSymbol.Replace("<", "");
                filteredSymbol = "<";
            }
            else if (tokenHavingSymbol.Contains(">=")) {
                values[indexOfFirst] = tokenHavingSymbol.Replace(">=", "");
                filteredSymbol = ">=";
            }
            else if (tokenHavingSymbol.Contains(">")) {
                values[indexOfFirst] = tokenHavingSymbol.Replace(">", "");
                filteredSymbol = ">";
            }

            return filteredSymbol;
        }

        /// <summary>
        /// Expands a date with one unknown day or month digit, or a wholly unknown day or month,
        /// into ranges. Every * becomes ?, so each marks one unknown position. The format lists
        /// hold ? as a literal, letting TryParseExact read the known digits around it.
        /// </summary>
        String ProcessWildCardDateQuery(String dateString) {
            dateString = dateString.Replace('*', '?');

            // Splitting on space, slash and hyphen isolates the day or month token. The position
            // of ? in that token tells which digit is unknown: 0 for the tens digit, 1 for the
            // ones digit.
            var dateStringSpitBySlash = dateString.Split(' ', '/', '-');
            var indexOfWildCard = 0;
            DateTime dateTime;

            // A short date pattern starting with m means month-first input; all other cultures are
            // read day-first.
            if (mClientCulture.DateTimeFormat.ShortDatePattern.ToLower().StartsWith("m")) {
                // Month known, one day digit unknown. For example, Mar 1? 2020 parses as March 1,
                // with ? at index 1 of the day token.
                if (DateTime.TryParseExact(dateString, new[] {
                    "MMM ?d yyyy", "MMM ?d yy", "MMM d? yyyy", "MMM d? yy", "MMM ?d", "MMM d?", 
                    "MMMM ?d yyyy", "MMMM ?d yy", "MMMM d? yyyy", "MMMM d? yy", "MMMM ?d", "MMMM d?", 
                    "MM/?d/yyyy", "MM/?d/yy", "MM-?d-yyyy", "MM-?d-yy", "MM ?d yyyy", "MM ?d yy", "MM/d?/yyyy", "MM/d?/yy", "MM-d?-yyyy", "MM-d?-yy", "MM d? yyyy", "MM d? yy",
                    "M/?d/yyyy", "M/?d/yy", "M-?d-yyyy", "M-?d-yy", "M ?d yyyy", "M ?d yy", "M/d?/yyyy", "M/d?/yy", "M-d?-yyyy", "M-d?-yy", "M d? yyyy", "M d? yy",
                    "MM/?d", "MM-?d", "MM ?d", "MM/d?", "MM-d?", "MM d?",
                    "M/?d", "M-?d", "M ?d", "M/d?",  "M-d?", "M d?"
                }, mClientCulture, DateTimeStyles.AdjustToUniversal, out dateTime)) {
                    indexOfWildCard = dateStringSpitBySlash[1].IndexOf('?');
                    return GetWildCardQueryRange(dateTime, indexOfWildCard);
                }

                // Month known and the whole day unknown: the span is the full month.
                if (DateTime.TryParseExact(dateString, new[] { 
                    "MMM ? yyyy", "MMM ? yy", "MMM ?", "MMMM ? yyyy", "MMMM ? yy", "MMMM ?",
                    "MM/?/yyyy", "MM/?/yy", "MM-?-yyyy", "MM-?-yy", "MM ? yyyy", "MM ? yy",
                    "M/?/yyyy", "M/?/yy", "M-?-yyyy", "M-?-yy", "M ? yyyy", "M ? yy",
                    "MM/?", "MM-?", "MM ?", "M/?", "M-?", "M ?"
                }, mClientCulture, DateTimeStyles.AdjustToUniversal, out dateTime)) {
                    return GetMonthRangeQuery(dateTime);
                }

                // Day known and one month digit unknown; the month is the first token here.
                if (DateTime.TryParseExact(dateString, new[] {  
                    "?M/dd/yyyy", "?M/dd/yy", "?M-dd-yyyy", "?M-dd-yy", "?M dd yyyy", "?M dd yy", "M?/dd/yyyy", "M?/dd/yy", "M?-dd-yyyy", "M?-dd-yy", "M? dd yyyy", "M? dd yy",
                    "?M/d/yyyy", "?M/d/yy", "?M-d-yyyy", "?M-d-yy", "?M d yyyy", "?M d yy", "M?/d/yyyy", "M?/d/yy", "M?-d-yyyy", "M?-d-yy", "M? d yyyy", "M? d yy",
                    "?M/dd", "?M-dd", "?M dd", "M?/dd", "M?-dd", "M? dd", "?M/d", "?M-d", "?M d", "M?/d", "M?-d", "M? d"
                }, mClientCulture, DateTimeStyles.AdjustToUniversal, out dateTime)) {
                    indexOfWildCard = dateStringSpitBySlash[0].IndexOf('?');
                    return GetMonthWildCardQueryRange(dateTime, indexOfWildCard);
                }

                // Whole month unknown and day known: that day in each of twelve months. With no
                // month in the text, parsing fills in January.
                if (DateTime.TryParseExact(dateString, new[] {
                    "? d yyyy", "? d yy", "?/d/yyyy", "?/d/yy", "?-d-yyyy", "?-d-yy", "? d", "?/d", "?-d", "? dd yyyy", "? dd yy", "?/dd/yyyy", "?/dd/yy", "?-dd-yyyy", "?-dd-yy", "? dd", "?/dd", "?-dd"
                }, mClientCulture, DateTimeStyles.AdjustToUniversal, out dateTime)) {
                    return GetAnyMonthQuery(dateTime);
                }
            }
            else {
                // Day-first input, so the day token and its ? index come from token 0.
                if (DateTime.TryParseExact(dateString, new[] {
                    "?d MMMM yyyy", "?d MMMM yy", "d? MMMM yyyy", "d? MMMM yy", "?d MMMM", "d? MMMM",
                    "?d MMM yyyy",  "?d MMM yy",  "d? MMM yyyy",  "d? MMM yy",  "?d MMM",  "d? MMM",
                    "?d/MM/yyyy", "?d/MM/yy", "?d-MM-yyyy", "?d-MM-yy", "?d MM yyyy", "?d MM yy", "?d/M/yyyy", "?d/M/yy", "?d-M-yyyy", "?d-M-yy", "?d M yyyy", "?d M yy",
                    "d?/MM/yyyy", "d?/MM/yy", "d?-MM-yyyy", "d?-MM-yy", "d? MM yyyy", "d? MM yy", "d?/M/yyyy", "d?/M/yy", "d?-M-yyyy", "d?-M-yy", "d? M yyyy", "d? M yy",
                    "?d/MM", "?d-MM", "?d MM",  "?d/M", "?d-M", "?d M",  "d?/MM", "d?-MM", "d? MM",  "d?/M", "d?-M", "d? M"
                }, mClientCulture, DateTimeStyles.AdjustToUniversal, out dateTime)) {
                    indexOfWildCard = dateStringSpitBySlash[0].IndexOf('?');
                    return GetWildCardQueryRange(dateTime, indexOfWildCard);
                }

                // One month digit unknown, found in the second token.
                if (DateTime.TryParseExact(dateString, new[] {
                    "d/?M/yyyy", "d/?M/yy", "d-?M-yyyy", "d-?M-yy", "d ?M yyyy", "d ?M yy", "dd/?M/yyyy", "dd/?M/yy", "dd-?M-yyyy", "dd-?M-yy", "dd ?M yyyy", "dd ?M yy",
                    "d/?M", "d-?M", "d ?M", "dd/?M", "dd-?M", "dd ?M",  "d/M?/yyyy", "d/M?/yy", "d-M?-yyyy", "d-M?-yy", "d M? yyyy", "d M? yy", "dd/M?/yyyy", "dd/M?/yy", "dd-M?-yyyy", "dd-M?-yy", "dd M? yyyy", "dd M? yy",
                    "d/M?", "d-M?", "d M?", "dd/M?", "dd-M?", "dd M?"
                }, mClientCulture, DateTimeStyles.AdjustToUniversal, out dateTime)) {
                    indexOfWildCard = dateStringSpitBySlash[1].IndexOf('?');
                    return GetMonthWildCardQueryRange(dateTime, indexOfWildCard);
                }

                // Whole day unknown: the full month.
                if (DateTime.TryParseExact(dateString, new[] {
                    "? MMMM yyyy", "? MMMM yy", "? MMMM", "? MMM yyyy", "? MMM yy", "? MMM",
                    "?/MM/yyyy", "?/MM/yy", "?-MM-yyyy", "?-MM-yy", "? MM yyyy", "? MM yy",
                    "?/MM", "?-MM", "? MM", "?/M/yyyy", "?/M/yy", "?-M-yyyy", "?-M-yy", "? M yyyy", "? M yy",
                    "?/M", "?-M", "? M"
                }, mClientCulture, DateTimeStyles.AdjustToUniversal, out dateTime)) {
                    return GetMonthRangeQuery(dateTime);
                }

                // Whole month unknown: the given day in every month.
                if (DateTime.TryParseExact(dateString, new[] {
                    "d ? yyyy", "d ? yy", "d/?/yyyy", "d/?/yy", "d-?-yyyy", "d-?-yy", "d ?", "d/?", "d-?", 
                    "dd ? yyyy", "dd ? yy", "dd/?/yyyy", "dd/?/yy", "dd-?-yyyy", "dd-?-yy", "dd ?", "dd/?", "dd-?"
                }, mClientCulture, DateTimeStyles.AdjustToUniversal, out dateTime)) {
                    return GetAnyMonthQuery(dateTime);
                }
            }

            // Shapes outside these lists give an empty string, and ProcessSingleDate then returns
            // an empty query.
            return String.Empty;
        }

        /// <summary>
        /// Adds 0 to 11 months to the January date, so ?/15/2020 gives the fifteenth of each month
        /// of 2020, each as a one-day range, all OR-ed together. AddMonths moves day 31 to the last
        /// day of shorter months.
        /// </summary>
        static String GetAnyMonthQuery(DateTime dateTime) {
            var query = new StringBuilder();

            for (var count = 0; count < 12; count++) {
                var startOFDay = dateTime.AddMonths(count).ToUniversalTime();
                var endOFDay = startOFDay.AddDays(1);

                query.AppendFormat("(>={0} AND <{1}) OR ", startOFDay.ToString("yyyy-MM-dd\'T\'HH\\\\:mm\\\\:ss"), endOFDay.ToString("yyyy-MM-dd\'T\'HH\\\\:mm\\\\:ss"));
            }

            // The 4 is the length of the " OR " written after every range, so the trailing one is
            // removed.
            StringUtil.RemoveLast(query, 4);

            return query.ToString();
        }

        /// <summary>
        /// Covers the parsed month from its first day up to, but not including, the first day of
        /// the next month. No parentheses are added here, because ProcessSingleDate adds them.
        /// </summary>
        static String GetMonthRangeQuery(DateTime dateTime) {
            var query = new StringBuilder();
            var startOfMonth = dateTime.ToUniversalTime();
            var endOfMonth = startOfMonth.AddMonths(1);

            query.AppendFormat(">={0}", startOfMonth.ToString("yyyy-MM-dd\'T\'HH\\\\:mm\\\\:ss"));
            query.AppendFormat(" AND <{0}", endOfMonth.ToString("yyyy-MM-dd\'T\'HH\\\\:mm\\\\:ss"));

            return query.ToString();
        }

        /// <summary>
        /// Unknown tens digit: one-day ranges stepping by ten, so ?5 in March gives days 5, 15 and
        /// 25. Unknown ones digit: one continuous range, so 1? gives days 10 through 19.
        /// </summary>
        static String GetWildCardQueryRange(DateTime dateTime, Int32 indexOfWildCard) {
            var query = new StringBuilder();

            if (indexOfWildCard == 0) {
                var maxToDay = GetMaxToDayWildCardAtTens(dateTime.Day, dateTime.Month, dateTime.Year);
                var minFromDay = GetMinFromDayWildCardAtTens(dateTime.Day);

                for (var day = minFromDay; day <= maxToDay; day += 10) {
                    var currentDay = new DateTime(dateTime.Year, dateTime.Month, day);
                    var utcStartODay = currentDay.ToUniversalTime();
                    var utcEndOfDay = utcStartODay.AddDays(1);

                    query.AppendFormat("(>={0} AND <{1}) OR ", utcStartODay.ToString("yyyy-MM-dd\'T\'HH\\\\:mm\\\\:ss"), utcEndOfDay.ToString("yyyy-MM-dd\'T\'HH\\\\:mm\\\\:ss"));
                }

                StringUtil.RemoveLast(query, 4);

                return query.ToString();
            }

            // The known tens digit parsed as the day, and the two helpers turn it into the first
            // and last day of that decade, bounded by the month's length.
            var maximumDay = GetMaxToDayWildCardAtOnes(dateTime.Day, dateTime.Month, dateTime.Year);
            var minimumDay = GetMinFromDayWildCardAtOnes(dateTime.Day, dateTime.Month, dateTime.Year);
            var startDateTime = new DateTime(dateTime.Year, dateTime.Month, minimumDay);
            var startOfDay = startDateTime.ToUniversalTime();
            var endDateTime = new DateTime(dateTime.Year, dateTime.Month, maximumDay);
            // Adding a day makes the end exclusive while still covering the whole last day.
            var endOfDay = endDateTime.ToUniversalTime().AddDays(1);

            query.AppendFormat(">={0}", startOfDay.ToString("yyyy-MM-dd\'T\'HH\\\\:mm\\\\:ss"));
            query.AppendFormat(" AND <{0}", endOfDay.ToString("yyyy-MM-dd\'T\'HH\\\\:mm\\\\:ss"));

            return query.ToString();
        }

        /// <summary>
        /// Gives the last day reachable by stepping ten from startDay. For example, 1 reaches 31
        /// only in a 31-day month and otherwise 21, while 2 reaches 22.
        /// </summary>
        static Int32 GetMaxToDayWildCardAtTens(Int32 startDay, Int32 month, Int32 year) {
            if (startDay == 0) {
                return DateTime.DaysInMonth(year, month) < 30 ? 20 : 30;
            }

            if (startDay == 1) {
                return DateTime.DaysInMonth(year, month) == 31 ? 31 : 21;
            }

            if (startDay == 2) {
                return 22;
            }

            // For a ones digit of 3 to 9, the days run startDay, +10, +20, up to the month's last
            // day. For example, 7 gives 7, 17 and 27.
            return Math.Min(20 + startDay, DateTime.DaysInMonth(year, month));
        }

        /// <summary>
        /// Gives the last day of the decade named by the tens digit. For example, 1 gives 19, 2
        /// gives 28 or 29 by month length, and 3 gives the month's last day in 30- and 31-day
        /// months.
        /// </summary>
        static Int32 GetMaxToDayWildCardAtOnes(Int32 startDay, Int32 month, Int32 year) {
            if (startDay == 0) {
                return 9;
            }

            if (startDay == 1) {
                return 19;
            }

            var daysInCurrentMonth = DateTime.DaysInMonth(year, month);

            if (startDay == 2) {
                return daysInCurrentMonth < 29 ? 28 : 29;
            }

            if (startDay == 3) {
                return (daysInCurrentMonth == 28 || daysInCurrentMonth == 29) ? 3 : daysInCurrentMonth;
            }

            return startDay;
        }

        /// <summary>
        /// The given ones digit is itself the first day of the run.
        /// </summary>
        static Int32 GetMinFromDayWildCardAtTens(Int32 startDay) {
            return startDay == 0 ? 10 : startDay;
        }

        /// <summary>
        /// Gives the first day of the decade. For example, 1 gives 10, 2 gives 20, and 3 gives 30
        /// when the month has that day.
        /// </summary>
        static Int32 GetMinFromDayWildCardAtOnes(Int32 startDay, Int32 month, Int32 year) {
            if (startDay == 0) {
                return 1;
            }

            if (startDay == 1 || startDay == 2) {
                return startDay * 10;
            }

            return startDay == 3 && DateTime.DaysInMonth(year, month) >= 30 ? 30 : startDay;
        }

        /// <summary>
        /// True only when the first token is all letters and the second parses as an integer above
        /// 999, as in March 2020. March 5, or a second token that is not a number, gives false.
        /// </summary>
        static Boolean DayNotProvided(String[] values) {
            Boolean dayNotProvided;

            if (values[0].All(Char.IsLetter) && values.Length > 1) {
                try {
                    dayNotProvided = Int32.Parse(values[1]) > 999;
                }
                catch {
                    dayNotProvided = false;
                }
            }
            else {
                return false;
            }

            return dayNotProvided;
        }

        /// <summary>
        /// Unknown tens digit of the month gives months ten apart, so ?2/15/2020 gives February 15
        /// and December 15. Unknown ones digit: 1? gives October through December. Each month
        /// yields a one-day range on the parsed day.
        /// </summary>
        static String GetMonthWildCardQueryRange(DateTime dateTime, Int32 indexOfWildCard) {
            var query = new StringBuilder();

            if (indexOfWildCard == 0) {
                var minimumMonth = GetMinFromMonthWildCardAtTens(dateTime.Month);
                var maximumMonth = GetMaxToMonthWildCardAtTens(dateTime.Month);

                for (var month = minimumMonth; month <= maximumMonth; month += 10) {
                    var startDateTime = new DateTime(dateTime.Year, month, dateTime.Day);
                    var startUTC = startDateTime.ToUniversalTime();
                    var endUTC = startUTC.AddDays(1);

                    query.AppendFormat("(>={0} AND <{1}) OR ", startUTC.ToString("yyyy-MM-dd\'T\'HH\\\\:mm\\\\:ss"),  endUTC.ToString("yyyy-MM-dd\'T\'HH\\\\:mm\\\\:ss"));
                }

                StringUtil.RemoveLast(query, 4);

                return query.ToString();
            }

            var minimumMonth1 = GetMinFromMonthWildCardAtOnes(dateTime.Month);
            var maximumMonth1 = GetMaxToMonthWildCardAtOnes(dateTime.Month);

            for (var month = minimumMonth1; month <= maximumMonth1; month++) {
                var startDateTime = new DateTime(dateTime.Year, month, dateTime.Day);
                var startUTC = startDateTime.ToUniversalTime();
                var endUTC = startUTC.AddDays(1);

                query.AppendFormat("(>={0} AND <{1}) OR ", startUTC.ToString("yyyy-MM-dd\'T\'HH\\\\:mm\\\\:ss"),  endUTC.ToString("yyyy-MM-dd\'T\'HH\\\\:mm\\\\:ss"));
            }

            StringUtil.RemoveLast(query, 4);

            return query.ToString();
        }

        /// <summary>
        /// With the tens digit unknown, 1 pairs with 11 and 2 with 12, while 3 to 9 have no
        /// two-digit partner and stand alone.
        /// </summary>
        static Int32 GetMaxToMonthWildCardAtTens(Int32 startMonth) {
            if (startMonth == 0) {
                return 10;
            }

            if (startMonth == 1) {
                return 11;
            }

            return startMonth == 2 ? 12 : startMonth;
        }

        static Int32 GetMinFromMonthWildCardAtTens(Int32 startMonth) {
            return startMonth == 0 ? 10 : startMonth;
        }

        /// <summary>
        /// With the ones digit unknown, 1 covers months 10 to 12; any other known digit gives only
        /// that month.
        /// </summary>
        static Int32 GetMaxToMonthWildCardAtOnes(Int32 startMonth) {
            if (startMonth == 0) {
                return 9;
            }

            return startMonth == 1 ? 12 : startMonth;
        }

        static Int32 GetMinFromMonthWildCardAtOnes(Int32 startMonth) {
            if (startMonth == 0) {
                return 1;
            }

            return startMonth == 1 ? 10 : startMonth;
        }
    }
}
