/*
 * Resolves every front-end computer in the Lync pool that contains a given front-end server. First
 * it finds the pool with Get-CsPool, then it lists that pool's computers with Get-CsComputer.
 * Results are gathered into a static list shared by all instances and returned to callers as a
 * copy. A module listing helper runs on the same shared connection.
 */
using System;
using System.Collections.Generic;
using System.Management.Automation;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.UC.PowerShellWrapper.Lync
{

    /// <summary>
    /// All instances share one static connection and one static result list. Lookups are serialised
    /// and each call returns its own copy of the list.
    /// </summary>
    public class LyncPowerShellUtil : LyncPowerShell
    {
        /// <summary>
        /// Static, so every LyncPowerShellUtil instance passes the same connection to the base
        /// class.
        /// </summary>
        private static PowerShell powerShellConnection = PowerShell.Create();
        private const string logheader = "LyncPowerShellUtil";
        /// <summary>
        /// Shared result buffer, cleared at the start of each lookup and filled with computer
        /// identities; guarded by synclock.
        /// </summary>
        private static List<string> frontEnds = new List<string>();
        private static object synclock = new object();

        public LyncPowerShellUtil()
            : base(powerShellConnection) { }

        /// <summary>
        /// Holds the lock for the whole lookup, so concurrent calls run one at a time and cannot
        /// mix their results in frontEnds. The copy returned stays valid after the next call clears
        /// the buffer.
        /// </summary>
        public static List<string> GetAllFrontEndsByFrontEndFqdn(string FrontEndFqdn)
        {
            lock (synclock)
            {
                LyncPowerShellUtil testPowerShell = new LyncPowerShellUtil();
                testPowerShell.getAllFrontEndsByFrontEndFqdn(FrontEndFqdn);
                // Returns a copy of the shared static list.
                return new List<string>(frontEnds);
            }
        }

        /// <summary>
        /// An empty front-end FQDN or an unresolved pool leaves frontEnds empty, so the public
        /// method returns an empty list.
        /// </summary>
        private void getAllFrontEndsByFrontEndFqdn(string frontEndFqdn)
        {
            string psCommand = string.Empty;
            string poolFqdn = string.Empty;       

            frontEnds.Clear();

            if (!string.IsNullOrEmpty(frontEndFqdn))
            {
                poolFqdn = getLyncPoolFromFrontEnd(frontEndFqdn);

                if (!string.IsNullOrEmpty(poolFqdn))
                {
                    // Get-CsComputer is filtered to the computers in poolFqdn.
                    psCommand = string.Format("Get-CsComputer -Pool '{0}'", poolFqdn.Replace("'", "''"));

                    try
                    {
                        if (ExecutePowerShellCommand(psCommand))
                        {
                            // C# locks are reentrant for the same thread, so this inner lock does
                            // not block when the caller already holds synclock.
                            lock (synclock)
                            {
                                foreach (PSObject psObject in PSScriptResult)
                                {
                                    // Each computer's Identity value is added as a string, in the
                                    // order the command returned them.
                                    frontEnds.Add(psObject.Properties["Identity"].Value.ToString());
                                }
                            }
                        }
                    }
                    catch (CmdletInvocationException ex)
                    {
                        // Cmdlet failures are logged and swallowed, leaving frontEnds empty or
                        // partly filled; other exceptions are rethrown.
                        Logger.Log(Level.Error, logheader, string.Format("CmdletInvocationException: getAllFrontEndsByFrontEndFqdn(): [{0}].", ex.ToString()));
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(Level.Error, logheader, string.Format(string.Format("Exception getAllFrontEndsByFrontEndFqdn [{0}].", ex.ToString())));
                        throw;
                    }
                }
            }    
        }

        /// <summary>
        /// Looks up the pool whose Computers list contains the given front end and returns its
        /// Fqdn.
        /// </summary>
        private string getLyncPoolFromFrontEnd(string frontEndFqdn)
        {
            // Single quotes are doubled so the FQDN stays inside the PowerShell single-quoted
            // string. -contains compares each computer name exactly, ignoring case.
            string psCommand = string.Format("Get-CsPool | Where-Object {{$_.Computers -contains '{0}'}}", frontEndFqdn.TrimEnd().Replace("'", "''"));
            string poolFqdn = logheader;

            try
            {
                if (ExecutePowerShellCommand(psCommand))
                {
                    lock (synclock)
                    {
                        // The shared buffer is also cleared here.
                        frontEnds.Clear();
                        // Takes the pool that contains the front end. An empty result gives an
                        // empty pool name.
                        poolFqdn = string.Empty;
                        foreach (PSObject psObject in PSScriptResult)
                        {
                            poolFqdn = psObject.Properties["Fqdn"].Value.ToString();
                            // Only the first matching pool is used.
                            break;
                        }
                    }
                }
            }
            catch (CmdletInvocationException ex)
            {
                Logger.Log(Level.Error, logheader, string.Format("CmdletInvocationException: getLyncPoolFromFrontEnd(): [{0}].", ex.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logheader, string.Format(string.Format("Exception getLyncPoolFromFrontEnd() [{0}].", ex.ToString())));
                throw;
            }

            return poolFqdn;
        }

        /// <summary>
        /// Runs "Get-Module -list" on the shared connection; the output is not returned here, and
        /// every exception is logged and not rethrown.
        /// </summary>
        public static void GetModuleListAvailable()
        {
            try
            {
                LyncPowerShellUtil testPowerShell = new LyncPowerShellUtil();
                testPowerShell.ExecutePowerShellCommand("Get-Module -list");
            }
            catch (CmdletInvocationException ex)
            {
                Logger.Log(Level.Error, logheader, string.Format("CmdletInvocationException: GetModuleListAvailable(): [{0}].", ex.ToString()));
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, logheader, string.Format(string.Format("Exception GetModuleListAvailable [{0}].", ex.ToString())));
            }
        }

        #region Override

        public override void Register()
        {
            throw new NotImplementedException();
        }

        public override void Remove()
        {
            throw new NotImplementedException();
        }

        public override void Save()
        {
            throw new NotImplementedException();
        }

        public override void Reload()
        {
            throw new NotImplementedException();
        }

        public override bool IsRegistered()
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
