using Mi.GridComponent;
using Xunit;

namespace jaltaRen.Tests.Mi
{
    // 262's Helper turns the record type picked in the Elasticsearch manager into its grid type and
    // the grid type into the Elasticsearch type its indices carry.
    public class GridTypeHelperTests
    {
        [Theory]
        [InlineData("Multimedia", "message")]
        [InlineData("ReplyTemplate", "reply_template")]
        [InlineData("Something else", "message")]
        public void PickedRecordTypeLeadsToItsIndexType(string picked, string indexType)
        {
            Assert.Equal(indexType, Helper.GetIndexType(Helper.GetSelectedGridType(picked)));
        }
    }
}
