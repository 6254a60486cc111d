using System;
using System.IO;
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
    }
}
