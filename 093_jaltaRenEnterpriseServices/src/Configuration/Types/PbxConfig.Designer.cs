#pragma warning disable 1591

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    public partial class PbxConfig : global::System.Data.DataSet {

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["MediaServer"] != null)) {
                    base.Tables.Add(new MediaServerDataTable(ds.Tables["MediaServer"]));
                }
                if ((ds.Tables["Queue"] != null)) {
                    base.Tables.Add(new QueueDataTable(ds.Tables["Queue"]));
                }
                if ((ds.Tables["AgentGroup"] != null)) {
                    base.Tables.Add(new AgentGroupDataTable(ds.Tables["AgentGroup"]));
                }
                if ((ds.Tables["QueueMember"] != null)) {
                    base.Tables.Add(new QueueMemberDataTable(ds.Tables["QueueMember"]));
                }
                if ((ds.Tables["Agent"] != null)) {
                    base.Tables.Add(new AgentDataTable(ds.Tables["Agent"]));
                }
                if ((ds.Tables["AgentGroupMember"] != null)) {
                    base.Tables.Add(new AgentGroupMemberDataTable(ds.Tables["AgentGroupMember"]));
                }
                if ((ds.Tables["TrunkGroup"] != null)) {
                    base.Tables.Add(new TrunkGroupDataTable(ds.Tables["TrunkGroup"]));
                }
                if ((ds.Tables["Trunk"] != null)) {
                    base.Tables.Add(new TrunkDataTable(ds.Tables["Trunk"]));
                }
                if ((ds.Tables["TrunkGroupMember"] != null)) {
                    base.Tables.Add(new TrunkGroupMemberDataTable(ds.Tables["TrunkGroupMember"]));
                }
                if ((ds.Tables["Extension"] != null)) {
                    base.Tables.Add(new ExtensionDataTable(ds.Tables["Extension"]));
                }
                if ((ds.Tables["UnlinkedQueueMember"] != null)) {
                    base.Tables.Add(new UnlinkedQueueMemberDataTable(ds.Tables["UnlinkedQueueMember"]));
                }
                if ((ds.Tables["UnlinkedAgentGroupMember"] != null)) {
                    base.Tables.Add(new UnlinkedAgentGroupMemberDataTable(ds.Tables["UnlinkedAgentGroupMember"]));
                }
                if ((ds.Tables["UnlinkedTrunkGroupMember"] != null)) {
                    base.Tables.Add(new UnlinkedTrunkGroupMemberDataTable(ds.Tables["UnlinkedTrunkGroupMember"]));
                }
                if ((ds.Tables["ClassOfService"] != null)) {
                    base.Tables.Add(new ClassOfServiceDataTable(ds.Tables["ClassOfService"]));
                }
                if ((ds.Tables["ClassOfRestriction"] != null)) {
                    base.Tables.Add(new ClassOfRestrictionDataTable(ds.Tables["ClassOfRestriction"]));
                }
                if ((ds.Tables["SystemOptions"] != null)) {
                    base.Tables.Add(new SystemOptionsDataTable(ds.Tables["SystemOptions"]));
                }
                if ((ds.Tables["SmdrOptions"] != null)) {
                    base.Tables.Add(new SmdrOptionsDataTable(ds.Tables["SmdrOptions"]));
                }
                if ((ds.Tables["FeatureAccessCode"] != null)) {
                    base.Tables.Add(new FeatureAccessCodeDataTable(ds.Tables["FeatureAccessCode"]));
                }
                if ((ds.Tables["DndCode"] != null)) {
                    base.Tables.Add(new DndCodeDataTable(ds.Tables["DndCode"]));
                }
                if ((ds.Tables["JobHistory"] != null)) {
                    base.Tables.Add(new JobHistoryDataTable(ds.Tables["JobHistory"]));
                }
                if ((ds.Tables["ActiveDirectoryUser"] != null)) {
                    base.Tables.Add(new ActiveDirectoryUserDataTable(ds.Tables["ActiveDirectoryUser"]));
                }
                if ((ds.Tables["HuntGroup"] != null)) {
                    base.Tables.Add(new HuntGroupDataTable(ds.Tables["HuntGroup"]));
                }
                if ((ds.Tables["HuntGroupMember"] != null)) {
                    base.Tables.Add(new HuntGroupMemberDataTable(ds.Tables["HuntGroupMember"]));
                }
                if ((ds.Tables["UnlinkedHuntGroupMember"] != null)) {
                    base.Tables.Add(new UnlinkedHuntGroupMemberDataTable(ds.Tables["UnlinkedHuntGroupMember"]));
                }
                if ((ds.Tables["RingGroup"] != null)) {
                    base.Tables.Add(new RingGroupDataTable(ds.Tables["RingGroup"]));
                }
                if ((ds.Tables["UnlinkedRingGroupMember"] != null)) {
                    base.Tables.Add(new UnlinkedRingGroupMemberDataTable(ds.Tables["UnlinkedRingGroupMember"]));
                }
                if ((ds.Tables["ActiveDirectoryGroupMember"] != null)) {
                    base.Tables.Add(new ActiveDirectoryGroupMemberDataTable(ds.Tables["ActiveDirectoryGroupMember"]));
                }
                if ((ds.Tables["ActiveDirectoryGroup"] != null)) {
                    base.Tables.Add(new ActiveDirectoryGroupDataTable(ds.Tables["ActiveDirectoryGroup"]));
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
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        internal void InitVars(bool initTable) {
            this.tableMediaServer = ((MediaServerDataTable)(base.Tables["MediaServer"]));
            if ((initTable == true)) {
                if ((this.tableMediaServer != null)) {
                    this.tableMediaServer.InitVars();
                }
            }
            this.tableQueue = ((QueueDataTable)(base.Tables["Queue"]));
            if ((initTable == true)) {
                if ((this.tableQueue != null)) {
                    this.tableQueue.InitVars();
                }
            }
            this.tableAgentGroup = ((AgentGroupDataTable)(base.Tables["AgentGroup"]));
            if ((initTable == true)) {
                if ((this.tableAgentGroup != null)) {
                    this.tableAgentGroup.InitVars();
                }
            }
            this.tableQueueMember = ((QueueMemberDataTable)(base.Tables["QueueMember"]));
            if ((initTable == true)) {
                if ((this.tableQueueMember != null)) {
                    this.tableQueueMember.InitVars();
                }
            }
            this.tableAgent = ((AgentDataTable)(base.Tables["Agent"]));
            if ((initTable == true)) {
                if ((this.tableAgent != null)) {
                    this.tableAgent.InitVars();
                }
            }
            this.tableAgentGroupMember = ((AgentGroupMemberDataTable)(base.Tables["AgentGroupMember"]));
            if ((initTable == true)) {
                if ((this.tableAgentGroupMember != null)) {
                    this.tableAgentGroupMember.InitVars();
                }
            }
            this.tableTrunkGroup = ((TrunkGroupDataTable)(base.Tables["TrunkGroup"]));
            if ((initTable == true)) {
                if ((this.tableTrunkGroup != null)) {
                    this.tableTrunkGroup.InitVars();
                }
            }
            this.tableTrunk = ((TrunkDataTable)(base.Tables["Trunk"]));
            if ((initTable == true)) {
                if ((this.tableTrunk != null)) {
                    this.tableTrunk.InitVars();
                }
            }
            this.tableTrunkGroupMember = ((TrunkGroupMemberDataTable)(base.Tables["TrunkGroupMember"]));
            if ((initTable == true)) {
                if ((this.tableTrunkGroupMember != null)) {
                    this.tableTrunkGroupMember.InitVars();
                }
            }
            this.tableExtension = ((ExtensionDataTable)(base.Tables["Extension"]));
            if ((initTable == true)) {
                if ((this.tableExtension != null)) {
                    this.tableExtension.InitVars();
                }
            }
            this.tableUnlinkedQueueMember = ((UnlinkedQueueMemberDataTable)(base.Tables["UnlinkedQueueMember"]));
            if ((initTable == true)) {
                if ((this.tableUnlinkedQueueMember != null)) {
                    this.tableUnlinkedQueueMember.InitVars();
                }
            }
            this.tableUnlinkedAgentGroupMember = ((UnlinkedAgentGroupMemberDataTable)(base.Tables["UnlinkedAgentGroupMember"]));
            if ((initTable == true)) {
                if ((this.tableUnlinkedAgentGroupMember != null)) {
                    this.tableUnlinkedAgentGroupMember.InitVars();
                }
            }
            this.tableUnlinkedTrunkGroupMember = ((UnlinkedTrunkGroupMemberDataTable)(base.Tables["UnlinkedTrunkGroupMember"]));
            if ((initTable == true)) {
                if ((this.tableUnlinkedTrunkGroupMember != null)) {
                    this.tableUnlinkedTrunkGroupMember.InitVars();
                }
            }
            this.tableClassOfService = ((ClassOfServiceDataTable)(base.Tables["ClassOfService"]));
            if ((initTable == true)) {
                if ((this.tableClassOfService != null)) {
                    this.tableClassOfService.InitVars();
                }
            }
            this.tableClassOfRestriction = ((ClassOfRestrictionDataTable)(base.Tables["ClassOfRestriction"]));
            if ((initTable == true)) {
                if ((this.tableClassOfRestriction != null)) {
                    this.tableClassOfRestriction.InitVars();
                }
            }
            this.tableSystemOptions = ((SystemOptionsDataTable)(base.Tables["SystemOptions"]));
            if ((initTable == true)) {
                if ((this.tableSystemOptions != null)) {
                    this.tableSystemOptions.InitVars();
                }
            }
            this.tableSmdrOptions = ((SmdrOptionsDataTable)(base.Tables["SmdrOptions"]));
            if ((initTable == true)) {
                if ((this.tableSmdrOptions != null)) {
                    this.tableSmdrOptions.InitVars();
                }
            }
            this.tableFeatureAccessCode = ((FeatureAccessCodeDataTable)(base.Tables["FeatureAccessCode"]));
            if ((initTable == true)) {
                if ((this.tableFeatureAccessCode != null)) {
                    this.tableFeatureAccessCode.InitVars();
                }
            }
            this.tableDndCode = ((DndCodeDataTable)(base.Tables["DndCode"]));
            if ((initTable == true)) {
                if ((this.tableDndCode != null)) {
                    this.tableDndCode.InitVars();
                }
            }
            this.tableJobHistory = ((JobHistoryDataTable)(base.Tables["JobHistory"]));
            if ((initTable == true)) {
                if ((this.tableJobHistory != null)) {
                    this.tableJobHistory.InitVars();
                }
            }
            this.tableActiveDirectoryUser = ((ActiveDirectoryUserDataTable)(base.Tables["ActiveDirectoryUser"]));
            if ((initTable == true)) {
                if ((this.tableActiveDirectoryUser != null)) {
                    this.tableActiveDirectoryUser.InitVars();
                }
            }
            this.tableHuntGroup = ((HuntGroupDataTable)(base.Tables["HuntGroup"]));
            if ((initTable == true)) {
                if ((this.tableHuntGroup != null)) {
                    this.tableHuntGroup.InitVars();
                }
            }
            this.tableHuntGroupMember = ((HuntGroupMemberDataTable)(base.Tables["HuntGroupMember"]));
            if ((initTable == true)) {
                if ((this.tableHuntGroupMember != null)) {
                    this.tableHuntGroupMember.InitVars();
                }
            }
            this.tableRingGroup = ((RingGroupDataTable)(base.Tables["RingGroup"]));
            this.tableUnlinkedRingGroupMember = ((UnlinkedRingGroupMemberDataTable)(base.Tables["UnlinkedRingGroupMember"]));
            this.tableUnlinkedHuntGroupMember = ((UnlinkedHuntGroupMemberDataTable)(base.Tables["UnlinkedHuntGroupMember"]));
            if ((initTable == true)) {
                if ((this.tableUnlinkedHuntGroupMember != null)) {
                    this.tableUnlinkedHuntGroupMember.InitVars();
                }
            }
            this.tableActiveDirectoryGroupMember = ((ActiveDirectoryGroupMemberDataTable)(base.Tables["ActiveDirectoryGroupMember"]));
            if ((initTable == true)) {
                if ((this.tableActiveDirectoryGroupMember != null)) {
                    this.tableActiveDirectoryGroupMember.InitVars();
                }
            }
            this.tableActiveDirectoryGroup = ((ActiveDirectoryGroupDataTable)(base.Tables["ActiveDirectoryGroup"]));
            if ((initTable == true)) {
                if ((this.tableActiveDirectoryGroup != null)) {
                    this.tableActiveDirectoryGroup.InitVars();
                }
            }
            this.relationMediaServer_Id_Fk_Queue_FKMediaServer = this.Relations["MediaServer_Id_Fk_Queue_FKMediaServer"];
            this.relationMediaServer_Id_Fk_AgentGroup_FKMediaServer = this.Relations["MediaServer_Id_Fk_AgentGroup_FKMediaServer"];
            this.relationMediaServer_Id_Fk_AgentGroup_FkSecondaryMedia = this.Relations["MediaServer_Id_Fk_AgentGroup_FkSecondaryMedia"];
            this.relationQueue_Id_Fk_QueueMembers_FkQueue = this.Relations["Queue_Id_Fk_QueueMembers_FkQueue"];
            this.relationAgentGroup_Id_Fk_QueueMembers_FkAgentGroup = this.Relations["AgentGroup_Id_Fk_QueueMembers_FkAgentGroup"];
            this.relationMediaServer_Id_Fk_Agent_FkMediaServer = this.Relations["MediaServer_Id_Fk_Agent_FkMediaServer"];
            this.relationMediaServer_Id_Fk_Agent_FkSecondaryMedia = this.Relations["MediaServer_Id_Fk_Agent_FkSecondaryMedia"];
            this.relationAgent_Id_Fk_AgentGroupMembers_FkAgent = this.Relations["Agent_Id_Fk_AgentGroupMembers_FkAgent"];
            this.relationAgentGroup_Id_Fk_AgentGroupMembers_FkAgentGroup = this.Relations["AgentGroup_Id_Fk_AgentGroupMembers_FkAgentGroup"];
            this.relationMediaServer_Id_Fk_TrunkGroup_FkMediaServer = this.Relations["MediaServer_Id_Fk_TrunkGroup_FkMediaServer"];
            this.relationMediaServer_Id_Fk_Trunk_FkTrunk = this.Relations["MediaServer_Id_Fk_Trunk_FkTrunk"];
            this.relationTrunkGroup_Id_Fk_TrunkGroupMembers_FkTrunkGroup = this.Relations["TrunkGroup_Id_Fk_TrunkGroupMembers_FkTrunkGroup"];
            this.relationTrunk_Id_Fk_TrunkGroupMembers_FkTrunk = this.Relations["Trunk_Id_Fk_TrunkGroupMembers_FkTrunk"];
            this.relationMediaServer_Id_Fk_Extension_FkMediaServer = this.Relations["MediaServer_Id_Fk_Extension_FkMediaServer"];
            this.relationMediaServer_Id_Fk_Extension_FkSecondaryMediaServer = this.Relations["MediaServer_Id_Fk_Extension_FkSecondaryMediaServer"];
            this.relationMediaServer_Id_Fk_UnlinkedTrunkGroupMembers_FkMediaServer = this.Relations["MediaServer_Id_Fk_UnlinkedTrunkGroupMembers_FkMediaServer"];
            this.relationMediaServer_Id_Fk_ClassOfService_FkMediaServer = this.Relations["MediaServer_Id_Fk_ClassOfService_FkMediaServer"];
            this.relationMediaServer_Id_Fk_ClassOfRestriction_FkMediaServer = this.Relations["MediaServer_Id_Fk_ClassOfRestriction_FkMediaServer"];
            this.relationMediaServer_Id_Fk_SystemOptions_FkMediaServer = this.Relations["MediaServer_Id_Fk_SystemOptions_FkMediaServer"];
            this.relationMediaServer_Id_Fk_SmdrOptions_FkMediaServer = this.Relations["MediaServer_Id_Fk_SmdrOptions_FkMediaServer"];
            this.relationMediaServer_Id_Fk_FeatureAccessCode_FkMediaServer = this.Relations["MediaServer_Id_Fk_FeatureAccessCode_FkMediaServer"];
            this.relationMediaServer_Id_Fk_DndCode_FkMediaServer = this.Relations["MediaServer_Id_Fk_DndCode_FkMediaServer"];
            this.relationMediaServerRowByMediaServer_Id_Fk_HuntGroup_FkSecondaryMedia = this.Relations["MediaServerRowByMediaServer_Id_Fk_HuntGroup_FkSecondaryMedia"];
            this.relationFK_MediaServer_HuntGroup = this.Relations["FK_MediaServer_HuntGroup"];
            this.relationExtension_Id_HuntGroupMember_FkExtension = this.Relations["Extension_Id_HuntGroupMember_FkExtension"];
            this.relationHuntGroup_Id_HuntGroupMember_FkHuntGroup = this.Relations["HuntGroup_Id_HuntGroupMember_FkHuntGroup"];
            this.relationActiveDirectoryGroup_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_FkGroupSid = this.Relations["ActiveDirectoryGroup_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_FkG" +
                    "roupSid"];
            this.relationActiveDirectoryUser_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_FkUserSid = this.Relations["ActiveDirectoryUser_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_FkUserSid" +
                    ""];
        }
    }
}

#pragma warning restore 1591
