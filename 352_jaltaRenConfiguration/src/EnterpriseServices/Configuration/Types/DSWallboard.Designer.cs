namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSWallboard : global::System.Data.DataSet {
        

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        public override global::System.Data.DataSet Clone() {
            DSWallboard cln = ((DSWallboard)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["tblWallBoarder_Message"] != null)) {
                    base.Tables.Add(new tblWallBoarder_MessageDataTable(ds.Tables["tblWallBoarder_Message"]));
                }
                if ((ds.Tables["tblWallBoarder_WallSignResponse"] != null)) {
                    base.Tables.Add(new tblWallBoarder_WallSignResponseDataTable(ds.Tables["tblWallBoarder_WallSignResponse"]));
                }
                if ((ds.Tables["tblWallBoarder_Plan"] != null)) {
                    base.Tables.Add(new tblWallBoarder_PlanDataTable(ds.Tables["tblWallBoarder_Plan"]));
                }
                if ((ds.Tables["tblWallBoarder_Service"] != null)) {
                    base.Tables.Add(new tblWallBoarder_ServiceDataTable(ds.Tables["tblWallBoarder_Service"]));
                }
                if ((ds.Tables["tblWallBoarder_Sign"] != null)) {
                    base.Tables.Add(new tblWallBoarder_SignDataTable(ds.Tables["tblWallBoarder_Sign"]));
                }
                if ((ds.Tables["tblWallBoarder_SignGroup"] != null)) {
                    base.Tables.Add(new tblWallBoarder_SignGroupDataTable(ds.Tables["tblWallBoarder_SignGroup"]));
                }
                if ((ds.Tables["tblWallBoarder_Variable"] != null)) {
                    base.Tables.Add(new tblWallBoarder_VariableDataTable(ds.Tables["tblWallBoarder_Variable"]));
                }
                if ((ds.Tables["tblWallBoarder_WallSign_FirmWare"] != null)) {
                    base.Tables.Add(new tblWallBoarder_WallSign_FirmWareDataTable(ds.Tables["tblWallBoarder_WallSign_FirmWare"]));
                }
                if ((ds.Tables["tblEnterpriseConfig_Site"] != null)) {
                    base.Tables.Add(new tblEnterpriseConfig_SiteDataTable(ds.Tables["tblEnterpriseConfig_Site"]));
                }
                if ((ds.Tables["tblConfig_Schedule"] != null)) {
                    base.Tables.Add(new tblConfig_ScheduleDataTable(ds.Tables["tblConfig_Schedule"]));
                }
                if ((ds.Tables["tblLookup_WallBoardMessagePlayingTypes"] != null)) {
                    base.Tables.Add(new tblLookup_WallBoardMessagePlayingTypesDataTable(ds.Tables["tblLookup_WallBoardMessagePlayingTypes"]));
                }
                if ((ds.Tables["tblLookup_WallBoardRunningState"] != null)) {
                    base.Tables.Add(new tblLookup_WallBoardRunningStateDataTable(ds.Tables["tblLookup_WallBoardRunningState"]));
                }
                if ((ds.Tables["tblLookup_WallSignACDVariableType"] != null)) {
                    base.Tables.Add(new tblLookup_WallSignACDVariableTypeDataTable(ds.Tables["tblLookup_WallSignACDVariableType"]));
                }
                if ((ds.Tables["tblLookup_WallSignColor"] != null)) {
                    base.Tables.Add(new tblLookup_WallSignColorDataTable(ds.Tables["tblLookup_WallSignColor"]));
                }
                if ((ds.Tables["tblLookup_WallSignDisplayMode"] != null)) {
                    base.Tables.Add(new tblLookup_WallSignDisplayModeDataTable(ds.Tables["tblLookup_WallSignDisplayMode"]));
                }
                if ((ds.Tables["tblLookup_WallSignEffect"] != null)) {
                    base.Tables.Add(new tblLookup_WallSignEffectDataTable(ds.Tables["tblLookup_WallSignEffect"]));
                }
                if ((ds.Tables["tblLookup_WallSignEvaluationType"] != null)) {
                    base.Tables.Add(new tblLookup_WallSignEvaluationTypeDataTable(ds.Tables["tblLookup_WallSignEvaluationType"]));
                }
                if ((ds.Tables["tblLookup_WallSignJustification"] != null)) {
                    base.Tables.Add(new tblLookup_WallSignJustificationDataTable(ds.Tables["tblLookup_WallSignJustification"]));
                }
                if ((ds.Tables["tblLookup_WallSignMemory"] != null)) {
                    base.Tables.Add(new tblLookup_WallSignMemoryDataTable(ds.Tables["tblLookup_WallSignMemory"]));
                }
                if ((ds.Tables["tblLookup_WallSignMiscDisplayMode"] != null)) {
                    base.Tables.Add(new tblLookup_WallSignMiscDisplayModeDataTable(ds.Tables["tblLookup_WallSignMiscDisplayMode"]));
                }
                if ((ds.Tables["tblLookup_WallSignPosition"] != null)) {
                    base.Tables.Add(new tblLookup_WallSignPositionDataTable(ds.Tables["tblLookup_WallSignPosition"]));
                }
                if ((ds.Tables["tblLookup_WallSignSpecialDisplayMode"] != null)) {
                    base.Tables.Add(new tblLookup_WallSignSpecialDisplayModeDataTable(ds.Tables["tblLookup_WallSignSpecialDisplayMode"]));
                }
                if ((ds.Tables["tblLookup_DeviceType"] != null)) {
                    base.Tables.Add(new tblLookup_DeviceTypeDataTable(ds.Tables["tblLookup_DeviceType"]));
                }
                if ((ds.Tables["tblLookup_WallSignType"] != null)) {
                    base.Tables.Add(new tblLookup_WallSignTypeDataTable(ds.Tables["tblLookup_WallSignType"]));
                }
                if ((ds.Tables["tblEnterprise_Computer"] != null)) {
                    base.Tables.Add(new tblEnterprise_ComputerDataTable(ds.Tables["tblEnterprise_Computer"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "17.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tabletblWallBoarder_Message = ((tblWallBoarder_MessageDataTable)(base.Tables["tblWallBoarder_Message"]));
            if ((initTable == true)) {
                if ((this.tabletblWallBoarder_Message != null)) {
                    this.tabletblWallBoarder_Message.InitVars();
                }
            }
            this.tabletblWallBoarder_WallSignResponse = ((tblWallBoarder_WallSignResponseDataTable)(base.Tables["tblWallBoarder_WallSignResponse"]));
            if ((initTable == true)) {
                if ((this.tabletblWallBoarder_WallSignResponse != null)) {
                    this.tabletblWallBoarder_WallSignResponse.InitVars();
                }
            }
            this.tabletblWallBoarder_Plan = ((tblWallBoarder_PlanDataTable)(base.Tables["tblWallBoarder_Plan"]));
            if ((initTable == true)) {
                if ((this.tabletblWallBoarder_Plan != null)) {
                    this.tabletblWallBoarder_Plan.InitVars();
                }
            }
            this.tabletblWallBoarder_Service = ((tblWallBoarder_ServiceDataTable)(base.Tables["tblWallBoarder_Service"]));
            if ((initTable == true)) {
                if ((this.tabletblWallBoarder_Service != null)) {
                    this.tabletblWallBoarder_Service.InitVars();
                }
            }
            this.tabletblWallBoarder_Sign = ((tblWallBoarder_SignDataTable)(base.Tables["tblWallBoarder_Sign"]));
            if ((initTable == true)) {
                if ((this.tabletblWallBoarder_Sign != null)) {
                    this.tabletblWallBoarder_Sign.InitVars();
                }
            }
            this.tabletblWallBoarder_SignGroup = ((tblWallBoarder_SignGroupDataTable)(base.Tables["tblWallBoarder_SignGroup"]));
            if ((initTable == true)) {
                if ((this.tabletblWallBoarder_SignGroup != null)) {
                    this.tabletblWallBoarder_SignGroup.InitVars();
                }
            }
            this.tabletblWallBoarder_Variable = ((tblWallBoarder_VariableDataTable)(base.Tables["tblWallBoarder_Variable"]));
            if ((initTable == true)) {
                if ((this.tabletblWallBoarder_Variable != null)) {
                    this.tabletblWallBoarder_Variable.InitVars();
                }
            }
            this.tabletblWallBoarder_WallSign_FirmWare = ((tblWallBoarder_WallSign_FirmWareDataTable)(base.Tables["tblWallBoarder_WallSign_FirmWare"]));
            if ((initTable == true)) {
                if ((this.tabletblWallBoarder_WallSign_FirmWare != null)) {
                    this.tabletblWallBoarder_WallSign_FirmWare.InitVars();
                }
            }
            this.tabletblEnterpriseConfig_Site = ((tblEnterpriseConfig_SiteDataTable)(base.Tables["tblEnterpriseConfig_Site"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterpriseConfig_Site != null)) {
                    this.tabletblEnterpriseConfig_Site.InitVars();
                }
            }
            this.tabletblConfig_Schedule = ((tblConfig_ScheduleDataTable)(base.Tables["tblConfig_Schedule"]));
            if ((initTable == true)) {
                if ((this.tabletblConfig_Schedule != null)) {
                    this.tabletblConfig_Schedule.InitVars();
                }
            }
            this.tabletblLookup_WallBoardMessagePlayingTypes = ((tblLookup_WallBoardMessagePlayingTypesDataTable)(base.Tables["tblLookup_WallBoardMessagePlayingTypes"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_WallBoardMessagePlayingTypes != null)) {
                    this.tabletblLookup_WallBoardMessagePlayingTypes.InitVars();
                }
            }
            this.tabletblLookup_WallBoardRunningState = ((tblLookup_WallBoardRunningStateDataTable)(base.Tables["tblLookup_WallBoardRunningState"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_WallBoardRunningState != null)) {
                    this.tabletblLookup_WallBoardRunningState.InitVars();
                }
            }
            this.tabletblLookup_WallSignACDVariableType = ((tblLookup_WallSignACDVariableTypeDataTable)(base.Tables["tblLookup_WallSignACDVariableType"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_WallSignACDVariableType != null)) {
                    this.tabletblLookup_WallSignACDVariableType.InitVars();
                }
            }
            this.tabletblLookup_WallSignColor = ((tblLookup_WallSignColorDataTable)(base.Tables["tblLookup_WallSignColor"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_WallSignColor != null)) {
                    this.tabletblLookup_WallSignColor.InitVars();
                }
            }
            this.tabletblLookup_WallSignDisplayMode = ((tblLookup_WallSignDisplayModeDataTable)(base.Tables["tblLookup_WallSignDisplayMode"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_WallSignDisplayMode != null)) {
                    this.tabletblLookup_WallSignDisplayMode.InitVars();
                }
            }
            this.tabletblLookup_WallSignEffect = ((tblLookup_WallSignEffectDataTable)(base.Tables["tblLookup_WallSignEffect"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_WallSignEffect != null)) {
                    this.tabletblLookup_WallSignEffect.InitVars();
                }
            }
            this.tabletblLookup_WallSignEvaluationType = ((tblLookup_WallSignEvaluationTypeDataTable)(base.Tables["tblLookup_WallSignEvaluationType"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_WallSignEvaluationType != null)) {
                    this.tabletblLookup_WallSignEvaluationType.InitVars();
                }
            }
            this.tabletblLookup_WallSignJustification = ((tblLookup_WallSignJustificationDataTable)(base.Tables["tblLookup_WallSignJustification"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_WallSignJustification != null)) {
                    this.tabletblLookup_WallSignJustification.InitVars();
                }
            }
            this.tabletblLookup_WallSignMemory = ((tblLookup_WallSignMemoryDataTable)(base.Tables["tblLookup_WallSignMemory"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_WallSignMemory != null)) {
                    this.tabletblLookup_WallSignMemory.InitVars();
                }
            }
            this.tabletblLookup_WallSignMiscDisplayMode = ((tblLookup_WallSignMiscDisplayModeDataTable)(base.Tables["tblLookup_WallSignMiscDisplayMode"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_WallSignMiscDisplayMode != null)) {
                    this.tabletblLookup_WallSignMiscDisplayMode.InitVars();
                }
            }
            this.tabletblLookup_WallSignPosition = ((tblLookup_WallSignPositionDataTable)(base.Tables["tblLookup_WallSignPosition"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_WallSignPosition != null)) {
                    this.tabletblLookup_WallSignPosition.InitVars();
                }
            }
            this.tabletblLookup_WallSignSpecialDisplayMode = ((tblLookup_WallSignSpecialDisplayModeDataTable)(base.Tables["tblLookup_WallSignSpecialDisplayMode"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_WallSignSpecialDisplayMode != null)) {
                    this.tabletblLookup_WallSignSpecialDisplayMode.InitVars();
                }
            }
            this.tabletblLookup_DeviceType = ((tblLookup_DeviceTypeDataTable)(base.Tables["tblLookup_DeviceType"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_DeviceType != null)) {
                    this.tabletblLookup_DeviceType.InitVars();
                }
            }
            this.tabletblLookup_WallSignType = ((tblLookup_WallSignTypeDataTable)(base.Tables["tblLookup_WallSignType"]));
            if ((initTable == true)) {
                if ((this.tabletblLookup_WallSignType != null)) {
                    this.tabletblLookup_WallSignType.InitVars();
                }
            }
            this.tabletblEnterprise_Computer = ((tblEnterprise_ComputerDataTable)(base.Tables["tblEnterprise_Computer"]));
            if ((initTable == true)) {
                if ((this.tabletblEnterprise_Computer != null)) {
                    this.tabletblEnterprise_Computer.InitVars();
                }
            }
            this.relationFK_tblWallBoarder_Message_tblWallBoarder_Service = base.Relations["FK_tblWallBoarder_Message_tblWallBoarder_Service"];
            this.relationFK_OutsideHours_Message = base.Relations["FK_OutsideHours_Message"];
            this.relationFK_PLAN_SignGroup = base.Relations["FK_PLAN_SignGroup"];
            this.relationFK_Plan_Site = base.Relations["FK_Plan_Site"];
            this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Message = base.Relations["FK_tblWallBoarder_Plan_tblWallBoarder_Message"];
            this.relationFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled1 = base.Relations["FK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled1"];
            this.relationFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled2 = base.Relations["FK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled2"];
            this.relationFK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled3 = base.Relations["FK_tblWallboarder_Plan_tblWallboarder_Message_Scheduled3"];
            this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Message1 = base.Relations["FK_tblWallBoarder_Plan_tblWallBoarder_Message1"];
            this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Message2 = base.Relations["FK_tblWallBoarder_Plan_tblWallBoarder_Message2"];
            this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Message3 = base.Relations["FK_tblWallBoarder_Plan_tblWallBoarder_Message3"];
            this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Variable = base.Relations["FK_tblWallBoarder_Plan_tblWallBoarder_Variable"];
            this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Variable1 = base.Relations["FK_tblWallBoarder_Plan_tblWallBoarder_Variable1"];
            this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Variable2 = base.Relations["FK_tblWallBoarder_Plan_tblWallBoarder_Variable2"];
            this.relationFK_tblWallBoarder_Plan_tblWallBoarder_Variable3 = base.Relations["FK_tblWallBoarder_Plan_tblWallBoarder_Variable3"];
            this.relationFK_tblWallboarder_Servce_TblWallboarder_Message = base.Relations["FK_tblWallboarder_Servce_TblWallboarder_Message"];
            this.relationFK_tblWallBoarder_Sign_tblWallBoarder_SignGroup = base.Relations["FK_tblWallBoarder_Sign_tblWallBoarder_SignGroup"];
            this.relationFK_tblWallBoarder_SignGroup_tblWallBoarder_Service = base.Relations["FK_tblWallBoarder_SignGroup_tblWallBoarder_Service"];
            this.relationFK_tblWallBoarder_Variable_tblWallBoarder_Service = base.Relations["FK_tblWallBoarder_Variable_tblWallBoarder_Service"];
            this.relationFK_FirmWare_Sign = base.Relations["FK_FirmWare_Sign"];
            this.relationtblEnterpriseConfig_Site_tblWallBoarder_SignGroup = base.Relations["tblEnterpriseConfig_Site_tblWallBoarder_SignGroup"];
            this.relationtblEnterpriseConfig_Site_tblWallBoarder_Service = base.Relations["tblEnterpriseConfig_Site_tblWallBoarder_Service"];
            this.relationtblEnterpriseConfig_Site_tblWallBoarder_Variable = base.Relations["tblEnterpriseConfig_Site_tblWallBoarder_Variable"];
            this.relationtblEnterpriseConfig_Site_tblWallBoarder_Plan = base.Relations["tblEnterpriseConfig_Site_tblWallBoarder_Plan"];
            this.relationtblEnterpriseConfig_Site_tblWallBoarder_Message = base.Relations["tblEnterpriseConfig_Site_tblWallBoarder_Message"];
            this.relationtblEnterpriseConfig_Site_tblWallBoarder_WallSignResponse = base.Relations["tblEnterpriseConfig_Site_tblWallBoarder_WallSignResponse"];
            this.relationtblConfig_Schedule_tblWallBoarder_Plan = base.Relations["tblConfig_Schedule_tblWallBoarder_Plan"];
            this.relationtblConfig_Schedule_tblWallBoarder_Plan1 = base.Relations["tblConfig_Schedule_tblWallBoarder_Plan1"];
            this.relationtblConfig_Schedule_tblWallBoarder_Plan2 = base.Relations["tblConfig_Schedule_tblWallBoarder_Plan2"];
            this.relationtblConfig_Schedule_tblWallBoarder_Plan3 = base.Relations["tblConfig_Schedule_tblWallBoarder_Plan3"];
            this.relationtblLookup_WallBoardMessagePlayingTypes_tblWallBoarder_WallSign_FirmWare = base.Relations["tblLookup_WallBoardMessagePlayingTypes_tblWallBoarder_WallSign_FirmWare"];
            this.relationtblLookup_WallBoardRunningState_tblWallBoarder_WallSign_FirmWare = base.Relations["tblLookup_WallBoardRunningState_tblWallBoarder_WallSign_FirmWare"];
            this.relationtblLookup_WallSignACDVariableType_tblWallBoarder_Variable = base.Relations["tblLookup_WallSignACDVariableType_tblWallBoarder_Variable"];
            this.relationtblLookup_WallSignColor_tblWallBoarder_Variable = base.Relations["tblLookup_WallSignColor_tblWallBoarder_Variable"];
            this.relationtblLookup_WallSignColor_tblWallBoarder_Variable1 = base.Relations["tblLookup_WallSignColor_tblWallBoarder_Variable1"];
            this.relationtblLookup_WallSignColor_tblWallBoarder_Variable2 = base.Relations["tblLookup_WallSignColor_tblWallBoarder_Variable2"];
            this.relationtblLookup_WallSignEvaluationType_tblWallBoarder_Plan = base.Relations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan"];
            this.relationtblLookup_WallSignEvaluationType_tblWallBoarder_Plan1 = base.Relations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan1"];
            this.relationtblLookup_WallSignEvaluationType_tblWallBoarder_Plan2 = base.Relations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan2"];
            this.relationtblLookup_WallSignEvaluationType_tblWallBoarder_Plan3 = base.Relations["tblLookup_WallSignEvaluationType_tblWallBoarder_Plan3"];
            this.relationtblLookup_WallSignJustification_tblWallBoarder_Variable = base.Relations["tblLookup_WallSignJustification_tblWallBoarder_Variable"];
            this.relationtblLookup_WallSignMemory_tblWallBoarder_Sign = base.Relations["tblLookup_WallSignMemory_tblWallBoarder_Sign"];
            this.relationtblLookup_DeviceType_tblWallBoarder_Variable = base.Relations["tblLookup_DeviceType_tblWallBoarder_Variable"];
            this.relationtblEnterprise_Computer_tblWallBoarder_Service = base.Relations["tblEnterprise_Computer_tblWallBoarder_Service"];
        }
    }
}
