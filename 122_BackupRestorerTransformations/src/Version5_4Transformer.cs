/*
 * Loads a whole backup, through its XML form, into a target DataSet built from an XML schema file.
 * It then corrects wallboard, CA phone number group, employee subscriber and class of service data
 * before the shared base steps run. Transform calls these private steps in a fixed order, all
 * editing the m_v5Target field, and adds warnings to m_warnings where data is dropped.
 */
using System.Data;
using System.IO;
using BackupRestorer.Properties;

namespace BackupRestorer.Transformations
{
    /// <summary>
    /// Class to transform a version 5.4.x backup to a 5.5 backup.
    /// </summary>
    public class Version5_4Transformer : Version5TransformerBase
    {
        #region 6.x Transformations

        #region Wallboard

        /// <summary>
        /// Table and column rewritten by UpdateWBVariableDeviceType.
        /// </summary>
        private const string C_TBLCONFIG_WB_VARIABLES = "tblWallboarder_Variable";
        private const string C_STR_WB_VARIABLE_SOURCE_TYPE = "FKVariableSourceType";

        /// <summary>
        /// Transforms the backup to a new version.
        /// </summary>
        /// <returns>A migrated dataset.</returns>
        public override DataSet Transform()
        {
            if (mBackup == null)
            {
                throw new System.ArgumentException("Backup is null.");
            }

            // Constraints stay off until the end, so rows can be loaded and edited without key
            // checks failing part way.
            m_v5Target = new DataSet {EnforceConstraints = false};

            try
            {
                if (!string.IsNullOrEmpty(m_schemaFilePath))
                {
                    m_v5Target.ReadXmlSchema(m_schemaFilePath);

                    HandleNewConfigFields();
                }

                // Rows travel through the backup's XML text; with a schema already loaded they go
                // into its tables, and with none XmlReadMode.Auto infers tables from the data.
                m_v5Target.ReadXml(new StringReader(Backup.GetXml()), XmlReadMode.Auto);

                //Update Wallboard Variable Field FKVariableSourceType
                UpdateWBVariableDeviceType();

                #region CONVERGE_UPGRADE

                // The two audits drop references to rows the target does not hold.
                AuditPhoneNumberGroups();
                AuditSubscriber();

                MigrateSkillLevel();
                MigrateOverflow();
                MessageManager.LogVerbose("Configuring SMTP Servers");
                ConfigureSMTPServers();

                // Runs before base.Transform, so the shared steps see no nulls in those class of
                // service columns.
                FixCOSTable();

                #endregion

                base.Transform();

                // Re-enabling constraints validates every rule at once; a break throws, and the
                // catch adds the target's row errors to the message.
                m_v5Target.EnforceConstraints = true;
            }
            catch (System.Exception lException)
            {
                throw new System.Exception(
                    string.Format(
                        "{0}\n{1}\n\n{2}", Properties.Resources.Transform5Failed, lException,
                        Version5TransformerBase.GetDataSetErrors(m_v5Target)));
            }

            return m_v5Target;
        }

        /// <summary>
        /// Fills each listed class of service column that is null with 0, leaving set values as
        /// they are; every listed column must exist, since the row indexer throws for an unknown
        /// name.
        /// </summary>
        private void FixCOSTable()
        {
            if (m_v5Target.Tables.Contains("tblConfig_COS") && m_v5Target.Tables["tblConfig_COS"].Rows.Count > 0)
            {
                foreach (DataRow row in m_v5Target.Tables["tblConfig_COS"].Rows)
                {
                    if (row["ANSWERPLUS_Expected_Off_Hook_Timer"] == System.DBNull.Value)
                        row["ANSWERPLUS_Expected_Off_Hook_Timer"] = 0;
                    if (row["ANSWERPLUS_Message_Length_Timer"] == System.DBNull.Value)
                        row["ANSWERPLUS_Message_Length_Timer"] = 0;

                    if (row["DoNotDisturb"] == System.DBNull.Value)
                        row["DoNotDisturb"] = 0;
                    if (row["DoNotDisturb_Access_to_Remote_Phones"] == System.DBNull.Value)
                        row["DoNotDisturb_Access_to_Remote_Phones"] = 0;
                    if (row["DoNotDisturb_Queue"] == System.DBNull.Value)
                        row["DoNotDisturb_Queue"] = 0;
                    if (row["HCI_CTI_TAPI_Call_Control_Allowed"] == System.DBNull.Value)
                        row["HCI_CTI_TAPI_Call_Control_Allowed"] = 0;
                    if (row["HCI_CTI_TAPI_Monitor_Allowed"] == System.DBNull.Value)
                        row["HCI_CTI_TAPI_Monitor_Allowed"] = 0;
                    if (row["MessageWaiting"] == System.DBNull.Value)
                        row["MessageWaiting"] = 0;
                    if (row["SMDRExternal"] == System.DBNull.Value)
                        row["SMDRExternal"] = 0;
                    if (row["SMDRInternal"] == System.DBNull.Value)
                        row["SMDRInternal"] = 0;
                    if (row["SuppressSimulated_ZENVAFEN_ISDNProgress"] == System.DBNull.Value)
                        row["SuppressSimulated_ZENVAFEN_ISDNProgress"] = 0;
                }
            }
        }

