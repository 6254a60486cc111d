using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using BackupRestorer.Transformations;
using jaltaRen.Configuration.BusinessObjects.Reporting;
using Xunit;

namespace jaltaRen.Tests.BackupRestorer
{
    /// <summary>
    /// A backup data set of one version turned into the next by the restorer's own transformers
    /// (TransformerBase.Transform: the new version's schema, the backup merged into it, the
    /// version's step, fresh sync stamps, constraints enforced).
    /// </summary>
    public class VersionTransformerTests : IDisposable
    {
        private readonly string mSchema = Path.GetTempFileName();

        public void Dispose() => File.Delete(mSchema);

        private static IDataTransformer Transformer(string aName) =>
            (IDataTransformer)Activator.CreateInstance(typeof(IDataTransformer).Assembly.GetType("BackupRestorer.Transformations." + aName), true);

        private static DataTable Table(DataSet aSet, string aName, params (string, Type)[] aColumns)
        {
            var lTable = aSet.Tables.Add(aName);
            foreach (var (lName, lType) in aColumns)
            {
                lTable.Columns.Add(lName, lType);
            }
            return lTable;
        }

        private DataSet Transform(string aTransformer, DataSet aBackup, DataSet aNewSchema)
        {
            aNewSchema.WriteXmlSchema(mSchema);
            var lTransformer = Transformer(aTransformer);
            lTransformer.SchemaFilePath = mSchema;
            lTransformer.Backup = aBackup;
            return lTransformer.Transform();
        }

        [Fact]
        public void Version9_4FillsTheNewMailAndLoginColumns()
        {
            var lBackup = new DataSet("ZENVAFENData9_3");
            var lSmtp = Table(lBackup, "tblSmtpServers", ("Pkey", typeof(Guid)), ("IncommingServerProtocol", typeof(string)));
            lSmtp.Rows.Add(Guid.NewGuid(), "EWS");
            lSmtp.Rows.Add(Guid.NewGuid(), "IMAP ");
            lSmtp.Rows.Add(Guid.NewGuid(), "POP3");
            Table(lBackup, "tblConfig_Attributes_User_Employee", ("Pkey", typeof(Guid))).Rows.Add(Guid.NewGuid());
            var lStamp = Guid.NewGuid();
            Table(lBackup, "tblEnterpriseConfig_Enterprise", ("Pkey", typeof(Guid)), ("SyncStamp", typeof(Guid))).Rows.Add(Guid.NewGuid(), lStamp);

            var lSchema = new DataSet("ZENVAFENData9_4");
            Table(lSchema, "tblSmtpServers", ("Pkey", typeof(Guid)), ("IncommingServerProtocol", typeof(string)), ("OutgoingServerProtocol", typeof(string)));
            Table(lSchema, "tblConfig_Attributes_User_Employee", ("Pkey", typeof(Guid)), ("ForceChangePassword", typeof(bool)), ("FailedLoginAttemptCount", typeof(int)));
            Table(lSchema, "tblEnterpriseConfig_Enterprise", ("Pkey", typeof(Guid)), ("SyncStamp", typeof(Guid)));

            var lResult = Transform("Version9_4Transformer", lBackup, lSchema);

            Assert.Equal(new object[] { "EWS", "SMTP", DBNull.Value }, lResult.Tables["tblSmtpServers"].Rows.Cast<DataRow>().Select(aRow => aRow["OutgoingServerProtocol"]));
            var lEmployee = lResult.Tables["tblConfig_Attributes_User_Employee"].Rows[0];
            Assert.Equal(false, lEmployee["ForceChangePassword"]);
            Assert.Equal(0, lEmployee["FailedLoginAttemptCount"]);
            Assert.NotEqual(lStamp, lResult.Tables["tblEnterpriseConfig_Enterprise"].Rows[0]["SyncStamp"]);
        }

