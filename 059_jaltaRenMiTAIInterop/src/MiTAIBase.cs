/*
 * Declares the native exports of PF_MiTAI_Connector.dll as static extern methods, so the rest of
 * the assembly can drive the connector through platform invoke. Each declaration binds by export
 * ordinal and uses the cdecl convention with ANSI character marshalling. All but PF_SXIsPrimeLine
 * return MITAI_RETURN_CODE, so native failures arrive as return values to be checked after each
 * call; only load problems such as a missing DLL or ordinal raise exceptions. Most calls take a
 * UInt32 hPBX by value. PF_MiTAICreate and the Start*Monitor calls take UInt32 handles by
 * reference, of the same type the later hMON-style arguments accept. No state is held in managed
 * code, and struct arguments go by ref so the callee can read and write the caller's copy.
 */
using System;
using System.Runtime.InteropServices;

using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;


namespace jaltaRen.MiTAI.Interop
{   
    /// <summary>
    /// Holds nothing but static extern declarations. The class is internal, so the public members
    /// are visible only inside this assembly. Platform invoke resolves each method on its first
    /// call, not when the type is first used. A missing DLL raises DllNotFoundException and a
    /// missing ordinal raises EntryPointNotFoundException, each at that first call.
    /// </summary>
    internal class MiTAIBase
    {
        #region Startup and Shutdown
        /// <summary>
        /// EntryPoint "#200" binds to export ordinal 200, not to a name, so the managed method name
        /// can change freely but the ordinal must follow the DLL's export table. Both bool
        /// arguments cross as 4-byte BOOL values, the platform invoke default for bool. initParams
        /// goes by reference and mediaServers as a plain int.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#200", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXInit(bool bInitAsResilient, bool sslSecurityEnabled, ref PF_MiTAI_DRIVER_INIT_PARAMS initParams, int mediaServers);

        /// <summary>
        /// Takes no arguments, so unlike most of the calls below it is not tied to any hPBX value.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#201", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXShutdown();
        #endregion  

        #region MiTAI Entry Points

        #region Non-Session (No Callbacks)
        /// <summary>
        /// Hour, minute and second are forwarded as plain ints with no range check on this side. A
        /// value such as 25 for iHr reaches the native code unchanged.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#205", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SetPBXClock(UInt32 hPBX, int iHr, int iMin, int iSec);

        /// <summary>
        /// hPBX is passed by reference so the callee can write into the caller's variable. C#
        /// requires that variable to be definitely assigned before the call.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#206", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_MiTAICreate(ref UInt32 hPBX);

        /// <summary>
        /// Also takes the handle by reference, so the callee may overwrite the caller's variable.
        /// Any other copy of the handle the caller kept is not touched by that write.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#207", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_MiTAIDestroy(ref UInt32 hPBX);
        #endregion Non-Session (No Callbacks)

        #region Initialization
        /// <summary>
        /// iError is a plain int, not MITAI_RETURN_CODE, so an enum result has to be cast before it
        /// is passed. ERR goes by reference so the callee can write into it.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#208", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXGetError(int iError, ref PF_MiTAI_ERROR ERR);
        #endregion Initialization

        #region I/O
        /// <summary>
        /// EVT goes by reference, so one caller-owned struct can be reused across repeated reads.
        /// An ordinal binding carries no type information, so the struct's managed layout has to
        /// match what export #209 reads, and nothing in this declaration checks it.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#209", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXReadEvent(UInt32 hPBX, ref PF_MiTAI_EVENT EVT);
        #endregion I/O

