// The typed tables, rows and row events of DSWallboard that none of its pieces holds, and the DataSet members they lack:
// each table's columns and types are those its rows and relations read (else the database table's, as the data adapters of 006 name them).
namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    using System;
    using System.Data;

    public partial class DSWallboard {
        public partial class tblWallBoarder_MessageDataTable : DSYourSite.DSYourSiteTable<tblWallBoarder_MessageRow> {
            public tblWallBoarder_MessageDataTable() : base("tblWallBoarder_Message", "FKSite", typeof(System.Guid), "Pkey", typeof(System.Guid), "MessageContents", typeof(string), "Name", typeof(string)) { }
            internal tblWallBoarder_MessageDataTable(DataTable table) : base(table) { }
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn MessageContentsColumn => Columns["MessageContents"];
            public DataColumn NameColumn => Columns["Name"];
            public tblWallBoarder_MessageRow NewtblWallBoarder_MessageRow() => (tblWallBoarder_MessageRow)NewRow();
            public void AddtblWallBoarder_MessageRow(tblWallBoarder_MessageRow row) => Rows.Add(row);
            public void RemovetblWallBoarder_MessageRow(tblWallBoarder_MessageRow row) => Rows.Remove(row);
            public tblWallBoarder_MessageRow FindByPkey(System.Guid Pkey) => (tblWallBoarder_MessageRow)Rows.Find(Pkey);
        }
        public partial class tblWallBoarder_MessageRow : DataRow {
            private tblWallBoarder_MessageDataTable tabletblWallBoarder_Message;
            internal tblWallBoarder_MessageRow(DataRowBuilder rb) : base(rb) { this.tabletblWallBoarder_Message = (tblWallBoarder_MessageDataTable)this.Table; }
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblWallBoarder_Message.FKSiteColumn]; set => this[this.tabletblWallBoarder_Message.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblWallBoarder_Message.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblWallBoarder_Message.FKSiteColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblWallBoarder_Message.PkeyColumn]; set => this[this.tabletblWallBoarder_Message.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblWallBoarder_Message.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblWallBoarder_Message.PkeyColumn] = Convert.DBNull;
            public string MessageContents { get => (string)this[this.tabletblWallBoarder_Message.MessageContentsColumn]; set => this[this.tabletblWallBoarder_Message.MessageContentsColumn] = value; }
            public bool IsMessageContentsNull() => this.IsNull(this.tabletblWallBoarder_Message.MessageContentsColumn);
            public void SetMessageContentsNull() => this[this.tabletblWallBoarder_Message.MessageContentsColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblWallBoarder_Message.NameColumn]; set => this[this.tabletblWallBoarder_Message.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblWallBoarder_Message.NameColumn);
            public void SetNameNull() => this[this.tabletblWallBoarder_Message.NameColumn] = Convert.DBNull;
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsByFK_OutsideHours_Message() => (tblWallBoarder_PlanRow[])this.GetChildRows(this.Table.ChildRelations["FK_OutsideHours_Message"]);
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsByFK_tblWallBoarder_Plan_tblWallBoarder_Message() => (tblWallBoarder_PlanRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Message"]);
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsByFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled1() => (tblWallBoarder_PlanRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled1"]);
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsByFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled2() => (tblWallBoarder_PlanRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled2"]);
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsByFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled3() => (tblWallBoarder_PlanRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled3"]);
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsByFK_tblWallBoarder_Plan_tblWallBoarder_Message1() => (tblWallBoarder_PlanRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Message1"]);
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsByFK_tblWallBoarder_Plan_tblWallBoarder_Message2() => (tblWallBoarder_PlanRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Message2"]);
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsByFK_tblWallBoarder_Plan_tblWallBoarder_Message3() => (tblWallBoarder_PlanRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Message3"]);
            public tblWallBoarder_ServiceRow[] GettblWallBoarder_ServiceRows() => (tblWallBoarder_ServiceRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblWallboarder_Servce_TblWallboarder_Message"]);
            public tblWallBoarder_ServiceRow tblWallBoarder_ServiceRow { get => (tblWallBoarder_ServiceRow)this.GetParentRow(this.Table.ParentRelations["FK_tblWallBoarder_Message_tblWallBoarder_Service"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblWallBoarder_Message_tblWallBoarder_Service"]); }
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow { get => (tblEnterpriseConfig_SiteRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblWallBoarder_Message"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblWallBoarder_Message"]); }
        }
        public partial class tblWallBoarder_WallSignResponseDataTable : DSYourSite.DSYourSiteTable<tblWallBoarder_WallSignResponseRow> {
            public tblWallBoarder_WallSignResponseDataTable() : base("tblWallBoarder_WallSignResponse", "FKSite", typeof(System.Guid), "Pkey", typeof(System.Guid), "ResponseDate", typeof(System.DateTime), "ComportString", typeof(string), "FKSign", typeof(System.Guid), "SignReportedAddress", typeof(int), "SignType", typeof(string)) { }
            internal tblWallBoarder_WallSignResponseDataTable(DataTable table) : base(table) { }
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn ResponseDateColumn => Columns["ResponseDate"];
            public DataColumn ComportStringColumn => Columns["ComportString"];
            public DataColumn FKSignColumn => Columns["FKSign"];
            public DataColumn SignReportedAddressColumn => Columns["SignReportedAddress"];
            public DataColumn SignTypeColumn => Columns["SignType"];
            public tblWallBoarder_WallSignResponseRow NewtblWallBoarder_WallSignResponseRow() => (tblWallBoarder_WallSignResponseRow)NewRow();
            public void AddtblWallBoarder_WallSignResponseRow(tblWallBoarder_WallSignResponseRow row) => Rows.Add(row);
            public void RemovetblWallBoarder_WallSignResponseRow(tblWallBoarder_WallSignResponseRow row) => Rows.Remove(row);
            public tblWallBoarder_WallSignResponseRow FindByPkey(System.Guid Pkey) => (tblWallBoarder_WallSignResponseRow)Rows.Find(Pkey);
        }
        public partial class tblWallBoarder_WallSignResponseRow : DataRow {
            private tblWallBoarder_WallSignResponseDataTable tabletblWallBoarder_WallSignResponse;
            internal tblWallBoarder_WallSignResponseRow(DataRowBuilder rb) : base(rb) { this.tabletblWallBoarder_WallSignResponse = (tblWallBoarder_WallSignResponseDataTable)this.Table; }
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblWallBoarder_WallSignResponse.FKSiteColumn]; set => this[this.tabletblWallBoarder_WallSignResponse.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblWallBoarder_WallSignResponse.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblWallBoarder_WallSignResponse.FKSiteColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblWallBoarder_WallSignResponse.PkeyColumn]; set => this[this.tabletblWallBoarder_WallSignResponse.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblWallBoarder_WallSignResponse.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblWallBoarder_WallSignResponse.PkeyColumn] = Convert.DBNull;
            public System.DateTime ResponseDate { get => (System.DateTime)this[this.tabletblWallBoarder_WallSignResponse.ResponseDateColumn]; set => this[this.tabletblWallBoarder_WallSignResponse.ResponseDateColumn] = value; }
            public bool IsResponseDateNull() => this.IsNull(this.tabletblWallBoarder_WallSignResponse.ResponseDateColumn);
            public void SetResponseDateNull() => this[this.tabletblWallBoarder_WallSignResponse.ResponseDateColumn] = Convert.DBNull;
            public string ComportString { get => (string)this[this.tabletblWallBoarder_WallSignResponse.ComportStringColumn]; set => this[this.tabletblWallBoarder_WallSignResponse.ComportStringColumn] = value; }
            public bool IsComportStringNull() => this.IsNull(this.tabletblWallBoarder_WallSignResponse.ComportStringColumn);
            public void SetComportStringNull() => this[this.tabletblWallBoarder_WallSignResponse.ComportStringColumn] = Convert.DBNull;
            public System.Guid FKSign { get => (System.Guid)this[this.tabletblWallBoarder_WallSignResponse.FKSignColumn]; set => this[this.tabletblWallBoarder_WallSignResponse.FKSignColumn] = value; }
            public bool IsFKSignNull() => this.IsNull(this.tabletblWallBoarder_WallSignResponse.FKSignColumn);
            public void SetFKSignNull() => this[this.tabletblWallBoarder_WallSignResponse.FKSignColumn] = Convert.DBNull;
            public int SignReportedAddress { get => (int)this[this.tabletblWallBoarder_WallSignResponse.SignReportedAddressColumn]; set => this[this.tabletblWallBoarder_WallSignResponse.SignReportedAddressColumn] = value; }
            public bool IsSignReportedAddressNull() => this.IsNull(this.tabletblWallBoarder_WallSignResponse.SignReportedAddressColumn);
            public void SetSignReportedAddressNull() => this[this.tabletblWallBoarder_WallSignResponse.SignReportedAddressColumn] = Convert.DBNull;
            public string SignType { get => (string)this[this.tabletblWallBoarder_WallSignResponse.SignTypeColumn]; set => this[this.tabletblWallBoarder_WallSignResponse.SignTypeColumn] = value; }
            public bool IsSignTypeNull() => this.IsNull(this.tabletblWallBoarder_WallSignResponse.SignTypeColumn);
            public void SetSignTypeNull() => this[this.tabletblWallBoarder_WallSignResponse.SignTypeColumn] = Convert.DBNull;
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow { get => (tblEnterpriseConfig_SiteRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblWallBoarder_WallSignResponse"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblWallBoarder_WallSignResponse"]); }
        }
        public partial class tblWallBoarder_PlanDataTable : DSYourSite.DSYourSiteTable<tblWallBoarder_PlanRow> {
            public tblWallBoarder_PlanDataTable() : base("tblWallBoarder_Plan", "FKMessageOutsideBusinessHours", typeof(System.Guid), "FKSignGroup", typeof(System.Guid), "FKSite", typeof(System.Guid), "FKDecision1Message", typeof(System.Guid), "FKScheduledMessage1Pkey", typeof(System.Guid), "FKScheduledMessage2Pkey", typeof(System.Guid), "FKScheduledMessage3Pkey", typeof(System.Guid), "FKDecision2Message", typeof(System.Guid), "FKDecision3Message", typeof(System.Guid), "FKDecision4Message", typeof(System.Guid), "FKDecision1Variable", typeof(System.Guid), "FKDecision2Variable", typeof(System.Guid), "FKDecision3Variable", typeof(System.Guid), "FKDecision4Variable", typeof(System.Guid), "FKBusinessHours", typeof(System.Guid), "FKScheduledMessage1Schedule", typeof(System.Guid), "FKScheduledMessage2Schedule", typeof(System.Guid), "FKScheduledMessage3Schedule", typeof(System.Guid), "FKDecision1Evaluation", typeof(int), "FKDecision2Evaluation", typeof(int), "FKDecision3Evaluation", typeof(int), "FKDecision4Evaluation", typeof(int), "Pkey", typeof(System.Guid), "Name", typeof(string), "Decision1Active", typeof(bool), "Decision1Threshold", typeof(int), "Decision1Beep", typeof(bool), "Decision2Active", typeof(bool), "Decision2Threshold", typeof(int), "Decision2Beep", typeof(bool), "Decision3Active", typeof(bool), "Decision3Threshold", typeof(int), "Decision3Beep", typeof(bool), "Decision4Active", typeof(bool), "Decision4Threshold", typeof(int), "Decision4Beep", typeof(bool), "FKElseMessage", typeof(System.Guid), "ElseMessageBeep", typeof(bool), "ScheduledMessage1Active", typeof(bool), "ScheduledMessage2Active", typeof(bool), "ScheduledMessage3Active", typeof(bool)) { }
            internal tblWallBoarder_PlanDataTable(DataTable table) : base(table) { }
            public DataColumn FKMessageOutsideBusinessHoursColumn => Columns["FKMessageOutsideBusinessHours"];
            public DataColumn FKSignGroupColumn => Columns["FKSignGroup"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn FKDecision1MessageColumn => Columns["FKDecision1Message"];
            public DataColumn FKScheduledMessage1PkeyColumn => Columns["FKScheduledMessage1Pkey"];
            public DataColumn FKScheduledMessage2PkeyColumn => Columns["FKScheduledMessage2Pkey"];
            public DataColumn FKScheduledMessage3PkeyColumn => Columns["FKScheduledMessage3Pkey"];
            public DataColumn FKDecision2MessageColumn => Columns["FKDecision2Message"];
            public DataColumn FKDecision3MessageColumn => Columns["FKDecision3Message"];
            public DataColumn FKDecision4MessageColumn => Columns["FKDecision4Message"];
            public DataColumn FKDecision1VariableColumn => Columns["FKDecision1Variable"];
            public DataColumn FKDecision2VariableColumn => Columns["FKDecision2Variable"];
            public DataColumn FKDecision3VariableColumn => Columns["FKDecision3Variable"];
            public DataColumn FKDecision4VariableColumn => Columns["FKDecision4Variable"];
            public DataColumn FKBusinessHoursColumn => Columns["FKBusinessHours"];
            public DataColumn FKScheduledMessage1ScheduleColumn => Columns["FKScheduledMessage1Schedule"];
            public DataColumn FKScheduledMessage2ScheduleColumn => Columns["FKScheduledMessage2Schedule"];
            public DataColumn FKScheduledMessage3ScheduleColumn => Columns["FKScheduledMessage3Schedule"];
            public DataColumn FKDecision1EvaluationColumn => Columns["FKDecision1Evaluation"];
            public DataColumn FKDecision2EvaluationColumn => Columns["FKDecision2Evaluation"];
            public DataColumn FKDecision3EvaluationColumn => Columns["FKDecision3Evaluation"];
            public DataColumn FKDecision4EvaluationColumn => Columns["FKDecision4Evaluation"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn Decision1ActiveColumn => Columns["Decision1Active"];
            public DataColumn Decision1ThresholdColumn => Columns["Decision1Threshold"];
            public DataColumn Decision1BeepColumn => Columns["Decision1Beep"];
            public DataColumn Decision2ActiveColumn => Columns["Decision2Active"];
            public DataColumn Decision2ThresholdColumn => Columns["Decision2Threshold"];
            public DataColumn Decision2BeepColumn => Columns["Decision2Beep"];
            public DataColumn Decision3ActiveColumn => Columns["Decision3Active"];
            public DataColumn Decision3ThresholdColumn => Columns["Decision3Threshold"];
            public DataColumn Decision3BeepColumn => Columns["Decision3Beep"];
            public DataColumn Decision4ActiveColumn => Columns["Decision4Active"];
            public DataColumn Decision4ThresholdColumn => Columns["Decision4Threshold"];
            public DataColumn Decision4BeepColumn => Columns["Decision4Beep"];
            public DataColumn FKElseMessageColumn => Columns["FKElseMessage"];
            public DataColumn ElseMessageBeepColumn => Columns["ElseMessageBeep"];
            public DataColumn ScheduledMessage1ActiveColumn => Columns["ScheduledMessage1Active"];
            public DataColumn ScheduledMessage2ActiveColumn => Columns["ScheduledMessage2Active"];
            public DataColumn ScheduledMessage3ActiveColumn => Columns["ScheduledMessage3Active"];
            public tblWallBoarder_PlanRow NewtblWallBoarder_PlanRow() => (tblWallBoarder_PlanRow)NewRow();
            public void AddtblWallBoarder_PlanRow(tblWallBoarder_PlanRow row) => Rows.Add(row);
            public void RemovetblWallBoarder_PlanRow(tblWallBoarder_PlanRow row) => Rows.Remove(row);
            public tblWallBoarder_PlanRow FindByPkey(System.Guid Pkey) => (tblWallBoarder_PlanRow)Rows.Find(Pkey);
        }
        public partial class tblWallBoarder_PlanRow : DataRow {
            private tblWallBoarder_PlanDataTable tabletblWallBoarder_Plan;
            internal tblWallBoarder_PlanRow(DataRowBuilder rb) : base(rb) { this.tabletblWallBoarder_Plan = (tblWallBoarder_PlanDataTable)this.Table; }
            public System.Guid FKMessageOutsideBusinessHours { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKMessageOutsideBusinessHoursColumn]; set => this[this.tabletblWallBoarder_Plan.FKMessageOutsideBusinessHoursColumn] = value; }
            public bool IsFKMessageOutsideBusinessHoursNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKMessageOutsideBusinessHoursColumn);
            public void SetFKMessageOutsideBusinessHoursNull() => this[this.tabletblWallBoarder_Plan.FKMessageOutsideBusinessHoursColumn] = Convert.DBNull;
            public System.Guid FKSignGroup { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKSignGroupColumn]; set => this[this.tabletblWallBoarder_Plan.FKSignGroupColumn] = value; }
            public bool IsFKSignGroupNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKSignGroupColumn);
            public void SetFKSignGroupNull() => this[this.tabletblWallBoarder_Plan.FKSignGroupColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKSiteColumn]; set => this[this.tabletblWallBoarder_Plan.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblWallBoarder_Plan.FKSiteColumn] = Convert.DBNull;
            public System.Guid FKDecision1Message { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKDecision1MessageColumn]; set => this[this.tabletblWallBoarder_Plan.FKDecision1MessageColumn] = value; }
            public bool IsFKDecision1MessageNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKDecision1MessageColumn);
            public void SetFKDecision1MessageNull() => this[this.tabletblWallBoarder_Plan.FKDecision1MessageColumn] = Convert.DBNull;
            public System.Guid FKScheduledMessage1Pkey { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKScheduledMessage1PkeyColumn]; set => this[this.tabletblWallBoarder_Plan.FKScheduledMessage1PkeyColumn] = value; }
            public bool IsFKScheduledMessage1PkeyNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKScheduledMessage1PkeyColumn);
            public void SetFKScheduledMessage1PkeyNull() => this[this.tabletblWallBoarder_Plan.FKScheduledMessage1PkeyColumn] = Convert.DBNull;
            public System.Guid FKScheduledMessage2Pkey { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKScheduledMessage2PkeyColumn]; set => this[this.tabletblWallBoarder_Plan.FKScheduledMessage2PkeyColumn] = value; }
            public bool IsFKScheduledMessage2PkeyNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKScheduledMessage2PkeyColumn);
            public void SetFKScheduledMessage2PkeyNull() => this[this.tabletblWallBoarder_Plan.FKScheduledMessage2PkeyColumn] = Convert.DBNull;
            public System.Guid FKScheduledMessage3Pkey { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKScheduledMessage3PkeyColumn]; set => this[this.tabletblWallBoarder_Plan.FKScheduledMessage3PkeyColumn] = value; }
            public bool IsFKScheduledMessage3PkeyNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKScheduledMessage3PkeyColumn);
            public void SetFKScheduledMessage3PkeyNull() => this[this.tabletblWallBoarder_Plan.FKScheduledMessage3PkeyColumn] = Convert.DBNull;
            public System.Guid FKDecision2Message { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKDecision2MessageColumn]; set => this[this.tabletblWallBoarder_Plan.FKDecision2MessageColumn] = value; }
            public bool IsFKDecision2MessageNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKDecision2MessageColumn);
            public void SetFKDecision2MessageNull() => this[this.tabletblWallBoarder_Plan.FKDecision2MessageColumn] = Convert.DBNull;
            public System.Guid FKDecision3Message { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKDecision3MessageColumn]; set => this[this.tabletblWallBoarder_Plan.FKDecision3MessageColumn] = value; }
            public bool IsFKDecision3MessageNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKDecision3MessageColumn);
            public void SetFKDecision3MessageNull() => this[this.tabletblWallBoarder_Plan.FKDecision3MessageColumn] = Convert.DBNull;
            public System.Guid FKDecision4Message { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKDecision4MessageColumn]; set => this[this.tabletblWallBoarder_Plan.FKDecision4MessageColumn] = value; }
            public bool IsFKDecision4MessageNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKDecision4MessageColumn);
            public void SetFKDecision4MessageNull() => this[this.tabletblWallBoarder_Plan.FKDecision4MessageColumn] = Convert.DBNull;
            public System.Guid FKDecision1Variable { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKDecision1VariableColumn]; set => this[this.tabletblWallBoarder_Plan.FKDecision1VariableColumn] = value; }
            public bool IsFKDecision1VariableNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKDecision1VariableColumn);
            public void SetFKDecision1VariableNull() => this[this.tabletblWallBoarder_Plan.FKDecision1VariableColumn] = Convert.DBNull;
            public System.Guid FKDecision2Variable { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKDecision2VariableColumn]; set => this[this.tabletblWallBoarder_Plan.FKDecision2VariableColumn] = value; }
            public bool IsFKDecision2VariableNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKDecision2VariableColumn);
            public void SetFKDecision2VariableNull() => this[this.tabletblWallBoarder_Plan.FKDecision2VariableColumn] = Convert.DBNull;
            public System.Guid FKDecision3Variable { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKDecision3VariableColumn]; set => this[this.tabletblWallBoarder_Plan.FKDecision3VariableColumn] = value; }
            public bool IsFKDecision3VariableNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKDecision3VariableColumn);
            public void SetFKDecision3VariableNull() => this[this.tabletblWallBoarder_Plan.FKDecision3VariableColumn] = Convert.DBNull;
            public System.Guid FKDecision4Variable { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKDecision4VariableColumn]; set => this[this.tabletblWallBoarder_Plan.FKDecision4VariableColumn] = value; }
            public bool IsFKDecision4VariableNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKDecision4VariableColumn);
            public void SetFKDecision4VariableNull() => this[this.tabletblWallBoarder_Plan.FKDecision4VariableColumn] = Convert.DBNull;
            public System.Guid FKBusinessHours { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKBusinessHoursColumn]; set => this[this.tabletblWallBoarder_Plan.FKBusinessHoursColumn] = value; }
            public bool IsFKBusinessHoursNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKBusinessHoursColumn);
            public void SetFKBusinessHoursNull() => this[this.tabletblWallBoarder_Plan.FKBusinessHoursColumn] = Convert.DBNull;
            public System.Guid FKScheduledMessage1Schedule { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKScheduledMessage1ScheduleColumn]; set => this[this.tabletblWallBoarder_Plan.FKScheduledMessage1ScheduleColumn] = value; }
            public bool IsFKScheduledMessage1ScheduleNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKScheduledMessage1ScheduleColumn);
            public void SetFKScheduledMessage1ScheduleNull() => this[this.tabletblWallBoarder_Plan.FKScheduledMessage1ScheduleColumn] = Convert.DBNull;
            public System.Guid FKScheduledMessage2Schedule { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKScheduledMessage2ScheduleColumn]; set => this[this.tabletblWallBoarder_Plan.FKScheduledMessage2ScheduleColumn] = value; }
            public bool IsFKScheduledMessage2ScheduleNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKScheduledMessage2ScheduleColumn);
            public void SetFKScheduledMessage2ScheduleNull() => this[this.tabletblWallBoarder_Plan.FKScheduledMessage2ScheduleColumn] = Convert.DBNull;
            public System.Guid FKScheduledMessage3Schedule { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKScheduledMessage3ScheduleColumn]; set => this[this.tabletblWallBoarder_Plan.FKScheduledMessage3ScheduleColumn] = value; }
            public bool IsFKScheduledMessage3ScheduleNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKScheduledMessage3ScheduleColumn);
            public void SetFKScheduledMessage3ScheduleNull() => this[this.tabletblWallBoarder_Plan.FKScheduledMessage3ScheduleColumn] = Convert.DBNull;
            public int FKDecision1Evaluation { get => (int)this[this.tabletblWallBoarder_Plan.FKDecision1EvaluationColumn]; set => this[this.tabletblWallBoarder_Plan.FKDecision1EvaluationColumn] = value; }
            public bool IsFKDecision1EvaluationNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKDecision1EvaluationColumn);
            public void SetFKDecision1EvaluationNull() => this[this.tabletblWallBoarder_Plan.FKDecision1EvaluationColumn] = Convert.DBNull;
            public int FKDecision2Evaluation { get => (int)this[this.tabletblWallBoarder_Plan.FKDecision2EvaluationColumn]; set => this[this.tabletblWallBoarder_Plan.FKDecision2EvaluationColumn] = value; }
            public bool IsFKDecision2EvaluationNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKDecision2EvaluationColumn);
            public void SetFKDecision2EvaluationNull() => this[this.tabletblWallBoarder_Plan.FKDecision2EvaluationColumn] = Convert.DBNull;
            public int FKDecision3Evaluation { get => (int)this[this.tabletblWallBoarder_Plan.FKDecision3EvaluationColumn]; set => this[this.tabletblWallBoarder_Plan.FKDecision3EvaluationColumn] = value; }
            public bool IsFKDecision3EvaluationNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKDecision3EvaluationColumn);
            public void SetFKDecision3EvaluationNull() => this[this.tabletblWallBoarder_Plan.FKDecision3EvaluationColumn] = Convert.DBNull;
            public int FKDecision4Evaluation { get => (int)this[this.tabletblWallBoarder_Plan.FKDecision4EvaluationColumn]; set => this[this.tabletblWallBoarder_Plan.FKDecision4EvaluationColumn] = value; }
            public bool IsFKDecision4EvaluationNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKDecision4EvaluationColumn);
            public void SetFKDecision4EvaluationNull() => this[this.tabletblWallBoarder_Plan.FKDecision4EvaluationColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblWallBoarder_Plan.PkeyColumn]; set => this[this.tabletblWallBoarder_Plan.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblWallBoarder_Plan.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblWallBoarder_Plan.PkeyColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblWallBoarder_Plan.NameColumn]; set => this[this.tabletblWallBoarder_Plan.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblWallBoarder_Plan.NameColumn);
            public void SetNameNull() => this[this.tabletblWallBoarder_Plan.NameColumn] = Convert.DBNull;
            public bool Decision1Active { get => (bool)this[this.tabletblWallBoarder_Plan.Decision1ActiveColumn]; set => this[this.tabletblWallBoarder_Plan.Decision1ActiveColumn] = value; }
            public bool IsDecision1ActiveNull() => this.IsNull(this.tabletblWallBoarder_Plan.Decision1ActiveColumn);
            public void SetDecision1ActiveNull() => this[this.tabletblWallBoarder_Plan.Decision1ActiveColumn] = Convert.DBNull;
            public int Decision1Threshold { get => (int)this[this.tabletblWallBoarder_Plan.Decision1ThresholdColumn]; set => this[this.tabletblWallBoarder_Plan.Decision1ThresholdColumn] = value; }
            public bool IsDecision1ThresholdNull() => this.IsNull(this.tabletblWallBoarder_Plan.Decision1ThresholdColumn);
            public void SetDecision1ThresholdNull() => this[this.tabletblWallBoarder_Plan.Decision1ThresholdColumn] = Convert.DBNull;
            public bool Decision1Beep { get => (bool)this[this.tabletblWallBoarder_Plan.Decision1BeepColumn]; set => this[this.tabletblWallBoarder_Plan.Decision1BeepColumn] = value; }
            public bool IsDecision1BeepNull() => this.IsNull(this.tabletblWallBoarder_Plan.Decision1BeepColumn);
            public void SetDecision1BeepNull() => this[this.tabletblWallBoarder_Plan.Decision1BeepColumn] = Convert.DBNull;
            public bool Decision2Active { get => (bool)this[this.tabletblWallBoarder_Plan.Decision2ActiveColumn]; set => this[this.tabletblWallBoarder_Plan.Decision2ActiveColumn] = value; }
            public bool IsDecision2ActiveNull() => this.IsNull(this.tabletblWallBoarder_Plan.Decision2ActiveColumn);
            public void SetDecision2ActiveNull() => this[this.tabletblWallBoarder_Plan.Decision2ActiveColumn] = Convert.DBNull;
            public int Decision2Threshold { get => (int)this[this.tabletblWallBoarder_Plan.Decision2ThresholdColumn]; set => this[this.tabletblWallBoarder_Plan.Decision2ThresholdColumn] = value; }
            public bool IsDecision2ThresholdNull() => this.IsNull(this.tabletblWallBoarder_Plan.Decision2ThresholdColumn);
            public void SetDecision2ThresholdNull() => this[this.tabletblWallBoarder_Plan.Decision2ThresholdColumn] = Convert.DBNull;
            public bool Decision2Beep { get => (bool)this[this.tabletblWallBoarder_Plan.Decision2BeepColumn]; set => this[this.tabletblWallBoarder_Plan.Decision2BeepColumn] = value; }
            public bool IsDecision2BeepNull() => this.IsNull(this.tabletblWallBoarder_Plan.Decision2BeepColumn);
            public void SetDecision2BeepNull() => this[this.tabletblWallBoarder_Plan.Decision2BeepColumn] = Convert.DBNull;
            public bool Decision3Active { get => (bool)this[this.tabletblWallBoarder_Plan.Decision3ActiveColumn]; set => this[this.tabletblWallBoarder_Plan.Decision3ActiveColumn] = value; }
            public bool IsDecision3ActiveNull() => this.IsNull(this.tabletblWallBoarder_Plan.Decision3ActiveColumn);
            public void SetDecision3ActiveNull() => this[this.tabletblWallBoarder_Plan.Decision3ActiveColumn] = Convert.DBNull;
            public int Decision3Threshold { get => (int)this[this.tabletblWallBoarder_Plan.Decision3ThresholdColumn]; set => this[this.tabletblWallBoarder_Plan.Decision3ThresholdColumn] = value; }
            public bool IsDecision3ThresholdNull() => this.IsNull(this.tabletblWallBoarder_Plan.Decision3ThresholdColumn);
            public void SetDecision3ThresholdNull() => this[this.tabletblWallBoarder_Plan.Decision3ThresholdColumn] = Convert.DBNull;
            public bool Decision3Beep { get => (bool)this[this.tabletblWallBoarder_Plan.Decision3BeepColumn]; set => this[this.tabletblWallBoarder_Plan.Decision3BeepColumn] = value; }
            public bool IsDecision3BeepNull() => this.IsNull(this.tabletblWallBoarder_Plan.Decision3BeepColumn);
            public void SetDecision3BeepNull() => this[this.tabletblWallBoarder_Plan.Decision3BeepColumn] = Convert.DBNull;
            public bool Decision4Active { get => (bool)this[this.tabletblWallBoarder_Plan.Decision4ActiveColumn]; set => this[this.tabletblWallBoarder_Plan.Decision4ActiveColumn] = value; }
            public bool IsDecision4ActiveNull() => this.IsNull(this.tabletblWallBoarder_Plan.Decision4ActiveColumn);
            public void SetDecision4ActiveNull() => this[this.tabletblWallBoarder_Plan.Decision4ActiveColumn] = Convert.DBNull;
            public int Decision4Threshold { get => (int)this[this.tabletblWallBoarder_Plan.Decision4ThresholdColumn]; set => this[this.tabletblWallBoarder_Plan.Decision4ThresholdColumn] = value; }
            public bool IsDecision4ThresholdNull() => this.IsNull(this.tabletblWallBoarder_Plan.Decision4ThresholdColumn);
            public void SetDecision4ThresholdNull() => this[this.tabletblWallBoarder_Plan.Decision4ThresholdColumn] = Convert.DBNull;
            public bool Decision4Beep { get => (bool)this[this.tabletblWallBoarder_Plan.Decision4BeepColumn]; set => this[this.tabletblWallBoarder_Plan.Decision4BeepColumn] = value; }
            public bool IsDecision4BeepNull() => this.IsNull(this.tabletblWallBoarder_Plan.Decision4BeepColumn);
            public void SetDecision4BeepNull() => this[this.tabletblWallBoarder_Plan.Decision4BeepColumn] = Convert.DBNull;
            public System.Guid FKElseMessage { get => (System.Guid)this[this.tabletblWallBoarder_Plan.FKElseMessageColumn]; set => this[this.tabletblWallBoarder_Plan.FKElseMessageColumn] = value; }
            public bool IsFKElseMessageNull() => this.IsNull(this.tabletblWallBoarder_Plan.FKElseMessageColumn);
            public void SetFKElseMessageNull() => this[this.tabletblWallBoarder_Plan.FKElseMessageColumn] = Convert.DBNull;
            public bool ElseMessageBeep { get => (bool)this[this.tabletblWallBoarder_Plan.ElseMessageBeepColumn]; set => this[this.tabletblWallBoarder_Plan.ElseMessageBeepColumn] = value; }
            public bool IsElseMessageBeepNull() => this.IsNull(this.tabletblWallBoarder_Plan.ElseMessageBeepColumn);
            public void SetElseMessageBeepNull() => this[this.tabletblWallBoarder_Plan.ElseMessageBeepColumn] = Convert.DBNull;
            public bool ScheduledMessage1Active { get => (bool)this[this.tabletblWallBoarder_Plan.ScheduledMessage1ActiveColumn]; set => this[this.tabletblWallBoarder_Plan.ScheduledMessage1ActiveColumn] = value; }
            public bool IsScheduledMessage1ActiveNull() => this.IsNull(this.tabletblWallBoarder_Plan.ScheduledMessage1ActiveColumn);
            public void SetScheduledMessage1ActiveNull() => this[this.tabletblWallBoarder_Plan.ScheduledMessage1ActiveColumn] = Convert.DBNull;
            public bool ScheduledMessage2Active { get => (bool)this[this.tabletblWallBoarder_Plan.ScheduledMessage2ActiveColumn]; set => this[this.tabletblWallBoarder_Plan.ScheduledMessage2ActiveColumn] = value; }
            public bool IsScheduledMessage2ActiveNull() => this.IsNull(this.tabletblWallBoarder_Plan.ScheduledMessage2ActiveColumn);
            public void SetScheduledMessage2ActiveNull() => this[this.tabletblWallBoarder_Plan.ScheduledMessage2ActiveColumn] = Convert.DBNull;
            public bool ScheduledMessage3Active { get => (bool)this[this.tabletblWallBoarder_Plan.ScheduledMessage3ActiveColumn]; set => this[this.tabletblWallBoarder_Plan.ScheduledMessage3ActiveColumn] = value; }
            public bool IsScheduledMessage3ActiveNull() => this.IsNull(this.tabletblWallBoarder_Plan.ScheduledMessage3ActiveColumn);
            public void SetScheduledMessage3ActiveNull() => this[this.tabletblWallBoarder_Plan.ScheduledMessage3ActiveColumn] = Convert.DBNull;
            public tblWallBoarder_MessageRow tblWallBoarder_MessageRowByFK_OutsideHours_Message { get => (tblWallBoarder_MessageRow)this.GetParentRow(this.Table.ParentRelations["FK_OutsideHours_Message"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_OutsideHours_Message"]); }
            public tblWallBoarder_SignGroupRow tblWallBoarder_SignGroupRow { get => (tblWallBoarder_SignGroupRow)this.GetParentRow(this.Table.ParentRelations["FK_PLAN_SignGroup"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_PLAN_SignGroup"]); }
            public tblWallBoarder_ServiceRow tblWallBoarder_ServiceRow { get => (tblWallBoarder_ServiceRow)this.GetParentRow(this.Table.ParentRelations["FK_Plan_Site"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_Plan_Site"]); }
            public tblWallBoarder_MessageRow tblWallBoarder_MessageRowByFK_tblWallBoarder_Plan_tblWallBoarder_Message { get => (tblWallBoarder_MessageRow)this.GetParentRow(this.Table.ParentRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Message"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Message"]); }
            public tblWallBoarder_MessageRow tblWallBoarder_MessageRowByFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled1 { get => (tblWallBoarder_MessageRow)this.GetParentRow(this.Table.ParentRelations["FK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled1"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled1"]); }
            public tblWallBoarder_MessageRow tblWallBoarder_MessageRowByFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled2 { get => (tblWallBoarder_MessageRow)this.GetParentRow(this.Table.ParentRelations["FK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled2"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled2"]); }
            public tblWallBoarder_MessageRow tblWallBoarder_MessageRowByFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled3 { get => (tblWallBoarder_MessageRow)this.GetParentRow(this.Table.ParentRelations["FK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled3"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled3"]); }
            public tblWallBoarder_MessageRow tblWallBoarder_MessageRowByFK_tblWallBoarder_Plan_tblWallBoarder_Message1 { get => (tblWallBoarder_MessageRow)this.GetParentRow(this.Table.ParentRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Message1"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Message1"]); }
            public tblWallBoarder_MessageRow tblWallBoarder_MessageRowByFK_tblWallBoarder_Plan_tblWallBoarder_Message2 { get => (tblWallBoarder_MessageRow)this.GetParentRow(this.Table.ParentRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Message2"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Message2"]); }
            public tblWallBoarder_MessageRow tblWallBoarder_MessageRowByFK_tblWallBoarder_Plan_tblWallBoarder_Message3 { get => (tblWallBoarder_MessageRow)this.GetParentRow(this.Table.ParentRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Message3"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Message3"]); }
            public tblWallBoarder_VariableRow tblWallBoarder_VariableRowByFK_tblWallBoarder_Plan_tblWallBoarder_Variable { get => (tblWallBoarder_VariableRow)this.GetParentRow(this.Table.ParentRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Variable"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Variable"]); }
            public tblWallBoarder_VariableRow tblWallBoarder_VariableRowByFK_tblWallBoarder_Plan_tblWallBoarder_Variable1 { get => (tblWallBoarder_VariableRow)this.GetParentRow(this.Table.ParentRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Variable1"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Variable1"]); }
            public tblWallBoarder_VariableRow tblWallBoarder_VariableRowByFK_tblWallBoarder_Plan_tblWallBoarder_Variable2 { get => (tblWallBoarder_VariableRow)this.GetParentRow(this.Table.ParentRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Variable2"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Variable2"]); }
            public tblWallBoarder_VariableRow tblWallBoarder_VariableRowByFK_tblWallBoarder_Plan_tblWallBoarder_Variable3 { get => (tblWallBoarder_VariableRow)this.GetParentRow(this.Table.ParentRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Variable3"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Variable3"]); }
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow { get => (tblEnterpriseConfig_SiteRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblWallBoarder_Plan"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblWallBoarder_Plan"]); }
            public tblConfig_ScheduleRow tblConfig_ScheduleRowBytblConfig_Schedule_tblWallBoarder_Plan { get => (tblConfig_ScheduleRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Schedule_tblWallBoarder_Plan"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Schedule_tblWallBoarder_Plan"]); }
            public tblConfig_ScheduleRow tblConfig_ScheduleRowBytblConfig_Schedule_tblWallBoarder_Plan1 { get => (tblConfig_ScheduleRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Schedule_tblWallBoarder_Plan1"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Schedule_tblWallBoarder_Plan1"]); }
            public tblConfig_ScheduleRow tblConfig_ScheduleRowBytblConfig_Schedule_tblWallBoarder_Plan2 { get => (tblConfig_ScheduleRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Schedule_tblWallBoarder_Plan2"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Schedule_tblWallBoarder_Plan2"]); }
            public tblConfig_ScheduleRow tblConfig_ScheduleRowBytblConfig_Schedule_tblWallBoarder_Plan3 { get => (tblConfig_ScheduleRow)this.GetParentRow(this.Table.ParentRelations["tblConfig_Schedule_tblWallBoarder_Plan3"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Schedule_tblWallBoarder_Plan3"]); }
            public tblLookup_WallSignEvaluationTypeRow tblLookup_WallSignEvaluationTypeRowBytblLookup_WallSignEvaluationType_tblWallBoarder_Plan { get => (tblLookup_WallSignEvaluationTypeRow)this.GetParentRow(this.Table.ParentRelations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan"]); }
            public tblLookup_WallSignEvaluationTypeRow tblLookup_WallSignEvaluationTypeRowBytblLookup_WallSignEvaluationType_tblWallBoarder_Plan1 { get => (tblLookup_WallSignEvaluationTypeRow)this.GetParentRow(this.Table.ParentRelations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan1"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan1"]); }
            public tblLookup_WallSignEvaluationTypeRow tblLookup_WallSignEvaluationTypeRowBytblLookup_WallSignEvaluationType_tblWallBoarder_Plan2 { get => (tblLookup_WallSignEvaluationTypeRow)this.GetParentRow(this.Table.ParentRelations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan2"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan2"]); }
            public tblLookup_WallSignEvaluationTypeRow tblLookup_WallSignEvaluationTypeRowBytblLookup_WallSignEvaluationType_tblWallBoarder_Plan3 { get => (tblLookup_WallSignEvaluationTypeRow)this.GetParentRow(this.Table.ParentRelations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan3"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan3"]); }
        }
        public partial class tblWallBoarder_ServiceDataTable : DSYourSite.DSYourSiteTable<tblWallBoarder_ServiceRow> {
            public tblWallBoarder_ServiceDataTable() : base("tblWallBoarder_Service", "FKSite", typeof(System.Guid), "FKPriorityMessage", typeof(System.Guid), "FKComputerName", typeof(System.Guid), "DateAssigned", typeof(System.DateTime), "OnLine", typeof(bool), "PriorityMessageActive", typeof(bool), "dbLastLoaded", typeof(System.DateTime), "dbLoadedLog", typeof(string), "ErrorsInResponding", typeof(int), "PriorityMessageBeep", typeof(bool), "CountDown", typeof(int)) { this.PrimaryKey = new[] { Columns["FKSite"] }; }
            public tblWallBoarder_ServiceRow FindByFKSite(System.Guid FKSite) => (tblWallBoarder_ServiceRow)Rows.Find(new object[] { FKSite });
            internal tblWallBoarder_ServiceDataTable(DataTable table) : base(table) { }
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn FKPriorityMessageColumn => Columns["FKPriorityMessage"];
            public DataColumn FKComputerNameColumn => Columns["FKComputerName"];
            public DataColumn DateAssignedColumn => Columns["DateAssigned"];
            public DataColumn OnLineColumn => Columns["OnLine"];
            public DataColumn PriorityMessageActiveColumn => Columns["PriorityMessageActive"];
            public DataColumn dbLastLoadedColumn => Columns["dbLastLoaded"];
            public DataColumn dbLoadedLogColumn => Columns["dbLoadedLog"];
            public DataColumn ErrorsInRespondingColumn => Columns["ErrorsInResponding"];
            public DataColumn PriorityMessageBeepColumn => Columns["PriorityMessageBeep"];
            public DataColumn CountDownColumn => Columns["CountDown"];
            public tblWallBoarder_ServiceRow NewtblWallBoarder_ServiceRow() => (tblWallBoarder_ServiceRow)NewRow();
            public void AddtblWallBoarder_ServiceRow(tblWallBoarder_ServiceRow row) => Rows.Add(row);
            public void RemovetblWallBoarder_ServiceRow(tblWallBoarder_ServiceRow row) => Rows.Remove(row);
        }
        public partial class tblWallBoarder_ServiceRow : DataRow {
            private tblWallBoarder_ServiceDataTable tabletblWallBoarder_Service;
            internal tblWallBoarder_ServiceRow(DataRowBuilder rb) : base(rb) { this.tabletblWallBoarder_Service = (tblWallBoarder_ServiceDataTable)this.Table; }
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblWallBoarder_Service.FKSiteColumn]; set => this[this.tabletblWallBoarder_Service.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblWallBoarder_Service.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblWallBoarder_Service.FKSiteColumn] = Convert.DBNull;
            public System.Guid FKPriorityMessage { get => (System.Guid)this[this.tabletblWallBoarder_Service.FKPriorityMessageColumn]; set => this[this.tabletblWallBoarder_Service.FKPriorityMessageColumn] = value; }
            public bool IsFKPriorityMessageNull() => this.IsNull(this.tabletblWallBoarder_Service.FKPriorityMessageColumn);
            public void SetFKPriorityMessageNull() => this[this.tabletblWallBoarder_Service.FKPriorityMessageColumn] = Convert.DBNull;
            public System.Guid FKComputerName { get => (System.Guid)this[this.tabletblWallBoarder_Service.FKComputerNameColumn]; set => this[this.tabletblWallBoarder_Service.FKComputerNameColumn] = value; }
            public bool IsFKComputerNameNull() => this.IsNull(this.tabletblWallBoarder_Service.FKComputerNameColumn);
            public void SetFKComputerNameNull() => this[this.tabletblWallBoarder_Service.FKComputerNameColumn] = Convert.DBNull;
            public System.DateTime DateAssigned { get => (System.DateTime)this[this.tabletblWallBoarder_Service.DateAssignedColumn]; set => this[this.tabletblWallBoarder_Service.DateAssignedColumn] = value; }
            public bool IsDateAssignedNull() => this.IsNull(this.tabletblWallBoarder_Service.DateAssignedColumn);
            public void SetDateAssignedNull() => this[this.tabletblWallBoarder_Service.DateAssignedColumn] = Convert.DBNull;
            public bool OnLine { get => (bool)this[this.tabletblWallBoarder_Service.OnLineColumn]; set => this[this.tabletblWallBoarder_Service.OnLineColumn] = value; }
            public bool IsOnLineNull() => this.IsNull(this.tabletblWallBoarder_Service.OnLineColumn);
            public void SetOnLineNull() => this[this.tabletblWallBoarder_Service.OnLineColumn] = Convert.DBNull;
            public bool PriorityMessageActive { get => (bool)this[this.tabletblWallBoarder_Service.PriorityMessageActiveColumn]; set => this[this.tabletblWallBoarder_Service.PriorityMessageActiveColumn] = value; }
            public bool IsPriorityMessageActiveNull() => this.IsNull(this.tabletblWallBoarder_Service.PriorityMessageActiveColumn);
            public void SetPriorityMessageActiveNull() => this[this.tabletblWallBoarder_Service.PriorityMessageActiveColumn] = Convert.DBNull;
            public System.DateTime dbLastLoaded { get => (System.DateTime)this[this.tabletblWallBoarder_Service.dbLastLoadedColumn]; set => this[this.tabletblWallBoarder_Service.dbLastLoadedColumn] = value; }
            public bool IsdbLastLoadedNull() => this.IsNull(this.tabletblWallBoarder_Service.dbLastLoadedColumn);
            public void SetdbLastLoadedNull() => this[this.tabletblWallBoarder_Service.dbLastLoadedColumn] = Convert.DBNull;
            public string dbLoadedLog { get => (string)this[this.tabletblWallBoarder_Service.dbLoadedLogColumn]; set => this[this.tabletblWallBoarder_Service.dbLoadedLogColumn] = value; }
            public bool IsdbLoadedLogNull() => this.IsNull(this.tabletblWallBoarder_Service.dbLoadedLogColumn);
            public void SetdbLoadedLogNull() => this[this.tabletblWallBoarder_Service.dbLoadedLogColumn] = Convert.DBNull;
            public int ErrorsInResponding { get => (int)this[this.tabletblWallBoarder_Service.ErrorsInRespondingColumn]; set => this[this.tabletblWallBoarder_Service.ErrorsInRespondingColumn] = value; }
            public bool IsErrorsInRespondingNull() => this.IsNull(this.tabletblWallBoarder_Service.ErrorsInRespondingColumn);
            public void SetErrorsInRespondingNull() => this[this.tabletblWallBoarder_Service.ErrorsInRespondingColumn] = Convert.DBNull;
            public bool PriorityMessageBeep { get => (bool)this[this.tabletblWallBoarder_Service.PriorityMessageBeepColumn]; set => this[this.tabletblWallBoarder_Service.PriorityMessageBeepColumn] = value; }
            public bool IsPriorityMessageBeepNull() => this.IsNull(this.tabletblWallBoarder_Service.PriorityMessageBeepColumn);
            public void SetPriorityMessageBeepNull() => this[this.tabletblWallBoarder_Service.PriorityMessageBeepColumn] = Convert.DBNull;
            public int CountDown { get => (int)this[this.tabletblWallBoarder_Service.CountDownColumn]; set => this[this.tabletblWallBoarder_Service.CountDownColumn] = value; }
            public bool IsCountDownNull() => this.IsNull(this.tabletblWallBoarder_Service.CountDownColumn);
            public void SetCountDownNull() => this[this.tabletblWallBoarder_Service.CountDownColumn] = Convert.DBNull;
            public tblWallBoarder_MessageRow[] GettblWallBoarder_MessageRows() => (tblWallBoarder_MessageRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblWallBoarder_Message_tblWallBoarder_Service"]);
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRows() => (tblWallBoarder_PlanRow[])this.GetChildRows(this.Table.ChildRelations["FK_Plan_Site"]);
            public tblWallBoarder_SignGroupRow[] GettblWallBoarder_SignGroupRows() => (tblWallBoarder_SignGroupRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblWallBoarder_SignGroup_tblWallBoarder_Service"]);
            public tblWallBoarder_VariableRow[] GettblWallBoarder_VariableRows() => (tblWallBoarder_VariableRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblWallBoarder_Variable_tblWallBoarder_Service"]);
            public tblWallBoarder_MessageRow tblWallBoarder_MessageRow { get => (tblWallBoarder_MessageRow)this.GetParentRow(this.Table.ParentRelations["FK_tblWallboarder_Servce_TblWallboarder_Message"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblWallboarder_Servce_TblWallboarder_Message"]); }
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow { get => (tblEnterpriseConfig_SiteRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblWallBoarder_Service"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblWallBoarder_Service"]); }
            public tblEnterprise_ComputerRow tblEnterprise_ComputerRow { get => (tblEnterprise_ComputerRow)this.GetParentRow(this.Table.ParentRelations["tblEnterprise_Computer_tblWallBoarder_Service"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterprise_Computer_tblWallBoarder_Service"]); }
        }
        public partial class tblWallBoarder_SignDataTable : DSYourSite.DSYourSiteTable<tblWallBoarder_SignRow> {
            public tblWallBoarder_SignDataTable() : base("tblWallBoarder_Sign", "FKSignGroup", typeof(System.Guid), "Pkey", typeof(System.Guid), "FKSignMemory", typeof(int), "Name", typeof(string), "Address", typeof(int), "Connectivity", typeof(string), "ComportsOK", typeof(bool), "ComportString", typeof(string), "ResetSignNoRespondMidnight", typeof(bool)) { }
            internal tblWallBoarder_SignDataTable(DataTable table) : base(table) { }
            public DataColumn FKSignGroupColumn => Columns["FKSignGroup"];
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKSignMemoryColumn => Columns["FKSignMemory"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn AddressColumn => Columns["Address"];
            public DataColumn ConnectivityColumn => Columns["Connectivity"];
            public DataColumn ComportsOKColumn => Columns["ComportsOK"];
            public DataColumn ComportStringColumn => Columns["ComportString"];
            public DataColumn ResetSignNoRespondMidnightColumn => Columns["ResetSignNoRespondMidnight"];
            public tblWallBoarder_SignRow NewtblWallBoarder_SignRow() => (tblWallBoarder_SignRow)NewRow();
            public void AddtblWallBoarder_SignRow(tblWallBoarder_SignRow row) => Rows.Add(row);
            public void RemovetblWallBoarder_SignRow(tblWallBoarder_SignRow row) => Rows.Remove(row);
            public tblWallBoarder_SignRow FindByPkey(System.Guid Pkey) => (tblWallBoarder_SignRow)Rows.Find(Pkey);
        }
        public partial class tblWallBoarder_SignRow : DataRow {
            private tblWallBoarder_SignDataTable tabletblWallBoarder_Sign;
            internal tblWallBoarder_SignRow(DataRowBuilder rb) : base(rb) { this.tabletblWallBoarder_Sign = (tblWallBoarder_SignDataTable)this.Table; }
            public System.Guid FKSignGroup { get => (System.Guid)this[this.tabletblWallBoarder_Sign.FKSignGroupColumn]; set => this[this.tabletblWallBoarder_Sign.FKSignGroupColumn] = value; }
            public bool IsFKSignGroupNull() => this.IsNull(this.tabletblWallBoarder_Sign.FKSignGroupColumn);
            public void SetFKSignGroupNull() => this[this.tabletblWallBoarder_Sign.FKSignGroupColumn] = Convert.DBNull;
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblWallBoarder_Sign.PkeyColumn]; set => this[this.tabletblWallBoarder_Sign.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblWallBoarder_Sign.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblWallBoarder_Sign.PkeyColumn] = Convert.DBNull;
            public int FKSignMemory { get => (int)this[this.tabletblWallBoarder_Sign.FKSignMemoryColumn]; set => this[this.tabletblWallBoarder_Sign.FKSignMemoryColumn] = value; }
            public bool IsFKSignMemoryNull() => this.IsNull(this.tabletblWallBoarder_Sign.FKSignMemoryColumn);
            public void SetFKSignMemoryNull() => this[this.tabletblWallBoarder_Sign.FKSignMemoryColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblWallBoarder_Sign.NameColumn]; set => this[this.tabletblWallBoarder_Sign.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblWallBoarder_Sign.NameColumn);
            public void SetNameNull() => this[this.tabletblWallBoarder_Sign.NameColumn] = Convert.DBNull;
            public int Address { get => (int)this[this.tabletblWallBoarder_Sign.AddressColumn]; set => this[this.tabletblWallBoarder_Sign.AddressColumn] = value; }
            public bool IsAddressNull() => this.IsNull(this.tabletblWallBoarder_Sign.AddressColumn);
            public void SetAddressNull() => this[this.tabletblWallBoarder_Sign.AddressColumn] = Convert.DBNull;
            public string Connectivity { get => (string)this[this.tabletblWallBoarder_Sign.ConnectivityColumn]; set => this[this.tabletblWallBoarder_Sign.ConnectivityColumn] = value; }
            public bool IsConnectivityNull() => this.IsNull(this.tabletblWallBoarder_Sign.ConnectivityColumn);
            public void SetConnectivityNull() => this[this.tabletblWallBoarder_Sign.ConnectivityColumn] = Convert.DBNull;
            public bool ComportsOK { get => (bool)this[this.tabletblWallBoarder_Sign.ComportsOKColumn]; set => this[this.tabletblWallBoarder_Sign.ComportsOKColumn] = value; }
            public bool IsComportsOKNull() => this.IsNull(this.tabletblWallBoarder_Sign.ComportsOKColumn);
            public void SetComportsOKNull() => this[this.tabletblWallBoarder_Sign.ComportsOKColumn] = Convert.DBNull;
            public string ComportString { get => (string)this[this.tabletblWallBoarder_Sign.ComportStringColumn]; set => this[this.tabletblWallBoarder_Sign.ComportStringColumn] = value; }
            public bool IsComportStringNull() => this.IsNull(this.tabletblWallBoarder_Sign.ComportStringColumn);
            public void SetComportStringNull() => this[this.tabletblWallBoarder_Sign.ComportStringColumn] = Convert.DBNull;
            public bool ResetSignNoRespondMidnight { get => (bool)this[this.tabletblWallBoarder_Sign.ResetSignNoRespondMidnightColumn]; set => this[this.tabletblWallBoarder_Sign.ResetSignNoRespondMidnightColumn] = value; }
            public bool IsResetSignNoRespondMidnightNull() => this.IsNull(this.tabletblWallBoarder_Sign.ResetSignNoRespondMidnightColumn);
            public void SetResetSignNoRespondMidnightNull() => this[this.tabletblWallBoarder_Sign.ResetSignNoRespondMidnightColumn] = Convert.DBNull;
            public tblWallBoarder_WallSign_FirmWareRow[] GettblWallBoarder_WallSign_FirmWareRows() => (tblWallBoarder_WallSign_FirmWareRow[])this.GetChildRows(this.Table.ChildRelations["FK_FirmWare_Sign"]);
            public tblWallBoarder_SignGroupRow tblWallBoarder_SignGroupRow { get => (tblWallBoarder_SignGroupRow)this.GetParentRow(this.Table.ParentRelations["FK_tblWallBoarder_Sign_tblWallBoarder_SignGroup"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblWallBoarder_Sign_tblWallBoarder_SignGroup"]); }
            public tblLookup_WallSignMemoryRow tblLookup_WallSignMemoryRow { get => (tblLookup_WallSignMemoryRow)this.GetParentRow(this.Table.ParentRelations["tblLookup_WallSignMemory_tblWallBoarder_Sign"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblLookup_WallSignMemory_tblWallBoarder_Sign"]); }
        }
        public partial class tblWallBoarder_SignGroupDataTable : DSYourSite.DSYourSiteTable<tblWallBoarder_SignGroupRow> {
            public tblWallBoarder_SignGroupDataTable() : base("tblWallBoarder_SignGroup", "Pkey", typeof(System.Guid), "FKSite", typeof(System.Guid), "Name", typeof(string), "SecondsToUpdateWallsigns", typeof(int), "FullRefreshAllWallSigns", typeof(int), "FullRefreshAllACDVariables", typeof(int), "AllTransSingleSign", typeof(bool), "VariableUpdatesToSingleSign", typeof(bool), "MinQuietTimeBetweenAnyUpdateToWallboarder", typeof(int), "MinDisplayTimeForAMessage", typeof(int), "MinQuietTimeAfterBeepIsSent", typeof(int)) { }
            internal tblWallBoarder_SignGroupDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn SecondsToUpdateWallsignsColumn => Columns["SecondsToUpdateWallsigns"];
            public DataColumn FullRefreshAllWallSignsColumn => Columns["FullRefreshAllWallSigns"];
            public DataColumn FullRefreshAllACDVariablesColumn => Columns["FullRefreshAllACDVariables"];
            public DataColumn AllTransSingleSignColumn => Columns["AllTransSingleSign"];
            public DataColumn VariableUpdatesToSingleSignColumn => Columns["VariableUpdatesToSingleSign"];
            public DataColumn MinQuietTimeBetweenAnyUpdateToWallboarderColumn => Columns["MinQuietTimeBetweenAnyUpdateToWallboarder"];
            public DataColumn MinDisplayTimeForAMessageColumn => Columns["MinDisplayTimeForAMessage"];
            public DataColumn MinQuietTimeAfterBeepIsSentColumn => Columns["MinQuietTimeAfterBeepIsSent"];
            public tblWallBoarder_SignGroupRow NewtblWallBoarder_SignGroupRow() => (tblWallBoarder_SignGroupRow)NewRow();
            public void AddtblWallBoarder_SignGroupRow(tblWallBoarder_SignGroupRow row) => Rows.Add(row);
            public void RemovetblWallBoarder_SignGroupRow(tblWallBoarder_SignGroupRow row) => Rows.Remove(row);
            public tblWallBoarder_SignGroupRow FindByPkey(System.Guid Pkey) => (tblWallBoarder_SignGroupRow)Rows.Find(Pkey);
        }
        public partial class tblWallBoarder_SignGroupRow : DataRow {
            private tblWallBoarder_SignGroupDataTable tabletblWallBoarder_SignGroup;
            internal tblWallBoarder_SignGroupRow(DataRowBuilder rb) : base(rb) { this.tabletblWallBoarder_SignGroup = (tblWallBoarder_SignGroupDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblWallBoarder_SignGroup.PkeyColumn]; set => this[this.tabletblWallBoarder_SignGroup.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblWallBoarder_SignGroup.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblWallBoarder_SignGroup.PkeyColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblWallBoarder_SignGroup.FKSiteColumn]; set => this[this.tabletblWallBoarder_SignGroup.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblWallBoarder_SignGroup.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblWallBoarder_SignGroup.FKSiteColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblWallBoarder_SignGroup.NameColumn]; set => this[this.tabletblWallBoarder_SignGroup.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblWallBoarder_SignGroup.NameColumn);
            public void SetNameNull() => this[this.tabletblWallBoarder_SignGroup.NameColumn] = Convert.DBNull;
            public int SecondsToUpdateWallsigns { get => (int)this[this.tabletblWallBoarder_SignGroup.SecondsToUpdateWallsignsColumn]; set => this[this.tabletblWallBoarder_SignGroup.SecondsToUpdateWallsignsColumn] = value; }
            public bool IsSecondsToUpdateWallsignsNull() => this.IsNull(this.tabletblWallBoarder_SignGroup.SecondsToUpdateWallsignsColumn);
            public void SetSecondsToUpdateWallsignsNull() => this[this.tabletblWallBoarder_SignGroup.SecondsToUpdateWallsignsColumn] = Convert.DBNull;
            public int FullRefreshAllWallSigns { get => (int)this[this.tabletblWallBoarder_SignGroup.FullRefreshAllWallSignsColumn]; set => this[this.tabletblWallBoarder_SignGroup.FullRefreshAllWallSignsColumn] = value; }
            public bool IsFullRefreshAllWallSignsNull() => this.IsNull(this.tabletblWallBoarder_SignGroup.FullRefreshAllWallSignsColumn);
            public void SetFullRefreshAllWallSignsNull() => this[this.tabletblWallBoarder_SignGroup.FullRefreshAllWallSignsColumn] = Convert.DBNull;
            public int FullRefreshAllACDVariables { get => (int)this[this.tabletblWallBoarder_SignGroup.FullRefreshAllACDVariablesColumn]; set => this[this.tabletblWallBoarder_SignGroup.FullRefreshAllACDVariablesColumn] = value; }
            public bool IsFullRefreshAllACDVariablesNull() => this.IsNull(this.tabletblWallBoarder_SignGroup.FullRefreshAllACDVariablesColumn);
            public void SetFullRefreshAllACDVariablesNull() => this[this.tabletblWallBoarder_SignGroup.FullRefreshAllACDVariablesColumn] = Convert.DBNull;
            public bool AllTransSingleSign { get => (bool)this[this.tabletblWallBoarder_SignGroup.AllTransSingleSignColumn]; set => this[this.tabletblWallBoarder_SignGroup.AllTransSingleSignColumn] = value; }
            public bool IsAllTransSingleSignNull() => this.IsNull(this.tabletblWallBoarder_SignGroup.AllTransSingleSignColumn);
            public void SetAllTransSingleSignNull() => this[this.tabletblWallBoarder_SignGroup.AllTransSingleSignColumn] = Convert.DBNull;
            public bool VariableUpdatesToSingleSign { get => (bool)this[this.tabletblWallBoarder_SignGroup.VariableUpdatesToSingleSignColumn]; set => this[this.tabletblWallBoarder_SignGroup.VariableUpdatesToSingleSignColumn] = value; }
            public bool IsVariableUpdatesToSingleSignNull() => this.IsNull(this.tabletblWallBoarder_SignGroup.VariableUpdatesToSingleSignColumn);
            public void SetVariableUpdatesToSingleSignNull() => this[this.tabletblWallBoarder_SignGroup.VariableUpdatesToSingleSignColumn] = Convert.DBNull;
            public int MinQuietTimeBetweenAnyUpdateToWallboarder { get => (int)this[this.tabletblWallBoarder_SignGroup.MinQuietTimeBetweenAnyUpdateToWallboarderColumn]; set => this[this.tabletblWallBoarder_SignGroup.MinQuietTimeBetweenAnyUpdateToWallboarderColumn] = value; }
            public bool IsMinQuietTimeBetweenAnyUpdateToWallboarderNull() => this.IsNull(this.tabletblWallBoarder_SignGroup.MinQuietTimeBetweenAnyUpdateToWallboarderColumn);
            public void SetMinQuietTimeBetweenAnyUpdateToWallboarderNull() => this[this.tabletblWallBoarder_SignGroup.MinQuietTimeBetweenAnyUpdateToWallboarderColumn] = Convert.DBNull;
            public int MinDisplayTimeForAMessage { get => (int)this[this.tabletblWallBoarder_SignGroup.MinDisplayTimeForAMessageColumn]; set => this[this.tabletblWallBoarder_SignGroup.MinDisplayTimeForAMessageColumn] = value; }
            public bool IsMinDisplayTimeForAMessageNull() => this.IsNull(this.tabletblWallBoarder_SignGroup.MinDisplayTimeForAMessageColumn);
            public void SetMinDisplayTimeForAMessageNull() => this[this.tabletblWallBoarder_SignGroup.MinDisplayTimeForAMessageColumn] = Convert.DBNull;
            public int MinQuietTimeAfterBeepIsSent { get => (int)this[this.tabletblWallBoarder_SignGroup.MinQuietTimeAfterBeepIsSentColumn]; set => this[this.tabletblWallBoarder_SignGroup.MinQuietTimeAfterBeepIsSentColumn] = value; }
            public bool IsMinQuietTimeAfterBeepIsSentNull() => this.IsNull(this.tabletblWallBoarder_SignGroup.MinQuietTimeAfterBeepIsSentColumn);
            public void SetMinQuietTimeAfterBeepIsSentNull() => this[this.tabletblWallBoarder_SignGroup.MinQuietTimeAfterBeepIsSentColumn] = Convert.DBNull;
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRows() => (tblWallBoarder_PlanRow[])this.GetChildRows(this.Table.ChildRelations["FK_PLAN_SignGroup"]);
            public tblWallBoarder_SignRow[] GettblWallBoarder_SignRows() => (tblWallBoarder_SignRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblWallBoarder_Sign_tblWallBoarder_SignGroup"]);
            public tblWallBoarder_ServiceRow tblWallBoarder_ServiceRow { get => (tblWallBoarder_ServiceRow)this.GetParentRow(this.Table.ParentRelations["FK_tblWallBoarder_SignGroup_tblWallBoarder_Service"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblWallBoarder_SignGroup_tblWallBoarder_Service"]); }
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow { get => (tblEnterpriseConfig_SiteRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblWallBoarder_SignGroup"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblWallBoarder_SignGroup"]); }
        }
        public partial class tblWallBoarder_VariableDataTable : DSYourSite.DSYourSiteTable<tblWallBoarder_VariableRow> {
            public tblWallBoarder_VariableDataTable() : base("tblWallBoarder_Variable", "Pkey", typeof(System.Guid), "FKSite", typeof(System.Guid), "FKACDVariableType", typeof(int), "FKColor1", typeof(int), "FKColor2", typeof(int), "FKElseColor", typeof(int), "FKJustification", typeof(int), "FKVariableSourceType", typeof(int), "VariableID", typeof(int), "Name", typeof(string), "LongName", typeof(string), "IsActive", typeof(bool), "Width", typeof(int), "FKDeviceKey", typeof(System.Guid), "Color1Threshold", typeof(int), "Color2Threshold", typeof(int)) { }
            internal tblWallBoarder_VariableDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public DataColumn FKACDVariableTypeColumn => Columns["FKACDVariableType"];
            public DataColumn FKColor1Column => Columns["FKColor1"];
            public DataColumn FKColor2Column => Columns["FKColor2"];
            public DataColumn FKElseColorColumn => Columns["FKElseColor"];
            public DataColumn FKJustificationColumn => Columns["FKJustification"];
            public DataColumn FKVariableSourceTypeColumn => Columns["FKVariableSourceType"];
            public DataColumn VariableIDColumn => Columns["VariableID"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn LongNameColumn => Columns["LongName"];
            public DataColumn IsActiveColumn => Columns["IsActive"];
            public DataColumn WidthColumn => Columns["Width"];
            public DataColumn FKDeviceKeyColumn => Columns["FKDeviceKey"];
            public DataColumn Color1ThresholdColumn => Columns["Color1Threshold"];
            public DataColumn Color2ThresholdColumn => Columns["Color2Threshold"];
            public tblWallBoarder_VariableRow NewtblWallBoarder_VariableRow() => (tblWallBoarder_VariableRow)NewRow();
            public void AddtblWallBoarder_VariableRow(tblWallBoarder_VariableRow row) => Rows.Add(row);
            public void RemovetblWallBoarder_VariableRow(tblWallBoarder_VariableRow row) => Rows.Remove(row);
            public tblWallBoarder_VariableRow FindByPkey(System.Guid Pkey) => (tblWallBoarder_VariableRow)Rows.Find(Pkey);
        }
        public partial class tblWallBoarder_VariableRow : DataRow {
            private tblWallBoarder_VariableDataTable tabletblWallBoarder_Variable;
            internal tblWallBoarder_VariableRow(DataRowBuilder rb) : base(rb) { this.tabletblWallBoarder_Variable = (tblWallBoarder_VariableDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblWallBoarder_Variable.PkeyColumn]; set => this[this.tabletblWallBoarder_Variable.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblWallBoarder_Variable.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblWallBoarder_Variable.PkeyColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblWallBoarder_Variable.FKSiteColumn]; set => this[this.tabletblWallBoarder_Variable.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblWallBoarder_Variable.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblWallBoarder_Variable.FKSiteColumn] = Convert.DBNull;
            public int FKACDVariableType { get => (int)this[this.tabletblWallBoarder_Variable.FKACDVariableTypeColumn]; set => this[this.tabletblWallBoarder_Variable.FKACDVariableTypeColumn] = value; }
            public bool IsFKACDVariableTypeNull() => this.IsNull(this.tabletblWallBoarder_Variable.FKACDVariableTypeColumn);
            public void SetFKACDVariableTypeNull() => this[this.tabletblWallBoarder_Variable.FKACDVariableTypeColumn] = Convert.DBNull;
            public int FKColor1 { get => (int)this[this.tabletblWallBoarder_Variable.FKColor1Column]; set => this[this.tabletblWallBoarder_Variable.FKColor1Column] = value; }
            public bool IsFKColor1Null() => this.IsNull(this.tabletblWallBoarder_Variable.FKColor1Column);
            public void SetFKColor1Null() => this[this.tabletblWallBoarder_Variable.FKColor1Column] = Convert.DBNull;
            public int FKColor2 { get => (int)this[this.tabletblWallBoarder_Variable.FKColor2Column]; set => this[this.tabletblWallBoarder_Variable.FKColor2Column] = value; }
            public bool IsFKColor2Null() => this.IsNull(this.tabletblWallBoarder_Variable.FKColor2Column);
            public void SetFKColor2Null() => this[this.tabletblWallBoarder_Variable.FKColor2Column] = Convert.DBNull;
            public int FKElseColor { get => (int)this[this.tabletblWallBoarder_Variable.FKElseColorColumn]; set => this[this.tabletblWallBoarder_Variable.FKElseColorColumn] = value; }
            public bool IsFKElseColorNull() => this.IsNull(this.tabletblWallBoarder_Variable.FKElseColorColumn);
            public void SetFKElseColorNull() => this[this.tabletblWallBoarder_Variable.FKElseColorColumn] = Convert.DBNull;
            public int FKJustification { get => (int)this[this.tabletblWallBoarder_Variable.FKJustificationColumn]; set => this[this.tabletblWallBoarder_Variable.FKJustificationColumn] = value; }
            public bool IsFKJustificationNull() => this.IsNull(this.tabletblWallBoarder_Variable.FKJustificationColumn);
            public void SetFKJustificationNull() => this[this.tabletblWallBoarder_Variable.FKJustificationColumn] = Convert.DBNull;
            public int FKVariableSourceType { get => (int)this[this.tabletblWallBoarder_Variable.FKVariableSourceTypeColumn]; set => this[this.tabletblWallBoarder_Variable.FKVariableSourceTypeColumn] = value; }
            public bool IsFKVariableSourceTypeNull() => this.IsNull(this.tabletblWallBoarder_Variable.FKVariableSourceTypeColumn);
            public void SetFKVariableSourceTypeNull() => this[this.tabletblWallBoarder_Variable.FKVariableSourceTypeColumn] = Convert.DBNull;
            public int VariableID { get => (int)this[this.tabletblWallBoarder_Variable.VariableIDColumn]; set => this[this.tabletblWallBoarder_Variable.VariableIDColumn] = value; }
            public bool IsVariableIDNull() => this.IsNull(this.tabletblWallBoarder_Variable.VariableIDColumn);
            public void SetVariableIDNull() => this[this.tabletblWallBoarder_Variable.VariableIDColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblWallBoarder_Variable.NameColumn]; set => this[this.tabletblWallBoarder_Variable.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblWallBoarder_Variable.NameColumn);
            public void SetNameNull() => this[this.tabletblWallBoarder_Variable.NameColumn] = Convert.DBNull;
            public string LongName { get => (string)this[this.tabletblWallBoarder_Variable.LongNameColumn]; set => this[this.tabletblWallBoarder_Variable.LongNameColumn] = value; }
            public bool IsLongNameNull() => this.IsNull(this.tabletblWallBoarder_Variable.LongNameColumn);
            public void SetLongNameNull() => this[this.tabletblWallBoarder_Variable.LongNameColumn] = Convert.DBNull;
            public bool IsActive { get => (bool)this[this.tabletblWallBoarder_Variable.IsActiveColumn]; set => this[this.tabletblWallBoarder_Variable.IsActiveColumn] = value; }
            public bool IsIsActiveNull() => this.IsNull(this.tabletblWallBoarder_Variable.IsActiveColumn);
            public void SetIsActiveNull() => this[this.tabletblWallBoarder_Variable.IsActiveColumn] = Convert.DBNull;
            public int Width { get => (int)this[this.tabletblWallBoarder_Variable.WidthColumn]; set => this[this.tabletblWallBoarder_Variable.WidthColumn] = value; }
            public bool IsWidthNull() => this.IsNull(this.tabletblWallBoarder_Variable.WidthColumn);
            public void SetWidthNull() => this[this.tabletblWallBoarder_Variable.WidthColumn] = Convert.DBNull;
            public System.Guid FKDeviceKey { get => (System.Guid)this[this.tabletblWallBoarder_Variable.FKDeviceKeyColumn]; set => this[this.tabletblWallBoarder_Variable.FKDeviceKeyColumn] = value; }
            public bool IsFKDeviceKeyNull() => this.IsNull(this.tabletblWallBoarder_Variable.FKDeviceKeyColumn);
            public void SetFKDeviceKeyNull() => this[this.tabletblWallBoarder_Variable.FKDeviceKeyColumn] = Convert.DBNull;
            public int Color1Threshold { get => (int)this[this.tabletblWallBoarder_Variable.Color1ThresholdColumn]; set => this[this.tabletblWallBoarder_Variable.Color1ThresholdColumn] = value; }
            public bool IsColor1ThresholdNull() => this.IsNull(this.tabletblWallBoarder_Variable.Color1ThresholdColumn);
            public void SetColor1ThresholdNull() => this[this.tabletblWallBoarder_Variable.Color1ThresholdColumn] = Convert.DBNull;
            public int Color2Threshold { get => (int)this[this.tabletblWallBoarder_Variable.Color2ThresholdColumn]; set => this[this.tabletblWallBoarder_Variable.Color2ThresholdColumn] = value; }
            public bool IsColor2ThresholdNull() => this.IsNull(this.tabletblWallBoarder_Variable.Color2ThresholdColumn);
            public void SetColor2ThresholdNull() => this[this.tabletblWallBoarder_Variable.Color2ThresholdColumn] = Convert.DBNull;
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsByFK_tblWallBoarder_Plan_tblWallBoarder_Variable() => (tblWallBoarder_PlanRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Variable"]);
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsByFK_tblWallBoarder_Plan_tblWallBoarder_Variable1() => (tblWallBoarder_PlanRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Variable1"]);
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsByFK_tblWallBoarder_Plan_tblWallBoarder_Variable2() => (tblWallBoarder_PlanRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Variable2"]);
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsByFK_tblWallBoarder_Plan_tblWallBoarder_Variable3() => (tblWallBoarder_PlanRow[])this.GetChildRows(this.Table.ChildRelations["FK_tblWallBoarder_Plan_tblWallBoarder_Variable3"]);
            public tblWallBoarder_ServiceRow tblWallBoarder_ServiceRow { get => (tblWallBoarder_ServiceRow)this.GetParentRow(this.Table.ParentRelations["FK_tblWallBoarder_Variable_tblWallBoarder_Service"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_tblWallBoarder_Variable_tblWallBoarder_Service"]); }
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow { get => (tblEnterpriseConfig_SiteRow)this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblWallBoarder_Variable"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblWallBoarder_Variable"]); }
            public tblLookup_WallSignACDVariableTypeRow tblLookup_WallSignACDVariableTypeRow { get => (tblLookup_WallSignACDVariableTypeRow)this.GetParentRow(this.Table.ParentRelations["tblLookup_WallSignACDVariableType_tblWallBoarder_Variable"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblLookup_WallSignACDVariableType_tblWallBoarder_Variable"]); }
            public tblLookup_WallSignColorRow tblLookup_WallSignColorRowBytblLookup_WallSignColor_tblWallBoarder_Variable { get => (tblLookup_WallSignColorRow)this.GetParentRow(this.Table.ParentRelations["tblLookup_WallSignColor_tblWallBoarder_Variable"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblLookup_WallSignColor_tblWallBoarder_Variable"]); }
            public tblLookup_WallSignColorRow tblLookup_WallSignColorRowBytblLookup_WallSignColor_tblWallBoarder_Variable1 { get => (tblLookup_WallSignColorRow)this.GetParentRow(this.Table.ParentRelations["tblLookup_WallSignColor_tblWallBoarder_Variable1"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblLookup_WallSignColor_tblWallBoarder_Variable1"]); }
            public tblLookup_WallSignColorRow tblLookup_WallSignColorRowBytblLookup_WallSignColor_tblWallBoarder_Variable2 { get => (tblLookup_WallSignColorRow)this.GetParentRow(this.Table.ParentRelations["tblLookup_WallSignColor_tblWallBoarder_Variable2"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblLookup_WallSignColor_tblWallBoarder_Variable2"]); }
            public tblLookup_WallSignJustificationRow tblLookup_WallSignJustificationRow { get => (tblLookup_WallSignJustificationRow)this.GetParentRow(this.Table.ParentRelations["tblLookup_WallSignJustification_tblWallBoarder_Variable"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblLookup_WallSignJustification_tblWallBoarder_Variable"]); }
            public tblLookup_DeviceTypeRow tblLookup_DeviceTypeRow { get => (tblLookup_DeviceTypeRow)this.GetParentRow(this.Table.ParentRelations["tblLookup_DeviceType_tblWallBoarder_Variable"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblLookup_DeviceType_tblWallBoarder_Variable"]); }
        }
        public partial class tblWallBoarder_WallSign_FirmWareDataTable : DSYourSite.DSYourSiteTable<tblWallBoarder_WallSign_FirmWareRow> {
            public tblWallBoarder_WallSign_FirmWareDataTable() : base("tblWallBoarder_WallSign_FirmWare", "FKSign", typeof(System.Guid), "MsgPlayType", typeof(int), "MsgRunningState", typeof(int), "LastReplyDate", typeof(System.DateTime), "LastRequestDate", typeof(System.DateTime), "FirmWareRelease", typeof(string), "FirmWareSignType", typeof(string), "SkrEnabled", typeof(bool), "TotalMemory", typeof(int), "FreeMemory", typeof(int), "DayOfWeek", typeof(int), "CurrentYear", typeof(int), "CurrentMonth", typeof(int), "CurrentDay", typeof(int), "CurrentHour", typeof(int), "CurrentMin", typeof(int), "ClockIs24Format", typeof(bool), "NumberOfActiveFiles", typeof(int), "IllegalCommandsToday", typeof(int), "CheckSumErrorsToday", typeof(int), "SerialBufferOverflowToday", typeof(int), "BitFramingErrorsToday", typeof(int), "BitParityErrorsToday", typeof(int), "CorruptedResponsesToday", typeof(int), "ResetsDueToNoResponseToday", typeof(int), "MessagePkey", typeof(System.Guid), "DateMsgLastChanged", typeof(System.DateTime), "DateMsgLastRefreshed", typeof(System.DateTime), "DateVarLastRefreshed", typeof(System.DateTime), "VariablesForMessage", typeof(string)) { this.PrimaryKey = new[] { Columns["FKSign"] }; }
            public tblWallBoarder_WallSign_FirmWareRow FindByFKSign(System.Guid FKSign) => (tblWallBoarder_WallSign_FirmWareRow)Rows.Find(new object[] { FKSign });
            internal tblWallBoarder_WallSign_FirmWareDataTable(DataTable table) : base(table) { }
            public DataColumn FKSignColumn => Columns["FKSign"];
            public DataColumn MsgPlayTypeColumn => Columns["MsgPlayType"];
            public DataColumn MsgRunningStateColumn => Columns["MsgRunningState"];
            public DataColumn LastReplyDateColumn => Columns["LastReplyDate"];
            public DataColumn LastRequestDateColumn => Columns["LastRequestDate"];
            public DataColumn FirmWareReleaseColumn => Columns["FirmWareRelease"];
            public DataColumn FirmWareSignTypeColumn => Columns["FirmWareSignType"];
            public DataColumn SkrEnabledColumn => Columns["SkrEnabled"];
            public DataColumn TotalMemoryColumn => Columns["TotalMemory"];
            public DataColumn FreeMemoryColumn => Columns["FreeMemory"];
            public DataColumn DayOfWeekColumn => Columns["DayOfWeek"];
            public DataColumn CurrentYearColumn => Columns["CurrentYear"];
            public DataColumn CurrentMonthColumn => Columns["CurrentMonth"];
            public DataColumn CurrentDayColumn => Columns["CurrentDay"];
            public DataColumn CurrentHourColumn => Columns["CurrentHour"];
            public DataColumn CurrentMinColumn => Columns["CurrentMin"];
            public DataColumn ClockIs24FormatColumn => Columns["ClockIs24Format"];
            public DataColumn NumberOfActiveFilesColumn => Columns["NumberOfActiveFiles"];
            public DataColumn IllegalCommandsTodayColumn => Columns["IllegalCommandsToday"];
            public DataColumn CheckSumErrorsTodayColumn => Columns["CheckSumErrorsToday"];
            public DataColumn SerialBufferOverflowTodayColumn => Columns["SerialBufferOverflowToday"];
            public DataColumn BitFramingErrorsTodayColumn => Columns["BitFramingErrorsToday"];
            public DataColumn BitParityErrorsTodayColumn => Columns["BitParityErrorsToday"];
            public DataColumn CorruptedResponsesTodayColumn => Columns["CorruptedResponsesToday"];
            public DataColumn ResetsDueToNoResponseTodayColumn => Columns["ResetsDueToNoResponseToday"];
            public DataColumn MessagePkeyColumn => Columns["MessagePkey"];
            public DataColumn DateMsgLastChangedColumn => Columns["DateMsgLastChanged"];
            public DataColumn DateMsgLastRefreshedColumn => Columns["DateMsgLastRefreshed"];
            public DataColumn DateVarLastRefreshedColumn => Columns["DateVarLastRefreshed"];
            public DataColumn VariablesForMessageColumn => Columns["VariablesForMessage"];
            public tblWallBoarder_WallSign_FirmWareRow NewtblWallBoarder_WallSign_FirmWareRow() => (tblWallBoarder_WallSign_FirmWareRow)NewRow();
            public void AddtblWallBoarder_WallSign_FirmWareRow(tblWallBoarder_WallSign_FirmWareRow row) => Rows.Add(row);
            public void RemovetblWallBoarder_WallSign_FirmWareRow(tblWallBoarder_WallSign_FirmWareRow row) => Rows.Remove(row);
        }
        public partial class tblWallBoarder_WallSign_FirmWareRow : DataRow {
            private tblWallBoarder_WallSign_FirmWareDataTable tabletblWallBoarder_WallSign_FirmWare;
            internal tblWallBoarder_WallSign_FirmWareRow(DataRowBuilder rb) : base(rb) { this.tabletblWallBoarder_WallSign_FirmWare = (tblWallBoarder_WallSign_FirmWareDataTable)this.Table; }
            public System.Guid FKSign { get => (System.Guid)this[this.tabletblWallBoarder_WallSign_FirmWare.FKSignColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.FKSignColumn] = value; }
            public bool IsFKSignNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.FKSignColumn);
            public void SetFKSignNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.FKSignColumn] = Convert.DBNull;
            public int MsgPlayType { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.MsgPlayTypeColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.MsgPlayTypeColumn] = value; }
            public bool IsMsgPlayTypeNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.MsgPlayTypeColumn);
            public void SetMsgPlayTypeNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.MsgPlayTypeColumn] = Convert.DBNull;
            public int MsgRunningState { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.MsgRunningStateColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.MsgRunningStateColumn] = value; }
            public bool IsMsgRunningStateNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.MsgRunningStateColumn);
            public void SetMsgRunningStateNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.MsgRunningStateColumn] = Convert.DBNull;
            public System.DateTime LastReplyDate { get => (System.DateTime)this[this.tabletblWallBoarder_WallSign_FirmWare.LastReplyDateColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.LastReplyDateColumn] = value; }
            public bool IsLastReplyDateNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.LastReplyDateColumn);
            public void SetLastReplyDateNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.LastReplyDateColumn] = Convert.DBNull;
            public System.DateTime LastRequestDate { get => (System.DateTime)this[this.tabletblWallBoarder_WallSign_FirmWare.LastRequestDateColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.LastRequestDateColumn] = value; }
            public bool IsLastRequestDateNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.LastRequestDateColumn);
            public void SetLastRequestDateNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.LastRequestDateColumn] = Convert.DBNull;
            public string FirmWareRelease { get => (string)this[this.tabletblWallBoarder_WallSign_FirmWare.FirmWareReleaseColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.FirmWareReleaseColumn] = value; }
            public bool IsFirmWareReleaseNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.FirmWareReleaseColumn);
            public void SetFirmWareReleaseNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.FirmWareReleaseColumn] = Convert.DBNull;
            public string FirmWareSignType { get => (string)this[this.tabletblWallBoarder_WallSign_FirmWare.FirmWareSignTypeColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.FirmWareSignTypeColumn] = value; }
            public bool IsFirmWareSignTypeNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.FirmWareSignTypeColumn);
            public void SetFirmWareSignTypeNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.FirmWareSignTypeColumn] = Convert.DBNull;
            public bool SkrEnabled { get => (bool)this[this.tabletblWallBoarder_WallSign_FirmWare.SkrEnabledColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.SkrEnabledColumn] = value; }
            public bool IsSkrEnabledNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.SkrEnabledColumn);
            public void SetSkrEnabledNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.SkrEnabledColumn] = Convert.DBNull;
            public int TotalMemory { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.TotalMemoryColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.TotalMemoryColumn] = value; }
            public bool IsTotalMemoryNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.TotalMemoryColumn);
            public void SetTotalMemoryNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.TotalMemoryColumn] = Convert.DBNull;
            public int FreeMemory { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.FreeMemoryColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.FreeMemoryColumn] = value; }
            public bool IsFreeMemoryNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.FreeMemoryColumn);
            public void SetFreeMemoryNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.FreeMemoryColumn] = Convert.DBNull;
            public int DayOfWeek { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.DayOfWeekColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.DayOfWeekColumn] = value; }
            public bool IsDayOfWeekNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.DayOfWeekColumn);
            public void SetDayOfWeekNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.DayOfWeekColumn] = Convert.DBNull;
            public int CurrentYear { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.CurrentYearColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.CurrentYearColumn] = value; }
            public bool IsCurrentYearNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.CurrentYearColumn);
            public void SetCurrentYearNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.CurrentYearColumn] = Convert.DBNull;
            public int CurrentMonth { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.CurrentMonthColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.CurrentMonthColumn] = value; }
            public bool IsCurrentMonthNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.CurrentMonthColumn);
            public void SetCurrentMonthNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.CurrentMonthColumn] = Convert.DBNull;
            public int CurrentDay { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.CurrentDayColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.CurrentDayColumn] = value; }
            public bool IsCurrentDayNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.CurrentDayColumn);
            public void SetCurrentDayNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.CurrentDayColumn] = Convert.DBNull;
            public int CurrentHour { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.CurrentHourColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.CurrentHourColumn] = value; }
            public bool IsCurrentHourNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.CurrentHourColumn);
            public void SetCurrentHourNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.CurrentHourColumn] = Convert.DBNull;
            public int CurrentMin { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.CurrentMinColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.CurrentMinColumn] = value; }
            public bool IsCurrentMinNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.CurrentMinColumn);
            public void SetCurrentMinNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.CurrentMinColumn] = Convert.DBNull;
            public bool ClockIs24Format { get => (bool)this[this.tabletblWallBoarder_WallSign_FirmWare.ClockIs24FormatColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.ClockIs24FormatColumn] = value; }
            public bool IsClockIs24FormatNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.ClockIs24FormatColumn);
            public void SetClockIs24FormatNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.ClockIs24FormatColumn] = Convert.DBNull;
            public int NumberOfActiveFiles { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.NumberOfActiveFilesColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.NumberOfActiveFilesColumn] = value; }
            public bool IsNumberOfActiveFilesNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.NumberOfActiveFilesColumn);
            public void SetNumberOfActiveFilesNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.NumberOfActiveFilesColumn] = Convert.DBNull;
            public int IllegalCommandsToday { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.IllegalCommandsTodayColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.IllegalCommandsTodayColumn] = value; }
            public bool IsIllegalCommandsTodayNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.IllegalCommandsTodayColumn);
            public void SetIllegalCommandsTodayNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.IllegalCommandsTodayColumn] = Convert.DBNull;
            public int CheckSumErrorsToday { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.CheckSumErrorsTodayColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.CheckSumErrorsTodayColumn] = value; }
            public bool IsCheckSumErrorsTodayNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.CheckSumErrorsTodayColumn);
            public void SetCheckSumErrorsTodayNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.CheckSumErrorsTodayColumn] = Convert.DBNull;
            public int SerialBufferOverflowToday { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.SerialBufferOverflowTodayColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.SerialBufferOverflowTodayColumn] = value; }
            public bool IsSerialBufferOverflowTodayNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.SerialBufferOverflowTodayColumn);
            public void SetSerialBufferOverflowTodayNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.SerialBufferOverflowTodayColumn] = Convert.DBNull;
            public int BitFramingErrorsToday { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.BitFramingErrorsTodayColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.BitFramingErrorsTodayColumn] = value; }
            public bool IsBitFramingErrorsTodayNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.BitFramingErrorsTodayColumn);
            public void SetBitFramingErrorsTodayNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.BitFramingErrorsTodayColumn] = Convert.DBNull;
            public int BitParityErrorsToday { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.BitParityErrorsTodayColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.BitParityErrorsTodayColumn] = value; }
            public bool IsBitParityErrorsTodayNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.BitParityErrorsTodayColumn);
            public void SetBitParityErrorsTodayNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.BitParityErrorsTodayColumn] = Convert.DBNull;
            public int CorruptedResponsesToday { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.CorruptedResponsesTodayColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.CorruptedResponsesTodayColumn] = value; }
            public bool IsCorruptedResponsesTodayNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.CorruptedResponsesTodayColumn);
            public void SetCorruptedResponsesTodayNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.CorruptedResponsesTodayColumn] = Convert.DBNull;
            public int ResetsDueToNoResponseToday { get => (int)this[this.tabletblWallBoarder_WallSign_FirmWare.ResetsDueToNoResponseTodayColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.ResetsDueToNoResponseTodayColumn] = value; }
            public bool IsResetsDueToNoResponseTodayNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.ResetsDueToNoResponseTodayColumn);
            public void SetResetsDueToNoResponseTodayNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.ResetsDueToNoResponseTodayColumn] = Convert.DBNull;
            public System.Guid MessagePkey { get => (System.Guid)this[this.tabletblWallBoarder_WallSign_FirmWare.MessagePkeyColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.MessagePkeyColumn] = value; }
            public bool IsMessagePkeyNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.MessagePkeyColumn);
            public void SetMessagePkeyNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.MessagePkeyColumn] = Convert.DBNull;
            public System.DateTime DateMsgLastChanged { get => (System.DateTime)this[this.tabletblWallBoarder_WallSign_FirmWare.DateMsgLastChangedColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.DateMsgLastChangedColumn] = value; }
            public bool IsDateMsgLastChangedNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.DateMsgLastChangedColumn);
            public void SetDateMsgLastChangedNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.DateMsgLastChangedColumn] = Convert.DBNull;
            public System.DateTime DateMsgLastRefreshed { get => (System.DateTime)this[this.tabletblWallBoarder_WallSign_FirmWare.DateMsgLastRefreshedColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.DateMsgLastRefreshedColumn] = value; }
            public bool IsDateMsgLastRefreshedNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.DateMsgLastRefreshedColumn);
            public void SetDateMsgLastRefreshedNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.DateMsgLastRefreshedColumn] = Convert.DBNull;
            public System.DateTime DateVarLastRefreshed { get => (System.DateTime)this[this.tabletblWallBoarder_WallSign_FirmWare.DateVarLastRefreshedColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.DateVarLastRefreshedColumn] = value; }
            public bool IsDateVarLastRefreshedNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.DateVarLastRefreshedColumn);
            public void SetDateVarLastRefreshedNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.DateVarLastRefreshedColumn] = Convert.DBNull;
            public string VariablesForMessage { get => (string)this[this.tabletblWallBoarder_WallSign_FirmWare.VariablesForMessageColumn]; set => this[this.tabletblWallBoarder_WallSign_FirmWare.VariablesForMessageColumn] = value; }
            public bool IsVariablesForMessageNull() => this.IsNull(this.tabletblWallBoarder_WallSign_FirmWare.VariablesForMessageColumn);
            public void SetVariablesForMessageNull() => this[this.tabletblWallBoarder_WallSign_FirmWare.VariablesForMessageColumn] = Convert.DBNull;
            public tblWallBoarder_SignRow tblWallBoarder_SignRow { get => (tblWallBoarder_SignRow)this.GetParentRow(this.Table.ParentRelations["FK_FirmWare_Sign"]); set => this.SetParentRow(value, this.Table.ParentRelations["FK_FirmWare_Sign"]); }
            public tblLookup_WallBoardMessagePlayingTypesRow tblLookup_WallBoardMessagePlayingTypesRow { get => (tblLookup_WallBoardMessagePlayingTypesRow)this.GetParentRow(this.Table.ParentRelations["tblLookup_WallBoardMessagePlayingTypes_tblWallBoarder_WallSign_FirmWare"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblLookup_WallBoardMessagePlayingTypes_tblWallBoarder_WallSign_FirmWare"]); }
            public tblLookup_WallBoardRunningStateRow tblLookup_WallBoardRunningStateRow { get => (tblLookup_WallBoardRunningStateRow)this.GetParentRow(this.Table.ParentRelations["tblLookup_WallBoardRunningState_tblWallBoarder_WallSign_FirmWare"]); set => this.SetParentRow(value, this.Table.ParentRelations["tblLookup_WallBoardRunningState_tblWallBoarder_WallSign_FirmWare"]); }
        }
        public partial class tblEnterpriseConfig_SiteDataTable : DSYourSite.DSYourSiteTable<tblEnterpriseConfig_SiteRow> {
            public tblEnterpriseConfig_SiteDataTable() : base("tblEnterpriseConfig_Site", "Pkey", typeof(System.Guid), "Name", typeof(string), "IsSmartAlgorithmsEnabled", typeof(bool), "FKNodeToClockAgainst", typeof(System.Guid), "FKEnterprise", typeof(System.Guid), "FKTimeZone", typeof(int), "MailServer", typeof(string), "FKLanguage", typeof(int), "FKSmtpServer", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "EnableCCCChat", typeof(bool), "FKCallbackSettings", typeof(System.Guid), "FKDefaultServer", typeof(System.Guid), "VWMDefaultDestination", typeof(string), "VWMDefaultDestinationType", typeof(int), "IsAgentGreetingEnabled", typeof(bool), "SetReasonCodeInCollaboration", typeof(bool), "VWMLicense", typeof(int), "DaysBeforeResolvingCasesWaitingForCustomerInput", typeof(int), "DaysBeforeClosingResolvedCases", typeof(int), "MaxDaysToSearchBackForReusableOpenCase", typeof(int)) { }
            internal tblEnterpriseConfig_SiteDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn IsSmartAlgorithmsEnabledColumn => Columns["IsSmartAlgorithmsEnabled"];
            public DataColumn FKNodeToClockAgainstColumn => Columns["FKNodeToClockAgainst"];
            public DataColumn FKEnterpriseColumn => Columns["FKEnterprise"];
            public DataColumn FKTimeZoneColumn => Columns["FKTimeZone"];
            public DataColumn MailServerColumn => Columns["MailServer"];
            public DataColumn FKLanguageColumn => Columns["FKLanguage"];
            public DataColumn FKSmtpServerColumn => Columns["FKSmtpServer"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn EnableCCCChatColumn => Columns["EnableCCCChat"];
            public DataColumn FKCallbackSettingsColumn => Columns["FKCallbackSettings"];
            public DataColumn FKDefaultServerColumn => Columns["FKDefaultServer"];
            public DataColumn VWMDefaultDestinationColumn => Columns["VWMDefaultDestination"];
            public DataColumn VWMDefaultDestinationTypeColumn => Columns["VWMDefaultDestinationType"];
            public DataColumn IsAgentGreetingEnabledColumn => Columns["IsAgentGreetingEnabled"];
            public DataColumn SetReasonCodeInCollaborationColumn => Columns["SetReasonCodeInCollaboration"];
            public DataColumn VWMLicenseColumn => Columns["VWMLicense"];
            public DataColumn DaysBeforeResolvingCasesWaitingForCustomerInputColumn => Columns["DaysBeforeResolvingCasesWaitingForCustomerInput"];
            public DataColumn DaysBeforeClosingResolvedCasesColumn => Columns["DaysBeforeClosingResolvedCases"];
            public DataColumn MaxDaysToSearchBackForReusableOpenCaseColumn => Columns["MaxDaysToSearchBackForReusableOpenCase"];
            public tblEnterpriseConfig_SiteRow NewtblEnterpriseConfig_SiteRow() => (tblEnterpriseConfig_SiteRow)NewRow();
            public void AddtblEnterpriseConfig_SiteRow(tblEnterpriseConfig_SiteRow row) => Rows.Add(row);
            public void RemovetblEnterpriseConfig_SiteRow(tblEnterpriseConfig_SiteRow row) => Rows.Remove(row);
            public tblEnterpriseConfig_SiteRow FindByPkey(System.Guid Pkey) => (tblEnterpriseConfig_SiteRow)Rows.Find(Pkey);
        }
        public partial class tblEnterpriseConfig_SiteRow : DataRow {
            private tblEnterpriseConfig_SiteDataTable tabletblEnterpriseConfig_Site;
            internal tblEnterpriseConfig_SiteRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterpriseConfig_Site = (tblEnterpriseConfig_SiteDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.PkeyColumn]; set => this[this.tabletblEnterpriseConfig_Site.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterpriseConfig_Site.PkeyColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblEnterpriseConfig_Site.NameColumn]; set => this[this.tabletblEnterpriseConfig_Site.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.NameColumn);
            public void SetNameNull() => this[this.tabletblEnterpriseConfig_Site.NameColumn] = Convert.DBNull;
            public bool IsSmartAlgorithmsEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Site.IsSmartAlgorithmsEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Site.IsSmartAlgorithmsEnabledColumn] = value; }
            public bool IsIsSmartAlgorithmsEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.IsSmartAlgorithmsEnabledColumn);
            public void SetIsSmartAlgorithmsEnabledNull() => this[this.tabletblEnterpriseConfig_Site.IsSmartAlgorithmsEnabledColumn] = Convert.DBNull;
            public System.Guid FKNodeToClockAgainst { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn] = value; }
            public bool IsFKNodeToClockAgainstNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn);
            public void SetFKNodeToClockAgainstNull() => this[this.tabletblEnterpriseConfig_Site.FKNodeToClockAgainstColumn] = Convert.DBNull;
            public System.Guid FKEnterprise { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn] = value; }
            public bool IsFKEnterpriseNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn);
            public void SetFKEnterpriseNull() => this[this.tabletblEnterpriseConfig_Site.FKEnterpriseColumn] = Convert.DBNull;
            public int FKTimeZone { get => (int)this[this.tabletblEnterpriseConfig_Site.FKTimeZoneColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKTimeZoneColumn] = value; }
            public bool IsFKTimeZoneNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKTimeZoneColumn);
            public void SetFKTimeZoneNull() => this[this.tabletblEnterpriseConfig_Site.FKTimeZoneColumn] = Convert.DBNull;
            public string MailServer { get => (string)this[this.tabletblEnterpriseConfig_Site.MailServerColumn]; set => this[this.tabletblEnterpriseConfig_Site.MailServerColumn] = value; }
            public bool IsMailServerNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.MailServerColumn);
            public void SetMailServerNull() => this[this.tabletblEnterpriseConfig_Site.MailServerColumn] = Convert.DBNull;
            public int FKLanguage { get => (int)this[this.tabletblEnterpriseConfig_Site.FKLanguageColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKLanguageColumn] = value; }
            public bool IsFKLanguageNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKLanguageColumn);
            public void SetFKLanguageNull() => this[this.tabletblEnterpriseConfig_Site.FKLanguageColumn] = Convert.DBNull;
            public System.Guid FKSmtpServer { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn] = value; }
            public bool IsFKSmtpServerNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn);
            public void SetFKSmtpServerNull() => this[this.tabletblEnterpriseConfig_Site.FKSmtpServerColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Site.CreatedOnColumn]; set => this[this.tabletblEnterpriseConfig_Site.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterpriseConfig_Site.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblEnterpriseConfig_Site.CreatedByColumn]; set => this[this.tabletblEnterpriseConfig_Site.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblEnterpriseConfig_Site.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblEnterpriseConfig_Site.ModifiedOnColumn]; set => this[this.tabletblEnterpriseConfig_Site.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterpriseConfig_Site.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblEnterpriseConfig_Site.ModifiedByColumn]; set => this[this.tabletblEnterpriseConfig_Site.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblEnterpriseConfig_Site.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblEnterpriseConfig_Site.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn]; set => this[this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblEnterpriseConfig_Site.ModifiedByClientIdColumn] = Convert.DBNull;
            public bool EnableCCCChat { get => (bool)this[this.tabletblEnterpriseConfig_Site.EnableCCCChatColumn]; set => this[this.tabletblEnterpriseConfig_Site.EnableCCCChatColumn] = value; }
            public bool IsEnableCCCChatNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.EnableCCCChatColumn);
            public void SetEnableCCCChatNull() => this[this.tabletblEnterpriseConfig_Site.EnableCCCChatColumn] = Convert.DBNull;
            public System.Guid FKCallbackSettings { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.FKCallbackSettingsColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKCallbackSettingsColumn] = value; }
            public bool IsFKCallbackSettingsNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKCallbackSettingsColumn);
            public void SetFKCallbackSettingsNull() => this[this.tabletblEnterpriseConfig_Site.FKCallbackSettingsColumn] = Convert.DBNull;
            public System.Guid FKDefaultServer { get => (System.Guid)this[this.tabletblEnterpriseConfig_Site.FKDefaultServerColumn]; set => this[this.tabletblEnterpriseConfig_Site.FKDefaultServerColumn] = value; }
            public bool IsFKDefaultServerNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.FKDefaultServerColumn);
            public void SetFKDefaultServerNull() => this[this.tabletblEnterpriseConfig_Site.FKDefaultServerColumn] = Convert.DBNull;
            public string VWMDefaultDestination { get => (string)this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationColumn]; set => this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationColumn] = value; }
            public bool IsVWMDefaultDestinationNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationColumn);
            public void SetVWMDefaultDestinationNull() => this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationColumn] = Convert.DBNull;
            public int VWMDefaultDestinationType { get => (int)this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationTypeColumn]; set => this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationTypeColumn] = value; }
            public bool IsVWMDefaultDestinationTypeNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationTypeColumn);
            public void SetVWMDefaultDestinationTypeNull() => this[this.tabletblEnterpriseConfig_Site.VWMDefaultDestinationTypeColumn] = Convert.DBNull;
            public bool IsAgentGreetingEnabled { get => (bool)this[this.tabletblEnterpriseConfig_Site.IsAgentGreetingEnabledColumn]; set => this[this.tabletblEnterpriseConfig_Site.IsAgentGreetingEnabledColumn] = value; }
            public bool IsIsAgentGreetingEnabledNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.IsAgentGreetingEnabledColumn);
            public void SetIsAgentGreetingEnabledNull() => this[this.tabletblEnterpriseConfig_Site.IsAgentGreetingEnabledColumn] = Convert.DBNull;
            public bool SetReasonCodeInCollaboration { get => (bool)this[this.tabletblEnterpriseConfig_Site.SetReasonCodeInCollaborationColumn]; set => this[this.tabletblEnterpriseConfig_Site.SetReasonCodeInCollaborationColumn] = value; }
            public bool IsSetReasonCodeInCollaborationNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.SetReasonCodeInCollaborationColumn);
            public void SetSetReasonCodeInCollaborationNull() => this[this.tabletblEnterpriseConfig_Site.SetReasonCodeInCollaborationColumn] = Convert.DBNull;
            public int VWMLicense { get => (int)this[this.tabletblEnterpriseConfig_Site.VWMLicenseColumn]; set => this[this.tabletblEnterpriseConfig_Site.VWMLicenseColumn] = value; }
            public bool IsVWMLicenseNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.VWMLicenseColumn);
            public void SetVWMLicenseNull() => this[this.tabletblEnterpriseConfig_Site.VWMLicenseColumn] = Convert.DBNull;
            public int DaysBeforeResolvingCasesWaitingForCustomerInput { get => (int)this[this.tabletblEnterpriseConfig_Site.DaysBeforeResolvingCasesWaitingForCustomerInputColumn]; set => this[this.tabletblEnterpriseConfig_Site.DaysBeforeResolvingCasesWaitingForCustomerInputColumn] = value; }
            public bool IsDaysBeforeResolvingCasesWaitingForCustomerInputNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.DaysBeforeResolvingCasesWaitingForCustomerInputColumn);
            public void SetDaysBeforeResolvingCasesWaitingForCustomerInputNull() => this[this.tabletblEnterpriseConfig_Site.DaysBeforeResolvingCasesWaitingForCustomerInputColumn] = Convert.DBNull;
            public int DaysBeforeClosingResolvedCases { get => (int)this[this.tabletblEnterpriseConfig_Site.DaysBeforeClosingResolvedCasesColumn]; set => this[this.tabletblEnterpriseConfig_Site.DaysBeforeClosingResolvedCasesColumn] = value; }
            public bool IsDaysBeforeClosingResolvedCasesNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.DaysBeforeClosingResolvedCasesColumn);
            public void SetDaysBeforeClosingResolvedCasesNull() => this[this.tabletblEnterpriseConfig_Site.DaysBeforeClosingResolvedCasesColumn] = Convert.DBNull;
            public int MaxDaysToSearchBackForReusableOpenCase { get => (int)this[this.tabletblEnterpriseConfig_Site.MaxDaysToSearchBackForReusableOpenCaseColumn]; set => this[this.tabletblEnterpriseConfig_Site.MaxDaysToSearchBackForReusableOpenCaseColumn] = value; }
            public bool IsMaxDaysToSearchBackForReusableOpenCaseNull() => this.IsNull(this.tabletblEnterpriseConfig_Site.MaxDaysToSearchBackForReusableOpenCaseColumn);
            public void SetMaxDaysToSearchBackForReusableOpenCaseNull() => this[this.tabletblEnterpriseConfig_Site.MaxDaysToSearchBackForReusableOpenCaseColumn] = Convert.DBNull;
            public tblWallBoarder_SignGroupRow[] GettblWallBoarder_SignGroupRows() => (tblWallBoarder_SignGroupRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblWallBoarder_SignGroup"]);
            public tblWallBoarder_ServiceRow[] GettblWallBoarder_ServiceRows() => (tblWallBoarder_ServiceRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblWallBoarder_Service"]);
            public tblWallBoarder_VariableRow[] GettblWallBoarder_VariableRows() => (tblWallBoarder_VariableRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblWallBoarder_Variable"]);
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRows() => (tblWallBoarder_PlanRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblWallBoarder_Plan"]);
            public tblWallBoarder_MessageRow[] GettblWallBoarder_MessageRows() => (tblWallBoarder_MessageRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblWallBoarder_Message"]);
            public tblWallBoarder_WallSignResponseRow[] GettblWallBoarder_WallSignResponseRows() => (tblWallBoarder_WallSignResponseRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Site_tblWallBoarder_WallSignResponse"]);
        }
        public partial class tblConfig_ScheduleDataTable : DSYourSite.DSYourSiteTable<tblConfig_ScheduleRow> {
            public tblConfig_ScheduleDataTable() : base("tblConfig_Schedule", "Pkey", typeof(System.Guid), "Description", typeof(string), "LastModified", typeof(System.DateTime), "FKMonStartTime", typeof(int), "FKMonEndTime", typeof(int), "FKTuesStartTime", typeof(int), "FKTuesEndTime", typeof(int), "FKWedStartTime", typeof(int), "FKWedEndTime", typeof(int), "FKThursStartTime", typeof(int), "FKThursEndTime", typeof(int), "FKFriStartTime", typeof(int), "FKFriEndTime", typeof(int), "FKSatStartTime", typeof(int), "FKSatEndTime", typeof(int), "FKSunStartTime", typeof(int), "FKSunEndTime", typeof(int), "IsMonEnabled", typeof(bool), "IsTueEnabled", typeof(bool), "IsWedEnabled", typeof(bool), "IsThuEnabled", typeof(bool), "IsFriEnabled", typeof(bool), "IsSatEnabled", typeof(bool), "IsSunEnabled", typeof(bool), "FKExclusionDaysList", typeof(System.Guid), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "FKSite", typeof(System.Guid)) { }
            internal tblConfig_ScheduleDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn DescriptionColumn => Columns["Description"];
            public DataColumn LastModifiedColumn => Columns["LastModified"];
            public DataColumn FKMonStartTimeColumn => Columns["FKMonStartTime"];
            public DataColumn FKMonEndTimeColumn => Columns["FKMonEndTime"];
            public DataColumn FKTuesStartTimeColumn => Columns["FKTuesStartTime"];
            public DataColumn FKTuesEndTimeColumn => Columns["FKTuesEndTime"];
            public DataColumn FKWedStartTimeColumn => Columns["FKWedStartTime"];
            public DataColumn FKWedEndTimeColumn => Columns["FKWedEndTime"];
            public DataColumn FKThursStartTimeColumn => Columns["FKThursStartTime"];
            public DataColumn FKThursEndTimeColumn => Columns["FKThursEndTime"];
            public DataColumn FKFriStartTimeColumn => Columns["FKFriStartTime"];
            public DataColumn FKFriEndTimeColumn => Columns["FKFriEndTime"];
            public DataColumn FKSatStartTimeColumn => Columns["FKSatStartTime"];
            public DataColumn FKSatEndTimeColumn => Columns["FKSatEndTime"];
            public DataColumn FKSunStartTimeColumn => Columns["FKSunStartTime"];
            public DataColumn FKSunEndTimeColumn => Columns["FKSunEndTime"];
            public DataColumn IsMonEnabledColumn => Columns["IsMonEnabled"];
            public DataColumn IsTueEnabledColumn => Columns["IsTueEnabled"];
            public DataColumn IsWedEnabledColumn => Columns["IsWedEnabled"];
            public DataColumn IsThuEnabledColumn => Columns["IsThuEnabled"];
            public DataColumn IsFriEnabledColumn => Columns["IsFriEnabled"];
            public DataColumn IsSatEnabledColumn => Columns["IsSatEnabled"];
            public DataColumn IsSunEnabledColumn => Columns["IsSunEnabled"];
            public DataColumn FKExclusionDaysListColumn => Columns["FKExclusionDaysList"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn FKSiteColumn => Columns["FKSite"];
            public tblConfig_ScheduleRow NewtblConfig_ScheduleRow() => (tblConfig_ScheduleRow)NewRow();
            public void AddtblConfig_ScheduleRow(tblConfig_ScheduleRow row) => Rows.Add(row);
            public void RemovetblConfig_ScheduleRow(tblConfig_ScheduleRow row) => Rows.Remove(row);
            public tblConfig_ScheduleRow FindByPkey(System.Guid Pkey) => (tblConfig_ScheduleRow)Rows.Find(Pkey);
        }
        public partial class tblConfig_ScheduleRow {
            private tblConfig_ScheduleDataTable tabletblConfig_Schedule;
            internal tblConfig_ScheduleRow(DataRowBuilder rb) : base(rb) { this.tabletblConfig_Schedule = (tblConfig_ScheduleDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblConfig_Schedule.PkeyColumn]; set => this[this.tabletblConfig_Schedule.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblConfig_Schedule.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblConfig_Schedule.PkeyColumn] = Convert.DBNull;
            public string Description { get => (string)this[this.tabletblConfig_Schedule.DescriptionColumn]; set => this[this.tabletblConfig_Schedule.DescriptionColumn] = value; }
            public bool IsDescriptionNull() => this.IsNull(this.tabletblConfig_Schedule.DescriptionColumn);
            public void SetDescriptionNull() => this[this.tabletblConfig_Schedule.DescriptionColumn] = Convert.DBNull;
            public System.DateTime LastModified { get => (System.DateTime)this[this.tabletblConfig_Schedule.LastModifiedColumn]; set => this[this.tabletblConfig_Schedule.LastModifiedColumn] = value; }
            public bool IsLastModifiedNull() => this.IsNull(this.tabletblConfig_Schedule.LastModifiedColumn);
            public void SetLastModifiedNull() => this[this.tabletblConfig_Schedule.LastModifiedColumn] = Convert.DBNull;
            public int FKMonStartTime { get => (int)this[this.tabletblConfig_Schedule.FKMonStartTimeColumn]; set => this[this.tabletblConfig_Schedule.FKMonStartTimeColumn] = value; }
            public bool IsFKMonStartTimeNull() => this.IsNull(this.tabletblConfig_Schedule.FKMonStartTimeColumn);
            public void SetFKMonStartTimeNull() => this[this.tabletblConfig_Schedule.FKMonStartTimeColumn] = Convert.DBNull;
            public int FKMonEndTime { get => (int)this[this.tabletblConfig_Schedule.FKMonEndTimeColumn]; set => this[this.tabletblConfig_Schedule.FKMonEndTimeColumn] = value; }
            public bool IsFKMonEndTimeNull() => this.IsNull(this.tabletblConfig_Schedule.FKMonEndTimeColumn);
            public void SetFKMonEndTimeNull() => this[this.tabletblConfig_Schedule.FKMonEndTimeColumn] = Convert.DBNull;
            public int FKTuesStartTime { get => (int)this[this.tabletblConfig_Schedule.FKTuesStartTimeColumn]; set => this[this.tabletblConfig_Schedule.FKTuesStartTimeColumn] = value; }
            public bool IsFKTuesStartTimeNull() => this.IsNull(this.tabletblConfig_Schedule.FKTuesStartTimeColumn);
            public void SetFKTuesStartTimeNull() => this[this.tabletblConfig_Schedule.FKTuesStartTimeColumn] = Convert.DBNull;
            public int FKTuesEndTime { get => (int)this[this.tabletblConfig_Schedule.FKTuesEndTimeColumn]; set => this[this.tabletblConfig_Schedule.FKTuesEndTimeColumn] = value; }
            public bool IsFKTuesEndTimeNull() => this.IsNull(this.tabletblConfig_Schedule.FKTuesEndTimeColumn);
            public void SetFKTuesEndTimeNull() => this[this.tabletblConfig_Schedule.FKTuesEndTimeColumn] = Convert.DBNull;
            public int FKWedStartTime { get => (int)this[this.tabletblConfig_Schedule.FKWedStartTimeColumn]; set => this[this.tabletblConfig_Schedule.FKWedStartTimeColumn] = value; }
            public bool IsFKWedStartTimeNull() => this.IsNull(this.tabletblConfig_Schedule.FKWedStartTimeColumn);
            public void SetFKWedStartTimeNull() => this[this.tabletblConfig_Schedule.FKWedStartTimeColumn] = Convert.DBNull;
            public int FKWedEndTime { get => (int)this[this.tabletblConfig_Schedule.FKWedEndTimeColumn]; set => this[this.tabletblConfig_Schedule.FKWedEndTimeColumn] = value; }
            public bool IsFKWedEndTimeNull() => this.IsNull(this.tabletblConfig_Schedule.FKWedEndTimeColumn);
            public void SetFKWedEndTimeNull() => this[this.tabletblConfig_Schedule.FKWedEndTimeColumn] = Convert.DBNull;
            public int FKThursStartTime { get => (int)this[this.tabletblConfig_Schedule.FKThursStartTimeColumn]; set => this[this.tabletblConfig_Schedule.FKThursStartTimeColumn] = value; }
            public bool IsFKThursStartTimeNull() => this.IsNull(this.tabletblConfig_Schedule.FKThursStartTimeColumn);
            public void SetFKThursStartTimeNull() => this[this.tabletblConfig_Schedule.FKThursStartTimeColumn] = Convert.DBNull;
            public int FKThursEndTime { get => (int)this[this.tabletblConfig_Schedule.FKThursEndTimeColumn]; set => this[this.tabletblConfig_Schedule.FKThursEndTimeColumn] = value; }
            public bool IsFKThursEndTimeNull() => this.IsNull(this.tabletblConfig_Schedule.FKThursEndTimeColumn);
            public void SetFKThursEndTimeNull() => this[this.tabletblConfig_Schedule.FKThursEndTimeColumn] = Convert.DBNull;
            public int FKFriStartTime { get => (int)this[this.tabletblConfig_Schedule.FKFriStartTimeColumn]; set => this[this.tabletblConfig_Schedule.FKFriStartTimeColumn] = value; }
            public bool IsFKFriStartTimeNull() => this.IsNull(this.tabletblConfig_Schedule.FKFriStartTimeColumn);
            public void SetFKFriStartTimeNull() => this[this.tabletblConfig_Schedule.FKFriStartTimeColumn] = Convert.DBNull;
            public int FKFriEndTime { get => (int)this[this.tabletblConfig_Schedule.FKFriEndTimeColumn]; set => this[this.tabletblConfig_Schedule.FKFriEndTimeColumn] = value; }
            public bool IsFKFriEndTimeNull() => this.IsNull(this.tabletblConfig_Schedule.FKFriEndTimeColumn);
            public void SetFKFriEndTimeNull() => this[this.tabletblConfig_Schedule.FKFriEndTimeColumn] = Convert.DBNull;
            public int FKSatStartTime { get => (int)this[this.tabletblConfig_Schedule.FKSatStartTimeColumn]; set => this[this.tabletblConfig_Schedule.FKSatStartTimeColumn] = value; }
            public bool IsFKSatStartTimeNull() => this.IsNull(this.tabletblConfig_Schedule.FKSatStartTimeColumn);
            public void SetFKSatStartTimeNull() => this[this.tabletblConfig_Schedule.FKSatStartTimeColumn] = Convert.DBNull;
            public int FKSatEndTime { get => (int)this[this.tabletblConfig_Schedule.FKSatEndTimeColumn]; set => this[this.tabletblConfig_Schedule.FKSatEndTimeColumn] = value; }
            public bool IsFKSatEndTimeNull() => this.IsNull(this.tabletblConfig_Schedule.FKSatEndTimeColumn);
            public void SetFKSatEndTimeNull() => this[this.tabletblConfig_Schedule.FKSatEndTimeColumn] = Convert.DBNull;
            public int FKSunStartTime { get => (int)this[this.tabletblConfig_Schedule.FKSunStartTimeColumn]; set => this[this.tabletblConfig_Schedule.FKSunStartTimeColumn] = value; }
            public bool IsFKSunStartTimeNull() => this.IsNull(this.tabletblConfig_Schedule.FKSunStartTimeColumn);
            public void SetFKSunStartTimeNull() => this[this.tabletblConfig_Schedule.FKSunStartTimeColumn] = Convert.DBNull;
            public int FKSunEndTime { get => (int)this[this.tabletblConfig_Schedule.FKSunEndTimeColumn]; set => this[this.tabletblConfig_Schedule.FKSunEndTimeColumn] = value; }
            public bool IsFKSunEndTimeNull() => this.IsNull(this.tabletblConfig_Schedule.FKSunEndTimeColumn);
            public void SetFKSunEndTimeNull() => this[this.tabletblConfig_Schedule.FKSunEndTimeColumn] = Convert.DBNull;
            public bool IsMonEnabled { get => (bool)this[this.tabletblConfig_Schedule.IsMonEnabledColumn]; set => this[this.tabletblConfig_Schedule.IsMonEnabledColumn] = value; }
            public bool IsIsMonEnabledNull() => this.IsNull(this.tabletblConfig_Schedule.IsMonEnabledColumn);
            public void SetIsMonEnabledNull() => this[this.tabletblConfig_Schedule.IsMonEnabledColumn] = Convert.DBNull;
            public bool IsTueEnabled { get => (bool)this[this.tabletblConfig_Schedule.IsTueEnabledColumn]; set => this[this.tabletblConfig_Schedule.IsTueEnabledColumn] = value; }
            public bool IsIsTueEnabledNull() => this.IsNull(this.tabletblConfig_Schedule.IsTueEnabledColumn);
            public void SetIsTueEnabledNull() => this[this.tabletblConfig_Schedule.IsTueEnabledColumn] = Convert.DBNull;
            public bool IsWedEnabled { get => (bool)this[this.tabletblConfig_Schedule.IsWedEnabledColumn]; set => this[this.tabletblConfig_Schedule.IsWedEnabledColumn] = value; }
            public bool IsIsWedEnabledNull() => this.IsNull(this.tabletblConfig_Schedule.IsWedEnabledColumn);
            public void SetIsWedEnabledNull() => this[this.tabletblConfig_Schedule.IsWedEnabledColumn] = Convert.DBNull;
            public bool IsThuEnabled { get => (bool)this[this.tabletblConfig_Schedule.IsThuEnabledColumn]; set => this[this.tabletblConfig_Schedule.IsThuEnabledColumn] = value; }
            public bool IsIsThuEnabledNull() => this.IsNull(this.tabletblConfig_Schedule.IsThuEnabledColumn);
            public void SetIsThuEnabledNull() => this[this.tabletblConfig_Schedule.IsThuEnabledColumn] = Convert.DBNull;
            public bool IsFriEnabled { get => (bool)this[this.tabletblConfig_Schedule.IsFriEnabledColumn]; set => this[this.tabletblConfig_Schedule.IsFriEnabledColumn] = value; }
            public bool IsIsFriEnabledNull() => this.IsNull(this.tabletblConfig_Schedule.IsFriEnabledColumn);
            public void SetIsFriEnabledNull() => this[this.tabletblConfig_Schedule.IsFriEnabledColumn] = Convert.DBNull;
            public bool IsSatEnabled { get => (bool)this[this.tabletblConfig_Schedule.IsSatEnabledColumn]; set => this[this.tabletblConfig_Schedule.IsSatEnabledColumn] = value; }
            public bool IsIsSatEnabledNull() => this.IsNull(this.tabletblConfig_Schedule.IsSatEnabledColumn);
            public void SetIsSatEnabledNull() => this[this.tabletblConfig_Schedule.IsSatEnabledColumn] = Convert.DBNull;
            public bool IsSunEnabled { get => (bool)this[this.tabletblConfig_Schedule.IsSunEnabledColumn]; set => this[this.tabletblConfig_Schedule.IsSunEnabledColumn] = value; }
            public bool IsIsSunEnabledNull() => this.IsNull(this.tabletblConfig_Schedule.IsSunEnabledColumn);
            public void SetIsSunEnabledNull() => this[this.tabletblConfig_Schedule.IsSunEnabledColumn] = Convert.DBNull;
            public System.Guid FKExclusionDaysList { get => (System.Guid)this[this.tabletblConfig_Schedule.FKExclusionDaysListColumn]; set => this[this.tabletblConfig_Schedule.FKExclusionDaysListColumn] = value; }
            public bool IsFKExclusionDaysListNull() => this.IsNull(this.tabletblConfig_Schedule.FKExclusionDaysListColumn);
            public void SetFKExclusionDaysListNull() => this[this.tabletblConfig_Schedule.FKExclusionDaysListColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblConfig_Schedule.CreatedOnColumn]; set => this[this.tabletblConfig_Schedule.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblConfig_Schedule.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblConfig_Schedule.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblConfig_Schedule.CreatedByColumn]; set => this[this.tabletblConfig_Schedule.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblConfig_Schedule.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblConfig_Schedule.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblConfig_Schedule.ModifiedOnColumn]; set => this[this.tabletblConfig_Schedule.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblConfig_Schedule.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblConfig_Schedule.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblConfig_Schedule.ModifiedByColumn]; set => this[this.tabletblConfig_Schedule.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblConfig_Schedule.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblConfig_Schedule.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblConfig_Schedule.CreatedByClientIdColumn]; set => this[this.tabletblConfig_Schedule.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblConfig_Schedule.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblConfig_Schedule.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblConfig_Schedule.ModifiedByClientIdColumn]; set => this[this.tabletblConfig_Schedule.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblConfig_Schedule.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblConfig_Schedule.ModifiedByClientIdColumn] = Convert.DBNull;
            public System.Guid FKSite { get => (System.Guid)this[this.tabletblConfig_Schedule.FKSiteColumn]; set => this[this.tabletblConfig_Schedule.FKSiteColumn] = value; }
            public bool IsFKSiteNull() => this.IsNull(this.tabletblConfig_Schedule.FKSiteColumn);
            public void SetFKSiteNull() => this[this.tabletblConfig_Schedule.FKSiteColumn] = Convert.DBNull;
            public tblWallBoarder_PlanRow[] GettblWallBoarder_PlanRowsBytblConfig_Schedule_tblWallBoarder_Plan() => (tblWallBoarder_PlanRow[])this.GetChildRows(this.Table.ChildRelations["tblConfig_Schedule_tblWallBoarder_Plan"]);
        }
        public partial class tblLookup_WallBoardMessagePlayingTypesDataTable : DSYourSite.DSYourSiteTable<tblLookup_WallBoardMessagePlayingTypesRow> {
            public tblLookup_WallBoardMessagePlayingTypesDataTable() : base("tblLookup_WallBoardMessagePlayingTypes", "Pkey", typeof(int), "Name", typeof(string)) { }
            internal tblLookup_WallBoardMessagePlayingTypesDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public tblLookup_WallBoardMessagePlayingTypesRow NewtblLookup_WallBoardMessagePlayingTypesRow() => (tblLookup_WallBoardMessagePlayingTypesRow)NewRow();
            public void AddtblLookup_WallBoardMessagePlayingTypesRow(tblLookup_WallBoardMessagePlayingTypesRow row) => Rows.Add(row);
            public void RemovetblLookup_WallBoardMessagePlayingTypesRow(tblLookup_WallBoardMessagePlayingTypesRow row) => Rows.Remove(row);
            public tblLookup_WallBoardMessagePlayingTypesRow FindByPkey(int Pkey) => (tblLookup_WallBoardMessagePlayingTypesRow)Rows.Find(Pkey);
        }
        public partial class tblLookup_WallBoardRunningStateDataTable : DSYourSite.DSYourSiteTable<tblLookup_WallBoardRunningStateRow> {
            public tblLookup_WallBoardRunningStateDataTable() : base("tblLookup_WallBoardRunningState", "Pkey", typeof(int), "Name", typeof(string)) { }
            internal tblLookup_WallBoardRunningStateDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public tblLookup_WallBoardRunningStateRow NewtblLookup_WallBoardRunningStateRow() => (tblLookup_WallBoardRunningStateRow)NewRow();
            public void AddtblLookup_WallBoardRunningStateRow(tblLookup_WallBoardRunningStateRow row) => Rows.Add(row);
            public void RemovetblLookup_WallBoardRunningStateRow(tblLookup_WallBoardRunningStateRow row) => Rows.Remove(row);
            public tblLookup_WallBoardRunningStateRow FindByPkey(int Pkey) => (tblLookup_WallBoardRunningStateRow)Rows.Find(Pkey);
        }
        public partial class tblLookup_WallSignACDVariableTypeDataTable : DSYourSite.DSYourSiteTable<tblLookup_WallSignACDVariableTypeRow> {
            public tblLookup_WallSignACDVariableTypeDataTable() : base("tblLookup_WallSignACDVariableType", "Pkey", typeof(int), "Name", typeof(string), "Width", typeof(int)) { }
            internal tblLookup_WallSignACDVariableTypeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn WidthColumn => Columns["Width"];
            public tblLookup_WallSignACDVariableTypeRow NewtblLookup_WallSignACDVariableTypeRow() => (tblLookup_WallSignACDVariableTypeRow)NewRow();
            public void AddtblLookup_WallSignACDVariableTypeRow(tblLookup_WallSignACDVariableTypeRow row) => Rows.Add(row);
            public void RemovetblLookup_WallSignACDVariableTypeRow(tblLookup_WallSignACDVariableTypeRow row) => Rows.Remove(row);
            public tblLookup_WallSignACDVariableTypeRow FindByPkey(int Pkey) => (tblLookup_WallSignACDVariableTypeRow)Rows.Find(Pkey);
        }
        public partial class tblLookup_WallSignColorDataTable : DSYourSite.DSYourSiteTable<tblLookup_WallSignColorRow> {
            public tblLookup_WallSignColorDataTable() : base("tblLookup_WallSignColor", "Pkey", typeof(int), "Name", typeof(string)) { }
            internal tblLookup_WallSignColorDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public tblLookup_WallSignColorRow NewtblLookup_WallSignColorRow() => (tblLookup_WallSignColorRow)NewRow();
            public void AddtblLookup_WallSignColorRow(tblLookup_WallSignColorRow row) => Rows.Add(row);
            public void RemovetblLookup_WallSignColorRow(tblLookup_WallSignColorRow row) => Rows.Remove(row);
            public tblLookup_WallSignColorRow FindByPkey(int Pkey) => (tblLookup_WallSignColorRow)Rows.Find(Pkey);
        }
        public partial class tblLookup_WallSignDisplayModeDataTable : DSYourSite.DSYourSiteTable<tblLookup_WallSignDisplayModeRow> {
            public tblLookup_WallSignDisplayModeDataTable() : base("tblLookup_WallSignDisplayMode", "Pkey", typeof(int), "Name", typeof(string)) { }
            internal tblLookup_WallSignDisplayModeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public tblLookup_WallSignDisplayModeRow NewtblLookup_WallSignDisplayModeRow() => (tblLookup_WallSignDisplayModeRow)NewRow();
            public void AddtblLookup_WallSignDisplayModeRow(tblLookup_WallSignDisplayModeRow row) => Rows.Add(row);
            public void RemovetblLookup_WallSignDisplayModeRow(tblLookup_WallSignDisplayModeRow row) => Rows.Remove(row);
            public tblLookup_WallSignDisplayModeRow FindByPkey(int Pkey) => (tblLookup_WallSignDisplayModeRow)Rows.Find(Pkey);
        }
        public partial class tblLookup_WallSignEffectDataTable : DSYourSite.DSYourSiteTable<tblLookup_WallSignEffectRow> {
            public tblLookup_WallSignEffectDataTable() : base("tblLookup_WallSignEffect", "PKey", typeof(int), "Name", typeof(string)) { }
            internal tblLookup_WallSignEffectDataTable(DataTable table) : base(table) { }
            public DataColumn PKeyColumn => Columns["PKey"];
            public DataColumn NameColumn => Columns["Name"];
            public tblLookup_WallSignEffectRow NewtblLookup_WallSignEffectRow() => (tblLookup_WallSignEffectRow)NewRow();
            public void AddtblLookup_WallSignEffectRow(tblLookup_WallSignEffectRow row) => Rows.Add(row);
            public void RemovetblLookup_WallSignEffectRow(tblLookup_WallSignEffectRow row) => Rows.Remove(row);
        }
        public partial class tblLookup_WallSignEvaluationTypeDataTable : DSYourSite.DSYourSiteTable<tblLookup_WallSignEvaluationTypeRow> {
            public tblLookup_WallSignEvaluationTypeDataTable() : base("tblLookup_WallSignEvaluationType", "Pkey", typeof(int), "DisplayValue", typeof(string)) { }
            internal tblLookup_WallSignEvaluationTypeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn DisplayValueColumn => Columns["DisplayValue"];
            public tblLookup_WallSignEvaluationTypeRow NewtblLookup_WallSignEvaluationTypeRow() => (tblLookup_WallSignEvaluationTypeRow)NewRow();
            public void AddtblLookup_WallSignEvaluationTypeRow(tblLookup_WallSignEvaluationTypeRow row) => Rows.Add(row);
            public void RemovetblLookup_WallSignEvaluationTypeRow(tblLookup_WallSignEvaluationTypeRow row) => Rows.Remove(row);
            public tblLookup_WallSignEvaluationTypeRow FindByPkey(int Pkey) => (tblLookup_WallSignEvaluationTypeRow)Rows.Find(Pkey);
        }
        public partial class tblLookup_WallSignJustificationDataTable : DSYourSite.DSYourSiteTable<tblLookup_WallSignJustificationRow> {
            public tblLookup_WallSignJustificationDataTable() : base("tblLookup_WallSignJustification", "Pkey", typeof(int), "Name", typeof(string)) { }
            internal tblLookup_WallSignJustificationDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public tblLookup_WallSignJustificationRow NewtblLookup_WallSignJustificationRow() => (tblLookup_WallSignJustificationRow)NewRow();
            public void AddtblLookup_WallSignJustificationRow(tblLookup_WallSignJustificationRow row) => Rows.Add(row);
            public void RemovetblLookup_WallSignJustificationRow(tblLookup_WallSignJustificationRow row) => Rows.Remove(row);
            public tblLookup_WallSignJustificationRow FindByPkey(int Pkey) => (tblLookup_WallSignJustificationRow)Rows.Find(Pkey);
        }
        public partial class tblLookup_WallSignMemoryDataTable : DSYourSite.DSYourSiteTable<tblLookup_WallSignMemoryRow> {
            public tblLookup_WallSignMemoryDataTable() : base("tblLookup_WallSignMemory", "Pkey", typeof(int), "Description", typeof(string)) { }
            internal tblLookup_WallSignMemoryDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn DescriptionColumn => Columns["Description"];
            public tblLookup_WallSignMemoryRow NewtblLookup_WallSignMemoryRow() => (tblLookup_WallSignMemoryRow)NewRow();
            public void AddtblLookup_WallSignMemoryRow(tblLookup_WallSignMemoryRow row) => Rows.Add(row);
            public void RemovetblLookup_WallSignMemoryRow(tblLookup_WallSignMemoryRow row) => Rows.Remove(row);
            public tblLookup_WallSignMemoryRow FindByPkey(int Pkey) => (tblLookup_WallSignMemoryRow)Rows.Find(Pkey);
        }
        public partial class tblLookup_WallSignMiscDisplayModeDataTable : DSYourSite.DSYourSiteTable<tblLookup_WallSignMiscDisplayModeRow> {
            public tblLookup_WallSignMiscDisplayModeDataTable() : base("tblLookup_WallSignMiscDisplayMode", "Pkey", typeof(int), "Name", typeof(string)) { }
            internal tblLookup_WallSignMiscDisplayModeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public tblLookup_WallSignMiscDisplayModeRow NewtblLookup_WallSignMiscDisplayModeRow() => (tblLookup_WallSignMiscDisplayModeRow)NewRow();
            public void AddtblLookup_WallSignMiscDisplayModeRow(tblLookup_WallSignMiscDisplayModeRow row) => Rows.Add(row);
            public void RemovetblLookup_WallSignMiscDisplayModeRow(tblLookup_WallSignMiscDisplayModeRow row) => Rows.Remove(row);
            public tblLookup_WallSignMiscDisplayModeRow FindByPkey(int Pkey) => (tblLookup_WallSignMiscDisplayModeRow)Rows.Find(Pkey);
        }
        public partial class tblLookup_WallSignPositionDataTable : DSYourSite.DSYourSiteTable<tblLookup_WallSignPositionRow> {
            public tblLookup_WallSignPositionDataTable() : base("tblLookup_WallSignPosition", "Pkey", typeof(int), "Name", typeof(string)) { }
            internal tblLookup_WallSignPositionDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public tblLookup_WallSignPositionRow NewtblLookup_WallSignPositionRow() => (tblLookup_WallSignPositionRow)NewRow();
            public void AddtblLookup_WallSignPositionRow(tblLookup_WallSignPositionRow row) => Rows.Add(row);
            public void RemovetblLookup_WallSignPositionRow(tblLookup_WallSignPositionRow row) => Rows.Remove(row);
            public tblLookup_WallSignPositionRow FindByPkey(int Pkey) => (tblLookup_WallSignPositionRow)Rows.Find(Pkey);
        }
        public partial class tblLookup_WallSignSpecialDisplayModeDataTable : DSYourSite.DSYourSiteTable<tblLookup_WallSignSpecialDisplayModeRow> {
            public tblLookup_WallSignSpecialDisplayModeDataTable() : base("tblLookup_WallSignSpecialDisplayMode", "Pkey", typeof(int), "Name", typeof(string)) { }
            internal tblLookup_WallSignSpecialDisplayModeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public tblLookup_WallSignSpecialDisplayModeRow NewtblLookup_WallSignSpecialDisplayModeRow() => (tblLookup_WallSignSpecialDisplayModeRow)NewRow();
            public void AddtblLookup_WallSignSpecialDisplayModeRow(tblLookup_WallSignSpecialDisplayModeRow row) => Rows.Add(row);
            public void RemovetblLookup_WallSignSpecialDisplayModeRow(tblLookup_WallSignSpecialDisplayModeRow row) => Rows.Remove(row);
            public tblLookup_WallSignSpecialDisplayModeRow FindByPkey(int Pkey) => (tblLookup_WallSignSpecialDisplayModeRow)Rows.Find(Pkey);
        }
        public partial class tblLookup_DeviceTypeDataTable : DSYourSite.DSYourSiteTable<tblLookup_DeviceTypeRow> {
            public tblLookup_DeviceTypeDataTable() : base("tblLookup_DeviceType", "Pkey", typeof(int)) { }
            internal tblLookup_DeviceTypeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public tblLookup_DeviceTypeRow NewtblLookup_DeviceTypeRow() => (tblLookup_DeviceTypeRow)NewRow();
            public void AddtblLookup_DeviceTypeRow(tblLookup_DeviceTypeRow row) => Rows.Add(row);
            public void RemovetblLookup_DeviceTypeRow(tblLookup_DeviceTypeRow row) => Rows.Remove(row);
            public tblLookup_DeviceTypeRow FindByPkey(int Pkey) => (tblLookup_DeviceTypeRow)Rows.Find(Pkey);
        }
        public partial class tblLookup_DeviceTypeRow {
            internal tblLookup_DeviceTypeRow(DataRowBuilder rb) : base(rb) { this.tabletblLookup_DeviceType = (tblLookup_DeviceTypeDataTable)this.Table; }
            public int Pkey { get => (int)this[this.tabletblLookup_DeviceType.PkeyColumn]; set => this[this.tabletblLookup_DeviceType.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblLookup_DeviceType.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblLookup_DeviceType.PkeyColumn] = Convert.DBNull;
            public tblWallBoarder_VariableRow[] GettblWallBoarder_VariableRows() => (tblWallBoarder_VariableRow[])this.GetChildRows(this.Table.ChildRelations["tblLookup_DeviceType_tblWallBoarder_Variable"]);
        }
        public partial class tblLookup_WallSignTypeDataTable : DSYourSite.DSYourSiteTable<tblLookup_WallSignTypeRow> {
            public tblLookup_WallSignTypeDataTable() : base("tblLookup_WallSignType", "Pkey", typeof(System.Guid), "Name", typeof(string), "IsTCPIP", typeof(bool)) { }
            internal tblLookup_WallSignTypeDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn NameColumn => Columns["Name"];
            public DataColumn IsTCPIPColumn => Columns["IsTCPIP"];
            public tblLookup_WallSignTypeRow NewtblLookup_WallSignTypeRow() => (tblLookup_WallSignTypeRow)NewRow();
            public void AddtblLookup_WallSignTypeRow(tblLookup_WallSignTypeRow row) => Rows.Add(row);
            public void RemovetblLookup_WallSignTypeRow(tblLookup_WallSignTypeRow row) => Rows.Remove(row);
            public tblLookup_WallSignTypeRow FindByPkey(System.Guid Pkey) => (tblLookup_WallSignTypeRow)Rows.Find(Pkey);
        }
        public partial class tblLookup_WallSignTypeRow : DataRow {
            private tblLookup_WallSignTypeDataTable tabletblLookup_WallSignType;
            internal tblLookup_WallSignTypeRow(DataRowBuilder rb) : base(rb) { this.tabletblLookup_WallSignType = (tblLookup_WallSignTypeDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblLookup_WallSignType.PkeyColumn]; set => this[this.tabletblLookup_WallSignType.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblLookup_WallSignType.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblLookup_WallSignType.PkeyColumn] = Convert.DBNull;
            public string Name { get => (string)this[this.tabletblLookup_WallSignType.NameColumn]; set => this[this.tabletblLookup_WallSignType.NameColumn] = value; }
            public bool IsNameNull() => this.IsNull(this.tabletblLookup_WallSignType.NameColumn);
            public void SetNameNull() => this[this.tabletblLookup_WallSignType.NameColumn] = Convert.DBNull;
            public bool IsTCPIP { get => (bool)this[this.tabletblLookup_WallSignType.IsTCPIPColumn]; set => this[this.tabletblLookup_WallSignType.IsTCPIPColumn] = value; }
            public bool IsIsTCPIPNull() => this.IsNull(this.tabletblLookup_WallSignType.IsTCPIPColumn);
            public void SetIsTCPIPNull() => this[this.tabletblLookup_WallSignType.IsTCPIPColumn] = Convert.DBNull;
        }
        public partial class tblEnterprise_ComputerDataTable : DSYourSite.DSYourSiteTable<tblEnterprise_ComputerRow> {
            public tblEnterprise_ComputerDataTable() : base("tblEnterprise_Computer", "Pkey", typeof(System.Guid), "ComputerName", typeof(string), "ComputerIP", typeof(string), "ExchangeRouterInboundPort", typeof(int), "CallsWaitingIntervalSeconds", typeof(int), "PollingDelayMilliseconds", typeof(int), "AlternateDomainRoot", typeof(string), "DiagnosticsIntervalMinutes", typeof(int), "MiXMLUsername", typeof(string), "MiXMLPassword", typeof(string), "CreatedOn", typeof(System.DateTime), "CreatedBy", typeof(string), "ModifiedOn", typeof(System.DateTime), "ModifiedBy", typeof(string), "CreatedByClientId", typeof(System.Guid), "ModifiedByClientId", typeof(System.Guid), "AppTypeValue", typeof(int), "Domain", typeof(string), "MitaiBindingIP", typeof(string), "MaxAllowedConcurrentUpdateDownloaders", typeof(int)) { }
            internal tblEnterprise_ComputerDataTable(DataTable table) : base(table) { }
            public DataColumn PkeyColumn => Columns["Pkey"];
            public DataColumn ComputerNameColumn => Columns["ComputerName"];
            public DataColumn ComputerIPColumn => Columns["ComputerIP"];
            public DataColumn ExchangeRouterInboundPortColumn => Columns["ExchangeRouterInboundPort"];
            public DataColumn CallsWaitingIntervalSecondsColumn => Columns["CallsWaitingIntervalSeconds"];
            public DataColumn PollingDelayMillisecondsColumn => Columns["PollingDelayMilliseconds"];
            public DataColumn AlternateDomainRootColumn => Columns["AlternateDomainRoot"];
            public DataColumn DiagnosticsIntervalMinutesColumn => Columns["DiagnosticsIntervalMinutes"];
            public DataColumn MiXMLUsernameColumn => Columns["MiXMLUsername"];
            public DataColumn MiXMLPasswordColumn => Columns["MiXMLPassword"];
            public DataColumn CreatedOnColumn => Columns["CreatedOn"];
            public DataColumn CreatedByColumn => Columns["CreatedBy"];
            public DataColumn ModifiedOnColumn => Columns["ModifiedOn"];
            public DataColumn ModifiedByColumn => Columns["ModifiedBy"];
            public DataColumn CreatedByClientIdColumn => Columns["CreatedByClientId"];
            public DataColumn ModifiedByClientIdColumn => Columns["ModifiedByClientId"];
            public DataColumn AppTypeValueColumn => Columns["AppTypeValue"];
            public DataColumn DomainColumn => Columns["Domain"];
            public DataColumn MitaiBindingIPColumn => Columns["MitaiBindingIP"];
            public DataColumn MaxAllowedConcurrentUpdateDownloadersColumn => Columns["MaxAllowedConcurrentUpdateDownloaders"];
            public tblEnterprise_ComputerRow NewtblEnterprise_ComputerRow() => (tblEnterprise_ComputerRow)NewRow();
            public void AddtblEnterprise_ComputerRow(tblEnterprise_ComputerRow row) => Rows.Add(row);
            public void RemovetblEnterprise_ComputerRow(tblEnterprise_ComputerRow row) => Rows.Remove(row);
            public tblEnterprise_ComputerRow FindByPkey(System.Guid Pkey) => (tblEnterprise_ComputerRow)Rows.Find(Pkey);
        }
        public partial class tblEnterprise_ComputerRow : DataRow {
            private tblEnterprise_ComputerDataTable tabletblEnterprise_Computer;
            internal tblEnterprise_ComputerRow(DataRowBuilder rb) : base(rb) { this.tabletblEnterprise_Computer = (tblEnterprise_ComputerDataTable)this.Table; }
            public System.Guid Pkey { get => (System.Guid)this[this.tabletblEnterprise_Computer.PkeyColumn]; set => this[this.tabletblEnterprise_Computer.PkeyColumn] = value; }
            public bool IsPkeyNull() => this.IsNull(this.tabletblEnterprise_Computer.PkeyColumn);
            public void SetPkeyNull() => this[this.tabletblEnterprise_Computer.PkeyColumn] = Convert.DBNull;
            public string ComputerName { get => (string)this[this.tabletblEnterprise_Computer.ComputerNameColumn]; set => this[this.tabletblEnterprise_Computer.ComputerNameColumn] = value; }
            public bool IsComputerNameNull() => this.IsNull(this.tabletblEnterprise_Computer.ComputerNameColumn);
            public void SetComputerNameNull() => this[this.tabletblEnterprise_Computer.ComputerNameColumn] = Convert.DBNull;
            public string ComputerIP { get => (string)this[this.tabletblEnterprise_Computer.ComputerIPColumn]; set => this[this.tabletblEnterprise_Computer.ComputerIPColumn] = value; }
            public bool IsComputerIPNull() => this.IsNull(this.tabletblEnterprise_Computer.ComputerIPColumn);
            public void SetComputerIPNull() => this[this.tabletblEnterprise_Computer.ComputerIPColumn] = Convert.DBNull;
            public int ExchangeRouterInboundPort { get => (int)this[this.tabletblEnterprise_Computer.ExchangeRouterInboundPortColumn]; set => this[this.tabletblEnterprise_Computer.ExchangeRouterInboundPortColumn] = value; }
            public bool IsExchangeRouterInboundPortNull() => this.IsNull(this.tabletblEnterprise_Computer.ExchangeRouterInboundPortColumn);
            public void SetExchangeRouterInboundPortNull() => this[this.tabletblEnterprise_Computer.ExchangeRouterInboundPortColumn] = Convert.DBNull;
            public int CallsWaitingIntervalSeconds { get => (int)this[this.tabletblEnterprise_Computer.CallsWaitingIntervalSecondsColumn]; set => this[this.tabletblEnterprise_Computer.CallsWaitingIntervalSecondsColumn] = value; }
            public bool IsCallsWaitingIntervalSecondsNull() => this.IsNull(this.tabletblEnterprise_Computer.CallsWaitingIntervalSecondsColumn);
            public void SetCallsWaitingIntervalSecondsNull() => this[this.tabletblEnterprise_Computer.CallsWaitingIntervalSecondsColumn] = Convert.DBNull;
            public int PollingDelayMilliseconds { get => (int)this[this.tabletblEnterprise_Computer.PollingDelayMillisecondsColumn]; set => this[this.tabletblEnterprise_Computer.PollingDelayMillisecondsColumn] = value; }
            public bool IsPollingDelayMillisecondsNull() => this.IsNull(this.tabletblEnterprise_Computer.PollingDelayMillisecondsColumn);
            public void SetPollingDelayMillisecondsNull() => this[this.tabletblEnterprise_Computer.PollingDelayMillisecondsColumn] = Convert.DBNull;
            public string AlternateDomainRoot { get => (string)this[this.tabletblEnterprise_Computer.AlternateDomainRootColumn]; set => this[this.tabletblEnterprise_Computer.AlternateDomainRootColumn] = value; }
            public bool IsAlternateDomainRootNull() => this.IsNull(this.tabletblEnterprise_Computer.AlternateDomainRootColumn);
            public void SetAlternateDomainRootNull() => this[this.tabletblEnterprise_Computer.AlternateDomainRootColumn] = Convert.DBNull;
            public int DiagnosticsIntervalMinutes { get => (int)this[this.tabletblEnterprise_Computer.DiagnosticsIntervalMinutesColumn]; set => this[this.tabletblEnterprise_Computer.DiagnosticsIntervalMinutesColumn] = value; }
            public bool IsDiagnosticsIntervalMinutesNull() => this.IsNull(this.tabletblEnterprise_Computer.DiagnosticsIntervalMinutesColumn);
            public void SetDiagnosticsIntervalMinutesNull() => this[this.tabletblEnterprise_Computer.DiagnosticsIntervalMinutesColumn] = Convert.DBNull;
            public string MiXMLUsername { get => (string)this[this.tabletblEnterprise_Computer.MiXMLUsernameColumn]; set => this[this.tabletblEnterprise_Computer.MiXMLUsernameColumn] = value; }
            public bool IsMiXMLUsernameNull() => this.IsNull(this.tabletblEnterprise_Computer.MiXMLUsernameColumn);
            public void SetMiXMLUsernameNull() => this[this.tabletblEnterprise_Computer.MiXMLUsernameColumn] = Convert.DBNull;
            public string MiXMLPassword { get => (string)this[this.tabletblEnterprise_Computer.MiXMLPasswordColumn]; set => this[this.tabletblEnterprise_Computer.MiXMLPasswordColumn] = value; }
            public bool IsMiXMLPasswordNull() => this.IsNull(this.tabletblEnterprise_Computer.MiXMLPasswordColumn);
            public void SetMiXMLPasswordNull() => this[this.tabletblEnterprise_Computer.MiXMLPasswordColumn] = Convert.DBNull;
            public System.DateTime CreatedOn { get => (System.DateTime)this[this.tabletblEnterprise_Computer.CreatedOnColumn]; set => this[this.tabletblEnterprise_Computer.CreatedOnColumn] = value; }
            public bool IsCreatedOnNull() => this.IsNull(this.tabletblEnterprise_Computer.CreatedOnColumn);
            public void SetCreatedOnNull() => this[this.tabletblEnterprise_Computer.CreatedOnColumn] = Convert.DBNull;
            public string CreatedBy { get => (string)this[this.tabletblEnterprise_Computer.CreatedByColumn]; set => this[this.tabletblEnterprise_Computer.CreatedByColumn] = value; }
            public bool IsCreatedByNull() => this.IsNull(this.tabletblEnterprise_Computer.CreatedByColumn);
            public void SetCreatedByNull() => this[this.tabletblEnterprise_Computer.CreatedByColumn] = Convert.DBNull;
            public System.DateTime ModifiedOn { get => (System.DateTime)this[this.tabletblEnterprise_Computer.ModifiedOnColumn]; set => this[this.tabletblEnterprise_Computer.ModifiedOnColumn] = value; }
            public bool IsModifiedOnNull() => this.IsNull(this.tabletblEnterprise_Computer.ModifiedOnColumn);
            public void SetModifiedOnNull() => this[this.tabletblEnterprise_Computer.ModifiedOnColumn] = Convert.DBNull;
            public string ModifiedBy { get => (string)this[this.tabletblEnterprise_Computer.ModifiedByColumn]; set => this[this.tabletblEnterprise_Computer.ModifiedByColumn] = value; }
            public bool IsModifiedByNull() => this.IsNull(this.tabletblEnterprise_Computer.ModifiedByColumn);
            public void SetModifiedByNull() => this[this.tabletblEnterprise_Computer.ModifiedByColumn] = Convert.DBNull;
            public System.Guid CreatedByClientId { get => (System.Guid)this[this.tabletblEnterprise_Computer.CreatedByClientIdColumn]; set => this[this.tabletblEnterprise_Computer.CreatedByClientIdColumn] = value; }
            public bool IsCreatedByClientIdNull() => this.IsNull(this.tabletblEnterprise_Computer.CreatedByClientIdColumn);
            public void SetCreatedByClientIdNull() => this[this.tabletblEnterprise_Computer.CreatedByClientIdColumn] = Convert.DBNull;
            public System.Guid ModifiedByClientId { get => (System.Guid)this[this.tabletblEnterprise_Computer.ModifiedByClientIdColumn]; set => this[this.tabletblEnterprise_Computer.ModifiedByClientIdColumn] = value; }
            public bool IsModifiedByClientIdNull() => this.IsNull(this.tabletblEnterprise_Computer.ModifiedByClientIdColumn);
            public void SetModifiedByClientIdNull() => this[this.tabletblEnterprise_Computer.ModifiedByClientIdColumn] = Convert.DBNull;
            public int AppTypeValue { get => (int)this[this.tabletblEnterprise_Computer.AppTypeValueColumn]; set => this[this.tabletblEnterprise_Computer.AppTypeValueColumn] = value; }
            public bool IsAppTypeValueNull() => this.IsNull(this.tabletblEnterprise_Computer.AppTypeValueColumn);
            public void SetAppTypeValueNull() => this[this.tabletblEnterprise_Computer.AppTypeValueColumn] = Convert.DBNull;
            public string Domain { get => (string)this[this.tabletblEnterprise_Computer.DomainColumn]; set => this[this.tabletblEnterprise_Computer.DomainColumn] = value; }
            public bool IsDomainNull() => this.IsNull(this.tabletblEnterprise_Computer.DomainColumn);
            public void SetDomainNull() => this[this.tabletblEnterprise_Computer.DomainColumn] = Convert.DBNull;
            public string MitaiBindingIP { get => (string)this[this.tabletblEnterprise_Computer.MitaiBindingIPColumn]; set => this[this.tabletblEnterprise_Computer.MitaiBindingIPColumn] = value; }
            public bool IsMitaiBindingIPNull() => this.IsNull(this.tabletblEnterprise_Computer.MitaiBindingIPColumn);
            public void SetMitaiBindingIPNull() => this[this.tabletblEnterprise_Computer.MitaiBindingIPColumn] = Convert.DBNull;
            public int MaxAllowedConcurrentUpdateDownloaders { get => (int)this[this.tabletblEnterprise_Computer.MaxAllowedConcurrentUpdateDownloadersColumn]; set => this[this.tabletblEnterprise_Computer.MaxAllowedConcurrentUpdateDownloadersColumn] = value; }
            public bool IsMaxAllowedConcurrentUpdateDownloadersNull() => this.IsNull(this.tabletblEnterprise_Computer.MaxAllowedConcurrentUpdateDownloadersColumn);
            public void SetMaxAllowedConcurrentUpdateDownloadersNull() => this[this.tabletblEnterprise_Computer.MaxAllowedConcurrentUpdateDownloadersColumn] = Convert.DBNull;
            public tblWallBoarder_ServiceRow[] GettblWallBoarder_ServiceRows() => (tblWallBoarder_ServiceRow[])this.GetChildRows(this.Table.ChildRelations["tblEnterprise_Computer_tblWallBoarder_Service"]);
        }
        private tblWallBoarder_MessageDataTable tabletblWallBoarder_Message;
        public tblWallBoarder_MessageDataTable tblWallBoarder_Message => this.tabletblWallBoarder_Message;
        private tblWallBoarder_WallSignResponseDataTable tabletblWallBoarder_WallSignResponse;
        public tblWallBoarder_WallSignResponseDataTable tblWallBoarder_WallSignResponse => this.tabletblWallBoarder_WallSignResponse;
        private tblWallBoarder_PlanDataTable tabletblWallBoarder_Plan;
        public tblWallBoarder_PlanDataTable tblWallBoarder_Plan => this.tabletblWallBoarder_Plan;
        private tblWallBoarder_ServiceDataTable tabletblWallBoarder_Service;
        public tblWallBoarder_ServiceDataTable tblWallBoarder_Service => this.tabletblWallBoarder_Service;
        private tblWallBoarder_SignDataTable tabletblWallBoarder_Sign;
        public tblWallBoarder_SignDataTable tblWallBoarder_Sign => this.tabletblWallBoarder_Sign;
        private tblWallBoarder_SignGroupDataTable tabletblWallBoarder_SignGroup;
        public tblWallBoarder_SignGroupDataTable tblWallBoarder_SignGroup => this.tabletblWallBoarder_SignGroup;
        private tblWallBoarder_VariableDataTable tabletblWallBoarder_Variable;
        public tblWallBoarder_VariableDataTable tblWallBoarder_Variable => this.tabletblWallBoarder_Variable;
        private tblWallBoarder_WallSign_FirmWareDataTable tabletblWallBoarder_WallSign_FirmWare;
        public tblWallBoarder_WallSign_FirmWareDataTable tblWallBoarder_WallSign_FirmWare => this.tabletblWallBoarder_WallSign_FirmWare;
        private tblEnterpriseConfig_SiteDataTable tabletblEnterpriseConfig_Site;
        public tblEnterpriseConfig_SiteDataTable tblEnterpriseConfig_Site => this.tabletblEnterpriseConfig_Site;
        private tblConfig_ScheduleDataTable tabletblConfig_Schedule;
        public tblConfig_ScheduleDataTable tblConfig_Schedule => this.tabletblConfig_Schedule;
        private tblLookup_WallBoardMessagePlayingTypesDataTable tabletblLookup_WallBoardMessagePlayingTypes;
        public tblLookup_WallBoardMessagePlayingTypesDataTable tblLookup_WallBoardMessagePlayingTypes => this.tabletblLookup_WallBoardMessagePlayingTypes;
        private tblLookup_WallBoardRunningStateDataTable tabletblLookup_WallBoardRunningState;
        public tblLookup_WallBoardRunningStateDataTable tblLookup_WallBoardRunningState => this.tabletblLookup_WallBoardRunningState;
        private tblLookup_WallSignACDVariableTypeDataTable tabletblLookup_WallSignACDVariableType;
        public tblLookup_WallSignACDVariableTypeDataTable tblLookup_WallSignACDVariableType => this.tabletblLookup_WallSignACDVariableType;
        private tblLookup_WallSignColorDataTable tabletblLookup_WallSignColor;
        public tblLookup_WallSignColorDataTable tblLookup_WallSignColor => this.tabletblLookup_WallSignColor;
        private tblLookup_WallSignDisplayModeDataTable tabletblLookup_WallSignDisplayMode;
        public tblLookup_WallSignDisplayModeDataTable tblLookup_WallSignDisplayMode => this.tabletblLookup_WallSignDisplayMode;
        private tblLookup_WallSignEffectDataTable tabletblLookup_WallSignEffect;
        public tblLookup_WallSignEffectDataTable tblLookup_WallSignEffect => this.tabletblLookup_WallSignEffect;
        private tblLookup_WallSignEvaluationTypeDataTable tabletblLookup_WallSignEvaluationType;
        public tblLookup_WallSignEvaluationTypeDataTable tblLookup_WallSignEvaluationType => this.tabletblLookup_WallSignEvaluationType;
        private tblLookup_WallSignJustificationDataTable tabletblLookup_WallSignJustification;
        public tblLookup_WallSignJustificationDataTable tblLookup_WallSignJustification => this.tabletblLookup_WallSignJustification;
        private tblLookup_WallSignMemoryDataTable tabletblLookup_WallSignMemory;
        public tblLookup_WallSignMemoryDataTable tblLookup_WallSignMemory => this.tabletblLookup_WallSignMemory;
        private tblLookup_WallSignMiscDisplayModeDataTable tabletblLookup_WallSignMiscDisplayMode;
        public tblLookup_WallSignMiscDisplayModeDataTable tblLookup_WallSignMiscDisplayMode => this.tabletblLookup_WallSignMiscDisplayMode;
        private tblLookup_WallSignPositionDataTable tabletblLookup_WallSignPosition;
        public tblLookup_WallSignPositionDataTable tblLookup_WallSignPosition => this.tabletblLookup_WallSignPosition;
        private tblLookup_WallSignSpecialDisplayModeDataTable tabletblLookup_WallSignSpecialDisplayMode;
        public tblLookup_WallSignSpecialDisplayModeDataTable tblLookup_WallSignSpecialDisplayMode => this.tabletblLookup_WallSignSpecialDisplayMode;
        private tblLookup_DeviceTypeDataTable tabletblLookup_DeviceType;
        public tblLookup_DeviceTypeDataTable tblLookup_DeviceType => this.tabletblLookup_DeviceType;
        private tblLookup_WallSignTypeDataTable tabletblLookup_WallSignType;
        public tblLookup_WallSignTypeDataTable tblLookup_WallSignType => this.tabletblLookup_WallSignType;
        private tblEnterprise_ComputerDataTable tabletblEnterprise_Computer;
        public tblEnterprise_ComputerDataTable tblEnterprise_Computer => this.tabletblEnterprise_Computer;
        private DataRelation relationFK_FirmWare_Sign;
        private DataRelation relationFK_OutsideHours_Message;
        private DataRelation relationFK_PLAN_SignGroup;
        private DataRelation relationFK_Plan_Site;
        private DataRelation relationFK_tblWallBoarder_Message_tblWallBoarder_Service;
        private DataRelation relationFK_tblWallBoarder_Plan_tblWallBoarder_Message;
        private DataRelation relationFK_tblWallBoarder_Plan_tblWallBoarder_Message1;
        private DataRelation relationFK_tblWallBoarder_Plan_tblWallBoarder_Message2;
        private DataRelation relationFK_tblWallBoarder_Plan_tblWallBoarder_Message3;
        private DataRelation relationFK_tblWallBoarder_Plan_tblWallBoarder_Variable;
        private DataRelation relationFK_tblWallBoarder_Plan_tblWallBoarder_Variable1;
        private DataRelation relationFK_tblWallBoarder_Plan_tblWallBoarder_Variable2;
        private DataRelation relationFK_tblWallBoarder_Plan_tblWallBoarder_Variable3;
        private DataRelation relationFK_tblWallBoarder_SignGroup_tblWallBoarder_Service;
        private DataRelation relationFK_tblWallBoarder_Sign_tblWallBoarder_SignGroup;
        private DataRelation relationFK_tblWallBoarder_Variable_tblWallBoarder_Service;
        private DataRelation relationFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled1;
        private DataRelation relationFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled2;
        private DataRelation relationFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled3;
        private DataRelation relationFK_tblWallboarder_Servce_TblWallboarder_Message;
        private DataRelation relationtblConfig_Schedule_tblWallBoarder_Plan;
        private DataRelation relationtblConfig_Schedule_tblWallBoarder_Plan1;
        private DataRelation relationtblConfig_Schedule_tblWallBoarder_Plan2;
        private DataRelation relationtblConfig_Schedule_tblWallBoarder_Plan3;
        private DataRelation relationtblEnterpriseConfig_Site_tblWallBoarder_Message;
        private DataRelation relationtblEnterpriseConfig_Site_tblWallBoarder_Plan;
        private DataRelation relationtblEnterpriseConfig_Site_tblWallBoarder_Service;
        private DataRelation relationtblEnterpriseConfig_Site_tblWallBoarder_SignGroup;
        private DataRelation relationtblEnterpriseConfig_Site_tblWallBoarder_Variable;
        private DataRelation relationtblEnterpriseConfig_Site_tblWallBoarder_WallSignResponse;
        private DataRelation relationtblEnterprise_Computer_tblWallBoarder_Service;
        private DataRelation relationtblLookup_DeviceType_tblWallBoarder_Variable;
        private DataRelation relationtblLookup_WallBoardMessagePlayingTypes_tblWallBoarder_WallSign_FirmWare;
        private DataRelation relationtblLookup_WallBoardRunningState_tblWallBoarder_WallSign_FirmWare;
        private DataRelation relationtblLookup_WallSignACDVariableType_tblWallBoarder_Variable;
        private DataRelation relationtblLookup_WallSignColor_tblWallBoarder_Variable;
        private DataRelation relationtblLookup_WallSignColor_tblWallBoarder_Variable1;
        private DataRelation relationtblLookup_WallSignColor_tblWallBoarder_Variable2;
        private DataRelation relationtblLookup_WallSignEvaluationType_tblWallBoarder_Plan;
        private DataRelation relationtblLookup_WallSignEvaluationType_tblWallBoarder_Plan1;
        private DataRelation relationtblLookup_WallSignEvaluationType_tblWallBoarder_Plan2;
        private DataRelation relationtblLookup_WallSignEvaluationType_tblWallBoarder_Plan3;
        private DataRelation relationtblLookup_WallSignJustification_tblWallBoarder_Variable;
        private DataRelation relationtblLookup_WallSignMemory_tblWallBoarder_Sign;
        public DSWallboard() { this.BeginInit(); this.InitClass(); this.EndInit(); }
        public partial class tblWallBoarder_WallSignResponseDataTable {
            public tblWallBoarder_WallSignResponseRow AddtblWallBoarder_WallSignResponseRow(DateTime ResponseDate, string ComportString, Guid FKSign, int SignReportedAddress, string SignType, tblEnterpriseConfig_SiteRow parenttblEnterpriseConfig_SiteRow, Guid Pkey) {
                var row = NewtblWallBoarder_WallSignResponseRow();
                row.ResponseDate = ResponseDate; row.ComportString = ComportString; row.FKSign = FKSign; row.SignReportedAddress = SignReportedAddress; row.SignType = SignType; row.Pkey = Pkey;
                if (parenttblEnterpriseConfig_SiteRow != null) row.FKSite = parenttblEnterpriseConfig_SiteRow.Pkey;
                Rows.Add(row);
                return row;
            }
        }
    }
}
