using System;

namespace jaltaRen.CallControl.Toolkit
{
    /// <summary>
    /// Provides information for an agent and actions an agent can take through Login(), Logout(), SetMakeBusy(), RemoveMakeBusy() and the CancelWorkTimer().
    /// </summary>
    public class Agent : Voice
    {
        #region Declarations

        /// <summary>
        /// Guid.Empty marks the key as not yet loaded; Pkey keeps querying the agent table until a
        /// matching row is found.
        /// </summary>
        Guid _pkey = Guid.Empty;

        #endregion

        #region Constructors

        internal Agent(Node node, string deviceID)
            : base(node, deviceID, DeviceType.Agent)
        {
            // Do Nothing
        }

        #endregion

        #region Properties

        private string _firstname;
        private string _lastname;


        public override DeviceType DeviceType
        {
            get { return DeviceType.Agent; }
        }

        /// <summary>
        /// First name of the agent.
        /// </summary>
        public string FirstName
        {
            get
            {
                // The name is cached after the first successful lookup. If no agent row matches,
                // it stays null and the query runs again on the next read.
                if (_firstname == null)
                {
                    // The filter matches the agent row on the node key and on DeviceID in the
                    // Reporting column. A quote inside DeviceID would break the filter expression.
                    System.Data.DataRow[] rows = DeviceManager.Instance.YourSite.tblConfig_Agent.Select(string.Format("FKNode = '{0}' AND Reporting = '{1}'", Node.Pkey, DeviceID));
                    if (rows.Length > 0)
                    {
                        _firstname = (rows[0] as jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentRow).FirstName;
                    }
                }
                // Returns an empty string, never null, when no configuration row exists.
                return _firstname ?? string.Empty;
            }
        }

        /// <summary>
        /// Last name of the agent.
        /// </summary>
        public string LastName
        {
            get
            {
                // Cached the same way as FirstName: a missing row leaves it null so a later read
                // tries the lookup again.
                if (_lastname == null)
                {
                    System.Data.DataRow[] rows = DeviceManager.Instance.YourSite.tblConfig_Agent.Select(string.Format("FKNode = '{0}' AND Reporting = '{1}'", Node.Pkey, DeviceID));
                    if (rows.Length > 0)
                    {
                        _lastname = (rows[0] as jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentRow).LastName;
                    }
                }
                return _lastname ?? string.Empty;
            }
        }

