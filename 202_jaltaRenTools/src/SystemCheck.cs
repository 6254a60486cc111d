using System;
using System.Data;
using Microsoft.VisualBasic;

namespace jaltaRen.Tools
{
    /// <summary>
    /// Static presence checks for an installer; each returns false instead of throwing for most
    /// missing items, with the exceptions noted below.
    /// </summary>
    public class SystemCheck
    {
        const string c_MITAICLIENTDLL = "MitaiClient.dll";
        /// <summary>
        /// Returns a boolean independently determining whether MitaiClient.dll is installed
        /// </summary>
        /// <returns>true if MItaiClient is installed, regardless of 6110ZENVAFEN installed</returns>
        /// <remarks></remarks>
        public static bool IsMiTaIServerEditionInstalled()
        {
            // MitaiClient.dll is looked for only in the Windows System folder.
            string sMitaiClientPath = Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\" + c_MITAICLIENTDLL;

            if (System.IO.File.Exists(sMitaiClientPath))
            {
                // Requires the appSettings entry MinReqMitaiVersion in
                // "major.minor[.build[.revision]]" form; a missing entry makes new Version(null)
                // throw.
                Version oMinRequired  = new Version  ( System.Configuration.ConfigurationSettings.AppSettings["MinReqMitaiVersion"] );
                System.Diagnostics.FileVersionInfo fileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo( sMitaiClientPath ) ;
                Version oDisplayed = new Version( fileVersion.FileVersion );
                if (oDisplayed >= oMinRequired)
                    return true;
                else
                    return false;
            }
            return false;
        }

        /// <summary>
        /// Returns a boolean depending on whether the help system installed in the registry
        /// </summary>
        /// <returns>true if help system is installed, otherwise FALSE</returns>
        /// <remarks></remarks>
        public static bool IsHelpDocumentationInstalled() 
        {
            return openKey("SOFTWARE\\jaltaRen Software Inc\\6110ZENVAFEN\\HelpDocs", eHive.LocalMachine);
        }
        /// <summary>
        /// Returns a boolean depending on whether 6110ZENVAFEN is installed in the registry
        /// </summary>
        /// <returns>true if 6110ZENVAFEN is installed, otherwise FALSE</returns>
        /// <remarks></remarks>
        public static bool Is6110ZENVAFENServerInstalled() 
        {
            return openKey("SOFTWARE\\jaltaRen Software Inc\\6110ZENVAFEN", eHive.LocalMachine);
        }

        /// <summary>
        /// Returns a boolean depending on whether CCP is installed
        /// </summary>
        /// <returns>true if CCP is installed, otherwise FALSE</returns>
        /// <remarks></remarks>
        public static bool Is6110ZENVAFENClientComponentPackInstalled() 
        {
            return openKey("SOFTWARE\\jaltaRen Software Inc\\6110ZENVAFEN\\ClientComponentPack", eHive.LocalMachine);
        }

        /// <summary>
        /// Returns a boolean depending on whether the CCPInstaller was installed or not
        /// </summary>
        /// <remarks></remarks>
        public static bool Is6110ZENVAFENCriticalComponentPackInstalled()
        {
            // getValue returns "" when the value is missing and null when the key is missing.
            // ToBoolean(null) gives false, "" throws InvalidCastException, "True"/"False" parse,
            // and numbers are true when nonzero.
            return Microsoft.VisualBasic.CompilerServices.Conversions.ToBoolean(getValue("SOFTWARE\\jaltaRen Software Inc\\6110ZENVAFEN", eHive .LocalMachine ,"CriticalComponentPack", ""));
        }


