namespace jaltaRen.Framework.Common.Installation
{

    using Microsoft.Win32;
    
    using jaltaRen.Framework.Common.Registry;

    /// <summary>
    /// Checks to see whether any given 3rd party applications are installed.
    /// </summary>
    public class ApplicationInstalledChecker : IApplicationInstalledChecker
    {

        /// <summary>
        /// The registry key for the 64 bit install of
        /// MS Access 2010.
        /// </summary>
        private const string MsAccessX64Key = "{90140000-00D1-0409-1000-0000000FF1CE}"; 

        /// <summary>
        /// The registry key for the 32 bit install of
        /// MS Access 2010.
        /// </summary>
        private const string MsAccessX86Key = "{90140000-00D1-0409-0000-0000000FF1CE}";

        /// <summary>
        /// The base registry location for the uninstall registry key for all software.
        /// </summary>
        public static readonly string UninstallRegLocation = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{0}";

        /// <summary>
        /// Gets a value indicating whether [is exchange installed]. 
        /// </summary>
        /// <returns> True if Exchange is installed. </returns>
        public bool IsExchangeInstalled()
        {
            // Only the key's existence counts. It is opened through the 32-bit view only, and no
            // value under it is read.
            var setupKey = RegistryKeyEx.OpenSubKey32Bit(Registry.LocalMachine, @"SOFTWARE\Microsoft\Exchange\setup");
            return setupKey != null;
        }

        /// <summary>
        /// The is MS Access 32 bit installed.
        /// </summary>
        /// <returns> True if Office 2010 Access 32 is installed. </returns>
        public bool IsMsAccess32BitInstalled()
        {
            return this.IsProductInstalled(MsAccessX86Key);
        }

        /// <summary>
        /// The is MS Access 64 bit installed.
        /// </summary>
        /// <returns> True if Office 2010 Access 64 is installed. </returns>
        public bool IsMsAccess64BitInstalled()
        {
            return this.IsProductInstalled(MsAccessX64Key);
        }

        /// <summary>
        /// Determines if a given product is installed.
        /// </summary>
        /// <param name="productCode"> The string representation of a product's registry key. </param>
        /// <returns> True if the product is installed. </returns>
        public bool IsProductInstalled(string productCode)
        {
            var registryManager = new RegistryManager();
            // A product counts as installed when either lookup finds the Uninstall key built from
            // the code, e.g. SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{code}.
            var installed = registryManager.SubKeyExists(RegistryHive.LocalMachine, string.Format(UninstallRegLocation, productCode)) ||
                   registryManager.SubKeyExists32Bit(RegistryHive.LocalMachine, string.Format(UninstallRegLocation, productCode));
            
            return installed;
        }
    }
}
