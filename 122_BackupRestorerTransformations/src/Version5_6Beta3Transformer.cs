/*
 * Upgrades a restored backup's DataSet in place: it deletes node rows of one type, sets IsRealTime
 * for extensions enabled for Mitai, and fills the holiday table with fixed default holidays for
 * USA, Canada and UK. Transform runs the three steps in that order. Each step touches a different
 * table, so the order does not change the result. Holiday rows are matched by fixed GUID keys, so
 * a rerun adds nothing already present. Each country's block is skipped entirely once that country
 * has at least as many rows as its default list.
 */
using System;
using System.Data;

namespace BackupRestorer.Transformations
{
    internal class Version5_6Beta3Transformer : TransformerBase
    {
        /// <summary>
        /// The holiday methods call DataRowCollection.Contains with a GUID, so this table needs a
        /// single-column primary key that the first value of each added row fills; without a
        /// primary key, Contains throws MissingPrimaryKeyException.
        /// </summary>
        private const string HOLIDAY_TABLE = "tblCCS_Holiday";

        /// <summary>
        /// These are fixed primary keys for the default rows. Because the same values are used on
        /// every run, Rows.Contains can tell whether a default row is already present.
        /// </summary>
        private readonly Guid USANewYears = new Guid("C59FE559-F27C-45c5-8DD5-D406CEA8261D");
        private readonly Guid USAIndependenceDay = new Guid("5FF20753-5126-4028-B284-0BD3B1EE282C");
        private readonly Guid USAColumbusDay = new Guid("0214058A-12EF-4396-9C6F-1290836FF840");
        private readonly Guid USAPresidentsDay = new Guid("F7E54263-FE3B-46C0-AD7D-364F585F779D");
        private readonly Guid USAVeteransDay = new Guid("22950611-C807-4997-90A1-45190A3EB9C9");
        private readonly Guid USAMemorialDay = new Guid("BB929E6B-A8F3-44F9-A340-6CC4A47C17AF");
        private readonly Guid USALaborDay = new Guid("7CC991DC-3C62-4DDF-9778-786F1714FE98");
        private readonly Guid USAThanksgiving = new Guid("23421816-BF82-4B40-A371-A8ADEAE13B14");
        private readonly Guid USAMartinLutherKing = new Guid("4D0E73DA-C1B1-412B-B8D4-B6E7350AEC84");
        private readonly Guid USAChristmas = new Guid("67E22750-BD72-4968-B718-D1812C4A894E");

        private readonly Guid CanadaNewYearsDay = new Guid("8FEC2EE2-3D71-43ca-A8FB-6985D97819AF");
        private readonly Guid CanadaLabourDay = new Guid("2DD3B0E3-4B5C-465C-945B-2C8C7797723B");
        private readonly Guid CanadaDay = new Guid("DFC7ACC3-0999-42B1-8534-3313959E6B32");
        private readonly Guid CanadaThanksgiving = new Guid("FE6147DC-4C56-44F4-9404-71CA0F60081A");
        private readonly Guid CanadaCivicHoliday = new Guid("C1B668B1-9818-494D-AC57-C44084C58E5C");
        private readonly Guid CanadaRemembranceDay = new Guid("D766F77B-6E76-47E9-B68C-D2A2C6A839E3");
        private readonly Guid CanadaChristmas = new Guid("9402C0BC-95D8-48b5-812F-4DE6558FC036");
        private readonly Guid CanadaBoxingDay = new Guid("AFEB8877-2495-4b77-BA8F-B196C7092885");
        private readonly Guid CanadaGoodFriday = new Guid("F665CD15-EA7E-4A4D-B57B-E2074A99F961");
        private readonly Guid CanadaEasterMonday = new Guid("AA002C5C-E5F3-4346-9E3B-EF82F258AA48");

