/*
 * Adapts the generic CTI user interface base class to one telephony back end: agent actions from
 * the browser (login, dialing, answering, hold, transfer, conference, wrap-up and agent-state
 * changes) are checked here and passed to the ElderixEventSink. The call-event entry points
 * OnCallRinging, OnCallDialing, OnCallEstablished and OnCallEnd place calls on fixed or virtual
 * lines, build parties and call logs, and run record searches through ElderixAppExchange. The
 * expected order is construction, Initialize, CreateLoginForm, CTIConnect (which loads call-center
 * settings), then CTILogin (which hands credentials to the sink). Login details are kept in the
 * inherited m_mapUserParams map and, when remember-me is on, in a per-user registry key with the
 * password encrypted by the app exchange. Dial strings are rewritten by SanitizeDN, and wrap-up
 * and account codes flow through m_ReasonCodeSet and m_AccountCodes to the sink.
 */
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Security;
using System.Threading;
using System;
using CTIAdapterSharpLib;
using jaltaRen.Framework.Common.Logging;
using Microsoft.Win32;
using System.Linq;
using System.Configuration;
using System.Security.Principal;

namespace ObveRa
{
    /// <summary>
    /// Keeps per-session agent and call-center settings in fields filled by CTIConnect and
    /// CTILogin. Lines, call logs, m_mapUserParams, m_ReasonCodeSet, mSyncLocker and the UI refresh
    /// path are inherited from the base class, and most base hooks are overridden here to log and
    /// then forward.
    /// </summary>
    public class ElderixUserInterface: CTIUserInterface
    {
        /// <summary>
        /// Created in the constructor and used by nearly every call-control method without a null
        /// check. Initialize, CTIDisconnect and the finalizer test it for null; the other methods
        /// assume it is set.
        /// </summary>
        protected ElderixEventSink m_EventSink;

        /// <summary>
        /// Server address read from /ServerInfo/IP in CTIConnect and passed to the sink's Connect
        /// at login. It stays null if that key is absent.
        /// </summary>
        protected string        m_CCMIP;
        /// <summary>
        /// Parsed from /ServerInfo/SSL as yes or true text through ConvertFromYesNoBool.
        /// </summary>
        protected bool          m_IsSSL;
        /// <summary>
        /// Reset and then set from the login form's remember-me checkbox on every CTILogin. It
        /// decides whether credentials are written to the registry, whether logout blanks them in
        /// m_mapUserParams, and whether UpdateAgentID and UpdateExtension persist their changes.
        /// </summary>
        protected bool          m_bRememberMeEnabled;
        /// <summary>
        /// Local area code prefixes keyed by their position as text ("0", "1", ...).
        /// SetLocalAreaCodes rebuilds it, and SanitizeDN only reads the values.
        /// </summary>
        protected Dictionary<string, string> m_mapLocalAreaCodes;
        /// <summary>
        /// Configured text from /AdvQueries/CollectedDigits, handed out unchanged by
        /// GetCollectedDigits.
        /// </summary>
        protected string        m_CollectedDigits;
        /// <summary>
        /// Configured name from /NewLead/NewLeadDNIS, exposed through GetNewLeadDNISField.
        /// </summary>
        protected string        m_NewLeadDNISField;
        /// <summary>
        /// CTILogin clears this when the agent ID field arrives as an empty string. While it is
        /// false, SaveUserParamsToRegistry writes an empty AgentId and CTILogout blanks the agent
        /// ID in the map.
        /// </summary>
        private bool            m_SaveAgentId = true;
        /// <summary>
        /// Same rule as the agent ID flag, applied to the extension (INSTRUMENT) field: an empty
        /// submitted extension is neither saved to the registry nor kept after logout.
        /// </summary>
        private bool            m_SaveExtension = true;

        /// <summary>
        /// Toggle from /AdvQueries/SearchCasesByANI, readable and writable through
        /// GetSearchingCasesByANI and SetSearchingCasesByANI.
        /// </summary>
        protected bool          m_bIsSearchingCasesByANI;
        /// <summary>
        /// These four flags come from the /ANIDNISFound and /ANIDNISAdvQ settings. OnCallRinging
        /// passes them unchanged to ElderixAppExchange.AsyncSearch, for the caller search and for
        /// the transferer search alike.
        /// </summary>
        protected bool          m_bOpenANIRecordsWhenANIandDNISRecordsAreFound;
        protected bool          m_bOpenDNISRecordsWhenANIandDNISRecordsAreFound;
        protected bool          m_bOpenANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound;
        protected bool          m_bOpenAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound;
        /// <summary>
        /// From /NewLead/EnableNewLeadButton; exposed by GetEnableNewLeadButton and
        /// SetEnableNewLeadButton.
        /// </summary>
        protected bool          m_bEnableNewLeadButton;

        /// <summary>
        /// Chosen by CreateLoginForm: true when identity login is off and the remember-me box is
        /// offered, false otherwise. LoadUserParamsFromRegistry reads it through
        /// CheckLoadUserParamsFromRegistry to choose between the registry and the current Windows
        /// account name.
        /// </summary>
        protected bool          m_bLoadUserParamsFromRegistry;
        /// <summary>
        /// When true, OnCallEnd hands the ANI and DNIS last stored in m_mapUserParams to the base
        /// class as ANI__c and DNIS__c.
        /// </summary>
        protected bool          m_bSaveExtraInformationToCallLog;
        /// <summary>
        /// When true, OnCallDialing sets SaveOnEnd on the call logs of dialed calls of type 2. An
        /// empty /callLogOptions/logAllOutboundCalls value also turns it on.
        /// </summary>
        protected bool          m_bCreateCallLogForAllOutboundCalls;

        /// <summary>
        /// Copied from the login parameters in CTILogin and passed to the sink's Connect. Each one
        /// becomes an empty string when its key is missing.
        /// </summary>
        protected string        m_UserName;
        protected string        m_Password;
        /// <summary>
        /// Starts as whatever the login form sent, then CTILogin replaces it with the sink's
        /// GetAgentId after Connect. For hot-desk agents it also serves as the extension.
        /// </summary>
        protected string        m_AgentID;
        /// <summary>
        /// Changes only when the login parameters carry HOTDESKING_AGENT, so otherwise the value
        /// from an earlier login is kept.
        /// </summary>
        protected bool          m_bIsHotDeskAgent;
        /// <summary>
        /// Replaced with a fresh, hidden instance in Initialize and set to null in Uninitialize.
        /// ShowAccountCodes fills it from m_mapAccountCodes.
        /// </summary>
        protected ElderixAccountCodes m_AccountCodes;
        /// <summary>
        /// Maps each reporting code to a display name and is filled by SetAccountCodeMap.
        /// ShowAccountCodes sorts the keys with Convert.ToInt32, so every key must parse as an
        /// integer.
        /// </summary>
        public Dictionary<string, string>    m_mapAccountCodes;
        protected int           m_ThreadLockTimeout;

