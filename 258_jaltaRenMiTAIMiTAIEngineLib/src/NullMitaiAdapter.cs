/*
 * Stands in for the MiTAI adaptor, so that code needing a MitaiAdaptor instance can be built and
 * wired up without any connection to a PBX. Every override here throws as soon as it is called;
 * none returns a result, fills a ref argument or touches state, and the class holds no fields.
 * Creating an instance is therefore harmless, but the first adaptor call made through it ends that
 * call path with an exception instead of a return code. Callers that branch on return codes never
 * reach those branches while this adaptor is in use.
 */
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib
{
    /// <summary>
    /// A simple class that satisfies dependencies in the MiTAI Engine but will not work if
    /// you are expecting the MiTAI engine to perform operations
    /// </summary>
    class NullMitaiAdapter : MitaiAdaptor
    {
        /// <summary>
        /// Initialisation is the only member whose exception carries a message, and that message
        /// points the reader to a different assembly to reference. The resilience and security
        /// flags, the log and cache folders and the media server count are all ignored.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXInit(bool bInitAsResilient, bool sslSecurityEnabled, string logFolder, string cacheFolder, int mediaServers)
        {
            throw new System.NotImplementedException("This is not the MiTAI Engine you are looking for. In order to communicate with directly to MiTAI please reference "
                + "jaltaRen.MiTAI.Interop.dll");
        }

        /// <summary>
        /// Shutdown throws like the other members, so teardown code that goes through this adaptor
        /// should not expect a return code to come back.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXShutdown()
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The hour, minute and second are not range-checked or stored; the call throws before any
        /// of them is used.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SetPBXClock(uint hPBX, int hour, int minute, int second)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Because the method throws before assigning, the caller's hPBX variable keeps whatever
        /// value it held before the call.
        /// </summary>
        public override MITAI_RETURN_CODE PF_MiTAIDestroy(ref uint hPBX)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// errorString is passed by reference, so when this throws the caller's string is left
        /// exactly as it was passed in, null included.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXGetError(int errorCode, ref string errorString)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Reading an event throws, so an event loop built on this adaptor stops at its first read,
        /// and the EVT struct passed by reference is not written.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXReadEvent(uint hPBX, ref PF_MiTAI_EVENT EVT)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The trunk, path and station monitor starters share one shape: a PBX handle, a target and
        /// a ref monitor handle. That handle is never assigned here, so a caller that catches the
        /// exception and then uses hMON still holds its earlier value.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXStartTrunkMonitor(uint hPBX, uint uiTrunkNumber, ref uint hMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXStartPathMonitor(uint hPBX, string pathDn, ref uint hMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXStartStationMonitor(uint hPBX, string extnDn, ref uint hMON)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Setting an account code throws whatever dn, monitor handle or code text is given.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXSetAccountCode(uint hPBX, string dn, uint hMON, string accountCode)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Agent login and logout take the same four arguments and both throw without reading any
        /// of them, so neither changes anything.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXAgentLogin(uint hPBX, string extnDn, uint hMON, string agentId)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXAgentLogout(uint hPBX, string extnDn, uint hMON, string agentId)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The reason-code variant and the plain variant below throw alike; iReasonCode is not
        /// range-checked, so even a negative value reaches the same throw.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXExtnSetMKBWithReasonCode(uint hPBX, string extnDn, uint hMON, int iReasonCode)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXExtnSetMKB(uint hPBX, string extnDn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXExtnRemoveMKB(uint hPBX, string extnDn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The set and remove pairs for extensions and paths each throw, so a set followed by a
        /// remove leaves no trace in this class.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXExtnSetDND(uint hPBX, string extnDn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXExtnRemoveDND(uint hPBX, string extnDn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXPathSetDND(uint hPBX, string pathDn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXPathRemoveDND(uint hPBX, string pathDn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// SetCongestionFlag throws for both true and false.
        /// </summary>
        public override MITAI_RETURN_CODE SetCongestionFlag(bool flag)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Querying agent group presence throws instead of returning a status code.
        /// </summary>
        public override MITAI_RETURN_CODE QueryAgentGroupPresence(uint hPBX, string dn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The four group-membership methods take the PBX handle, the monitor handle, the agent DN
        /// and the invoker DN, plus a group DN for the single-group pair; none of them reads these
        /// values before throwing.
        /// </summary>
        public override MITAI_RETURN_CODE AgentJoinGroup(uint pbx, uint monitorHandle, string agentDn, string groupDn, string invokerDn)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE AgentLeaveGroup(uint pbx, uint monitorHandle, string agentDn, string groupDn, string invokerDn)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// AgentJoinAllGroupsCommand calls a method with this name and argument order on its
        /// Adaptor; when that adaptor is this class the call throws before any return code exists.
        /// </summary>
        public override MITAI_RETURN_CODE AgentJoinAllGroups(uint pbx, uint monitorHandle, string agentDn, string invokerDn)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE AgentLeaveAllGroups(uint pbx, uint monitorHandle, string agentDn, string invokerDn)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The path query has many ref outputs, from the agent group count and priority number to
        /// the four RAD DNs and the interflow and unavailable DNs. Because it throws first, every
        /// one of them keeps the value the caller supplied.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXQueryPathInfo(uint hPBX, ref PF_MiTAI_DN PATH_DN, uint hPATHMON, ref int iAgentGroupsInPath, ref int iPathProrityNumber,
            ref PF_FIRST_AND_LAST_MiTAI_NAME FullName, ref PF_MiTAI_DN FIRST_RAD_DN, ref PF_MiTAI_DN SECOND_RAD_DN, ref PF_MiTAI_DN THIRD_RAD_DN, ref PF_MiTAI_DN FOURTH_RAD_DN, 
            ref int iInterflowIsEnabled, ref PF_MiTAI_DN INTERFLOW_DN, ref PF_MiTAI_DN UNAVAILABLE_DN, 
            ref PF_MiTAI_COMMAND_USER USER)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// iIndexInAgentGroup is not bounds-checked, and the ref outputs, skill level included, are
        /// left untouched.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXQueryAgentInfo(uint hPBX, ref PF_MiTAI_DN AGRP_DN, int iIndexInAgentGroup, uint hAgentMON,
            ref PF_MiTAI_DN AGENT_DN, ref PF_MiTAI_DN EXTN_DN, ref PF_FIRST_AND_LAST_MiTAI_NAME FullName,
            ref int iSkillLevelInThisAgentGroup, ref PF_MiTAI_COMMAND_USER USER)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The agent group query likewise leaves iNumberOfAgentsInAgentGroup and the name struct
        /// exactly as passed.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXQueryAgentGroupInfo(uint hPBX, ref PF_MiTAI_DN PATH_DN, int iIndexInPath, uint hAGRPMON,
            ref PF_MiTAI_DN AGRP_DN, ref PF_FIRST_AND_LAST_MiTAI_NAME FullName, ref int iNumberOfAgentsInAgentGroup, ref PF_MiTAI_COMMAND_USER USER)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// eLineType is left unchanged, so a caller that switches on it after catching the
        /// exception sees its own initial value.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXLineInformation(uint hPBX, ref PF_MiTAI_DN LINE_DN, ref SXDeviceType eLineType,
            ref int iMemberInLineGrp, ref PF_FIRST_AND_LAST_MiTAI_NAME FullName, ref PF_MiTAI_COMMAND_USER USER)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// None of the int flags is set; each ref argument, both string outputs included, keeps its
        /// incoming value.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXQueryDNStatusAllAgent(uint hPBX, string dn, ref string agentDn,
            ref int iIsDND, ref int iIsMKBUSY, ref int iIsAUTOANS, ref int iHasMSGWTG, ref string hotDeskUserDN, ref string registrationDN)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXQueryDND(uint hPBX, string dn, uint hMON, ref int iIsDND)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// A caller that uses iNumberOfMonitorableLines as the loop bound for
        /// PF_SXTranslateAllGetLineInfo gets no count from here, because the ref value is never
        /// written.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXTranslateAll(uint hPBX, string dn, ref int iNumberOfMonitorableLines)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXTranslateAllGetLineInfo(uint hPBX, int iLineIndex, ref string lineDn, ref int buttonNumber)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Call setup throws before the source DN, the destination DN or either caller ID text is
        /// looked at.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXMakeCall(uint hPBX, string dn, uint hMON, string sourceDn, string destinationDn,
            string callerIdDisplay, string callerNameDisplay)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Answer, clear, redirect and tap all throw, and none of them validates the call ids
        /// passed in.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXAnswerCall(uint hPBX, string dn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXClearCall(uint hPBX, string dn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXRedirectCall(uint hPBX, string dn, uint hMON, uint hCallidToRedirect, string redirectToDn)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXTapCall(uint hPBX, string pathDn, uint hPATHMON, uint hCallidToTap, string tapToDn)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The steup flag is ignored, like every other argument.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXTapCallBack(uint hPBX, string pathDn, uint hPATHMON, uint hCallidToTap, string tapToDn, bool steup)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Consultation, cancel and alternate each take an existing call id and throw without
        /// reading it.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXConsultationCall(uint hPBX, string dn, uint hMON, uint hMonsCallID, string consultWithDn,
            string callerIdDisplay, string callerNameDisplay)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXCancelConsCall(uint hPBX, string dn, uint hMON, uint hMonsCallID)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXAlternateCall(uint hPBX, string dn, uint hMON, uint hMonsCallID)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXPickupCall(uint hPBX, string dn, uint hMON, string ringingDn, string monDn)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXConferenceCall(uint hPBX, string dn, uint hMON, uint hMonsCallID)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXListenCall(uint hPBX, string supervisorDn, uint hMON, uint hMonsCallID)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// callInfo is passed by reference and left as given.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXSnapShotInfoDevice(uint hPBX, string dn, ref PF_MITAI_CALL_INFO callInfo)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// mode has no range check here; any value, in this method or in PF_SXCoachAll, reaches the
        /// throw.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXCoachCall(uint hPBX, uint hMON, int mode)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXCoachAll(uint hPBX, uint hMON, int mode)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXHoldCall(uint hPBX, string dn, uint hMON, uint hMonsCallID)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// holdDn is not compared with dn; the retrieve throws before either one is used.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXRetrieveCall(uint hPBX, string dn, uint hMON, uint hMonsCallID, string holdDn)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXTransferCall(uint hPBX, string dn, uint hMON, uint hMonsCallID)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXExtnCancelWorkTimer(uint hPBX, string dn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXTradeCall(uint hPBX, string dn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXSplitConferenceCall(uint hPBX, string dn, uint hMON, uint hMonsCallID)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// dtmfDigits is not parsed; the throw comes before any digit is handled.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXOutpulseDigits(uint hPBX, string dn, uint hMON, string dtmfDigits)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXCamponCall(uint hPBX, string dn, uint hMON, uint hMonsCallID)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXSetCallMeBack(uint hPBX, string dn, uint hMON, uint hMonsCallID)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXSendCallbackMessage(uint hPBX, string dn, uint hMON, uint hMonsCallID)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The feature monitor handle is passed by reference and is not cleared when this throws.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXStopFeatureMonitorAllACDDevices(uint hPBX, ref uint hFEATMON)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Takes the same arguments as PF_SXMakeCall plus accCode, and all eight are ignored.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXMakeCallWithAccountCode
        (
            uint hPBX,
            string dn,
            uint hMON,
            string sourceDn,
            string destinationDn,
            string accCode,
            string callerIdDisplay,
            string callerNameDisplay
        )
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXNewCall(uint hPBX, uint hMON, uint hMonsCallID)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXSetAutoAnswer(uint hPBX, string dn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXRemoveAutoAnswer(uint hPBX, string dn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The five DN and enabled pairs are all passed by reference and stay as passed; a bool the
        /// caller set to false still reads false after the exception.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXQueryForwardingInfo
        (
            uint hPBX,
            string dn,
            uint hMON,
            ref string noAnswerExternalDn,
            ref bool noAnswerExternalEnabled,
            ref string noAnswerInternalDn,
            ref bool noAnswerInternalEnabled,
            ref string busyExternalDn,
            ref bool busyExternalEnabled,
            ref string busyInternalDn,
            ref bool busyInternalEnabled,
            ref string alwaysDn,
            ref bool alwaysEnabled
        )
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The alter counterpart takes the same five pairs by value; nothing is stored, so a later
        /// query cannot show a change made here.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXAlterForwardingInfo
        (
            uint hPBX,
            string dn,
            uint hMON,
            string noAnswerExternalDn,
            bool noAnswerExternalEnabled,
            string noAnswerInternalDn,
            bool noAnswerInternalEnabled,
            string busyExternalDn,
            bool busyExternalEnabled,
            string busyInternalDn,
            bool busyInternalEnabled,
            string alwaysDn,
            bool alwaysEnabled
        )
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXStartAgentMonitor(uint hPBX, string extensionDn, ref uint hMON)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Unlike most members this returns an int rather than a MITAI_RETURN_CODE, yet it throws
        /// all the same, so no int result is ever produced.
        /// </summary>
        public override int PF_SXIsPrimeLine(uint hPBX, ref uint hMON)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The hot desk login methods and the PIN test take the user PIN as a string; none of them
        /// keeps or compares it.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXHotDskUsrLogin(uint hPBX, string extensionDn, uint hMON, string userDn, string userPin)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXHotDskUsrLogout(uint hPBX, string extensionDn, uint hMON, string userDn)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXExternalHotDskUsrLogin(uint hPBX, string dn, uint hMON, string userPin)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXExternalHotDskUsrLogout(uint hPBX, string dn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// External agent login and logout use only userDn and the monitor handle, and both throw.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXExternalAgentLogin(uint hPBX, string userDn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXExternalAgentLogout(uint hPBX, string userDn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXCancelReseizeTimer(uint hPBX, string extensionDn, uint hMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXHotDeskPinTest(uint hPBX, string extensionDn, uint hMON, string userDn, string userPin)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Callers that turn error codes into text through this method get an exception in place of
        /// a string, just as with PF_SXGetError above.
        /// </summary>
        public override string GetMiTAIError(int SXErrorCode)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Creating a PBX handle throws and never assigns hPBX, so the open, callback and close
        /// methods below never receive a handle produced here.
        /// </summary>
        public override MITAI_RETURN_CODE PF_MiTAICreate(ref uint hPBX)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The IP, the credentials, the keep-alive seconds, the two 32-bit handle integers and the
        /// feature-monitor flag are all ignored, and nothing is retained before the throw.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXOpenPBX
        (
            uint hPBX, string IP,
            string userId,
            string usrPwd,
            int iKeepAliveSecs,
            int iNewEventHandle32,
            int iCommErrorHandle32,
            bool bSetFeatureMonitors
        )
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXAddTrust(PF_MiTAI_TRUST_BUNDLE_PATH trust)
        {
            throw new System.NotFiniteNumberException();
        }

        public override MITAI_RETURN_CODE PF_SXClosePBX(uint hPBX)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The set, activate, deactivate and clear callback methods each throw, so no callback
        /// registration is kept from one call to the next.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXSetCallBack(uint hPBX)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXActivateCallback(uint hPBX)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXDeactivateCallbacks(uint hPBX)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXClearCallback(uint hPBX)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Stopping a monitor leaves the ref hMON unchanged.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXStopMonitor(uint hPBX, string dn, ref uint hMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXMonitorDeviceFeatures(uint hPBX, string dn, uint hDNMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXStopMonitorDeviceFeatures(uint hPBX, string DN, uint hDNMON)
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE PF_SXSetFeatureMonitorAllACDDevices(uint hPBX, ref uint hFEATMON)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The line monitor takes both baseDn and lineDn, and hLINEMON is not written.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXStartLineMonitor(uint hPBX, string baseDn, ref uint hLINEMON, string lineDn)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The ICP communication check throws rather than reporting any state.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXICPCommunicationUp(uint hPBX)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// localIP is not parsed or validated before the throw.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SetLocalIPAddressForMitai(string localIP)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// The exception handle integer is ignored.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SetReportMitaiHadAnExceptionHandle(int mitaiExceptionHandle)
        {
            throw new System.NotImplementedException();
        }

        /// <summary>
        /// Both trap flag setters take no arguments, and each one throws.
        /// </summary>
        public override MITAI_RETURN_CODE SetTrapOnEventFlag()
        {
            throw new System.NotImplementedException();
        }

        public override MITAI_RETURN_CODE SetTrapOnMakeBusyFlag()
        {
            throw new System.NotImplementedException();
        }
    }
}
