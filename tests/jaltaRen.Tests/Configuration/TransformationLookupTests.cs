using jaltaRen.Configuration.EnterpriseServices.Configuration.Transformations;
using Xunit;

namespace jaltaRen.Tests.Configuration
{
    /// <summary>
    /// The configuration transformers resolve a row's device-type foreign key to its table by the type value: every
    /// type of the lookup must be a key of its own (the maps are filled once and a repeated key fails the class).
    /// </summary>
    public class TransformationLookupTests
    {
        private static LookupForeignKeyMapping Resolve(string lookupType, int value)
        {
            var mapping = new LookupForeignKeyMapping("FKDevice", string.Empty, string.Empty, null, "FKDeviceType", lookupType);
            mapping.PerformLookup(value);
            return mapping;
        }

        [Theory]
        [InlineData(23, "tblConfig_IQueueExitReason", "Pkey")]
        [InlineData(35, "tblConfig_Traffic_Route", "Pkey")]
        [InlineData(28, "tbl6120_SchedNameCode", "SCHEDNAMECODE")]
        [InlineData(9, "tblConfig_Extension", "Pkey")]
        public void DeviceTypeResolvesItsTable(int deviceType, string table, string column)
        {
            var mapping = Resolve("DEVICETYPE", deviceType);
            Assert.Equal(table, mapping.ReferenceTableName);
            Assert.Equal(column, mapping.ReferenceColumnName);
        }

        [Fact]
        public void SignVariableSourceAndUnknownType()
        {
            Assert.Equal("tblConfig_AgentGroup", Resolve("SIGNVARIABLESOURCETYPE", 3).ReferenceTableName);
            Assert.Null(Resolve("DEVICETYPE", 31).ReferenceTableName);
        }

        [Fact]
        public void ErrorTextIsFoundByItsIndex()
        {
            Assert.Equal("A foreign key could not be mapped to its version 5 row.", ResourceHelper.GetString((int)ResourceIndex.IDS_ERR_MAPFOREIGNKEY_ID));
        }
    }
}