        /// <summary>
        /// Friendly name of the agent.
        /// </summary>
        public override string Name
        {
            // With no configuration row both parts are empty, so the result is ", " rather than an
            // empty string.
            get { return LastName + ", " + FirstName; }
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Log the agent into the system.
        /// </summary>
        /// <param name="extension">Extension to log into.</param>
        /// <returns>Returns True if successful, else False.</returns>
        public override bool Login(string extension)
        {
            return Login(extension, null);
        }

        /// <summary>
        /// Log the agent into the system.
        /// </summary>
        /// <param name="extension">Extension to log into.</param>
        /// <returns>Returns True if successful, else False.</returns>
        public override bool Login(string extension, string pin)
        {
            Boolean success = false;
            try
            {
                // Any existing session is ended before the new login. A failed logout here does
                // not stop the login attempt.
                if (IsLoggedIn)
                {
                    Logout();
                }

                // BeginAction must precede the command so that EndAction in the finally block can
                // report the outcome of this command.
                BeginAction();
                // A null pin selects a standard agent login; any other pin, including an empty
                // one, selects a hot desk login.
                if (pin == null)
                {
                    DeviceManager.Instance.ClientWrapper.DeviceCtrl.AgentLogin(Pkey, extension);
                }
                else
                {
                    DeviceManager.Instance.ClientWrapper.DeviceCtrl.HotDskUsrLogin(Pkey, extension,pin);
                }
            }
            catch (Exception ex)
            {
                // Even when the exception is rethrown, the finally block still calls EndAction
                // first, so BeginAction is always paired with EndAction.
                throw new CallControlException(ex);
            }
            finally
            {
                success = EndAction(CommandType.Login);
            }

            if (success)
            {
                LoggedInAs = DeviceID;
                // On a hot desking node, later commands address the agent's own DeviceID;
                // otherwise they address the extension just logged into.
                BaseDeviceID = (Node.IsHotDesking) ? DeviceID : extension;
            }

            return success;
        }

        /// <summary>
        /// Log the agent out of all extensions.
        /// </summary>
        /// <returns>Returns True if successful, else False.</returns>
        public override bool Logout()
        {
            Boolean success = false;
            try
            {
                BeginAction();
                // Logs out from BaseDeviceID, which is empty unless a login in this object
                // succeeded.
                DeviceManager.Instance.ClientWrapper.DeviceCtrl.AgentLogout(Pkey, BaseDeviceID);
            }
            catch (Exception ex)
            {
                throw new CallControlException(ex);
            }
            finally
            {
                success = EndAction(CommandType.Logout);
            }

            if (success)
            {
                // Both identifiers are cleared only on success, so a failed logout leaves the
                // object still reporting the old login.
                LoggedInAs = String.Empty;
                BaseDeviceID = String.Empty;
            }

            return success;
        }

        /// <summary>
        /// Force the agent into work/wrap after-call-work.
        /// </summary>
        /// <returns>Returns True if successful, else False.</returns>
        public override bool SetMakeBusy()
        {
            // "0" is passed as the resource code when the caller supplies none.
            return SetMakeBusy("0");
        }

        /// <summary>
        /// Force the agent into work/wrap after-call-work selecting a resource code.
        /// </summary>
        /// <param name="code">The number of the resource code.</param>
        /// <returns>Returns True if successful, else False.</returns>
        public override bool SetMakeBusy(string code)
        {
            Boolean success = false;
            try
            {
                BeginAction();
                DeviceManager.Instance.ClientWrapper.DeviceCtrl.AgentSetMKB(Pkey, BaseDeviceID, code, null);
            }
            catch (Exception ex)
            {
                throw new CallControlException(ex);
            }
            finally
            {
                success = EndAction(CommandType.SetMakeBusy);
            }

            return success;
        }

        /// <summary>
        /// Remove the agent from work/wrap after-call-work.
        /// </summary>
        /// <returns>Returns True if successful, else False.</returns>
        public override bool RemoveMakeBusy()
        {
            Boolean success = false;
            try
            {
                BeginAction();
                DeviceManager.Instance.ClientWrapper.DeviceCtrl.AgentRemMKB(Pkey, BaseDeviceID, null);
            }
            catch (Exception ex)
            {
                throw new CallControlException(ex);
            }
            finally
            {
                success = EndAction(CommandType.RemoveMakeBusy);
            }

            return success;
        }

        /// <summary>
        /// Cancels the agent from work/wrap and puts them back into an available state if the task has been set to Use All The Time within the Configuration tool.
        /// </summary>
        /// <returns>True if successful, else false.</returns>
        public override bool CancelWorkTimer()
        {
            Boolean success = false;
            try
            {
                BeginAction();
                DeviceManager.Instance.ClientWrapper.DeviceCtrl.AgentCancelWorkTimer(Pkey, BaseDeviceID);
            }
            catch (Exception ex)
            {
                throw new CallControlException(ex);
            }
            finally
            {
                success = EndAction(CommandType.CancelWorkTimer);
            }

            return success;
        }

        /// <summary>
        /// Log the agent into the external hot desking system.
        /// </summary>
        /// <returns>Returns True if successful, else False.</returns>
        public override bool ExternalLogin()
        {
            return ExternalLogin(null);
        }

        /// <summary>
        /// Log the agent into the external hot desking system.
        /// </summary>
        /// <returns>Returns True if successful, else False.</returns>
        public override bool ExternalLogin(string pin)
        {
            Boolean success = false;
            try
            {
                // Returns false before BeginAction, so no EndAction runs for this call.
                if (!IsExternalHotDeskUserEnabled)
                {
                    return false;
                }

                if (IsLoggedIn)
                {
                    // The external logout is tried first; if it fails, the standard logout is used
                    // to end the current session.
                    if (!ExternalLogout())
                    {
                        Logout();
                    }
                }
                BeginAction();
                if (pin == null)
                {
                    DeviceManager.Instance.ClientWrapper.DeviceCtrl.ExternalAgentLogin(Pkey);
                }
                else
                {
                    DeviceManager.Instance.ClientWrapper.DeviceCtrl.ExternalHotDskUsrLogin(Pkey, pin);
                }
            }
            catch (Exception ex)
            {
                throw new CallControlException(ex);
            }
            finally
            {
                success = EndAction(CommandType.ExternalLogin);
            }

            if (success)
            {
                LoggedInAs = DeviceID;
                // An external login has no extension, so the agent's own DeviceID is used for
                // later commands.
                BaseDeviceID = DeviceID;
            }

            return success;
        }

        /// <summary>
        /// Log the agent out of the external hot desking system.
        /// </summary>
        /// <returns>Returns True if successful, else False.</returns>
        public override bool ExternalLogout()
        {
            Boolean success = false;
            try
            {
                BeginAction();
                DeviceManager.Instance.ClientWrapper.DeviceCtrl.ExternalAgentLogout(Pkey);
            }
            catch (Exception ex)
            {
                throw new CallControlException(ex);
            }
            finally
            {
                success = EndAction(CommandType.ExternalLogout);
            }

            if (success)
            {
                LoggedInAs = String.Empty;
                BaseDeviceID = String.Empty;
            }

            return success;
        }

        /// <summary>
        /// This command cancels the agent's reseize timer.
        /// </summary>
        /// <returns>Returns True if successful, else False.</returns>
        public override bool CancelReseizeTimer()
        {
            Boolean success = false;
            try
            {
                BeginAction();
                DeviceManager.Instance.ClientWrapper.DeviceCtrl.AgentCancelReseizeTimer(Pkey);
            }
            catch (Exception ex)
            {
                throw new CallControlException(ex);
            }
            finally
            {
                success = EndAction(CommandType.CancelReseizeTimer);
            }

            return success;
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Cached once it resolves to a non-empty Guid. Until a matching agent row exists, it
        /// returns Guid.Empty and commands are sent with that key.
        /// </summary>
        internal override Guid Pkey
        {
            get 
            {
                if (_pkey == Guid.Empty)
                {
                    System.Data.DataRow[] rows = DeviceManager.Instance.YourSite.tblConfig_Agent.Select(string.Format("FKNode = '{0}' AND Reporting = '{1}'", Node.Pkey, DeviceID));
                    if (rows.Length > 0)
                    {
                        _pkey = (rows[0] as jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentRow).Pkey;
                    }
                }
                return _pkey;
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// If no agent row matches, the hot desk fields keep whatever values they already held.
        /// </summary>
        protected override void LoadExternalHotDeskUserPropertyValues()
        {
            System.Data.DataRow[] rows = DeviceManager.Instance.YourSite.tblConfig_Agent.Select(string.Format("FKNode = '{0}' AND Reporting = '{1}'", Node.Pkey, DeviceID));
            if (rows.Length > 0)
            {
                isExternalHotDeskUserEnabled = (rows[0] as jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentRow).IsExternalHotDeskUserEnabled;
                hotDeskUserExternalDialingPrefix = (rows[0] as jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentRow).HotDeskUserExternalDialingPrefix;
                hotDeskUserExternalNumber = (rows[0] as jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblConfig_AgentRow).HotDeskUserExternalNumber;
            }
        }

        #endregion
    }
}
