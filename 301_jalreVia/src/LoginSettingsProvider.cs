using System;
using pF=jaltaRen;
using pFBO = jaltaRen.Configuration.BusinessObjects;

namespace jalreVia
{
    /* This class adapts the original pF API 10.1 args/interfaces for logging in 
     * with the more generic extensibility PluginLoginSettings interface and concrete
     * class.
     * 
     * If its a known necessary object for some API calls, this might need expansion but is best to keep it small
     * so it doesnt muddy the real class(es)
     */
    internal class LoginSettingsProvider :ILoginSettings
    {    
        /// <summary>
        /// Every property reads and writes straight through to this object, so changes show up in
        /// the persisted settings without copying.
        /// </summary>
        pFBO.Login.PersistedLoginSettings _InternalLoginSettings;
        public string UserName
        {
            get { return _InternalLoginSettings.UserName; } set { _InternalLoginSettings.UserName = value; }
        }

        public string Password
        {
            get { return _InternalLoginSettings.Password; }
            set { _InternalLoginSettings.Password = value; }
        }

        public string EnterpriseAddress
        {
            get { return _InternalLoginSettings.EnterpriseAddress; }
            set { _InternalLoginSettings.EnterpriseAddress = value; }
        }

        public bool RememberCredentials
        {
            get { return _InternalLoginSettings.RememberCredentials; }
            set { _InternalLoginSettings.RememberCredentials = value; }
        }
       
        public bool UseSsl
        {
            get { return _InternalLoginSettings.UseSsl; }
            set { _InternalLoginSettings.UseSsl = value; }
        }

        /// <summary>
        /// Kept private so no instance exists without wrapped settings, which would make every
        /// property throw.
        /// </summary>
        private LoginSettingsProvider() { }

        public LoginSettingsProvider(pFBO.Login.PersistedLoginSettings settings)
        {
            // Rejected here so the pass-through properties can dereference the settings without
            // checks.
            if (settings == null)
                throw new ArgumentNullException("settings", "Must provide valid persisted login settings");

            _InternalLoginSettings = settings;
        }
        /// <summary>
        /// Calls .Save() on the internal pF APIs login settings object.
        /// </summary>
        /// <param name="saveEnterpriseSettings">Whether to save enterprise settings or not.</param>
        public void Save(bool saveEnterpriseSettings)
        {
            // Only this call persists values; setting properties alone changes the wrapped object
            // in memory.
            _InternalLoginSettings.Save(saveEnterpriseSettings);
        }
    }
}
