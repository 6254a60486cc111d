/*
 * Defines the abstract set of PBX telephony operations the engine calls, plus one static slot
 * holding the adaptor currently in use. Callers reach an implementation through ActiveAdaptor,
 * which falls back to a NullMitaiAdapter when nothing has been assigned. All members except
 * GetMiTAIError and PF_SXIsPrimeLine return a MITAI_RETURN_CODE. Most take a uint PBX handle as
 * their first argument. The create, monitor-start and query calls hand values back through ref
 * parameters rather than the return value, and the handles written that way are passed into later
 * calls.
 */
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib.Properties;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
	/// <summary>
	/// No constructor or state of its own is shown beyond the static slot, so a subclass supplies
	/// every operation by overriding all the abstract members. Assigning that subclass to
	/// ActiveAdaptor makes it the one every caller of the getter sees.
	/// </summary>
	public abstract class MitaiAdaptor
	{
		/// <summary>
		/// Shared by every reader of ActiveAdaptor. It stays null until the getter or setter first
		/// runs.
		/// </summary>
		static MitaiAdaptor adaptor;

		public static MitaiAdaptor ActiveAdaptor
		{
			get
			{
				// The first read with nothing assigned builds a NullMitaiAdapter and stores it.
				// Later reads then return that same instance until the setter replaces it.
				if(adaptor == null)
				{
					adaptor = new NullMitaiAdapter();
				}

				return adaptor;
			}
			set
			{
				// Null is accepted here. The next read then creates a fresh NullMitaiAdapter
				// instead of returning null. Replacing the adaptor does not change references that
				// callers already obtained from the getter.
				adaptor = value;
			}
		}


        /// <summary>
        /// Turns a numeric code straight into text. PF_SXGetError does the same job but returns a
        /// MITAI_RETURN_CODE and writes the text through its ref string.
        /// </summary>
        public abstract string GetMiTAIError(int SXErrorCode);
        /// <summary>
        /// Takes no PBX handle, unlike most calls below. Its inputs are flags, two folder paths and
        /// a media server count.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXInit(bool bInitAsResilient, bool sslSecurityEnabled, string logFolder, string cacheFolder, int mediaServers);
        public abstract MITAI_RETURN_CODE PF_SXShutdown();
        public abstract MITAI_RETURN_CODE PF_SetPBXClock(uint hPBX, int hour, int minute, int second);
        /// <summary>
        /// hPBX is passed by ref so the implementation can write the new handle into the caller's
        /// variable. That value is what most other members take as their first argument.
        /// PF_MiTAIDestroy takes it by ref as well, so it may write back too.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_MiTAICreate(ref uint hPBX);
        public abstract MITAI_RETURN_CODE PF_MiTAIDestroy(ref uint hPBX);
        public abstract MITAI_RETURN_CODE PF_SXGetError(int errorCode, ref string errorString);
        /// <summary>
        /// EVT is a struct passed by ref, so each call fills the caller's instance in place instead
        /// of returning a new one.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXReadEvent(uint hPBX, ref PF_MiTAI_EVENT EVT);
        public abstract MITAI_RETURN_CODE PF_SXAddTrust(PF_MiTAI_TRUST_BUNDLE_PATH trust);
        /// <summary>
        /// Uses the handle from PF_MiTAICreate along with the address, credentials and a keep-alive
        /// interval in seconds. The two event and error handles are passed as plain ints.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXOpenPBX(uint hPBX, string IP, string userId, string usrPwd, int iKeepAliveSecs, int iNewEventHandle32, int iCommErrorHandle32, bool bSetFeatureMonitors);
        public abstract MITAI_RETURN_CODE PF_SXClosePBX(uint hPBX);
        /// <summary>
        /// The four callback calls that follow take only the PBX handle and no device number.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXSetCallBack(uint hPBX);
        public abstract MITAI_RETURN_CODE PF_SXActivateCallback(uint hPBX);
        public abstract MITAI_RETURN_CODE PF_SXDeactivateCallbacks(uint hPBX);
        public abstract MITAI_RETURN_CODE PF_SXClearCallback(uint hPBX);
        /// <summary>
        /// Each monitor starter writes a monitor handle into hMON. The device operations below take
        /// that handle by value alongside the device number. PF_SXStopMonitor takes it back by ref.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXStartTrunkMonitor(uint hPBX, uint uiTrunkNumber, ref uint hMON);
        public abstract MITAI_RETURN_CODE PF_SXStartPathMonitor(uint hPBX, string pathDn, ref uint hMON);
        public abstract MITAI_RETURN_CODE PF_SXStartStationMonitor(uint hPBX, string extnDn, ref uint hMON);
        public abstract MITAI_RETURN_CODE PF_SXStopMonitor(uint hPBX, string dn, ref uint hMON);
        /// <summary>
        /// Unlike the starters, this takes its monitor handle by value, and so does the matching
        /// stop call.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXMonitorDeviceFeatures(uint hPBX, string dn, uint hDNMON);
        public abstract MITAI_RETURN_CODE PF_SXStopMonitorDeviceFeatures(uint hPBX, string DN, uint hDNMON);
        /// <summary>
        /// Writes hFEATMON. PF_SXStopFeatureMonitorAllACDDevices takes the same variable by ref.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXSetFeatureMonitorAllACDDevices(uint hPBX, ref uint hFEATMON);
        /// <summary>
        /// The line number comes after the ref handle, not next to baseDn. Callers must keep this
        /// argument order.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXStartLineMonitor(uint hPBX, string baseDn, ref uint hLINEMON, string lineDn);
        public abstract MITAI_RETURN_CODE PF_SXICPCommunicationUp(uint hPBX);
        public abstract MITAI_RETURN_CODE PF_SXSetAccountCode(uint hPBX, string dn, uint hMON, string accountCode);
        public abstract MITAI_RETURN_CODE PF_SXAgentLogin(uint hPBX, string extnDn, uint hMON, string agentId);
        public abstract MITAI_RETURN_CODE PF_SXAgentLogout(uint hPBX, string extnDn, uint hMON, string agentId);
        /// <summary>
        /// Same as PF_SXExtnSetMKB apart from the extra int reason code.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXExtnSetMKBWithReasonCode(uint hPBX, string extnDn, uint hMON, int iReasonCode);
        public abstract MITAI_RETURN_CODE PF_SXExtnSetMKB(uint hPBX, string extnDn, uint hMON);
        public abstract MITAI_RETURN_CODE PF_SXExtnRemoveMKB(uint hPBX, string extnDn, uint hMON);
        public abstract MITAI_RETURN_CODE PF_SXExtnSetDND(uint hPBX, string extnDn, uint hMON);
        public abstract MITAI_RETURN_CODE PF_SXExtnRemoveDND(uint hPBX, string extnDn, uint hMON);
        public abstract MITAI_RETURN_CODE PF_SXPathSetDND(uint hPBX, string pathDn, uint hMON);
        public abstract MITAI_RETURN_CODE PF_SXPathRemoveDND(uint hPBX, string pathDn, uint hMON);
        /// <summary>
        /// Reports each status flag as an int through its own ref parameter, along with the agent,
        /// hot desk and registration numbers. The return value carries only the outcome.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXQueryDNStatusAllAgent(uint hPBX, string dn, ref string agentDn, ref int iIsDND, ref int iIsMKBUSY, ref int iIsAUTOANS, ref int iHasMSGWTG, ref string hotDeskUserDN, ref string registrationDN);
        public abstract MITAI_RETURN_CODE PF_SXQueryDND(uint hPBX, string dn, uint hMON, ref int iIsDND);
        /// <summary>
        /// Writes a line count into iNumberOfMonitorableLines. PF_SXTranslateAllGetLineInfo then
        /// takes an int index and writes one line number and button number per call.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXTranslateAll(uint hPBX, string dn, ref int iNumberOfMonitorableLines);
        public abstract MITAI_RETURN_CODE PF_SXTranslateAllGetLineInfo(uint hPBX, int iLineIndex, ref string lineDn, ref int buttonNumber);
        public abstract MITAI_RETURN_CODE PF_SXMakeCall(uint hPBX, string dn, uint hMON, string sourceDn, string destinationDn, string callerIdDisplay, string callerNameDisplay);
        public abstract MITAI_RETURN_CODE PF_SXAnswerCall(uint hPBX, string dn, uint hMON);
        public abstract MITAI_RETURN_CODE PF_SXClearCall(uint hPBX, string dn, uint hMON);
        /// <summary>
        /// Besides the monitor handle, these call operations take a separate uint call id that
        /// names which call to act on.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXRedirectCall(uint hPBX, string dn, uint hMON, uint hCallidToRedirect, string redirectToDn);
        public abstract MITAI_RETURN_CODE PF_SXTapCall(uint hPBX, string pathDn, uint hPATHMON, uint hCallidToTap, string tapToDn);
        public abstract MITAI_RETURN_CODE PF_SXTapCallBack(uint hPBX, string pathDn, uint hPATHMON, uint hCallidToTap, string tapToDn, bool steup);
        public abstract MITAI_RETURN_CODE PF_SXConsultationCall(uint hPBX, string dn, uint hMON, uint hMonsCallID, string consultWithDn, string callerIdDisplay, string callerNameDisplay);
        public abstract MITAI_RETURN_CODE PF_SXCancelConsCall(uint hPBX, string dn, uint hMON, uint hMonsCallID);
        public abstract MITAI_RETURN_CODE PF_SXAlternateCall(uint hPBX, string dn, uint hMON, uint hMonsCallID);
        public abstract MITAI_RETURN_CODE PF_SXPickupCall(uint hPBX, string dn, uint hMON, string ringingDn, string monDn);
        public abstract MITAI_RETURN_CODE PF_SXConferenceCall(uint hPBX, string dn, uint hMON, uint hMonsCallID);
        public abstract MITAI_RETURN_CODE PF_SXListenCall(uint hPBX, string supervisorDn, uint hMON, uint hMonsCallID);
        /// <summary>
        /// The coach calls take no device number, only the monitor handle and an int mode.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXCoachCall(uint hPBX, uint hMON, int mode);
        public abstract MITAI_RETURN_CODE PF_SXCoachAll(uint hPBX, uint hMON, int mode);
        public abstract MITAI_RETURN_CODE PF_SXHoldCall(uint hPBX, string dn, uint hMON, uint hMonsCallID);
        public abstract MITAI_RETURN_CODE PF_SXRetrieveCall(uint hPBX, string dn, uint hMON, uint hMonsCallID, string holdDn);
        public abstract MITAI_RETURN_CODE PF_SXTransferCall(uint hPBX, string dn, uint hMON, uint hMonsCallID);
        public abstract MITAI_RETURN_CODE PF_SXExtnCancelWorkTimer(uint hPBX, string dn, uint hMON);
        public abstract MITAI_RETURN_CODE PF_SXTradeCall(uint hPBX, string dn, uint hMON);
        public abstract MITAI_RETURN_CODE PF_SXSplitConferenceCall(uint hPBX, string dn, uint hMON, uint hMonsCallID);
        public abstract MITAI_RETURN_CODE PF_SXOutpulseDigits(uint hPBX, string dn, uint hMON, string dtmfDigits);
        public abstract MITAI_RETURN_CODE PF_SXCamponCall(uint hPBX, string dn, uint hMON, uint hMonsCallID);
        public abstract MITAI_RETURN_CODE PF_SXSetCallMeBack(uint hPBX, string dn, uint hMON, uint hMonsCallID);
        public abstract MITAI_RETURN_CODE PF_SXSendCallbackMessage(uint hPBX, string dn, uint hMON, uint hMonsCallID);
        public abstract MITAI_RETURN_CODE PF_SXStopFeatureMonitorAllACDDevices(uint hPBX, ref uint hFEATMON);
        /// <summary>
        /// Same parameters as PF_SXMakeCall, with accCode inserted before the two display strings.
        /// All of these are strings, so a shifted argument still compiles.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXMakeCallWithAccountCode(uint hPBX, string dn, uint hMON, string sourceDn, string destinationDn, string accCode, string callerIdDisplay, string callerNameDisplay);
        public abstract MITAI_RETURN_CODE PF_SXNewCall(uint hPBX, uint hMON, uint hMonsCallID);
        public abstract MITAI_RETURN_CODE PF_SXSetAutoAnswer(uint hPBX, string dn, uint hMON);
        public abstract MITAI_RETURN_CODE PF_SXRemoveAutoAnswer(uint hPBX, string dn, uint hMON);
        /// <summary>
        /// Writes five pairs through ref parameters, each a forwarding number and its enabled flag.
        /// PF_SXAlterForwardingInfo takes the same ten values in the same order by value, so the
        /// two signatures mirror each other.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXQueryForwardingInfo(uint hPBX, string dn, uint hMON, ref string noAnswerExternalDn, ref bool noAnswerExternalEnabled, ref string noAnswerInternalDn, ref bool noAnswerInternalEnabled, ref string busyExternalDn, ref bool busyExternalEnabled, ref string busyInternalDn, ref bool busyInternalEnabled, ref string alwaysDn, ref bool alwaysEnabled);

        public abstract MITAI_RETURN_CODE PF_SXAlterForwardingInfo(uint hPBX, string dn, uint hMON, string noAnswerExternalDn, bool noAnswerExternalEnabled, string noAnswerInternalDn, bool noAnswerInternalEnabled, string busyExternalDn, bool busyExternalEnabled, string busyInternalDn, bool busyInternalEnabled, string alwaysDn, bool alwaysEnabled);

        public abstract MITAI_RETURN_CODE PF_SXStartAgentMonitor(uint hPBX, string extensionDn, ref uint hMON);
        /// <summary>
        /// Returns an int rather than a MITAI_RETURN_CODE, and takes the monitor handle by ref.
        /// </summary>
        public abstract int PF_SXIsPrimeLine(uint hPBX, ref uint hMON);

        public abstract MITAI_RETURN_CODE PF_SXHotDskUsrLogin(uint hPBX, string extensionDn, uint hMON, string userDn, string userPin);
        public abstract MITAI_RETURN_CODE PF_SXHotDskUsrLogout(uint hPBX, string extensionDn, uint hMON, string userDn);

        /// <summary>
        /// These settings calls take no PBX or monitor handle.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SetLocalIPAddressForMitai(string localIP);
        public abstract MITAI_RETURN_CODE PF_SetReportMitaiHadAnExceptionHandle(int mitaiExceptionHandle);
        public abstract MITAI_RETURN_CODE SetTrapOnEventFlag();
        public abstract MITAI_RETURN_CODE SetTrapOnMakeBusyFlag();
        public abstract MITAI_RETURN_CODE SetCongestionFlag(bool flag); 

        /// <summary>
        /// Fills the caller's PF_MITAI_CALL_INFO struct in place through ref.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXSnapShotInfoDevice(uint hPBX, string dn, ref PF_MITAI_CALL_INFO callInfo);

        public abstract MITAI_RETURN_CODE QueryAgentGroupPresence(uint hPBX, string dn, uint hMON);
        /// <summary>
        /// The group membership calls carry an invokerDn in addition to the agent and, where one
        /// applies, the group number.
        /// </summary>
        public abstract MITAI_RETURN_CODE AgentJoinGroup(uint pbx, uint monitorHandle, string agentDn, string groupDn, string invokerDn);
        public abstract MITAI_RETURN_CODE AgentLeaveGroup(uint pbx, uint monitorHandle, string agentDn, string groupDn, string invokerDn);
        public abstract MITAI_RETURN_CODE AgentJoinAllGroups(uint pbx, uint monitorHandle, string agentDn, string invokerDn);
        public abstract MITAI_RETURN_CODE AgentLeaveAllGroups(uint pbx, uint monitorHandle, string agentDn, string invokerDn);

        /// <summary>
        /// Returns the path details through ref structs and ints: names, four numbered DN slots,
        /// the interflow and unavailable numbers, and a command user struct.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXQueryPathInfo(uint hPBX, ref PF_MiTAI_DN PATH_DN, uint hPATHMON, ref int iAgentGroupsInPath, ref int iPathProrityNumber, ref PF_FIRST_AND_LAST_MiTAI_NAME FullName,
            ref PF_MiTAI_DN FIRST_RAD_DN, ref PF_MiTAI_DN SECOND_RAD_DN, ref PF_MiTAI_DN THIRD_RAD_DN, ref PF_MiTAI_DN FOURTH_RAD_DN,
            ref int iInterflowIsEnabled, ref PF_MiTAI_DN INTERFLOW_DN, ref PF_MiTAI_DN UNAVAILABLE_DN, ref PF_MiTAI_COMMAND_USER USER);

        /// <summary>
        /// Selects an agent by its int position within the group number passed in AGRP_DN.
        /// Everything else comes back through ref.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXQueryAgentInfo(uint hPBX, ref PF_MiTAI_DN AGRP_DN, int iIndexInAgentGroup, uint hAgentMON, ref PF_MiTAI_DN AGENT_DN,
            ref PF_MiTAI_DN EXTN_DN, ref PF_FIRST_AND_LAST_MiTAI_NAME FullName, ref int iSkillLevelInThisAgentGroup, ref PF_MiTAI_COMMAND_USER USER);

        /// <summary>
        /// Selects an agent group by its int position within the path. The group and its agent
        /// count come back through ref.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXQueryAgentGroupInfo(uint hPBX, ref PF_MiTAI_DN PATH_DN, int iIndexInPath, uint hAGRPMON, ref PF_MiTAI_DN AGRP_DN, 
            ref PF_FIRST_AND_LAST_MiTAI_NAME FullName, ref int iNumberOfAgentsInAgentGroup, ref PF_MiTAI_COMMAND_USER USER);

        /// <summary>
        /// Writes the line type as an SXDeviceType enum through ref, together with a group member
        /// int and name structs.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXLineInformation(uint hPBX, ref PF_MiTAI_DN LINE_DN, ref SXDeviceType eLineType, ref int iMemberInLineGrp, 
            ref PF_FIRST_AND_LAST_MiTAI_NAME FullName, ref PF_MiTAI_COMMAND_USER USER);

        /// <summary>
        /// These external login, logout and reseize calls take a device number and a monitor handle
        /// but no agent id.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXExternalAgentLogin(uint hPBX, string userDN, uint hMON);
        public abstract MITAI_RETURN_CODE PF_SXExternalAgentLogout(uint hPBX, string userDN, uint hMON);
        public abstract MITAI_RETURN_CODE PF_SXExternalHotDskUsrLogin(uint hPBX, string dn, uint hMON, string userPin);
        public abstract MITAI_RETURN_CODE PF_SXExternalHotDskUsrLogout(uint hPBX, string dn, uint hMON);
        public abstract MITAI_RETURN_CODE PF_SXCancelReseizeTimer(uint hPBX, string extensionDn, uint hMON);

        /// <summary>
        /// Takes both the extension and agent numbers plus the PIN, and reports only through its
        /// return code.
        /// </summary>
        public abstract MITAI_RETURN_CODE PF_SXHotDeskPinTest(uint hPBX, string extensionDn, uint hMON, string agentDn, string userPin);

	}
}
