/*
 * Wraps one computer's wallboard configuration from a typed DSWallboard dataset as a COM-visible
 * ISite, and writes status reports back to the configuration service. The constructor finds the
 * computer row by name and uses its first service row. It copies that row's scalar settings into
 * fields and builds the SignGroups, Variables, Messages and SignPlans collections from the row's
 * child rows. Each Update method edits rows in the same dataset and then calls UpdateYourSite.
 * UpdateYourSite sends only the pending changes and accepts them once the service reports no
 * errors. Every update needs an authenticated session: the constructor lets a failure propagate,
 * while the interop methods log it and return false.
 */
using System;
using System.Runtime.InteropServices;
using PF = jaltaRen.Configuration.EnterpriseServices;

namespace jaltaRen.RTClient.Interop.WallboardAdapter
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach this object only through ISite, which is why
    /// every member below is an explicit interface implementation.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None),
    Guid("11bc639c-7de9-48e4-81c6-52021f1f155b")]
    public class Site : ISite
    {

        #region " Data Declaration "
        private Guid m_ComputerNamePKey;
        private Messages  m_Messages;
        private bool m_PriorityBeep;
        private bool m_PriorityMessageActive;
        private Guid m_PriorityMessagePkey;
        private SignGroups m_SignGroups;
        private SignPlans m_SignPlans;
        private string m_SiteName;
        private Guid m_SitePkey;
        private Variables m_Variables;
        /// <summary>
        /// This is the caller's dataset object, kept by reference. Row edits made by the Update
        /// methods therefore show in the caller's dataset as well, and UpdateYourSite works from
        /// that dataset's change tracking.
        /// </summary>
        private PF.Configuration.Types.DSWallboard m_DSWallboard;
        private int m_WallboardDiagnosticIntervalSecs;
        #endregion
        #region " Constructor "
        public Site(PF.Configuration.Types.DSWallboard wallboardData , string computerName)
        {
            //initialize
            m_WallboardDiagnosticIntervalSecs = 300;

            // The dataset must hold at least one wallboard service row in total, otherwise
            // construction fails before any computer lookup.
            if (wallboardData.tblWallBoarder_Service.Rows.Count > 0)
            {
                m_DSWallboard = wallboardData;
                // get our computer
                PF.Configuration.Types.DSWallboard.tblEnterprise_ComputerRow myComputer = null;
                // The search is linear and ordinal but ignores case, so "ws01" matches a row named
                // "WS01". The first matching row wins.
                foreach (PF.Configuration.Types.DSWallboard.tblEnterprise_ComputerRow row in wallboardData.tblEnterprise_Computer.Rows)
                {
                    if ( string.Equals( computerName , row.ComputerName , StringComparison.OrdinalIgnoreCase ) )
                    {
                        myComputer = row;
                        break;
                    }

                }

                // The ArgumentException branches below check the same order: any service data at
                // all, then the computer, then a service row for that computer.
                if (myComputer != null)
                {
                    // there can be only 1 service conifgured for each comppuer
                    PF.Configuration.Types.DSWallboard.tblWallBoarder_ServiceRow[] serviceRows = myComputer.GettblWallBoarder_ServiceRows();
                    // Only the first service row of the computer is used; any further rows are
                    // ignored.
                    if (serviceRows != null  && serviceRows.Length > 0)
                    {
                        PF.Configuration.Types.DSWallboard.tblWallBoarder_ServiceRow mServiceRow = serviceRows[0];

                        m_ComputerNamePKey = mServiceRow.FKComputerName;

                        // The site name comes through the service row's parent site relation, so
                        // that related site row must be present in the dataset.
                        m_SiteName = mServiceRow.tblEnterpriseConfig_SiteRow.Name;

                        m_WallboardDiagnosticIntervalSecs = mServiceRow.CountDown;

                        // set our site key
                        m_SitePkey = mServiceRow.FKSite;

                        //get the simple fields first
                        m_PriorityBeep = mServiceRow.PriorityMessageBeep;
                        m_PriorityMessageActive = mServiceRow.PriorityMessageActive;

                        // The nullable foreign key is tested first because reading a null column
                        // through a typed-dataset property throws. When it is null,
                        // m_PriorityMessagePkey keeps its default Guid, and PriorityMessagePkey
                        // returns that value's string form.
                        if (!mServiceRow.IsFKPriorityMessageNull())
                        {
                            m_PriorityMessagePkey = mServiceRow.FKPriorityMessage;
                        }

                        // Signgroups
                        PF.Configuration.Types.DSWallboard.tblWallBoarder_SignGroupRow[] roles = mServiceRow.GettblWallBoarder_SignGroupRows();
                        // Each collection is built only when child rows exist. Otherwise its field
                        // stays null, and the matching ISite property hands null to the COM
                        // client.
                        if (roles.Length > 0)
                        {
                            m_SignGroups = new SignGroups(roles);
                        }

                        // variables
                        PF.Configuration.Types.DSWallboard.tblWallBoarder_VariableRow[] paths = mServiceRow.GettblWallBoarder_VariableRows();
                        if (paths.Length > 0)
                        {
                            m_Variables = new Variables(paths);
                        }

                        // messages
                        PF.Configuration.Types.DSWallboard.tblWallBoarder_MessageRow[] messageRows = mServiceRow.GettblWallBoarder_MessageRows();
                        if (messageRows.Length > 0)
                        {
                            m_Messages = new Messages(messageRows);
                        }


                        // Sign Plans
                        PF.Configuration.Types.DSWallboard.tblWallBoarder_PlanRow[] planRows = mServiceRow.GettblWallBoarder_PlanRows();
                        if (planRows.Length > 0)
                        {
                            m_SignPlans = new SignPlans(planRows);
                        }

                        // Setting OnLine marks the service row as modified, so HasChanges is true
                        // and UpdateYourSite pushes the flag. If the row is already online, the
                        // service is not contacted. An unauthenticated session makes
                        // UpdateYourSite throw out of this constructor.
                        if (mServiceRow.OnLine == false) //signal that we are loaded already.
                        {
                            // tell the world we are online
                            mServiceRow.OnLine = true;

                            // lets tell the configuration
                            // service we are alive!

                            UpdateYourSite();
                        }
                    }
                    else
                    {

                        throw new ArgumentException("Wallboard service configuration could not be found for computer", computerName);
                    }
                }
                else
                {
                    throw new ArgumentException("Computer not found", computerName);
                }
            }
            else
            {
                throw new ArgumentException("No wallboard site data found");
            }
        }

        #endregion 
        #region "Site Implementation"

        /// <summary>
        /// The setter parses with the Guid constructor, so a null or malformed string throws here.
        /// Nothing catches it inside this class.
        /// </summary>
        string ISite.ComputerNamePKey
        {
            get { return m_ComputerNamePKey.ToString(); }
            set { m_ComputerNamePKey = new Guid(value); }
        }

        IMessages ISite.Messages
        {
            get { return m_Messages; }
        }

        bool ISite.PriorityBeep
        {
            get
            {
                return m_PriorityBeep;
            }
            set
            {
                m_PriorityBeep = value;
            }
        }
        bool ISite.PriorityMessageActive
        {
            get
            {
                return m_PriorityMessageActive;
            }
        }
        string ISite.PriorityMessagePkey
        {
            get { return m_PriorityMessagePkey.ToString(); }
        }
        ISignGroups ISite.SignGroups
        {
            get { return m_SignGroups; }
        }
        ISignPlans ISite.SignPlans
        {
            get { return m_SignPlans ; }
        }
        string ISite.SiteName
        {
            get
            {
                return m_SiteName;
            }
        }
        string ISite.SitePkey
        {
            get
            {
                return m_SitePkey.ToString();
            }
        }
        IVariables ISite.Variables
        {
            get
            {
                return m_Variables;
            }
        }

        int ISite.WallboardDiagnosticIntervalSecs
        {
            get
            {
                return m_WallboardDiagnosticIntervalSecs;
            }
        }
        /// <summary>
        /// The method updates the sign row's COM port fields and then pushes them. It returns false
        /// for an unknown sign or for any exception, including a malformed SignPkey or a failed
        /// push. The ref parameter is only read, never written back.
        /// </summary>
        bool ISite.UpdateComportStatus(string SignPkey, bool ComportOk, ref string ComportString)
        {
            string source = "Site - UpdateComportStatus";
            try
            {
                PF.Configuration.Types.DSWallboard.tblWallBoarder_SignRow row = m_DSWallboard.tblWallBoarder_Sign.FindByPkey(new Guid(SignPkey));
                if (row != null)
                {
                    row.ComportsOK = ComportOk;
                    row.ComportString = ComportString;
                    LoggerUtil.LogInfo(source, "Updating COM port status - Sign:[{0}] OK:[{1}] String:[{2}]", SignPkey, ComportOk, ComportString);

                    UpdateYourSite();
                    return true;
                }
                // An unknown sign key returns false without touching the dataset or the service.
                return false;
            }
            catch (Exception e)
            {
                // If UpdateYourSite failed after the row edit, the edit stays pending in the
                // dataset and goes out with the next successful push.
                LoggerUtil.LogError(source, "Top level interop exception handler - \r\n{0}", e.ToString());
                return false;
            }
        }
        bool ISite.UpdateDBLastLoaded(DateTime LoadedDate, ref string LogInfo)
        {

            string source = "Site - UpdateDBLastLoaded";
            try
            {
                // The service row is found by its FKSite key, the m_SitePkey captured in the
                // constructor, not by the computer key.
                PF.Configuration.Types.DSWallboard.tblWallBoarder_ServiceRow row = m_DSWallboard.tblWallBoarder_Service.FindByFKSite(m_SitePkey);
                if (row != null)
                {
                    row.dbLastLoaded = LoadedDate;
                    row.dbLoadedLog = LogInfo;
                    LoggerUtil.LogInfo(source, "Update DB Loaded - Date:[{0}] Info:[{1}]", LoadedDate, LogInfo);

                    UpdateYourSite();
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                LoggerUtil.LogError(source, "Top level interop exception handler - \r\n{0}" , e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Each call appends a new response row under a freshly generated key, so repeated reports
        /// build up history rather than overwriting one row. The row is tied to the site row found
        /// by m_SitePkey.
        /// </summary>
        bool ISite.UpdateWallSignResponse(int ErrorsInReporting, DateTime ResponseDate, ref string ComportString, string SignPkey, int SignReportedAddress, ref string SignType)
        {
            string source = "Site - UpdateWallSignResponse";
            try
            {
                PF.Configuration.Types.DSWallboard.tblEnterpriseConfig_SiteRow rec = m_DSWallboard.tblEnterpriseConfig_Site.FindByPkey(m_SitePkey);
                m_DSWallboard.tblWallBoarder_WallSignResponse.AddtblWallBoarder_WallSignResponseRow(ResponseDate, ComportString, 
                    new Guid(SignPkey), SignReportedAddress, SignType, rec, Guid.NewGuid());

                LoggerUtil.LogInfo(source, "Updating Wallsign Response - Sign:[{0}] Errors:[{1}] Date:[{2}] COM port string:[{3}] ReportedAddr:[{4}] Type:[{5}]", 
                    SignPkey, ErrorsInReporting, ResponseDate, ComportString, SignReportedAddress, SignType);

                UpdateYourSite();
                return true;
            }
            catch (Exception e)
            {
                LoggerUtil.LogError(source, "Top level interop exception handler - \r\n{0}", e.ToString());
                return false;
            }
        }

        bool ISite.UpdateWallSignStatistics(string SignPkey, ref string SignType, int SignAddress, System.DateTime LastResponse, 
                DateTime LastRequestDate, ref string FirmWareRelease, bool ClockIs24Format, 
                bool SKREnabled, int TotalMemory, int FreeMemory, int IllegalCommandsToday, int CheckSumErrorsToday,
                int SerialBufferOverflowToday, int BitFramingErrorsToday, int BitParityErrorsToday, int CorruptedResponsesToday,
                int ResetDueToNoResponseToday, int DayOfWeek, int CurrentYear, int CurrentMonth, int CurrentDay, int CurrentHour, 
                    int CurrentMinute, int NumberOfActiveFiles, string messagePkey, DateTime DateMsgLastChanged, DateTime DateMsgLastRefreshed, DateTime DateVarLastRefreshed,
                    WallboardMessagePlayingTypes MsgPlayType, WallboardRunningState MsgRunningState, ref string VariablesForMessage)
        {
            string source = "Site - UpdateWallSignStatistics";
            try
            {
                Guid signId = new Guid(SignPkey);
                // This is a find-or-create step: a sign with no firmware row yet gets a new one,
                // keyed by the sign, added before any fields are filled.
                PF.Configuration.Types.DSWallboard.tblWallBoarder_WallSign_FirmWareRow stat = m_DSWallboard.tblWallBoarder_WallSign_FirmWare.FindByFKSign(signId);

                if (stat == null)
                {
                    LoggerUtil.LogInfo(source, "Firmware info not found for Wallboard {0}- Creating new.", signId);
                    stat = m_DSWallboard.tblWallBoarder_WallSign_FirmWare.NewtblWallBoarder_WallSign_FirmWareRow();
                    stat.FKSign = signId;
                    m_DSWallboard.tblWallBoarder_WallSign_FirmWare.AddtblWallBoarder_WallSign_FirmWareRow(stat);
                }

                stat.LastReplyDate = LastResponse;
                stat.LastRequestDate = LastRequestDate;
                stat.FirmWareRelease = FirmWareRelease;
                stat.FirmWareSignType = SignType;
                stat.SkrEnabled = SKREnabled;
                stat.TotalMemory = TotalMemory;
                stat.FreeMemory = FreeMemory;
                stat.DayOfWeek = DayOfWeek;
                stat.CurrentYear = CurrentYear;
                stat.CurrentMonth = CurrentMonth;
                stat.CurrentDay = CurrentDay;
                stat.CurrentHour = CurrentHour;
                stat.CurrentMin = CurrentMinute;
                stat.ClockIs24Format = ClockIs24Format;
                stat.NumberOfActiveFiles = NumberOfActiveFiles;
                stat.IllegalCommandsToday = IllegalCommandsToday;
                stat.CheckSumErrorsToday = CheckSumErrorsToday;
                stat.SerialBufferOverflowToday = SerialBufferOverflowToday;
                stat.BitFramingErrorsToday = BitFramingErrorsToday;
                stat.BitParityErrorsToday = BitParityErrorsToday;
                stat.CorruptedResponsesToday = CorruptedResponsesToday;
                stat.ResetsDueToNoResponseToday = ResetDueToNoResponseToday;
                // messagePkey is parsed after all the earlier assignments. If it is malformed, the
                // catch returns false, but the earlier field values and any newly added row stay
                // pending in the dataset and are sent by the next successful UpdateYourSite.
                stat.MessagePkey = new Guid(messagePkey);
                stat.DateMsgLastChanged = DateMsgLastChanged;
                stat.DateMsgLastRefreshed = DateMsgLastRefreshed;
                stat.DateVarLastRefreshed = DateVarLastRefreshed;
                // Both enums are stored as their integer values because the dataset columns are
                // ints.
                stat.MsgPlayType = (int)MsgPlayType;
                stat.MsgRunningState = (int)MsgRunningState;
                stat.VariablesForMessage = VariablesForMessage;

                LoggerUtil.LogInfo(source, "Updating Wallsign Statistics - Sign:[{0}]", SignPkey);
                UpdateYourSite();
                return true;
            }
            catch (Exception e)
            {
                LoggerUtil.LogError(source, "Top level interop exception handler - \r\n{0}", e.ToString());
                return false;
            }
        }
        #endregion
        #region " Private Code "

        /// <summary>
        /// This pushes pending dataset edits to the configuration service. It requires the shared
        /// Authentication instance to be logged in and throws InvalidOperationException otherwise.
        /// When there are no changes, it makes no remote call.
        /// </summary>
        private void UpdateYourSite()
        {
            // verify authentication here

            if (jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.IsLoggedIn == true)
            {
                // If we have no changes, no need to update
                if (m_DSWallboard.HasChanges())
                {

                    // Create the configuration service client

                    using (PF.Client.Configuration.EnterpriseConfigService service =
                        PF.Client.ServiceFactory.Configuration.CreateEnterpriseConfigService())
                    {
                        // Create the request

                        PF.Configuration.Messages.UpdateWallboardDataRequest request =
                            new PF.Configuration.Messages.UpdateWallboardDataRequest();

                        // Update just the changed dataset
                        request.DataChangeSet = (PF.Configuration.Types.DSWallboard)m_DSWallboard.GetChanges();

                        // Call the remote method

                        PF.Configuration.Messages.UpdateWallboardDataResponse response = service.UpdateWallboardData(request);

                        // Check for remote errors

                        if (response.HasErrors)
                        {
                            // The exception is thrown before AcceptChanges runs, so the failed
                            // edits stay pending and are resent on the next call.
                            throw PF.Types.ESException.FromESException(response.Error);
                        }

                        // Since we are a bound dataset, accept the changes
                        m_DSWallboard.AcceptChanges();
                    }
                }
            }
            else
            {
                throw new InvalidOperationException("Cannot update wallboard information - Not authenticated");
            }
        }

        #endregion

    }
}
