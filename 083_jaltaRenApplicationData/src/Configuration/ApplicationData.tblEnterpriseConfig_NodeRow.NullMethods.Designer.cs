namespace jaltaRen.Application.Data.Configuration {
    public partial class ApplicationData : global::System.Data.DataSet {
        public partial class tblEnterpriseConfig_NodeRow : global::System.Data.DataRow {

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKAgentGreetingWorkflow {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKAgentGreetingWorkflowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKAgentGreetingWorkflow\' in table \'tblEnterpriseConfig_Node" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKAgentGreetingWorkflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int MediaState {
                get {
                    return ((int)(this[this.tabletblEnterpriseConfig_Node.MediaStateColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.MediaStateColumn] = value;
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKMusicOnHoldPlaylist {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKMusicOnHoldPlaylistColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKMusicOnHoldPlaylist\' in table \'tblEnterpriseConfig_Node" +
                                "\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKMusicOnHoldPlaylistColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.Guid FKResponseRoutingWorkflow {
                get {
                    try {
                        return ((global::System.Guid)(this[this.tabletblEnterpriseConfig_Node.FKResponseRoutingWorkflowColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'FKResponseRoutingWorkflow\' in table \'tblEnterpriseConfig" +
                                "_Node\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.FKResponseRoutingWorkflowColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool CloudlinkEnabled {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node.CloudlinkEnabledColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.CloudlinkEnabledColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableManualSummary {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node.EnableManualSummaryColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.EnableManualSummaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool EnableMaintenanceSummary {
                get {
                    return ((bool)(this[this.tabletblEnterpriseConfig_Node.EnableMaintenanceSummaryColumn]));
                }
                set {
                    this[this.tabletblEnterpriseConfig_Node.EnableMaintenanceSummaryColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_ScheduleRow tblConfig_ScheduleRow {
                get {
                    return ((tblConfig_ScheduleRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_Schedule_tblEnterpriseConfig_Node_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_Schedule_tblEnterpriseConfig_Node_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_PlayListRow tblConfig_PlayListRow {
                get {
                    return ((tblConfig_PlayListRow)(this.GetParentRow(this.Table.ParentRelations["tblConfig_PlayList_tblEnterpriseConfig_Node_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblConfig_PlayList_tblEnterpriseConfig_Node_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblLookup_NodeTypeRow tblLookup_NodeTypeRow {
                get {
                    return ((tblLookup_NodeTypeRow)(this.GetParentRow(this.Table.ParentRelations["tblLookup_NodeType_tblEnterpriseConfig_Node_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblLookup_NodeType_tblEnterpriseConfig_Node_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblLookup_AuditCallsRow tblLookup_AuditCallsRowBytblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint {
                get {
                    return ((tblLookup_AuditCallsRow)(this.GetParentRow(this.Table.ParentRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node2_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblLookup_AuditCallsRow tblLookup_AuditCallsRowBytblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint {
                get {
                    return ((tblLookup_AuditCallsRow)(this.GetParentRow(this.Table.ParentRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node1_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblLookup_AuditCallsRow tblLookup_AuditCallsRowBytblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint {
                get {
                    return ((tblLookup_AuditCallsRow)(this.GetParentRow(this.Table.ParentRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblLookup_AuditCalls_tblEnterpriseConfig_Node_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow tblEnterpriseConfig_SiteRow {
                get {
                    return ((tblEnterpriseConfig_SiteRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Site_tblEnterpriseConfig_Node_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterprise_ClusterNameRow tblEnterprise_ClusterNameRow {
                get {
                    return ((tblEnterprise_ClusterNameRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterprise_ClusterName_tblEnterpriseConfig_Node_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeRow tblEnterpriseConfig_NodeRowParent {
                get {
                    return ((tblEnterpriseConfig_NodeRow)(this.GetParentRow(this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_fk_constraint"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIPAddressNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.IPAddressColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIPAddressNull() {
                this[this.tabletblEnterpriseConfig_Node.IPAddressColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKAuditHoldingCallsAfterXXSecsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKAuditHoldingCallsAfterXXSecsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKAuditHoldingCallsAfterXXSecsNull() {
                this[this.tabletblEnterpriseConfig_Node.FKAuditHoldingCallsAfterXXSecsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKAuditPrimeLineCallsAfterXXSecsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKAuditPrimeLineCallsAfterXXSecsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKAuditPrimeLineCallsAfterXXSecsNull() {
                this[this.tabletblEnterpriseConfig_Node.FKAuditPrimeLineCallsAfterXXSecsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKAuditSecondaryLineCallsAfterXXSecsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKAuditSecondaryLineCallsAfterXXSecsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKAuditSecondaryLineCallsAfterXXSecsNull() {
                this[this.tabletblEnterpriseConfig_Node.FKAuditSecondaryLineCallsAfterXXSecsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKComputerNameNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKComputerNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKComputerNameNull() {
                this[this.tabletblEnterpriseConfig_Node.FKComputerNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDateAssignedNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.DateAssignedColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDateAssignedNull() {
                this[this.tabletblEnterpriseConfig_Node.DateAssignedColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallCosting_DefaultCarrierPlanIDNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallCosting_DefaultCarrierPlanIDNull() {
                this[this.tabletblEnterpriseConfig_Node.CallCosting_DefaultCarrierPlanIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKClusterNameNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKClusterNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKClusterNameNull() {
                this[this.tabletblEnterpriseConfig_Node.FKClusterNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKFailOverNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKFailOverColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKFailOverNull() {
                this[this.tabletblEnterpriseConfig_Node.FKFailOverColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsUserNameNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.UserNameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetUserNameNull() {
                this[this.tabletblEnterpriseConfig_Node.UserNameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPasswordNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.PasswordColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPasswordNull() {
                this[this.tabletblEnterpriseConfig_Node.PasswordColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.CreatedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByNull() {
                this[this.tabletblEnterpriseConfig_Node.CreatedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.ModifiedByColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByNull() {
                this[this.tabletblEnterpriseConfig_Node.ModifiedByColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDefaultCORNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.DefaultCORColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDefaultCORNull() {
                this[this.tabletblEnterpriseConfig_Node.DefaultCORColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrefixDigitsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrefixDigitsNull() {
                this[this.tabletblEnterpriseConfig_Node.PrefixDigitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPostfixDigitsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPostfixDigitsNull() {
                this[this.tabletblEnterpriseConfig_Node.PostfixDigitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFkCountryNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FkCountryColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFkCountryNull() {
                this[this.tabletblEnterpriseConfig_Node.FkCountryColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFkAreaCodeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FkAreaCodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFkAreaCodeNull() {
                this[this.tabletblEnterpriseConfig_Node.FkAreaCodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMinimumDigitsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMinimumDigitsNull() {
                this[this.tabletblEnterpriseConfig_Node.MinimumDigitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMaximumDigitsNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMaximumDigitsNull() {
                this[this.tabletblEnterpriseConfig_Node.MaximumDigitsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsLicensedForVoiceNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsLicensedForVoiceNull() {
                this[this.tabletblEnterpriseConfig_Node.IsLicensedForVoiceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsIsLicensedForCallAccountingNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetIsLicensedForCallAccountingNull() {
                this[this.tabletblEnterpriseConfig_Node.IsLicensedForCallAccountingColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallRecorderTypeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallRecorderTypeNull() {
                this[this.tabletblEnterpriseConfig_Node.CallRecorderTypeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsOutboundDialingPrefixNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetOutboundDialingPrefixNull() {
                this[this.tabletblEnterpriseConfig_Node.OutboundDialingPrefixColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCallRecorderConnectionInfoNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCallRecorderConnectionInfoNull() {
                this[this.tabletblEnterpriseConfig_Node.CallRecorderConnectionInfoColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSilentMonitorNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.SilentMonitorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSilentMonitorNull() {
                this[this.tabletblEnterpriseConfig_Node.SilentMonitorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCreatedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.CreatedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCreatedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node.CreatedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsModifiedByClientIdNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.ModifiedByClientIdColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetModifiedByClientIdNull() {
                this[this.tabletblEnterpriseConfig_Node.ModifiedByClientIdColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMisyncLastSyncTimeNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.MisyncLastSyncTimeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMisyncLastSyncTimeNull() {
                this[this.tabletblEnterpriseConfig_Node.MisyncLastSyncTimeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReplyTemplateLocationNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.ReplyTemplateLocationColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReplyTemplateLocationNull() {
                this[this.tabletblEnterpriseConfig_Node.ReplyTemplateLocationColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKScheduleNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKScheduleColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKScheduleNull() {
                this[this.tabletblEnterpriseConfig_Node.FKScheduleColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsRingtoneAudioFileNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.RingtoneAudioFileColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetRingtoneAudioFileNull() {
                this[this.tabletblEnterpriseConfig_Node.RingtoneAudioFileColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKInboundRoutingWorkflowNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKInboundRoutingWorkflowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKInboundRoutingWorkflowNull() {
                this[this.tabletblEnterpriseConfig_Node.FKInboundRoutingWorkflowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKOutboundRoutingWorkflowNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKOutboundRoutingWorkflowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKOutboundRoutingWorkflowNull() {
                this[this.tabletblEnterpriseConfig_Node.FKOutboundRoutingWorkflowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSubnetMaskNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.SubnetMaskColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSubnetMaskNull() {
                this[this.tabletblEnterpriseConfig_Node.SubnetMaskColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKAgentGreetingWorkflowNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKAgentGreetingWorkflowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKAgentGreetingWorkflowNull() {
                this[this.tabletblEnterpriseConfig_Node.FKAgentGreetingWorkflowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKMusicOnHoldPlaylistNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKMusicOnHoldPlaylistColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKMusicOnHoldPlaylistNull() {
                this[this.tabletblEnterpriseConfig_Node.FKMusicOnHoldPlaylistColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFKResponseRoutingWorkflowNull() {
                return this.IsNull(this.tabletblEnterpriseConfig_Node.FKResponseRoutingWorkflowColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFKResponseRoutingWorkflowNull() {
                this[this.tabletblEnterpriseConfig_Node.FKResponseRoutingWorkflowColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_Node_Attributes_SIPRow[] GettblEnterpriseConfig_Node_Attributes_SIPRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_Node_Attributes_SIPRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_Node_Attributes_SIPRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Node_Attributes_SIP_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_EndpointRow[] GettblEnterpriseConfig_EndpointRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Endpoint_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_EndpointRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_EndpointRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Endpoint_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_NodeMembersRow[] GettblEnterpriseConfig_NodeMembersRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_NodeMembers_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_NodeMembersRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_NodeMembersRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_NodeMembers_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_HuntGroupRow[] GettblConfig_HuntGroupRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_HuntGroup_fk_constraint"] == null)) {
                    return new tblConfig_HuntGroupRow[0];
                }
                else {
                    return ((tblConfig_HuntGroupRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_HuntGroup_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_SMDROptionsRow[] GettblConfig_SMDROptionsRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint"] == null)) {
                    return new tblConfig_SMDROptionsRow[0];
                }
                else {
                    return ((tblConfig_SMDROptionsRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_SMDROptions_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_SystemOptionsRow[] GettblConfig_SystemOptionsRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint"] == null)) {
                    return new tblConfig_SystemOptionsRow[0];
                }
                else {
                    return ((tblConfig_SystemOptionsRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_SystemOptions_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_CORRow[] GettblConfig_CORRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_COR_fk_constraint"] == null)) {
                    return new tblConfig_CORRow[0];
                }
                else {
                    return ((tblConfig_CORRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_COR_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblConfig_COSRow[] GettblConfig_COSRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_COS_fk_constraint"] == null)) {
                    return new tblConfig_COSRow[0];
                }
                else {
                    return ((tblConfig_COSRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblConfig_COS_fk_constraint"])));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public tblEnterpriseConfig_SiteRow[] GettblEnterpriseConfig_SiteRows() {
                if ((this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"] == null)) {
                    return new tblEnterpriseConfig_SiteRow[0];
                }
                else {
                    return ((tblEnterpriseConfig_SiteRow[])(this.GetChildRows(this.Table.ChildRelations["tblEnterpriseConfig_Node_tblEnterpriseConfig_Site_fk_constraint"])));
                }
            }
        }
    }
}