        /// <summary>
        /// Returns a boolean depending on whether the SMTP system is installed
        /// </summary>
        /// <returns>true if SMTP service exists, false otherwise</returns>
        /// <remarks></remarks>
        public static bool IsSMTPInstalled()
        {
            try
            {
                System.ServiceProcess.ServiceController SMTPService = new System.ServiceProcess.ServiceController("SMTPSVC");
                // The constructor does not contact the service manager; reading Status does, and
                // it throws InvalidOperationException when no such service exists. That read is
                // the actual test.
                System.ServiceProcess.ServiceControllerStatus status = SMTPService.Status;
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a boolean depending on whether the NNTP system is installed
        /// </summary>
        /// <returns>true if NNTP service exists, false otherwise</returns>
        /// <remarks></remarks>
        public static bool IsNNTPInstalled()
        {
            try
            {
                System.ServiceProcess.ServiceController NNTPService = new System.ServiceProcess.ServiceController("NNTPSvc");
                // Same test as the SMTP check: reading Status throws if the service is absent.
                System.ServiceProcess.ServiceControllerStatus status = NNTPService.Status;
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a boolean depending on whether Window WWW system is installed
        /// </summary>
        /// <returns>true if WWW service exists, false otherwise</returns>
        /// <remarks></remarks>
        public static bool IsWWWServerInstalled() 
        {
            try
            {
                System.ServiceProcess.ServiceController W3Service = new System.ServiceProcess.ServiceController("W3SVC");
                // Same test as the SMTP check: reading Status throws if the service is absent.
                System.ServiceProcess.ServiceControllerStatus status = W3Service.Status;
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns a boolean whether the installer is running on Win 2000
        /// </summary>
        /// <remarks></remarks>
        public static bool IsWindows2KInstalled()
        {
            Version osVersion = getOS();
            // OS version 5.0 is Windows 2000; the build number and service pack are not checked.
            if (osVersion.Major == 5 & osVersion.Minor == 0)
            {
                return true;
            }

            return false;
        }

        public static bool IsWindowsXPInstalled() 
        {
            Version osVersion = getOS();
            // OS version 5.1 is Windows XP.
            if (osVersion.Major == 5 & osVersion.Minor == 1)
            {
                return true;
            }

            return false;
        }

        public static bool IsMSMQInstalled() 
        {
            return jaltaRen.Tools.SystemCheck.openKey("SOFTWARE\\Microsoft\\MSMQ\\Parameters\\MachineCache", eHive.LocalMachine);
        }

        public static bool IsOutlookInstalled()
        {
            // A ProgID key under HKEY_CLASSES_ROOT counts as installed; the key's contents are not
            // read.
            return jaltaRen.Tools.SystemCheck.openKey("Outlook.Application", eHive.ClassesRoot);
        }

        public static bool IsExcelInstalled()
        {
            return jaltaRen.Tools.SystemCheck.openKey("Excel.Application", eHive.ClassesRoot);
        }
        /// <summary>
        /// Returns a boolean whether Microsoft Exchange 2000/2003 is installed or not
        /// </summary>
        /// <remarks></remarks>
        public static bool IsExchange2000Installed()
        {

              return jaltaRen.Tools.SystemCheck.openKey("SOFTWARE\\Microsoft\\Exchange\\Setup", eHive.LocalMachine);

        }
        public static bool IsDigitalDashboadInstalled()
        {
            return jaltaRen.Tools.SystemCheck.openKey("SOFTWARE\\Microsoft\\DigitalDashboard\\FSdash", eHive.LocalMachine);
        }
        
        /// <summary>
        /// Returns a boolean whether SQL 2000 is installed or not
        /// </summary>
        /// <remarks></remarks>
        public static bool IsSQL2000Installed() 
        {
            bool blnInstalled = false;
            bool  blnServicesFound = false ;
            bool blnRegFound = false;
            System.ServiceProcess.ServiceController service;  
            System.ServiceProcess.ServiceController[] arServices;
            string strKey = "";


           System.Diagnostics.Trace.WriteLine(DateAndTime.Now  + "\tSystemChecker- Checking for SQL Server 2000");

               System.Diagnostics.Trace.WriteLine(DateAndTime.Now  + "\tSystemChecker- Getting all local System Services");
                arServices = System.ServiceProcess.ServiceController.GetServices();
                foreach (System.ServiceProcess.ServiceController service_loopVariable in arServices)
                {
                    service = service_loopVariable;
                    // Prefix and name tests are case-sensitive. The loop stops at the first MSSQL
                    // service other than exactly "MSSQLServerADHelper".
                    if (service.DisplayName.StartsWith("MSSQL"))
                    {
                        if ((string.Compare(service.DisplayName ,"MSSQLServerADHelper",false) != 0))
                        { //may not be sufficient
                            System.Diagnostics.Trace.WriteLine(DateAndTime.Now  + "\tSystemChecker- Found an instance of  an SQL Server Service");
                            blnServicesFound = true;
                            break;
                        }
                    }
                }
            //registry check
            strKey = Convert.ToString(getValue("SOFTWARE\\Microsoft\\Microsoft SQL Server\\80\\Tools\\ClientSetup\\CurrentVersion",  eHive.LocalMachine , "CurrentVersion", ""));

              // Convert.ToString(null) returns "", so strKey is never null here; a missing key or
              // value ends up as "" and fails the "8" prefix test.
              if ((strKey != null))
              {
                  if (strKey.StartsWith("8"))
                  {
                      blnRegFound = true;
                  }
                  
              }
            System.Diagnostics.Trace.WriteLine(DateAndTime.Now + "\tSystemChecker- Result of Checking for SQL Server 2000 Registry Key-" + blnRegFound);
            // Both a matching service and a version 8 client registry entry are required.
            if (blnServicesFound & blnRegFound)
            {
                blnInstalled = true;
            }
            System.Diagnostics.Trace.WriteLine(DateAndTime.Now + "\tSystemChecker- Result of Checking for SQL Server 2000-" + blnInstalled);
            return blnInstalled;
        }

        /// <summary>
        /// Returns a boolean depending on whether SQL 2000 SP2 is installed or not
        /// </summary>
        /// <remarks></remarks>
        public static bool IsSQL2000SP2Installed()
        {
            bool blnInstalled;
            int iBuildNumber;
              string strKey = "";
          

            blnInstalled = false;

            System.Diagnostics.Trace.WriteLine(DateAndTime.Now+"\tSystemChecker- Checking for SQL Server 2000 Service Pack 2");



            // CSDVersion needs at least three dot-separated numeric parts, e.g. "8.00.534" gives
            // build 534. Fewer parts or a non-number throws, and nothing here catches it.
            strKey = Convert.ToString(getValue("SOFTWARE\\Microsoft\\MSSQLServer\\MSSQLServer\\CurrentVersion",  eHive.LocalMachine , "CSDVersion", ""));

            if ((strKey != null))
            {
                if (strKey.Length > 0)
                {
                    System.Diagnostics.Trace.WriteLine(DateAndTime.Now  + "\tSystemChecker- Current version-" + strKey);
                    iBuildNumber = Convert.ToInt32((strKey.Split('.'))[2]);
     
                    System.Diagnostics.Trace.WriteLine(DateAndTime.Now + "\tSystemChecker- Service Pack Build Number-" + iBuildNumber);
                }
                else
                {
                    iBuildNumber = 0;
                    System.Diagnostics.Trace.WriteLine(DateAndTime.Now + "\tSystemChecker- Service Pack Build Number-" + iBuildNumber);
                }
            }
            else
            {
                iBuildNumber = 0;
                System.Diagnostics.Trace.WriteLine(DateAndTime.Now  + "\tSystemChecker- Service Pack Build Number-" + iBuildNumber);
            }
            // Build 534 or later counts as SP2 present; a missing or empty value counts as build 0
            // and fails.
            if (iBuildNumber >= 534)
            {
                blnInstalled = true;
            }
            else
            {
                blnInstalled = false;
            }

            System.Diagnostics.Trace.WriteLine(DateAndTime.Now  + "\tSystemChecker- Checking for SQL Server 2000 Service Pack 2 - " + blnInstalled);
            return blnInstalled;
        }

        /// <summary>
        /// Returns a boolean whether IIS is installed or not
        /// </summary>
        /// <remarks></remarks>
        public static bool IsIISInstalled() 
        {

            try
            {
                System.ServiceProcess.ServiceController IISAdminService = new System.ServiceProcess.ServiceController("IISADMIN");
                System.ServiceProcess.ServiceControllerStatus status = IISAdminService.Status;
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
         /// <summary>
        /// Returns a boolean whether the host machine has .NET framework service pack 2
        /// </summary>
        public static bool IsDotNetSP2Installed() 
        {

            Version currentVersion = System.Environment.Version ;
            // Compares the runtime executing this code, not installed frameworks: any 1.1 or later
            // runtime, e.g. 2.0.50727, is greater than 1.0.3705.288.
            if ( currentVersion < _dnetsp2)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a boolean whether the installer of this is Windows Installer 2.0.
        /// </summary>
        /// <remarks></remarks>
        public static bool IsWindowsInstaller2Installed()
        {

            System.Diagnostics.FileVersionInfo fileVersion;
            //the version MUST be 2;xxx...
            fileVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(Environment.GetFolderPath( Environment.SpecialFolder .System ) + "\\msi.dll");
            // Only major version 2 passes, so a 3.x msi.dll returns false. GetVersionInfo throws
            // if msi.dll is absent.
            if (fileVersion.FileMajorPart != 2)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns a boolean whether MS Web Controls are installed
        /// </summary>
        /// <remarks></remarks>
        public static bool IsMicrosoftWebControlsInstalled() 
        {

            return true;

        }

        /// <summary>
        /// Returns a boolean whether the Active Server Pages dll is installed
        /// </summary>
        /// <remarks></remarks>

        public static bool IsASPDotNetInstalled() 
        {
            bool bFlag = false;

            // Detection depends on a running aspnet_wp process, so the result reflects only what
            // is running at call time.
            foreach (System.Diagnostics.Process p in System.Diagnostics.Process.GetProcesses ())
            {
                if (p.ProcessName.StartsWith("aspnet_wp"))
                {
                    bFlag = true;
                    break;
                }
            }
            return bFlag;

        }


        enum eHive
        {
            LocalMachine,
            ClassesRoot
        }

        /// <summary>
        /// openKey stores its key in these statics and getValue reads _ProgRoot right after, so the
        /// two calls share state across all callers and threads.
        /// </summary>
        static string _BaseRegistryKey ;
        static Microsoft.Win32.RegistryKey _ProgRoot = null;

        static Microsoft.Win32.RegistryKey _LMRootKey = Microsoft.Win32.Registry.LocalMachine ;
        static Microsoft.Win32.RegistryKey _CLSRootKey = Microsoft.Win32.Registry.ClassesRoot ;
        /// <summary>
        /// Threshold for IsDotNetSP2Installed.
        /// </summary>
        static Version _dnetsp2 =  new Version(1, 0, 3705, 288);

        private static Version getOS()
        {
            return Environment.OSVersion.Version;
        }

        /// <summary>
        /// Returns true only if the subkey exists and opens; any exception, e.g. denied access, is
        /// treated as absent. On success _ProgRoot is left set for getValue.
        /// </summary>
        private static bool openKey(string sBasePath,  eHive RegistryHive)
        {
            _BaseRegistryKey = sBasePath;
            try
            {
                switch (RegistryHive)
                {
                   
                    case eHive.LocalMachine:
                        _ProgRoot = _LMRootKey.OpenSubKey(_BaseRegistryKey);
                        break;
                    case eHive.ClassesRoot:
                        _ProgRoot = _CLSRootKey.OpenSubKey(_BaseRegistryKey);
                        break;
                }

            }
            catch (Exception e)
            {
                return false;
            }

            if (_ProgRoot == null)
            {
                return false;
            }

            return true;
        }


        //check to see if the sub key exists or not
        private static object getValue(string sBasePath , eHive RegistryHive , string sKeyName , object oDefault)
        {
            // Null means the key could not be opened; oDefault means the key exists but the value
            // does not. Callers rely on this difference.
            if (openKey(sBasePath  ,  RegistryHive))
                {

                    return _ProgRoot.GetValue(sKeyName, oDefault);
                }

           return null;
        }

    }//end class

}
