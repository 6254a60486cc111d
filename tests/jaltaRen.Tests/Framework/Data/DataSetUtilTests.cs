using System.Data;
using System.Linq;
using System.Transactions;
using jaltaRen.Framework.Common.Data;
using Xunit;

namespace jaltaRen.Tests.Framework.Data
{
    /// <summary>
    /// MergeWithRollback merges inside a transaction: the target takes the merge when it
    /// succeeds and keeps its rows when the merge fails. ToDataTable gives one row per item.
    /// </summary>
    public class DataSetUtilTests
    {
        private static DataSet NewSet(System.Type idType, params object[] ids)
        {
            var set = new DataSet("Config");
            DataTable table = set.Tables.Add("Agent");
            table.PrimaryKey = new[] { table.Columns.Add("Id", idType) };
            foreach (object id in ids)
                table.Rows.Add(id);
            return set;
        }

        [Fact]
        public void MergeWithRollback_TakesTheSourceRows()
        {
            DataSet target = NewSet(typeof(int), 1);

            // its own transaction, whatever ambient one an earlier test on this thread left
            using (new TransactionScope(TransactionScopeOption.Suppress))
                DataSetUtil.MergeWithRollback(ref target, NewSet(typeof(int), 2));

            Assert.Equal(2, target.Tables["Agent"].Rows.Count);
        }

        [Fact]
        public void MergeWithRollback_FailedMergeLeavesTheTargetAsItWas()
        {
            DataSet target = NewSet(typeof(int), 1);

            using (new TransactionScope(TransactionScopeOption.Suppress))
                Assert.Throws<MergeFailedException>(() => DataSetUtil.MergeWithRollback(ref target, NewSet(typeof(string), "x")));

            Assert.Equal(typeof(int), target.Tables["Agent"].Columns["Id"].DataType);
            Assert.Single(target.Tables["Agent"].Rows.Cast<DataRow>());
        }

        [Fact]
        public void ToDataTable_SkipsIndexersOfTheItems()
        {
            // string has the indexer Chars beside Length
            DataTable table = DataSetUtil.ToDataTable(new[] { "ab", "c" });

            Assert.Equal(new[] { 2, 1 }, table.Rows.Cast<DataRow>().Select(aRow => (int)aRow["Length"]));
        }
    }
}
