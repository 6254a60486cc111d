/*
 * Caches node and enterprise configuration for the soft phone and reports which screen-pop
 * features the signed-in user may use. The constructor builds four independent lookups, one pass
 * each. Account codes and make-busy reason codes are keyed by reporting value. Each node gets a
 * MiTAI connection address and port, plus SCR address pairs, and its dialing rules. These lookups
 * are fixed after construction. The license and screen-pop properties are computed on every read:
 * the static ones consult the current identity and its employee record, and the others combine
 * that with the first enterprise row of the data set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using Microsoft.Win32;

using jaltaRen.Application.Data.Configuration;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.BusinessObjects;

namespace jaltaRen.WinForms.SoftPhone
{
    public class EnterpriseDataHelper
    {
        private readonly ApplicationData m_data;
        private Dictionary<string, Guid> m_mkbLookup;
        private Dictionary<string, Guid> m_acctCodeLookup;
        /// <summary>
        /// Maps a node primary key to its MiTAI IP address and MiTAI port; only nodes that yielded
        /// an address get an entry.
        /// </summary>
        private Dictionary<Guid, KeyValuePair<string, int>> m_connectionInfoLookup;
        /// <summary>
        /// Maps a node primary key to its minimum digit count and outbound dialing prefix, with one
        /// entry for every node row.
        /// </summary>
        private Dictionary<Guid, KeyValuePair<int, string>> m_dialingRulesInfo;

		public EnterpriseDataHelper(ApplicationData data)
        {
            m_data = data;
            populateAcctCodeLookup();
            populateMKBLookup();
            populateConnectionInfoLookup();
            populateDialingRuleInfo();
        }

        private void populateMKBLookup()
        {
            m_mkbLookup = new Dictionary<string, Guid>(m_data.tblConfig_MakeBusyReasonCode.Count);

            foreach (ApplicationData.tblConfig_MakeBusyReasonCodeRow row in m_data.tblConfig_MakeBusyReasonCode)
            {
                // Keyed by reporting value alone; the first row for a value wins.
                string key = row.Reporting;
                if (!m_mkbLookup.ContainsKey(key))
                {
                    m_mkbLookup.Add(key, row.Pkey);
                }
            }
        }

        private void populateAcctCodeLookup()
        {
            m_acctCodeLookup = new Dictionary<string, Guid>(m_data.tblConfig_AccountCode.Count);

            foreach (ApplicationData.tblConfig_AccountCodeRow row in m_data.tblConfig_AccountCode)
            {
                // Reporting values must be unique here, because Add throws on a repeated key and
                // that would abort the constructor.
                m_acctCodeLookup.Add(row.Reporting, row.Pkey);
            }
        }

        private void populateConnectionInfoLookup()
        {
			// SCRipAddresses is created here and filled only by the ICP3300 branch below.
			SCRipAddresses = new List<SCRInfo>();
            m_connectionInfoLookup = new Dictionary<Guid, KeyValuePair<string, int>>();

            foreach (ApplicationData.tblEnterpriseConfig_NodeRow row in m_data.tblEnterpriseConfig_Node)
            {
                // Only SX2000 and ICP3300 nodes get connection entries; other node types are
                // passed over.
                switch (row.FKNodeType)
                {
                    case (int)NodeTypes.SX2000:
                        ApplicationData.tblEnterpriseConfig_Node_Attributes_SX2000MiTAIRow[] mitaiRows = row.GettblEnterpriseConfig_Node_Attributes_SX2000MiTAIRows();

                        if (mitaiRows != null && mitaiRows.Length > 0)
                        {
                            // Address and port both come from the first MiTAI attribute row; a
                            // node without one gets no entry.
                            m_connectionInfoLookup.Add(row.Pkey, new KeyValuePair<string, int>(mitaiRows[0].MiTAIIP, mitaiRows[0].MiTAIPort));
                        }
                        break;
                    case (int)NodeTypes.ICP3300:
						ApplicationData.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow[] miRows = row.GettblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRows();

						// sites may use different ip addresses, this registry value can provide an alternate/additional ip address
						string strMitaiIP = (string)Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\jaltaRen Software Inc\ZENVAFEN\ICP3300withMiTAI", row.Name, "");
						// Registry.GetValue gives null when the key path is absent and the empty
						// default when the node name has no value. Both cases fall through to the
						// configured SMDR setting.
						if (String.IsNullOrEmpty(strMitaiIP))
						{
							if (miRows != null && miRows.Length > 0)
							{
								ApplicationData.tblEnterpriseConfig_Node_Attributes_3300ICPMiTAIRow miRow = miRows[0];

								// old/default mechanism = parse the SMDR config for a TCP valid address
								Match m = Regex.Match(miRow.SMDRComportSettings, @"TCP;(?'IPAddress'\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}):\d+");
								// The pattern needs 'TCP;', four dot-separated groups of one to
								// three digits, a colon and a port. That captured port is ignored
								// and MiTAIPort is used instead. Without a match the node gets no
								// entry.
								if (m.Success)
								{
									string mitaiIpAddress = m.Groups["IPAddress"].Value;
									m_connectionInfoLookup.Add(row.Pkey, new KeyValuePair<string, int>(mitaiIpAddress, miRow.MiTAIPort));

									if (!miRow.IsIPAddress_SCR1Null() && miRow.IPAddress_SCR1 != string.Empty && miRow.IPAddress_SCR1 != "0.0.0.0")
									{
										SCRipAddresses.Add(new SCRInfo(mitaiIpAddress, miRow.IPAddress_SCR1));
									}
									if (!miRow.IsIPAddress_SCR2Null() && miRow.IPAddress_SCR2 != string.Empty && miRow.IPAddress_SCR2 != "0.0.0.0")
									{
										SCRipAddresses.Add(new SCRInfo(mitaiIpAddress, miRow.IPAddress_SCR2));
									}
								}
							}
						}
						else if (miRows != null && miRows.Length > 0)
						{
							// using alternate uniquely defined MitaiIP from registry
							m_connectionInfoLookup.Add(row.Pkey, new KeyValuePair<string, int>(strMitaiIP, miRows[0].MiTAIPort));
							// A registry value on a node with no MiTAI rows gives no port, so that
							// node gets no entry.
							Logger.Log(Level.Info, "Using registry supplied MitaiIP {0} for Node {1}", strMitaiIP, row.Name);
						}
						break;
                }
            }
        }

        private void populateDialingRuleInfo ()
        {
	        m_dialingRulesInfo = new Dictionary<Guid, KeyValuePair<int,string>>();

	        foreach (var nodeRow in m_data.tblEnterpriseConfig_Node)
	        {
		        // A null minimum digit count is stored as -1 and a null prefix as an empty string,
		        // so every node still gets an entry.
		        int    minDigits    = nodeRow.IsMinimumDigitsNull () ? -1 : nodeRow.MinimumDigits;
		        string PstPrefix = nodeRow.IsOutboundDialingPrefixNull () ? string.Empty : nodeRow.OutboundDialingPrefix;
		        m_dialingRulesInfo.Add (nodeRow.Pkey, new KeyValuePair<int, string> (minDigits, PstPrefix));
	        }
        }
		/// <summary>
		/// Casts the raw node type number to NodeTypes. The six listed types count as voice; any
		/// other number, including one with no enum member, gives false.
		/// </summary>
		public static bool IsVoiceMedia(int FKNodeType)
		{
			bool isVoice = false;

			switch ((NodeTypes)FKNodeType)
			{
				case NodeTypes.ICP3300:
				case NodeTypes.SX2000:
				case NodeTypes.Emulation:
				case NodeTypes.External:
				case NodeTypes.Application:
				case NodeTypes.Skype:
					isVoice = true;
					break;
			}

			return isVoice;
		}
		public ApplicationData Data
        {
            get { return m_data; }
        }

        public IDictionary<string, Guid> MKBLookup
        {
            get { return m_mkbLookup; }
        }
        
        public IDictionary<string, Guid> AccountCodeLookup
        {
            get { return m_acctCodeLookup; }
        }

        public IDictionary<Guid, KeyValuePair<string, int>> ConnectionInfoLookup
        {
            get { return m_connectionInfoLookup; }
        }

		/// <summary>
		/// Pairs of MiTAI address and SCR address, gathered while the connection lookup is built.
		/// </summary>
		public List<SCRInfo> SCRipAddresses
		{
			get;
			private set;
		}

		public IDictionary<Guid, KeyValuePair<int, string>> DialingRulesInfo
		{
			get { return m_dialingRulesInfo; }
		}

		/// <summary>
		/// Static, so it reads the current identity and employee on every access rather than this
		/// instance's data.
		/// </summary>
		public static bool IsLicensedForScreenPop
        {
            get
            {
                return ((Identity)WinForm_Applications.ClientShell.Configuration.App.GetIdentity()).LicenseInfo.IsLicensedForScreenPop( GetEmployee());
            }
        }

		public static bool IsLicensedForScreenPopCRM
		{
			get
			{
				Employee employee = GetEmployee();
				// Needs the enterprise CRM screen-pop license, an existing employee, and at least
				// one of the employee's screen-pop, voice or MCC licenses.
				return ((Identity)WinForm_Applications.ClientShell.Configuration.App.GetIdentity()).LicenseInfo.IsLicensedForScreenPopCRM && employee != null && (employee.HasLicenseForScreenPop || employee.HasLicenseForVoice || employee.HasLicenseForMCC);
			}
		}

        public bool CanShowExtendedCallInfo
        {
            get
            {
                // True when the employee row has a voice or MCC license, or a screen-pop license.
                return IsEmployeeLicensed || DoesEmployeeHaveIntegratedClient;
            }
        }

        public bool IsEmployeeLicensed
        {
            get
            {
                UserIdentity identity = WinForm_Applications.ClientShell.Configuration.App.GetIdentity();
                // The row comes from the shell's own application data, not from m_data; an unknown
                // employee ID gives false.
                ApplicationData.tblConfig_EmployeeRow employeeRow = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Employee.FindByPkey(identity.EmployeeID);
                return (employeeRow != null && (employeeRow.HasLicenseForVoice || employeeRow.HasLicenseForMCC));
            }
        }

        public bool DoesEmployeeHaveIntegratedClient
        {
            get
            {
                UserIdentity identity = WinForm_Applications.ClientShell.Configuration.App.GetIdentity();
                ApplicationData.tblConfig_EmployeeRow employeeRow = WinForm_Applications.ClientShell.Configuration.App.Configuration.GetApplicationData().tblConfig_Employee.FindByPkey(identity.EmployeeID);
                return (employeeRow != null && employeeRow.HasLicenseForScreenPop);
            }
        }

        public bool CanShellScreenPop
        {
            get
            {
                bool hasScreenPop = false;

                // Only the first enterprise row is consulted. IsLicensedForScreenPop is evaluated
                // again inside ScreenPopTypeSelected, so each read looks up the employee twice.
                if (IsLicensedForScreenPop && m_data.tblEnterpriseConfig_Enterprise.Rows.Count > 0)
                {
                    int popType = ScreenPopTypeSelected;
                    // Pop types 0, 1 and 2 qualify. The -1 that ScreenPopTypeSelected returns when
                    // unlicensed never does.
                    hasScreenPop = m_data.tblEnterpriseConfig_Enterprise[0].IsScreenPopOn &&
                                   (popType >= 0 && popType < 3);
                }
                return hasScreenPop;
            }
        }

        public int ScreenPopTypeSelected
        {
            get
            {
                // -1 signals no license or no enterprise row; otherwise the stored type is
                // returned without a range check.
                int popType = -1;
                if (IsLicensedForScreenPop && m_data.tblEnterpriseConfig_Enterprise.Rows.Count > 0)
                {
                    popType = m_data.tblEnterpriseConfig_Enterprise[0].ScreenPopType;
                }
                return popType;
            }
        }

        public bool CanLoadProServConnector
        {
            get
            {
                bool hasScreenPop = false;
                // Unlike CanShellScreenPop, this uses the CRM license test and accepts only the
                // one connector type.
                if (IsLicensedForScreenPopCRM && m_data.tblEnterpriseConfig_Enterprise.Rows.Count > 0)
                {
                    hasScreenPop = m_data.tblEnterpriseConfig_Enterprise[0].IsScreenPopOn && //screenpop enabled
                                    m_data.tblEnterpriseConfig_Enterprise[0].ScreenPopType == (int)eSCREEN_POP_TYPES.ProServConnector;
                }
                return hasScreenPop;
            }
        }

        public bool CanScreenPopOnNonACDCalls
        {
            get
            {
                bool hasScreenPopOnNonACDCalls = false;

                // Needs both the global screen-pop switch and the non-ACD option on the first
                // enterprise row.
                if(m_data != null && IsLicensedForScreenPop && m_data.tblEnterpriseConfig_Enterprise.Rows.Count > 0)
                {
                    hasScreenPopOnNonACDCalls = m_data.tblEnterpriseConfig_Enterprise[0].IsScreenPopOn && m_data.tblEnterpriseConfig_Enterprise[0].ScreenpopOnNonACDCalls;
                }

                return hasScreenPopOnNonACDCalls;
            }
        }
        
        public KeyValuePair<int, string> ShellScreenPopCommand
        {
            get
            {
                // The default of (0, empty) is returned when there is no enterprise row or no
                // command.
                KeyValuePair<int, string> commandInfo = new KeyValuePair<int, string>(0, string.Empty);
                if (m_data.tblEnterpriseConfig_Enterprise.Rows.Count > 0)
                {
                    int cmdType = 0;
                    string cmd = string.Empty;
                    if (!m_data.tblEnterpriseConfig_Enterprise[0].IsCommandLineValueNull() &&
                        m_data.tblEnterpriseConfig_Enterprise[0].CommandLineValue != string.Empty)
                    {
                        cmd = m_data.tblEnterpriseConfig_Enterprise[0].CommandLineValue;
                        cmdType = cmd.StartsWith("http://") || cmd.StartsWith("https://") ? 1 : 0;
                    }

                    commandInfo = new KeyValuePair<int, string>(cmdType, cmd);
                }
                return commandInfo;
            }
        }

        private static Employee GetEmployee()
        {
            // Looks up the employee for the current identity's EmployeeID; the CRM check treats a
            // null result as unlicensed.
            return Employee.GetByID(WinForm_Applications.ClientShell.Configuration.App.GetIdentity().EmployeeID);
        }
    }
}
