using System;
using System.Collections.Generic;
using System.Dynamic;
using System.IO;
using System.Linq;
using NUnit.Framework;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    /// <summary>
    /// Records by their identifier ("hldr" and a guid's 32 digits), reached by name as members
    /// (record.hldr…) or counted.
    /// </summary>
    public class RecordDictionary : DynamicObject
    {
        private readonly Dictionary<string, ExpandoObject> mRecords = new Dictionary<string, ExpandoObject>();

        public int Count => mRecords.Count;

        public IEnumerable<string> Keys => mRecords.Keys;

        /// <summary>The records, each as its fields by name, in the order added.</summary>
        public IEnumerable<KeyValuePair<string, IDictionary<string, object>>> Records =>
            mRecords.Select(r => new KeyValuePair<string, IDictionary<string, object>>(r.Key, r.Value));

        public void Add(string id, ExpandoObject record)
        {
            mRecords.Add(id, record);
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            var found = mRecords.TryGetValue(binder.Name, out var record);
            result = record;
            return found;
        }
    }

    /// <summary>
    /// A crediting grouping: the records of its input, the splitters among them (records that
    /// carry a Split field) and, for the whole input, its groups by key in the order they were
    /// first met.
    /// </summary>
    public class CreditMaster
    {
        public RecordDictionary RecordDictionary { get; } = new RecordDictionary();
        public List<ExpandoObject> StatsSplitters { get; } = new List<ExpandoObject>();
        public Dictionary<string, CreditMaster> MasterGroup { get; } = new Dictionary<string, CreditMaster>();
    }

    public static class CommonTestingClass
    {
        /// <summary>Prints groups for a tester to read.</summary>
        public static class VisualInspectionOfDictionary
        {
            public static void PrintThroughMasterGroup(Dictionary<string, CreditMaster> masterGroup)
            {
                foreach (var group in masterGroup)
                {
                    TestContext.Progress.WriteLine("[{0}] {1} record(s): {2}", group.Key, group.Value.RecordDictionary.Count, string.Join(", ", group.Value.RecordDictionary.Keys));
                }
            }
        }
    }

    partial class ElderixStatsCreditingTestQtoT
    {
        /// <summary>
        /// Groups the records of one input by the fields that another input's records name.
        /// Each input is a file of the test folder (ReportingData/&lt;name&gt;.txt), one record a
        /// line: its identifier, then Field=value pairs, all split by '|'. A record with a Split
        /// field is a splitter and is not grouped. Each record of the grouper input names in its
        /// GroupBy field a field of the records; "Day" is the date (yyyyMMdd) of a record's Time
        /// (yyyyMMdd HHmmss). A record's group key is its values of those fields, joined by '|'.
        /// </summary>
        protected CreditMaster CreditMasterSetup(string grouping, string grouper)
        {
            var master = ReadGrouping(grouping);
            var groupBy = ReadGrouping(grouper).RecordDictionary.Records.Select(r => r.Value)
                .Where(r => r.ContainsKey("GroupBy")).Select(r => r["GroupBy"].ToString()).Distinct().ToList();

            foreach (var entry in master.RecordDictionary.Records)
            {
                var record = entry.Value;
                if (record.ContainsKey("Split"))
                {
                    continue;
                }
                var key = string.Join("|", groupBy.Select(field => GroupValue(record, field)));
                if (!master.MasterGroup.TryGetValue(key, out var group))
                {
                    group = new CreditMaster();
                    master.MasterGroup.Add(key, group);
                }
                group.RecordDictionary.Add(entry.Key, (ExpandoObject)record);
            }
            return master;
        }

        /// <summary>The calendar periods (days, yyyyMMdd) of one input's records, splitters aside, in the order met.</summary>
        protected string[] InjectValidationSetup(string grouping)
        {
            var master = ReadGrouping(grouping);
            return master.RecordDictionary.Records.Select(r => r.Value)
                .Where(r => !r.ContainsKey("Split")).Select(r => GroupValue(r, "Day")).Distinct().ToArray();
        }

        private CreditMaster ReadGrouping(string name)
        {
            var master = new CreditMaster();
            foreach (var line in File.ReadAllLines($@"{TestFolder}{name}.txt").Where(l => !string.IsNullOrWhiteSpace(l)))
            {
                var parts = line.Trim().Split('|');
                var record = new ExpandoObject();
                var fields = (IDictionary<string, object>)record;
                foreach (var pair in parts.Skip(1).Select(p => p.Split(new[] { '=' }, 2)))
                {
                    fields[pair[0]] = pair.Length > 1 ? pair[1] : "";
                }
                master.RecordDictionary.Add(parts[0], record);
                if (fields.ContainsKey("Split"))
                {
                    master.StatsSplitters.Add(record);
                }
            }
            return master;
        }

        private static string GroupValue(IDictionary<string, object> record, string field)
        {
            if (field == "Day")
            {
                return record.TryGetValue("Time", out var time) ? time.ToString().Substring(0, 8) : "";
            }
            return record.TryGetValue(field, out var value) ? value.ToString() : "";
        }

        protected const string TestforAGENTGROUPINGforoneandtwo = nameof(TestforAGENTGROUPINGforoneandtwo);
        protected const string TestforQAGROUPINGqagentgroup = nameof(TestforQAGROUPINGqagentgroup);
        protected const string forqagentgroup = nameof(forqagentgroup);
        protected const string forqonegrouper = nameof(forqonegrouper);
        protected const string forqtwogrouper = nameof(forqtwogrouper);
        protected const string rawrawGrouper = nameof(rawrawGrouper);
        protected const string rawrawfirstgrouping = nameof(rawrawfirstgrouping);
        protected const string rawrawfirstgrouping1 = nameof(rawrawfirstgrouping1);
        protected const string rawrawfirstgroupinggroupbyday = nameof(rawrawfirstgroupinggroupbyday);
        protected const string rawrawgrouper1 = nameof(rawrawgrouper1);
        protected const string rawrawgrouper1grouperbyday = nameof(rawrawgrouper1grouperbyday);
        protected const string rawrawgrouper2 = nameof(rawrawgrouper2);
        protected const string rawrawgrouper21 = nameof(rawrawgrouper21);
        protected const string rawrawgrouper3 = nameof(rawrawgrouper3);
        protected const string rawrawgrouper31 = nameof(rawrawgrouper31);
        protected const string rawrawgrouper4 = nameof(rawrawgrouper4);
        protected const string rawrawsplitgrouping = nameof(rawrawsplitgrouping);
        protected const string rawrawsplitgrouping1 = nameof(rawrawsplitgrouping1);
        protected const string rawrawsplitgroupinggroupbyday = nameof(rawrawsplitgroupinggroupbyday);
    }
}
