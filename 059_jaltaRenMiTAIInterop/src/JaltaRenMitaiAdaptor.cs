/*
 * Adapts the abstract MitaiAdaptor operations onto the static MiTAIBase engine calls. Most
 * overrides wrap plain strings in the engine's structs (DN, DTMF, IP, forwarding and caller
 * display structs), forward the call, and hand back the engine's return code. Query methods copy
 * results out of those structs into the caller's ref arguments. Two user structs are shared across
 * calls: systemUser is used only when opening and closing a PBX connection, and defaultUser is
 * passed to most device and call commands. The handles created by PF_MiTAICreate and returned by
 * the monitor-start methods are the values later passed back in as hPBX and hMON.
 */
using System;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;

namespace jaltaRen.MiTAI.Interop
{
    public  class JaltaRenMitaiAdaptor: MitaiAdaptor
    {      
        /// <summary>
        /// Credentials used only by PF_SXOpenPBX and PF_SXClosePBX; PF_SXOpenPBX overwrites them,
        /// so closing uses whatever the most recent open supplied.
        /// </summary>
        private PF_MiTAI_COMMAND_USER systemUser;
        /// <summary>
        /// User passed by ref to most device and call commands. The constructor sets only its user
        /// ID, so its password field keeps its default value.
        /// </summary>
        private PF_MiTAI_COMMAND_USER defaultUser;

        /// <summary>
        /// Seeds both user structs in place before any engine call, so even a close or command
        /// issued before PF_SXOpenPBX passes a populated user ID.
        /// </summary>
        public JaltaRenMitaiAdaptor()
        {
            systemUser.m_strUserID = "system";
            systemUser.m_strUserPwd = "default";

            defaultUser.m_strUserID = "pfMitaiData";
        }

        /// <summary>
        /// Only the cache and log folders are set on the init params; the resilience flag, SSL flag
        /// and media server count go to the engine as separate arguments.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXInit(bool bInitAsResilient, bool sslSecurityEnabled, string logFolder, string cacheFolder,
            int mediaServers)
        {
            PF_MiTAI_DRIVER_INIT_PARAMS pf_init_params = new PF_MiTAI_DRIVER_INIT_PARAMS();

            pf_init_params.CacheFolder = cacheFolder;
            pf_init_params.LogFolder = logFolder;

            // The SSL flag is only turned into a readable label for the debug log, and the log
            // entry is tagged with the MitaiSession type; the boolean itself is what reaches the
            // engine.
            Logger.Log(Level.DEBUG, new Token(typeof(MitaiSession)),
                "Initializing MiTAI with SSLSecurityEnabled: [{0}]",
                sslSecurityEnabled ? "HIGH_SSL_SECURITY" : "LOW_SSL_SECURITY");
            
            // The params are passed by ref, so anything the engine writes into them stays in this
            // local and is dropped when the method returns.
            return MiTAIBase.PF_SXInit(bInitAsResilient, sslSecurityEnabled, ref pf_init_params, mediaServers);          
        }

        public override MITAI_RETURN_CODE PF_SXShutdown()
        {
            return MiTAIBase.PF_SXShutdown();
        }

        public override MITAI_RETURN_CODE PF_SetPBXClock(uint hPBX, int hour, int minute, int second)
        {
            return MiTAIBase.PF_SetPBXClock(hPBX, hour, minute, second);
        }

        /// <summary>
        /// The engine writes the new PBX handle into hPBX; that value is the hPBX every other call
        /// on this adaptor expects.
        /// </summary>
        public override MITAI_RETURN_CODE PF_MiTAICreate(ref uint hPBX)
        {
            return MiTAIBase.PF_MiTAICreate(ref hPBX);
        }

        /// <summary>
        /// hPBX is passed by ref, so the engine can change the caller's handle variable while
        /// destroying it.
        /// </summary>
        public override MITAI_RETURN_CODE PF_MiTAIDestroy(ref uint hPBX)
        {
            return MiTAIBase.PF_MiTAIDestroy(ref hPBX);
        }

        /// <summary>
        /// Fetches the engine's text for an error code through a temporary error struct. The
        /// struct's text is copied out even when the engine reports failure, so callers should
        /// check the return code before trusting errorString.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXGetError(int errorCode, ref string errorString)
        {
            PF_MiTAI_ERROR PF_Err =new PF_MiTAI_ERROR();
            MITAI_RETURN_CODE ret = MiTAIBase.PF_SXGetError(errorCode, ref PF_Err);
            errorString = PF_Err.m_strError;
            return ret;             
        }

        /// <summary>
        /// The event struct is filled in place through the caller's own ref, so no copying back is
        /// needed here.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXReadEvent(uint hPBX, ref PF_MiTAI_EVENT EVT)
        {
            return MiTAIBase.PF_SXReadEvent(hPBX, ref EVT);
        }

        public override MITAI_RETURN_CODE PF_SXAddTrust(PF_MiTAI_TRUST_BUNDLE_PATH trust)
        {
            // The ref points at this method's own parameter, so anything the engine writes into
            // the trust struct is not seen by the caller.
            return MiTAIBase.PF_SXAddTrust(ref trust);    
        }