        /////////////////////////////////////////////////////////////////////////////////////
        public override bool IsError
        {
            get
            {
                return base.IsError;
            }
            set
            {
                base.IsError = value;
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public string SFCallCenterDescription {get;set;}
        /// <summary>
        /// Both call-center info strings start empty in the constructor and are filled from
        /// /reqGeneralInfo/reqDescription and /reqGeneralInfo/reqVersion in CTIConnect.
        /// </summary>
        public string SFCallCenterVersion {get;set;}
        /////////////////////////////////////////////////////////////////////////////////////
        public ElderixUserInterface(CTIAdapter Adapter) : base(Adapter, 1)
        {
            // Gives every field an empty or false default, so CTIConnect and CTILogin only
            // overwrite what their parameters supply.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::ElderixUserInterface(): Constructor...");

            m_EventSink                                                 = null;

            m_bRememberMeEnabled                                        = false;
            // The maps are created here, not on first use, because SetLocalAreaCodes, SanitizeDN,
            // ShowAccountCodes and SetAccountCodeMap use them without null checks.
            m_mapLocalAreaCodes                                         = new Dictionary<string, string>();
            m_CollectedDigits                                           = string.Empty;

            m_AccountCodes                                              = new ElderixAccountCodes();
            m_mapAccountCodes                                           = new Dictionary<string, string>();

            m_NewLeadDNISField                                          = string.Empty;

            m_bIsSearchingCasesByANI                                    = false;
            m_bOpenAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound = false;
            m_bOpenDNISRecordsWhenANIandDNISRecordsAreFound             = false;
            m_bOpenANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound  = false;
            m_bOpenAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound = false;
            m_bEnableNewLeadButton                                      = false;

            m_bSaveExtraInformationToCallLog                            = false;
            m_bCreateCallLogForAllOutboundCalls                         = false;
            m_UserName                                                  = string.Empty;
            m_Password                                                  = string.Empty;
            m_bIsHotDeskAgent                                           = false;

            // m_PreviousCalls is inherited. It starts null here, and SerializeToXML passes it to
            // AddChildIfVisible as it is.
            m_PreviousCalls                                             = null;

            SFCallCenterDescription                                     = string.Empty;
            SFCallCenterVersion                                         = string.Empty;

            // The sink is created last and receives this instance, so the fields above already
            // hold their defaults when the sink is built.
            m_EventSink                                                 = new ElderixEventSink(this);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        ~ElderixUserInterface()
        {
            // Only drops the sink reference. Disconnecting and closing the event queue happen in
            // CTIDisconnect, not here.
            if(m_EventSink != null)
            {
                m_EventSink = null;
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void Initialize()
        {
            // After the sink and the base UI are initialized, the call features are set, the
            // single LOGGED_IN agent-state button is added, the account codes panel is recreated
            // hidden, and the info-field labels are registered.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::Initialize()");

            // Bail if the event sink is null
		    if(m_EventSink == null)
            {
			    // With no sink the method returns before the client ID, the sink and the base UI
			    // are initialized, so the rest of the UI is never set up.
			    Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::Initialize(): Error EventSink is null!");
                return;
		    }

            // Set the clientId before calling UI initialize
            ClientId = CTIConstants.CTI_CLIENT_KEY;

            // Initialize EventSink
            m_EventSink.Initialize();

            // intialize UI
            base.Initialize();

            // One-step transfer is offered and one-step conference is not; CallOneStepConference
            // only logs, which matches this. A wrap-up code is required for every session.
            OneStepConferenceEnabled    = false;
            OneStepTransferEnabled      = true;
            WrapupCodeRequired          = true;

            // Create the agent state buttons
            UIAddAgentState(AgentState.LOGGED_IN         , 5 , "Logged in");

            // Create account codes
            m_AccountCodes              = new ElderixAccountCodes();
            // The account codes panel starts hidden; ShowAccountCodes is what later makes it
            // visible.
            m_AccountCodes.Visible      = false;

            // Add call log fields with custom labels
            SetInfoFieldLabel(Key.NAME, "Name");
            // These labels are registered under plain string keys, not Key constants; they name
            // the collected digits and the original caller fields that a call's info fields may
            // carry.
            SetInfoFieldLabel("COLLECTEDDIGITS", "Collected Digits");
            SetInfoFieldLabel("ORIGINAL_CALLER_NAME", "Original Caller Name");
            SetInfoFieldLabel("ORIGINAL_CALLER_ANI", "Original Caller ID");
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public void Uninitialize()
        {
            // Drops only the account codes panel and the login form. SerializeToXML skips a null
            // login form, but HideAccountCodesLink and ShowAccountCodes use m_AccountCodes without
            // a null check, so they must not run afterwards.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterace::Uninitialize()");

            // Destroy children
            m_AccountCodes                         = null;
            m_LoginForm                            = null;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override CTIForm CreateLoginForm()
        {
            // Builds the login form with username, password, agent ID and extension boxes keyed by
            // the same Key constants that CTILogin later reads from its parameters.
            CTIForm login                              = new CTIForm();
            login.AddEditBox(Key.AGENT_NAME,        "Username",         "");
            // The password box is masked by setting Password on the edit box just added.
            login.AddEditBox(Key.PASSWORD,          "",                 "").Password    = true;
            login.AddEditBox(Key.AGENT_ID,          "",                 "");
            login.AddEditBox(Key.INSTRUMENT,        "",                 "");

            // Identity login decides the form. Without it, a remember-me checkbox is added and
            // saved user parameters come from the registry. With it, no checkbox is shown,
            // registry loading is off and AutoLogin is set.
            if(!m_EventSink.IsIdentityLoginEnabled())
            {
                login.AddCheckbox(ElderixConstants.REMEMBER_ME, "Remember me", false); 
                m_bLoadUserParamsFromRegistry                           = true;
            }
            else
            {
                m_bLoadUserParamsFromRegistry                           = false;
                AutoLogin                                               = true;
            }
            CTIButton button                                            = login.AddButton(Key.LOGIN, "");
            button.Color                                                = Color.GREEN;
            button.LongStyle                                            = true;

            // The form is kept so CTILogin can hide it, SerializeToXML can send it and
            // IsLoginFormVisible can report on it.
            m_LoginForm = login;

            return login;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CTIConnect(Dictionary<string,string> parameters)
        {
            // Reads call-center settings from path-like keys. Each optional key overwrites its
            // field only when present, so a missing key keeps the constructor default. The base
            // CTIConnect runs first and OnCTIConnection runs last, after every setting is stored.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CTIConnect");

            // Always call base class first
            base.CTIConnect(parameters);
            if(parameters.ContainsKey("/ServerInfo/IP"))
            {
                m_CCMIP                                                 = parameters["/ServerInfo/IP"];
            }
            if(parameters.ContainsKey("/ServerInfo/SSL"))
            {
                // Yes/no values go through ConvertFromYesNoBool, so anything other than the yes or
                // true constants, empty text included, reads as false.
                m_IsSSL                                                 = ConvertFromYesNoBool(parameters["/ServerInfo/SSL"]);
            }
            if(parameters.ContainsKey("/AdvQueries/CollectedDigits"))
            {
                m_CollectedDigits                                       = parameters["/AdvQueries/CollectedDigits"];
            }
            if(parameters.ContainsKey("/AdvQueries/SearchCasesByANI"))
            {
                m_bIsSearchingCasesByANI                                = ConvertFromYesNoBool(parameters["/AdvQueries/SearchCasesByANI"]);
            }
            if(parameters.ContainsKey("/ANIDNISFound/OpenANI"))
            {
                m_bOpenANIRecordsWhenANIandDNISRecordsAreFound          = ConvertFromYesNoBool(parameters["/ANIDNISFound/OpenANI"]);
            }
            if(parameters.ContainsKey("/ANIDNISFound/OpenDNIS"))
            {
                m_bOpenDNISRecordsWhenANIandDNISRecordsAreFound         = ConvertFromYesNoBool(parameters["/ANIDNISFound/OpenDNIS"]);
            }
            if(parameters.ContainsKey("/ANIDNISAdvQ/OpenANIDNIS"))
            {
                m_bOpenANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound = ConvertFromYesNoBool(parameters["/ANIDNISAdvQ/OpenANIDNIS"]);
            }
            if(parameters.ContainsKey("/ANIDNISAdvQ/OpenAdvQ"))
            {
                m_bOpenAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound = ConvertFromYesNoBool(parameters["/ANIDNISAdvQ/OpenAdvQ"]);
            }
            if(parameters.ContainsKey("/NewLead/EnableNewLeadButton"))
            {
                m_bEnableNewLeadButton                                  = ConvertFromYesNoBool(parameters["/NewLead/EnableNewLeadButton"]);
            }
            if(parameters.ContainsKey("/NewLead/NewLeadDNIS"))
            {
                m_NewLeadDNISField                                      = parameters["/NewLead/NewLeadDNIS"];
            }
            if(parameters.ContainsKey("/callLogOptions/saveExtraInformationToCallLog"))
            {
                m_bSaveExtraInformationToCallLog                        = ConvertFromYesNoBool(parameters["/callLogOptions/saveExtraInformationToCallLog"]);
            }

            // There are three outcomes: an absent key leaves the flag false, a present but empty
            // value turns it on, and any other value is parsed as yes/no. Example: "" gives true
            // and "no" gives false.
            if(parameters.ContainsKey("/callLogOptions/logAllOutboundCalls"))
            {
                if (string.IsNullOrEmpty(parameters["/callLogOptions/logAllOutboundCalls"]))
                {
                    m_bCreateCallLogForAllOutboundCalls = true;  
                }
                else
                {
                    m_bCreateCallLogForAllOutboundCalls = ConvertFromYesNoBool(parameters["/callLogOptions/logAllOutboundCalls"]);
                }
            }

            if (parameters.ContainsKey("/reqGeneralInfo/reqDescription"))
            {
                SFCallCenterDescription = parameters["/reqGeneralInfo/reqDescription"];
            }

            if (parameters.ContainsKey("/reqGeneralInfo/reqVersion"))
            {
                SFCallCenterVersion = parameters["/reqGeneralInfo/reqVersion"];
            }

            // Unlike the other settings, this key is indexed without a ContainsKey check, so the
            // parameter map must include /reqDialingOptions/reqLocalAreaCodes. Its comma list
            // replaces the stored local area codes.
            SetLocalAreaCodes(parameters["/reqDialingOptions/reqLocalAreaCodes"]);

            // Set logo
            string logourl = "https://na3.salesforce.com/servlet/servlet.ImageServer?id=IMAGE_ID_PLACEHOLDER&oid=ORG_ID_PLACEHOLDER&lastMod=1218561005000";
            // The logo address is a fixed string, not a call-center setting.
            SetLogoImageUrl(logourl);

            // Set the E.164 support 
            ParseCallCenterForE164Support(parameters);

            // Indicate that we are connected
            OnCTIConnection();
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CTIDisconnect(Dictionary<string, string> parameters)
        {
            // Disconnects the sink before closing its event queue. The parameters are ignored, and
            // the base CTIDisconnect is not called.
            if(m_EventSink != null)
            {
                m_EventSink.Disconnect();
                // Let the event queue close
                m_EventSink.CloseEventQueue();
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CTILogin(Dictionary<string,string> parameters)
        {
            // Hides the login form, shows a progress bar, records the remember-me choice and which
            // fields were left blank, and persists changed credentials. It then stops unless the
            // adapter is connected and not yet logged in. Otherwise it works out the extension,
            // asks the sink to connect, and copies back the agent ID and extension the sink
            // settled on.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CTILogin()");

            if(m_LoginForm != null)
            {
                m_LoginForm.Visible                             = false;
            }

            UIHideStatusBar();
            
            UIShowProgressBar(Key.LOGGING_IN, "");
            UIRefresh();

            // Should I remember the user?
            m_bRememberMeEnabled                                = false;
            if(parameters.ContainsKey(ElderixConstants.REMEMBER_ME))
            {
                // Remember-me is reset to false on every login and is turned on only by the
                // checkbox value, so a missing key means nothing is persisted.
                m_bRememberMeEnabled                            = CTIUtils.ToBoolean(parameters[ElderixConstants.REMEMBER_ME]);
            }

            m_SaveAgentId = true;
            m_SaveExtension = true;
            // An agent ID or extension submitted as an empty string means the field is not
            // remembered; a missing key keeps the flag true. Example: AGENT_ID = "" sets
            // m_SaveAgentId false, so the registry gets an empty AgentId and logout blanks the
            // agent ID.
            if ((parameters.ContainsKey(Key.AGENT_ID)) && (CTIUtils.StringIsEqual(parameters[Key.AGENT_ID], string.Empty)))
            {
                m_SaveAgentId = false;
            }
            if ((parameters.ContainsKey(Key.INSTRUMENT)) && (CTIUtils.StringIsEqual(parameters[Key.INSTRUMENT], string.Empty)))
            {
                m_SaveExtension = false;
            }

            // Save the user info
            if(m_bRememberMeEnabled)
            {
                // Credentials are saved only when the submitted map differs from the stored one,
                // judged first by entry count and then key by key. Example: the same keys with a
                // new password fail the value comparison and trigger a save.
                bool bMapDifferent = m_mapUserParams.Count != parameters.Count;

                if (!bMapDifferent)
                {
                    // The size of the dictionaries is the same, but are the contents the same
                    foreach (KeyValuePair<string, string> pair in m_mapUserParams)
                    {

                        if(!parameters.ContainsKey(pair.Key) || !CTIUtils.StringIsEqual(parameters[pair.Key],pair.Value))
                        {
                            bMapDifferent = true;
                            break;  // drop out of foreach loop
                        }
                    }
                }

                if (bMapDifferent)
                {
                    // The maps are different
                    m_mapUserParams.Clear();
                    // The stored map becomes the caller's own dictionary, not a copy, so later
                    // writes to m_mapUserParams in this method also show up in parameters. Clear
                    // empties the old dictionary object before the reference is swapped.
                    m_mapUserParams = parameters;

                    // Saving happens before the Connected and LoggedIn checks below, so the
                    // registry is written even when the login is then refused.
                    SaveUserParamsToRegistry(parameters);
                }
            }

            // Without a connection the method stops here, after the UI has already switched to the
            // progress bar.
            if(!Connected)
            {    
                Logger.Log(Level.Warn, new Token("CTIConnector"), "Must be connected first to log in!");
                return;
            }

            if (LoggedIn)
            {
                Logger.Log(Level.Warn, new Token("CTIConnector"), "Login attmpted while already logged in");
                return;
            }

            // Save login information for later use (e.g. autologin)

            // The username should be the users user token as returned from
            // normal login operation (e.g. the users email address)
            if(parameters.ContainsKey(Key.AGENT_NAME))
            {
                m_UserName                                      = parameters[Key.AGENT_NAME];
            }
            else
            {
                m_UserName                                      = string.Empty;
            }

            if(parameters.ContainsKey(Key.PASSWORD))
            {
                m_Password                                      = parameters[Key.PASSWORD];
            }
            else
            {
                m_Password                                      = string.Empty;
            }

            if(parameters.ContainsKey(Key.AGENT_ID))
            {
                m_AgentID                                       = parameters[Key.AGENT_ID];
            }
            else
            {
                m_AgentID                                       = string.Empty;
            }

            string extension                                    = string.Empty;
            if(parameters.ContainsKey(Key.INSTRUMENT))
            {
                extension                                       = parameters[Key.INSTRUMENT];
            }
            else
            {
                extension                                       = string.Empty;
            }

            if (parameters.ContainsKey(ElderixConstants.HOTDESKING_AGENT))
            {
                // CTIUtils.ToBoolean parses the flag. When the key is absent, the earlier value of
                // m_bIsHotDeskAgent is kept.
                m_bIsHotDeskAgent                               = CTIUtils.ToBoolean(parameters[ElderixConstants.HOTDESKING_AGENT]);
            }

            // The extension is reassigned only when it differs from the current Extension; for
            // hot-desk agents the agent ID is compared and used instead. Example: a hot-desk agent
            // with ID "55" and current Extension "2001" ends with Extension "55", and a regular
            // agent entering "2002" over "2001" ends with "2002".
            if ((m_bIsHotDeskAgent == false && !CTIUtils.StringIsEqual(extension, Extension))
                || (m_bIsHotDeskAgent == true && !CTIUtils.StringIsEqual(m_AgentID, Extension)))
            {                
                if (!AutoLogin && m_bRememberMeEnabled)
                {
                    // Ignore auto login process as the user has already logged in successfully 
                    // and tries to login again through the same browser window. Here we simply use 
                    // the settings loaded from the reg key to login.
                    if (m_bIsHotDeskAgent)
                    {
                        Extension = m_AgentID;
                    }
                    else
                    {
                        Extension = extension;
                    }
                }
                else
                {
                    // If this is an attempt to change extension, use the latest specified extension.
                    if (m_bIsHotDeskAgent)
                    {
                        Extension = m_AgentID;
                    }
                    else
                    {
                        Extension = extension;
                    }
                }
            }

            // The dial-out flag passed to Connect is always false here, and an empty pod address
            // is passed.
            bool isDialOutCode                                      = false;
      		
            // Attempt to login via the event sink
            m_EventSink.Connect(isDialOutCode, m_CCMIP, m_UserName, m_Password, m_AgentID, Extension, string.Empty/*PodFqdn*/, m_bIsHotDeskAgent);

            // Save the potentially modifed entries (because of socket/auth login)
		    m_mapUserParams[Key.AGENT_ID]                           = m_EventSink.GetAgentId();
		    // The sink may settle on a different agent ID and extension during Connect, so its
		    // values are written back into the map, Extension and m_AgentID. When the map is the
		    // caller's dictionary (see above), parameters changes as well.
		    m_mapUserParams[Key.INSTRUMENT]                         = m_EventSink.GetAgentExtension();

		    Extension                                               = m_EventSink.GetAgentExtension();
		    m_AgentID                                               = m_EventSink.GetAgentId();

            // The hot-desk result is reported back by writing TRUE or FALSE into the caller's
            // parameters dictionary.
            if (m_EventSink.IsHotdeskingAgent())
            {
                parameters[ElderixConstants.HOTDESKING_AGENT]         = Key.TRUE;
            }
            else
            {
                parameters[ElderixConstants.HOTDESKING_AGENT]         = Key.FALSE;
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CTILogout(Dictionary<string,string> parameters)
        {
            // Decides what to forget before the state change. The agent ID and extension are
            // blanked when remember-me is off or when they were submitted empty, and the name and
            // password are blanked whenever remember-me is off. Example: remember-me on with an
            // empty extension keeps the name, password and agent ID but blanks INSTRUMENT.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CTILogout()");

            if (!m_SaveAgentId || !m_bRememberMeEnabled)
            {
                m_mapUserParams[Key.AGENT_ID]       = "";
            }

            if (!m_SaveExtension || !m_bRememberMeEnabled)
            {
                m_mapUserParams[Key.INSTRUMENT]     = "";
            }

            if (!m_bRememberMeEnabled)
            {
                m_mapUserParams[Key.AGENT_NAME]     = "";
                m_mapUserParams[Key.PASSWORD]       = "";
            }

            // The sink is not contacted here; CTIChangeAgentState calls the sink's Logout before
            // this method. OnAgentStateChange also rebuilds the enabled agent-state list, which is
            // empty for LOGOUT.
            OnAgentStateChange(AgentState.LOGOUT);
            UIRefresh();
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallInitiate(Dictionary<string,string> parameters)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallInitiate");
            base.CallInitiate(parameters);
            
            CTILine line = GetLine(1);
            if(line != null && line.GetNumberOfParties() > 0)
            {
                bool isConsultationCallEnabled = false;
                // The consultation setting counts as off when it is missing or empty.
                string consultationCallEnabled = ConfigurationManager.AppSettings["EnableConsultationCall"];
                if (!string.IsNullOrEmpty(consultationCallEnabled))
                {
                    isConsultationCallEnabled = CTIUtils.ToBoolean(consultationCallEnabled);
                }

                if(!isConsultationCallEnabled)
                {
                    //
                    // Can't set up another call at this time because there is already a call on the line.
                    //
                    m_EventSink.DisplayMessage( true, "New call cannot be initiated on this line as line is currently busy.", 5000 );
                }
                else
                {
                    m_EventSink.MakeConsultationCall( line.CallObjectId, parameters[Key.DN] );
                }
                return;
            }

            int nLineNumber                                     = 1;
            if(parameters.ContainsKey(Key.LINE_NUMBER))
            {
                nLineNumber                                     = CTIUtils.ToInt32(parameters[Key.LINE_NUMBER]);
            }

            if(nLineNumber != 1)
            {
                line = GetLine(nLineNumber);
            }

            string dn = string.Empty;
            if(parameters.ContainsKey(Key.DN))
            {
                dn = parameters[Key.DN];
            }

            // Dialing needs both a line and a non-empty DN; without either, the method ends
            // without calling the sink or reporting a failure.
            if(line != null && !CTIUtils.StringIsEqual(dn, string.Empty))
            {
                // if call and dn are not empty it must mean we are outbound and so send to the ZENVAFEN to initate the call
                if(!CTIUtils.StringIsEqual(line.CallObjectId, string.Empty))
                {
                    Logger.Log(Level.Warn, new Token("CTIConnector"), 
                        string.Format("ElderixUserInterface::CallInitiate: Unable to initiate a call when the line is busy", dn));

                    // A line that still carries a call ID counts as busy, and the attempt fails
                    // with NOT_READY.
                    OnCallAttemptFailed(Key.NOT_READY, string.Empty, string.Empty, nLineNumber);
                    return;
                }

                // Dialing the agent's own extension is refused; the dialpad is reopened on that
                // line before the failure is reported.
                if(CTIUtils.StringIsEqual(Extension,dn))
                {
                    Logger.Log(Level.Warn, new Token("CTIConnector"), 
                        string.Format("ElderixUserInterface::CallInitiate: Unable to call the same extension ({0}) that the current agent is using", dn));
                    
                    UIShowDialpad(nLineNumber, 10, false);

                    OnCallAttemptFailed(Key.DIALED_OWN_EXTENSION, string.Empty, string.Empty, nLineNumber);
                    return;
                }
                //
                // Set up a call, intiate via 3300
                //
                string callObjectId                             = string.Empty;
                // The call object ID handed to the sink is always empty here.
                m_EventSink.MakeCall(dn, callObjectId);
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallRelease(Dictionary<string,string> parameters)
        {
            // Release, answer, hold and retrieve share one shape: the base handler runs first,
            // then the line named by Key.LINE_NUMBER is looked up and its call ID is passed to the
            // sink. LINE_NUMBER is indexed directly, so it must be present; an unknown line number
            // leaves only the base step.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallRelease");
            base.CallRelease(parameters);
            
            int nLineNumber                                     = CTIUtils.ToInt32(parameters[Key.LINE_NUMBER]);
            CTILine line                                        = GetLine(nLineNumber);

            if(line != null)
            {
                m_EventSink.EndCall(line.CallObjectId);
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallAnswer(Dictionary<string,string> parameters)
        {
            // Same pattern as CallRelease, answering the call on the named line through the sink.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallAnswer");
            base.CallAnswer(parameters);
            
            int nLineNumber                                     = CTIUtils.ToInt32(parameters[Key.LINE_NUMBER]);
            CTILine line                                        = GetLine(nLineNumber);

            if(line != null)
            {
                m_EventSink.AnswerCall(line.CallObjectId);
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallHold(Dictionary<string,string> parameters)
        {
            // Same pattern as CallRelease, holding the named line's call through the sink.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallHold");
            base.CallHold(parameters);
            
            int nLineNumber                                     = CTIUtils.ToInt32(parameters[Key.LINE_NUMBER]);
            CTILine line                                        = GetLine(nLineNumber);

            if(line != null)
            {
                m_EventSink.HoldCall(line.CallObjectId);
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallAlternate(Dictionary<string,string> parameters)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallAlternate");
            CTILine line                                        = GetLine(1);

            if(line != null)
            {
                if(line.GetNumberOfParties() > 0 )
                {
                    m_EventSink.AlternateCall(line.CallObjectId);
                }
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallRetrieve(Dictionary<string,string> parameters)
        {
            // Same pattern as CallRelease, retrieving the named line's held call through the sink.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallRetrieve");
            base.CallRetrieve(parameters);
            
            int nLineNumber                                     = CTIUtils.ToInt32(parameters[Key.LINE_NUMBER]);
            CTILine line                                        = GetLine(nLineNumber);

            if(line != null)
            {
                m_EventSink.RetrieveCall(line.CallObjectId);
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallInitiateTransfer(Dictionary<string,string> parameters)
        {
            // Needs Key.DN to be present and the line to exist. The base CallInitiateTransfer runs
            // before the DN check, so a blank or whitespace DN still reaches base but starts no
            // consultation call.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallInitiateTransfer");
            if (parameters.ContainsKey(Key.DN))
            {
                int nLineNumber                                     = CTIUtils.ToInt32(parameters[Key.LINE_NUMBER]);
                CTILine line                                        = GetLine(nLineNumber);

                if(line != null)
                {
                    base.CallInitiateTransfer(parameters);

                    // Workaround to fix issue - >Perform consultation call only if the dn is valid, else return
                    if (string.IsNullOrEmpty(parameters[Key.DN]) || string.IsNullOrWhiteSpace(parameters[Key.DN]))
                    {
                        return;
                    }
                    // After the consultation call is requested, the line gets a TRANSFERRED_FROM
                    // cookie, and a local call ID for the second leg is made from the tick count.
                    m_EventSink.MakeConsultationCall(line.CallObjectId, parameters[Key.DN]);

                    // Mark this line as having already transferred once
                    line.SetLineCookie(Key.TRANSFERRED_FROM, Key.TRUE);

                    // Create a new consultation call we can transfer to
                    string sNewCallObjectId                         = CreateCallObjectId();

                    // Set up new parameters to send to OnCallDialing
                    Dictionary<string,string> newParameters         = new Dictionary<string,string>();
                    newParameters[Key.DNIS]                         = parameters[Key.DN];

                    // The second leg is shown through OnCallDialing with search on and logging
                    // off. No line number is given, so it lands on the next free fixed line or on
                    // a new virtual line.
                    OnCallDialing(sNewCallObjectId, newParameters, true /* search */, false /* log */);
                }
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallInitiateConference(Dictionary<string, string> parameters)
        {
            // Same flow as CallInitiateTransfer with a CONFERENCED_FROM cookie, but with no
            // blank-DN check, so whatever DN is given goes to the sink and is shown as a dialed
            // party.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallInitiateConference");
            if (parameters.ContainsKey(Key.DN))
            {
                int nLineNumber                                     = CTIUtils.ToInt32(parameters[Key.LINE_NUMBER]);
                CTILine line                                        = GetLine(nLineNumber);

                if(line != null)
                {
                    base.CallInitiateConference(parameters);

                    m_EventSink.MakeConsultationCall(line.CallObjectId, parameters[Key.DN]);

                    // Mark this line as having already conferenced once
                    line.SetLineCookie(Key.CONFERENCED_FROM, Key.TRUE);

                    // Create a new consultation call we can transfer to
                    string sNewCallObjectId                         = CreateCallObjectId();

                    // Set up new parameters to send to OnCallDialing
                    Dictionary<string,string> newParameters         = new Dictionary<string,string>();
                    newParameters[Key.DNIS]                         = parameters[Key.DN];

                    OnCallDialing(sNewCallObjectId, newParameters, true /* search */, false /* log */);
                }
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallOneStepTransfer(Dictionary<string,string> parameters)
        {
            // Like CallInitiateTransfer, but the line is marked with SS_TRANSFER and the new leg
            // is reported established right after dialing.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallOneStepTransfer");
            if (parameters.ContainsKey(Key.DN))
            {
                int nLineNumber                                     = CTIUtils.ToInt32(parameters[Key.LINE_NUMBER]);
                CTILine line                                        = GetLine(nLineNumber);

                if(line != null)
                {
                    base.CallOneStepTransfer(parameters);
                    // Workaround to fix issue - >Perform consultation call only if the dn is valid, else return
                    if (string.IsNullOrEmpty(parameters[Key.DN]) || string.IsNullOrWhiteSpace(parameters[Key.DN]))
                    {
                        return;
                    }
                    m_EventSink.MakeConsultationCall(line.CallObjectId, parameters[Key.DN]);

                    // Mark the line as being in OSS transfer mode
                    line.SetLineCookie(Key.SS_TRANSFER, Key.TRUE);

                    // Create a new consultation call we can transfer to
                    string sNewCallObjectId                         = CreateCallObjectId();

                    // Set up new parameters to send to OnCallDialing
                    Dictionary<string,string> newParameters         = new Dictionary<string,string>();
                    newParameters[Key.DNIS]                         = parameters[Key.DN];

                    OnCallDialing(sNewCallObjectId, newParameters, true /* search */, false /* log */);
                    // Calling OnCallEstablished directly marks the new leg established at once,
                    // without waiting for a call event.
                    OnCallEstablished(sNewCallObjectId);
                }
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallOneStepConference(Dictionary<string, string> parameters)
        {
            // Only logs; Initialize turns one-step conference off.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallOneStepConference: Not Supported");
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallCompleteTransfer(Dictionary<string,string> parameters)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallCompleteTransfer");
            base.CallCompleteTransfer(parameters);

            CTILine line                                        = GetLine(1);
            if(line != null)
            {
                if(line.GetNumberOfParties() > 0)
                {
                    // Transfer the call
                    m_EventSink.TransferCall(line.CallObjectId);
                }
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallCompleteConference(Dictionary<string, string> parameters)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallCompleteConference");

            // The lock on mSyncLocker serializes this with SerializeToXML and
            // CallAttachSingleItem, which take the same lock.
            lock(mSyncLocker)
            {
                base.CallCompleteTransfer(parameters);

                CTILine line                                        = GetLine(1);
                if(line != null)
                {
                    if(line.GetNumberOfParties() > 0)
                    {
                        m_EventSink.ConferenceCall(line.CallObjectId);
                    }
                }
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallSetWrapupCode(Dictionary<string,string> parameters)
        {
            // CALL_OBJECT_ID and ID are both indexed directly, so both keys must be present.
            // REASON_CODE_NONE is mapped to an empty code, which is written back into parameters
            // and into m_ReasonCodeSet. Only a non-empty code that the reason code set accepts
            // goes on to WrapUp. Example: ID = REASON_CODE_NONE clears the selection and sends
            // nothing.
            string callObjectId = parameters[Key.CALL_OBJECT_ID];
            string codeId = parameters[Key.ID];

            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::CallSetWrapupCode(..)  CALL_OBJECT_ID: '{0}'  codeId: '{1}'", callObjectId, codeId));

            string uiCodeId = (!CTIUtils.StringIsEqual(codeId, Key.REASON_CODE_NONE)) ? codeId : string.Empty;
            parameters[Key.ID] = uiCodeId;

            m_ReasonCodeSet.SelectedReasonCode = uiCodeId;

            if (!string.IsNullOrEmpty(uiCodeId) && m_ReasonCodeSet.IsSelectedReasonCodeValid)
            {
                WrapUp(callObjectId, uiCodeId);
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CTIChangeAgentState(Dictionary<string, string> parameters)
        {
            // Has three paths. LOGOUT tells the sink the logout came from the softphone, logs out,
            // runs CTILogout and then reloads saved parameters or clears the map. READY while
            // logged in to ACD turns DND off if it is active, otherwise clears the marked state.
            // Every other state is applied locally, and NOT_READY with a required reason either
            // shows the reason picker or sends the reason to the sink.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInteface::CTIChangeAgentState");
            string sAgentState =                                parameters[Key.ID];
            if(CTIUtils.StringIsEqual(sAgentState, AgentState.LOGOUT))
            {
                m_EventSink.SetIsLoggedOutUsingSoftphone(true);
                m_EventSink.Logout();
                CTILogout(parameters);
                // With remember-me on, the map is refilled by LoadUserParamsFromRegistry;
                // otherwise every stored user parameter is dropped.
                if (m_bRememberMeEnabled)
                {
                    LoadUserParamsFromRegistry();
                    UIRefresh();
                }
                else
                {
                    m_mapUserParams.Clear();
                }
            }
            else if (CTIUtils.StringIsEqual(sAgentState, AgentState.READY) && m_EventSink.IsACDLoggedIn())
            {
                //
                // If signed in to ACD, but has activated DND then toggling ready mode will undo DND; else it 
                // will remove marked ready status
                //
                if (m_EventSink.IsInDND())
                {
                    // This path never calls OnAgentStateChange itself; the UI state is left to
                    // whatever the sink reports next.
                    m_EventSink.SetDNDStatus(false /* deactivate */);
                }
                else
                {
                    m_EventSink.SetMKBStatus(string.Empty /* reason code*/, false /* deactivate */);
                }
            }
            else
            {
                // OnAgentStateChange runs before the reason-code check, so the UI already shows
                // NOT_READY while the picker is open.
                OnAgentStateChange(sAgentState);

                if (CTIUtils.StringIsEqual(sAgentState,AgentState.NOT_READY) && NotReadyReasonRequired)
                {
                    // Without REASON_CODE the picker is shown and the sink is not told anything
                    // yet. A request that carries REASON_CODE sends it to the sink with activate
                    // set.
                    if (!parameters.ContainsKey(Key.REASON_CODE))
                    {
                        UIShowNotReadyReasonCodes();
                        UIRefresh();
                    }
                   else
                    {
                        m_EventSink.SetMKBStatus(parameters[Key.REASON_CODE], true /* activate */);
                    }
                }
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallSaveWrapup()
        {
            // When the sink says a wrap-up code is mandatory and none has been sent, the selected
            // code is checked. An empty code shows a two-second status message and stops; a valid
            // code is sent through WrapUp; an invalid code is cleared; then the method calls
            // itself to check again. Otherwise it cancels the work timer, waits one second and
            // makes the agent available unless the sink still reports the timer.
            Logger.Log(Level.Info, new Token("CTIConnector"), "MiteUserInterface::CallSaveWrapup()");
            bool bIsWrapUpCodeMandatory = m_EventSink.IsWrapUpCodeMandatory();

            if ((bIsWrapUpCodeMandatory) && (!(m_EventSink.IsWrapUpCodeSelected())))
            {
                if(string.IsNullOrEmpty(m_ReasonCodeSet.SelectedReasonCode))
                {
                    DisplayMessageOnSFWeb(false, ElderixConstants.WRAP_UP_CODE_NOT_ENTERED, ElderixConstants.LABEL_WRAP_UP_CODE_NOT_ENTERED);

                    return;
                }

                if( m_ReasonCodeSet.IsSelectedReasonCodeValid) 
                { 
                    Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::CallSaveWrapup() -- ReasonCodeSet.SelectedReasonCode: '{0}' is valid, now save the wrapup.", m_ReasonCodeSet.SelectedReasonCode));
                    WrapUp(m_ReasonCodeSet.CallObjectId, m_ReasonCodeSet.SelectedReasonCode);
                }
                else
                {
                    Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::CallSaveWrapup() -- ReasonCodeSet.SelectedReasonCode: '{0}' is not a valid wrapup (aka classification code), so cannot be saved.", m_ReasonCodeSet.SelectedReasonCode));
                    m_ReasonCodeSet.SelectedReasonCode = string.Empty;
                }
                // The recursive call checks the sink's state again. WrapUp marks the code selected
                // through SetIsWrapUpCodeSelected(true), and a cleared invalid code leads to the
                // empty-code message on the next pass.
                CallSaveWrapup();
            }
            else
            {
                Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallSaveWrapup(): Cancel Worktimer...");
                m_EventSink.CancelWorktimer();
                // The one-second sleep blocks the calling thread before IsInWorkTimer is asked
                // whether the cancel took effect.
                Thread.Sleep(1000);
                if (!m_EventSink.IsInWorkTimer())
                {
                   m_EventSink.MakeAgentAvailable();
                }
                else
                {
                    // If the timer is still running, the agent is not made available, and a status
                    // message is shown with a display time of 0.
                    UIShowStatusBar(false, "KEY_PHONE_IS_OFFHOOK", "Unable to cancel worktimer, phone maybe offhook", 0);
                    UIRefresh();
                }
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void QueueCTIChangeAgentState(Dictionary<string,string> parameters)
        {
            // A queued request is handled immediately, the same way as CTIChangeAgentState.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::QueueCTIChangeAgentState");
            CTIChangeAgentState(parameters);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void UIHandleMessage(string message, Dictionary<string,string> parameters)
        {
            // Dispatches by message prefix with StartsWith, trying the branches in order, so if
            // one constant were a prefix of another the earlier branch would take the message.
            // Whatever branch runs, the message is then passed to base.UIHandleMessage. The
            // parameter count is computed only for the log line.
            int nParamCount                                     = 0;
            if(parameters != null)
            {
                nParamCount                                     = parameters.Count;
            }

            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::UIHandleMessage(message:'{0}', parameters: count='{1}')", message, nParamCount));

            if(message.StartsWith(ElderixConstants.RELEASE_ME))
            {
                CallRelease(parameters);
            }
            else if(message.StartsWith(ElderixConstants.CANCEL_CONSULT_CALL))
            {
                int line                                        = 1;
                int numLines                                    = GetNumberOfLines();
                CTILine l                                       = GetLine(line);
                while( (l != null) && (line != numLines))
                {
                    if(l.Fixed)
                    {
                        break;
                    }

                    line                                        += 1;
                    l                                           = GetLine(line);
                }

                if((l != null) && l.Fixed)
                {
                    m_EventSink.CancelConsultationCall(l.CallObjectId);
                }
            }
            else if(message.StartsWith(Key.CONFERENCE))
            {
                int nLineNumber                                 = CTIUtils.ToInt32(parameters[Key.LINE_NUMBER]);
                CTILine line                                    = GetLine(nLineNumber);

                if(line != null)
                {
                }
            }
            else if(message.StartsWith(ElderixConstants.SPLIT_CONFERENCE))
            {

                CTILine line                                    = GetLine(1);

                if(((line != null) && line.GetNumberOfParties() > 0))
                {
                    m_EventSink.SplitConferenceCall(line.CallObjectId);
                }
            }
            else if(message.StartsWith(Key.TRANSFER))
            {
                int nLineNumber                                 = CTIUtils.ToInt32(parameters[Key.LINE_NUMBER]);
                CTILine line                                    = GetLine(nLineNumber);

                if(line != null)
                {
                }
            }
            else if(message.StartsWith(ElderixConstants.WAIT))
            {
                CTILine line                                    = GetLine(1);

                if(line != null)
                {
                    m_EventSink.CampOnCall(line.CallObjectId);
                }
            }
            else if(message.StartsWith(ElderixConstants.TRADE))
            {
                CallAlternate(parameters);
            }
            else if(message.StartsWith(ElderixConstants.ACCOUNT_CODES))
            {
                // One parameter opens the full code list. With two parameters the ID is either the
                // show label or empty (open the list), the hide label (collapse it) or an account
                // code to apply. Any other parameter count is ignored.
                if(parameters.Count == 1)
                {
                    ShowAccountCodes(true);
                }
                else if(parameters.Count == 2)
                {
                    string id = parameters[Key.ID];
                    if(CTIUtils.StringIsEqual(id, ElderixConstants.LABEL_SHOW_ACCOUNT_CODES) || CTIUtils.StringIsEqual(id, string.Empty))
                    {
                        ShowAccountCodes(true);
                    }
                    else if(CTIUtils.StringIsEqual(id, ElderixConstants.LABEL_HIDE_ACCOUNT_CODES))
                    {
                        ShowAccountCodes(false);
                    }
                    else
                    {
                        var callObjectId = parameters[Key.CALL_OBJECT_ID];

                        Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::UIHandleMessage(..)  about to call SelectAccountCode(id: '{0}') and parameters[Key.CALL_OBJECT_ID]: '{1}'", id, callObjectId));

                        SelectAccountCode(id);
                    }
                }
            }
            else if (message.StartsWith(Key.READ_REGISTRY_LOG_SETTINGS))
            {
                // The message text itself becomes the reply's ID, and the XML reply goes straight
                // to the adapter.
                string sLogInfo = LoadLogInfoFromRegistry(message);
                m_Adapter.SendUIDataEvent(sLogInfo);
            }
            else if(message.StartsWith(ElderixConstants.ANSWER_RELEASED_CALL))
            {
                CallAnswer(parameters);
            }
            
            base.UIHandleMessage(message, parameters);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        // Utility methods
        public void SetAgentStateEnablement(string agentState)
        {
            // Maps the current state to the states the agent may pick next. NOT_READY offers
            // READY, NOT_READY and LOGOUT; LOGGED_IN offers LOGGED_IN, NOT_READY and LOGOUT; BUSY
            // and WRAPUP offer only themselves. LOGOUT and any unlisted state give an empty list.
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::SetAgentStateEnablement State=[{0}]",agentState));

            List<string> listEnabledActions                     = new List<string>();

            if(!CTIUtils.StringIsEqual(agentState, AgentState.LOGOUT))
            {
                if(CTIUtils.StringIsEqual(agentState, AgentState.NOT_READY))
                {
                    listEnabledActions.Add(AgentState.READY);
                    listEnabledActions.Add(AgentState.NOT_READY);
                    listEnabledActions.Add(AgentState.LOGOUT);
                }
                else if(CTIUtils.StringIsEqual(agentState, AgentState.READY))
                {
                    // While logged in to ACD, READY offers LOGGED_IN and NOT_READY instead of
                    // READY itself, plus LOGOUT in both cases.
                    if(m_EventSink.IsACDLoggedIn())
                    {
                        listEnabledActions.Add(AgentState.LOGGED_IN);
                        listEnabledActions.Add(AgentState.NOT_READY);
                    }
                    else
                    {
                        listEnabledActions.Add(AgentState.READY);
                    }
                    listEnabledActions.Add(AgentState.LOGOUT);
                }
                else if(CTIUtils.StringIsEqual(agentState, AgentState.BUSY))
                {
                    listEnabledActions.Add(AgentState.BUSY);
                }
                else if(CTIUtils.StringIsEqual(agentState, AgentState.WRAPUP))
                {
                    listEnabledActions.Add(AgentState.WRAPUP);
                }
                else if(CTIUtils.StringIsEqual(agentState, AgentState.LOGGED_IN))
                {
                    listEnabledActions.Add(AgentState.LOGGED_IN);
                    listEnabledActions.Add(AgentState.NOT_READY);
                    listEnabledActions.Add(AgentState.LOGOUT);
                }
            }
			// Calls the base method directly, so this class's own OnAgentStateEnablementChange
			// override, which only logs, is skipped.
			base.OnAgentStateEnablementChange(listEnabledActions, agentState);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public int OnCallRinging(string sCallObjectId, int nCallType, bool bPerformSearch, bool bLogCall, Dictionary<string, string> mapInfoFields, Dictionary<string, string> mapAttachedData, int nLineNumber = 0)
        {
            // Places an incoming call on a line, fills the line payload and caller party,
            // optionally creates a call log and runs a record search, then adds a transferer party
            // for transferred or conferenced calls. It returns the line number used, or 0 when no
            // line could be found.
            Logger.Log(Level.Info, new Token("CTIConnector"), "MiteUserInterface::OnCallRinging");
                        
            CTIUtils.PlaySound("phone_ring.wave", UIntPtr.Zero, 131083u);

            // A missing ANI only logs a warning; the call still proceeds with an empty ANI.
            if(!mapInfoFields.ContainsKey(Key.ANI) && !mapAttachedData.ContainsKey(Key.ORIGINAL_ANI))
            {
                Logger.Log(Level.Warn, new Token("CTIConnector"), "MiteUserInterface::OnCallRinging: Warning: OnCallRinging was called with no ANI info field");
            }

            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::OnCallRinging: Call Id {0}, line {1}", sCallObjectId, nLineNumber));

            // Get the line
            CTILine line                                        = null;
			// Line number 0 means no line was requested. GetLine is not called with 0, because the
			// override would rebuild the fixed lines for it and return null.
			if(nLineNumber != 0)
            {
                line                                            = GetLine(nLineNumber);
            }

            // With exactly one fixed line, that line is always reused, and Reset clears whatever
            // it held. GetLine(1) is not null here, because the override recreates the fixed lines
            // when needed.
            if(line == null && GetNumberOfFixedLines() == 1)
            {
                // Re-use a fixed line, hide the status bar (never should have been there)
                line                                            = GetLine(1);
                line.Reset();
                line.HideLineStatusBar();
            }

            if(line == null)
            {
                Logger.Log(Level.Info, new Token("CTIConnector"), "MiteUserInterface::OnCallRinging: Putting call on next available fixed line");

                line                                            = GetNextAvailableFixedLine();

                // When no fixed line is free, lines are scanned from 1 until GetLine returns null,
                // looking for one that already holds this call ID. If one is found, its stale call
                // is ended and the same line is reused for the new ringing. Only when none matches
                // is a virtual line created.
                if(line == null)
                {
                    int i                                       = 1;   
                    line                                        = GetLine(i);
                    while(line != null && !CTIUtils.StringIsEqual(line.CallObjectId, sCallObjectId))
                    {
                        i++;
                        line                                    = GetLine(i);        
                    }
                    if (line != null)
                    {
                        Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::OnCallRinging: closing fixed line still opened with same callId");
                        OnCallEnd(sCallObjectId, true);
                    }
                    else
                    {
                        // No availabled fixed lines, create virtual one
                        Logger.Log(Level.Info, new Token("CTIConnector"), "MiteUserInterface::OnCallRining: No available fixed lines, creating virtual line");
                        line                                    = CreateVirtualLine(sCallObjectId);
                    }
                }
            }

            if(line != null)
            {
                line.HideLineStatusBar();
                // Move the line to ringing state
                line.CallObjectId                               = sCallObjectId;
                line.State                                      = 1;

                // Set up the calling line ANI as an attached data item
                string ani                                      = String.Empty;
                string oAni                                     = String.Empty;

                // Check for special cases
                if(mapAttachedData.ContainsKey(Key.ORIGINAL_ANI))
                {
                    // An ORIGINAL_ANI in the attached data becomes the caller's ANI, and the
                    // info-field ANI is kept in oAni for a possible transferer party. Example:
                    // ORIGINAL_ANI "5550100" and ANI "2001" make the caller party "5550100", and
                    // "2001" is used if a transfer or conference party is added.
                    ani                                         = mapAttachedData[Key.ORIGINAL_ANI];
                    if(mapInfoFields.ContainsKey(Key.ANI))
                    {
                        oAni                                    = mapInfoFields[Key.ANI];
                    }
                }
                else if (mapInfoFields.ContainsKey(Key.ANI))
                {
                    ani                                         = mapInfoFields[Key.ANI];
                }

                // ANI and DNIS are always written into the attached data, empty when unknown, so
                // the code below can index them directly.
                mapAttachedData[Key.ANI]                        = ani;

                if(mapInfoFields.ContainsKey(Key.DNIS))
                {
                    mapAttachedData[Key.DNIS]                   = mapInfoFields[Key.DNIS];
                }
                else
                {
                    mapAttachedData[Key.DNIS]                   = string.Empty;
                }

                // The payload is the caller's own dictionary, including the ANI and DNIS added
                // above.
                line.Payload                                    = mapAttachedData;

                // Temporary noknok
                m_mapUserParams[Key.ANI]                            = mapAttachedData[Key.ANI];
                // The ringing call's ANI and DNIS are kept in the shared user map. OnCallEnd reads
                // them for the extra call-log fields, and the next ringing call overwrites them.
                m_mapUserParams[Key.DNIS]                           = mapAttachedData[Key.DNIS];

                int nAppLayout                                  = 0;
                // Call type 1 uses layout 10 for info fields and for the search; every other call
                // type uses layout 0.
                if(nCallType == 1)
                {
                    nAppLayout                                  = 10;
                }

                //
                // Create the caller party
                //
                CTIParty oCaller                                = CreateParty(ani);
                List<string> listInfoFieldsToDisplay            = GetAppExchange().GetInfoFieldsForLayout(nAppLayout);
                oCaller.SetInfoFields(mapInfoFields, listInfoFieldsToDisplay);

                line.CallType                                   = nCallType;
                line.AllowDialpad                               = false;

                //
                // Create a call log (if necssary)
                //
                CTICallLog oCallLog                             = null;
                // A call log is made only when the caller asked for one and the app exchange
                // allows call logs.
                if ((bLogCall) && (GetAppExchange().CanCreateCallLogs ))
                {
                    oCallLog                                    = CreateCallLog(line.LineNumber, sCallObjectId, nCallType);
                }

                //
                // Perform a search if necessary
                //
                if(bPerformSearch)
                {
                    Logger.Log(Level.Info, new Token("CTIConnector"), "MiteUserInterface::OnCallRinging: Performing search");

                    List<CTIRelatedObjectSet> oListRelatedObjectSets = new List<CTIRelatedObjectSet>();
                    bool enableDNISSearchForInboundCall = true; // by default DNIS search should be performed, no change in current behavaiour
                    // The EnableDNISSearchForInboundCall app setting overrides the default of true
                    // only when it is present and non-empty; a changed value is logged at warning
                    // level.
                    string enableDNISInboundCall = ConfigurationManager.AppSettings["EnableDNISSearchForInboundCall"];
                    if (!string.IsNullOrEmpty(enableDNISInboundCall))
                    {
                        bool enableDNISInboundCallFromConfig = CTIUtils.ToBoolean(enableDNISInboundCall);
                        if (enableDNISSearchForInboundCall != enableDNISInboundCallFromConfig)
                        {
                            enableDNISSearchForInboundCall = enableDNISInboundCallFromConfig;
                            Logger.Log(Level.Warn, new Token("CTIConnector"), 
                                string.Format("ElderixUerInterface::OnCallRinging(..) Read app.config '{0}' = '{1}'", "EnableDNISSearchForInboundCall", enableDNISSearchForInboundCall));
                        }
                    }

                    // The asynchronous path casts the app exchange to ElderixAppExchange and
                    // passes both numbers, the payload and the four record-opening flags; no
                    // results are added to the party here. The synchronous path searches by
                    // info-field ANI only, and the sets it finds go to the caller party and, when
                    // one exists, to the call log.
                    if (UseAsynchronousSearch)
                    { 
                        ((ElderixAppExchange)GetAppExchange()).AsyncSearch(sCallObjectId, nAppLayout, ani, 
                            mapAttachedData[Key.DNIS], mapAttachedData, true, enableDNISSearchForInboundCall, m_bOpenANIRecordsWhenANIandDNISRecordsAreFound, m_bOpenDNISRecordsWhenANIandDNISRecordsAreFound, m_bOpenANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound,m_bOpenAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound);
                    }
                    else
                    {
                        if (mapInfoFields.ContainsKey(Key.ANI))
                        {
                            GetAppExchange().Search(nAppLayout, mapInfoFields[Key.ANI], mapAttachedData, oCallLog, oListRelatedObjectSets, true);
                        }
                        Logger.Log(Level.Info, new Token("CTIConnector"), 
                            string.Format("ElderixUserInterface::OnCallRinging: Found {0} Related Object Sets", oListRelatedObjectSets.Count));

                        // An empty result still marks the party with a no-related-object set.
                        if(oListRelatedObjectSets.Count == 0)
                        {
                            oCaller.AddNoRelatedObjectSet();
                        }
                        else
                        {
                            oCaller.AddRelatedObjectSets(oListRelatedObjectSets);
                        }

                        if(oCallLog != null)
                        {
                            oCallLog.AddRelatedObjects(oListRelatedObjectSets);
                        }
                    }
                }

                // The caller party is added after the search, so in the synchronous case its
                // related objects are already attached.
                line.AddParty(oCaller);

                // Attempt another search, this time with the 'original ani'
                if(bPerformSearch)
                {
                    // A second party is added only when the attached data names where the call
                    // came from. Party type 2 is used for a transfer and 3 for a conference, and
                    // TRANSFERRED_FROM wins if both keys exist. Its search uses layout 0, the oAni
                    // number and a User.Id entry holding that key's value.
                    if(mapAttachedData.ContainsKey(Key.TRANSFERRED_FROM) || mapAttachedData.ContainsKey(Key.CONFERENCED_FROM))
                    {
                        CTIParty oTransferer                    = CreateParty(oAni, mapAttachedData.ContainsKey(Key.TRANSFERRED_FROM) ? 2 : 3);
 
                        CTIInfoField  noknok                    = new CTIInfoField(Key.ANI, "");
                        noknok.Value                            = oAni;

                        oTransferer.AddInfoField(noknok);

                        Dictionary<string,string> newAttached   = new Dictionary<string,string>();
                        newAttached["User.Id"]                  = mapAttachedData.ContainsKey(Key.TRANSFERRED_FROM) ? mapAttachedData[Key.TRANSFERRED_FROM] : mapAttachedData[Key.CONFERENCED_FROM];

                        List<CTIRelatedObjectSet> oListRelatedObjectSets2 = new List<CTIRelatedObjectSet>();
                        // The asynchronous transferer search passes false for the two flags that
                        // the caller search set to true and for the DNIS search.
                        if (UseAsynchronousSearch)
                        {
                            ((ElderixAppExchange)GetAppExchange()).AsyncSearch(sCallObjectId, 0, oAni, 
                                mapAttachedData[Key.DNIS], newAttached, false, false, m_bOpenANIRecordsWhenANIandDNISRecordsAreFound, m_bOpenDNISRecordsWhenANIandDNISRecordsAreFound, m_bOpenANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound,m_bOpenAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound);
                        }
                        else
                        {
                            // Perform synchronous search
                            GetAppExchange().Search(0, oAni, newAttached, null, oListRelatedObjectSets2, false);
                            if (oListRelatedObjectSets2.Count == 0)
                            {
                                oTransferer.AddNoRelatedObjectSet();
                            }
                            else
                            {
                                oTransferer.AddRelatedObjectSets(oListRelatedObjectSets2);
                            }
                        }

                        line.AddParty(oTransferer, 0);
                    }
                }

                // Update UI
                UIRefresh();

                // The returned line number lets the caller relate later events to the line the
                // call was placed on.
                return line.LineNumber;
            }

            Logger.Log(Level.Warn, new Token("CTIConnector"), 
                string.Format("ElderixUserInterface::OnCallRining: Could not find line to put call on! Line {0}, Call Id {1}",nLineNumber,sCallObjectId));

            return 0;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public int OnCallDialing(string sCallObjectId, Dictionary<string, string> mapInfoFields, bool bPerformSearch, bool bLogCall, int nLineNumber = 0 , int nCallType = 2, bool openANIRecordsWhenANIandDNISRecordsAreFound = true, bool openDNISRecordsWhenANIandDNISRecordsAreFound = true, bool openANIDNISRecordsWhenANIDNISandAdvQueryRecordsAreFound = true, bool openAdvQueryRecordsWhenANIDNISandAdvQueryRecordsAreFound = true)
        {
            // Places an outgoing or consultation call on a line in the dialed state and sets the
            // line's call type from the DNIS length. It then creates the called party and an
            // optional call log, runs a DNIS search, and returns the line number, or 0 when no
            // line was found.
            Logger.Log(Level.Info, new Token("CTIConnector"),
                string.Format("ElderixUserInterface::OnCallDialing(CallID: '{0}', PerformSearch: '{1}', LogCall: '{2}', Line: '{3}', CallType: '{4}')", sCallObjectId, bPerformSearch, bLogCall, nLineNumber, nCallType));

            CTIUtils.PlaySound("phone_dialing.wav", UIntPtr.Zero, 131083u);

            // Only a warning is logged for a missing DNIS, but the DNIS is indexed directly
            // further down, so callers must supply it.
            if(!mapInfoFields.ContainsKey(Key.DNIS))
            {
                Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::OnCallDialing: Warning: OnCallDialing was called with no DNIS info field");
            }

            CTILine line                                        = null;

            if(nLineNumber != 0)
            {
                line                                            = GetLine(nLineNumber);
            }

            // Without a usable requested line, the next free fixed line is taken, otherwise a
            // virtual line is created for the call ID. Unlike OnCallRinging, no existing line is
            // searched for the same call ID.
            if(line == null)
            {
                Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::OnCallDialing: Putting call on next available fixed line");

                line                                            = GetNextAvailableFixedLine();
                if(line == null)
                {
                    Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::OnCallDialing: No availabled fixed lines, creating virtual line");

                    line                                        = CreateVirtualLine(sCallObjectId);
                }
            }

            if(line != null)
            {
                line.HideDialpad();

                // Hide the dialpad (signal it has been successfully sent)
                line.HideDialpad();

                // Move the line to dialed state (no hold/transfer/conference)
                line.CallObjectId = sCallObjectId;
			    line.State = 3;

                string dnisNumber                               = mapInfoFields[Key.DNIS];

                Logger.Log(Level.Warn, new Token("CTIConnector"), string.Format("ElderixUserInterface::OnCallDialing: DNIS: '{0}'  MinimumLengthLocalPhoneDigits: '{1}'", dnisNumber, MinimumLengthLocalPhoneDigits));

                // Check for applicable call type
                if (dnisNumber.Length < MinimumLengthLocalPhoneDigits)
                {
                    // A number shorter than the local minimum gives the line call type 0, while
                    // the nCallType argument still drives the layout, the call log and the search.
                    // Example: with a minimum of 7, DNIS "2002" gives line type 0, and "5551234"
                    // keeps nCallType.
                    line.CallType = 0;
                }
                else
                {
                    line.CallType = nCallType;
                }

                Logger.Log(Level.Warn, new Token("CTIConnector"), string.Format("ElderixUserInterface::OnCallDialing: line.CallType: '{0}'  nCallType: '{1}'", line.CallType, nCallType));
                line.AllowDialpad                               = false;

                // Create the called party
                CTIParty callParty                              = CreateParty(mapInfoFields[Key.DNIS]);
                // The call type itself serves as the layout ID for the party's info fields here.
                List<string> listInfoFieldsToDisplay            = GetAppExchange().GetInfoFieldsForLayout(nCallType);

                callParty.SetInfoFields(mapInfoFields, listInfoFieldsToDisplay);

                // Create a call log (if necssary)
                CTICallLog oCallLog                             = null;
                // A call log needs logging to be requested, call logs to be allowed and nCallType
                // to be non-zero.
                if ((bLogCall) && (GetAppExchange().CanCreateCallLogs) && (nCallType != 0))
                {
                    oCallLog                                    = CreateCallLog(line.LineNumber, sCallObjectId, nCallType);

                    // Set flag to create call log if call does not get established
                    // (if specified we create a call log for all outbound dialed calls, not just answered ones)
                    if (m_bCreateCallLogForAllOutboundCalls && (nCallType == 2))
                    {
                        oCallLog.SaveOnEnd                      = true;
                    }
                }

                // Perform search
                if (bPerformSearch)
                {
                    Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::OnCallDialing: Performing search");

                    List<CTIRelatedObjectSet> oListRelatedObjectSets = new List<CTIRelatedObjectSet>();

                    Dictionary<string, string> mapAttachedData      = new Dictionary<string, string>();
                    // A record ID is attached when one is set and the last dialed number ends with
                    // this DNIS. Example: m_LastDN "915551234" and DNIS "5551234" attach m_Id
                    // under the key m_EntityName + ".Id".
                    if((!CTIUtils.StringIsEqual(m_Id, string.Empty))
                         && m_LastDN.EndsWith(mapInfoFields[Key.DNIS]))
                    {
                        mapAttachedData[m_EntityName + ".Id"]       = m_Id;
                    }

                    // Layout 20 is used for call type 2 and layout 0 otherwise.
                    int layoutId = (nCallType == 2) ? 20 : 0;

                    if (UseAsynchronousSearch)
                    { 
                        // The asynchronous search passes StrippedDN, the value SanitizeDN stored
                        // last, as its second number, together with the attached record ID.
                        GetAppExchange().AsyncSearch(sCallObjectId, layoutId, mapInfoFields[Key.DNIS], 
                            StrippedDN, mapAttachedData, true);
                    }
                    else
                    {
                        // The synchronous search passes the info fields rather than the attached
                        // record ID, and its results go to the called party and the call log.
                        GetAppExchange().Search(layoutId, mapInfoFields[Key.DNIS], mapInfoFields, oCallLog, oListRelatedObjectSets, true);

                        Logger.Log(Level.Info, new Token("CTIConnector"), 
                            string.Format("ElderixUserInterface::OnCallDialing: Found {0} Related Object Sets", oListRelatedObjectSets.Count));
                    
                        if(oListRelatedObjectSets.Count == 0)
                        {
                            callParty.AddNoRelatedObjectSet();
                        }
                        else
                        {
                            callParty.AddRelatedObjectSets(oListRelatedObjectSets);
                        }
                    
                        if(oCallLog != null)
                        { 
                            oCallLog.AddRelatedObjects(oListRelatedObjectSets);
                        }
                    }
                }
                
                // Add party
                line.AddParty(callParty);

                // Update UI
                UIRefresh();

                return line.LineNumber;
            }

            Logger.Log(Level.Warn, new Token("CTIConnector"), 
                string.Format("ElderixUserInterface::OnCallDialing: Could not find line to put call on! Line {0}, call Id {1}",nLineNumber, sCallObjectId));

            return 0;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void OnCallEstablished(string sCallObjectId)
        {
            // When a call log exists for this call and the reason code set points at a different
            // call, the set is moved to this call and its selection cleared, so a code picked for
            // an earlier call is not applied here. Base handling runs afterwards in every case.
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("MiteUserInterface::OnCallEstablished: CallId=[{0}]", sCallObjectId));

            CTIUtils.PlaySound("phone_pickup.wav", UIntPtr.Zero, 131075u);

            if(GetCallLogForCallId(sCallObjectId) != null)
            {
                string debugMessage = "ElderixUserInterface::OnCallEstablished: Found call log";

                if( m_ReasonCodeSet != null && 
                    !CTIUtils.StringIsEqual(m_ReasonCodeSet.CallObjectId, sCallObjectId) )
                {
                    debugMessage += string.Format(" and changing ReasonCodeSet.CallObjectId from '{0}' to '{1}'", 
                        m_ReasonCodeSet.CallObjectId, sCallObjectId);

                    m_ReasonCodeSet.CallObjectId = sCallObjectId;
                    m_ReasonCodeSet.SelectedReasonCode = string.Empty;
                }
                Logger.Log(Level.Info, new Token("CTIConnector"), debugMessage);
            }

            base.OnCallEstablished(sCallObjectId);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void OnCallEnd(string sCallObjectId, bool bMoveCallLogToPrevious = true)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("MiteUserInterface::OnCallEnd: CallId=[{0}]", sCallObjectId));

            // The sound is played before the empty-ID check, so it plays even when there is
            // nothing to end.
            CTIUtils.PlaySound(null, UIntPtr.Zero, 67u);

            // A null or empty call ID returns before base.OnCallEnd, so no call log is moved.
            if(sCallObjectId == null || sCallObjectId.Length == 0)
            {
                Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::OnCallEnd: No call to end");
                return;
            }

            // The line lookup only decides which log message is written.
            CTILine oLine                                       = GetLineByCallId(sCallObjectId);
            if(oLine != null)
            {
                if(oLine.Fixed)
                {
                    Logger.Log(Level.Info, new Token("CTIConnector"), 
                        string.Format("ElderixUserInterface::OnCallEnd: Find Call Id {0} on fixed line {1}",sCallObjectId, oLine.LineNumber));
                }
                else
                {
                    Logger.Log(Level.Info, new Token("CTIConnector"), 
                        string.Format("ElderixUserInterface::OnCallEnd: Find Call Id {0} on virtual line {1}",sCallObjectId, oLine.LineNumber));
                }
            }

            Dictionary<string,string> nameValuePairs = new Dictionary<string, string>();
            // The extra fields use the ANI and DNIS that OnCallRinging stored last, under the keys
            // ANI__c and DNIS__c. With the option off, the dictionary passed to base stays empty.
            if (m_bSaveExtraInformationToCallLog)
            {
                if (m_mapUserParams.ContainsKey(Key.ANI))
                {
                    nameValuePairs["ANI__c"] = m_mapUserParams[Key.ANI];
                }
            
                if (m_mapUserParams.ContainsKey(Key.DNIS))
                {
                    nameValuePairs["DNIS__c"] = m_mapUserParams[Key.DNIS];
                }
            } 

            base.OnCallEnd(sCallObjectId, bMoveCallLogToPrevious, nameValuePairs);

            // The ID logged here is the inherited m_LastEndedCallId as it stands after
            // base.OnCallEnd.
            Logger.Log(Level.Info, new Token("CTIConnector"), 
                string.Format("ElderixUserInterface::OnCallEnd: Set m_sLastEndedCallId to {0}",m_LastEndedCallId));
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public void EnableStandardLineButtons(int nLine)
        {
            // Enables a fixed set of button IDs on the given line without sending updated XML.
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::EnableStandardLineButtons Line=[{0}]", nLine));

            List<int> enabledButtons                            = new List<int>();
            enabledButtons.Add(50);
            enabledButtons.Add(60);
            enabledButtons.Add(80);
            enabledButtons.Add(100);

            OnButtonEnablementChange(nLine, enabledButtons, false);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public bool IsCallLogPresent()
        {
            // Counts only the current call logs, not previous calls.
            bool b                                              = m_listCallLogs.Count > 0;

            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::IsCallLogPresent: [{0}]", b));
            return b;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public void UpdateAgentID(string sAgentId)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::UpdateAgentId: Agent [{0}]",sAgentId));
            // Persisted only with remember-me on. SaveUserParamsToRegistry indexes AGENT_NAME,
            // AGENT_ID, INSTRUMENT, REMEMBER_ME and PASSWORD, so the map must hold all of them.
            if (m_bRememberMeEnabled)
            {
                m_mapUserParams[Key.AGENT_ID]                       = sAgentId;
                SaveUserParamsToRegistry(m_mapUserParams);
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public void UpdateExtension(string sExtension)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::UpdateExtension: Extension [{0}]",sExtension));

            // Same rule as UpdateAgentID, applied to the stored extension.
            if (m_bRememberMeEnabled)
            {
                m_mapUserParams[Key.INSTRUMENT]                     = sExtension;
                SaveUserParamsToRegistry(m_mapUserParams);
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        /**
            This method is called by the adapter to serialize the UI state to the web browser. 
        */
        public override XmlDocumentFragment SerializeToXML(XmlDocument XMLDoc)
        {
            // Builds one CTIUserInterface element under mSyncLocker, the lock also taken by
            // CallCompleteConference and CallAttachSingleItem. Children are added in a fixed
            // order: status bar, progress bar, agent, login form, reason codes, account codes,
            // each line, each call log, previous calls, logo.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::SerializeToXML");
            lock (mSyncLocker)
            {
                XmlDocumentFragment xDocFrag                        = XMLDoc.CreateDocumentFragment();
                XmlElement xRootElement                             = XMLDoc.CreateElement("CTIUserInterface");
                AddAttributesToElement(XMLDoc, xRootElement);
                AddChildIfVisible(XMLDoc, xRootElement, m_statusBar);
                AddChildIfVisible(XMLDoc, xRootElement, m_progressBar);
                AddChildIfVisible(XMLDoc, xRootElement, m_CTIAgent);

                // The login form is the only child checked for null before it is added.
                if (m_LoginForm != null)
                {
                    AddChildIfVisible(XMLDoc, xRootElement, m_LoginForm);
                }

                AddChildIfVisible(XMLDoc, xRootElement, m_ReasonCodeSet);
                AddChildIfVisible(XMLDoc, xRootElement, m_AccountCodes);
                
                foreach (CTILine oLine in m_listLines)
                {
                    AddChildIfVisible(XMLDoc, xRootElement, oLine);
                }

                foreach (CTICallLog oCallLog in m_listCallLogs)
                {
                    AddChildIfVisible(XMLDoc, xRootElement, oCallLog);
                }
                AddChildIfVisible(XMLDoc, xRootElement, m_PreviousCalls);
                AddChildIfVisible(XMLDoc, xRootElement, m_logo);
                
                xDocFrag.AppendChild(xRootElement);
                return xDocFrag;
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public void HideAccountCodesLink()
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::HideAccountCodesLink");
            // m_AccountCodes is used without a null check, so it must still exist, which is not
            // the case after Uninitialize.
            m_AccountCodes.Visible                              = false;

            UIRefresh();
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public void ShowAccountCodes(bool show)
       {
            // Builds the map the panel shows. With show true it lists every account code in
            // numeric key order, followed by a hide entry; with show false it holds only a show
            // entry. An empty m_mapAccountCodes gives an empty map either way. Example:
            // {"12":"Sales","3":"Support"} with show true adds "3", then "12", then the hide
            // label.
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::ShowAccountCodes [{0}]",(show ? "Yes" : "No")));
            Dictionary<string,string> codeMap                   = new Dictionary<string,string>();
            if(show)
            {
                if(m_mapAccountCodes.Count > 0)
                {

                    // Convert.ToInt32 runs on every key, so a non-numeric key throws
                    // FormatException here.
                    foreach(KeyValuePair<string, string> kvp in m_mapAccountCodes.OrderBy(i => Convert.ToInt32(i.Key)))
                    {
                        if(!CTIUtils.StringIsEqual(kvp.Key,ElderixConstants.LABEL_HIDE_ACCOUNT_CODES))
                        {
                            codeMap.Add(kvp.Key, kvp.Value);
                        }
                    }
                    codeMap.Add(ElderixConstants.LABEL_HIDE_ACCOUNT_CODES, string.Empty);
                }
            }
            else
            {
                if(m_mapAccountCodes.Count > 0)
                {
                    codeMap[ElderixConstants.LABEL_SHOW_ACCOUNT_CODES] = string.Empty;
                }
            }

            m_AccountCodes.Id                                   = ElderixConstants.ACCOUNT_CODES;
            m_AccountCodes.AccountCodes                         = codeMap;

            string lastTransferedCallId                         = LastTransferredCallId;

            // The panel is tied to the last transferred call when there is one, and otherwise to
            // the last ended call.
            m_AccountCodes.CallObjectId                         = (!CTIUtils.StringIsEqual(lastTransferedCallId, string.Empty)) ? lastTransferedCallId : m_LastEndedCallId;
            m_AccountCodes.ShowSaveButton                       = false;
            m_AccountCodes.ShowNone                             = false;

			// Hide the other children if required
            SetChildrenVisible(m_CTIAgent.Visible, true, m_ReasonCodeSet.Visible, true);
            
		    // The panel is made visible in both modes; only its entries differ.
		    m_AccountCodes.Visible                              = true;
            UIRefresh();
        }
        /////////////////////////////////////////////////////////////////////////////////////
        private void SelectAccountCode(string AccountCode)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::SelectAccountCode(AccountCode: '{0}')", AccountCode));

            var line                                            = GetLine(1);

            if(line != null && line.GetNumberOfParties() > 0)
            {
                m_EventSink.SetAccountCode(line.CallObjectId, AccountCode);

                Logger.Log(Level.Info, new Token("CTIConnector"), 
                    string.Format("ElderixUserInterface::SelectAccountCode(AccountCode: '{0}')  changing ReasonCodeSet.SelectedReasonCode from '{1}' to '{0}' and changing ReasonCodeSet.CallObjectId from '{2}' to '{3}'", AccountCode, m_ReasonCodeSet.SelectedReasonCode, m_ReasonCodeSet.CallObjectId, line.CallObjectId));

                if (m_ReasonCodeSet.MapCodesCount == 0 && WrapupReasonCodes != null)
                {
                    m_ReasonCodeSet.SetReasonCodes(WrapupReasonCodes);
                }
                m_ReasonCodeSet.SelectedReasonCode = AccountCode;
                m_ReasonCodeSet.CallObjectId = line.CallObjectId;

                // Only codes found in WrapupReasonCodes are saved here; other codes stay selected
                // without being sent as a wrap-up.
                if (WrapupReasonCodes != null && WrapupReasonCodes.ContainsKey(m_ReasonCodeSet.SelectedReasonCode))
                {
                    Logger.Log(Level.Info, new Token("CTIConnector"), 
                                    string.Format("ElderixUserInterface::SelectAccountCode(AccountCode: '{0}')  ReasonCodeSet.SelectedReasonCode: '{1}' is valid Classification Code, now save the wrapup code to avoid worktimer expire issue of not saving it.", AccountCode, m_ReasonCodeSet.SelectedReasonCode));
                    WrapUp(m_ReasonCodeSet.CallObjectId, m_ReasonCodeSet.SelectedReasonCode);
                }

                ShowAccountCodes(false);
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void SanitizeDN(Dictionary<string,string> parameters)
        {
            // Rewrites Key.DN into a dialable string and stores the stripped digits in StrippedDN,
            // which OnCallDialing later uses. A missing DN leaves parameters unchanged. The
            // branches are tried in order: too short, leading plus, already code-prefixed, local
            // length, longer than local; any remaining case keeps the stripped digits.
            if(!parameters.ContainsKey(Key.DN))
            {
                return;
            }

            // The StripStarAndHashFromPhoneNumber app setting overrides the default of true when
            // it is present and non-empty. The result is passed as the second argument of
            // GetStrippedPhoneNumber.
            bool bStripBothCodes = true;
            string stripBothCodesSetting = ConfigurationManager.AppSettings["StripStarAndHashFromPhoneNumber"];
            if (!string.IsNullOrEmpty(stripBothCodesSetting))
            {
                bool bStripBothCodesFromConfig = CTIUtils.ToBoolean(stripBothCodesSetting);
                if (bStripBothCodes != bStripBothCodesFromConfig)
                {
                    bStripBothCodes = bStripBothCodesFromConfig;
                    Logger.Log(Level.Warn, new Token("CTIConnector"), 
                        string.Format("ElderixUserInterface::SanitizeDN(..) Read app.config '{0}' = '{1}'", "StripStarAndHashFromPhoneNumber", bStripBothCodes));
                }
            }

            string sParamOriginalDN                             = parameters[Key.DN];
            StrippedDN                                          = CTIUtils.GetStrippedPhoneNumber(sParamOriginalDN, bStripBothCodes);
            string domesticDialCode                             = DialOutCode + DomesticDialCode;
            string internationalDialCode                        = DialOutCode + InternationalDialCode;

            IRange <int>                localLengthRange                = new Range<int>(MinimumLengthLocalPhoneDigits, MaximumLengthLocalPhoneDigits);
            bool                        isLocalPhoneByLength            = localLengthRange.Contains(StrippedDN.Length);
            
            Logger.Log(  Level.Info, 
                         new Token("CTIConnector"),
                         string.Format(
                          "ElderixUserInterface::SanitizeDN(..) [DN: '{0}' : length: '{1}']  [strippedDN: '{2}' : length: '{3}']  [Local digits  min,max('{4}','{5}')]  isLocalPhoneByLength(stripped): '{6}'", 
                            sParamOriginalDN, sParamOriginalDN.Length, 
                            StrippedDN, StrippedDN.Length, 
                            localLengthRange.Start, localLengthRange.End, 
                            isLocalPhoneByLength));

            // Example, with dial-out "9", domestic "1", international "011", local length 7 to 11
            // and area code "415": stripped "1234" is shorter than 7 and stays "1234".
            if (StrippedDN.Length < localLengthRange.Start)
            {
                parameters[Key.DN]                          = StrippedDN;
            }
            else if (sParamOriginalDN[0] == '+')
            {
                // The plus test looks at the first character of the original DN, not the stripped
                // one. Example: "+44 20 7946 0000" becomes "9011" followed by the stripped digits.
                parameters[Key.DN]                          = internationalDialCode + StrippedDN;
            }
            else if (StrippedDN.StartsWith(DomesticDialCode) ||
                     StrippedDN.StartsWith(InternationalDialCode))
            {
                // Digits that already begin with the domestic or international code get only the
                // dial-out code. Example: "14155550100" becomes "914155550100".
                parameters[Key.DN]                          = DialOutCode + StrippedDN;
            }
            else if (isLocalPhoneByLength)
            {
                // A local-length number gets only the dial-out code when it starts with a local
                // area code, and dial-out plus domestic code otherwise. Example: "4155550100"
                // becomes "94155550100", and "6505550100" becomes "916505550100".
                bool bNode = true;
                foreach (KeyValuePair<string, string> pair in m_mapLocalAreaCodes)
			    {

                    if (StrippedDN.StartsWith(pair.Value))
                    {
                        bNode                               = false;
                        parameters[Key.DN]                  = DialOutCode + StrippedDN;
                        break;
                    }
                }
                if (bNode)
                {
                    // domestic                         = domesticDialCode + number
			        parameters[Key.DN]                  = domesticDialCode + StrippedDN;
                }
            }
            else if (StrippedDN.Length > localLengthRange.End)
            {
                // A number longer than the local maximum without a known prefix is dialed exactly
                // as stripped, for example a 12-digit "445551230000".
                if (StrippedDN.StartsWith(DomesticDialCode) ||
                    StrippedDN.StartsWith(InternationalDialCode))
                {
                    parameters[Key.DN]                      = DialOutCode + StrippedDN;
                }
                else
                {
                    // International                        = StrippedDN;
                    parameters[Key.DN]                      = StrippedDN;
                }
            }
            else
            {
                parameters[Key.DN]                          = StrippedDN;
            }

            Logger.Log(  Level.Info, 
                         new Token("CTIConnector"),
                         string.Format(
                          "ElderixUserInterface::SanitizeDN(..)  [parameters[Key.DN]: '{0}' : length: '{1}']", 
                            parameters[Key.DN], parameters[Key.DN].Length));
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public void SetLocalAreaCodes(string sLocalAreaCodes)
        {
            // Replaces all local area codes with the comma-separated list, dropping empty pieces
            // and numbering entries from "0". Example: "415,,650" gives {"0":"415","1":"650"}.
            // Pieces are not trimmed, so "415, 650" stores " 650" with its space.
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::SetLocalAreaCodes [{0}]",sLocalAreaCodes));

		    m_mapLocalAreaCodes.Clear();
		    var strCodes = sLocalAreaCodes.Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
		    int nCount = 0;
		    foreach (string item in strCodes)
		    {
			    m_mapLocalAreaCodes[nCount.ToString()] = item;
			    nCount++;
		    }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void DestroyVirtualLine(CTILine Line)
        {
            // Logs, then lets base remove the line. The extra message appears only when the line
            // passed in was null.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::DestroyVirtualLine");
            base.DestroyVirtualLine(Line);
            if (Line == null)
            {
                Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::DestroyVirtualLine: the line is removed");
            }
        }
        public override void UIShowReasonCodes(Dictionary<string, string> mapReasonCodes, string sReasonCodeId)
        {
            // Logs the IDs of the last transferred and last ended calls before base shows the
            // codes.
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::UIShowReasonCodes: LastTransferredCallId {0} LastEndedCallId {1}", LastTransferredCallId, LastEndedCallId));
            base.UIShowReasonCodes(mapReasonCodes, sReasonCodeId);           
        }   
        /////////////////////////////////////////////////////////////////////////////////////
        public override CTILine GetLine(int nLineNumber)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::GetLine Line[{0}]",nLineNumber));

            CTILine line                                        = null;
            line                                                = base.GetLine(nLineNumber);
            if (line == null)
            {
                if (nLineNumber <= GetNumberOfFixedLines())
                {
                    m_listLines.Clear();
                    for (int i=1; i<=GetNumberOfFixedLines(); i++)
                    {
                        CTILine l                               = new CTILine(this, i, true);
                        l.Visible                               = false;
                        m_listLines.Add(l);
                        Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::GetLine: Line {0} is recreated", i));
                        if (l.LineNumber == nLineNumber)
                        {
                            line                                = l;
                        }
                    }
                }
            }
            return line;
        }
        public override void OnAgentStateChange(string sAgentState)
        {
            // Updates the enabled next states before base applies the new state. For LOGGED_IN it
            // also re-enables the dialpad on all lines, sets child visibility and hides dialpad
            // type 10 on each fixed line. For WRAPUP it only logs the last ended call ID.
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("MiteUserInterface::OnAgentStateChange State=[{0}]", sAgentState));

            SetAgentStateEnablement(sAgentState);
            base.OnAgentStateChange(sAgentState);

            // The occupied check only feeds a log line, but it calls GetLine(1), which may rebuild
            // the fixed lines.
            if (!CTIIsOccupiedAgentState(sAgentState))
            {
                Logger.Log(Level.Info, new Token("CTIConnector"), "MiteUserInterface::OnAgentStateChanged: Agent is not occupied");
            }
            
            if (CTIUtils.StringIsEqual(sAgentState, AgentState.WRAPUP))
            {
                Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("MiteUserInterface::OnAgentStateChange: Set m_LastEndedCallId to {0}", m_LastEndedCallId));
            }
            else if (CTIUtils.StringIsEqual(sAgentState, AgentState.LOGGED_IN))
            {
                //--------------------------------------------------------------------------
                // When we timeout waiting for a call, we need to reenable the dialpad
                // otherwise we will end up in a state where the button is disabled
                //--------------------------------------------------------------------------
                SetAllowDialpadForAllLines(true);

                SetChildrenVisible(true, true, false, true);
                for (int i=1; i<=GetNumberOfFixedLines(); i++)
                {
                    UIHideDialpad(i, 10, false);
                }
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override bool CTIIsOccupiedAgentState(string sAgentState)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::CTIIsOccupiedAgentState AgentState [{0}]",sAgentState));

            CTILine oLine                                       = GetLine(1);
            return CTIUtils.StringIsEqual(sAgentState, AgentState.BUSY) ||
                   CTIUtils.StringIsEqual(sAgentState,AgentState.WRAPUP) ||
                  (CTIUtils.StringIsEqual(sAgentState, AgentState.NOT_READY) && oLine != null);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public void SaveUserParamsToRegistry(Dictionary<string,string> parameters)
        {
            // Opens the per-user CTI key under HKEY_CURRENT_USER for writing, creating it if
            // missing. It then writes the name, agent ID, extension, remember-me flag and the
            // password encrypted by ElderixAppExchange. The agent ID and extension are written
            // empty when their field was submitted blank. All five map keys are indexed directly,
            // so a missing one throws KeyNotFoundException at that value.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::SaveUserParamsToRegistry");
             RegistryKey key                                    = Registry.CurrentUser.OpenSubKey("Software\\Salesforce.com\\CTI", true);
            if (key == null)
            {
                key                                             = Registry.CurrentUser.CreateSubKey("Software\\Salesforce.com\\CTI");
                Logger.Log(Level.Warn, new Token("CTIConnector"), 
                    string.Format("ElderixUserInterface::SaveUserParamsToRegistry() could not open, so try to create Registry key '{0}'", "Software\\Salesforce.com\\CTI"));
            }

            if(key != null)
            {
                key.SetValue("AgentName",                       parameters[Key.AGENT_NAME]);
                key.SetValue("AgentId",                         (m_SaveAgentId ? parameters[Key.AGENT_ID] : string.Empty));                
                key.SetValue("Extension",                       (m_SaveExtension ? parameters[Key.INSTRUMENT] : string.Empty));
                key.SetValue("IsRememberMeEnabled",             parameters[ElderixConstants.REMEMBER_ME]);
                key.SetValue("Password",                        ((ElderixAppExchange)GetAppExchange()).EncryptPassword(parameters[Key.PASSWORD]));
                key.Dispose();
            }
            else
            {
                Logger.Log(Level.Info, new Token("CTIConnector"), 
                    string.Format("ElderixUserInterface::SaveUserParamsToRegistry(..) could not open Registry key '{0}'", "Software\\Salesforce.com\\CTI"));
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public void LoadUserParamsFromRegistry()
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::LoadUserParamsFromRegistry");

            Dictionary<string, string> parameters                 = new Dictionary<string, string>();

            if(!CheckLoadUserParamsFromRegistry())
            {
                string sAgentName                               = WindowsIdentity.GetCurrent().Name;
                parameters[Key.AGENT_NAME]                      = sAgentName;
                m_mapUserParams                                 = parameters;
             }
            else
            {
                RegistryKey key                                 = Registry.CurrentUser.OpenSubKey("Software\\Salesforce.com\\CTI", true);
                if (key != null)
                {
                    // The encryption version is checked first, so a password saved under another
                    // version is blanked before it is read and decrypted.
                    VerifyEncryptionVersionOfPassword(key);

                    parameters[Key.AGENT_NAME]                  = key.GetValue("AgentName", string.Empty).ToString();

                    string encryptedPassword                    = key.GetValue("Password", string.Empty).ToString();
                    parameters[Key.PASSWORD]                    = ((ElderixAppExchange)GetAppExchange()).DecryptPassword(encryptedPassword);

                    parameters[Key.AGENT_ID]                    = key.GetValue("AgentId", string.Empty).ToString();
                    parameters[Key.INSTRUMENT]                  = key.GetValue("Extension", string.Empty).ToString();
                    parameters[ElderixConstants.REMEMBER_ME]      = key.GetValue("IsRememberMeEnabled", string.Empty).ToString();
                    key.Dispose();
                }
                else
                {
                    parameters[Key.AGENT_NAME]                  = string.Empty;
                    parameters[Key.PASSWORD]                    = string.Empty;
                    parameters[Key.AGENT_ID]                    = string.Empty;
                    parameters[Key.INSTRUMENT]                  = string.Empty;
                    parameters[ElderixConstants.REMEMBER_ME]      = string.Empty;
                    Logger.Log(Level.Info, new Token("CTIConnector"), 
                        string.Format("ElderixUserInterface::LoadUserParamsFromRegistry() could not open Registry key '{0}'", "Software\\Salesforce.com\\CTI"));
                }
                m_mapUserParams                                 = parameters;
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public bool CheckLoadUserParamsFromRegistry()
        {
			// Reflects the choice made in CreateLoginForm; it stays false until a login form has
			// been created.
			return m_bLoadUserParamsFromRegistry;
        }
        protected override CTIParty CreateParty( string sANI, int nPartyType = 0)
        {
            // Logs the ANI before deferring to base. OnCallRinging and OnCallDialing create their
            // parties through this override.
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::CreateParty ANI [{0}]", sANI));
            return base.CreateParty(sANI, nPartyType);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        protected override CTICallLog CreateCallLog( int nLineNumber, string sCallObjectId, int nCallType)
        {
            // Logs the call ID and line before deferring to base; OnCallRinging and OnCallDialing
            // create their call logs through here.
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::CreateCallLog CallId [{0}] Line [{1}]", sCallObjectId, nLineNumber));
            return base.CreateCallLog(nLineNumber, sCallObjectId, nCallType);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        protected override void DestroyParties()
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::DestroyParties");
            base.DestroyParties();
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void UIRefresh()
        {
            // Every refresh is logged at Info level before base sends the update, and many methods
            // here refresh after each change.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::UIRefresh");
            base.UIRefresh();
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void DestroyChildren()
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::DestroyChildren");
            base.DestroyChildren();
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void UIShowNotReadyReasonCodes()
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::UIShowNotReadyReasonCodes");
            base.UIShowNotReadyReasonCodes();
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void UIShowLogoutReasonCodes()
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::UIShowLogoutReasonCodes");
            base.UIShowLogoutReasonCodes();
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void OnCTIConnection()
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::OnCTIConnection");
            if (m_EventSink.IsIdentityLoginEnabled())
            {
                // With identity login, the login is queued by setting m_bQueuedLogin before
                // base.OnCTIConnection runs. CreateLoginForm also sets AutoLogin in that case.
                m_bQueuedLogin                                  = true;
            }
            base.OnCTIConnection();
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void OnCTIConnectionFailed(string sErrorMessage = "")
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::OnCTIConnectionFailed");
            base.OnCTIConnectionFailed(sErrorMessage);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void OnCTIConnectionClosed()
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::OnCTIConnectionClosed");
            base.OnCTIConnectionClosed();
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void OnButtonEnablementChange(List<int> listEnabledButtons, bool bSendUpdatedXML = true)
        {

            // Both OnButtonEnablementChange overloads only log and forward;
            // EnableStandardLineButtons uses the line-specific one.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::OnButtonEnablementChange");
            base.OnButtonEnablementChange(listEnabledButtons, bSendUpdatedXML);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void OnButtonEnablementChange(int nLine, List<int> listEnabledButtons, bool bSendUpdatedXML = true)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::OnButtonEnablementChange");
            base.OnButtonEnablementChange(nLine, listEnabledButtons, bSendUpdatedXML);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void OnAgentStateEnablementChange(List<string> listEnabledAgentStates, string sAgentState)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::OnAgentStateEnablement: AgentState [{0}]", sAgentState));
            base.OnAgentStateEnablementChange(listEnabledAgentStates, sAgentState);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void OnCallHeld(string sCallObjectId)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::OnCallHeld CallId [{0}]", sCallObjectId));
            base.OnCallHeld(sCallObjectId);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void OnCallRetrieved(string sCallObjectId)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::OnCallRetrieved CallId [{0}]", sCallObjectId));
            base.OnCallRetrieved(sCallObjectId);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void OnCallTransferred(string sCallObjectId)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::OnCallTransferred CallId [{0}]", sCallObjectId));
            base.OnCallTransferred(sCallObjectId);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void OnCallConferenced(string sCallObjectId, List<string> listParties)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::OnCallConferenced CallId [{0}]", sCallObjectId));
            base.OnCallConferenced(sCallObjectId, listParties);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void OnCallPartyDropped(string sCallObjectId, string sANI)  
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::OnCallPartyDropped CallId [{0}] ANI [{1}]", sCallObjectId, sANI));
            base.OnCallPartyDropped(sCallObjectId, sANI);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void OnCallAttemptFailed(string sErrorMessageId, string sErrorMessage, string sCallObjectId = "", int nLine = 0)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), 
                string.Format("ElderixUserInterface::OnCallAttemptFailed CallId ErrorMessageId [{0}] ErrorMessage [{1}] CallId [{2}] Line [{3}]", sErrorMessageId, sErrorMessage, sCallObjectId, nLine));
            // Logs the failure details. CallInitiate reports busy lines and dialing the agent's
            // own extension through this method.
            base.OnCallAttemptFailed(sErrorMessageId, sErrorMessage, sCallObjectId, nLine);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void UIUpdateSid(Dictionary<string,string> parameters)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::UIUpdateSid");
            base.UIUpdateSid(parameters);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallUpdateComments(Dictionary<string,string> parameters)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallUpdateComments");
            base.CallUpdateComments(parameters);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallUpdateSubject(Dictionary<string, string> parameters)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallUpdateSubject");
            base.CallUpdateSubject(parameters);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallClickToDial(Dictionary<string,string> parameters)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallClickToDial");
            base.CallClickToDial(parameters);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void UIShowDialpad(int nLineNumber, int nDialpadType, bool bUpdateXML)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::UIShowDialpad");
            base.UIShowDialpad(nLineNumber, nDialpadType, bUpdateXML);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void UIHideDialpad(int nLineNumber, int nDialpadType, bool bUpdateXML)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::UIHideDialpad");
            base.UIHideDialpad(nLineNumber, nDialpadType, bUpdateXML);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallAttachSingleItem(string sCallObjectId, string sKey, string sValue)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), 
                string.Format("ElderixUserInterface::CallAttachSingleItem sCallObject={0} sKey={1} sValue={2}",sCallObjectId, sKey, sValue));

            // Wraps the single key and value in a one-entry dictionary and attaches it under
            // mSyncLocker, the lock that SerializeToXML and CallCompleteConference also take.
            lock (mSyncLocker)
            {
                Dictionary<string,string> p                     = new Dictionary<string,string>();
                p[sKey]                                         = sValue;
                CallAttachData(sCallObjectId, p);
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallSelectLogObject(Dictionary<string,string> parameters)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::CallSelectLogObject");
            base.CallSelectLogObject(parameters);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void UIEditCallLog(Dictionary<string,string> parameters)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::UIEditCallLog");
            base.UIEditCallLog(parameters);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void UISaveCallLog(Dictionary<string,string> parameters)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::UISaveCallLog");
            base.UISaveCallLog(parameters);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void UICancelEditCallLog(Dictionary<string,string> parameters)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::UICancelEditCallLog");
            base.UICancelEditCallLog(parameters);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void UIMoveCallLogToPreviousCalls(CTICallLog Log, bool bRemoveFromCurrentList = true)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::UIMoveCallLogToPreviousCalls");
            base.UIMoveCallLogToPreviousCalls(Log, bRemoveFromCurrentList);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void UIMakePreviousCallLogCurrent(CTICallLog Log)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::UIMakePreviousCallLogCurrent");
            base.UIMakePreviousCallLogCurrent(Log);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void UIUpdateSavedCallLog(string sCallObjectId, string sId)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::UIUpdateSavedCallLog CallId [{0}] Id [{1}]", sCallObjectId, sId));
            base.UIUpdateSavedCallLog(sCallObjectId, sId);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallAttachData(string sCallObjectId, Dictionary<string, string> mapAttachedData)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::CallAttachData CallId [{0}]", sCallObjectId));
            base.CallAttachData(sCallObjectId, mapAttachedData);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void CallUnattachData(string sCallObjectId, string sKey)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::CallUnattachData CallId [{0}]", sCallObjectId));
            base.CallUnattachData(sCallObjectId, sKey);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override CTIAppExchange GetAppExchange()
        {
            // The app exchange is created on first use. Casts to ElderixAppExchange elsewhere rely
            // on it always being this type.
            if(m_AppExchange == null)
            {
                m_AppExchange                                   = new ElderixAppExchange(this);
            }
            return m_AppExchange;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public void ResetMostRecentlyDialedCallVariables()
        {
            // Clearing these three values stops OnCallDialing from attaching a record ID to the
            // next dialed call.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::ResetMostRecentlyDialedCallVariables");

            m_Id                                                = string.Empty;
            m_EntityName                                        = string.Empty;
            m_LastDN                                            = string.Empty;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public List<string> ConvertCSVToList(string sCSV)
        {
            // Only the exact empty string returns an empty list. Other text is split on every
            // comma, keeping empty pieces and spaces. Example: "a,,b" yields "a", "", "b".
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::ConvertCSVToList [{0}]", sCSV));

            List<string> list                                   = new List<string>();
            if(sCSV == "")
            {
                return list;
            }

            string[] sValues                                    = sCSV.Split(',');
            foreach(string s in sValues)
            {
                list.Add(s);
            }

            return list;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public void SaveCallLog()
        {
            // Moves logs marked SaveOnEnd to previous calls without removing them one by one, then
            // clears the whole current list, so unmarked logs are dropped. The last transferred
            // call ID is reset as well.
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::SaveCallLog");

            foreach(CTICallLog oCallLog in m_listCallLogs)
            {
                if(oCallLog.SaveOnEnd)
                {
                    UIMoveCallLogToPreviousCalls(oCallLog, false);
                }
            }
            m_listCallLogs.Clear();
            LastTransferredCallId                               = string.Empty;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public string GetAgentId()
        {
            // Holds the ID the sink reported after the last Connect, or the submitted or empty
            // value if no login has finished.
            return m_AgentID;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public string GetCollectedDigits()
        {
            return m_CollectedDigits;
        }
        public bool IsHotDeskAgent()
        {
            return m_bIsHotDeskAgent;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public bool IsLoginFormVisible()
        {
            // False when no form has been created, and after Uninitialize has dropped it.
            bool bVisible                                       = false;
            
            if (m_LoginForm != null)
            {
                bVisible                                        = m_LoginForm.Visible;
            }

            return bVisible;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void UIShowStatusBar(bool bError, string sId, string sLabel, int messageDisplayTimeInMilliseconds = 0)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), 
                string.Format("ElderixUserInterface::UIShowStatusBar(bError: '{0}', sId: '{1}', sLabel: '{2}', delay: '{3}')", bError, sId, sLabel, messageDisplayTimeInMilliseconds));

            base.UIShowStatusBar(bError, sId, sLabel, messageDisplayTimeInMilliseconds);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public override void UIHideStatusBar()
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), "ElderixUserInterface::UIHideStatusBar");
            base.UIHideStatusBar();
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public void ShowAccountCodesIfNotVisible()
        {
            // Reopens a hidden panel in the mode its last map implies: the full list if the map
            // still has the hide entry, otherwise only the show entry. A visible panel is left
            // alone.
            if(m_AccountCodes != null)
            {
                bool isHideAccountCode = false;
                if(!m_AccountCodes.Visible)
                {
                    if (m_AccountCodes.AccountCodes.ContainsKey(ElderixConstants.LABEL_HIDE_ACCOUNT_CODES))
                    {
                        isHideAccountCode = true;   
                    }
                    ShowAccountCodes(isHideAccountCode);
                }
                Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::ShowAccountCodesIfNotVisible [{0}]", isHideAccountCode));
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public string CreateCallObjectId()
        {
            // The ID is Environment.TickCount, milliseconds since system start, as decimal text.
            // The value turns negative once that counter wraps.
            return Environment.TickCount.ToString();
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public void SetAccountCodeMap(string codeReporting, string codeName)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::SetAccountCodeMap CodeReporting {0} CodeName {1}", codeReporting, codeName));
            // Adds or replaces the display name for a reporting code. ShowAccountCodes needs the
            // code to parse as an integer.
            m_mapAccountCodes[codeReporting] = codeName;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public void RemoveAccountCodeMap(string codeReporting)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::RemoveAccountCodeMap CodeReporting {0}", codeReporting));
            // Removing a code that is not present does nothing.
            m_mapAccountCodes.Remove(codeReporting);
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public void SetSearchingCasesByANI(bool bEnabled)
        {
            m_bIsSearchingCasesByANI = bEnabled;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public bool GetSearchingCasesByANI()
        {
            return m_bIsSearchingCasesByANI;
        }
        public bool GetEnableNewLeadButton()
        {
            return m_bEnableNewLeadButton;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public void SetEnableNewLeadButton(bool bEnabled)
        {
            m_bEnableNewLeadButton = bEnabled;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public string GetNewLeadDNISField()
        {
            return m_NewLeadDNISField;
        }
        /////////////////////////////////////////////////////////////////////////////////////
        public static bool ConvertFromYesNoBool(string str)
        {
            // Null becomes empty and surrounding spaces are trimmed before comparing, so " yes "
            // and "yes" are judged alike. Only the YES and TRUE constants give true; everything
            // else, empty text included, gives false.
            if (str == null) { str = string.Empty; } // null check
            str = str.Trim();
            return (CTIUtils.StringIsEqual(str, Key.YES) || (CTIUtils.StringIsEqual(str, Key.TRUE)));
        }
        /////////////////////////////////////////////////////////////////////////////////////
        private string LoadLogInfoFromRegistry(string messageId)
        {
            // Reads the log level and two log file paths from the CTI registry key and returns
            // them as an XML message whose ID is messageId. A level from 0 to 3 is also applied to
            // Logger.Detailed; any other level is ignored, so the reply says 0. Missing values
            // give empty paths.
            if (messageId == null) { messageId = string.Empty; } // null check

            int nLogLevel                                   = 0;
            string strCTILogFilePath                        = string.Empty;
            string browserConnectorLogFilePath              = string.Empty;

            RegistryKey key                                 = Registry.CurrentUser.OpenSubKey("Software\\Salesforce.com\\CTI", true);
            if (key != null)
            {
                object obj                                  = key.GetValue("LogLevel");
                if (obj != null)
                {
                    // Convert.ToInt32 accepts a DWORD or numeric text; a non-numeric string value
                    // throws FormatException.
                    int nLocalLogLevel                      = Convert.ToInt32(obj);
                    if (nLocalLogLevel >= 0 && nLocalLogLevel <= 3)
                    {
                        Logger.Detailed.LoggingLevel        = (Level)nLocalLogLevel;
                        nLogLevel                           = nLocalLogLevel;
                    }
                }
                
                obj                                         = key.GetValue("BrowserConnectorLogFile");
                if (obj != null)
                {
                    browserConnectorLogFilePath             = (string)obj;
                }

                obj                                         = key.GetValue("CtiConnectorLogFile");
                if (obj != null)
                {
                    strCTILogFilePath                       = (string)obj;
                }
                key.Dispose();
            }
            else
            {
                Logger.Log(Level.Info, new Token("CTIConnector"), 
                    string.Format("ElderixUserInterface::LoadLogInfoFromRegistry('{0}') could not open Registry key '{1}'", messageId, "Software\\Salesforce.com\\CTI"));
            }

            StringBuilder commandBuilder = new StringBuilder();

            // The file paths are escaped with SecurityElement.Escape for the attribute values,
            // while messageId is appended as given. Example: a path containing & appears as &amp;.
            commandBuilder.AppendFormat("<?xml version=\"1.0\" encoding=\"UTF-8\"?><{0} {1}=\"", Key.MESSAGE, Key.ID).Append(messageId).Append("\">\n")
                      .AppendFormat("<ITEM ID=\"{0}\" VALUE=\"{1}\"/>", "LogLevel", nLogLevel)
                      .AppendFormat("<ITEM ID=\"{0}\" VALUE=\"{1}\"/>", "BrowserConnectorLogFile", SecurityElement.Escape(browserConnectorLogFilePath))
                      .AppendFormat("<ITEM ID=\"{0}\" VALUE=\"{1}\"/>", "CtiConnectorLogFile", SecurityElement.Escape(strCTILogFilePath))
                      .AppendFormat("</{0}>", Key.MESSAGE);

            return commandBuilder.ToString(); 
        }
        /////////////////////////////////////////////////////////////////////////////////////
        private void VerifyEncryptionVersionOfPassword(RegistryKey key)
        {
            // Compares the EncryptionVersion stored in the registry with the app setting, which
            // defaults to "1.50" when missing. If the registry holds none, or the two differ
            // ignoring case, the app value is written and the stored password is blanked. Example:
            // registry "1.40" with no app setting writes "1.50" and clears Password; "1.50"
            // against "1.50" changes nothing.
            if (key == null) { throw new NullReferenceException("Registry key is required to verify encryption version!"); }

            string registry_encryptionVersion                                   = key.GetValue("EncryptionVersion", string.Empty).ToString();
            string appConfig_encryptionVersion                                  = ConfigurationManager.AppSettings["EncryptionVersion"];
            if (string.IsNullOrEmpty(appConfig_encryptionVersion))
            {
                Logger.Log(Level.Info, new Token("CTIConnector"), 
                    string.Format("ElderixUserInterface::VerifyEncryptionVersionOfPassword could not read AppSettings for {0} so using default value of {1}", "EncryptionVersion", "1.50"));
                appConfig_encryptionVersion                                     = "1.50";
            }

            if (string.IsNullOrEmpty(registry_encryptionVersion))
            {
                Logger.Log(Level.Info, new Token("CTIConnector"), 
                string.Format("ElderixUserInterface::VerifyEncryptionVersionOfPassword Registry key for {0} is empty so setting value to {1} and clearing {2} ", "EncryptionVersion", appConfig_encryptionVersion, "Password"));
                key.SetValue("EncryptionVersion", appConfig_encryptionVersion);
                key.SetValue("Password", string.Empty);
            }
            else if (!appConfig_encryptionVersion.Equals(registry_encryptionVersion, StringComparison.InvariantCultureIgnoreCase))
            {
                Logger.Log(Level.Info, new Token("CTIConnector"), 
                    string.Format("ElderixUserInterface::VerifyEncryptionVersionOfPassword Registry key for {0} value is {1} does not match app.config value of {2}, so using app.config value and clearing {3}", "EncryptionVersion", registry_encryptionVersion, appConfig_encryptionVersion, "Password"));
                key.SetValue("EncryptionVersion", appConfig_encryptionVersion);
                key.SetValue("Password", string.Empty);
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
        private void DisplayMessageOnSFWeb(bool isError, string statusBarId, string statusBarMessage = "")
        {
            // An empty ID falls back to CONNECTION_FAILED. The message is shown and refreshed, the
            // calling thread is blocked for two seconds, and then the bar is hidden and refreshed
            // again.
            if (string.IsNullOrEmpty(statusBarId))
            {
                statusBarId = Key.CONNECTION_FAILED;
            }

            UIShowStatusBar(isError, statusBarId, statusBarMessage, 0);
            UIRefresh();
            System.Threading.Thread.Sleep(2000);
            UIHideStatusBar();
            UIRefresh();
        }
        private void WrapUp(string callID, string wrapupCode)
        {
            Logger.Log(Level.Info, new Token("CTIConnector"), string.Format("ElderixUserInterface::WrapUp(callID: '{0}', wrapupCode: '{1}')", callID, wrapupCode));
            // An empty code returns before anything is marked. Otherwise the sink is told a code
            // is selected, and the call log's disposition is set to the code's label when the
            // sink's wrap-up list is available and a log exists. The code is sent to the sink in
            // either case, and the label lookup indexes the list by the code, so the code must be
            // in it.
            if (string.IsNullOrEmpty(wrapupCode))
            {
                return;
            }

            m_EventSink.SetIsWrapUpCodeSelected(true);

            Dictionary<string,string>  reasonCodes                      = new Dictionary<string,string>();
            bool bOK                                                    = m_EventSink.GetWrapUpCodes(out reasonCodes);

            if (bOK)
            {
                CTICallLog callLog                                      = GetCallLogForCallId(callID);
                if (callLog != null)
                {
                    callLog.CallDisposition                             =  reasonCodes[wrapupCode];
                }
            }
            m_EventSink.SetWrapUpCode(wrapupCode);
        }
        private void ParseCallCenterForE164Support(Dictionary<string, string> parameters)
        {
            // Each E.164 setting is optional and overwrites its property only when present, with
            // null read as empty and the text trimmed. The replacement prefix is set to the two
            // characters backslash and plus on every call.
            string s = string.Empty;

            if (parameters.ContainsKey("/E164Support/E164SearchEnabled"))
            {
                IsE164SearchEnabled                         = ConvertFromYesNoBool(parameters["/E164Support/E164SearchEnabled"]);
            }

            E164ReplacmentPrefix                            = "\\+";

            if (parameters.ContainsKey("/E164Support/E164LocalCountryCode"))
            {
                s                                           = parameters["/E164Support/E164LocalCountryCode"];
                if (s == null) { s = string.Empty; } // null check
                E164LocalCountryCode                        = s.Trim();
            }

            if (parameters.ContainsKey("/E164Support/E164LongDistanceCallPrefix"))
            {
                s                                           = parameters["/E164Support/E164LongDistanceCallPrefix"];
                if (s == null) { s = string.Empty; } // null check
                E164LongDistanceCallPrefix                  = s.Trim();
            }

            if (parameters.ContainsKey("/E164Support/E164InternationalCallPrefix"))
            {
                s                                           = parameters["/E164Support/E164InternationalCallPrefix"];
                if (s == null) { s = string.Empty; } // null check
                E164InternationalCallPrefix                 = s.Trim();
            }
        }
        /////////////////////////////////////////////////////////////////////////////////////
    }
}