        private readonly Guid UKEarlyMayBankHoliday = new Guid("921EB474-76AD-4811-B8C0-CA22F7EA05DA");
        private readonly Guid UKEasterMonday = new Guid("E5F9F299-4D2E-410a-86D1-804C37B452B6");
        private readonly Guid UKGoodFriday = new Guid("1F7241C4-DCCD-45b8-8F05-F5F8F27775DA");
        private readonly Guid UKOrangemensDay = new Guid("67A23127-5A6B-46DD-995A-C577DD7AE342");
        private readonly Guid UKNewYearsDay = new Guid("03F988B8-23B3-40C7-8E12-2E36EB1AB71E");
        private readonly Guid UKSecondJanuary = new Guid("C2AB7F66-AF1F-4C56-BCA9-DBE89DEDE5C0");
        private readonly Guid UKSpringBankHoliday = new Guid("5A4D32F1-CBB3-46F3-A161-E00996A640EE");
        private readonly Guid UKStAndrewsDay = new Guid("A057E344-CDD3-403F-B814-AD6362819F1E");
        private readonly Guid UKStPatricksDay = new Guid("34A320D2-2E20-4F65-9EF1-B2C347659626");
        private readonly Guid UKSummerBankScotland = new Guid("625E712B-EF55-4C14-A5E8-5514D53034B6");
        private readonly Guid UKSummerBankHoliday = new Guid("F3878D17-A8F9-4ACF-A6A6-F3364576485F");
        private readonly Guid UKChristmas = new Guid("4D7C49C7-EF14-40CA-91DF-5F54C251E492");
        private readonly Guid UKBoxingDay = new Guid("D849F17F-66E6-4E92-B865-17DF36E78168");

        public Version5_6Beta3Transformer()
        {
            VersionToConvert = null;
        }

        public Version VersionToConvert { get; set; }

        /// <summary>
        /// Only aTransformedData is changed. Each step first checks that its table exists, so a
        /// backup without one of those tables passes through that step untouched.
        /// </summary>
        protected override void Transform(DataSet aRawData, DataSet aTransformedData)
        {
            RemoveCCSServers(aTransformedData);
            FixExtensionRealTimeSettings(aTransformedData);
            UpgradeCCSHolidays(aTransformedData);
        }

        private static void FixExtensionRealTimeSettings(DataSet aTransformedData)
        {
            // The DataTableCollection indexer returns null for a table name it does not hold, and
            // the null check below relies on that.
            DataTable lTable = aTransformedData.Tables["tblConfig_Extension"];

            if (lTable != null)
            {
                foreach (DataRow lRow in lTable.Rows)
                {
                    // Both values must render through ToString as "True" or "False" in any case. A
                    // DBNull renders as an empty string, so bool.Parse throws FormatException and
                    // stops the transform. Example: IsEnabledForMitai True with IsRealTime False
                    // qualifies; every other pair is left as it is.
                    if (bool.Parse(lRow["IsEnabledForMitai"].ToString()) && !bool.Parse(lRow["IsRealTime"].ToString()))
                    {
                        lRow["IsRealTime"] = 1;
                    }
                }
            }
        }

        private void UpgradeCCSHolidays(DataSet transformedData)
        {
            // Defaults are added only to an existing holiday table; a backup without one does not
            // get a new table.
            if (transformedData.Tables.Contains(HOLIDAY_TABLE))
            {
                DataTable lHolidayTable = transformedData.Tables[HOLIDAY_TABLE];

                // The three countries are independent. Each method counts only rows of its own
                // Type, so one country's rows never affect another country's skip decision.
                AddMissingUSAHolidays(lHolidayTable);
                AddMissingCanadaHolidays(lHolidayTable);
                AddMissingUKHolidays(lHolidayTable);
            }
        }

