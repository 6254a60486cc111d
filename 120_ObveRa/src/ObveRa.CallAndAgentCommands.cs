/*
 * Part of the ObveRa class that turns agent and call commands into calls on MiTaiDevice or into
 * messages to EnterpriseServerClient, and works out which configured agent belongs to the current
 * employee. Each command logs what it is about to do through LogLocal and then forwards the
 * request. Most commands catch every exception and report it instead of rethrowing, so callers get
 * no failure signal. Call IDs arrive as strings and are turned into CallID values through
 * CTIUtils.ToInt32. DetermineAgentPKey reads the DSYourSite tables and fills the shared
 * AgentReportingId, IsHotdeskingAgent and DeviceNodePKey state that the getters below expose.
 */
using CTIAdapterSharpLib;
using jaltaRen.CallControl.Events;
using jaltaRen.Client.CallControl;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Framework.Common.Registry;
using jaltaRen.RTClient;
using jaltaRen.RTStream;
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using DSYS = jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite;
using Microsoft.Win32;

namespace ObveRa
{
    public partial class ObveRa : IObveRa
    {
        #region Public Methods

        /// <summary>
        /// Asks the device at DeviceDN to camp on the given call; a bad call ID string or a device
        /// error ends in the catch block and is only logged.
        /// </summary>
        public void CampOnCall(string callID)
        {
            try
            {
                // Logging before the device call keeps a record of the attempt even when the call
                // then throws.
                LogLocal(string.Format("[{0}] MiTaiDevice.CamponCall(DeviceDN: '{1}', callID: '{2}') ", MethodBase.GetCurrentMethod().Name, DeviceDN, callID));
                MiTaiDevice.CamponCall(DeviceDN, new CallID(CTIUtils.ToInt32(callID)));
            }
            catch (Exception e)
            {
                // The local log keeps the whole exception with its stack trace, while the event
                // sink below gets only the method name and message.
                LogLocal(String.Format("ObveRa::CampOnCall(callID:'{0}') exception {1}", callID, e.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }

        /// <summary>
        /// Switches the device at DeviceDN to the given call, using the same convert, forward and
        /// log-on-failure pattern as CampOnCall.
        /// </summary>
        public void AlternateCall(string callID)
        {
            try
            {
                LogLocal(string.Format("[{0}] MiTaiDevice.AlternateCall(DeviceDN: '{1}', callID: '{2}') ", MethodBase.GetCurrentMethod().Name, DeviceDN, callID));
                MiTaiDevice.AlternateCall(DeviceDN, new CallID(CTIUtils.ToInt32(callID)));
            }
            catch (Exception e)
            {
                LogLocal(String.Format("ObveRa::AlternateCall(callID:'{0}') exception {1}", callID, e.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }

        /// <summary>
        /// Passes the MKB code and flag to the device as given, without using DeviceDN or checking
        /// the code here.
        /// </summary>
        public void SetMKBStatus(string MKBCode, bool enable)
        {
            try
            {
                LogLocal(string.Format("[{0}] MiTaiDevice.SetMKBStatus(MKBCode: '{1}', enable: '{2}') ", MethodBase.GetCurrentMethod().Name, MKBCode, enable));
                MiTaiDevice.SetMKBStatus(MKBCode, enable);
            }
            catch (Exception e)
            {
                LogLocal(String.Format("ObveRa::SetMKBStatus(MKBCode:'{0}', enable:'{1}') exception {2}", MKBCode, enable, e.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }

        /// <summary>
        /// Turns do-not-disturb on or off for the device with a single flag.
        /// </summary>
        public void SetDNDStatus(bool enable)
        {
            try
            {
                LogLocal(string.Format("[{0}] MiTaiDevice.SetDNDStatus(enable: '{1}') ", MethodBase.GetCurrentMethod().Name, enable));
                MiTaiDevice.SetDNDStatus(enable);
            }
            catch (Exception e)
            {
                LogLocal(String.Format("ObveRa::SetDNDStatus(enable:'{0}') exception {1}", enable, e.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }

        /// <summary>
        /// Unlike the other commands, a failure here is written only to the local log and is not
        /// passed to m_EventSink.
        /// </summary>
        public void CancelWorktimer()
        {
            try
            {
                LogLocal(String.Format("[{0}] MiTaiDevice.CancelWorkTimer()", MethodBase.GetCurrentMethod().Name));
                MiTaiDevice.CancelWorkTimer();
            }
            catch (Exception e)
            {
                LogLocal(String.Format("ObveRa::CancelWorktimer() exception {0}", e.ToString()));
            }
        }

        /// <summary>
        /// Has no try block, so an exception from reading WorkTimerActive reaches the caller.
        /// </summary>
        public bool IsInWorktimer()
        {
            return MiTaiDevice.WorkTimerActive;
        }

        /// <summary>
        /// Sends the code one of two ways. If accountCode is a key in WrapUpCodes, it goes to the
        /// enterprise server as a classification code, just as SetWrapUpCode would, and callID is
        /// not used. Otherwise it is set on the device for that call. For example, with "12" in
        /// WrapUpCodes, SetAccountCode("5", "12") sends a DeviceCtrlMsg, while SetAccountCode("5",
        /// "99") calls MiTaiDevice with CallID 5.
        /// </summary>
        public void SetAccountCode(string callID, string accountCode)
        {
            try
            {
                if (WrapUpCodes.ContainsKey(accountCode) == true)
                {
                    LogLocal(string.Format("[{0}] EnterpriseServerClient.SendMsg(DeviceCtrlMsg) accountCode: {1}", MethodBase.GetCurrentMethod().Name, accountCode));
                    EnterpriseServerClient.SendMsg(new DeviceCtrlMsg(AgentPKey, string.Empty, accountCode, DeviceCtrlActionType.ExtnAddClassificationCode));
                }
                else
                {
                    LogLocal(string.Format("[{0}] MiTaiDevice.SetAccountCode(DeviceDN: '{1}', accountCode: '{2}', callID: '{3}') ", MethodBase.GetCurrentMethod().Name, DeviceDN, accountCode, callID));
                    MiTaiDevice.SetAccountCode(DeviceDN, accountCode, new CallID(CTIUtils.ToInt32(callID)));
                }
            }
            catch (Exception e)
            {
                LogLocal(String.Format("ObveRa::SetAccountCode(callID:'{0}', accountCode:'{1}') exception {2}", callID, accountCode, e.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }

        /// <summary>
        /// Sends the code as a classification code for AgentPKey, with an empty second argument,
        /// and does not check it against WrapUpCodes.
        /// </summary>
        public void SetWrapUpCode(string wrapUpCode)
        {
            try
            {
                LogLocal(string.Format("[{0}] EnterpriseServerClient.SendMsg(DeviceCtrlMsg) wrapUpCode: {1}", MethodBase.GetCurrentMethod().Name, wrapUpCode));
                EnterpriseServerClient.SendMsg(new DeviceCtrlMsg(AgentPKey, string.Empty, wrapUpCode, DeviceCtrlActionType.ExtnAddClassificationCode));
            }
            catch (Exception e)
            {
                LogLocal(String.Format("ObveRa::SetWrapUpCode(wrapUpCode:'{0}') exception {1}", wrapUpCode, e.ToString()));
                m_EventSink.LogAdded(true, String.Format("[{0}] {1}", MethodBase.GetCurrentMethod().Name, e.Message));
            }
        }

        private string GetCCMIP(string zenvafenIp)
        {
            if (string.IsNullOrEmpty(zenvafenIp) == true || CTIUtils.StringIsEqual(zenvafenIp, "0.0.0.0") == true)
            {
                // The using block releases the registry key on every path, including the two
                // throws.
                using (RegistryKey zenvafenSoftwareKey = Registry.LocalMachine.OpenSubKey32Bit(@"SOFTWARE\jaltaRen Software Inc\ZENVAFEN\Common", false))
                {
                    if (zenvafenSoftwareKey != null)
                    {
                        // The empty-string default makes a missing value look blank, so it is
                        // caught by the blank check below instead of failing on ToString.
                        var ipAddress = zenvafenSoftwareKey.GetValue(@"EnterpriseIPAddress", string.Empty).ToString();
                        if (CTIUtils.StringIsEqual(ipAddress, string.Empty) == true)
                        {
                            throw new Exception("The ZENVAFEN server IP address in the registry was blank...");
                        }
                        return ipAddress;
                    }
                    else
                    {
                        throw new Exception("Could not find the ZENVAFEN server IP address in the registry...");
                    }
                }
            }
            else
            {
                return zenvafenIp;
            }
        }

        public bool IsIdentityLoginEnabled()
        {
            try
            {
                // Passing null always takes the registry path. The client context is reconfigured
                // and the enterprise is fetched again on every call.
                ClientContext.Configure(GetCCMIP(null));
                Enterprise enterprise = Enterprise.Get();

                // Identity login is on only when the enterprise authentication type is Identity.
                return enterprise.AuthenticationType == AuthenticationType.Identity;
            }
            catch (Exception e)
            {
                // Any failure, including a missing registry entry, gives false, so a false result
                // can mean either a lookup error or that identity login is off.
                LogLocal(String.Format("ObveRa::IsIdentityLoginEnabled() exception{0}{1}", Environment.NewLine, e.ToString()));
                // This report passes false as the first LogAdded argument, where the commands pass
                // true, and adds the time of day.
                m_EventSink.LogAdded(false, String.Format("[{0}] Error getting IdentityFlag [{1}] [{2}]", MethodBase.GetCurrentMethod().Name, DateTime.Now.TimeOfDay.ToString(), e.Message));
                return false;
            }
        }

        /// <summary>
        /// Same result as IsIdentityLoginEnabled, including its connect-and-query cost on every
        /// call.
        /// </summary>
        public bool CheckIdentityLoginEnabled()
        {
            return IsIdentityLoginEnabled();
        }

        public bool CheckHotdeskingAgent()
        {
            return IsHotdeskingAgent;
        }

        /// <summary>
        /// In the single-row case DetermineAgentPKey overwrites AgentID with that row's Reporting
        /// value, so the value returned here can change after that method runs.
        /// </summary>
        public string GetAgentID()
        {
            return AgentID;
        }

        public string GetAgentExtension()
        {
            return Extension;
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Joins agent rows to node rows on FKNode, keeping enabled-for-Mitai agents of
        /// EmployeePKey on Default-type nodes. Zero matches return Guid.Empty, one match is
        /// adopted, and several matches need AgentID to choose one.
        /// </summary>
        private Guid DetermineAgentPKey()
        {
            var agentRows = from a in DSYourSite.tblConfig_Agent.AsEnumerable()
                            join b in DSYourSite.tblEnterpriseConfig_Node.AsEnumerable() on a.Field<Nullable<Guid>>("FKNode") equals b.Field<Nullable<Guid>>("Pkey")
                            where a.Field<Nullable<Guid>>("FKEmployee") == EmployeePKey && b.Field<Nullable<int>>("FKNodeType") == (int)EnterpriseNodeType.Default && a.Field<bool>("IsEnabledForMitai")
                            select a;

            // agentRows is a deferred query, so each Count() or ToList() runs the join again over
            // the tables.
            if (agentRows.Count() > 1)
            {
                if (CTIUtils.StringIsEqual(AgentID, string.Empty) == false)
                {
                    foreach (DSYS.tblConfig_AgentRow agentRow in agentRows.ToList())
                    {
                        var row = agentRow as DSYS.tblConfig_AgentRow;
                        if (row != null)
                        {
                            // The first row whose Reporting equals AgentID wins. For example, with
                            // two matching rows and AgentID equal to one row's Reporting, that
                            // row's Pkey is returned and its node and hot-desking flag are stored.
                            if (CTIUtils.StringIsEqual(AgentID, agentRow.Reporting) == true)
                            {
                                AgentReportingId = row.Reporting;
                                IsHotdeskingAgent = row.IsHotDesking;
                                DeviceNodePKey = row.FKNode;
                                return row.Pkey;
                            }
                        }
                        else
                        {
                            if (CTIUtils.StringIsEqual(AgentID, agentRow.Field<string>("Reporting")) == true)
                            {
                                AgentReportingId = agentRow.Field<string>("Reporting");
                                IsHotdeskingAgent = agentRow.Field<bool>("IsHotDesking");
                                DeviceNodePKey = agentRow.Field<Guid>("FKNode");
                                return agentRow.Field<Guid>("Pkey");
                            }
                        }
                    }
                }
                // Reached when AgentID is empty or matches no row's Reporting value.
                throw new Exception("More than one AgentID assigned to employee account, please consult your administrator");
            }
            else
            {
                if (agentRows.Count() == 1)
                {
                    DSYS.tblConfig_AgentRow agentRow = agentRows.ToList()[0];
                    DeviceNodePKey = agentRow.FKNode;
                    IsHotdeskingAgent = agentRow.IsHotDesking;
                    AgentReportingId = agentRow.Reporting;
                    // With only one candidate, AgentID is taken from the row rather than checked
                    // against it.
                    AgentID = agentRow.Reporting;
                    LogLocal(string.Format("ObveRa::DetermineAgentPKey()[1 row] drAgent.Reporting:'{0}'  drAgent.IsHotDesking:'{1}'  name:'{2} {3}'  drAgent.Pkey:'{4}'  drAgent.FKNode:'{5}'",
                        agentRow.Reporting, agentRow.IsHotDesking, agentRow.FirstName, agentRow.LastName, agentRow.Pkey, agentRow.FKNode));
                    return agentRow.Pkey;
                }
            }
            // No matching row: nothing is stored and the caller gets Guid.Empty.
            return Guid.Empty;
        }
        #endregion
    }
}
