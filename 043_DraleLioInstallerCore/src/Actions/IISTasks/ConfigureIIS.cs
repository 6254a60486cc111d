/*
 * Prepares IIS during install by enabling automatic configuration and ISAPI, registering .7z and
 * .json MIME types, adjusting response headers on the Default Web Site, hiding the Server header
 * in both IIS and HTTP.SYS, and setting uploadReadAheadSize. Each PowerShell-based step runs one
 * embedded script on its own injected IPowershellTask, passed through a "script" parameter.
 * Process runs the steps strictly in sequence, with a web-utility Sleep between them. A failing
 * step throws, which stops the remaining steps and becomes a user-facing error message. In
 * uninstall mode no step runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Logging;
using DraleLio.Installer.Core.Utilities.Wrappers;
using DraleLio.Installer.Core.Utilities.Web;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Registry;
using Microsoft.Win32;
using DraleLio.Installer.Core.Utilities.SystemCheck;
using DraleLio.Installer.Core.Utilities;
using DraleLio.Installer.Core.Utilities.Exceptions;
using DraleLio.Installer.Core.Data;

namespace DraleLio.Installer.Core.Actions.IISTasks
{
    public class ConfigureIIS : BaseActionTask
    {
        /// <summary>
        /// Each script has its own task instance, so each step's output and HasErrors are read from
        /// the task that just ran it.
        /// </summary>
        private readonly IPowershellTask mAdd7zMimeTypePowershellTask;
        private readonly IServerManagerWrapper mServerManagerWrapper;
        private readonly IPowershellTask mSetXFrameOptionsPowershellTask;
        private readonly IPowershellTask mRemoveXPoweredByPowershellTask;
        private readonly IPowershellTask mSetXssProtectionPowershellTask;
        private readonly IPowershellTask mSetContentTypeOptionsPowershellTask;
        private readonly IPowershellTask mRemoveServerHeaderPowershellTask;
        private readonly IPowershellTask mAddJsonMimeType;
        private readonly IPowershellTask mSetUploadReadAheadSizeTask;
        private readonly IWebUtility mWebUtility;
        private readonly IRegistryManager mRegistryManager;
        private readonly IOperatingSystemUtility mOperatingSystemUtility;
        private readonly ILicenseUtility mLicenseUtility;
        
        /// <summary>
        /// Every collaborator comes from the caller. The parameterless constructor below supplies
        /// concrete ones, including a new PowershellTask for each of the eight script slots.
        /// </summary>
        public ConfigureIIS(IServerManagerWrapper aServerManagerWrapper, IPowershellTask aAdd7zMimeTypePowershellTask, IWebUtility webUtility,
            IPowershellTask setXFrameOptionsPowershellTask, IPowershellTask removeXPoweredByPowershellTask, IPowershellTask removeServerHeaderPowershellTask,
            IRegistryManager registryManager, IOperatingSystemUtility operatingSystemUtility, ILicenseUtility licenseUtility, IPowershellTask setXssProtectionPowershellTask,
            IPowershellTask setContentTypeOptionsPowershellTask, IPowershellTask addJsonMimeType, IPowershellTask setUploadReadAheadSizeTask)
        {
            this.mWebUtility = webUtility;
            this.mServerManagerWrapper = aServerManagerWrapper;
            this.mAdd7zMimeTypePowershellTask = aAdd7zMimeTypePowershellTask;
            this.mSetXFrameOptionsPowershellTask = setXFrameOptionsPowershellTask;
            this.mRemoveXPoweredByPowershellTask = removeXPoweredByPowershellTask;
            this.mRemoveServerHeaderPowershellTask = removeServerHeaderPowershellTask;
            this.mRegistryManager = registryManager;
            this.mOperatingSystemUtility = operatingSystemUtility;
            this.mLicenseUtility = licenseUtility;
            this.mSetXssProtectionPowershellTask = setXssProtectionPowershellTask;
            this.mSetContentTypeOptionsPowershellTask = setContentTypeOptionsPowershellTask;
            this.mAddJsonMimeType = addJsonMimeType;
            this.mSetUploadReadAheadSizeTask = setUploadReadAheadSizeTask;
        }

        public ConfigureIIS() : this(new ServerManagerWrapper(),
            new PowershellTask(), new WebUtility(), new PowershellTask(), 
            new PowershellTask(), new PowershellTask(), new RegistryManager(),
            new OperatingSystemUtility(), new LicenseUtility(),
            new PowershellTask(), new PowershellTask(), new PowershellTask(), new PowershellTask())
        {
        }

        /// <summary>
        /// Deletes any existing .7z staticContent entry first, discarding its output, and then adds
        /// it again with the 7-Zip MIME type. Running the step twice therefore replaces the entry
        /// instead of duplicating it.
        /// </summary>
        internal const string Add7zToMimeTypesScript = 
            "& $Env:WinDir\\system32\\inetsrv\\appcmd.exe set config /section:staticContent /-\"[fileExtension='.7z']\" > $null; " +
            "& $Env:WinDir\\system32\\inetsrv\\appcmd.exe set config /section:staticContent /+\"[fileExtension='.7z',mimeType='application/x-7z-compressed']\"";

        /// <summary>
        /// Adds the .json mapping only when no staticContent entry for .json exists, so an existing
        /// mapping with a different MIME type is left as it is.
        /// </summary>
        internal const string AddJsonToMimeTypesScript = @"
        Import-Module WebAdministration;
        $mimeType = Get-WebConfigurationProperty //staticContent -Name collection | Where-Object {$_.fileExtension -eq '.json'};
        if($mimeType -eq $null)
        {
            Add-WebConfigurationProperty //staticContent -Name collection -Value @{fileExtension='.json'; mimeType='application/json'}
        }";

        /// <summary>
        /// Removes any X-Frame-Options custom header and controls framing through a
        /// Content-Security-Policy frame-ancestors value instead. The header is added when absent
        /// and its value is overwritten when present.
        /// </summary>
        internal const string SetXFrameOptionsHeaderScript = @"
            Import-Module WebAdministration;
            $xFrameOptionsHeader = get-webconfigurationproperty -pspath 'IIS:\Sites\Default Web Site' -filter ""/system.webServer/httpProtocol/customHeaders/add[@name='X-Frame-Options']"" -name .
            $contentSecurityPolicyHeader = get-WebConfigurationProperty -pspath 'IIS:\Sites\Default Web Site' -filter ""/system.webServer/httpProtocol/customHeaders/add[@name='Content-Security-Policy']"" -name .

            if ($xFrameOptionsHeader -ne $null)
            {
                remove-webconfigurationproperty -pspath 'IIS:\Sites\Default Web Site' -filter ""/system.webServer/httpProtocol/customHeaders/add[@name='X-Frame-Options']"" -name .                
            }
            if ($contentSecurityPolicyHeader -eq $null)
            {
                add-webconfigurationproperty -pspath 'IIS:\Sites\Default Web Site' -filter ""/system.webServer/httpProtocol/customHeaders"" -name . -value @{name='Content-Security-Policy'; value=""frame-ancestors 'self' https://*.dev.cloudportal.example https://*.cloudportal.example""}
            }
            else
            {
                set-webconfigurationproperty -pspath 'IIS:\Sites\Default Web Site' -filter ""/system.webServer/httpProtocol/customHeaders/add[@name='Content-Security-Policy']"" -name . -value @{value=""frame-ancestors 'self' https://*.dev.cloudportal.example https://*.cloudportal.example""}
            }
        ";

        /// <summary>
        /// Adds X-XSS-Protection with the value 1; mode=block, or overwrites the value of an
        /// existing header, so repeated runs leave a single header.
        /// </summary>
        internal const string SetXssProtectionHeaderScript = @"
            Import-Module WebAdministration;
            $xssProtectionHeader = get-webconfigurationproperty -pspath 'IIS:\Sites\Default Web Site' -filter ""/system.webServer/httpProtocol/customHeaders/add[@name='X-XSS-Protection']"" -name .

            if($xssProtectionHeader -eq $null)
            {
                add-webconfigurationproperty -pspath 'IIS:\Sites\Default Web Site' -filter ""/system.webServer/httpProtocol/customHeaders"" -name . -value @{name='X-XSS-Protection'; value='1; mode=block'}
            }
            else
            {
                set-webconfigurationproperty -pspath 'IIS:\Sites\Default Web Site' -filter ""/system.webServer/httpProtocol/customHeaders/add[@name='X-XSS-Protection']"" -name . -value @{value='1; mode=block'}
            }
        ";

        /// <summary>
        /// Uses the same add-or-overwrite pattern for X-Content-Type-Options with the value
        /// nosniff.
        /// </summary>
        internal const string SetContentTypeOptionsHeaderScript = @"
            Import-Module WebAdministration;
            $contentTypeOptionsHeader = get-webconfigurationproperty -pspath 'IIS:\Sites\Default Web Site' -filter ""/system.webServer/httpProtocol/customHeaders/add[@name='X-Content-Type-Options']"" -name .

            if($contentTypeOptionsHeader -eq $null)
            {
                add-webconfigurationproperty -pspath 'IIS:\Sites\Default Web Site' -filter /system.webServer/httpProtocol/customHeaders -name . -value @{name='X-Content-Type-Options'; value='nosniff'}
            }
            else
            {
                set-webconfigurationproperty -pspath 'IIS:\Sites\Default Web Site' -filter ""/system.webServer/httpProtocol/customHeaders/add[@name='X-Content-Type-Options']"" -name . -value @{value='nosniff'}
            }
        ";

        /// <summary>
        /// Clears the X-Powered-By custom header entry only when it is present; nothing is added.
        /// </summary>
        internal const string RemoveXPoweredByHeaderScript = @"
            Import-Module WebAdministration;

            $customHeader = ""/system.webServer/httpProtocol/customHeaders/add[@name='X-Powered-By']"";
            $currentHeader = Get-WebConfigurationProperty -pspath 'IIS:\Sites\Default Web Site' -filter ""$customHeader"" -name .

            if($currentHeader -ne $null)
            {
                Clear-WebConfiguration -pspath 'IIS:\Sites\Default Web Site' $customHeader;
            }
        ";

        /// <summary>
        /// Deletes any existing outbound rewrite rule with this name and recreates it. The new rule
        /// matches the RESPONSE_SERVER variable against .+ (any non-empty value) and rewrites it to
        /// -, so the real Server value is replaced. Recreating the rule gives it the same settings
        /// on every run.
        /// </summary>
        internal const string RemoveServerHeaderScript = @"
            Import-Module WebAdministration;
            
            $site = ""IIS:\Sites\Default Web Site"";
            $filterRoot = ""system.webServer/rewrite/outboundRules/rule[@name='Remove Server Header']"";
            $existing = Get-WebConfigurationProperty -pspath $site -filter $filterRoot -name .

            if($existing -ne $null)
            {
                Clear-WebConfiguration -pspath $site -filter $filterRoot
            }
            Add-WebConfigurationProperty -pspath $site -filter ""system.webServer/rewrite/outboundRules"" -name ""."" -value @{name='Remove Server Header';patternSyntax='Regular Expressions';stopProcessing='False'}
            Set-WebConfigurationProperty -pspath $site -filter ""$filterRoot/match"" -name ""serverVariable"" -value ""RESPONSE_SERVER""
            Set-WebConfigurationProperty -pspath $site -filter ""$filterRoot/match"" -name ""pattern"" -value "".+""
            Set-WebConfigurationProperty -pspath $site -filter ""$filterRoot/action"" -name ""type"" -value ""Rewrite""
            Set-WebConfigurationProperty -pspath $site -filter ""$filterRoot/action"" -name ""value"" -value ""-""

        ";

        /// <summary>
        /// 1048576 bytes is 1024 × 1024, the 1MB named in the log message. /commit:apphost writes
        /// the setting to the server-level applicationHost.config.
        /// </summary>
        internal const string SetUploadReadAheadSizeScript =
            "& $Env:WinDir\\system32\\inetsrv\\appcmd.exe set config -section:system.webServer/serverRuntime /uploadReadAheadSize:1048576 /commit:apphost";

        public override void Process()
        {
            ClearErrorDetail();
            try
            {
                // In uninstall mode every step is skipped, but the finally block still runs
                // ConfigureErrorDetail after the error state was cleared.
                if (!GlobalData.ConfigurationData.UninstallMode)
                {
                    // Runs first so that unmet requirements stop the task before any IIS change is
                    // made.
                    CheckRequirementsAndThrow(mOperatingSystemUtility, mLicenseUtility);
                    mServerManagerWrapper.EnableAutoConfig();
                    // A Sleep follows every step, so no two steps run back to back. The calls
                    // below are in the order the changes are applied.
                    this.mWebUtility.Sleep();

                    //Enable ISAPIs for 32-bit and 64-bit
                    this.mWebUtility.EnableISAPIx32();
                    this.mWebUtility.Sleep();
                    this.mWebUtility.EnableISAPIx64();
                    this.mWebUtility.Sleep();
                    // Each step from here on throws when its work fails. The first failure leaves
                    // every later step unapplied until Process runs again on Retry.
                    Add7ZipMimeType();
                    this.mWebUtility.Sleep();
                    AddJsonMimeType();
                    this.mWebUtility.Sleep();
                    SetFrameOptionsHeader();
                    this.mWebUtility.Sleep();
                    SetXssProtectionHeader();
                    this.mWebUtility.Sleep();
                    SetContentTypeOptionsHeader();
                    this.mWebUtility.Sleep();
                    RemoveXPoweredByHeader();
                    this.mWebUtility.Sleep();
                    RemoveIISServerHeader();
                    this.mWebUtility.Sleep();
                    // Unlike the other header steps, this one writes to the registry instead of
                    // running a script.
                    RemoveHttpSysServerHeader();

                    this.mWebUtility.Sleep();
                    SetUploadReadAheadSize();

                    this.mWebUtility.Sleep();
                }
            }
            catch (RequirementsWereNotMetException e)
            {
                // Requirement failures go to the shared logging helper, and this method adds
                // nothing to mErrors for them.
                Utility.LogRequirementsWereNotMetException(e);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught in ConfigureIISTask: " + ex);
                // For a failed step this message is the generic text thrown by the helpers, "One
                // of the IIS configuration tasks failed.", followed by the retry hint. The details
                // appear only in the log.
                mErrors.AppendLine(ex.Message);
                mErrors.AppendLine("Please click Retry, and if the problem persists check the log for more details.");
            }
            finally
            {
                ConfigureErrorDetail();
            }
        }

        /// <summary>
        /// Runs the JSON script on its own task, logs any output at Info level, and throws when the
        /// task reports errors. The catch logs the step-specific context and rethrows, so Process
        /// records the failure.
        /// </summary>
        private void AddJsonMimeType()
        {
            try
            {
                Logger.Log(Level.Info, "Attempting to add Json as a mime type to iis");
                    
                mAddJsonMimeType.Parameters = new List<TaskParameter>
                    {
                        new TaskParameter("script", AddJsonToMimeTypesScript)
                    };
                mAddJsonMimeType.Process();

                if (mAddJsonMimeType.NonAsyncOutput.Any())
                {
                    Logger.Log(Level.Info, "The following output was received:");
                    mAddJsonMimeType.NonAsyncOutput.ForEach(message =>
                    {
                        Logger.Log(Level.Info, message);
                    });
                }

                if (mAddJsonMimeType.HasErrors)
                {
                    throw new Exception("One of the IIS configuration tasks failed.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to add Json as a mime type to iis: {0}", ex);
                throw;
            }
        }

        /// <summary>
        /// Follows the same run, log and throw-on-HasErrors pattern as AddJsonMimeType, using the
        /// .7z script and its task.
        /// </summary>
        private void Add7ZipMimeType()
        {
            try
            {
                Logger.Log(Level.Info, "Attempting to add 7z as a mime type to iis");
                    
                mAdd7zMimeTypePowershellTask.Parameters = new List<TaskParameter>
                    {
                        new TaskParameter("script", Add7zToMimeTypesScript)
                    };
                mAdd7zMimeTypePowershellTask.Process();

                if (mAdd7zMimeTypePowershellTask.NonAsyncOutput.Any())
                {
                    Logger.Log(Level.Info, "The following output was received:");
                    mAdd7zMimeTypePowershellTask.NonAsyncOutput.ForEach(message =>
                    {
                        Logger.Log(Level.Info, message);
                    });
                }

                if (mAdd7zMimeTypePowershellTask.HasErrors)
                {
                    throw new Exception("One of the IIS configuration tasks failed.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Exception caught while attempting to add 7z as a mime type to iis: {0}", ex);
                throw;
            }
        }

        private void SetFrameOptionsHeader()
        {
            RunResponseHeaderPowerShellScript("Setting X-Frame-Options", this.mSetXFrameOptionsPowershellTask, SetXFrameOptionsHeaderScript);
        }

        private void SetXssProtectionHeader()
        {
            RunResponseHeaderPowerShellScript("Setting X-XSS-Protection", this.mSetXssProtectionPowershellTask, SetXssProtectionHeaderScript);
        }

        private void SetContentTypeOptionsHeader()
        {
            RunResponseHeaderPowerShellScript("Setting X-ContentType-Options", this.mSetContentTypeOptionsPowershellTask, SetContentTypeOptionsHeaderScript);
        }

        private void RemoveXPoweredByHeader()
        {
            RunResponseHeaderPowerShellScript("Remove X-Powered-By", this.mRemoveXPoweredByPowershellTask, RemoveXPoweredByHeaderScript);
        }

        private void RemoveIISServerHeader()
        {
            RunResponseHeaderPowerShellScript("Removing Server", this.mRemoveServerHeaderPowershellTask, RemoveServerHeaderScript);
        }

        /// <summary>
        /// Shared runner for the five header scripts. It sets the script as the task's only
        /// parameter, runs it, logs the output under logHeader, and throws when HasErrors is set.
        /// The catch adds the header name to the logged error and rethrows to Process.
        /// </summary>
        private void RunResponseHeaderPowerShellScript(string logHeader, IPowershellTask task, string powershellScript)
        {
            try
            {
                Logger.Log(this, Level.Info, "{0} IIS response header", logHeader);

                task.Parameters = new List<TaskParameter>
                    { new TaskParameter("script", powershellScript) };
                task.Process();

                // Output is logged whether or not the script failed, so the log shows what the
                // script printed before the exception.
                if (task.NonAsyncOutput.Any())
                {
                    Logger.Log(this, Level.Info, "{0} IIS response header script output:", logHeader);
                    task.NonAsyncOutput.ForEach(message =>
                    {
                        Logger.Log(this, Level.Info, message);
                    });
                }

                if (task.HasErrors)
                {
                    throw new Exception("One of the IIS configuration tasks failed.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error occurred executing {0} IIS response header:  {1}", logHeader, ex);
                throw;
            }
        }

        /// <summary>
        /// HTTP.SYS reads its settings from this registry key. Setting DisableServerHeader to 1
        /// stops it from adding its own Server header.
        /// </summary>
        private const string mHTTPServiceParametersPath = @"SYSTEM\CurrentControlSet\Services\HTTP\Parameters";
        private const string mDisableServerHeader = "DisableServerHeader";
        private void RemoveHttpSysServerHeader()
        {
            try
            {
                Logger.Log(Level.Info, "Removing Server HTTP.SYS response header.");

                // The value is written through the 32-bit registry view as a DWORD of 1.
                this.mRegistryManager.SetKeyValue32Bit(RegistryHive.LocalMachine, mHTTPServiceParametersPath, mDisableServerHeader, 1, RegistryValueKind.DWord);
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error occured removing Server HTTP.SYS response header: {0}", ex);
                // The original exception is only logged. The replacement exception carries the
                // same generic message as the script steps, and that message is what reaches
                // mErrors.
                throw new Exception("One of the IIS configuration tasks failed.");
            }
        }

        /// <summary>
        /// Follows the same run, log and throw-on-HasErrors pattern as the MIME type steps, using
        /// the uploadReadAheadSize script.
        /// </summary>
        private void SetUploadReadAheadSize()
        {
            try
            {
                Logger.Log(Level.Info, "Attempting to set uploadReadAheadSize to 1MB");

                this.mSetUploadReadAheadSizeTask.Parameters = new List<TaskParameter>
                    {
                        new TaskParameter("script", SetUploadReadAheadSizeScript)
                    };
                this.mSetUploadReadAheadSizeTask.Process();

                if (this.mSetUploadReadAheadSizeTask.NonAsyncOutput.Any())
                {
                    Logger.Log(Level.Info, "The following output was received:");
                    this.mSetUploadReadAheadSizeTask.NonAsyncOutput.ForEach(message =>
                    {
                        Logger.Log(Level.Info, message);
                    });
                }

                if (this.mSetUploadReadAheadSizeTask.HasErrors)
                {
                    throw new Exception("One of the IIS configuration tasks failed.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "Error occured at set uploadReadAheadSize: {0}", ex);
                throw;
            }
        }
    }
}