        #endregion

        #endregion

        #region Internal methods

        /// <summary>
        /// Asserts data integrity for the phone number groups.
        /// </summary>
        private void AuditPhoneNumberGroups()
        {
            // Set when any member row is deleted or the member table is cleared, so the warning is
            // added once however many rows go.
            bool auditFail = false;

            if (m_v5Target.Tables.Contains("tblConfig_CA_PhoneNumberGroupMembers") &&
                    m_v5Target.Tables["tblConfig_CA_PhoneNumberGroupMembers"].Rows.Count > 0)
            {
                if (m_v5Target.Tables.Contains("tblConfig_CityExchange") &&
                    m_v5Target.Tables["tblConfig_CityExchange"].Rows.Count > 0)
                {
                    int rowCount = m_v5Target.Tables["tblConfig_CA_PhoneNumberGroupMembers"].Rows.Count;

                    for (int index = 0; index < rowCount; index++)
                    {
                        var group = m_v5Target.Tables["tblConfig_CA_PhoneNumberGroupMembers"].Rows[index];

                        // Each member's FKPhoneNumber must hold a Guid; it is looked up as Pkey in
                        // tblConfig_CityExchange.
                        var phoneNumber = (System.Guid)group["FKPhoneNumber"];

                        var row = m_v5Target.Tables["tblConfig_CityExchange"].Select("Pkey = '" + phoneNumber + "'");

                        if (row == null || row.Length == 0)
                        {
                            // A member whose number has no city exchange row is deleted.
                            group.Delete();

                            auditFail = true;
                        }
                    }
                }
                else
                {
                    // With no city exchange rows no member can match, so every member row is
                    // cleared.
                    m_v5Target.Tables["tblConfig_CA_PhoneNumberGroupMembers"].Clear();
                    auditFail = true;
                }
            }

            if (auditFail == true)
            {
                m_warnings.Add(BackupRestorer.Properties.Resources.CA_PhoneNumberMembersNotUpgraded);
            }
        }

        /// <summary>
        /// Clears SubscriberPlanID on employees whose plan has no row in tblConfig_CA_Subscriber,
        /// or on every employee with a plan when that table is absent; Rows.Find matches the value
        /// against that table's primary key.
        /// </summary>
        private void AuditSubscriber()
        {
            if (m_v5Target.Tables.Contains("tblConfig_Employee") && m_v5Target.Tables["tblConfig_Employee"].Rows.Count > 0)
            {
                var rows =
                    m_v5Target.Tables["tblConfig_Employee"].Select("SubscriberPlanID is not null");

                for (int index = 0; index < rows.Length; index++)
                {
                    if (!m_v5Target.Tables.Contains("tblConfig_CA_Subscriber"))
                    {
                        rows[index]["SubscriberPlanID"] = System.DBNull.Value;
                    }
                    else if (m_v5Target.Tables["tblConfig_CA_Subscriber"].Rows.Find(rows[index]["SubscriberPlanID"]) == null)
                    {
                        rows[index]["SubscriberPlanID"] = System.DBNull.Value;
                    }
                }
            }

        }
        #endregion

        #region Nested types

        #region Upgrade Specific

        /// <summary>
        /// Update the Wallboard Variable FKVariableSourceType value
        /// </summary>
        /// <remarks>
        /// <para>This method modified the value of [FKVariableSourceType] in the tblWallboarder_Variable 
        /// from earlier version (ODBC- 2, Application - 5) to the newly assigned enum value
        /// (ODBC - 11, Application - 12)</para>
        /// </remarks>
        private void UpdateWBVariableDeviceType()
        {
            // Only values 2 and 5 change; all others pass through, and every row must hold an int
            // here since the value is cast directly.
            foreach (DataRow row in m_v5Target.Tables[C_TBLCONFIG_WB_VARIABLES].Rows)
            {
                if ((int) row[C_STR_WB_VARIABLE_SOURCE_TYPE] == 2)
                    row[C_STR_WB_VARIABLE_SOURCE_TYPE] = 11;
                else if ((int) row[C_STR_WB_VARIABLE_SOURCE_TYPE] == 5)
                    row[C_STR_WB_VARIABLE_SOURCE_TYPE] = 12;
            }
        }

        #endregion

        #endregion
    }
}