        private void AddMissingUSAHolidays(DataTable holidayTable)
        {
            // The threshold of 10 equals the number of USA defaults below, so a table that already
            // holds that many USA rows is left alone even if their keys differ from these GUIDs.
            // Example: with 7 USA rows whose keys match seven defaults, the other three are added;
            // with 10 custom USA rows, none are added.
            if (holidayTable.Select("Type = 'USA'").Length >= 10)
            {
                return;
            }

            // Each default is added only when its key is absent, so an existing row with that key
            // is never overwritten or duplicated.
            if (!holidayTable.Rows.Contains(USANewYears))
            {
                // The values are positional, 13 per row, and must follow the table's column order
                // exactly. Rows.Add throws if it gets more values than the table has columns.
                holidayTable.Rows.Add(USANewYears, "New Year's Day", "USA", 0, 1, 1, 0, 0, null, null, null, 0, null);
            }

            if (!holidayTable.Rows.Contains(USAIndependenceDay))
            {
                holidayTable.Rows.Add(USAIndependenceDay, "Independence Day", "USA", 0, 1, 4, 6, 0, null, null, null, 0, null);
            }

            if (!holidayTable.Rows.Contains(USAColumbusDay))
            {
                holidayTable.Rows.Add(USAColumbusDay, "Columbus Day", "USA", 0, 0, null, null, 1, 1, 1, 9, 0, null);
            }

            if (!holidayTable.Rows.Contains(USAPresidentsDay))
            {
                holidayTable.Rows.Add(USAPresidentsDay, "Presidents' Day", "USA", 0, 0, null, null, 1, 2, 1, 1, 0, null);
            }

            if (!holidayTable.Rows.Contains(USAVeteransDay))
            {
                holidayTable.Rows.Add(USAVeteransDay, "Veteran's Day", "USA", 0, 1, 11, 10, 0, null, null, null, 0, null);
            }

            if (!holidayTable.Rows.Contains(USAMemorialDay))
            {
                holidayTable.Rows.Add(USAMemorialDay, "Memorial Day", "USA", 0, 0, null, null, 1, 4, 1, 4, 0, null);
            }

            if (!holidayTable.Rows.Contains(USALaborDay))
            {
                holidayTable.Rows.Add(USALaborDay, "Labor Day", "USA", 0, 0, null, null, 1, 0, 1, 8, 0, null);
            }

            if (!holidayTable.Rows.Contains(USAThanksgiving))
            {
                holidayTable.Rows.Add(USAThanksgiving, "Thanksgiving", "USA", 0, 0, null, null, 1, 3, 4, 10, 0, null);
            }

            if (!holidayTable.Rows.Contains(USAMartinLutherKing))
            {
                holidayTable.Rows.Add(USAMartinLutherKing, "Martin Luther King, Jr. Day", "USA", 0, 0, null, null, 1, 2, 1, 0, 0, null);
            }

            if (!holidayTable.Rows.Contains(USAChristmas))
            {
                holidayTable.Rows.Add(USAChristmas, "Christmas", "USA", 0, 1, 25, 11, 0, null, null, null, 0, null);
            }
        }

        private void AddMissingCanadaHolidays(DataTable holidayTable)
        {
            // Same rule as the USA block: 10 matches the number of Canada defaults below.
            if (holidayTable.Select("Type = 'Canada'").Length >= 10)
            {
                return;
            }

            if (!holidayTable.Rows.Contains(CanadaNewYearsDay))
            {
                holidayTable.Rows.Add(CanadaNewYearsDay, "New Year's Day", "Canada", 0, 1, 1, 0, 0, null, null, null, 0, null);
            }

            if (!holidayTable.Rows.Contains(CanadaLabourDay))
            {
                holidayTable.Rows.Add(CanadaLabourDay, "Labour Day", "Canada", 0, 0, null, null, 1, 0, 1, 8, 0, null);
            }

            if (!holidayTable.Rows.Contains(CanadaDay))
            {
                holidayTable.Rows.Add(CanadaDay, "Canada Day", "Canada", 0, 1, 1, 6, 0, null, null, null, 0, null);
            }

            if (!holidayTable.Rows.Contains(CanadaThanksgiving))
            {
                holidayTable.Rows.Add(CanadaThanksgiving, "Thanksgiving", "Canada", 0, 0, null, null, 1, 1, 1, 9, 0, null);
            }

            if (!holidayTable.Rows.Contains(CanadaCivicHoliday))
            {
                holidayTable.Rows.Add(CanadaCivicHoliday, "Civic Holiday", "Canada", 0, 0, null, null, 1, 0, 1, 7, 0, null);
            }

            if (!holidayTable.Rows.Contains(CanadaRemembranceDay))
            {
                holidayTable.Rows.Add(CanadaRemembranceDay, "Remembrance Day", "Canada", 0, 1, 11, 10, 0, null, null, null, 0, null);
            }

            if (!holidayTable.Rows.Contains(CanadaChristmas))
            {
                holidayTable.Rows.Add(CanadaChristmas, "Christmas", "Canada", 0, 1, 25, 11, 0, null, null, null, 0, null);
            }

            if (!holidayTable.Rows.Contains(CanadaBoxingDay))
            {
                holidayTable.Rows.Add(CanadaBoxingDay, "Boxing Day", "Canada", 0, 1, 26, 11, 0, null, null, null, 0, null);
            }

            if (!holidayTable.Rows.Contains(CanadaGoodFriday))
            {
                // Good Friday and Easter Monday fill a different set of columns and leave others
                // null, unlike the other rows. Keep their null positions when editing these
                // values.
                holidayTable.Rows.Add(CanadaGoodFriday, "Good Friday", "Canada", 0, 0, null, null, 0, null, null, null, 1, 0);
            }

            if (!holidayTable.Rows.Contains(CanadaEasterMonday))
            {
                holidayTable.Rows.Add(CanadaEasterMonday, "Easter Monday", "Canada", 0, 0, null, null, 0, null, null, null, 1, 2);
            }
        }