        /// <summary>
        /// Opens the connection with the caller's credentials and IP. The keep-alive interval, both
        /// handle ints and the feature-monitor flag are forwarded to the engine unchanged.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXOpenPBX(uint hPBX, string IP, string userId, string usrPwd, int iKeepAliveSecs, int iNewEventHandle32,
             int iCommErrorHandle32, bool bSetFeatureMonitors)
        {
             // Overwriting the shared systemUser here is what makes PF_SXClosePBX use the same
             // credentials; it also replaces the values the constructor set.
             systemUser.m_strUserID = userId;
             systemUser.m_strUserPwd = usrPwd;

             // The port is always sent as 0; only the address string comes from the caller.
             PF_MiTAI_IP ipInfo = BuildAddressStruct(IP);

             return MiTAIBase.PF_SXOpenPBX(hPBX, ref ipInfo, iKeepAliveSecs,
                                                                iNewEventHandle32, iCommErrorHandle32,
                                                                bSetFeatureMonitors, ref systemUser);           
        }

        public override MITAI_RETURN_CODE PF_SXClosePBX(uint hPBX)
        {
            // No credentials are passed in; the close reuses systemUser as last set by
            // PF_SXOpenPBX, or the constructor values if no open happened.
            return MiTAIBase.PF_SXClosePBX(hPBX, ref systemUser);
        }

        public override MITAI_RETURN_CODE PF_SXSetCallBack(uint hPBX)
        {
            return MiTAIBase.PF_SXSetCallBack(hPBX);
        }

        public override MITAI_RETURN_CODE PF_SXActivateCallback(uint hPBX)
        {
            return MiTAIBase.PF_SXActivateCallback(hPBX);
        }

        public override MITAI_RETURN_CODE PF_SXDeactivateCallbacks(uint hPBX)
        {
            return MiTAIBase.PF_SXDeactivateCallbacks(hPBX);
        }

        public override MITAI_RETURN_CODE PF_SXClearCallback(uint hPBX)
        {
            return MiTAIBase.PF_SXClearCallback(hPBX);
        }

        //monitorHandle obtained here
        public override MITAI_RETURN_CODE PF_SXStartTrunkMonitor(uint hPBX, uint uiTrunkNumber, ref uint hMON)
        {
            // The engine writes the new monitor handle into hMON; callers pass that handle to the
            // device and call commands below.
            return MiTAIBase.PF_SXStartTrunkMonitor(hPBX, uiTrunkNumber, ref hMON, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXStartPathMonitor(uint hPBX,string pathDn, ref uint hMON)
        {
            // Path and station monitors differ only in the engine entry point; both wrap the DN
            // string and receive the monitor handle through hMON.
            PF_MiTAI_DN PATH_DN = GetMitaiDnStruct(pathDn);                            
            return MiTAIBase.PF_SXStartPathMonitor(hPBX, ref PATH_DN, ref hMON, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXStartStationMonitor(uint hPBX,string extnDn, ref uint hMON)
        {
            PF_MiTAI_DN EXTN_DN =GetMitaiDnStruct(extnDn);
            return MiTAIBase.PF_SXStartStationMonitor(hPBX, ref EXTN_DN, ref hMON, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXStopMonitor(uint hPBX,string dn, ref uint hMON)
        {
            // hMON is passed by ref here too, so the engine may change the caller's monitor handle
            // while stopping it.
            var DN = GetMitaiDnStruct(dn);
            return MiTAIBase.PF_SXStopMonitor(hPBX, ref DN, ref hMON, ref defaultUser);
        }

        /// <summary>
        /// hDNMON is passed by value and is not changed, unlike the handles in the start and stop
        /// methods.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXMonitorDeviceFeatures(uint hPBX,string dn, uint hDNMON)
        {
            var DN = GetMitaiDnStruct(dn);
            return MiTAIBase.PF_SXMonitorDeviceFeatures(hPBX, ref DN, hDNMON, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXStopMonitorDeviceFeatures(uint hPBX,string DN, uint hDNMON)
        {
            PF_MiTAI_DN acdDN = GetMitaiDnStruct(DN);
            return MiTAIBase.PF_SXStopMonitorDeviceFeatures( hPBX, ref acdDN,  hDNMON, ref defaultUser);
        }

        /// <summary>
        /// Starts one feature monitor for all ACD devices; the engine writes its handle into
        /// hFEATMON, which PF_SXStopFeatureMonitorAllACDDevices later takes.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXSetFeatureMonitorAllACDDevices(uint hPBX, ref uint hFEATMON)
        {
            return MiTAIBase.PF_SXSetFeatureMonitorAllACDDevices(hPBX, ref hFEATMON, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXStartLineMonitor(uint hPBX,string baseDn, ref uint hLINEMON,string lineDn)
        {
            // Two DNs go to the engine: the base DN and the line DN, each wrapped separately. The
            // line handle comes back through hLINEMON.
            PF_MiTAI_DN BASEDN = GetMitaiDnStruct(baseDn);
            PF_MiTAI_DN acdDN = GetMitaiDnStruct(lineDn);

            return MiTAIBase.PF_SXStartLineMonitor(hPBX, ref BASEDN, ref hLINEMON, ref acdDN, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXICPCommunicationUp(uint hPBX)
        {
            return MiTAIBase.PF_SXICPCommunicationUp(hPBX);
        }

        public override MITAI_RETURN_CODE PF_SXSetAccountCode(uint hPBX,string dn, uint hMON,string accountCode)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);
            // The account code is not a directory number but is still carried in a DN struct,
            // since GetMitaiDnStruct only copies the string in.
            PF_MiTAI_DN ACC = GetMitaiDnStruct(accountCode);

            return MiTAIBase.PF_SXSetAccountCode(hPBX, ref DN, hMON, ref ACC, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXAgentLogin(uint hPBX,string extnDn, uint hMON,string agentId)
        {
            PF_MiTAI_DN EXTN_DN = GetMitaiDnStruct(extnDn);
            // The agent ID travels in a DN struct as well; login and logout build the same pair of
            // structs and differ only in the engine call.
            PF_MiTAI_DN AGT = GetMitaiDnStruct(agentId);

            return MiTAIBase.PF_SXAgentLogin(hPBX, ref EXTN_DN, hMON, ref AGT, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXAgentLogout(uint hPBX, string extnDn, uint hMON, string agentId) 
        {
            PF_MiTAI_DN EXTN_DN = GetMitaiDnStruct(extnDn);
            PF_MiTAI_DN AGT = GetMitaiDnStruct(agentId);

            return MiTAIBase.PF_SXAgentLogout(hPBX, ref EXTN_DN, hMON, ref AGT, ref defaultUser);
        }

        /// <summary>
        /// The reason code is forwarded unchanged; PF_SXExtnSetMKB is the variant with no reason
        /// code.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXExtnSetMKBWithReasonCode(uint hPBX,string extnDn, uint hMON, int iReasonCode)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(extnDn);

            return MiTAIBase.PF_SXExtnSetMKBWithReasonCode(hPBX, ref DN, hMON, iReasonCode, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXExtnSetMKB(uint hPBX,string extnDn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(extnDn);

            return MiTAIBase.PF_SXExtnSetMKB(hPBX, ref DN, hMON, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXExtnRemoveMKB(uint hPBX,string extnDn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(extnDn);

            return MiTAIBase.PF_SXExtnRemoveMKB(hPBX, ref DN, hMON, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXExtnSetDND(uint hPBX,string extnDn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(extnDn);

            return MiTAIBase.PF_SXExtnSetDND(hPBX, ref DN, hMON, ref defaultUser);
        }
        public override MITAI_RETURN_CODE PF_SXExtnRemoveDND(uint hPBX,string extnDn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(extnDn);            
            return MiTAIBase.PF_SXExtnRemoveDND(hPBX, ref DN, hMON, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXPathSetDND(uint hPBX,string pathDn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(pathDn);

            return MiTAIBase.PF_SXPathSetDND(hPBX, ref DN, hMON, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXPathRemoveDND(uint hPBX, string pathDn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(pathDn);

            return MiTAIBase.PF_SXPathRemoveDND(hPBX, ref DN, hMON, ref defaultUser);
        }
        /// <summary>
        /// Takes no PBX handle, so the flag goes to the engine as a whole rather than to one
        /// connection.
        /// </summary>
        public override MITAI_RETURN_CODE SetCongestionFlag(bool flag)
        {
            return MiTAIBase.SetCongestionFlag(flag);
        }

        /// <summary>
        /// Unlike most commands, no user struct is passed here.
        /// </summary>
        public override MITAI_RETURN_CODE QueryAgentGroupPresence(uint hPBX,string dn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);

            return MiTAIBase.QueryAgentGroupPresence(hPBX, ref DN, hMON);
        }

        /// <summary>
        /// The group-membership calls pass an invoker DN instead of defaultUser. Each string gets
        /// its own DN struct.
        /// </summary>
        public override MITAI_RETURN_CODE AgentJoinGroup(uint pbx, uint monitorHandle, string agentDn, string groupDn,string invokerDn)
        {
            PF_MiTAI_DN AGENT_DN =GetMitaiDnStruct(agentDn); 
            PF_MiTAI_DN AGRP_DN = GetMitaiDnStruct(groupDn);
            PF_MiTAI_DN invokerDN = GetMitaiDnStruct(invokerDn); 
            
            return MiTAIBase.AgentJoinGroup(pbx, monitorHandle, ref AGENT_DN, ref AGRP_DN, ref invokerDN);           
        }

        public override MITAI_RETURN_CODE AgentLeaveGroup(uint pbx, uint monitorHandle, string agentDn, string groupDn, string invokerDn)

        {
            PF_MiTAI_DN AGENT_DN = GetMitaiDnStruct(agentDn);
            PF_MiTAI_DN AGRP_DN = GetMitaiDnStruct(groupDn);
            PF_MiTAI_DN invokerDN = GetMitaiDnStruct(invokerDn);

            return MiTAIBase.AgentLeaveGroup(pbx, monitorHandle, ref AGENT_DN, ref AGRP_DN, ref invokerDN);            
        }

        /// <summary>
        /// Same as AgentJoinGroup but with no group DN, so the engine gets only the agent and
        /// invoker.
        /// </summary>
        public override MITAI_RETURN_CODE AgentJoinAllGroups(uint pbx, uint monitorHandle, string agentDn, string invokerDn)
        {
            PF_MiTAI_DN AGENT_DN = GetMitaiDnStruct(agentDn);
            PF_MiTAI_DN invokerDN = GetMitaiDnStruct(invokerDn);

            return MiTAIBase.AgentJoinAllGroups(pbx, monitorHandle, ref AGENT_DN, ref invokerDN);           
        }

        public override MITAI_RETURN_CODE AgentLeaveAllGroups(uint pbx, uint monitorHandle, string agentDn, string invokerDn)
        {
            PF_MiTAI_DN AGENT_DN = GetMitaiDnStruct(agentDn);
            PF_MiTAI_DN invokerDN = GetMitaiDnStruct(invokerDn);

            return MiTAIBase.AgentLeaveAllGroups(pbx, monitorHandle, ref AGENT_DN, ref invokerDN);            
        }

        /// <summary>
        /// A direct pass-through. The caller builds every struct, including its own USER, and the
        /// engine fills the outputs through the caller's refs; no conversion happens here.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXQueryPathInfo(uint hPBX, ref PF_MiTAI_DN PATH_DN, uint hPATHMON, ref int iAgentGroupsInPath, ref int iPathProrityNumber, ref PF_FIRST_AND_LAST_MiTAI_NAME FullName, ref PF_MiTAI_DN FIRST_RAD_DN, ref PF_MiTAI_DN SECOND_RAD_DN, ref PF_MiTAI_DN THIRD_RAD_DN, ref PF_MiTAI_DN FOURTH_RAD_DN, ref int iInterflowIsEnabled, ref PF_MiTAI_DN INTERFLOW_DN, ref PF_MiTAI_DN UNAVAILABLE_DN, ref PF_MiTAI_COMMAND_USER USER)
        {
            return MiTAIBase.PF_SXQueryPathInfo(hPBX, ref PATH_DN, hPATHMON, ref iAgentGroupsInPath, 
                                                                                                                 ref iPathProrityNumber, ref FullName, ref FIRST_RAD_DN, ref SECOND_RAD_DN,
                                                                                                                 ref THIRD_RAD_DN, ref FOURTH_RAD_DN, ref iInterflowIsEnabled, ref INTERFLOW_DN,
                                                                                                                 ref UNAVAILABLE_DN, ref USER);           
        }

        /// <summary>
        /// Pass-through like PF_SXQueryPathInfo: the caller supplies the agent group DN, the index
        /// within the group and the USER struct, and the outputs land in the caller's refs.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXQueryAgentInfo(uint hPBX, ref PF_MiTAI_DN AGRP_DN, int iIndexInAgentGroup, uint hAgentMON,
            ref PF_MiTAI_DN AGENT_DN, ref PF_MiTAI_DN EXTN_DN, ref PF_FIRST_AND_LAST_MiTAI_NAME FullName, ref int iSkillLevelInThisAgentGroup, ref PF_MiTAI_COMMAND_USER USER)
        {
            return MiTAIBase.PF_SXQueryAgentInfo(hPBX, ref AGRP_DN, iIndexInAgentGroup, hAgentMON, ref AGENT_DN, ref EXTN_DN, ref FullName, ref iSkillLevelInThisAgentGroup, ref USER);           
        }
        public override MITAI_RETURN_CODE PF_SXQueryAgentGroupInfo(uint hPBX, ref PF_MiTAI_DN PATH_DN, int iIndexInPath, uint hAGRPMON, ref PF_MiTAI_DN AGRP_DN, ref PF_FIRST_AND_LAST_MiTAI_NAME FullName, ref int iNumberOfAgentsInAgentGroup, ref PF_MiTAI_COMMAND_USER USER)
        {
            return MiTAIBase.PF_SXQueryAgentGroupInfo(hPBX, ref PATH_DN, iIndexInPath, hAGRPMON, ref AGRP_DN, ref FullName, ref iNumberOfAgentsInAgentGroup, ref USER);
        }
        /// <summary>
        /// Pass-through; the line type, group member value and name come back in the caller's refs.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXLineInformation(uint hPBX, ref PF_MiTAI_DN LINE_DN, ref SXDeviceType eLineType, ref int iMemberInLineGrp,
            ref PF_FIRST_AND_LAST_MiTAI_NAME FullName, ref PF_MiTAI_COMMAND_USER USER)
        {
            return MiTAIBase.PF_SXLineInformation(hPBX, ref LINE_DN, ref eLineType, ref iMemberInLineGrp, ref FullName, ref USER);
        }

        /// <summary>
        /// Mixes string inputs and outputs: each string is wrapped in a DN struct, the engine fills
        /// them, and the agent, hot-desk and registration DNs are copied back as strings.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXQueryDNStatusAllAgent(uint hPBX, string dn, ref string agentDn, ref int iIsDND, ref int iIsMKBUSY, ref int iIsAUTOANS, ref int iHasMSGWTG,
            ref string hotDeskUserDN, ref string registrationDN)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);
            PF_MiTAI_DN AGT = GetMitaiDnStruct(agentDn);
            PF_MiTAI_DN HUD = GetMitaiDnStruct(hotDeskUserDN);
            PF_MiTAI_DN REG = GetMitaiDnStruct(registrationDN);
            MITAI_RETURN_CODE isWorked = MiTAIBase.PF_SXQueryDNStatusAllAgent(hPBX, ref DN, ref AGT, ref iIsDND, ref iIsMKBUSY, ref iIsAUTOANS,
                ref iHasMSGWTG, ref HUD, ref REG, ref defaultUser);
                // The results are copied back whatever code the engine returned. On failure, the
                // caller's strings get whatever the structs then hold, possibly the values passed
                // in, so check the return code first.
                hotDeskUserDN = HUD.m_strDN;
                registrationDN = REG.m_strDN;
                agentDn = AGT.m_strDN;  

            return isWorked;
        }

        /// <summary>
        /// The DND state arrives as an int through iIsDND; it is not turned into a bool here.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXQueryDND(uint hPBX,string dn, uint hMON, ref int iIsDND)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);

            return MiTAIBase.PF_SXQueryDND(hPBX, ref DN, hMON, ref iIsDND, ref defaultUser);
        }

        /// <summary>
        /// The engine returns a count of monitorable lines for the DN. Callers then fetch each line
        /// with PF_SXTranslateAllGetLineInfo, using an index for each line.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXTranslateAll(uint hPBX,string dn, ref int iNumberOfMonitorableLines)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);

            return MiTAIBase.PF_SXTranslateAll(hPBX, ref DN, ref iNumberOfMonitorableLines, ref defaultUser);
        }

        /// <summary>
        /// The button struct is seeded with the caller's current lineDn and buttonNumber, so the
        /// engine sees those as input before overwriting them.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXTranslateAllGetLineInfo(uint hPBX, int iLineIndex, ref string lineDn, ref int buttonNumber)
        {
            PF_MiTAI_BUTTON_DN BUTTON = new PF_MiTAI_BUTTON_DN();
            BUTTON.m_strButtonDN = lineDn;
            BUTTON.m_iButtonNumber = buttonNumber;
            MITAI_RETURN_CODE isWorked = MiTAIBase.PF_SXTranslateAllGetLineInfo(hPBX, iLineIndex, ref BUTTON,
                ref defaultUser);
                // Copied back whatever the return code; on failure the caller may get back the
                // values it passed in.
                lineDn = BUTTON.m_strButtonDN;
                buttonNumber = BUTTON.m_iButtonNumber;

            return isWorked;
        }

        /// <summary>
        /// The caller-ID number and name go in a separate display struct passed by ref alongside
        /// the three DNs.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXMakeCall(uint hPBX,string dn, uint hMON,string sourceDn,string destinationDn,
            string callerIdDisplay,
            string callerNameDisplay)
        {
            PF_MITAI_OUTBOUND_CLIP ClipData = new PF_MITAI_OUTBOUND_CLIP();
            ClipData.CallerIdDisplay = callerIdDisplay;
            ClipData.CallerNameDisplay = callerNameDisplay;

            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);
            PF_MiTAI_DN SRC = GetMitaiDnStruct(sourceDn);
            PF_MiTAI_DN DSTN = GetMitaiDnStruct(destinationDn);
           
            return MiTAIBase.PF_SXMakeCall(hPBX, ref DN, hMON, ref SRC, ref DSTN, ref defaultUser, ref ClipData);
        }

        public override MITAI_RETURN_CODE PF_SXAnswerCall(uint hPBX,string dn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);

            return MiTAIBase.PF_SXAnswerCall(hPBX, ref DN, hMON, ref defaultUser);               
        }

        public override MITAI_RETURN_CODE PF_SXClearCall(uint hPBX,string dn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);

            return MiTAIBase.PF_SXClearCall(hPBX, ref DN, hMON, ref defaultUser);           
        }

        /// <summary>
        /// The call to redirect is named by hCallidToRedirect; only the target is a DN string.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXRedirectCall(uint hPBX,string dn, uint hMON, uint hCallidToRedirect,string redirectToDn)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);
            PF_MiTAI_DN NEWDN = GetMitaiDnStruct(redirectToDn);

            return MiTAIBase.PF_SXRedirectCall(hPBX, ref DN, hMON, hCallidToRedirect,
                ref NEWDN, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXTapCall(uint hPBX,string pathDn, uint hPATHMON, uint hCallidToTap, 
            string tapToDn)
        {
            PF_MiTAI_DN PATH_DN = GetMitaiDnStruct(pathDn);
            PF_MiTAI_DN TDN = GetMitaiDnStruct(tapToDn);

            return MiTAIBase.PF_SXTapCall(hPBX, ref PATH_DN, hPATHMON, hCallidToTap,
                ref TDN, ref defaultUser);
        }

        /// <summary>
        /// Same inputs as PF_SXTapCall plus the setup flag, which is passed through unchanged.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXTapCallBack(uint hPBX, string pathDn, uint hPATHMON, uint hCallidToTap, string tapToDn, bool setup)
        {
            PF_MiTAI_DN PATH_DN = GetMitaiDnStruct(pathDn);
            PF_MiTAI_DN TDN = GetMitaiDnStruct(tapToDn);

            return MiTAIBase.PF_SXTapCallBack(hPBX, ref PATH_DN, hPATHMON, hCallidToTap,
                ref TDN, ref defaultUser, setup);
        }

        /// <summary>
        /// Builds the same caller display struct as PF_SXMakeCall, for the consultation leg started
        /// from the call named by hMonsCallID.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXConsultationCall(uint hPBX,string dn, uint hMON, uint hMonsCallID,string consultWithDn,
            string callerIdDisplay, string callerNameDisplay)
        {
            PF_MITAI_OUTBOUND_CLIP ClipData = new PF_MITAI_OUTBOUND_CLIP();
            ClipData.CallerIdDisplay = callerIdDisplay;
            ClipData.CallerNameDisplay = callerNameDisplay;

            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);
            PF_MiTAI_DN CDN = GetMitaiDnStruct(consultWithDn);
            
            return MiTAIBase.PF_SXConsultationCall(hPBX, ref DN, hMON,
                hMonsCallID, ref CDN, ref defaultUser,ref ClipData);
        }

        public override MITAI_RETURN_CODE PF_SXCancelConsCall(uint hPBX,string dn, uint hMON, uint hMonsCallID)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);

            return MiTAIBase.PF_SXCancelConsCall(hPBX, ref DN, hMON,
                hMonsCallID, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXAlternateCall(uint hPBX, string dn, uint hMON, uint hMonsCallID)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);
            return MiTAIBase.PF_SXAlternateCall(hPBX, ref DN, hMON,
                hMonsCallID, ref defaultUser);
        }

        /// <summary>
        /// Three DNs go to the engine: the picking device, the ringing device and the monitored DN.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXPickupCall(uint hPBX,string dn, uint hMON,string ringingDn,string monDn)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);
            PF_MiTAI_DN RD = GetMitaiDnStruct(ringingDn);
            PF_MiTAI_DN MOD = GetMitaiDnStruct(monDn);

            return MiTAIBase.PF_SXPickupCall(hPBX, ref DN, hMON, ref RD, ref MOD, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXConferenceCall(uint hPBX, string dn, uint hMON, uint hMonsCallID)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);         
            return MiTAIBase.PF_SXConferenceCall(hPBX, ref DN, hMON,
                hMonsCallID, ref defaultUser);           
        }

        /// <summary>
        /// The supervisor's DN is the device that listens; the call to listen to is named by
        /// hMonsCallID.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXListenCall(uint hPBX, string supervisorDn, uint hMON, uint hMonsCallID)
        {
            PF_MiTAI_DN SUDN =GetMitaiDnStruct(supervisorDn);

            return MiTAIBase.PF_SXListenCall(hPBX, ref SUDN, hMON,
                hMonsCallID, ref defaultUser);          
        }

        /// <summary>
        /// The caller's call info struct is filled through its ref. No user struct is passed.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXSnapShotInfoDevice(uint hPBX, string dn,
            ref PF_MITAI_CALL_INFO callInfo)
        {
            PF_MiTAI_DN DN =GetMitaiDnStruct(dn);

            return MiTAIBase.PF_SXSnapShotInfoDevice(hPBX, ref DN, ref callInfo);
        }

        /// <summary>
        /// The mode int is passed through unchanged; this method does not check its range.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXCoachCall(uint hPBX, uint hMON, int mode)
        {
            return MiTAIBase.PF_SXCoachCall(hPBX, hMON, mode, ref defaultUser);
        }

         /// <summary>
         /// Like PF_SXCoachCall, but through the engine's coach-all entry point.
         /// </summary>
         public override MITAI_RETURN_CODE PF_SXCoachAll(uint hPBX, uint hMON, int mode)
         {
             return MiTAIBase.PF_SXCoachAll(hPBX, hMON, mode, ref defaultUser);
         }

        public override MITAI_RETURN_CODE PF_SXHoldCall(uint hPBX,string dn, uint hMON, uint hMonsCallID)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);
            return MiTAIBase.PF_SXHoldCall(hPBX, ref DN, hMON,
                hMonsCallID, ref defaultUser);
        }

        /// <summary>
        /// Retrieving takes the held DN as a second struct, next to the acting DN.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXRetrieveCall(uint hPBX,string dn, uint hMON, uint hMonsCallID,string holdDn)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);
            PF_MiTAI_DN HOLDDN = GetMitaiDnStruct(holdDn);

            return MiTAIBase.PF_SXRetrieveCall(hPBX, ref DN, hMON,
                hMonsCallID, ref HOLDDN, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXTransferCall(uint hPBX,string dn, uint hMON, uint hMonsCallID)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);

            return MiTAIBase.PF_SXTransferCall(hPBX, ref DN, hMON,
                hMonsCallID, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXExtnCancelWorkTimer(uint hPBX,string dn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);

            return MiTAIBase.PF_SXExtnCancelWorkTimer(hPBX, ref DN, hMON, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXTradeCall(uint hPBX,string dn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);            
            return MiTAIBase.PF_SXTradeCall(hPBX, ref DN, hMON, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXSplitConferenceCall(uint hPBX, string dn, uint hMON, uint hMonsCallID)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);
           
            return MiTAIBase.PF_SXSplitConferenceCall(hPBX, ref DN, hMON, hMonsCallID, ref defaultUser);
        }

        /// <summary>
        /// The digits go in a separate DTMF struct, not a DN struct; the string is passed as given
        /// with no checks.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXOutpulseDigits(uint hPBX,string dn, uint hMON, string dtmfDigits)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);
            PF_MiTAI_DTMF_STRING DTMF = GetDigitsDTMFStruct(dtmfDigits);

            return MiTAIBase.PF_SXOutpulseDigits(hPBX, ref DN, hMON, ref DTMF, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXCamponCall(uint hPBX,string dn, uint hMON, uint hMonsCallID)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);

            return MiTAIBase.PF_SXCamponCall(hPBX, ref DN, hMON,
                hMonsCallID, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXSetCallMeBack(uint hPBX,string dn, uint hMON, uint hMonsCallID)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);
                 
            return MiTAIBase.PF_SXSetCallMeBack(hPBX, ref DN, hMON,
                hMonsCallID, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXSendCallbackMessage(uint hPBX,string dn, uint hMON, uint hMonsCallID)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);

            return MiTAIBase.PF_SXSendCallbackMessage(hPBX, ref DN, hMON,
                hMonsCallID, ref defaultUser);
        }

        /// <summary>
        /// Takes the handle from PF_SXSetFeatureMonitorAllACDDevices by ref, so the engine may
        /// change it while stopping the monitor.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXStopFeatureMonitorAllACDDevices(uint hPBX, ref uint hFEATMON)
        {
            return MiTAIBase.PF_SXStopFeatureMonitorAllACDDevices(hPBX, ref hFEATMON, ref defaultUser);
        }

        /// <summary>
        /// Combines PF_SXMakeCall with an account code; the code is wrapped in a DN struct like the
        /// other strings.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXMakeCallWithAccountCode(uint hPBX,string dn, uint hMON,string sourceDn,string destinationDn,string accCode,
            string callerIdDisplay,
            string callerNameDisplay)
        {
            PF_MITAI_OUTBOUND_CLIP ClipData = new PF_MITAI_OUTBOUND_CLIP();
            ClipData.CallerIdDisplay = callerIdDisplay;
            ClipData.CallerNameDisplay = callerNameDisplay;

            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);
            PF_MiTAI_DN SDN = GetMitaiDnStruct(sourceDn);
            PF_MiTAI_DN DDN = GetMitaiDnStruct(destinationDn);
            PF_MiTAI_DN ACC = GetMitaiDnStruct(accCode);


            return MiTAIBase.PF_SXMakeCallWithAccountCode(hPBX, ref DN, hMON,
                ref SDN, ref DDN, ref ACC, ref defaultUser, ref ClipData);
        }

        public override MITAI_RETURN_CODE PF_SXNewCall(uint hPBX, uint hMON, uint hMonsCallID)
        {
            return MiTAIBase.PF_SXNewCall(hPBX, hMON, hMonsCallID, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXSetAutoAnswer(uint hPBX,string dn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);

            return MiTAIBase.PF_SXSetAutoAnswer(hPBX, ref DN, hMON, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXRemoveAutoAnswer(uint hPBX, string dn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);

            return MiTAIBase.PF_SXRemoveAutoAnswer(hPBX, ref DN, hMON, ref defaultUser);
        }


        /// <summary>
        /// Each of the five forwarding types is a DN plus an enabled flag. The caller's current
        /// values seed the structs, the engine overwrites them, and they are copied back as strings
        /// and bools.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXQueryForwardingInfo(uint hPBX,string dn, uint hMON,
                                                                                ref string noAnswerExternalDn,
                                                 ref bool noAnswerExternalEnabled,
                                                 ref string noAnswerInternalDn,
                                                 ref bool noAnswerInternalEnabled,
                                                 ref string busyExternalDn,
                                                 ref bool busyExternalEnabled,
                                                 ref string busyInternalDn,
                                                 ref bool busyInternalEnabled,
                                                 ref string alwaysDn,
                                                 ref bool alwaysEnabled)
        {
            var DN = GetMitaiDnStruct(dn);

            // Booleans go in as 1 or 0 through CreateForwardingInfo; the same helper builds all
            // five structs despite its parameter names.
            var NoAnsExt = CreateForwardingInfo(noAnswerExternalDn, noAnswerExternalEnabled);

            var NoAnsInt = CreateForwardingInfo(noAnswerInternalDn, noAnswerInternalEnabled);

            var BsyExt = CreateForwardingInfo(busyExternalDn, busyExternalEnabled);

            var BsyInt = CreateForwardingInfo(busyInternalDn, busyInternalEnabled);

            var Always = CreateForwardingInfo(alwaysDn, alwaysEnabled);
            
            // The copy-back below runs whatever this call returns, so on failure the caller's refs
            // are left with whatever the structs then hold.
            MITAI_RETURN_CODE isWorked = MiTAIBase.PF_SXQueryForwardingInfo(hPBX, ref DN, hMON, ref NoAnsExt, ref NoAnsInt, ref BsyExt, ref BsyInt, ref Always,
                ref defaultUser);

            // Only exactly 1 reads as enabled: for example 0 or 2 both give false, so any other
            // value the engine writes counts as disabled.
            noAnswerExternalEnabled = NoAnsExt.m_enabled == 1;
            noAnswerExternalDn = NoAnsExt.m_strDN;

            noAnswerInternalEnabled = NoAnsInt.m_enabled == 1; 
            noAnswerInternalDn = NoAnsInt.m_strDN;

            busyExternalEnabled = BsyExt.m_enabled == 1;
            busyExternalDn = BsyExt.m_strDN;

            busyInternalEnabled = BsyInt.m_enabled == 1;
            busyInternalDn = BsyInt.m_strDN;

            alwaysEnabled = Always.m_enabled == 1;
            alwaysDn = Always.m_strDN;        

            return isWorked;
        }

        /// <summary>
        /// Shared by the query and alter methods for all five forwarding types; true becomes 1 and
        /// false becomes 0, and the DN string is stored as given.
        /// </summary>
        static PF_MiTAI_FORWARD_INFO CreateForwardingInfo(string noAnswerExternalDn, bool noAnswerExternalEnabled)
        {
            return new PF_MiTAI_FORWARD_INFO {m_strDN = noAnswerExternalDn, m_enabled = noAnswerExternalEnabled ? 1 : 0};
        }
        
        /// <summary>
        /// Same five structs as the query, but nothing is copied back; only the return code reaches
        /// the caller.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXAlterForwardingInfo(uint hPBX,string dn, uint hMON,
                                                                 string noAnswerExternalDn,
                                                 bool noAnswerExternalEnabled,
                                                 string noAnswerInternalDn,
                                                 bool noAnswerInternalEnabled,
                                                 string busyExternalDn,
                                                 bool busyExternalEnabled,
                                                 string busyInternalDn,
                                                 bool busyInternalEnabled,
                                                 string alwaysDn,
                                                 bool alwaysEnabled)
        {
            var DN = GetMitaiDnStruct(dn);

            var NoAnsExt = CreateForwardingInfo(noAnswerExternalDn, noAnswerExternalEnabled);

            var NoAnsInt = CreateForwardingInfo(noAnswerInternalDn, noAnswerInternalEnabled);

            var BsyExt = CreateForwardingInfo(busyExternalDn, busyExternalEnabled);

            var BsyInt = CreateForwardingInfo(busyInternalDn, busyInternalEnabled);

            var Always = CreateForwardingInfo(alwaysDn, alwaysEnabled);

            return MiTAIBase.PF_SXAlterForwardingInfo(hPBX, ref DN, hMON, ref NoAnsExt, ref NoAnsInt,
                ref BsyExt, ref BsyInt, ref Always, ref defaultUser);           
        }

        public override MITAI_RETURN_CODE PF_SXStartAgentMonitor(uint hPBX,  string extensionDn, ref uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(extensionDn);

            return MiTAIBase.PF_SXStartAgentMonitor(hPBX, ref DN, ref hMON, ref defaultUser);                
        }

        /// <summary>
        /// Returns a raw int rather than a MITAI_RETURN_CODE, and passes the monitor handle by ref.
        /// </summary>
        public override int PF_SXIsPrimeLine(uint hPBX, ref uint hMON)
        {
            return MiTAIBase.PF_SXIsPrimeLine(hPBX, ref hMON, ref defaultUser);
        }

        /// <summary>
        /// The user's PIN is carried in a DN struct like the other strings; login, logout and the
        /// PIN test build the same extension and user structs.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXHotDskUsrLogin(uint hPBX,string extensionDn, uint hMON,string userDn,string userPin)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(extensionDn);
            PF_MiTAI_DN HOTDN = GetMitaiDnStruct(userDn);
            PF_MiTAI_DN USRPWD = GetMitaiDnStruct(userPin);

            return MiTAIBase.PF_SXHotDskUsrLogin(hPBX, ref DN, hMON, ref HOTDN, ref USRPWD, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXHotDskUsrLogout(uint hPBX,string extensionDn, uint hMON,string userDn)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(extensionDn);
            PF_MiTAI_DN HOTDN = GetMitaiDnStruct(userDn);

            return MiTAIBase.PF_SXHotDskUsrLogout(hPBX, ref DN, hMON, ref HOTDN, ref defaultUser);
        }
          
        public override MITAI_RETURN_CODE PF_SetLocalIPAddressForMitai(string localIP)
        {
            // Reuses BuildAddressStruct, so the local address also goes with port 0.
            PF_MiTAI_IP ipInfo = BuildAddressStruct(localIP);
            return MiTAIBase.PF_SetLocalIPAddressForMitai(ref ipInfo);
        }

        /// <summary>
        /// Wraps the address string unchanged with port 0; used for both the PBX address and the
        /// local address.
        /// </summary>
        static PF_MiTAI_IP BuildAddressStruct(string ipAddress)
        {
            return new PF_MiTAI_IP { m_strIP = ipAddress, m_nPort = 0 };
        }
        
        public override MITAI_RETURN_CODE PF_SetReportMitaiHadAnExceptionHandle(int mitaiExceptionHandle)
        {
            return MiTAIBase.PF_SetReportMitaiHadAnExceptionHandle(mitaiExceptionHandle);
        }

        public override MITAI_RETURN_CODE SetTrapOnEventFlag()
        {
            return MiTAIBase.SetTrapOnEventFlag();
        }

        public override MITAI_RETURN_CODE SetTrapOnMakeBusyFlag()
        {
            return MiTAIBase.SetTrapOnMakeBusyFlag();
        }

        public override MITAI_RETURN_CODE PF_SXExternalAgentLogin(uint hPBX,string userDn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(userDn);

            return MiTAIBase.PF_SXExternalAgentLogin(hPBX, ref DN, hMON, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXExternalAgentLogout(uint hPBX,string userDn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(userDn);

            return MiTAIBase.PF_SXExternalAgentLogout(hPBX, ref DN, hMON, ref defaultUser);
        }

        /// <summary>
        /// Unlike PF_SXHotDskUsrLogin, no separate user DN is passed: the device DN and the PIN are
        /// the only inputs.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXExternalHotDskUsrLogin(uint hPBX,string dn, uint hMON,string userPin)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);
            PF_MiTAI_DN USRPWD = GetMitaiDnStruct(userPin);

            return MiTAIBase.PF_SXExternalHotDskUsrLogin(hPBX, ref DN, hMON, ref USRPWD, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXExternalHotDskUsrLogout(uint hPBX,string dn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(dn);

            return MiTAIBase.PF_SXExternalHotDskUsrLogout(hPBX, ref DN, hMON, ref defaultUser);
        }

        public override MITAI_RETURN_CODE PF_SXCancelReseizeTimer(uint hPBX,string extensionDn, uint hMON)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(extensionDn);          

            return MiTAIBase.PF_SXCancelReseizeTimer(hPBX, ref DN, hMON, ref defaultUser);
        }

        /// <summary>
        /// Builds the same three structs as PF_SXHotDskUsrLogin but calls the engine's PIN test
        /// instead of logging in.
        /// </summary>
        public override MITAI_RETURN_CODE PF_SXHotDeskPinTest(uint hPBX,string extensionDn, uint hMON,string userDn,string userPin)
        {
            PF_MiTAI_DN DN = GetMitaiDnStruct(extensionDn);
            PF_MiTAI_DN HTDN = GetMitaiDnStruct(userDn);
            PF_MiTAI_DN USRPWD = GetMitaiDnStruct(userPin);

            return MiTAIBase.PF_SXHotDeskPinTest(hPBX, ref DN, hMON, ref HTDN, ref USRPWD, ref defaultUser);             
        }      

        /// <summary>
        /// Returns error text for a code without throwing. If the engine call throws, the exception
        /// is logged at WARN and the initial placeholder is returned, since errorStr is only
        /// replaced once the call returns.
        /// </summary>
        public override string GetMiTAIError(int SXErrorCode)
        {
            string errorStr = "???";
            try
            {
                PF_SXGetError(SXErrorCode, ref errorStr);
                // An empty result becomes a message led by the code: for 42 it gives the code, a
                // hyphen, then the fixed text. A null result is not empty, so null is returned as
                // is.
                errorStr = errorStr == ""? string.Format("{0}-Unable to obtain error string (Connector probably down)", SXErrorCode) : errorStr;

            }
            catch (Exception ex)
            {
                Logger.Log(Level.WARN, new Token(typeof(JaltaRenMitaiAdaptor)), ex.ToString());
            }            
            return errorStr;
        }

        /// <summary>
        /// Wraps any string, including account codes, agent IDs and PINs, in a new DN struct; a
        /// null or empty string is stored unchanged.
        /// </summary>
        protected static PF_MiTAI_DN GetMitaiDnStruct(string dn)
        {
            PF_MiTAI_DN DN = new PF_MiTAI_DN();
            DN.m_strDN = dn;

            return DN;
        }

        /// <summary>
        /// Wraps the digit string unchanged in a new DTMF struct for PF_SXOutpulseDigits.
        /// </summary>
        protected static PF_MiTAI_DTMF_STRING GetDigitsDTMFStruct(string digits)
        {
            PF_MiTAI_DTMF_STRING DTMF = new PF_MiTAI_DTMF_STRING();
            DTMF.m_strDTMF = digits;

            return DTMF;
        }
    }
}
