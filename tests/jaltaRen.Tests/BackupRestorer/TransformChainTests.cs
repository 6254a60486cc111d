using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using BackupRestorer.Transformations;
using Xunit;

namespace jaltaRen.Tests.BackupRestorer
{
    /// <summary>
    /// A backup file read as the restore reads it: TransformFactory finds the file's version from
    /// its root element, builds the transformer chain for it and loads the data, and the chain's
    /// checks run before any step changes the data.
    /// </summary>
    public class TransformChainTests : IDisposable
    {
        private readonly string mDir = Path.Combine(Path.GetTempPath(), "BackupRestorerTests_" + Guid.NewGuid().ToString("N"));

        public TransformChainTests()
        {
            // The factory finds the schemas in the install folder, or the current folder when no
            // install folder is set, under Database\Schemas\ (a folder of that name here).
            var lSchemas = Path.Combine(mDir, "Database\\Schemas\\");
            Directory.CreateDirectory(lSchemas);
            File.WriteAllText(Path.Combine(lSchemas, "10.2.10184.982.xsd"),
                "<xs:schema id=\"ZENVAFENData\" xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:msdata=\"urn:schemas-microsoft-com:xml-msdata\"><xs:element name=\"ZENVAFENData\" msdata:IsDataSet=\"true\"><xs:complexType><xs:choice minOccurs=\"0\" maxOccurs=\"unbounded\" /></xs:complexType></xs:element></xs:schema>");
        }

        public void Dispose() => Directory.Delete(mDir, true);

        [Fact]
        public void ASkypeBackupIsRefusedBeforeAnyStepRuns()
        {
            var lBackup = Path.Combine(mDir, "ZENVAFENData.xml");
            File.WriteAllText(lBackup,
                "<ZENVAFENData_10.2.10184.982>" +
                "<tblEnterpriseConfig_Enterprise><Pkey>" + Guid.NewGuid() + "</Pkey><Version>10.2.10184.982</Version></tblEnterpriseConfig_Enterprise>" +
                "<tblEnterpriseConfig_Node_Attributes_SIP><Pkey>" + Guid.NewGuid() + "</Pkey><ServerType>MicrosoftSkypeBusiness</ServerType></tblEnterpriseConfig_Node_Attributes_SIP>" +
                "</ZENVAFENData_10.2.10184.982>");

            var lCurrent = Directory.GetCurrentDirectory();
            IDataTransformer lChain;
            try
            {
                Directory.SetCurrentDirectory(mDir);
                lChain = TransformFactory.GetDataTransform(lBackup);
            }
            finally
            {
                Directory.SetCurrentDirectory(lCurrent);
            }

            Assert.IsType<TransformerChain>(lChain);
            Assert.Equal(new Version(10, 2, 10184, 982), lChain.RestoreVersion);
            Assert.Equal(1, lChain.Backup.Tables["tblEnterpriseConfig_Node_Attributes_SIP"].Rows.Count);

            var lError = Record.Exception(() => lChain.Transform());
            Assert.Equal("InvalidConfigurationException", lError?.GetType().Name);
            Assert.Equal("Skype backups cannot be restored", lError.Message);
            // The refused backup is left as it was read.
            Assert.Equal("MicrosoftSkypeBusiness", lChain.Backup.Tables["tblEnterpriseConfig_Node_Attributes_SIP"].Rows[0]["ServerType"]);
        }

        [Fact]
        public void A56Beta2BackupGetsEveryStepFromBeta3On()
        {
            var lCurrent = Directory.GetCurrentDirectory();
            IDataTransformer lChain;
            try
            {
                Directory.SetCurrentDirectory(mDir);
                lChain = TransformFactory.GetTransformerFor(new Version(6, 0, 12028, 2));
            }
            finally
            {
                Directory.SetCurrentDirectory(lCurrent);
            }

            var lSteps = ((IEnumerable<IDataTransformer>)typeof(TransformerChain).GetProperty("Transformers", BindingFlags.NonPublic | BindingFlags.Instance)
                .GetValue(lChain)).Select(aStep => aStep.GetType().Name).ToList();
            Assert.Equal(new[] { "Version5_6Beta2Transformer", "Version5_6Beta3Transformer", "Version5_6Beta4Transformer", "Version5_6GATransformer" }, lSteps.Take(4));
            Assert.Contains("Version6_0SP2FP2Transformer", lSteps);
        }

        [Fact]
        public void ANewAreaCodeRenamesItsAniRowAndMissingNewCodesAreAdded()
        {
            var lData = new DataSet();
            var lAni = lData.Tables.Add("tblConfig_ANI");
            lAni.Columns.Add("Pkey", typeof(Guid));
            lAni.Columns.Add("ANI", typeof(string));
            lAni.Columns.Add("Name", typeof(string));
            lAni.Columns.Add("Last_Modified", typeof(DateTime));
            lAni.Rows.Add(Guid.NewGuid(), "226", "Old name", DateTime.Now);
            lAni.Rows.Add(Guid.NewGuid(), "416", "Toronto", DateTime.Now);

            typeof(TransformerChain).GetMethod("UpdateNewANIInformation", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { lData });

            var lNames = lAni.Rows.Cast<DataRow>().ToDictionary(aRow => (string)aRow["ANI"], aRow => aRow["Name"]);
            Assert.Equal("Southwestern Ontario", lNames["226"]);
            Assert.Equal("Toronto", lNames["416"]);
            Assert.Equal("Eastern Ontario", lNames["343"]);
        }
    }
}
