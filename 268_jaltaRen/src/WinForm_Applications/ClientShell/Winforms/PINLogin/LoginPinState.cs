/*
 * Keeps the login PIN as part of a docking state. The PIN lives in a field that is serialized with
 * the base state, and it is also published as a shared property, which the getter prefers when
 * present. Setting the PIN marks the state dirty, and savePin asks the main form to save the
 * current profile. Two static checks read the app principal, identity and configuration data to
 * report whether the current profile is shared and whether the signed-in employee holds a
 * supervisor license. Both checks log each missing object.
 */
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.WinForm_Applications.ClientShell.Configuration;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.PINLogin
{
    /// set All the attached view and there properties here.
    public class LoginPinState : DockingState
    {
        // This is not a valid PIN number.
        public static string UNSAVED_PIN = "?";

        // Loging Pin Nunber.
        private string m_loginPinNumber;
        /// <summary>
        /// The same key names the serialized value and the shared property, so the two always refer
        /// to one entry.
        /// </summary>
        private const string LOGIN_PIN_NUMBER = "m_loginPinNumber";

        public LoginPinState() {
            // A new state starts with the "?" marker, not an empty string, so an empty PIN can be
            // told apart from one that was never set.
            m_loginPinNumber = LoginPinState.UNSAVED_PIN;
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
        {
            // The base docking data is written first, and the PIN is added to the same
            // SerializationInfo under its key.
            base.GetObjectData(info, context);
            info.AddValue(LoginPinState.LOGIN_PIN_NUMBER, m_loginPinNumber);
        }

        /// <summary>
        /// login PIN entered by the user.
        /// </summary>
        public string LoginPin
        {
            get
            {
                string loginPin = m_loginPinNumber;
                // A non-null shared value overrides the local field; if it is null, the field is
                // returned. A shared value that is not a string would make the cast throw.
                object sharedValue = GetSharedProperty(LOGIN_PIN_NUMBER);
                if (sharedValue != null)
                {
                    loginPin = (string)sharedValue;
                }
                return loginPin;
            }

            set
            {
                // The shared property and the field are both updated, so the getter returns the
                // new value either way, and the state is then flagged as changed.
                this.AddSharedProperty(LOGIN_PIN_NUMBER, value);
                m_loginPinNumber = value;
                MakeStateDirty();
            }
        }

        public void savePin()
        {
            // The principal is used without a null check, so it must be non-null before this call,
            // unlike in isPublicProfile.
            var principal = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal();
            var provider = principal.ProfileProvider;
            if (provider != null)
            {
                var profile = provider.CurrentProfile;
                // The default profile is never saved, and with no provider or profile the call
                // does nothing. MainForm must be a SolnoVanForm or the cast throws
                // InvalidCastException.
                if (profile != null && !profile.IsDefaultProfile)
                {
                    // This will save the current profile
                    ((SolnoVanForm)WinForm_Applications.ClientShell.Configuration.App.ApplicationContext.MainForm).SaveCurrentProfile();
                    // The message is logged only after SaveCurrentProfile returns without
                    // throwing.
                    Logger.Log(Level.Debug, "LoginPinState::savePin - Saving PIN in profile...");
                }
            }
        }

        /// <summary>
        /// Returns profile.IsShared. A null principal, provider or profile each logs an error and
        /// gives false.
        /// </summary>
        public static bool isPublicProfile()
        {
            var isPublic = false;
            var principal = WinForm_Applications.ClientShell.Configuration.App.GetPrincipal();
            if (principal != null)
            {
                var provider = principal.ProfileProvider;
                if (provider != null)
                {
                    var profile = provider.CurrentProfile;
                    if(profile != null)
                    {
                        isPublic = profile.IsShared;
                    }
                    else
                    {
                        Logger.Log(Level.Error, "LoginPinState::isPublicProfile - profile is null");
                    }
                }
                else
                {
                    Logger.Log(Level.Error, "LoginPinState::isPublicProfile - provider is null");
                }
            }
            else
            {
                Logger.Log(Level.Error, "LoginPinState::isPublicProfile - principal is null");
            }

            return isPublic;
        }

        /// <summary>
        /// Method to determine if the logged in(locked) employee is a supervisor
        /// Returns a boolean if yes
        /// </summary>
        /// <returns></returns>
        public static bool isEmployeeSupervisor()
        {
            // A null identity or a missing employee row logs an error and falls through to the
            // final false.
            var lCurrentIdentity = WinForm_Applications.ClientShell.Configuration.App.GetIdentity();
            if(lCurrentIdentity != null)
            {
                var employees = ConfigProvider.GetApplicationData().tblConfig_Employee;
                var lEmployee = employees.FindByPkey(lCurrentIdentity.EmployeeID);
                if (lEmployee != null)
                {
                    // Any license value above zero counts as a supervisor: 0 gives false and 2
                    // gives true, while negative values also give false.
                    var licenseType = (EmployeeSupervisorLicenseType)lEmployee.SupervisorLicenseType;
                    Logger.Log(Level.Debug, string.Format("LoginPinState::isEmployeeSupervisor - EmployeeSupervisorLicenseType = [{0}]", licenseType));
                    if ((int)licenseType > 0)
                    {
                        Logger.Log(Level.Debug, "LoginPinState::isEmployeeSupervisor - Logged in employee is a supervisor, PIN not required.");
                        return true;
                    }
                }
                else
                {
                    Logger.Log(Level.Error, "LoginPinState::isEmployeeSupervisor - lEmployee is null");
                }
            }
            else
            {
                Logger.Log(Level.Error, "LoginPinState::isEmployeeSupervisor - lCurrentIdentity is null");
            }

            // This line is reached on every path that did not find a supervisor.
            Logger.Log(Level.Debug, "LoginPinState::isEmployeeSupervisor - Logged in employee is NOT a supervisor, PIN required if different than blank or not saved in profile.");
            return false;
        }
    }
}
