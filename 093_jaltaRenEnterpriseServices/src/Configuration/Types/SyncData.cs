/*
 * Loads, describes and re-binds a typed DataSet of synchronization tables and relations when it
 * goes through XML serialization. ReadXmlSerializable takes one of two paths. When the XML carries
 * its own schema, it clears the dataset, wraps each known table from a scratch DataSet in its
 * typed table class, copies dataset-level settings and merges the rows in. Otherwise it reads
 * straight into the existing instance. Both paths end in InitVars, which re-reads the cached
 * typed-table and relation fields from Tables and Relations by name, so any code that replaces or
 * removes tables must call InitVars afterwards or those fields keep pointing at stale objects.
 * GetSchemaSerializable supplies the schema by writing it through memory and parsing it back.
 */
namespace jaltaRen.EnterpriseServices.Configuration.Types {
    public partial class SyncData : global::System.Data.DataSet {
        
        /// <summary>
        /// Runs when the dataset is deserialized through its IXmlSerializable path, as
        /// XmlSerializer does. After either branch, the typed table and relation fields match
        /// whatever Tables and Relations hold.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            // DetermineSchemaSerializationMode inspects the XML for the mode it was written with.
            // IncludeSchema means the stream holds an inline schema, so the table layout is taken
            // from the stream rather than assumed to match this instance.
            if ((this.DetermineSchemaSerializationMode(reader) == System.Data.SchemaSerializationMode.IncludeSchema)) {
                // Reset drops the current tables and relations first. Without it, each Tables.Add
                // below would meet a table of the same name already in the collection and throw.
                this.Reset();
                // The scratch DataSet reads schema and rows together, so its tables are plain
                // DataTables. They serve only as the source for the typed tables built next and
                // for the Merge further down.
                System.Data.DataSet ds = new System.Data.DataSet();
                ds.ReadXml(reader);
                // Each known name is checked on its own, so a table absent from the stream is
                // simply skipped: if the XML has no "SynchronizationParameters" table, none is
                // added here and tableSynchronizationParameters ends up null after InitVars. The
                // Merge below copies rows from ds into the tables added here.
                if ((ds.Tables["SynchronizationParameters"] != null)) {
                    // base.Tables is the same collection InitVars later reads, so the instance
                    // added here is the object the matching typed field will reference.
                    base.Tables.Add(new SynchronizationParametersDataTable(ds.Tables["SynchronizationParameters"]));
                }
                if ((ds.Tables["SynchronizationSummary"] != null)) {
                    base.Tables.Add(new SynchronizationSummaryDataTable(ds.Tables["SynchronizationSummary"]));
                }
                if ((ds.Tables["WarningsSummary"] != null)) {
                    base.Tables.Add(new WarningsSummaryDataTable(ds.Tables["WarningsSummary"]));
                }
                if ((ds.Tables["LicensingSummary"] != null)) {
                    base.Tables.Add(new LicensingSummaryDataTable(ds.Tables["LicensingSummary"]));
                }
                if ((ds.Tables["Agent"] != null)) {
                    base.Tables.Add(new AgentDataTable(ds.Tables["Agent"]));
                }
                if ((ds.Tables["Employee"] != null)) {
                    base.Tables.Add(new EmployeeDataTable(ds.Tables["Employee"]));
                }
                if ((ds.Tables["Queue"] != null)) {
                    base.Tables.Add(new QueueDataTable(ds.Tables["Queue"]));
                }
                if ((ds.Tables["AgentGroup"] != null)) {
                    base.Tables.Add(new AgentGroupDataTable(ds.Tables["AgentGroup"]));
                }
                if ((ds.Tables["Extension"] != null)) {
                    base.Tables.Add(new ExtensionDataTable(ds.Tables["Extension"]));
                }
                if ((ds.Tables["Trunk"] != null)) {
                    base.Tables.Add(new TrunkDataTable(ds.Tables["Trunk"]));
                }
                if ((ds.Tables["AgentToAgentGroupAssociation"] != null)) {
                    base.Tables.Add(new AgentToAgentGroupAssociationDataTable(ds.Tables["AgentToAgentGroupAssociation"]));
                }
                if ((ds.Tables["AgentGroupToQueueAssociation"] != null)) {
                    base.Tables.Add(new AgentGroupToQueueAssociationDataTable(ds.Tables["AgentGroupToQueueAssociation"]));
                }
                if ((ds.Tables["WarningDetail"] != null)) {
                    base.Tables.Add(new WarningDetailDataTable(ds.Tables["WarningDetail"]));
                }
                if ((ds.Tables["ReportDetails"] != null)) {
                    base.Tables.Add(new ReportDetailsDataTable(ds.Tables["ReportDetails"]));
                }
                // Nodes is wrapped like every other table, although most of the relation names
                // InitVars looks up start or end with it. No relation is created by these Add
                // calls; the Merge below has to supply them.
                if ((ds.Tables["Nodes"] != null)) {
                    base.Tables.Add(new NodesDataTable(ds.Tables["Nodes"]));
                }
                if ((ds.Tables["WarningType"] != null)) {
                    base.Tables.Add(new WarningTypeDataTable(ds.Tables["WarningType"]));
                }
                if ((ds.Tables["SystemLevelViolations"] != null)) {
                    base.Tables.Add(new SystemLevelViolationsDataTable(ds.Tables["SystemLevelViolations"]));
                }
                if ((ds.Tables["SystemLevelRuleViews"] != null)) {
                    base.Tables.Add(new SystemLevelRuleViewsDataTable(ds.Tables["SystemLevelRuleViews"]));
                }
                if ((ds.Tables["DeviceLevelRuleViews"] != null)) {
                    base.Tables.Add(new DeviceLevelRuleViewsDataTable(ds.Tables["DeviceLevelRuleViews"]));
                }
                if ((ds.Tables["DeviceLevelViolations"] != null)) {
                    base.Tables.Add(new DeviceLevelViolationsDataTable(ds.Tables["DeviceLevelViolations"]));
                }
                if ((ds.Tables["DeviceLevelRules"] != null)) {
                    base.Tables.Add(new DeviceLevelRulesDataTable(ds.Tables["DeviceLevelRules"]));
                }
                if ((ds.Tables["SystemLevelRules"] != null)) {
                    base.Tables.Add(new SystemLevelRulesDataTable(ds.Tables["SystemLevelRules"]));
                }
                if ((ds.Tables["EmployeeSummary"] != null)) {
                    base.Tables.Add(new EmployeeSummaryDataTable(ds.Tables["EmployeeSummary"]));
                }
                if ((ds.Tables["ReportErrors"] != null)) {
                    base.Tables.Add(new ReportErrorsDataTable(ds.Tables["ReportErrors"]));
                }
                if ((ds.Tables["ReportWarnings"] != null)) {
                    base.Tables.Add(new ReportWarningsDataTable(ds.Tables["ReportWarnings"]));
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
                // A table whose name in the XML matches none of these strings is not wrapped here.
                // The Merge below adds it as a plain DataTable, and no typed field refers to it.
                if ((ds.Tables["tblConfig_SMDR"] != null)) {
                    base.Tables.Add(new tblConfig_SMDRDataTable(ds.Tables["tblConfig_SMDR"]));
                }
                if ((ds.Tables["tblConfig_Ports"] != null)) {
                    base.Tables.Add(new tblConfig_PortsDataTable(ds.Tables["tblConfig_Ports"]));
                }
                if ((ds.Tables["TrunkGroup"] != null)) {
                    base.Tables.Add(new TrunkGroupDataTable(ds.Tables["TrunkGroup"]));
                }
                if ((ds.Tables["TrunkGroupMember"] != null)) {
                    base.Tables.Add(new TrunkGroupMemberDataTable(ds.Tables["TrunkGroupMember"]));
                }
                // Dataset-level settings are copied from the stream before Merge, so the merged
                // rows land under the incoming CaseSensitive, Locale and EnforceConstraints values
                // rather than this instance's earlier ones.
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                // Merge copies the rows of ds into the same-named tables here. preserveChanges
                // false lets incoming values win. MissingSchemaAction.Add brings over whatever
                // schema this dataset lacks after Reset, including extra tables, columns and the
                // relations InitVars looks up by name.
                this.Merge(ds, false, System.Data.MissingSchemaAction.Add);
                // Only after this call do the table fields point at the instances added above;
                // until then they still reference tables that Reset removed.
                this.InitVars();
            }
            else {
                // Without an inline schema, the XML is read into the current instance, whose
                // existing typed tables stay in place.
                this.ReadXml(reader);
                // InitVars still runs so the fields match whatever Tables holds after the read.
                this.InitVars();
            }
        }