        #region Open and Close
          /// <summary>
          /// iNewEventHandle32 and iCommErrorHandle32 are plain 32-bit int values, so the
          /// marshaller passes them through untouched. bSetFeatureMonitors crosses as a 4-byte
          /// BOOL, and IP and USER go by reference.
          /// </summary>
          [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#210", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXOpenPBX(UInt32 hPBX, ref PF_MiTAI_IP IP, int iKeepAliveSecs, int iNewEventHandle32, int iCommErrorHandle32, bool bSetFeatureMonitors, ref PF_MiTAI_COMMAND_USER USER);
 
        /// <summary>
        /// hPBX goes by value here, so closing cannot change the caller's handle variable. USER is
        /// the same struct type that PF_SXOpenPBX takes.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#211", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXClosePBX(UInt32 hPBX, ref PF_MiTAI_COMMAND_USER USER);
        #endregion

        #region Callbacks
        /// <summary>
        /// This call and the three below take only hPBX. No argument selects a particular callback,
        /// so whatever they act on is determined by the handle alone.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#212", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXSetCallBack(UInt32 hPBX);
 
        /// <summary>
        /// Same single-handle shape as #212; the two differ only in ordinal.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#213", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXActivateCallback(UInt32 hPBX);

        /// <summary>
        /// Ordinal #214 with the same single-handle shape as its neighbours.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#214", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXDeactivateCallbacks(UInt32 hPBX);
 
        /// <summary>
        /// Ordinal #215 with the same single-handle shape as its neighbours.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#215", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXClearCallback(UInt32 hPBX);
        #endregion

        #region Monitoring
        /// <summary>
        /// uiTrunkNumber goes by value and hMON by reference, the pattern every Start*Monitor
        /// declaration here uses for its monitor handle.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#216", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXStartTrunkMonitor(UInt32 hPBX, UInt32 uiTrunkNumber, ref UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);

        /// <summary>
        /// PATH_DN is a PF_MiTAI_DN struct passed by reference rather than a string, so the
        /// caller's whole struct crosses. Most DN-style arguments in this class use the same struct
        /// type.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#217", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXStartPathMonitor(UInt32 hPBX, ref PF_MiTAI_DN PATH_DN, ref UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Has the same shape as PF_SXStartPathMonitor, with an extension DN instead of a path DN.
        /// The two are told apart only by ordinal, so swapping the ordinals would still compile and
        /// call the wrong export.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#218", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXStartStationMonitor(UInt32 hPBX, ref PF_MiTAI_DN EXTN_DN, ref UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Takes the path's DN and hPATHMON by value, plus iIndexInPath, and receives the group
        /// handle through hAGRPMON by reference. The index is not range-checked on this side.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#219", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXStartAgentGroupMonitorByIndex(UInt32 hPBX, ref PF_MiTAI_DN PATH_DN, UInt32 hPATHMON, int iIndexInPath, ref UInt32 hAGRPMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Works one level below #219: AGRP_DN and hAGRPMON name the group, iIndexInAGRP picks
        /// within it, and hAgentMON is the by-reference handle. The hAGRPMON passed here has the
        /// same type as the one #219 takes by reference.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#220", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXStartAgentMonitorByIndex(UInt32 hPBX, ref PF_MiTAI_DN AGRP_DN, UInt32 hAGRPMON, int iIndexInAGRP, ref UInt32 hAgentMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Unlike most calls that use an existing monitor handle, this one takes hMON by reference.
        /// The callee may therefore change the caller's variable as part of stopping the monitor.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#221", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXStopMonitor(UInt32 hPBX, ref PF_MiTAI_DN DN, ref UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// hDNMON goes by value. Start and stop (#222 and #223) take identical argument lists, so
        /// the same DN and handle pair can be passed to both.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#222", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXMonitorDeviceFeatures(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hDNMON, ref PF_MiTAI_COMMAND_USER USER);

        /// <summary>
        /// Counterpart of #222, with the same argument list.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#223", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXStopMonitorDeviceFeatures(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hDNMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Takes no DN, only a by-reference hFEATMON. PF_SXStopFeatureMonitorAllACDDevices (#274)
        /// takes a handle of the same type by reference.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#224", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXSetFeatureMonitorAllACDDevices(UInt32 hPBX, ref UInt32 hFEATMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Takes two DN structs by reference, DN and LINE_DN, with hLINEMON between them. Both
        /// share one type, so swapping them compiles without complaint.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#225", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXStartLineMonitor(UInt32 hPBX, ref PF_MiTAI_DN DN, ref UInt32 hLINEMON, ref PF_MiTAI_DN LINE_DN, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Has no output parameter, so any answer is carried only by the returned
        /// MITAI_RETURN_CODE.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#226", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXICPCommunicationUp(UInt32 hPBX);
        
        /// <summary>
        /// hMON goes by value and nothing is passed back by reference except USER, so the outcome
        /// rests on the return code.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#227", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXMonitorIsResilient(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// IP is the same struct type that PF_SXOpenPBX takes. This call and the two below (#228 to
        /// #230) share one signature and differ only in ordinal.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#228", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXResilientMonitorPrimaryICP(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_IP IP, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Identical argument list to #228; only the ordinal selects the export.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#229", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXResilientMonitorFirstSecondaryICP(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_IP IP, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Identical argument list to #228 and #229.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#230", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXResilientMonitorCurrentICP(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_IP IP, ref PF_MiTAI_COMMAND_USER USER);
        #endregion

        #region Feature Management
        /// <summary>
        /// ACCCODE reuses PF_MiTAI_DN, so an account code travels in the same struct layout as the
        /// DN arguments.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#231", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXSetAccountCode(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_DN ACCCODE, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// AGENTID is also a PF_MiTAI_DN. Login (#232) and logout (#233) share one argument list.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#232", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXAgentLogin(UInt32 hPBX, ref PF_MiTAI_DN EXTN_DN, UInt32 hMON, ref PF_MiTAI_DN AGENTID, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Same argument list as PF_SXAgentLogin, bound to #233.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#233", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXAgentLogout(UInt32 hPBX, ref PF_MiTAI_DN EXTN_DN, UInt32 hMON, ref PF_MiTAI_DN AGENTID, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// iReasonCode is a plain int passed unchanged, and its permitted values are not defined in
        /// this class. PF_SXExtnSetMKB (#235) is the same call without that argument.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#234", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXExtnSetMKBWithReasonCode(UInt32 hPBX, ref PF_MiTAI_DN EXTN_DN, UInt32 hMON, int iReasonCode, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Same shape as #234 minus the reason code.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#235", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXExtnSetMKB(UInt32 hPBX, ref PF_MiTAI_DN EXTN_DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Removal counterpart of #235, with the same argument list.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#236", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXExtnRemoveMKB(UInt32 hPBX, ref PF_MiTAI_DN EXTN_DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// The set/remove pairs for extension, path and agent group (#237 to #242) all share one
        /// argument shape. Only the kind of DN expected and the ordinal change.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#237", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXExtnSetDND(UInt32 hPBX, ref PF_MiTAI_DN EXTN_DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Removal counterpart of #237.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#238", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXExtnRemoveDND(UInt32 hPBX, ref PF_MiTAI_DN EXTN_DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Path variant; PATH_DN fills the slot the extension variant uses for EXTN_DN.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#239", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXPathSetDND(UInt32 hPBX, ref PF_MiTAI_DN PATH_DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Removal counterpart of #239.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#240", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXPathRemoveDND(UInt32 hPBX, ref PF_MiTAI_DN PATH_DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Agent-group variant of the same shape.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#241", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXAgentGroupSetDND(UInt32 hPBX, ref PF_MiTAI_DN AGRP_DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Removal counterpart of #241.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#242", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXAgentGroupRemoveDND(UInt32 hPBX, ref PF_MiTAI_DN AGRP_DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        #endregion

        #region Status Queries
        /// <summary>
        /// Every argument after hPATHMON is by reference: two int counters, a name struct, four DN
        /// slots, an int flag and two more DNs, then USER. iInterflowIsEnabled is an int rather
        /// than a bool, so callers compare it with zero themselves.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#243", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXQueryPathInfo(UInt32 hPBX, ref PF_MiTAI_DN PATH_DN, UInt32 hPATHMON, ref int iAgentGroupsInPath, ref int iPathProrityNumber, ref PF_FIRST_AND_LAST_MiTAI_NAME FullName, ref PF_MiTAI_DN FIRST_RAD_DN, ref PF_MiTAI_DN SECOND_RAD_DN, ref PF_MiTAI_DN THIRD_RAD_DN, ref PF_MiTAI_DN FOURTH_RAD_DN, ref int iInterflowIsEnabled, ref PF_MiTAI_DN INTERFLOW_DN, ref PF_MiTAI_DN UNAVAILABLE_DN, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Selects the agent by AGRP_DN plus iIndexInAgentGroup and also takes hAgentMON. AGENT_DN,
        /// EXTN_DN, FullName and iSkillLevelInThisAgentGroup go by reference to receive values.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#244", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXQueryAgentInfo(UInt32 hPBX, ref PF_MiTAI_DN AGRP_DN, int iIndexInAgentGroup, UInt32 hAgentMON, ref PF_MiTAI_DN AGENT_DN, ref PF_MiTAI_DN EXTN_DN, ref PF_FIRST_AND_LAST_MiTAI_NAME FullName, ref int iSkillLevelInThisAgentGroup, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Chooses the group by PATH_DN and iIndexInPath, the same pair
        /// PF_SXStartAgentGroupMonitorByIndex takes. iNumberOfAgentsInAgentGroup goes by reference.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#245", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXQueryAgentGroupInfo(UInt32 hPBX, ref PF_MiTAI_DN PATH_DN, int iIndexInPath, UInt32 hAGRPMON, ref PF_MiTAI_DN AGRP_DN, ref PF_FIRST_AND_LAST_MiTAI_NAME FullName, ref int iNumberOfAgentsInAgentGroup, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// eLineType is an SXDeviceType enum passed by reference, so it crosses as the enum's
        /// underlying integer type.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#246", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXLineInformation(UInt32 hPBX, ref PF_MiTAI_DN LINE_DN, ref SXDeviceType eLineType, ref int iMemberInLineGrp, ref PF_FIRST_AND_LAST_MiTAI_NAME FullName, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Unlike the neighbouring queries, this one takes no monitor handle. The four status
        /// values are ints, not bools, each passed by reference.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#247", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXQueryDNStatusAllAgent(UInt32 hPBX, ref PF_MiTAI_DN DN, ref PF_MiTAI_DN AGENT_DN, ref int iIsDND, ref int iIsMKBUSY, ref int iIsAUTOANS, ref int iHasMSGWTG, ref PF_MiTAI_DN HotDeskUserDN, ref PF_MiTAI_DN RegistrationDN, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Six int counters, all by reference, and no monitor handle.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#248", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXQueryDNStatusAllAgentGroup(UInt32 hPBX, ref PF_MiTAI_DN AGRP_DN, ref int iNumberOfCallsQueued, ref int iNumberOfProgrammedAgents, ref int iNumberOfLoggedInAgents, ref int iNumberOfLoggedInAgentsTalking, ref int iNumberOfLoggedInAgentsDND, ref int iNumberOfLoggedInAgentsIdle, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Single-flag query taking a DN and hMON; the flag is an int passed by reference.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#249", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXQueryMKBUSY(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref int iIsMKBUSY, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Same shape as PF_SXQueryMKBUSY (#249), for a different flag.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#250", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXQueryDND(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref int iIsDND, ref PF_MiTAI_COMMAND_USER USER);
        #endregion

        #region Switching
        /// <summary>
        /// Passes only a count back, through iNumberOfMonitorableLines.
        /// PF_SXTranslateAllGetLineInfo (#252) takes hPBX and an index but no DN, so any link
        /// between the two calls has to go through hPBX.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#251", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXTranslateAll(UInt32 hPBX, ref PF_MiTAI_DN DN, ref int iNumberOfMonitorableLines, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Writes into a PF_MiTAI_BUTTON_DN rather than the PF_MiTAI_DN used elsewhere. iLineIndex
        /// is not range-checked on this side.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#252", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXTranslateAllGetLineInfo(UInt32 hPBX, int iLineIndex, ref PF_MiTAI_BUTTON_DN DN, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// SOURCE and DESTINATION are both PF_MiTAI_DN, so swapping them compiles. clipInfo comes
        /// after USER, unlike most calls here, where USER is last.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#253", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXMakeCall(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_DN SOURCE, ref PF_MiTAI_DN DESTINATION, ref PF_MiTAI_COMMAND_USER USER,ref PF_MITAI_OUTBOUND_CLIP clipInfo);
        
        /// <summary>
        /// Identifies the call only by DN and monitor handle; no call ID is passed.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#254", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXAnswerCall(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Same shape as PF_SXAnswerCall.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#255", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXClearCall(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// hCallidToRedirect is a call ID passed by value next to the monitor handle. RedirectToDN
        /// goes by reference.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#256", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXRedirectCall(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, UInt32 hCallidToRedirect, ref PF_MiTAI_DN RedirectToDN, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Identifies the call by path DN, path monitor handle and hCallidToTap.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#257", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXTapCall(UInt32 hPBX, ref PF_MiTAI_DN PATH_DN, UInt32 hPATHMON, UInt32 hCallidToTap, ref PF_MiTAI_DN TapToDN, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Ordinal #304 sits out of sequence with its neighbours, which does no harm because each
        /// method binds to its own ordinal. The call matches PF_SXTapCall plus a trailing bool
        /// setup, marshalled as a 4-byte BOOL.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#304", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXTapCallBack(UInt32 hPBX, ref PF_MiTAI_DN PATH_DN, UInt32 hPATHMON, UInt32 hCallidToTap, ref PF_MiTAI_DN TapToDN, ref PF_MiTAI_COMMAND_USER USER,bool setup);
        
        /// <summary>
        /// Takes hMonsCallID and ConsultWithDN, and the same trailing clipInfo after USER as
        /// PF_SXMakeCall.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#258", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXConsultationCall(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, UInt32 hMonsCallID, ref PF_MiTAI_DN ConsultWithDN, ref PF_MiTAI_COMMAND_USER USER, ref PF_MITAI_OUTBOUND_CLIP clipInfo);
        
        /// <summary>
        /// Uses the common DN, hMON, hMonsCallID, USER shape that several switching calls below
        /// repeat.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#259", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXCancelConsCall(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, UInt32 hMonsCallID, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Same shape as #259.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#260", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXAlternateCall(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, UInt32 hMonsCallID, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// RingingDN and MonDN come in addition to DN. All three share one struct type, so their
        /// order is kept by position alone.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#261", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXPickupCall(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_DN RingingDN, ref PF_MiTAI_DN MonDN, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Same DN, hMON, hMonsCallID, USER shape as #259.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#262", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXConferenceCall(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, UInt32 hMonsCallID, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// SuperVisorDN fills the slot DN takes in the sibling calls; otherwise the shape matches
        /// PF_SXHoldCall.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#263", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXListenCall(UInt32 hPBX, ref PF_MiTAI_DN SuperVisorDN, UInt32 hMON, UInt32 hMonsCallID, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Common four-part shape with a call ID.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#264", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXHoldCall(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, UInt32 hMonsCallID, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Adds HoldDN after hMonsCallID to the common shape.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#265", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXRetrieveCall(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, UInt32 hMonsCallID, ref PF_MiTAI_DN HoldDN, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Common four-part shape with a call ID.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#266", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXTransferCall(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, UInt32 hMonsCallID, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Takes no call ID and acts through DN and hMON alone.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#267", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXExtnCancelWorkTimer(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Also takes no call ID.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#268", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXTradeCall(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
 
        /// <summary>
        /// Common shape with a call ID.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#269", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXSplitConferenceCall(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, UInt32 hMonsCallID, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Digits travel inside a PF_MiTAI_DTMF_STRING struct passed by reference, not as a string
        /// parameter.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#270", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXOutpulseDigits(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_DTMF_STRING DTMF, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Common shape with a call ID.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#271", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXCamponCall(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, UInt32 hMonsCallID, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Common shape with a call ID.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#272", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXSetCallMeBack(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, UInt32 hMonsCallID, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Common shape with a call ID.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#273", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXSendCallbackMessage(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, UInt32 hMonsCallID, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Stop counterpart of #224, taking hFEATMON by reference in the same way.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#274", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXStopFeatureMonitorAllACDDevices(UInt32 hPBX, ref UInt32 hFEATMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Same as PF_SXMakeCall with ACC inserted after DESTINATION. All four DNs share one type,
        /// so only their positions keep them apart.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#275", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXMakeCallWithAccountCode(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_DN SOURCE, ref PF_MiTAI_DN DESTINATION,ref PF_MiTAI_DN ACC, ref PF_MiTAI_COMMAND_USER USER, ref PF_MITAI_OUTBOUND_CLIP clipInfo);
        
        /// <summary>
        /// Takes no DN, only the monitor handle and hMonsCallID.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#276", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXNewCall(UInt32 hPBX, UInt32 hMON, UInt32 hMonsCallID, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// DN and monitor handle only; removal is #278 with the same arguments.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#277", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXSetAutoAnswer(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Counterpart of #277.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#278", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXRemoveAutoAnswer(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Takes five forwarding structs by reference in the fixed order noAnswerExternal,
        /// noAnswerInternal, busyExternal, busyInternal, always.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#279", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXQueryForwardingInfo(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_FORWARD_INFO noAnswerExternal, ref PF_MiTAI_FORWARD_INFO noAnswerInternal, ref PF_MiTAI_FORWARD_INFO busyExternal, ref PF_MiTAI_FORWARD_INFO busyInternal, ref PF_MiTAI_FORWARD_INFO always, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Takes the same five structs in the same order as #279, so one set of variables can be
        /// passed to both in matching positions.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#280", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXAlterForwardingInfo(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_FORWARD_INFO noAnswerExternal, ref PF_MiTAI_FORWARD_INFO noAnswerInternal, ref PF_MiTAI_FORWARD_INFO busyExternal, ref PF_MiTAI_FORWARD_INFO busyInternal, ref PF_MiTAI_FORWARD_INFO always, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Has the same signature as PF_SXStartStationMonitor and differs only by ordinal.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#281", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXStartAgentMonitor(UInt32 hPBX, ref PF_MiTAI_DN EXTN_DN, ref UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Returns a raw int rather than MITAI_RETURN_CODE and takes hMON by reference. Callers
        /// therefore read the int directly, and no DN is passed.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#282", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern int PF_SXIsPrimeLine(UInt32 hPBX, ref UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// USRDN and USRPIN both use PF_MiTAI_DN, so the PIN travels in the same struct layout as a
        /// DN.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#283", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXHotDskUsrLogin(UInt32 hPBX, ref PF_MiTAI_DN EXTN_DN, UInt32 hMON, ref PF_MiTAI_DN USRDN, ref PF_MiTAI_DN USRPIN, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Takes no PIN, unlike PF_SXHotDskUsrLogin.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#284", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXHotDskUsrLogout(UInt32 hPBX, ref PF_MiTAI_DN EXTN_DN, UInt32 hMON, ref PF_MiTAI_DN USRDN, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Takes no hPBX, so it is not tied to any one connection. LOCALIP goes by reference.
        /// </summary>
        [DllImport("PF_MiTAI_COnnector.dll",EntryPoint="#285", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SetLocalIPAddressForMitai(ref PF_MiTAI_IP LOCALIP);
        
        /// <summary>
        /// The handle is a plain 32-bit int, the same form PF_SXOpenPBX uses for its two handle
        /// arguments.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#286", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SetReportMitaiHadAnExceptionHandle(int mitaiExceptionHandle32);
        
        /// <summary>
        /// Takes no arguments and no handle.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#287", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE SetTrapOnEventFlag();
        
        /// <summary>
        /// Takes no arguments and no handle, like #287.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#288", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE SetTrapOnMakeBusyFlag();

        /// <summary>
        /// flag crosses as a 4-byte BOOL. Ordinal #294 sits out of order between #288 and #289,
        /// which has no effect on ordinal binding.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#294", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE SetCongestionFlag(bool flag);
        
        /// <summary>
        /// Takes no USER argument, unlike the PF_SX calls; mon goes by value.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#289", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE QueryAgentGroupPresence(UInt32 pbx, ref PF_MiTAI_DN dn, UInt32 mon);
        
        /// <summary>
        /// Arguments run pbx, mon, then the DNs, whereas the PF_SX calls put a DN before the
        /// monitor handle. agentDn, groupDn and invokerDn share one type, so nothing checks their
        /// order.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#290", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE AgentJoinGroup(UInt32 pbx, UInt32 mon, ref PF_MiTAI_DN agentDn, ref PF_MiTAI_DN groupDn, ref PF_MiTAI_DN invokerDn);

        /// <summary>
        /// Same argument list as AgentJoinGroup, bound to #291.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#291", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE AgentLeaveGroup(UInt32 pbx, UInt32 mon, ref PF_MiTAI_DN agentDn, ref PF_MiTAI_DN groupDn, ref PF_MiTAI_DN invokerDn);
        
        /// <summary>
        /// The all-groups variant drops groupDn.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#292", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE AgentJoinAllGroups(UInt32 pbx, UInt32 mon, ref PF_MiTAI_DN agentDn, ref PF_MiTAI_DN invokerDn);
        
        /// <summary>
        /// Same argument list as AgentJoinAllGroups, bound to #293.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#293", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE AgentLeaveAllGroups(UInt32 pbx, UInt32 mon, ref PF_MiTAI_DN agentDn, ref PF_MiTAI_DN invokerDn);

        /// <summary>
        /// The external variants take the user DN in the slot where the other login calls take an
        /// extension DN.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#295", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXExternalAgentLogin(UInt32 hPBX, ref PF_MiTAI_DN USRDN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// Takes DN and USRPIN but no separate user DN, unlike PF_SXHotDskUsrLogin.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#296", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXExternalHotDskUsrLogin(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_DN USRPIN, ref PF_MiTAI_COMMAND_USER USER);
       
        /// <summary>
        /// Same argument list as PF_SXExternalAgentLogin.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#297", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXExternalAgentLogout(UInt32 hPBX, ref PF_MiTAI_DN USRDN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);

        /// <summary>
        /// Like #296 without the PIN.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#298", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXExternalHotDskUsrLogout(UInt32 hPBX, ref PF_MiTAI_DN DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);

        /// <summary>
        /// Extension DN and monitor handle only.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#299", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXCancelReseizeTimer(UInt32 hPBX, ref PF_MiTAI_DN EXTN_DN, UInt32 hMON, ref PF_MiTAI_COMMAND_USER USER);

        /// <summary>
        /// Passes AGENTDN and USRPIN in addition to EXTNDN.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#300", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXHotDeskPinTest(UInt32 hPBX, ref PF_MiTAI_DN EXTNDN, UInt32 hMON, ref PF_MiTAI_DN AGENTDN, ref PF_MiTAI_DN USRPIN, ref PF_MiTAI_COMMAND_USER USER);
        
        /// <summary>
        /// mode is a plain int passed unchanged, and its values are not defined in this class. No
        /// DN is passed.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#301", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXCoachCall(UInt32 hPBX, UInt32 hMON, int mode, ref PF_MiTAI_COMMAND_USER USER);

        /// <summary>
        /// Same argument list as PF_SXCoachCall, bound to #302.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#302", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXCoachAll(UInt32 hPBX, UInt32 hMON, int mode, ref PF_MiTAI_COMMAND_USER USER);

        /// <summary>
        /// Takes no monitor handle and no USER. callInfo goes by reference.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#303", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXSnapShotInfoDevice(UInt32 hPBX, ref PF_MiTAI_DN DN, ref PF_MITAI_CALL_INFO callInfo);

        /// <summary>
        /// Takes no hPBX. The path travels inside its struct rather than as a string parameter.
        /// </summary>
        [DllImport("PF_MiTAI_Connector.dll",EntryPoint="#305", CallingConvention = CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public static extern MITAI_RETURN_CODE PF_SXAddTrust(ref PF_MiTAI_TRUST_BUNDLE_PATH TrustBundlePath);
        #endregion
        #endregion
    }
}