        [Fact]
        public void Version6_0SP2AddsItsVariableTurnsWriteBackOnAndMovesStandardReportsToTheirRdl()
        {
            var lRdl = Guid.NewGuid();
            var lConverted = Guid.NewGuid();
            var lKept = Guid.NewGuid();
            var lSchema = new DataSet("ZENVAFENData6_0");
            Table(lSchema, "tblConfig_VWM_Variables", ("Pkey", typeof(Guid)), ("Name", typeof(string)), ("Category", typeof(string)), ("CategoryType", typeof(short)),
                ("VariableType", typeof(short)), ("IsReadOnly", typeof(bool)), ("FormatDateType", typeof(int)));
            Table(lSchema, "tblEnterpriseConfig_Enterprise", ("Pkey", typeof(Guid)), ("MisyncIsWriteBackEnabled", typeof(bool)));
            Table(lSchema, "tblReport_Base", ("Pkey", typeof(Guid)), ("FKReport", typeof(int)), ("FKRDLReport", typeof(Guid)));
            Table(lSchema, "tblReport_Standard", ("FKBaseReport", typeof(Guid)), ("FKDevice", typeof(Guid)));
            Table(lSchema, "tblReport_SubmitRDLReport", ("FKBaseReport", typeof(Guid)), ("FKRDLReport", typeof(Guid)), ("DeviceID", typeof(string)));
            Table(lSchema, "tblRDL_Reports", ("Pkey", typeof(Guid)), ("SecurityReportID", typeof(int)));
            var lBackup = lSchema.Clone();
            lBackup.Tables["tblEnterpriseConfig_Enterprise"].Rows.Add(Guid.NewGuid(), false);
            lBackup.Tables["tblRDL_Reports"].Rows.Add(lRdl, 63);
            lBackup.Tables["tblReport_Base"].Rows.Add(lConverted, 63, DBNull.Value);
            lBackup.Tables["tblReport_Base"].Rows.Add(lKept, 74, DBNull.Value);
            var lDevice = Guid.NewGuid();
            lBackup.Tables["tblReport_Standard"].Rows.Add(lConverted, lDevice);
            lBackup.Tables["tblReport_Standard"].Rows.Add(lKept, Guid.NewGuid());

            var lResult = Transform("Version6_0SP2Transformer", lBackup, lSchema);

            var lVariable = lResult.Tables["tblConfig_VWM_Variables"].Rows.Cast<DataRow>().Single();
            Assert.Equal("<<ZENVAFENOnlineStatus>>", lVariable["Name"]);
            Assert.Equal("System", lVariable["Category"]);
            Assert.Equal(true, lVariable["IsReadOnly"]);
            Assert.Equal(-1, lVariable["FormatDateType"]);
            Assert.Equal(true, lResult.Tables["tblEnterpriseConfig_Enterprise"].Rows[0]["MisyncIsWriteBackEnabled"]);
            var lSubmitted = lResult.Tables["tblReport_SubmitRDLReport"].Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { lConverted, lRdl, lDevice.ToString() }, lSubmitted.ItemArray);
            Assert.Equal(lKept, lResult.Tables["tblReport_Standard"].Rows.Cast<DataRow>().Where(aRow => aRow.RowState != DataRowState.Deleted).Single()["FKBaseReport"]);
        }

        [Fact]
        public void Version9_1TurnsRealtimeAndCostingOffOnAppServerPortsOnlyAndDropsOpus()
        {
            var lSchema = new DataSet("ZENVAFENData9_1");
            Table(lSchema, "tblConfig_Extension", ("Pkey", typeof(Guid)), ("Reporting", typeof(string)), ("FKExtensionType", typeof(int)), ("IsRealTime", typeof(bool)), ("IsCosted", typeof(bool)));
            Table(lSchema, "tblEnterpriseConfig_Node_Attributes_SIP", ("Pkey", typeof(Guid)), ("AudioCodecsSupported", typeof(string)));
            var lBackup = lSchema.Clone();
            lBackup.Tables["tblConfig_Extension"].Rows.Add(Guid.NewGuid(), "4001", 9, true, false);
            lBackup.Tables["tblConfig_Extension"].Rows.Add(Guid.NewGuid(), "4002", 1, true, true);
            lBackup.Tables["tblEnterpriseConfig_Node_Attributes_SIP"].Rows.Add(Guid.NewGuid(), "G711,OPUS,G729");

            var lResult = Transform("Version9_1Transformer", lBackup, lSchema);

            var lExtensions = lResult.Tables["tblConfig_Extension"].Rows.Cast<DataRow>().ToDictionary(aRow => (string)aRow["Reporting"], aRow => new[] { aRow["IsRealTime"], aRow["IsCosted"] });
            Assert.Equal(new object[] { false, false }, lExtensions["4001"]);
            Assert.Equal(new object[] { true, true }, lExtensions["4002"]);
            Assert.Equal("G711,G729", lResult.Tables["tblEnterpriseConfig_Node_Attributes_SIP"].Rows[0]["AudioCodecsSupported"]);
        }

