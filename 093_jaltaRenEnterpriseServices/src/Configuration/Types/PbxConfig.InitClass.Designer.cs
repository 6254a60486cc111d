namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    public partial class PbxConfig : global::System.Data.DataSet {
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        private void InitClass() {
            this.DataSetName = "PbxConfig";
            this.Prefix = "";
            this.Namespace = "http://www.jaltaRen.com/PbxConfig.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableMediaServer = new MediaServerDataTable();
            base.Tables.Add(this.tableMediaServer);
            this.tableQueue = new QueueDataTable();
            base.Tables.Add(this.tableQueue);
            this.tableAgentGroup = new AgentGroupDataTable();
            base.Tables.Add(this.tableAgentGroup);
            this.tableQueueMember = new QueueMemberDataTable();
            base.Tables.Add(this.tableQueueMember);
            this.tableAgent = new AgentDataTable();
            base.Tables.Add(this.tableAgent);
            this.tableAgentGroupMember = new AgentGroupMemberDataTable();
            base.Tables.Add(this.tableAgentGroupMember);
            this.tableTrunkGroup = new TrunkGroupDataTable();
            base.Tables.Add(this.tableTrunkGroup);
            this.tableTrunk = new TrunkDataTable();
            base.Tables.Add(this.tableTrunk);
            this.tableTrunkGroupMember = new TrunkGroupMemberDataTable();
            base.Tables.Add(this.tableTrunkGroupMember);
            this.tableExtension = new ExtensionDataTable();
            base.Tables.Add(this.tableExtension);
            this.tableUnlinkedQueueMember = new UnlinkedQueueMemberDataTable();
            base.Tables.Add(this.tableUnlinkedQueueMember);
            this.tableUnlinkedAgentGroupMember = new UnlinkedAgentGroupMemberDataTable();
            base.Tables.Add(this.tableUnlinkedAgentGroupMember);
            this.tableUnlinkedTrunkGroupMember = new UnlinkedTrunkGroupMemberDataTable();
            base.Tables.Add(this.tableUnlinkedTrunkGroupMember);
            this.tableClassOfService = new ClassOfServiceDataTable();
            base.Tables.Add(this.tableClassOfService);
            this.tableClassOfRestriction = new ClassOfRestrictionDataTable();
            base.Tables.Add(this.tableClassOfRestriction);
            this.tableSystemOptions = new SystemOptionsDataTable();
            base.Tables.Add(this.tableSystemOptions);
            this.tableSmdrOptions = new SmdrOptionsDataTable();
            base.Tables.Add(this.tableSmdrOptions);
            this.tableFeatureAccessCode = new FeatureAccessCodeDataTable();
            base.Tables.Add(this.tableFeatureAccessCode);
            this.tableDndCode = new DndCodeDataTable();
            base.Tables.Add(this.tableDndCode);
            this.tableJobHistory = new JobHistoryDataTable();
            base.Tables.Add(this.tableJobHistory);
            this.tableActiveDirectoryUser = new ActiveDirectoryUserDataTable();
            base.Tables.Add(this.tableActiveDirectoryUser);
            this.tableHuntGroup = new HuntGroupDataTable();
            base.Tables.Add(this.tableHuntGroup);
            this.tableHuntGroupMember = new HuntGroupMemberDataTable();
            base.Tables.Add(this.tableHuntGroupMember);
            this.tableUnlinkedHuntGroupMember = new UnlinkedHuntGroupMemberDataTable();
            base.Tables.Add(this.tableUnlinkedHuntGroupMember);
            this.tableRingGroup = new RingGroupDataTable();
            base.Tables.Add(this.tableRingGroup);
            this.tableUnlinkedRingGroupMember = new UnlinkedRingGroupMemberDataTable();
            base.Tables.Add(this.tableUnlinkedRingGroupMember);
            this.tableActiveDirectoryGroupMember = new ActiveDirectoryGroupMemberDataTable();
            base.Tables.Add(this.tableActiveDirectoryGroupMember);
            this.tableActiveDirectoryGroup = new ActiveDirectoryGroupDataTable();
            base.Tables.Add(this.tableActiveDirectoryGroup);
            global::System.Data.ForeignKeyConstraint fkc;
            this.relationMediaServer_Id_Fk_Queue_FKMediaServer = new global::System.Data.DataRelation("MediaServer_Id_Fk_Queue_FKMediaServer", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableQueue.FkMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServer_Id_Fk_Queue_FKMediaServer", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableQueue.FkMediaServerColumn});
            this.tableQueue.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServer_Id_Fk_Queue_FKMediaServer);
            this.relationMediaServer_Id_Fk_AgentGroup_FKMediaServer = new global::System.Data.DataRelation("MediaServer_Id_Fk_AgentGroup_FKMediaServer", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableAgentGroup.FkMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServer_Id_Fk_AgentGroup_FKMediaServer", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableAgentGroup.FkMediaServerColumn});
            this.tableAgentGroup.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServer_Id_Fk_AgentGroup_FKMediaServer);
            this.relationMediaServer_Id_Fk_AgentGroup_FkSecondaryMedia = new global::System.Data.DataRelation("MediaServer_Id_Fk_AgentGroup_FkSecondaryMedia", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableAgentGroup.FkSecondaryMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServer_Id_Fk_AgentGroup_FkSecondaryMedia", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableAgentGroup.FkSecondaryMediaServerColumn});
            this.tableAgentGroup.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.SetNull;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServer_Id_Fk_AgentGroup_FkSecondaryMedia);
            this.relationQueue_Id_Fk_QueueMembers_FkQueue = new global::System.Data.DataRelation("Queue_Id_Fk_QueueMembers_FkQueue", new global::System.Data.DataColumn[] {
                        this.tableQueue.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableQueueMember.FkQueueColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("Queue_Id_Fk_QueueMembers_FkQueue", new global::System.Data.DataColumn[] {
                            this.tableQueue.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableQueueMember.FkQueueColumn});
            this.tableQueueMember.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationQueue_Id_Fk_QueueMembers_FkQueue);
            this.relationAgentGroup_Id_Fk_QueueMembers_FkAgentGroup = new global::System.Data.DataRelation("AgentGroup_Id_Fk_QueueMembers_FkAgentGroup", new global::System.Data.DataColumn[] {
                        this.tableAgentGroup.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableQueueMember.FkAgentGroupColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("AgentGroup_Id_Fk_QueueMembers_FkAgentGroup", new global::System.Data.DataColumn[] {
                            this.tableAgentGroup.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableQueueMember.FkAgentGroupColumn});
            this.tableQueueMember.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationAgentGroup_Id_Fk_QueueMembers_FkAgentGroup);
            this.relationMediaServer_Id_Fk_Agent_FkMediaServer = new global::System.Data.DataRelation("MediaServer_Id_Fk_Agent_FkMediaServer", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableAgent.FkMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServer_Id_Fk_Agent_FkMediaServer", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableAgent.FkMediaServerColumn});
            this.tableAgent.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServer_Id_Fk_Agent_FkMediaServer);
            this.relationMediaServer_Id_Fk_Agent_FkSecondaryMedia = new global::System.Data.DataRelation("MediaServer_Id_Fk_Agent_FkSecondaryMedia", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableAgent.FkSecondaryMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServer_Id_Fk_Agent_FkSecondaryMedia", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableAgent.FkSecondaryMediaServerColumn});
            this.tableAgent.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.SetNull;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServer_Id_Fk_Agent_FkSecondaryMedia);
            this.relationAgent_Id_Fk_AgentGroupMembers_FkAgent = new global::System.Data.DataRelation("Agent_Id_Fk_AgentGroupMembers_FkAgent", new global::System.Data.DataColumn[] {
                        this.tableAgent.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableAgentGroupMember.FkAgentColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("Agent_Id_Fk_AgentGroupMembers_FkAgent", new global::System.Data.DataColumn[] {
                            this.tableAgent.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableAgentGroupMember.FkAgentColumn});
            this.tableAgentGroupMember.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationAgent_Id_Fk_AgentGroupMembers_FkAgent);
            this.relationAgentGroup_Id_Fk_AgentGroupMembers_FkAgentGroup = new global::System.Data.DataRelation("AgentGroup_Id_Fk_AgentGroupMembers_FkAgentGroup", new global::System.Data.DataColumn[] {
                        this.tableAgentGroup.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableAgentGroupMember.FkAgentGroupColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("AgentGroup_Id_Fk_AgentGroupMembers_FkAgentGroup", new global::System.Data.DataColumn[] {
                            this.tableAgentGroup.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableAgentGroupMember.FkAgentGroupColumn});
            this.tableAgentGroupMember.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationAgentGroup_Id_Fk_AgentGroupMembers_FkAgentGroup);
            this.relationMediaServer_Id_Fk_TrunkGroup_FkMediaServer = new global::System.Data.DataRelation("MediaServer_Id_Fk_TrunkGroup_FkMediaServer", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableTrunkGroup.FkMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServer_Id_Fk_TrunkGroup_FkMediaServer", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableTrunkGroup.FkMediaServerColumn});
            this.tableTrunkGroup.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServer_Id_Fk_TrunkGroup_FkMediaServer);
            this.relationMediaServer_Id_Fk_Trunk_FkTrunk = new global::System.Data.DataRelation("MediaServer_Id_Fk_Trunk_FkTrunk", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableTrunk.FkMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServer_Id_Fk_Trunk_FkTrunk", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableTrunk.FkMediaServerColumn});
            this.tableTrunk.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServer_Id_Fk_Trunk_FkTrunk);
            this.relationTrunkGroup_Id_Fk_TrunkGroupMembers_FkTrunkGroup = new global::System.Data.DataRelation("TrunkGroup_Id_Fk_TrunkGroupMembers_FkTrunkGroup", new global::System.Data.DataColumn[] {
                        this.tableTrunkGroup.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableTrunkGroupMember.FkTrunkGroupColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("TrunkGroup_Id_Fk_TrunkGroupMembers_FkTrunkGroup", new global::System.Data.DataColumn[] {
                            this.tableTrunkGroup.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableTrunkGroupMember.FkTrunkGroupColumn});
            this.tableTrunkGroupMember.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationTrunkGroup_Id_Fk_TrunkGroupMembers_FkTrunkGroup);
            this.relationTrunk_Id_Fk_TrunkGroupMembers_FkTrunk = new global::System.Data.DataRelation("Trunk_Id_Fk_TrunkGroupMembers_FkTrunk", new global::System.Data.DataColumn[] {
                        this.tableTrunk.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableTrunkGroupMember.FkTrunkColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("Trunk_Id_Fk_TrunkGroupMembers_FkTrunk", new global::System.Data.DataColumn[] {
                            this.tableTrunk.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableTrunkGroupMember.FkTrunkColumn});
            this.tableTrunkGroupMember.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationTrunk_Id_Fk_TrunkGroupMembers_FkTrunk);
            this.relationMediaServer_Id_Fk_Extension_FkMediaServer = new global::System.Data.DataRelation("MediaServer_Id_Fk_Extension_FkMediaServer", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableExtension.FkMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServer_Id_Fk_Extension_FkMediaServer", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableExtension.FkMediaServerColumn});
            this.tableExtension.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServer_Id_Fk_Extension_FkMediaServer);
            this.relationMediaServer_Id_Fk_Extension_FkSecondaryMediaServer = new global::System.Data.DataRelation("MediaServer_Id_Fk_Extension_FkSecondaryMediaServer", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableExtension.FkSecondaryMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServer_Id_Fk_Extension_FkSecondaryMediaServer", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableExtension.FkSecondaryMediaServerColumn});
            this.tableExtension.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.SetNull;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServer_Id_Fk_Extension_FkSecondaryMediaServer);
            this.relationMediaServer_Id_Fk_UnlinkedTrunkGroupMembers_FkMediaServer = new global::System.Data.DataRelation("MediaServer_Id_Fk_UnlinkedTrunkGroupMembers_FkMediaServer", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableUnlinkedTrunkGroupMember.FkMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServer_Id_Fk_UnlinkedTrunkGroupMembers_FkMediaServer", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableUnlinkedTrunkGroupMember.FkMediaServerColumn});
            this.tableUnlinkedTrunkGroupMember.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServer_Id_Fk_UnlinkedTrunkGroupMembers_FkMediaServer);
            this.relationMediaServer_Id_Fk_ClassOfService_FkMediaServer = new global::System.Data.DataRelation("MediaServer_Id_Fk_ClassOfService_FkMediaServer", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableClassOfService.FkMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServer_Id_Fk_ClassOfService_FkMediaServer", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableClassOfService.FkMediaServerColumn});
            this.tableClassOfService.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServer_Id_Fk_ClassOfService_FkMediaServer);
            this.relationMediaServer_Id_Fk_ClassOfRestriction_FkMediaServer = new global::System.Data.DataRelation("MediaServer_Id_Fk_ClassOfRestriction_FkMediaServer", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableClassOfRestriction.FkMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServer_Id_Fk_ClassOfRestriction_FkMediaServer", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableClassOfRestriction.FkMediaServerColumn});
            this.tableClassOfRestriction.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServer_Id_Fk_ClassOfRestriction_FkMediaServer);
            this.relationMediaServer_Id_Fk_SystemOptions_FkMediaServer = new global::System.Data.DataRelation("MediaServer_Id_Fk_SystemOptions_FkMediaServer", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableSystemOptions.FkMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServer_Id_Fk_SystemOptions_FkMediaServer", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableSystemOptions.FkMediaServerColumn});
            this.tableSystemOptions.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServer_Id_Fk_SystemOptions_FkMediaServer);
            this.relationMediaServer_Id_Fk_SmdrOptions_FkMediaServer = new global::System.Data.DataRelation("MediaServer_Id_Fk_SmdrOptions_FkMediaServer", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableSmdrOptions.FkMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServer_Id_Fk_SmdrOptions_FkMediaServer", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableSmdrOptions.FkMediaServerColumn});
            this.tableSmdrOptions.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServer_Id_Fk_SmdrOptions_FkMediaServer);
            this.relationMediaServer_Id_Fk_FeatureAccessCode_FkMediaServer = new global::System.Data.DataRelation("MediaServer_Id_Fk_FeatureAccessCode_FkMediaServer", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableFeatureAccessCode.FkMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServer_Id_Fk_FeatureAccessCode_FkMediaServer", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableFeatureAccessCode.FkMediaServerColumn});
            this.tableFeatureAccessCode.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServer_Id_Fk_FeatureAccessCode_FkMediaServer);
            this.relationMediaServer_Id_Fk_DndCode_FkMediaServer = new global::System.Data.DataRelation("MediaServer_Id_Fk_DndCode_FkMediaServer", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableDndCode.FkMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServer_Id_Fk_DndCode_FkMediaServer", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableDndCode.FkMediaServerColumn});
            this.tableDndCode.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServer_Id_Fk_DndCode_FkMediaServer);
            this.relationMediaServerRowByMediaServer_Id_Fk_HuntGroup_FkSecondaryMedia = new global::System.Data.DataRelation("MediaServerRowByMediaServer_Id_Fk_HuntGroup_FkSecondaryMedia", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableHuntGroup.FkSecondaryMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("MediaServerRowByMediaServer_Id_Fk_HuntGroup_FkSecondaryMedia", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableHuntGroup.FkSecondaryMediaServerColumn});
            this.tableHuntGroup.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.SetNull;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationMediaServerRowByMediaServer_Id_Fk_HuntGroup_FkSecondaryMedia);
            this.relationFK_MediaServer_HuntGroup = new global::System.Data.DataRelation("FK_MediaServer_HuntGroup", new global::System.Data.DataColumn[] {
                        this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableHuntGroup.FkMediaServerColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("FK_MediaServer_HuntGroup", new global::System.Data.DataColumn[] {
                            this.tableMediaServer.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableHuntGroup.FkMediaServerColumn});
            this.tableHuntGroup.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationFK_MediaServer_HuntGroup);
            // the ring groups' media servers, as the hunt groups' (152's DeviceSyncEngine reads them)
            this.Relations.Add(new global::System.Data.DataRelation("MediaServer_Id_Fk_RingGroup_FkMediaServer", this.tableMediaServer.IdColumn, this.tableRingGroup.FkMediaServerColumn, true));
            this.Relations.Add(new global::System.Data.DataRelation("MediaServer_Id_Fk_RingGroup_FkSecondaryMediaServer", this.tableMediaServer.IdColumn, this.tableRingGroup.FkSecondaryMediaServerColumn, true));
            this.Relations["MediaServer_Id_Fk_RingGroup_FkSecondaryMediaServer"].ChildKeyConstraint.DeleteRule = global::System.Data.Rule.SetNull;
            this.relationExtension_Id_HuntGroupMember_FkExtension = new global::System.Data.DataRelation("Extension_Id_HuntGroupMember_FkExtension", new global::System.Data.DataColumn[] {
                        this.tableExtension.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableHuntGroupMember.FkExtensionColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("Extension_Id_HuntGroupMember_FkExtension", new global::System.Data.DataColumn[] {
                            this.tableExtension.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableHuntGroupMember.FkExtensionColumn});
            this.tableHuntGroupMember.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationExtension_Id_HuntGroupMember_FkExtension);
            this.relationHuntGroup_Id_HuntGroupMember_FkHuntGroup = new global::System.Data.DataRelation("HuntGroup_Id_HuntGroupMember_FkHuntGroup", new global::System.Data.DataColumn[] {
                        this.tableHuntGroup.IdColumn}, new global::System.Data.DataColumn[] {
                        this.tableHuntGroupMember.FkHuntGroupColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("HuntGroup_Id_HuntGroupMember_FkHuntGroup", new global::System.Data.DataColumn[] {
                            this.tableHuntGroup.IdColumn}, new global::System.Data.DataColumn[] {
                            this.tableHuntGroupMember.FkHuntGroupColumn});
            this.tableHuntGroupMember.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationHuntGroup_Id_HuntGroupMember_FkHuntGroup);
            this.relationActiveDirectoryGroup_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_FkGroupSid = new global::System.Data.DataRelation("ActiveDirectoryGroup_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_FkGroupSid", new global::System.Data.DataColumn[] {
                        this.tableActiveDirectoryGroup.SecurityIdentifierColumn}, new global::System.Data.DataColumn[] {
                        this.tableActiveDirectoryGroupMember.FkGroupSidColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("ActiveDirectoryGroup_SecurityIdentifier_Fk_ActiveDirectoryGroupMemb" +
                            "er_FkGroupSid", new global::System.Data.DataColumn[] {
                            this.tableActiveDirectoryGroup.SecurityIdentifierColumn}, new global::System.Data.DataColumn[] {
                            this.tableActiveDirectoryGroupMember.FkGroupSidColumn});
            this.tableActiveDirectoryGroupMember.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationActiveDirectoryGroup_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_FkGroupSid);
            this.relationActiveDirectoryUser_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_FkUserSid = new global::System.Data.DataRelation("ActiveDirectoryUser_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_FkUserSid", new global::System.Data.DataColumn[] {
                        this.tableActiveDirectoryUser.SecurityIdentifierColumn}, new global::System.Data.DataColumn[] {
                        this.tableActiveDirectoryGroupMember.FkUserSidColumn}, false);
            fkc = new global::System.Data.ForeignKeyConstraint("ActiveDirectoryUser_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_F" +
                            "kUserSid", new global::System.Data.DataColumn[] {
                            this.tableActiveDirectoryUser.SecurityIdentifierColumn}, new global::System.Data.DataColumn[] {
                            this.tableActiveDirectoryGroupMember.FkUserSidColumn});
            this.tableActiveDirectoryGroupMember.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.Relations.Add(this.relationActiveDirectoryUser_SecurityIdentifier_Fk_ActiveDirectoryGroupMember_FkUserSid);
        }
    }
}
