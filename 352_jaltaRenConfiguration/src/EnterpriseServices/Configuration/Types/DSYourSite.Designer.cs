#pragma warning disable 1591

using System;
using System.Data;
using System.IO;
using System.Linq;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Configuration;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    public partial class DSYourSite : global::System.Data.DataSet {
        
		private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
		
		[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public DSYourSite() {
			this.BeginInit();
			this.InitClass();
			global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
			base.Tables.CollectionChanged += schemaChangedHandler1;
			base.Relations.CollectionChanged += schemaChangedHandler1;
			this.EndInit();
		}
        
        /// <summary>
        /// Creates a data set with column defaults, the standard lookups,
        /// a default enterprise and a default site.
        /// </summary>
        public static DSYourSite CreateDralelioYourSite() {
            var defaults = CreateWithDefaults();
            defaults.CreateDralelioLookups();
            defaults.CreateEnterprise("Default enterprise");
            defaults.CreateSite("Default site");
            return defaults;
        }
        
        public static DSYourSite CreateWithDefaults()
        {
            var defaults = new DSYourSite();
            defaults.InitializeColumnDefaults();
            return defaults;
        }

        /// <summary>
        /// The enterprise for this YourSite.
        /// </summary>
        public tblEnterpriseConfig_EnterpriseRow Enterprise
        {
            get
            {
                return this.tblEnterpriseConfig_Enterprise.AsEnumerable().FirstOrDefault();
            }
        }

        /// <summary>
        /// Disable deprecated constraints with "cascade on delete" behavior,
        /// replacing the constraint with a "set null on delete" behavior.
        /// </summary>
        public void DisableDeprecatedConstraints()
        {
            SetConstraintDeleteBehavior(Rule.SetNull,
                relationtblEnterpriseConfig_Site_tblEnterpriseConfig_Enterprise_fk_constraint,
                relationtblEnterpriseConfig_Node_tblConfig_AgentGroup_fk_constraint,
                relationtblSecurity_Role_tblConfig_Attributes_User_Employee_fk_constraint);
        }

		private static void SetConstraintDeleteBehavior(Rule deleteBehavior, params DataRelation[] relations)
		{
			relations.ForEach(relation => relation.ChildKeyConstraint.DeleteRule = deleteBehavior);
		}
        
        private void InitializeColumnDefaults()
        {
            ConfigUtil.AddDefaultsForModifiedOnAndCreatedOn(this);

            var enterpriseDataTable = this.tblEnterpriseConfig_Enterprise;
            enterpriseDataTable.LicenseMaintenanceExpiresColumn.DefaultValue = DateTime.MaxValue;
            enterpriseDataTable.DemoExpiresColumn.DefaultValue = DateTime.MaxValue;
            enterpriseDataTable.LastModifiedColumn.DefaultValue = DateTime.UtcNow;
            enterpriseDataTable.SyncStampColumn.DefaultValue = Guid.NewGuid();

            var nodeDataTable = this.tblEnterpriseConfig_Node;
            nodeDataTable.IPPortColumn.DefaultValue = 0;
            nodeDataTable.FKNodeTypeColumn.DefaultValue = 0;

            var employeeDataTable = this.tblConfig_Employee;
            employeeDataTable.Active_DateColumn.DefaultValue = DateTime.UtcNow;

            var queueDataTable = this.tblConfig_Queue;
            queueDataTable.Short_TalkColumn.DefaultValue = 0;
            queueDataTable.Service_LevelColumn.DefaultValue = 0;

            var configAttributesUserEmployeeDataTable = this.tblConfig_Attributes_User_Employee;
            configAttributesUserEmployeeDataTable.CreatedColumn.DefaultValue = DateTime.UtcNow;
            configAttributesUserEmployeeDataTable.LastLoginColumn.DefaultValue = DateTime.UtcNow;
        }

        private void CreateDralelioLookups()
        {
            this.CreateMediaServerTypeLookups();
            this.CreateAuditCallsLookups();
            this.CreateTimeIntervalLookups();
        }

        private void CreateTimeIntervalLookups()
        {
            var timeIntervalLookupTable = this.tblLookup_TimeInterval;
            for (int intervalNumber = 0; intervalNumber <= 95; intervalNumber++)
            {
                var timeIntervalRow = timeIntervalLookupTable.NewtblLookup_TimeIntervalRow();
                timeIntervalRow.PKey = intervalNumber;
                var timeSpan = TimeSpan.FromMinutes(intervalNumber * 15);
                timeIntervalRow.StartTime = timeSpan.ToString("hh\\:mm");
                timeIntervalRow.EndTime = timeSpan.Add(TimeSpan.FromMinutes(15)).ToString("hh\\:mm");
                timeIntervalLookupTable.AddtblLookup_TimeIntervalRow(timeIntervalRow);
            }
        }

        private void CreateAuditCallsLookups()
        {
            this.CreateAuditCallLookup(1, 5 * 60, "5 min");
            this.CreateAuditCallLookup(2, 10 * 60, "10 min");
            this.CreateAuditCallLookup(3, 30 * 60, "30 min");
            this.CreateAuditCallLookup(4, 60 * 60, "1 hrs");
            this.CreateAuditCallLookup(5, 120 * 60, "2 hrs");
            this.CreateAuditCallLookup(6, 1440 * 60, "24 hrs");
        }

        private void CreateAuditCallLookup(int pkey, int valueSeconds, string description)
        {
            var auditCallRow = this.tblLookup_AuditCalls.NewtblLookup_AuditCallsRow();
            auditCallRow.PKey = pkey;
            auditCallRow.Description = description;
            auditCallRow.ValueSeconds = valueSeconds;
            this.tblLookup_AuditCalls.AddtblLookup_AuditCallsRow(auditCallRow);
        }

        private void CreateMediaServerTypeLookups()
        {
            this.CreatMediaServerTypeRow(0, 0, "Unknown");
            this.CreatMediaServerTypeRow(1, 1, "SX-200 ACD");
            this.CreatMediaServerTypeRow(2, 1, "SX-2000 ACD");
            this.CreatMediaServerTypeRow(3, 1, "SX-200 ACD with real-time");
            this.CreatMediaServerTypeRow(4, 1, "SX-2000 UCD");
            this.CreatMediaServerTypeRow(5, 1, "SX2000withMiTAI");
            this.CreatMediaServerTypeRow(6, 0, "(Reserved)");
            this.CreatMediaServerTypeRow(7, 2, "6150 MCC E-mail");
            this.CreatMediaServerTypeRow(8, 0, "(Reserved)");
            this.CreatMediaServerTypeRow(10, 5, "Motive");
            this.CreatMediaServerTypeRow(11, 5, "WallBoard Service");
            this.CreatMediaServerTypeRow(12, 0, "(Reserved)");
            this.CreatMediaServerTypeRow(13, 0, "(Reserved)");
            this.CreatMediaServerTypeRow(14, 7, "6150 MCC WebChat");
            this.CreatMediaServerTypeRow(15, 1, "3300 ICP");
            this.CreatMediaServerTypeRow(16, 1, "3300 ICP with MiTAI");
            this.CreatMediaServerTypeRow(17, 4, "6150 MCC OPEN MEDIA");
            this.CreatMediaServerTypeRow(18, 9, "6120 CCS");
            this.CreatMediaServerTypeRow(19, 1, "Inter-Tel 5000");
            this.CreatMediaServerTypeRow(21, 1, "VWM");
            this.CreatMediaServerTypeRow(22, 1, "MCC SMS");
            this.CreatMediaServerTypeRow(23, 1, "SIP");
        }

        private void CreatMediaServerTypeRow(int pkey, int mediaServerFamily, string mediaServerTypeName)
        {
            var mediaServerRow = this.tblLookup_NodeType.NewtblLookup_NodeTypeRow();
            mediaServerRow.PKey = pkey;
            mediaServerRow.Name = mediaServerTypeName;
            mediaServerRow.FKNodeFamily = mediaServerFamily;
            this.tblLookup_NodeType.AddtblLookup_NodeTypeRow(mediaServerRow);
        }

        private tblEnterpriseConfig_NodeRow CreateMediaServerBaseRow(string name, Guid siteId)
        {
            var nodeTable = this.tblEnterpriseConfig_Node;
            var mediaServerRow = nodeTable.NewtblEnterpriseConfig_NodeRow();
            mediaServerRow.Pkey = Guid.NewGuid();
            mediaServerRow.NodeID = nodeTable.Rows.Count;
            mediaServerRow.Name = name;
            mediaServerRow.FKSite = siteId;
            nodeTable.AddtblEnterpriseConfig_NodeRow(mediaServerRow);
            return mediaServerRow;
        }

        /// <summary>
        /// Create an enterprise and add it to the table.
        /// </summary>
        /// <param name="name">The name of the enterprise</param>
        public tblEnterpriseConfig_EnterpriseRow CreateEnterprise(string name)
        {
            var enterpriseTable = this.tblEnterpriseConfig_Enterprise;
            var enterpriseRow = enterpriseTable.NewtblEnterpriseConfig_EnterpriseRow();
            enterpriseRow.Pkey = Guid.NewGuid();
            enterpriseRow.Name = name;
            enterpriseTable.AddtblEnterpriseConfig_EnterpriseRow(enterpriseRow);
            return enterpriseRow;
        }

        /// <summary>
        /// Create a site and add it to the table.
        /// </summary>
        /// <param name="name">The name of the site</param>
        public tblEnterpriseConfig_SiteRow CreateSite(string name)
        {
            var siteTable = this.tblEnterpriseConfig_Site;
            var siteRow = siteTable.NewtblEnterpriseConfig_SiteRow();
            siteRow.Pkey = Guid.NewGuid();
            siteRow.Name = name;
            siteRow.FKEnterprise = this.Enterprise.Pkey;
            siteTable.AddtblEnterpriseConfig_SiteRow(siteRow);
            return siteRow;
        }

        /// <summary>
        /// Create a cluster and add it to the table.
        /// </summary>
        /// <param name="name">The name of the cluster</param>
        public tblEnterprise_ClusterNameRow CreateCluster(string name)
        {
            tblEnterprise_ClusterNameDataTable clusterTable = this.tblEnterprise_ClusterName;
            tblEnterprise_ClusterNameRow clusterRow = clusterTable.NewtblEnterprise_ClusterNameRow();
            clusterRow.Pkey = Guid.NewGuid();
            clusterRow.Name = name;
            clusterTable.AddtblEnterprise_ClusterNameRow(clusterRow);
            return clusterRow;
        }

        /// <summary>
        /// Create a 3300 ICP media server
        /// </summary>
        /// <param name="name">The name of the media server</param>
        public tblEnterpriseConfig_NodeRow Create3300MediaServer(string name)
        {
            return Create3300MediaServer(name, this.tblEnterpriseConfig_Site.AsEnumerable().First().Pkey);
        }

        /// <summary>
        /// Create a 3300 ICP media server
        /// </summary>
        /// <param name="name">The name of the media server</param>
        /// <param name="siteId">The guid id of the site to add the media server to</param>
        public tblEnterpriseConfig_NodeRow Create3300MediaServer(string name, Guid siteId)
        {
            var mediaServerRow = this.CreateMediaServer(name, siteId, Lookup.NodeTypes.ThreeThreeHundredICPWithMiTAI);
            var mediaServer3300ConfigTable = this.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI;
            var mediaServer3300ConfigRow = mediaServer3300ConfigTable.NewtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow();
            mediaServer3300ConfigRow.Pkey = mediaServerRow.Pkey;
            mediaServer3300ConfigRow.tblEnterpriseConfig_NodeRow = mediaServerRow;
            mediaServer3300ConfigTable.AddtblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow(mediaServer3300ConfigRow);
            return mediaServerRow;
        }

        /// <summary>
        /// Create a SIP media server
        /// </summary>
        /// <param name="name">The name of the media server</param>
        public tblEnterpriseConfig_NodeRow CreateSipMediaServer(string name)
        {
            return CreateSipMediaServer(name, this.tblEnterpriseConfig_Site.AsEnumerable().First().Pkey);
        }

        /// <summary>
        /// Create a SIP media server
        /// </summary>
        /// <param name="name">The name of the media server</param>
        /// <param name="siteId">The guid id of the site to add the media server to</param>
        public tblEnterpriseConfig_NodeRow CreateSipMediaServer(string name, Guid siteId)
        {
            var mediaServerRow = this.CreateMediaServer(name, siteId, Lookup.NodeTypes.SIP);
            var mediaServerSIPConfigTable = this.tblEnterpriseConfig_Node_Attributes_SIP;
            var mediaServerSIPConfigRow = mediaServerSIPConfigTable.NewtblEnterpriseConfig_Node_Attributes_SIPRow();
            mediaServerSIPConfigRow.Pkey = mediaServerRow.Pkey;
            mediaServerSIPConfigRow.tblEnterpriseConfig_NodeRow = mediaServerRow;

            mediaServerSIPConfigTable.AddtblEnterpriseConfig_Node_Attributes_SIPRow(mediaServerSIPConfigRow);
            return mediaServerRow;
        }

        /// <summary>
        /// Create a media server
        /// </summary>
        /// <param name="name">The name of the media server</param>
        /// <param name="siteId">The guid id of the site to add the media server to</param>
        /// <param name="type">The type of the media server</param>
        public tblEnterpriseConfig_NodeRow CreateMediaServer(string name, Guid siteId, Lookup.NodeTypes type)
        {
            var mediaServerRow = this.CreateMediaServerBaseRow(name, siteId);
            mediaServerRow.FKNodeType = (int)type;
            return mediaServerRow;
        }

        /// <summary>
        /// Create an agent and add it to the table.
        /// </summary>
        /// <param name="mediaServerId">The media server the agent belongs to</param>
        /// <param name="reporting">The reporting number of the agent</param>
        /// <param name="name">The name of the agent in the form of "lastname, firstame" or just "lastname" to use it for first and last names</param>
        public tblConfig_AgentRow CreateAgent(string name, string reporting, Guid mediaServerId)
        {
            var agentTable = this.tblConfig_Agent;
            var agentRow = agentTable.NewtblConfig_AgentRow();
            agentRow.Pkey = Guid.NewGuid();
            var nameParts = name.Split(',');
            agentRow.LastName = nameParts.First().Trim();
            agentRow.FirstName = nameParts.Length > 1 ? nameParts.Skip(1).First().Trim() : agentRow.LastName;
            agentRow.Reporting = reporting;
            agentRow.FKNode = mediaServerId;
            agentTable.AddtblConfig_AgentRow(agentRow);
            return agentRow;
        }

        /// <summary>
        /// Create an extension and add it to the table.
        /// </summary>
        /// <param name="mediaServerId">The media server the extension belongs to</param>
        /// <param name="reporting">The reporting number of the extension</param>
        /// <param name="name">The name of the extension</param>
        public tblConfig_ExtensionRow CreateExtension(string name, string reporting, Guid mediaServerId)
        {
            var extensionTable = this.tblConfig_Extension;
            var extensionRow = extensionTable.NewtblConfig_ExtensionRow();
            extensionRow.Pkey = Guid.NewGuid();
            extensionRow.Name = name;
            extensionRow.Reporting = reporting;
            extensionRow.FKNode = mediaServerId;
            extensionTable.AddtblConfig_ExtensionRow(extensionRow);
            return extensionRow;
        }

        /// <summary>
        /// Create an agent group and add it to the table.
        /// </summary>
        /// <param name="name">The name of the agent group</param>
        /// <param name="reporting">The reporting number of the agent group</param>
        public tblConfig_AgentGroupRow CreateAgentGroup(string name, string reporting)
        {
            var agentGroupTable = this.tblConfig_AgentGroup;
            var agentGroupRow = agentGroupTable.NewtblConfig_AgentGroupRow();
            agentGroupRow.Pkey = Guid.NewGuid();
            agentGroupRow.Name = name;
            agentGroupRow.Reporting = reporting;
            agentGroupTable.AddtblConfig_AgentGroupRow(agentGroupRow);
            return agentGroupRow;
        }

        /// <summary>
        /// Create an queue and add it to the table.
        /// </summary>
        /// <param name="name">The name of the queue</param>
        /// <param name="dialable">The dialable number of the queue</param>
        /// <param name="reporting">The reporting number of the queue</param>
        public tblConfig_QueueRow CreateQueue(string name, string dialable, string reporting, Guid mediaServerId)
        {
            var queueTable = this.tblConfig_Queue;
            var queueRow = queueTable.NewtblConfig_QueueRow();
            queueRow.Pkey = Guid.NewGuid();
            queueRow.Name = name;
            queueRow.Reporting = reporting;
            queueRow.Dialable = dialable;
            queueRow.FKNode = mediaServerId;
            queueTable.AddtblConfig_QueueRow(queueRow);
            return queueRow;
        }

        /// <summary>
        /// Create a employee and add it to the table.
        /// </summary>
        /// <param name="reporting">The reporting number of the employee</param>
        /// <param name="name">The name of the employee in the form of "lastname, firstname" or just "lastname" to use it for first and last names</param>
        public tblConfig_EmployeeRow CreateEmployee(string name, string reporting)
        {
            var employeeTable = this.tblConfig_Employee;
            var employeeRow = employeeTable.NewtblConfig_EmployeeRow();
            employeeRow.Pkey = Guid.NewGuid();
            var nameParts = name.Split(',');
            employeeRow.LastName = nameParts.First().Trim();
            employeeRow.FirstName = nameParts.Length > 1 ? nameParts.Skip(1).First().Trim() : employeeRow.LastName;
            employeeRow.Reporting = reporting;
            employeeTable.AddtblConfig_EmployeeRow(employeeRow);
            return employeeRow;
        }

        public System.Guid GetSyncStamp()
        {
            System.Guid syncStamp = System.Guid.Empty;

            if (tblEnterpriseConfig_Enterprise.Rows.Count > 0)
            {
                syncStamp = (System.Guid)(tblEnterpriseConfig_Enterprise.Rows[0][tblEnterpriseConfig_Enterprise.SyncStampColumn]);
            }


            return syncStamp;
        }

        public void SaveGlobalApplicationSettings()
        {
            Logger.Log(Level.Info, "Saving Custom Application Settings From DSYourSite");
            string filePath = "";
            try
            {

                {
                    ApplicationSettingsCollection globalSettings = null;
                    filePath = GlobalApplicationSettingsWatcher.Instance.GlobalApplicationSettingsFile;
                    if (File.Exists(filePath))//Load current file from disk if any exists
                    {
                        try
                        {
                            //Try to load file
                            globalSettings = ApplicationSettingsCollection.LoadFromXml(filePath);
                        }
                        catch (Exception)
                        {
                            Logger.Log(this, Level.Warn, "Failure to load current settings file from disk. Creating new file.");
                        }

                    }

                    //Are there any changes made to the list from sql? Is is different than the one loaded from file?
                    if (globalSettings == null)
                    {
                        globalSettings = new ApplicationSettingsCollection();
                    }
                    if ((ApplicationConfigurationSettings.Count > 0) || ApplicationConfigurationSettings.Count != globalSettings.Count)
                    {
                        //Update the items in the file from the 1 in sql.
                        var globalSettingsFromSql = ApplicationConfigurationSettings.AsEnumerable().Where(row => DataSetUtil.IsAccessible(row)).Select(x => new ApplicationSetting() { Application = x.Application, SectionGroup = x.SectionGroup, Name = x.Name, Value = x.Value }).ToList();
                        var myClassComparer = AnonymousComparer.Create<ApplicationSetting>((x, y) => (x.Name == y.Name), (x) => x.Name.GetHashCode());

                        foreach (var setting in globalSettingsFromSql)
                        {
                            var settingFound = globalSettings.FirstOrDefault(x => x.Name.Equals(setting.Name));
                            if (settingFound == null)//There's no carry-over setting in file so add it
                                globalSettings.Add(setting);
                            else //update any existing setting from file
                            {
                                settingFound.Application = setting.Application;
                                settingFound.SectionGroup = setting.SectionGroup;
                                settingFound.Name = setting.Name;
                                settingFound.Value = setting.Value;
                            }
                        }

                        var distinctIntersection =
                            globalSettings.Where(x => x.SectionGroup.Equals("Global")).ToList().Select(x => { if (globalSettingsFromSql.Contains(x, myClassComparer)) return x; else return null; }).Where(x => x != null);
                        foreach (var setting in distinctIntersection)
                        {
                            globalSettings.Remove(setting);
                        }
                        globalSettings.WriteToXml(filePath);//This writes all of them to file.
                        Logger.Log(this, Level.Info, "Saved Custom Application Settings");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Failed to save global application settings to file {0}. Applications may not receive notifications of custom configuration overrides. The error was {1}", filePath, ex);
            }
        }
    }
}
#pragma warning restore 1591