        [Fact]
        public void Version10_1FP1MovesOnlyTheCaseIdVariableToTheSystemCategory()
        {
            var lSchema = new DataSet("ZENVAFENData10_1");
            Table(lSchema, "tblConfig_VWM_Variables", ("Pkey", typeof(Guid)), ("Name", typeof(string)), ("CategoryType", typeof(short)));
            var lBackup = lSchema.Clone();
            lBackup.Tables["tblConfig_VWM_Variables"].Rows.Add(new Guid("e7bb2b1a-4754-4bce-b5f0-5be7b4604862"), "<<CaseId>>", (short)4);
            lBackup.Tables["tblConfig_VWM_Variables"].Rows.Add(Guid.NewGuid(), "<<ANI>>", (short)4);

            var lResult = Transform("Version10_1FP1Transformer", lBackup, lSchema);

            var lCategories = lResult.Tables["tblConfig_VWM_Variables"].Rows.Cast<DataRow>().ToDictionary(aRow => (string)aRow["Name"], aRow => aRow["CategoryType"]);
            Assert.Equal((short)0, lCategories["<<CaseId>>"]);
            Assert.Equal((short)4, lCategories["<<ANI>>"]);
        }

        [Fact]
        public void Version9_0SP1AddsTheIsContinuingCaseVariableOnceAndKeepsTheBackupsOwn()
        {
            var lSchema = new DataSet("ZENVAFENData9_0");
            Table(lSchema, "tblConfig_VWM_Variables", ("Pkey", typeof(Guid)), ("Name", typeof(string)), ("Category", typeof(string)), ("VariableType", typeof(short)), ("IsReadOnly", typeof(bool)));

            var lAdded = Transform("Version9_0SP1Transformer", lSchema.Clone(), lSchema).Tables["tblConfig_VWM_Variables"].Rows.Cast<DataRow>().Single();
            var lBackup = lSchema.Clone();
            var lOwn = Guid.NewGuid();
            lBackup.Tables["tblConfig_VWM_Variables"].Rows.Add(lOwn, "<<IsContinuingCase>>", "Custom", (short)23, true);
            var lKept = Transform("Version9_0SP1Transformer", lBackup, lSchema).Tables["tblConfig_VWM_Variables"].Rows.Cast<DataRow>().Single();

            Assert.Equal(new object[] { "<<IsContinuingCase>>", "System", (short)13, false }, lAdded.ItemArray.Skip(1));
            Assert.Equal(new object[] { lOwn, "<<IsContinuingCase>>", "Custom", (short)23, true }, lKept.ItemArray);
        }

        [Fact]
        public void Version5_7GAGivesAnEmptyGuidDnisItsVoiceNodeBesideADnisWithoutNode()
        {
            var lSchema = new DataSet("ZENVAFENData5_7");
            Table(lSchema, "tblEnterpriseConfig_Node", ("Pkey", typeof(Guid)), ("FKNodeType", typeof(int)), ("ModifiedOn", typeof(DateTime)));
            Table(lSchema, "tblConfig_DNIS", ("Pkey", typeof(Guid)), ("Reporting", typeof(string)), ("FKNode", typeof(Guid)));
            var lBackup = lSchema.Clone();
            var lNode = Guid.NewGuid();
            lBackup.Tables["tblEnterpriseConfig_Node"].Rows.Add(lNode, 2, DateTime.UtcNow);
            lBackup.Tables["tblConfig_DNIS"].Rows.Add(Guid.NewGuid(), "100", Guid.Empty);
            lBackup.Tables["tblConfig_DNIS"].Rows.Add(Guid.NewGuid(), "200", DBNull.Value);

            var lResult = Transform("Version5_7GATransformer", lBackup, lSchema);

            var lNodes = lResult.Tables["tblConfig_DNIS"].Rows.Cast<DataRow>().ToDictionary(aRow => (string)aRow["Reporting"], aRow => aRow["FKNode"]);
            Assert.Equal(lNode, lNodes["100"]);
            Assert.Equal(DBNull.Value, lNodes["200"]);
        }

        [Fact]
        public void Version7_1SP1TurnsAForecastAverageTalkTimeIntoSeconds()
        {
            var lSchema = new DataSet("ZENVAFENData7_1");
            Table(lSchema, "tblReport_Base", ("Pkey", typeof(Guid)), ("FKReport", typeof(int)), ("ReportParameters", typeof(string)));
            var lBackup = lSchema.Clone();
            var lParameters = new Parameters { new ReportParameter { Name = "ModifyAverageTalkTimeValue", Value = "02:30" } };
            lBackup.Tables["tblReport_Base"].Rows.Add(Guid.NewGuid(), 22, lParameters.ToString());

            var lResult = Transform("Version7_1SP1Transformer", lBackup, lSchema);

            var lStored = new Parameters().LoadContent((string)lResult.Tables["tblReport_Base"].Rows[0]["ReportParameters"]);
            Assert.Equal("150", lStored.Find("ModifyAverageTalkTimeValue").Value);
        }
    }
}
