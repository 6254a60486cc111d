/*
 * Upgrades a restored configuration backup to the 8.0 data layout. It edits the transformed
 * DataSet in place and reads the raw DataSet for values that the transformed tables no longer
 * carry. Transform reads the enterprise row's Version and, for a source older than 8.0, first runs
 * six one-time migrations: ACD-enabled extensions, the storage path, password hashing, site VWM
 * licensing, site assignment and queue-control schedules. It then always runs the remaining steps
 * in a fixed order: licensing, system variables, workflow and routing-rule XML conversion, node
 * options, default workflows and duplicate-name cleanup. Most steps check that a table or column
 * exists first, and many wrap per-row work in try/catch, so one bad row is logged and the rest
 * still convert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;
using jaltaRen.Xml.Utilities.Workflow;
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using jaltaRen.Xml.Utilities.Workflow.Interfaces;
using Elderix.Routing.Workflow.Common.Telephony;
using Elderix.Routing.Workflow.Common.Variable;


namespace BackupRestorer.Transformations
{
  class Version8_0Transformer : TransformerBase
  {
    /// <summary>
    /// Column read and written on the employee attributes table; a row whose value here is DBNull
    /// has no real-time site yet.
    /// </summary>
    private const string mRealTimeSiteColumn = "FKRealTimeSite";
    /// <summary>
    /// Primary-key column name used for lookups on the employee, site, extension, node,
    /// routing-rule and callflow rows.
    /// </summary>
    private const string Pkey = "Pkey";
    private const string FKExtension = "FKExtension";
    private const string FKExtensionType = "FKExtensionType";
    private const string FKEmployee = "FKEmployee";
    private const string FkNode = "FkNode";
    private const string AgentTable = "tblConfig_Agent";
    private const string AgentTable_IsActive = "isActive";
    private const string AgentTable_IsRealTime = "IsRealTime";
    private const string EnterpriseTable = "tblEnterpriseConfig_Enterprise";
    private const string EnterpriseTable_Version = "Version";
    private const string EmployeeTable = "tblConfig_Employee";
    private const string EmployeeTable_Reporting = "Reporting";
    private const string EmployeeTable_FirstName = "FirstName";
    private const string EmployeeTable_LastName = "LastName";
    private const string EmployeeTable_MCCLicense = "HasLicenseForMCC";
    private const string EmployeeTable_VoiceLicense = "HasLicenseForVoice";
    private const string EmployeeTable_ScreenPop = "HasLicenseForScreenPop";
    private const string EmployeeTable_IntegratedClient = "HasBusinessEditionIntegratedClientLicense";
    private const string EmployeeTable_BeScreenPop = "HasBusinessEditionLicenseForScreenPop";
    private const string EmployeeAttributesTable = "tblConfig_Attributes_User_Employee";
    private const string EmployeeAttributesTable_LoginUserName = "LoginUserName";
    private const string EmployeeAttributesTable_Password = "Password";
    private const string ExtensionTable = "tblConfig_Extension";
    private const string ExtensionTable_AcdEnabled = "AcdEnabled";
    private const string MediaServerTable = "tblEnterpriseConfig_Node";
    private const string QueueMembersTable = "tblConfig_QueueAgentGroupMembers";
    private const string SiteTable = "tblEnterpriseConfig_Site";
    private const string SiteTable_VWMLicense = "VWMLicense";
    private const string SiteTable_Name = "Name";
    private const string MultimediaStoragePathColumnName = "MultimediaStoragePath";
    private const string VwmRoutingRulesTable = "tblConfig_VWM_Rules_RoutingRules";
    private const string VwmRoutingRulesTable_Value = "Value";
    private const string VwmVariablesTable = "tblConfig_VWM_Variables";
    private const string VwmVariablesTable_Name = "Name";
    private const string VwmVariablesTable_IsVisible = "IsVisible";
    private const string mFlexibleReportsTable = "tblFlexibleReports";

    /// <summary>
    /// Falls back to a freshly constructed LicenseInformation when TransformUtil has none, so the
    /// flag reads in UpdateSiteVwmLicensing never dereference null; the fallback's flag values are
    /// whatever that type defaults to.
    /// </summary>
    private static LicenseInformation LicenseInformation
    {
      get { return TransformUtil.LicenseInformation ?? new LicenseInformation(); }
    }

    /// <summary>
    /// The upgrade entry point; only the enterprise table's first row is consulted, and with no row
    /// at all the gated block is skipped while the remaining steps still run.
    /// </summary>
    protected override void Transform(DataSet aRawData, DataSet transformedData)
    {
      DataRow enterpriseTableRow = transformedData.Tables[EnterpriseTable].Rows.Cast<DataRow>().FirstOrDefault();

      if ((enterpriseTableRow != null) && (enterpriseTableRow[EnterpriseTable_Version].ToString().ParseVersion() < new Version(8, 0)))
      {
        UpdateNonRingGroupPhonesToAcdEnabled(transformedData);
        MigrateStoragePathFromEnterpriseToSites(aRawData);
        HashEmployeePasswords(transformedData);
        UpdateSiteVwmLicensing(transformedData);
        AssignSiteToUsernamedEmployees(transformedData);
        MigrateQueueControlToBusinessSchedule(transformedData);
      }

      // The steps below run for every source version, so each must tolerate data that is already
      // in 8.0 shape, for example by only filling empty workflow references.
      UpdateEmployeeLicensing(aRawData, transformedData);
      // The visibility step that follows searches by name for two variables that this call asks
      // TransformUtil to create.
      CreateSystemCallVariables(transformedData);
      ChangeSystemVariableVisibility(transformedData);
      Convert7010Workflows(aRawData, transformedData);
      Convert7010RoutingRules(aRawData, transformedData);
      MoveDataSummaryOptionsToNode(aRawData, transformedData);
      MultimediaMediaServerWorkflowReferences(transformedData);
      MediaServerAgentGreetingWorkflow(transformedData);
      QueueDefaultAgentGreetingWorkflow(aRawData, transformedData);
      QueueDefaultWorkflows(aRawData, transformedData);
      RemoveEmptyLoginUsers(transformedData);
      // Runs after the variable creation above, so it also sees every variable row present by
      // then.
      ResolveDuplicateVariableNames(transformedData);
      RenameDuplicatedFlexibleReports(transformedData);
    }

    /// <summary>
    /// Copies an enabled queue-control schedule into the queue's real-time and reporting
    /// business-hour profile, or clears queue control when its schedule is absent or disabled.
    /// </summary>
    private void MigrateQueueControlToBusinessSchedule(DataSet aTransformedData)
    {
      Logger.Log(this, Level.Info, "Migrating Queue Controls To Business Schedules");
      if (aTransformedData.Tables.Contains("tblConfig_Queue"))
      {
        foreach (DataRow row in aTransformedData.Tables["tblConfig_Queue"].Rows)
        {
          // Check if ACD queue first
          string nodePkey = row["FKNode"].ToString();
          // Rows.Find needs the node table to have a primary key; the queue's FKNode is looked up
          // as text.
          DataRow nodeRow = aTransformedData.Tables[MediaServerTable].Rows.Find(nodePkey);
          string nodeTypeString = nodeRow["FKNodeType"].ToString();
          // A non-numeric or undefined FKNodeType leaves nodeType at NodeTypes.None.
          int reportIntVal = -1;
          NodeTypes nodeType = NodeTypes.None;
          if ((int.TryParse(nodeTypeString, out reportIntVal))
            && (Enum.IsDefined(typeof(NodeTypes), reportIntVal)))
          {
            nodeType = (NodeTypes)reportIntVal;
          }

          // Stays null when QueueType is not a defined value, so the check below treats the queue
          // as not Global.
          QueueType? queueType = null;
          reportIntVal = -1;
          if ((int.TryParse(row["QueueType"].ToString(), out reportIntVal))
            && Enum.IsDefined(typeof(QueueType), reportIntVal))
          {
            queueType = (QueueType)reportIntVal;
          }

          // if ACD queue
          if ((nodeType.ToFamily() == NodeFamilies.ACD) && queueType.HasValue && ((QueueType)queueType == QueueType.Global))
          {
            // migrate business hours / queue controls
            try
            {
              object businessHourPkey = row["FKQueueControlSchedule"]; // This is being migrated as Business Hour
              object businessHourEnable = row["EnableQueueControl"];
              // Queues with an empty schedule key or an empty enable flag are left untouched.
              if (!string.IsNullOrEmpty(businessHourPkey.ToString()) && !string.IsNullOrEmpty(businessHourEnable.ToString()))
              {
                // Both conditions must hold; an existing schedule with EnableQueueControl false
                // still falls into the else branch and loses its schedule reference.
                if ((aTransformedData.Tables["tblConfig_Schedule"].Rows.Find(businessHourPkey) != null) && Convert.ToBoolean(businessHourEnable))
                {
                  row["FKBusinessHourProfileForRealTimeAndReporting"] = businessHourPkey;
                  Logger.Log(Level.Info, "Updating Queue {0} Business Hours ({1}) to line up with the Interactive Queue Control Schedule ({2})", row["Name"], row["FKBusinessHourProfileForRealTimeAndReporting"], row["FKQueueControlSchedule"]);
                }
                else
                {
                  row["FKQueueControlSchedule"] = DBNull.Value;
                  row["EnableQueueControl"] = false;
                  Logger.Log(Level.Info, "Updating Queue {0} Disabling Queue Control as the Interactive Queue Control Schedule ({1}) was not found", row["Name"], businessHourPkey);
                }
              }
            }
            catch (Exception ex)
            { Logger.Log(this, ex); }
          }
        }
      }
    }

    /// <summary>
    /// Variable names need only be unique within one site, so rows are grouped by FKSite first and
    /// then by name.
    /// </summary>
    private static void ResolveDuplicateVariableNames(DataSet transformedData)
    {
      if (transformedData.Tables.Contains(VwmVariablesTable))
      {
        const string nameColumn = VwmVariablesTable_Name;

        transformedData.Tables[VwmVariablesTable].AsEnumerable()
                       .GroupBy(row => row["FKSite"])
                       .ForEach(siteGroupedVariables =>
                       {
                         // The cast to string means a DBNull name would throw here.
                         ResolvedDuplicateVariables(siteGroupedVariables.GroupBy(row => (string)row[nameColumn]));
                       });
      }
    }

    /// <summary>
    /// Gives every employee who has a login name but no real-time site the first site row's Pkey;
    /// skipped when there is no site at all.
    /// </summary>
    private static void AssignSiteToUsernamedEmployees(DataSet transformedData)
    {
      if (transformedData.Tables.Contains(EmployeeAttributesTable) &&
          transformedData.Tables[EmployeeAttributesTable].Columns.Contains(EmployeeAttributesTable_LoginUserName) &&
          transformedData.Tables.Contains(SiteTable) &&
          transformedData.Tables[SiteTable].AsEnumerable().Any())
      {
        // A deferred query that is re-evaluated on each use below; setting the site column does
        // not change which rows the ForEach visits, because it walks the table rows, not the
        // filter's results.
        var unLoggedAgents = transformedData.Tables[EmployeeAttributesTable].AsEnumerable()
                                            .Where(row => !((row[EmployeeAttributesTable_LoginUserName] is DBNull))
                                                          && row[mRealTimeSiteColumn] is DBNull);

        // The Any check guarantees Aggregate below sees at least one name; Aggregate throws on an
        // empty sequence.
        if (unLoggedAgents.Any())
        {
          // Only the first site in table order is used, so with several sites all such employees
          // land on the same one.
          Guid sitePkey = (Guid)transformedData.Tables[SiteTable].AsEnumerable().First()[Pkey];

          Logger.Log(typeof(Version8_0Transformer), Level.Debug,
                     "Site:{0} assigned to employees: {1}", sitePkey, unLoggedAgents.Select(emp => (string)emp[EmployeeAttributesTable_LoginUserName])
                                                                                    .Aggregate((emp1, emp2) => string.Format("{0},{1}", emp1, emp2)));

          unLoggedAgents
             .ForEach(row => { row[mRealTimeSiteColumn] = sitePkey; });
        }
      }
    }

    /// <summary>
    /// Within one group of same-named variables, the first row keeps its name and each later row
    /// gets the counter inserted before every "&gt;&gt;". The counter is shared across all name
    /// groups of the site, so numbers keep rising from group to group.
    /// </summary>
    private static void ResolvedDuplicateVariables(IEnumerable<IGrouping<string, DataRow>> nameGroupedVariables)
    {
      var counter = 1;

      nameGroupedVariables.ForEach((variableNameGroup) =>
      {
        variableNameGroup.Skip(1).ForEach(variable =>
        {
          // Example: three rows named "<<X>>" followed by two named "<<Y>>" become "<<X>>",
          // "<<X1>>", "<<X2>>", "<<Y>>", "<<Y3>>".
          variable[VwmVariablesTable_Name] = ((string)variable[VwmVariablesTable_Name]).Replace(
            ">>",
            string.Format("{0}>>", counter.ToString()));
          counter++;
        });
      });
    }

    /// <summary>
    /// Sets the screen-pop, voice and MCC license flags on each employee, each worked out from the
    /// agents that reference that employee.
    /// </summary>
    private void UpdateEmployeeLicensing(DataSet rawData, DataSet transformedData)
    {
      Logger.Log(this, Level.Info, "UpdateEmployeeLicensing");

      UpdateScreenPopLicense(rawData, transformedData);
      UpdateEmployeeVoiceLicense(transformedData);
      UpdateEmployeeMccLicense(transformedData);
    }

    /// <summary>
    /// The voice license is set to true exactly when HasVoiceAgents finds an active real-time agent
    /// on one of its node types; any previous value is overwritten.
    /// </summary>
    private void UpdateEmployeeVoiceLicense(DataSet transformedData)
    {
      Logger.Log(this, Level.Info, "UpdateEmployeeVoiceLicense");

      transformedData.ForEachRowInTable(EmployeeTable, employeeRow =>
      {
        bool hasVoiceAgents = HasVoiceAgents(transformedData, (Guid)employeeRow[Pkey]);

        string before = string.Format("Employee Reporting: [{0}], Name: [{1},{2}] ",
                                      employeeRow[EmployeeTable_Reporting].ToString(),
                                      employeeRow[EmployeeTable_FirstName].ToString(),
                                      employeeRow[EmployeeTable_LastName].ToString());

        string after = string.Format("Voice License: [{0}]", hasVoiceAgents);

        Logger.Log(Level.Info, "{0} MIGRATES TO {1}", before, after);

        employeeRow[EmployeeTable_VoiceLicense] = hasVoiceAgents;

      });
    }

    /// <summary>
    /// Same pattern as the voice license, using the node types listed in HasMultiMediaAgents.
    /// </summary>
    private void UpdateEmployeeMccLicense(DataSet transformedData)
    {
      Logger.Log(this, Level.Info, "UpdateEmployeeMccLicense");

      transformedData.ForEachRowInTable(EmployeeTable, employeeRow =>
      {
        bool hasMultiMediaAgents = HasMultiMediaAgents(transformedData,
                                                       (Guid)employeeRow[Pkey]);

        string before = string.Format("Employee Reporting: [{0}], Name: [{1},{2}] ",
                                       employeeRow[EmployeeTable_Reporting].ToString(),
                                       employeeRow[EmployeeTable_FirstName].ToString(),
                                       employeeRow[EmployeeTable_LastName].ToString());

        string after = string.Format("Multimedia Contact Center License: [{0}]",
                                     hasMultiMediaAgents);

        Logger.Log(Level.Info, "{0} MIGRATES TO {1}", before, after);

        employeeRow[EmployeeTable_MCCLicense] = hasMultiMediaAgents;

      });
    }

    /// <summary>
    /// Works only when the raw employee table carries at least one of the two business-edition
    /// license columns.
    /// </summary>
    private void UpdateScreenPopLicense(DataSet rawData, DataSet transformedData)
    {
      Logger.Log(this, Level.Info, "UpdateScreenPopLicense");

      if (rawData.Tables[EmployeeTable].Columns.Contains(EmployeeTable_BeScreenPop) || rawData.Tables[EmployeeTable].Columns.Contains(EmployeeTable_IntegratedClient))
      {
        transformedData.ForEachRowInTable(EmployeeTable, newEmployeeRow =>
        {
          // The matching raw row is found by the same Pkey; the code assumes every transformed
          // employee also exists in the raw data.
          DataRow oldEmployeeRow = rawData.Tables[EmployeeTable].FindByPkey((Guid)newEmployeeRow[Pkey]);

          bool hadBeScreenPopLicense = false;
          if (rawData.Tables[EmployeeTable].Columns.Contains(EmployeeTable_BeScreenPop))
          {
            // A DBNull or unparsable value gives an empty or invalid string, so TryParse leaves
            // the flag false.
            bool.TryParse(oldEmployeeRow[EmployeeTable_BeScreenPop].ToString(), out hadBeScreenPopLicense);
          }

          bool hadBeIntegratedClientLicense = false;
          if (rawData.Tables[EmployeeTable].Columns.Contains(EmployeeTable_IntegratedClient))
          {
            bool.TryParse(oldEmployeeRow[EmployeeTable_IntegratedClient].ToString(), out hadBeIntegratedClientLicense);
          }

          // Holds the HasVoiceAgents result; the new license is granted only when this is false.
          bool missingVoiceLicense = HasVoiceAgents(transformedData,
                                                    (Guid)newEmployeeRow[Pkey]);


          // Example: a business-edition screen-pop license of true and no active real-time agent
          // on those node types gives true; the same employee with such an agent gives false.
          bool hasBusinessReporterClientLicense = (hadBeScreenPopLicense || hadBeIntegratedClientLicense) &&
                                                  !missingVoiceLicense;

          string before = string.Format("Employee Reporting: [{0}], Name: [{1},{2}], BE Screenpop: [{3}], BE Integrated Client: [{4}]",
                                        oldEmployeeRow[EmployeeTable_Reporting].ToString(),
                                        oldEmployeeRow[EmployeeTable_FirstName].ToString(),
                                        oldEmployeeRow[EmployeeTable_LastName].ToString(),
                                        hadBeScreenPopLicense,
                                        hadBeIntegratedClientLicense);

          string after = string.Format("Business Reporter Client: [{0}]",
                                       hasBusinessReporterClientLicense);

          Logger.Log(Level.Info, "{0} MIGRATES TO {1}", before, after);

          newEmployeeRow[EmployeeTable_ScreenPop] = hasBusinessReporterClientLicense;
        });
      }
    }

    /// <summary>
    /// Every site receives the same license, derived from installation-wide license flags rather
    /// than from per-site data.
    /// </summary>
    private void UpdateSiteVwmLicensing(DataSet transformedData)
    {
      Logger.Log(this, Level.Info, "UpdateSiteVwmLicensing");
      DataTable siteTable = transformedData.Tables[SiteTable];

      if (siteTable != null && siteTable.Columns.Contains(SiteTable_VWMLicense))
      {
        transformedData.ForEachRowInTable(SiteTable, siteRow =>
        {
          EnterpriseVWMLicense siteVwmLincense = EnterpriseVWMLicense.None;

          // Premium wins when both IVR flags are set; with neither, the site gets None.
          if (LicenseInformation.HasPremiumIvrLicense)
          {
            siteVwmLincense = EnterpriseVWMLicense.Premium;
          }
          else if (LicenseInformation.HasStandardIvrLicense)
          {
            siteVwmLincense = EnterpriseVWMLicense.Standard;
          }

          string before = string.Format("Site : [{0}]",
                                        siteRow[SiteTable_Name].ToString());

          string after = string.Format("VWM License Type : [{0}]",
                                       siteVwmLincense.ToString());

          Logger.Log(Level.Info, "{0} MIGRATES TO {1}", before, after);

          // Stored as the enum's integer value, matching how the column holds it.
          siteRow[SiteTable_VWMLicense] = (int)siteVwmLincense;
        });
      }
    }

    /// <summary>
    /// Writes into the shared settings object rather than the DataSet, and only while that setting
    /// is still empty, so a path configured already is never overwritten.
    /// </summary>
    private static void MigrateStoragePathFromEnterpriseToSites(DataSet rawData)
    {
      DataRow enterpriseTableRow = rawData.Tables[EnterpriseTable].Rows.Cast<DataRow>().FirstOrDefault();
      if (enterpriseTableRow != null && rawData.Tables[EnterpriseTable].Columns.Contains(MultimediaStoragePathColumnName) &&
          string.IsNullOrEmpty(SettingsCommonWrapper.MultimediaStoragePath))
      {
        // Assign only when SettingsCommon setting is empty
        SettingsCommonWrapper.MultimediaStoragePath = enterpriseTableRow.IsNull(MultimediaStoragePathColumnName)
                                                        ? string.Empty
                                                        : (string)enterpriseTableRow[MultimediaStoragePathColumnName];
      }
    }

    /// <summary>
    /// Deletes employee attribute rows whose login name is null or empty.
    /// </summary>
    private void RemoveEmptyLoginUsers(DataSet transformedData)
    {
      Logger.Log(this, Level.Info, "RemoveEmptyLoginUsers");
      if (transformedData.Tables.Contains(EmployeeAttributesTable))
      {
        // ToList takes a snapshot first, because Delete on a newly added row removes it from the
        // collection being enumerated.
        transformedData.Tables[EmployeeAttributesTable].AsEnumerable()
                       .Where(r => r.Field<string>(EmployeeAttributesTable_LoginUserName).IsNullOrEmpty())
                       .ToList()
                       .ForEach(row => row.Delete());
      }
    }

    /// <summary>
    /// Copies summary options from any of the nine per-node-type attribute tables in the raw data
    /// onto the matching row in the node table.
    /// </summary>
    private void MoveDataSummaryOptionsToNode(DataSet aRawData, DataSet transformedData)
    {
      Logger.Log(this, Level.Info, "MoveDataSummaryOptionsToNode");
      // Move configuration from EnterpriseConfig.Node_Attributes_xxx to EnterpriseConfig.Node
      List<string> dataSummaryOptionTableNames = new List<string>();
      dataSummaryOptionTableNames.Add("tblEnterpriseConfig_Node_Attributes_3300ICPMiTAI");
      dataSummaryOptionTableNames.Add("tblEnterpriseConfig_Node_Attributes_Exchange");
      dataSummaryOptionTableNames.Add("tblEnterpriseConfig_Node_Attributes_Callator5000");
      dataSummaryOptionTableNames.Add("tblEnterpriseConfig_Node_Attributes_iQueue");
      dataSummaryOptionTableNames.Add("tblEnterpriseConfig_Node_Attributes_SX200");
      dataSummaryOptionTableNames.Add("tblEnterpriseConfig_Node_Attributes_SX2000ACD");
      dataSummaryOptionTableNames.Add("tblEnterpriseConfig_Node_Attributes_SX2000MiTAI");
      dataSummaryOptionTableNames.Add("tblEnterpriseConfig_Node_Attributes_SX2000UCD");
      dataSummaryOptionTableNames.Add("tblEnterpriseConfig_Node_Attributes_SX200RT");

      // Contains the DB column names we are interested in.
      // Key contains old column name; Value contains new column name
      Dictionary<string, string> dataSummaryOptionColumnNames = new Dictionary<string, string>
      {
        {"IsSMDRTraceEnabled", "IsTraceReportingEnabled"},
        {"DoCreditNonAnsOutboundCalls", "DoCreditNonAnsOutboundCalls"},
        {"MkbDndStartOnlyAfterCallIsOver", "MkbDndStartOnlyAfterCallIsOver"},
        {"Is24HourEnabled", "Is24HourEnabled"}
      };

      foreach (string tableName in dataSummaryOptionTableNames)
      {
        foreach (KeyValuePair<string, string> keyValuePair in dataSummaryOptionColumnNames)
        {
          string oldColumnName = keyValuePair.Key;
          string newColumnName = keyValuePair.Value;

          // Tables or columns absent from the raw data are skipped, so older backups that lack an
          // option contribute nothing for it.
          if (aRawData.Tables.Contains(tableName) && aRawData.Tables[tableName].Columns.Contains(oldColumnName))
          {
            foreach (DataRow source in aRawData.Tables[tableName].Rows)
            {
              // The fk_node column may hold lower-case guids, so it is parsed as a Guid before the lookup.
              Guid source_fk_node = new Guid(source[FkNode].ToString());
              // Values are carried as text, DBNull becoming an empty string; the destination
              // column's type decides how the assignment is stored.
              string source_value = source[oldColumnName].ToString();

              if (transformedData.Tables[MediaServerTable].Columns.Contains(newColumnName) )
              {
                // Assumes every raw attribute row's node exists in the transformed node table.
                DataRow destination = transformedData.Tables[MediaServerTable].FindByPkey(source_fk_node);
                destination[newColumnName] = source_value;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Marks extensions of type Direct or Agent as ACD-enabled when they are not members of any
    /// queue agent group.
    /// </summary>
    private static void UpdateNonRingGroupPhonesToAcdEnabled(DataSet transformedData)
    {
      var availableExtensionTypes = new[] { (int)ExtensionTypes.Direct, (int)ExtensionTypes.Agent };

      IEnumerable<DataRow> availableExtensionsRows = transformedData.Tables[ExtensionTable]
                                                                    .SelectIn(FKExtensionType, availableExtensionTypes);

      foreach (var availableExtensionRow in availableExtensionsRows)
      {
        // Only mark as ACD Enabled if there are no Ring Groups
        if (!transformedData.Tables[QueueMembersTable].SelectByColumn(FKExtension, availableExtensionRow[Pkey]).Any())
        {
          availableExtensionRow[ExtensionTable_AcdEnabled] = true;
        }
      }
    }

    /// <summary>
    /// Replaces each stored password with Employee.CreateHash keyed by the employee's Guid; running
    /// it on values already hashed would hash them again, which is why Transform calls it only for
    /// pre-8.0 data.
    /// </summary>
    private void HashEmployeePasswords(DataSet transformedData)
    {
      // Select() returns an array copy, so writing to rows while looping is independent of the
      // table's enumerator.
      foreach (DataRow employeeAttributesRow in transformedData.Tables[EmployeeAttributesTable].Select())
      {
        try
        {
          // A row whose FKEmployee is not a Guid throws here; the catch logs it and leaves that
          // row's password as it was.
          Guid employeePkey = new Guid(employeeAttributesRow[FKEmployee].ToString());
          string password = employeeAttributesRow[EmployeeAttributesTable_Password].ToString();

          employeeAttributesRow[EmployeeAttributesTable_Password] = Employee.CreateHash(employeePkey, password);
        }
        catch (Exception ex)
        { Logger.Log(this, ex); }
      }
    }

    /// <summary>
    /// Adds the built-in placeholder variables. Each call names the variable, its value type,
    /// category, description text, grouping label, date and time formats and two boolean options
    /// whose effect is defined in TransformUtil.CreateVariable.
    /// </summary>
    private static void CreateSystemCallVariables(DataSet aTransformedData)
    {
      TransformUtil.CreateVariable(aTransformedData, @"<<PlatformType>>", VariableType.String,
                                 CategoryType.Unknown, "PlatformTypeDescription", "System",
                                 true, DateFormatType.None, TimeFormatType.None, true);

      TransformUtil.CreateVariable(aTransformedData, @"<<LastRecoginitionConfidence>>", VariableType.Decimal,
                                 CategoryType.Call, "LastRecoginitionConfidence", "Voice",
                                 true, DateFormatType.None, TimeFormatType.None, true);

      TransformUtil.CreateVariable(aTransformedData, @"<<LastQueryRowCountResult>>", VariableType.Decimal,
                                 CategoryType.Unknown, "LastQueryRowCountResult", "System",
                                 true, DateFormatType.None, TimeFormatType.None, true);

      TransformUtil.CreateVariable(aTransformedData, @"<<SiteId>>", VariableType.String,
                                 CategoryType.Unknown, "SiteId", "System",
                                 true, DateFormatType.None, TimeFormatType.None, true);

      TransformUtil.CreateVariable(aTransformedData, @"<<SalesforceId>>", VariableType.String,
                                 CategoryType.Unknown, "SalesforceId", "System",
                                 false, DateFormatType.None, TimeFormatType.None, true);

      TransformUtil.CreateVariable(aTransformedData, @"<<SalesforceUrl>>", VariableType.String,
                                 CategoryType.Unknown, "SalesforceUrl", "System",
                                 false, DateFormatType.None, TimeFormatType.None, true);

      TransformUtil.CreateVariable(aTransformedData, @"<<EmployeeId>>", VariableType.String,
                                 CategoryType.Unknown, "EmployeeId", "System",
                                 true, DateFormatType.None, TimeFormatType.None, true);

      TransformUtil.CreateVariable(aTransformedData, @"<<OtherPartyCallId>>", VariableType.String,
                                  CategoryType.Call, "OtherPartyCallIdDescription", "Voice",
                                  false, DateFormatType.None, TimeFormatType.None, true);

      TransformUtil.CreateVariable(aTransformedData, @"<<ThirdPartyCallId>>", VariableType.String,
                                CategoryType.Call, "ThirdPartyCallIdDescription", "Voice",
                                false, DateFormatType.None, TimeFormatType.None, true);

      TransformUtil.CreateVariable(aTransformedData, @"<<AgentGreetingRecording>>", VariableType.String,
                                CategoryType.Call, "AgentGreetingRecordingDescription", "Voice",
                                false, DateFormatType.None, TimeFormatType.None, true);

      TransformUtil.CreateVariable(aTransformedData, @"<<OutboundCallType>>", VariableType.String,
                                CategoryType.Call, "OutboundCallType", "Voice",
                                false, DateFormatType.None, TimeFormatType.None, true);

      TransformUtil.CreateVariable(aTransformedData, @"<<DestinationQueues>>", VariableType.String,
                                 CategoryType.Unknown, "TransferQueueAddressesDescription", "Email",
                                 true, DateFormatType.Date, TimeFormatType.Time, true);

      TransformUtil.CreateVariable(aTransformedData, @"<<RequestChatTranscript>>", VariableType.Boolean,
                                 CategoryType.Unknown, "RequestChatTranscriptDescription", "Chat",
                                 true, DateFormatType.Date, TimeFormatType.Time, true);

      TransformUtil.CreateVariable(aTransformedData, @"<<PresenceState>>", VariableType.String,
                                 CategoryType.Unknown, "PresenceStateDescription", "System",
                                 true, DateFormatType.None, TimeFormatType.None, true);

      TransformUtil.CreateVariable(aTransformedData, @"<<PresenceReason>>", VariableType.String,
                                 CategoryType.Unknown, "PresenceReasonDescription", "System",
                                 true, DateFormatType.None, TimeFormatType.None, true);

      TransformUtil.CreateVariable(aTransformedData, @"<<ActiveWorkflowId>>", VariableType.String,
                                                                             CategoryType.Unknown, "Active Workflow ID", "System",
                                                                             true, DateFormatType.None, TimeFormatType.None, false);

      TransformUtil.CreateVariable(aTransformedData, @"<<CallbackWasSubmitted>>", VariableType.String,
                                 CategoryType.Call, "CallbackWasSubmitted", "<<CallbackWasSubmitted>>",
                                 true, DateFormatType.None, TimeFormatType.None, false);

      TransformUtil.CreateVariable(aTransformedData, @"<<IsAbandoned>>", VariableType.Boolean,
                                 CategoryType.AttributesStatus, "IsAbandonedDescription", "Chat",
                                 true, DateFormatType.Date, TimeFormatType.Time, true);

      TransformUtil.CreateVariable(aTransformedData, @"<<ReplySubject>>", VariableType.String,
                                 CategoryType.TransactionDetails, "ReplySubjectDescription", "Email",
                                 false, DateFormatType.None, TimeFormatType.None, true);
    }

    /// <summary>
    /// Hides two system variables by setting IsVisible to false on the first row whose name matches
    /// exactly; a missing variable only logs a warning.
    /// </summary>
    private void ChangeSystemVariableVisibility(DataSet aTransformedData)
    {
      Logger.Log(this, Level.Info, "Changing system variable visibility");

      // One try covers the whole loop, so an exception on the first variable also stops processing
      // of the second and is only logged as a warning.
      try
      {
        if (!aTransformedData.Tables.Contains(VwmVariablesTable))
        {
          return;
        }

        DataTable variablesTable = aTransformedData.Tables[VwmVariablesTable];

        List<string> varsToChange = new List<string> { "<<OutboundCallType>>", "<<OtherPartyCallId>>" };
        varsToChange.ForEach(var =>
                             {
                               DataRow r = variablesTable.Rows.Cast<DataRow>().FirstOrDefault(row => row[VwmVariablesTable_Name].ToString() == var);
                               if (r != null)
                               {
                                 r[VwmVariablesTable_IsVisible] = false;
                                 Logger.Log(this, Level.Info, "Setting {0} IsVisible to false", r.Field<string>(VwmVariablesTable_Name));
                               }
                               else
                               {
                                 Logger.Log(this, Level.Warn, "Could not find variable {0} ", var);
                               }
                             }
                        );
      }
      catch (Exception ex)
      {
        Logger.Log(this, Level.Warn, "An error occurred while attempting to set the visiblity of system variables: {0}", ex);
      }
    }

    /// <summary>
    /// Delegates conversion of the workflow tables to TransformerChain, which receives both data
    /// sets.
    /// </summary>
    private void Convert7010Workflows(DataSet aRawData, DataSet aTransformedData)
    {
      Logger.Log(this, Level.Info, "Converting Workflows from 7.1.0.0 to 8.0.0.0 ...");

      TransformerChain.ConvertWorkflows(aRawData, aTransformedData);
    }

    /// <summary>
    /// Brings every routing rule whose Value holds workflow XML up to the latest schema, leaving
    /// non-XML values unchanged.
    /// </summary>
    private void Convert7010RoutingRules(DataSet aRawData, DataSet aTransformedData)
    {
      Logger.Log(this, Level.Info, "Convert7010RoutingRules - tblConfig_VWM_Rules_RoutingRules");
      if (aTransformedData.Tables.Contains(VwmRoutingRulesTable))
      {
        foreach (DataRow row in aTransformedData.Tables[VwmRoutingRulesTable].Rows)
        {
          string workflowXml = row[VwmRoutingRulesTable_Value].ToString();
          // Parsed only for logging, but a Pkey that is not a Guid throws outside any try and
          // stops the loop.
          Guid workflowPKey = new Guid(row[Pkey].ToString());

          System.Xml.XmlDocument doc = null;
          try
          {
            // A load failure is treated as the value not being XML, so the catch swallows every
            // exception type here.
            doc = WorkflowXmlServices.LoadFromXML(workflowXml);
            Logger.Log(this, Level.Info, "RoutingRule ID[{0}] contains XML - perfoming conversion...", workflowPKey.ToString());
          }
          catch
          {
            Logger.Log(this, Level.Info, "RoutingRule ID[{0}] does not contain XML - skipping conversion", workflowPKey.ToString());
          }

          if (doc != null)
          {
            // The data service gives the converter access to both the raw and the transformed data
            // while it rewrites references.
            System.Xml.XmlDocument newDoc = WorkflowXmlServices.GetLatest(doc, new IXmlContextService[] { new BackupRestoreDataService(aRawData, aTransformedData) });
            row[VwmRoutingRulesTable_Value] = WorkflowXmlServices.GetXML(newDoc);
          }
        }
      }
    }

    /// <summary>
    /// Returns true when the employee owns an agent that is both active and real-time on a node
    /// whose type is one of the ten listed; IsActive and IsRealTime are cast directly, so they must
    /// not be DBNull.
    /// </summary>
    private static bool HasVoiceAgents(DataSet aTransformedData, Guid employeeId)
    {
      IEnumerable<DataRow> associatedAgents = GetAssociatedAgents(aTransformedData, employeeId);

      // A deferred query that re-runs SelectIn on every Contains call in the lambda below;
      // Contains matches the node Pkeys to the agents' FkNode by boxed-value equality.
      var lMultiMediaPkeys = from aRow in aTransformedData.Tables[MediaServerTable].SelectIn("FKNodeType", new int[] { (int)NodeTypes.Exchange5, (int)NodeTypes.Exchange2007,
                              (int)NodeTypes.Exchange2010, (int)NodeTypes.Exchange2013, (int)NodeTypes.ExchangeO365, (int)NodeTypes.ExchangeServiceAccount, (int)NodeTypes.ExchangeSMTPClient, (int)NodeTypes.ExchangeIMAPClient, (int)NodeTypes.ExchangePOPClient, (int)NodeTypes.SipADHoc})
                             select aRow[Pkey];

      // The first Any makes an installation with no such nodes return false without scanning
      // agents.
      if (lMultiMediaPkeys.Any() && associatedAgents.Any(aRow =>
        (lMultiMediaPkeys.Contains(aRow[FkNode]) && (bool)aRow[AgentTable_IsActive] && (bool)aRow[AgentTable_IsRealTime])))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Same test as HasVoiceAgents, but over the four node types listed below.
    /// </summary>
    private static bool HasMultiMediaAgents(DataSet aTransformedData, Guid employeeId)
    {
      IEnumerable<DataRow> associatedAgents = GetAssociatedAgents(aTransformedData, employeeId);

      // SIP Recording Connector was licensed under iQueue.
      var lMultiMediaPkeys = from aRow in aTransformedData.Tables[MediaServerTable].SelectIn("FKNodeType", new int[] { (int)NodeTypes.iQueue, (int)NodeTypes.M5000iP, (int)NodeTypes.MiVoice5000, (int)NodeTypes.Send })
                             select aRow[Pkey];

      if (lMultiMediaPkeys.Any() && associatedAgents.Any(aRow =>
        (lMultiMediaPkeys.Contains(aRow[FkNode]) && (bool)aRow[AgentTable_IsActive] && (bool)aRow[AgentTable_IsRealTime])))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Returns the agent rows whose FKEmployee equals the given id, or an empty sequence when the
    /// backup has no agent table, so both license checks then return false.
    /// </summary>
    private static IEnumerable<DataRow> GetAssociatedAgents(DataSet dataSet, Guid employeeId)
    {
      if (dataSet.Tables[AgentTable] != null)
      {
        var associatedAgents = dataSet.Tables[AgentTable].SelectByColumn(FKEmployee, employeeId);

        return associatedAgents;
      }

      return Enumerable.Empty<DataRow>();
    }

    /// <summary>
    /// Copies the inbound and outbound routing workflow references from each row of the Exchange
    /// attribute table onto its node row.
    /// </summary>
    private void MultimediaMediaServerWorkflowReferences(DataSet aTransformedData)
    {
      Logger.Log(this, Level.Info, "Updating Workflow references for Multimedia Servers - tblEnterpriseConfig_Node_Attributes_Exchange / tblEnterpriseConfig_Node");
      if (aTransformedData.Tables.Contains("tblEnterpriseConfig_Node_Attributes_Exchange"))
      {
        foreach (DataRow entRow in aTransformedData.Tables["tblEnterpriseConfig_Node_Attributes_Exchange"].Rows)
        {
          string pkey = entRow["FKNode"].ToString();
          try
          {
            Logger.Log(this, Level.Info, "Updating references for server '{0}'...", pkey);
            // If no node matches, svRow is null and the assignment throws; the catch logs it and
            // moves on to the next row.
            DataRow svRow = aTransformedData.Tables[MediaServerTable].Rows.Find(pkey);
            svRow["FKInboundRoutingWorkflow"] = entRow["FKInboundRoutingWorkflow"];
            svRow["FKOutboundRoutingWorkflow"] = entRow["FKOutboundRoutingWorkflow"];
          }
          catch (Exception ex)
          {
            Logger.Log(this, Level.Warn, "Failed to update references for row:");
            Logger.Log(this, ex);
          }
        }
      }
    }

    /// <summary>
    /// Creates a default agent-greeting workflow for each ACD-family node that has no
    /// FKAgentGreetingWorkflow yet.
    /// </summary>
    private void MediaServerAgentGreetingWorkflow(DataSet aTransformedData)
    {
      Logger.Log(this, Level.Info, "Generating Agent Greeting Recording Workflows for Voice Servers - tblEnterpriseConfig_Node");
      if (aTransformedData.Tables.Contains(MediaServerTable))
      {
        foreach (DataRow entRow in aTransformedData.Tables[MediaServerTable].Rows)
        {
          string fkNodeType = entRow["FKNodeType"].ToString();

          int reportIntVal = -1;
          NodeTypes nodeType = NodeTypes.None;
          if ((int.TryParse(fkNodeType, out reportIntVal))
            && (Enum.IsDefined(typeof(NodeTypes), reportIntVal)))
          {
            nodeType = (NodeTypes)reportIntVal;
          }

          // if Voice...
          if (nodeType.ToFamily() == NodeFamilies.ACD)
          {
            object aVal = entRow["FKAgentGreetingWorkflow"];
            // A value counts as present unless it is null, an empty string or the all-zero Guid in
            // text form; DBNull gives an empty string, so it counts as missing.
            if ((aVal != null) && (aVal.ToString() != string.Empty)
              && (aVal.ToString() != Guid.Empty.ToString()))
            {
              // skip if it already has one
              continue;
            }

            try
            {
              string pkey = entRow["Pkey"].ToString();

              Logger.Log(this, Level.Info, "Generating Agent Greeting Recording Workflow for voice server '{0}'...", pkey);

              Guid newWorkflowId = Guid.NewGuid();
              // Without a callflow table nothing is created and the node keeps its empty
              // reference.
              if (aTransformedData.Tables.Contains("tblConfig_VWM_Callflow"))
              {
                TransformerChain.CreateDefaultWorkflow(aTransformedData, newWorkflowId, DefaultWorkflowProvider.DefaultWorkflow.AgentRecordingQueueControl, WorkflowType.MediaAgentGreeting,
                                   "tblConfig_VWM_Callflow");

                entRow["FKAgentGreetingWorkflow"] = newWorkflowId.ToString();
              }
            }
            catch (Exception ex)
            {
              Logger.Log(this, Level.Warn, "Failed generating Agent Greeting Recording Workflow for row:");
              Logger.Log(this, ex);
            }
          }
        }
      }
    }

    /// <summary>
    /// When the license allows it, adds one hidden default agent-greeting workflow under the fixed
    /// DefaultAgentGreetingWorkflowID.
    /// </summary>
    private void QueueDefaultAgentGreetingWorkflow(DataSet aRawData, DataSet aTransformedData)
    {
      if (TransformUtil.GetLicenseInformation().IsLicensedForElderixCC)
      {
        // The current cultures are saved because the next call switches the thread culture to the
        // installation language while the workflow is built.
        CultureInfo tempCultureInfo = Thread.CurrentThread.CurrentCulture;
        CultureInfo tempUiCultureInfo = Thread.CurrentThread.CurrentUICulture;

        Logger.Log(this, Level.Info, "Generating Default Agent Greeting Workflow...");
        TransformerChain.SetThreadCultureBasedOnIntallationLanguage();
        TransformerChain.CreateDefaultWorkflow(aTransformedData, DefaultWorkflowProvider.DefaultAgentGreetingWorkflowID, DefaultWorkflowProvider.DefaultWorkflow.AgentGreetingRecordingQueueControl, WorkflowType.AgentGreetingQueue,
                                                  "tblConfig_VWM_Callflow");

        // Hides the workflow just created; FindByPkey must locate it under the fixed ID, so this
        // assumes the callflow table exists.
        aTransformedData.Tables["tblConfig_VWM_Callflow"].FindByPkey(DefaultWorkflowProvider.DefaultAgentGreetingWorkflowID)["Visible"] = false;

        // Restores the saved cultures so later steps on this thread run under the original ones.
        TransformerChain.RevertThreadCultures(tempCultureInfo, tempUiCultureInfo);
      }
    }

    /// <summary>
    /// Gives each queue any missing default workflows: a media workflow for queues on SIP ad hoc
    /// nodes, and an agent-greeting workflow for Global or IcorFallback queues on ACD-family nodes.
    /// </summary>
    private void QueueDefaultWorkflows(DataSet aRawData, DataSet aTransformedData)
    {
      Logger.Log(this, Level.Info, "Generating Default Workflows for Voice Queues - tblConfig_Queue");
      if (aTransformedData.Tables.Contains("tblConfig_Queue"))
      {
        foreach (DataRow queueRow in aTransformedData.Tables["tblConfig_Queue"].Rows)
        {
          // Check if ACD queue first
          string nodePkey = queueRow["FKNode"].ToString();
          // As in MigrateQueueControlToBusinessSchedule, the node row must exist; a missing one
          // would throw outside any try.
          DataRow nodeRow = aTransformedData.Tables[MediaServerTable].Rows.Find(nodePkey);
          string nodeTypeString = nodeRow["FKNodeType"].ToString();
          int reportIntVal = -1;
          NodeTypes nodeType = NodeTypes.None;
          if ((int.TryParse(nodeTypeString, out reportIntVal))
            && (Enum.IsDefined(typeof(NodeTypes), reportIntVal)))
          {
            nodeType = (NodeTypes)reportIntVal;
          }

          // Stays null for an undefined QueueType, and a null value compares unequal to both
          // Global and IcorFallback in the ACD check below.
          QueueType? queueType = null;
          reportIntVal = -1;
          if ((int.TryParse(queueRow["QueueType"].ToString(), out reportIntVal))
            && Enum.IsDefined(typeof(QueueType), reportIntVal))
          {
            queueType = (QueueType)reportIntVal;
          }

          // if SIP Protocol Queue...
          if (nodeType == NodeTypes.SipADHoc)
          {
            object aVal = queueRow["FKMediaWorkflow"];
            // only if it doesn't already have one
            if ((aVal == null) || (aVal.ToString() == string.Empty)
              || (aVal.ToString() == Guid.Empty.ToString()))
            {
              try
              {
                Logger.Log(this, Level.Info, "Generating Media Workflow for SIP queue '{0}'...", queueRow["Pkey"].ToString());

                Guid newWorkflowId = Guid.NewGuid();
                if (aTransformedData.Tables.Contains("tblConfig_VWM_Callflow"))
                {
                  // The workflow is named from the queue name and workflow type; for example a
                  // queue named "Sales" gets "Sales - MediaQueue".
                  TransformerChain.CreateDefaultWorkflow(aTransformedData, newWorkflowId, DefaultWorkflowProvider.DefaultWorkflow.MediaQueueControl, WorkflowType.MediaQueue,
                                     "tblConfig_VWM_Callflow", null, string.Format("{0} - {1}",queueRow["Name"], WorkflowType.MediaQueue));

                  queueRow["FKMediaWorkflow"] = newWorkflowId.ToString();
                }
              }
              catch (Exception ex)
              {
                Logger.Log(this, Level.Warn, "Failed generating Media Workflow for row:");
                Logger.Log(this, ex);
              }
            }
          }


          // if ACD queue
          if ((nodeType.ToFamily() == NodeFamilies.ACD) && (
                 (queueType == QueueType.Global) ||
                 (queueType == QueueType.IcorFallback)
              ))
          {
            object aVal = queueRow["FKAgentWorkflow"];
            if ((aVal != null) && (aVal.ToString() != string.Empty)
              && (aVal.ToString() != Guid.Empty.ToString()))
            {
              // skip if it already has one
              continue;
            }

            try
            {
              Logger.Log(this, Level.Info, "Generating Agent Greeting Workflow for voice queue '{0}'...", queueRow["Pkey"].ToString());

              Guid newWorkflowId = Guid.NewGuid();
              if (aTransformedData.Tables.Contains("tblConfig_VWM_Callflow"))
              {
                // Example: a Global queue named "Sales" gets a new workflow named "Sales -
                // AgentGreetingQueue", whose id is stored in FKAgentWorkflow.
                TransformerChain.CreateDefaultWorkflow(aTransformedData, newWorkflowId, DefaultWorkflowProvider.DefaultWorkflow.AgentGreetingRecordingQueueControl, WorkflowType.AgentGreetingQueue,
                                   "tblConfig_VWM_Callflow", null, string.Format("{0} - {1}", queueRow["Name"], WorkflowType.AgentGreetingQueue));

                queueRow["FKAgentWorkflow"] = newWorkflowId.ToString();
              }
            }
            catch (Exception ex)
            {
              Logger.Log(this, Level.Warn, "Failed generating Agent Recording Workflow for row:");
              Logger.Log(this, ex);
            }
          }
        }
      }
    }

    /// <summary>
    /// Makes flexible report titles unique, comparing them without regard to case; the first row
    /// with a title keeps it and later ones get a numeric suffix.
    /// </summary>
    private static void RenameDuplicatedFlexibleReports(DataSet transformedData)
    {
      if (transformedData.Tables.Contains(mFlexibleReportsTable))
      {
        DataTable reportsTable = transformedData.Tables[mFlexibleReportsTable];
        List<DataRow> duplicatedReports = new List<DataRow>();
        List<string> reportNames = new List<string>();

        //Searching for duplicated reports from FlexibleReportsTable
        foreach (DataRow report in reportsTable.Rows)
        {
          // Lower-cased so "Daily" and "DAILY" count as the same title.
          string reportName = report["ReportTitle"].ToString().ToLower();
          if (!reportNames.Contains(reportName))
          {
            reportNames.Add(reportName);
          }
          else
          {
            duplicatedReports.Add(report);
          }
        }
        //Renaming duplicated rows
        if (duplicatedReports.Count > 0)
        {
          // Each duplicate tries suffix _1, _2 and so on until the lower-cased result is unused.
          // Example: titles "Daily", "DAILY", "Daily_1" give the set {daily, daily_1}; "DAILY"
          // tries "DAILY_1", which is taken, then becomes "DAILY_2".
          foreach (DataRow report in duplicatedReports)
          {
            //Executing until the new report name is not in the list of names
            int counter = 1;
            string reportName = String.Format("{0}_{1}", report["ReportTitle"].ToString(), counter);
            while (reportNames.Contains(reportName.ToLower()))
            {
              reportName = String.Format("{0}_{1}", report["ReportTitle"].ToString(), ++counter);
            }
            //Renaming the report
            Logger.Log(Level.Debug, "Rename duplicated reports from FlexibleReportsTable: old ReportTitle: {0}; new ReportTitle: {1};", report["ReportTitle"], reportName);
            report["ReportTitle"] = reportName;
            // Commits the new title into the row's current version, so the row's RowState no
            // longer shows the rename as a pending change.
            report.AcceptChanges();

            // Recording the new title keeps later duplicates from choosing the same suffix.
            reportNames.Add(reportName.ToLower());
          }
        }
      }
    }
  }
}
