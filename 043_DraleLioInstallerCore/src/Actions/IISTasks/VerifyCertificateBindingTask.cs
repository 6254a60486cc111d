/*
 * Checks the SSL certificate binding on port 443, and can also set it, by running a PowerShell
 * script through an injected PowerShell task. Configure puts the task into bind mode with a
 * thumbprint from SslConfigurationData, and Reset returns it to verify-only mode. Process formats
 * the script with the escaped thumbprint and the BindCertificate flag, runs it, logs its output
 * and turns a script error into an exception. That exception is caught in Process: requirement
 * failures go to a utility logger, and other errors are logged and added to mErrors with a retry
 * hint. ConfigureErrorDetail then runs in the finally block.
 */
using System;
using System.Linq;
using System.Text;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Exceptions;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions.IISTasks
{
    public class VerifyCertificateBindingTask : BaseActionTask, ISslTask
    {
        private readonly IPowershellTask mVerifyCertificatePowershellTask;
        internal const string CertificateScript = @"
            Import-Module WebAdministration;
            
            $CertificateThumbprint = ""{0}""
            $BindCertificate = ${1}

            if(($BindCertificate) -and ([string]::IsNullOrEmpty($CertificateThumbprint)))
            {{
                throw ""No certificate thumprint supplied""
            }}

            $existingBinding = (Test-Path -Path IIS:\SslBindings\0.0.0.0!443) -or (Test-Path -Path IIS:\SslBindings\*!443)

            if($existingBinding)
            {{
                if($BindCertificate)
                {{
                    if((Test-Path -Path IIS:\SslBindings\0.0.0.0!443))
                    {{ 
                        Remove-Item -Path IIS:\SslBindings\0.0.0.0!443 
                    }}

                    if((Test-Path -Path IIS:\SslBindings\*!443))
                    {{ 
                        Remove-Item -Path IIS:\SslBindings\*!443 
                    }} 

                    $cert = Get-ChildItem Cert:\LocalMachine\WebHosting -SSLServerAuthentication | Where-Object -Property Thumbprint -EQ -Value $CertificateThumbprint
                    if(-not $cert)
                    {{
                        $cert = Get-ChildItem Cert:\LocalMachine\My -SSLServerAuthentication | Where-Object -Property Thumbprint -EQ -Value $CertificateThumbprint
                    }}
                    if(-not $cert)
                    {{
                        throw ""No matching certificate found for thumbprint""
                    }}

                    New-Item -Path IIS:\SslBindings\0.0.0.0!443 -Value $cert 
                }}
                else
                {{
                    $binding = Get-ChildItem -Path IIS:SSLBindings | Where-Object {{ $_.Port -eq ""443"" }} | Select-Object -First 1
                    $boundCert = Get-ChildItem Cert:\LocalMachine\WebHosting -SSLServerAuthentication | Where-Object -Property Thumbprint -EQ -Value $binding.Thumbprint
                    if(-not $boundCert)
                    {{
                        $boundCert = Get-ChildItem Cert:\LocalMachine\My -SSLServerAuthentication | Where-Object -Property Thumbprint -EQ -Value $binding.Thumbprint
                    }}
                    if(-not $boundCert)
                    {{
                        throw ""The certificate bound to 443 does not exist in the local store""
                    }}
                }}
            }}
            else
            {{
                if($BindCertificate)
                {{
                    $cert = Get-ChildItem Cert:\LocalMachine\WebHosting -SSLServerAuthentication | Where-Object -Property Thumbprint -EQ -Value $CertificateThumbprint
                    if(-not $cert)
                    {{
                        $cert = Get-ChildItem Cert:\LocalMachine\My -SSLServerAuthentication | Where-Object -Property Thumbprint -EQ -Value $CertificateThumbprint
                    }}
                    if(-not $cert)
                    {{
                        throw ""No matching certificate found for thumbprint""
                    }}
                    New-Item -Path IIS:\SslBindings\0.0.0.0!443 -Value $cert 
                }}
                else
                {{
                    throw ""No certificate bound to 443""
                }}
            }}
        ";
        #region 
        /// <summary>
        /// Takes the PowerShell runner as a parameter so that a substitute can be supplied; the
        /// parameterless constructor uses a new PowershellTask.
        /// </summary>
        public VerifyCertificateBindingTask(IPowershellTask verifyCertificatePowershellTask)
        {
            this.mVerifyCertificatePowershellTask = verifyCertificatePowershellTask;
        }

        public VerifyCertificateBindingTask() : this(new PowershellTask())
        {
        }

        #endregion

        #region properties
        /// <summary>
        /// Configure sets this to true and Reset sets it to false; it decides whether the script
        /// rebinds the certificate or only verifies it.
        /// </summary>
        public bool BindCertificate { get; set; }

        public string CertificateThumbprint { get; set; }

        #endregion

        public override void Process()
        {
            ClearErrorDetail();

            try
            {
                if (!GlobalData.ConfigurationData.UninstallMode)
                {
                    Logger.Log(Level.Info, "Attempting to verify certificate binding on port 443 : Bind Certificate [{0}]  Certificate Thumbprint[{1}]", this.BindCertificate, this.CertificateThumbprint);
                    // The parameter list is replaced on each run with a single "script" entry. The
                    // thumbprint is escaped because the script places it inside a double-quoted
                    // string.
                    this.mVerifyCertificatePowershellTask.Parameters = new System.Collections.Generic.List<TaskParameter>
                    {
                        new TaskParameter("script", string.Format(CertificateScript, EscapeForPowershell(this.CertificateThumbprint), this.BindCertificate))
                    };

                    this.mVerifyCertificatePowershellTask.Process();

                    if (this.mVerifyCertificatePowershellTask.NonAsyncOutput.Any())
                    {
                        Logger.Log(Level.Info, "The following output was received:");
                        this.mVerifyCertificatePowershellTask.NonAsyncOutput.ForEach(message => Logger.Log(Level.Info, message));
                    }

                    // Turning the script error into an exception sends it to the general catch
                    // below, which records the message in mErrors.
                    if (this.mVerifyCertificatePowershellTask.HasErrors)
                    {
                        Logger.Log(Level.Error, "the powershell script had the following error: {0}", this.mVerifyCertificatePowershellTask.ErrorDetail.Message);
                        throw new Exception("A failure was encountered checking certificate binding on port 443.  Check your log for more details.");
                    }
                }
            }
            catch (RequirementsWereNotMetException ex)
            {
                Utility.LogRequirementsWereNotMetException(ex);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught in VeryifySslEnabledTask: " + ex);
                // The exception message and a retry hint are added to mErrors, which
                // ConfigureErrorDetail reads in the finally block.
                mErrors.AppendLine(ex.Message);
                mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }

        /// <summary>
        /// Puts a backtick before each backtick, dollar sign, straight double quote and the three
        /// typographic double quotes, because PowerShell treats all of these as special inside
        /// double-quoted strings. For example, ab$c becomes ab`$c. A null or empty value is
        /// returned unchanged; string.Format writes null as an empty string, so in bind mode the
        /// script's empty-thumbprint check throws.
        /// </summary>
        private static string EscapeForPowershell(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }

            StringBuilder sb = new StringBuilder();
            foreach (char c in value)
            {
                if (c == '`' || c == '$' || c == '"' || c == '\u201C' || c == '\u201D' || c == '\u201E')
                {
                    sb.Append('`');
                }
                sb.Append(c);
            }
            return sb.ToString();
        }

        #region ISslTask
        /// <summary>
        /// Restores verify-only mode: nothing is bound, and the existing binding on 443 only has to
        /// be valid.
        /// </summary>
        public void Reset()
        {
            this.Name = "Verify Certificate Binding";
            this.BindCertificate = false;
            this.CertificateThumbprint = string.Empty;
        }

        /// <summary>
        /// cfg must not be null. Its thumbprint is stored exactly as given and is escaped only when
        /// Process builds the script.
        /// </summary>
        public void Configure(SslConfigurationData cfg)
        {
            this.Name = "Configure Certificate Binding";
            this.BindCertificate = true;
            this.CertificateThumbprint = cfg.CertificateThumbprint;
            Logger.Log(Level.Info, "Configure {0}:", this.ToString());
        }
        #endregion

        /// <summary>
        /// Used by the log line in Configure to show the current flag and thumbprint.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Certificate Binding Task: ");
            sb.AppendLine(string.Format("BindCertificate [{0}] ", this.BindCertificate));
            sb.AppendLine(string.Format("CertificateThumbprint [{0}] ", this.CertificateThumbprint));
            return sb.ToString();
        }
    }
}