        /// <summary>
        /// Supplies the schema for the IXmlSerializable path by writing this dataset's own schema
        /// into memory and parsing it back as an XmlSchema object.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            // An XmlTextWriter given a null encoding writes UTF-8.
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            // The stream is rewound because writing leaves its position at the end; reading from
            // there would find no schema.
            stream.Position = 0;
            // With a null validation handler, a schema error surfaces as an exception from
            // XmlSchema.Read rather than being reported and skipped.
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        /// <summary>
        /// Shorthand used by both branches of ReadXmlSerializable. It refreshes the dataset's
        /// fields and also asks each present table to refresh its own.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        /// <summary>
        /// Re-binds each typed table field to the table of the same name in Tables. The string
        /// indexer yields null for a missing name, so an absent table leaves a null field and skips
        /// the nested call. A present table that is not of the expected typed class makes the cast
        /// throw InvalidCastException. With initTable false, only this dataset's fields change and
        /// no table's own InitVars is called.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "4.0.0.0")]
        internal void InitVars(bool initTable) {
            // Trace: when the stream held SynchronizationParameters, the field gets the typed
            // instance and, with initTable true, that table refreshes its own cached members. When
            // it did not, the field is null and nothing else happens for it.
            this.tableSynchronizationParameters = ((SynchronizationParametersDataTable)(base.Tables["SynchronizationParameters"]));
            if ((initTable && (this.tableSynchronizationParameters != null))) {
                this.tableSynchronizationParameters.InitVars();
            }
            this.tableSynchronizationSummary = ((SynchronizationSummaryDataTable)(base.Tables["SynchronizationSummary"]));
            if ((initTable && (this.tableSynchronizationSummary != null))) {
                this.tableSynchronizationSummary.InitVars();
            }
            this.tableWarningsSummary = ((WarningsSummaryDataTable)(base.Tables["WarningsSummary"]));
            if ((initTable && (this.tableWarningsSummary != null))) {
                this.tableWarningsSummary.InitVars();
            }
            this.tableLicensingSummary = ((LicensingSummaryDataTable)(base.Tables["LicensingSummary"]));
            if ((initTable && (this.tableLicensingSummary != null))) {
                this.tableLicensingSummary.InitVars();
            }
            this.tableAgent = ((AgentDataTable)(base.Tables["Agent"]));
            if ((initTable && (this.tableAgent != null))) {
                this.tableAgent.InitVars();
            }
            this.tableEmployee = ((EmployeeDataTable)(base.Tables["Employee"]));
            if ((initTable && (this.tableEmployee != null))) {
                this.tableEmployee.InitVars();
            }
            this.tableQueue = ((QueueDataTable)(base.Tables["Queue"]));
            if ((initTable && (this.tableQueue != null))) {
                this.tableQueue.InitVars();
            }
            this.tableAgentGroup = ((AgentGroupDataTable)(base.Tables["AgentGroup"]));
            if ((initTable && (this.tableAgentGroup != null))) {
                this.tableAgentGroup.InitVars();
            }
            this.tableExtension = ((ExtensionDataTable)(base.Tables["Extension"]));
            if ((initTable && (this.tableExtension != null))) {
                this.tableExtension.InitVars();
            }
            this.tableTrunk = ((TrunkDataTable)(base.Tables["Trunk"]));
            if ((initTable && (this.tableTrunk != null))) {
                this.tableTrunk.InitVars();
            }
            this.tableAgentToAgentGroupAssociation = ((AgentToAgentGroupAssociationDataTable)(base.Tables["AgentToAgentGroupAssociation"]));
            if ((initTable && (this.tableAgentToAgentGroupAssociation != null))) {
                this.tableAgentToAgentGroupAssociation.InitVars();
            }
            this.tableAgentGroupToQueueAssociation = ((AgentGroupToQueueAssociationDataTable)(base.Tables["AgentGroupToQueueAssociation"]));
            if ((initTable && (this.tableAgentGroupToQueueAssociation != null))) {
                this.tableAgentGroupToQueueAssociation.InitVars();
            }
            this.tableWarningDetail = ((WarningDetailDataTable)(base.Tables["WarningDetail"]));
            if ((initTable && (this.tableWarningDetail != null))) {
                this.tableWarningDetail.InitVars();
            }
            this.tableReportDetails = ((ReportDetailsDataTable)(base.Tables["ReportDetails"]));
            if ((initTable && (this.tableReportDetails != null))) {
                this.tableReportDetails.InitVars();
            }
            this.tableNodes = ((NodesDataTable)(base.Tables["Nodes"]));
            if ((initTable && (this.tableNodes != null))) {
                this.tableNodes.InitVars();
            }
            this.tableWarningType = ((WarningTypeDataTable)(base.Tables["WarningType"]));
            if ((initTable && (this.tableWarningType != null))) {
                this.tableWarningType.InitVars();
            }
            this.tableSystemLevelViolations = ((SystemLevelViolationsDataTable)(base.Tables["SystemLevelViolations"]));
            if ((initTable && (this.tableSystemLevelViolations != null))) {
                this.tableSystemLevelViolations.InitVars();
            }
            this.tableSystemLevelRuleViews = ((SystemLevelRuleViewsDataTable)(base.Tables["SystemLevelRuleViews"]));
            if ((initTable && (this.tableSystemLevelRuleViews != null))) {
                this.tableSystemLevelRuleViews.InitVars();
            }
            this.tableDeviceLevelRuleViews = ((DeviceLevelRuleViewsDataTable)(base.Tables["DeviceLevelRuleViews"]));
            if ((initTable && (this.tableDeviceLevelRuleViews != null))) {
                this.tableDeviceLevelRuleViews.InitVars();
            }
            this.tableDeviceLevelViolations = ((DeviceLevelViolationsDataTable)(base.Tables["DeviceLevelViolations"]));
            if ((initTable && (this.tableDeviceLevelViolations != null))) {
                this.tableDeviceLevelViolations.InitVars();
            }
            this.tableDeviceLevelRules = ((DeviceLevelRulesDataTable)(base.Tables["DeviceLevelRules"]));
            if ((initTable && (this.tableDeviceLevelRules != null))) {
                this.tableDeviceLevelRules.InitVars();
            }
            this.tableSystemLevelRules = ((SystemLevelRulesDataTable)(base.Tables["SystemLevelRules"]));
            if ((initTable && (this.tableSystemLevelRules != null))) {
                this.tableSystemLevelRules.InitVars();
            }
            this.tableEmployeeSummary = ((EmployeeSummaryDataTable)(base.Tables["EmployeeSummary"]));
            if ((initTable && (this.tableEmployeeSummary != null))) {
                this.tableEmployeeSummary.InitVars();
            }
            this.tableReportErrors = ((ReportErrorsDataTable)(base.Tables["ReportErrors"]));
            if ((initTable && (this.tableReportErrors != null))) {
                this.tableReportErrors.InitVars();
            }
            this.tableReportWarnings = ((ReportWarningsDataTable)(base.Tables["ReportWarnings"]));
            if ((initTable && (this.tableReportWarnings != null))) {
                this.tableReportWarnings.InitVars();
            }
            this.tableClassOfService = ((ClassOfServiceDataTable)(base.Tables["ClassOfService"]));
            if ((initTable && (this.tableClassOfService != null))) {
                this.tableClassOfService.InitVars();
            }
            this.tableClassOfRestriction = ((ClassOfRestrictionDataTable)(base.Tables["ClassOfRestriction"]));
            if ((initTable && (this.tableClassOfRestriction != null))) {
                this.tableClassOfRestriction.InitVars();
            }
            this.tableSystemOptions = ((SystemOptionsDataTable)(base.Tables["SystemOptions"]));
            if ((initTable && (this.tableSystemOptions != null))) {
                this.tableSystemOptions.InitVars();
            }
            // Field names follow the pattern "table" plus the table name, which is why the
            // tbl-prefixed tables give fields such as tabletblConfig_SMDR.
            this.tabletblConfig_SMDR = ((tblConfig_SMDRDataTable)(base.Tables["tblConfig_SMDR"]));
            if ((initTable && (this.tabletblConfig_SMDR != null))) {
                this.tabletblConfig_SMDR.InitVars();
            }
            this.tabletblConfig_Ports = ((tblConfig_PortsDataTable)(base.Tables["tblConfig_Ports"]));
            if ((initTable && (this.tabletblConfig_Ports != null))) {
                this.tabletblConfig_Ports.InitVars();
            }
            this.tableTrunkGroup = ((TrunkGroupDataTable)(base.Tables["TrunkGroup"]));
            if ((initTable && (this.tableTrunkGroup != null))) {
                this.tableTrunkGroup.InitVars();
            }
            this.tableTrunkGroupMember = ((TrunkGroupMemberDataTable)(base.Tables["TrunkGroupMember"]));
            if ((initTable && (this.tableTrunkGroupMember != null))) {
                this.tableTrunkGroupMember.InitVars();
            }
            // Relation fields are refreshed whatever initTable is. The Relations string indexer
            // returns null for an unknown name, so a relation missing from the dataset leaves its
            // field null instead of throwing.
            this.relationFK_SystemRuleFields_SystemLevelViolations = this.Relations["FK_SystemRuleFields_SystemLevelViolations"];
            this.relationNodes_AgentGroup = this.Relations["Nodes_AgentGroup"];
            this.relationWarningsSummary_Nodes = this.Relations["WarningsSummary_Nodes"];
            this.relationAgent_Nodes = this.Relations["Agent_Nodes"];
            this.relationQueue_Nodes = this.Relations["Queue_Nodes"];
            this.relationSynchronizationSummary_Nodes = this.Relations["SynchronizationSummary_Nodes"];
            this.relationNodes_Extension = this.Relations["Nodes_Extension"];
            this.relationNodes_Trunk = this.Relations["Nodes_Trunk"];
            this.relationNodes_WarningDetail = this.Relations["Nodes_WarningDetail"];
            this.relationNodes_SystemLevelViolations = this.Relations["Nodes_SystemLevelViolations"];
            this.relationNodes_DeviceLevelViolations = this.Relations["Nodes_DeviceLevelViolations"];
            this.relationDeviceLevelViolationTypes_DeviceLevelViolations = this.Relations["DeviceLevelViolationTypes_DeviceLevelViolations"];
            this.relationWarningType_WarningDetail = this.Relations["WarningType_WarningDetail"];
            this.relationSystemLevelRuleViews_SystemLevelViolations = this.Relations["SystemLevelRuleViews_SystemLevelViolations"];
            this.relationDeviceLevelRuleViews_DeviceLevelViolations = this.Relations["DeviceLevelRuleViews_DeviceLevelViolations"];
            this.relationSystemLevelRuleViews_SystemLevelRules = this.Relations["SystemLevelRuleViews_SystemLevelRules"];
            this.relationDeviceLevelRuleViews_DeviceLevelRules = this.Relations["DeviceLevelRuleViews_DeviceLevelRules"];
            this.relationNodes_Employee = this.Relations["Nodes_Employee"];
            this.relationNodes_ClassOfService = this.Relations["Nodes_ClassOfService"];
            this.relationNodes_ClassOfRestriction = this.Relations["Nodes_ClassOfRestriction"];
            this.relationNodes_SystemOptions = this.Relations["Nodes_SystemOptions"];
            this.relationNodes_tblConfig_SMDR = this.Relations["Nodes_tblConfig_SMDR"];
            this.relationNodes_tblConfig_Ports = this.Relations["Nodes_tblConfig_Ports"];
            // Nodes_TrunkGroup is the last relation read. TrunkGroupMember, although bound as a
            // table above, gets no relation field in this method.
            this.relationNodes_TrunkGroup = this.Relations["Nodes_TrunkGroup"];
        }
    }
}
