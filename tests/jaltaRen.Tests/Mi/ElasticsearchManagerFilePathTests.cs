using System;
using System.IO;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using Mi.ElasticsearchManager;
using Xunit;

namespace jaltaRen.Tests.Mi
{
    // 068's manager finds a message record's .msg file under the search storage, by site, year and
    // month of its creation date; a record without a creation date takes the current month.
    public class ElasticsearchManagerFilePathTests
    {
        [Fact]
        public void RecordWithoutCreationDateGetsThePathOfTheCurrentMonth()
        {
            var storage = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "esmanager-" + Guid.NewGuid())).FullName;
            try
            {
                var siteKey = Guid.NewGuid();
                var now = DateTime.UtcNow;

                var path = FrmMain.GetFilePath(new RecordBase("abc", null, siteKey: siteKey), storage);

                Assert.Equal(Path.Combine(storage, siteKey.ToString(), now.Year.ToString(), now.Month.ToString(), "abc.msg"), path);
            }
            finally
            {
                Directory.Delete(storage, true);
            }
        }
    }
}