        private void AddMissingUKHolidays(DataTable holidayTable)
        {
            // The threshold of 13 matches the thirteen UK defaults below, so the UK block is
            // skipped once that many UK rows exist.
            if (holidayTable.Select("Type = 'UK'").Length >= 13)
            {
                return;
            }

            if (!holidayTable.Rows.Contains(UKNewYearsDay))
            {
                holidayTable.Rows.Add(UKNewYearsDay, "New Year's Day", "UK", 0, 1, 1, 0, 0, null, null, null, 0, null);
            }

            if (!holidayTable.Rows.Contains(UKSummerBankScotland))
            {
                holidayTable.Rows.Add(UKSummerBankScotland, "Summer Bank Holiday(Scotland)", "UK", 0, 0, null, null, 1, 0, 1, 7, 0, null);
            }

            if (!holidayTable.Rows.Contains(UKStAndrewsDay))
            {
                holidayTable.Rows.Add(UKStAndrewsDay, "St. Andrew's Day", "UK", 0, 1, 30, 10, 0, null, null, null, 0, null);
            }

            if (!holidayTable.Rows.Contains(UKStPatricksDay))
            {
                holidayTable.Rows.Add(UKStPatricksDay, "St. Patrick's Day", "UK", 0, 1, 17, 2, 0, null, null, null, 0, null);
            }

            if (!holidayTable.Rows.Contains(UKOrangemensDay))
            {
                holidayTable.Rows.Add(UKOrangemensDay, "Orangemen's Day", "UK", 0, 1, 12, 6, 0, null, null, null, 0, null);
            }

            if (!holidayTable.Rows.Contains(UKEarlyMayBankHoliday))
            {
                holidayTable.Rows.Add(UKEarlyMayBankHoliday, "Early May Bank Holiday", "UK", 0, 0, null, null, 1, 0, 1, 4, 0, null);
            }

            if (!holidayTable.Rows.Contains(UKSecondJanuary))
            {
                holidayTable.Rows.Add(UKSecondJanuary, "Second January", "UK", 0, 1, 2, 0, 0, null, null, null, 0, null);
            }

            if (!holidayTable.Rows.Contains(UKSpringBankHoliday))
            {
                holidayTable.Rows.Add(UKSpringBankHoliday, "Spring Bank Holiday", "UK", 0, 0, null, null, 1, 4, 1, 4, 0, null);
            }

            if (!holidayTable.Rows.Contains(UKSummerBankHoliday))
            {
                holidayTable.Rows.Add(UKSummerBankHoliday, "Summer Bank Holiday", "UK", 0, 0, null, null, 1, 4, 1, 7, 0, null);
            }

            if (!holidayTable.Rows.Contains(UKChristmas))
            {
                holidayTable.Rows.Add(UKChristmas, "Christmas", "UK", 0, 1, 25, 11, 0, null, null, null, 0, null);
            }

            if (!holidayTable.Rows.Contains(UKBoxingDay))
            {
                holidayTable.Rows.Add(UKBoxingDay, "Boxing Day", "UK", 0, 1, 26, 11, 0, null, null, null, 0, null);
            }

            if (!holidayTable.Rows.Contains(UKGoodFriday))
            {
                holidayTable.Rows.Add(UKGoodFriday, "Good Friday", "UK", 0, 0, null, null, 0, null, null, null, 1, 0);
            }

            if (!holidayTable.Rows.Contains(UKEasterMonday))
            {
                holidayTable.Rows.Add(UKEasterMonday, "Easter Monday", "UK", 0, 0, null, null, 0, null, null, null, 1, 2);
            }
        }

        private static void RemoveCCSServers(DataSet aTransformedData)
        {
            if (aTransformedData.Tables.Contains("tblEnterpriseConfig_Node"))
            {
                // Select returns a separate array, so rows can be deleted inside the loop.
                // Deleting while looping directly over Rows could change the collection under its
                // enumerator.
                foreach (DataRow lRow in aTransformedData.Tables["tblEnterpriseConfig_Node"].Select("FKNodeType=18"))
                {
                    // Delete marks rows loaded from the backup as Deleted and removes rows added
                    // since the last AcceptChanges. Later Select calls return only current rows,
                    // so deleted rows are excluded either way.
                    lRow.Delete();
                }
            }
        }
    }
}
