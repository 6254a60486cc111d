namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("DSWallboard")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    public partial class DSWallboard : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private void InitClass() {
            this.DataSetName = "DSWallboard";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/DSWallboard.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tabletblWallBoarder_Message = new tblWallBoarder_MessageDataTable();
            base.Tables.Add(this.tabletblWallBoarder_Message);
            this.tabletblWallBoarder_WallSignResponse = new tblWallBoarder_WallSignResponseDataTable();
            base.Tables.Add(this.tabletblWallBoarder_WallSignResponse);
            this.tabletblWallBoarder_Plan = new tblWallBoarder_PlanDataTable();
            base.Tables.Add(this.tabletblWallBoarder_Plan);
            this.tabletblWallBoarder_Service = new tblWallBoarder_ServiceDataTable();
            base.Tables.Add(this.tabletblWallBoarder_Service);
            this.tabletblWallBoarder_Sign = new tblWallBoarder_SignDataTable();
            base.Tables.Add(this.tabletblWallBoarder_Sign);
            this.tabletblWallBoarder_SignGroup = new tblWallBoarder_SignGroupDataTable();
            base.Tables.Add(this.tabletblWallBoarder_SignGroup);
            this.tabletblWallBoarder_Variable = new tblWallBoarder_VariableDataTable();
            base.Tables.Add(this.tabletblWallBoarder_Variable);
            this.tabletblWallBoarder_WallSign_FirmWare = new tblWallBoarder_WallSign_FirmWareDataTable();
            base.Tables.Add(this.tabletblWallBoarder_WallSign_FirmWare);
            this.tabletblEnterpriseConfig_Site = new tblEnterpriseConfig_SiteDataTable();
            base.Tables.Add(this.tabletblEnterpriseConfig_Site);
            this.tabletblConfig_Schedule = new tblConfig_ScheduleDataTable();
            base.Tables.Add(this.tabletblConfig_Schedule);
            this.tabletblLookup_WallBoardMessagePlayingTypes = new tblLookup_WallBoardMessagePlayingTypesDataTable();
            base.Tables.Add(this.tabletblLookup_WallBoardMessagePlayingTypes);
            this.tabletblLookup_WallBoardRunningState = new tblLookup_WallBoardRunningStateDataTable();
            base.Tables.Add(this.tabletblLookup_WallBoardRunningState);
            this.tabletblLookup_WallSignACDVariableType = new tblLookup_WallSignACDVariableTypeDataTable();
            base.Tables.Add(this.tabletblLookup_WallSignACDVariableType);
            this.tabletblLookup_WallSignColor = new tblLookup_WallSignColorDataTable();
            base.Tables.Add(this.tabletblLookup_WallSignColor);
            this.tabletblLookup_WallSignDisplayMode = new tblLookup_WallSignDisplayModeDataTable();
            base.Tables.Add(this.tabletblLookup_WallSignDisplayMode);
            this.tabletblLookup_WallSignEffect = new tblLookup_WallSignEffectDataTable();
            base.Tables.Add(this.tabletblLookup_WallSignEffect);
            this.tabletblLookup_WallSignEvaluationType = new tblLookup_WallSignEvaluationTypeDataTable();
            base.Tables.Add(this.tabletblLookup_WallSignEvaluationType);
            this.tabletblLookup_WallSignJustification = new tblLookup_WallSignJustificationDataTable();
            base.Tables.Add(this.tabletblLookup_WallSignJustification);
            this.tabletblLookup_WallSignMemory = new tblLookup_WallSignMemoryDataTable();
            base.Tables.Add(this.tabletblLookup_WallSignMemory);
            this.tabletblLookup_WallSignMiscDisplayMode = new tblLookup_WallSignMiscDisplayModeDataTable();
            base.Tables.Add(this.tabletblLookup_WallSignMiscDisplayMode);
            this.tabletblLookup_WallSignPosition = new tblLookup_WallSignPositionDataTable();
            base.Tables.Add(this.tabletblLookup_WallSignPosition);
            this.tabletblLookup_WallSignSpecialDisplayMode = new tblLookup_WallSignSpecialDisplayModeDataTable();
            base.Tables.Add(this.tabletblLookup_WallSignSpecialDisplayMode);
            this.tabletblLookup_DeviceType = new tblLookup_DeviceTypeDataTable();
            base.Tables.Add(this.tabletblLookup_DeviceType);
            this.tabletblLookup_WallSignType = new tblLookup_WallSignTypeDataTable();
            base.Tables.Add(this.tabletblLookup_WallSignType);
            this.tabletblEnterprise_Computer = new tblEnterprise_ComputerDataTable();
            base.Tables.Add(this.tabletblEnterprise_Computer);
            this.relationFK_tblWallBoarder_Message_tblWallBoarder_Service = new global::System.Data.DataRelation("FK_tblWallBoarder_Message_tblWallBoarder_Service", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Service.FKSiteColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Message.FKSiteColumn}, false);
            this.Relations.Add(this.relationFK_tblWallBoarder_Message_tblWallBoarder_Service);
            this.relationFK_OutsideHours_Message = new global::System.Data.DataRelation("FK_OutsideHours_Message", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Message.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKMessageOutsideBusinessHoursColumn}, false);
            this.Relations.Add(this.relationFK_OutsideHours_Message);
            this.relationFK_PLAN_SignGroup = new global::System.Data.DataRelation("FK_PLAN_SignGroup", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_SignGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKSignGroupColumn}, false);
            this.Relations.Add(this.relationFK_PLAN_SignGroup);
            this.relationFK_Plan_Site = new global::System.Data.DataRelation("FK_Plan_Site", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Service.FKSiteColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKSiteColumn}, false);
            this.Relations.Add(this.relationFK_Plan_Site);
            this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Message = new global::System.Data.DataRelation("FK_tblWallBoarder_Plan_tblWallBoarder_Message", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Message.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKDecision1MessageColumn}, false);
            this.Relations.Add(this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Message);
            this.relationFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled1 = new global::System.Data.DataRelation("FK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled1", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Message.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKScheduledMessage1PkeyColumn}, false);
            this.Relations.Add(this.relationFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled1);
            this.relationFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled2 = new global::System.Data.DataRelation("FK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled2", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Message.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKScheduledMessage2PkeyColumn}, false);
            this.Relations.Add(this.relationFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled2);
            this.relationFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled3 = new global::System.Data.DataRelation("FK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled3", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Message.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKScheduledMessage3PkeyColumn}, false);
            this.Relations.Add(this.relationFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled3);
            this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Message1 = new global::System.Data.DataRelation("FK_tblWallBoarder_Plan_tblWallBoarder_Message1", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Message.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKDecision2MessageColumn}, false);
            this.Relations.Add(this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Message1);
            this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Message2 = new global::System.Data.DataRelation("FK_tblWallBoarder_Plan_tblWallBoarder_Message2", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Message.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKDecision3MessageColumn}, false);
            this.Relations.Add(this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Message2);
            this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Message3 = new global::System.Data.DataRelation("FK_tblWallBoarder_Plan_tblWallBoarder_Message3", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Message.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKDecision4MessageColumn}, false);
            this.Relations.Add(this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Message3);
            this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Variable = new global::System.Data.DataRelation("FK_tblWallBoarder_Plan_tblWallBoarder_Variable", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Variable.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKDecision1VariableColumn}, false);
            this.Relations.Add(this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Variable);
            this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Variable1 = new global::System.Data.DataRelation("FK_tblWallBoarder_Plan_tblWallBoarder_Variable1", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Variable.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKDecision2VariableColumn}, false);
            this.Relations.Add(this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Variable1);
            this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Variable2 = new global::System.Data.DataRelation("FK_tblWallBoarder_Plan_tblWallBoarder_Variable2", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Variable.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKDecision3VariableColumn}, false);
            this.Relations.Add(this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Variable2);
            this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Variable3 = new global::System.Data.DataRelation("FK_tblWallBoarder_Plan_tblWallBoarder_Variable3", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Variable.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKDecision4VariableColumn}, false);
            this.Relations.Add(this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Variable3);
            this.relationFK_tblWallboarder_Servce_TblWallboarder_Message = new global::System.Data.DataRelation("FK_tblWallboarder_Servce_TblWallboarder_Message", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Message.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Service.FKPriorityMessageColumn}, false);
            this.Relations.Add(this.relationFK_tblWallboarder_Servce_TblWallboarder_Message);
            this.relationFK_tblWallBoarder_Sign_tblWallBoarder_SignGroup = new global::System.Data.DataRelation("FK_tblWallBoarder_Sign_tblWallBoarder_SignGroup", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_SignGroup.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Sign.FKSignGroupColumn}, false);
            this.Relations.Add(this.relationFK_tblWallBoarder_Sign_tblWallBoarder_SignGroup);
            this.relationFK_tblWallBoarder_SignGroup_tblWallBoarder_Service = new global::System.Data.DataRelation("FK_tblWallBoarder_SignGroup_tblWallBoarder_Service", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Service.FKSiteColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_SignGroup.FKSiteColumn}, false);
            this.Relations.Add(this.relationFK_tblWallBoarder_SignGroup_tblWallBoarder_Service);
            this.relationFK_tblWallBoarder_Variable_tblWallBoarder_Service = new global::System.Data.DataRelation("FK_tblWallBoarder_Variable_tblWallBoarder_Service", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Service.FKSiteColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Variable.FKSiteColumn}, false);
            this.Relations.Add(this.relationFK_tblWallBoarder_Variable_tblWallBoarder_Service);
            this.relationFK_FirmWare_Sign = new global::System.Data.DataRelation("FK_FirmWare_Sign", new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Sign.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_WallSign_FirmWare.FKSignColumn}, false);
            this.Relations.Add(this.relationFK_FirmWare_Sign);
            this.relationtblEnterpriseConfig_Site_tblWallBoarder_SignGroup = new global::System.Data.DataRelation("tblEnterpriseConfig_Site_tblWallBoarder_SignGroup", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_SignGroup.FKSiteColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Site_tblWallBoarder_SignGroup);
            this.relationtblEnterpriseConfig_Site_tblWallBoarder_Service = new global::System.Data.DataRelation("tblEnterpriseConfig_Site_tblWallBoarder_Service", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Service.FKSiteColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Site_tblWallBoarder_Service);
            this.relationtblEnterpriseConfig_Site_tblWallBoarder_Variable = new global::System.Data.DataRelation("tblEnterpriseConfig_Site_tblWallBoarder_Variable", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Variable.FKSiteColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Site_tblWallBoarder_Variable);
            this.relationtblEnterpriseConfig_Site_tblWallBoarder_Plan = new global::System.Data.DataRelation("tblEnterpriseConfig_Site_tblWallBoarder_Plan", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKSiteColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Site_tblWallBoarder_Plan);
            this.relationtblEnterpriseConfig_Site_tblWallBoarder_Message = new global::System.Data.DataRelation("tblEnterpriseConfig_Site_tblWallBoarder_Message", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Message.FKSiteColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Site_tblWallBoarder_Message);
            this.relationtblEnterpriseConfig_Site_tblWallBoarder_WallSignResponse = new global::System.Data.DataRelation("tblEnterpriseConfig_Site_tblWallBoarder_WallSignResponse", new global::System.Data.DataColumn[] {
                        this.tabletblEnterpriseConfig_Site.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_WallSignResponse.FKSiteColumn}, false);
            this.Relations.Add(this.relationtblEnterpriseConfig_Site_tblWallBoarder_WallSignResponse);
            this.relationtblConfig_Schedule_tblWallBoarder_Plan = new global::System.Data.DataRelation("tblConfig_Schedule_tblWallBoarder_Plan", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Schedule.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKBusinessHoursColumn}, false);
            this.Relations.Add(this.relationtblConfig_Schedule_tblWallBoarder_Plan);
            this.relationtblConfig_Schedule_tblWallBoarder_Plan1 = new global::System.Data.DataRelation("tblConfig_Schedule_tblWallBoarder_Plan1", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Schedule.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKScheduledMessage1ScheduleColumn}, false);
            this.Relations.Add(this.relationtblConfig_Schedule_tblWallBoarder_Plan1);
            this.relationtblConfig_Schedule_tblWallBoarder_Plan2 = new global::System.Data.DataRelation("tblConfig_Schedule_tblWallBoarder_Plan2", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Schedule.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKScheduledMessage2ScheduleColumn}, false);
            this.Relations.Add(this.relationtblConfig_Schedule_tblWallBoarder_Plan2);
            this.relationtblConfig_Schedule_tblWallBoarder_Plan3 = new global::System.Data.DataRelation("tblConfig_Schedule_tblWallBoarder_Plan3", new global::System.Data.DataColumn[] {
                        this.tabletblConfig_Schedule.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKScheduledMessage3ScheduleColumn}, false);
            this.Relations.Add(this.relationtblConfig_Schedule_tblWallBoarder_Plan3);
            this.relationtblLookup_WallBoardMessagePlayingTypes_tblWallBoarder_WallSign_FirmWare = new global::System.Data.DataRelation("tblLookup_WallBoardMessagePlayingTypes_tblWallBoarder_WallSign_FirmWare", new global::System.Data.DataColumn[] {
                        this.tabletblLookup_WallBoardMessagePlayingTypes.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_WallSign_FirmWare.MsgPlayTypeColumn}, false);
            this.Relations.Add(this.relationtblLookup_WallBoardMessagePlayingTypes_tblWallBoarder_WallSign_FirmWare);
            this.relationtblLookup_WallBoardRunningState_tblWallBoarder_WallSign_FirmWare = new global::System.Data.DataRelation("tblLookup_WallBoardRunningState_tblWallBoarder_WallSign_FirmWare", new global::System.Data.DataColumn[] {
                        this.tabletblLookup_WallBoardRunningState.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_WallSign_FirmWare.MsgRunningStateColumn}, false);
            this.Relations.Add(this.relationtblLookup_WallBoardRunningState_tblWallBoarder_WallSign_FirmWare);
            this.relationtblLookup_WallSignACDVariableType_tblWallBoarder_Variable = new global::System.Data.DataRelation("tblLookup_WallSignACDVariableType_tblWallBoarder_Variable", new global::System.Data.DataColumn[] {
                        this.tabletblLookup_WallSignACDVariableType.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Variable.FKACDVariableTypeColumn}, false);
            this.Relations.Add(this.relationtblLookup_WallSignACDVariableType_tblWallBoarder_Variable);
            this.relationtblLookup_WallSignColor_tblWallBoarder_Variable = new global::System.Data.DataRelation("tblLookup_WallSignColor_tblWallBoarder_Variable", new global::System.Data.DataColumn[] {
                        this.tabletblLookup_WallSignColor.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Variable.FKColor1Column}, false);
            this.Relations.Add(this.relationtblLookup_WallSignColor_tblWallBoarder_Variable);
            this.relationtblLookup_WallSignColor_tblWallBoarder_Variable1 = new global::System.Data.DataRelation("tblLookup_WallSignColor_tblWallBoarder_Variable1", new global::System.Data.DataColumn[] {
                        this.tabletblLookup_WallSignColor.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Variable.FKColor2Column}, false);
            this.Relations.Add(this.relationtblLookup_WallSignColor_tblWallBoarder_Variable1);
            this.relationtblLookup_WallSignColor_tblWallBoarder_Variable2 = new global::System.Data.DataRelation("tblLookup_WallSignColor_tblWallBoarder_Variable2", new global::System.Data.DataColumn[] {
                        this.tabletblLookup_WallSignColor.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Variable.FKElseColorColumn}, false);
            this.Relations.Add(this.relationtblLookup_WallSignColor_tblWallBoarder_Variable2);
            this.relationtblLookup_WallSignEvaluationType_tblWallBoarder_Plan = new global::System.Data.DataRelation("tblLookup_WallSignEvaluationType_tblWallBoarder_Plan", new global::System.Data.DataColumn[] {
                        this.tabletblLookup_WallSignEvaluationType.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKDecision1EvaluationColumn}, false);
            this.Relations.Add(this.relationtblLookup_WallSignEvaluationType_tblWallBoarder_Plan);
            this.relationtblLookup_WallSignEvaluationType_tblWallBoarder_Plan1 = new global::System.Data.DataRelation("tblLookup_WallSignEvaluationType_tblWallBoarder_Plan1", new global::System.Data.DataColumn[] {
                        this.tabletblLookup_WallSignEvaluationType.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKDecision2EvaluationColumn}, false);
            this.Relations.Add(this.relationtblLookup_WallSignEvaluationType_tblWallBoarder_Plan1);
            this.relationtblLookup_WallSignEvaluationType_tblWallBoarder_Plan2 = new global::System.Data.DataRelation("tblLookup_WallSignEvaluationType_tblWallBoarder_Plan2", new global::System.Data.DataColumn[] {
                        this.tabletblLookup_WallSignEvaluationType.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKDecision3EvaluationColumn}, false);
            this.Relations.Add(this.relationtblLookup_WallSignEvaluationType_tblWallBoarder_Plan2);
            this.relationtblLookup_WallSignEvaluationType_tblWallBoarder_Plan3 = new global::System.Data.DataRelation("tblLookup_WallSignEvaluationType_tblWallBoarder_Plan3", new global::System.Data.DataColumn[] {
                        this.tabletblLookup_WallSignEvaluationType.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Plan.FKDecision4EvaluationColumn}, false);
            this.Relations.Add(this.relationtblLookup_WallSignEvaluationType_tblWallBoarder_Plan3);
            this.relationtblLookup_WallSignJustification_tblWallBoarder_Variable = new global::System.Data.DataRelation("tblLookup_WallSignJustification_tblWallBoarder_Variable", new global::System.Data.DataColumn[] {
                        this.tabletblLookup_WallSignJustification.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Variable.FKJustificationColumn}, false);
            this.Relations.Add(this.relationtblLookup_WallSignJustification_tblWallBoarder_Variable);
            this.relationtblLookup_WallSignMemory_tblWallBoarder_Sign = new global::System.Data.DataRelation("tblLookup_WallSignMemory_tblWallBoarder_Sign", new global::System.Data.DataColumn[] {
                        this.tabletblLookup_WallSignMemory.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Sign.FKSignMemoryColumn}, false);
            this.Relations.Add(this.relationtblLookup_WallSignMemory_tblWallBoarder_Sign);
            this.relationtblLookup_DeviceType_tblWallBoarder_Variable = new global::System.Data.DataRelation("tblLookup_DeviceType_tblWallBoarder_Variable", new global::System.Data.DataColumn[] {
                        this.tabletblLookup_DeviceType.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Variable.FKVariableSourceTypeColumn}, false);
            this.Relations.Add(this.relationtblLookup_DeviceType_tblWallBoarder_Variable);
            this.relationtblEnterprise_Computer_tblWallBoarder_Service = new global::System.Data.DataRelation("tblEnterprise_Computer_tblWallBoarder_Service", new global::System.Data.DataColumn[] {
                        this.tabletblEnterprise_Computer.PkeyColumn}, new global::System.Data.DataColumn[] {
                        this.tabletblWallBoarder_Service.FKComputerNameColumn}, false);
            this.Relations.Add(this.relationtblEnterprise_Computer_tblWallBoarder_Service);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblWallBoarder_Message() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblWallBoarder_WallSignResponse() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblWallBoarder_Plan() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblWallBoarder_Service() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblWallBoarder_Sign() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblWallBoarder_SignGroup() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblWallBoarder_Variable() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblWallBoarder_WallSign_FirmWare() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblEnterpriseConfig_Site() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblConfig_Schedule() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblLookup_WallBoardMessagePlayingTypes() {
            return false;
        }
       
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblLookup_WallBoardRunningState() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblLookup_WallSignACDVariableType() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblLookup_WallSignColor() {
            return false;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblLookup_WallSignDisplayMode() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblLookup_WallSignEffect() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblLookup_WallSignEvaluationType() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblLookup_WallSignJustification() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        private bool ShouldSerializetblLookup_WallSignMemory() {
            return false;
        }
    }
}

#pragma warning restore 1591
