/*
 * Reads Lync users through the base class's shared PowerShell session and maps each result object
 * to a CsUser. GetCsUsers builds a Get-CsUser command, optionally filtered by registrar pool, and
 * runs it with ExecutePowerShellCommand. It then converts every object in PSScriptResult through
 * GetCsUser. The same class serves as both the query object and the data record, and each
 * register, remove, save, reload and registration-check override throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management.Automation;
using System.Text;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.UC.PowerShellWrapper.Lync
{
    public class CsUser : LyncPowerShell
    {
        public CsUser() : base() { }
                
        public CsUser(PowerShell PowerShellConnection) : base(PowerShellConnection) { }
        
        /// <summary>
        /// Used only when GetCsUser logs a mapping failure; GetCsUsers logs under the inherited
        /// logHeader string instead.
        /// </summary>
        private readonly Token mLogHeader = new Token("PowerShellBase");

        #region Properties

        public string Identity { get; set; }
        public string DisplayName { get; set; }
        public string HomeServer { get; set; }
        public string LineUri { get; set; }
        public string RegistrarPool { get; set; }
        public string SipAddress { get; set; }
        public bool Enabled { get; set; }
        public bool EnterpriseVoiceEnabled { get; set; }

        #endregion

        /// <summary>
        /// A null or empty pool returns every user; otherwise only users whose RegistrarPool equals
        /// the given value are returned. The list is empty, not null, when the command returns
        /// nothing.
        /// </summary>
        public List<CsUser> GetCsUsers(string registrarPool)
        {
            if (!string.IsNullOrEmpty(registrarPool))
            {
                // Strips a "Registrar:" prefix, so a service identity such as "Registrar:pool01"
                // becomes the bare "pool01" used in the filter.
                registrarPool = registrarPool.Replace("Registrar:", "");
            }

            // Braces are doubled for string.Format, which yields a script block such as Get-CsUser
            // -Filter {RegistrarPool -eq "pool01"}. The pool name is escaped because it sits
            // inside a double-quoted PowerShell string.
            string psCommand = string.IsNullOrEmpty(registrarPool) ? string.Format("Get-CsUser") : string.Format("Get-CsUser -Filter {{RegistrarPool -eq \"{0}\"}}", EscapePowerShellString(registrarPool));
            
            List<CsUser> csUsers = new List<CsUser>();
            try
            {
                // A false result, whether caused by an error record or by an exception caught in
                // the base class, becomes a CmdletInvocationException, which the first catch below
                // logs and rethrows.
                if (ExecutePowerShellCommand(psCommand))
                {
                    if (PSScriptResult != null)
                    {
                        if (PSScriptResult.Count > 0)
                        {
                            // Objects are mapped in order, and any null returned by GetCsUser is
                            // dropped.
                            csUsers.AddRange(from csUser in (from psObject in PSScriptResult
                                                             select GetCsUser(psObject)) where csUser != null select csUser);
                        }
                    }
                }
                else
                {
                    throw new CmdletInvocationException(psCommand);
                }
            }
            catch (CmdletInvocationException ex)
            {
                Logger.Log(Level.Error, logHeader, new object[] { String.Format(@"ComdletInvocationException: Failed to retrieve CsUser from Lync Server configuration. Error: [{0}].", ex.ToString()) });
                throw;
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logHeader, new object[] { String.Format(@"Error retrieving user from Lync Server configuration. Error: [{0}].", ex.ToString()) });
                throw;
            }
            return csUsers;
        }

        
        #region Private Methods

        /// <summary>
        /// An unset display name, home server, line URI or registrar pool gives string.Empty. Any
        /// other property that is missing or null throws here, and the error is rethrown, so one
        /// bad user aborts the whole list.
        /// </summary>
        private CsUser GetCsUser(PSObject psUser)
        {
            try
            {
                if (psUser != null)
                {
                    CsUser csUser = new CsUser()
                    {
                        Identity = psUser.Properties["Identity"].Value.ToString(),
                        DisplayName = Convert.ToString(psUser.Properties["DisplayName"].Value),
                        HomeServer = Convert.ToString(psUser.Properties["HomeServer"].Value),
                        LineUri = Convert.ToString(psUser.Properties["LineURI"].Value),
                        RegistrarPool = Convert.ToString(psUser.Properties["RegistrarPool"].Value),
                        SipAddress = psUser.Properties["SipAddress"].Value.ToString(),
                    };

                    bool result = false;
                    // TryParse leaves result false unless the text is "true" or "false" in any
                    // casing, so an unparsable value reads as disabled. Reusing result for Enabled
                    // works because TryParse always overwrites its out value.
                    bool.TryParse(psUser.Properties["EnterpriseVoiceEnabled"].Value.ToString(), out result);
                    csUser.EnterpriseVoiceEnabled = result;

                    bool.TryParse(psUser.Properties["Enabled"].Value.ToString(), out result);
                    csUser.Enabled = result;

                    return csUser;
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, mLogHeader, String.Format(@"Error populating CsUser. Error: [{0}].", ex.ToString()));
                throw;
            }
            return null;
        }

        /// <summary>
        /// Prefixes each backtick, straight double quote, dollar sign and the three typographic
        /// double quotes with a backtick, PowerShell's escape character, so PowerShell reads them
        /// literally. For example, ab"c$d becomes ab`"c`$d.
        /// </summary>
        private static string EscapePowerShellString(string value)
        {
            StringBuilder escaped = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '`' || c == '"' || c == '$' || c == '\u201C' || c == '\u201D' || c == '\u201E')
                    escaped.Append('`');
                escaped.Append(c);
            }
            return escaped.ToString();
        }

        #endregion

        /// <summary>
        /// Each of these five overrides throws NotSupportedException; this class only reads users.
        /// </summary>
        public override void Register()
        {
            throw new NotSupportedException();
        }

        public override void Remove()
        {
            throw new NotSupportedException();
        }

        public override void Save()
        {
            throw new NotSupportedException();
        }

        public override void Reload()
        {
            throw new NotSupportedException();
        }

        public override bool IsRegistered()
        {
            throw new NotSupportedException();
        }
    }
}
