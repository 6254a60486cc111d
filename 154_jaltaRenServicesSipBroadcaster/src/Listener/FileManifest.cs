namespace jaltaRen.Services.SipBroadcaster.Listener
{
    using System;
    using System.Reflection;
    using System.Xml;
    using jaltaRen.Framework.Common.Logging;

    public class FileManifest
    {
        /// <summary>
        /// Constructor which loads an Application manifest based on the UCMA application manifest template instance
        /// </summary>
        /// <param name="FrontEndFqdn"></param>
        public FileManifest(string FrontEndFqdn)
        {
            string xmlPath = string.Empty;

            string newAppNameSuffix = string.Empty;
            // A null FQDN becomes an empty suffix, so the app name and URI fall back to the bare
            // defaults.
            if (FrontEndFqdn != null)
            {
                newAppNameSuffix = FrontEndFqdn;
            }

            try
            {
                // The manifest path is taken from the entry assembly's directory. SipConfigManager
                // uses the executing assembly's directory, so the two files can live in different
                // folders when hosted.
                xmlPath = new System.IO.FileInfo(Assembly.GetEntryAssembly().Location).DirectoryName + System.IO.Path.DirectorySeparatorChar + Manifest.Default.OCSManifest;

                string appUri = Manifest.Default.AppURI + newAppNameSuffix;

                this.OCSManifest = new XmlDocument();
                this.OCSManifest.Load(xmlPath);

                // The manifest root must already have an appUri attribute. If it does not, this
                // throws, and the error is logged and rethrown.
                this.OCSManifest.DocumentElement.Attributes["appUri"].Value = appUri;

                this.OCSAppId = Manifest.Default.AppId;
                this.OCSAppName = Manifest.Default.AppName + newAppNameSuffix;
                this.OCSAppURI = appUri;
                this.OCSAppMarkedCritical = Manifest.Default.MarkAsCritical;
                this.OCSAppEnabled = true;

                Logger.Log(Level.Verbose, string.Format("Successfully loaded OCSManifest from {0}.", xmlPath));
            }
            catch (Exception exp)
            {
                Logger.Log(Level.Critical, string.Format("Could not load OCS Manifest file: {0}, Error: {1}.", xmlPath, exp.Message));

                throw;
            }
        }

        /// <summary>
        /// The UCMA version of the XML manifest
        /// </summary>
        public XmlDocument OCSManifest { get; set; }

        /// <summary>
        /// Friendly name of the application
        /// </summary>
        public string OCSAppName { get; set; }

        /// <summary>
        /// Sip URI
        /// </summary>
        public string OCSAppURI { get; set; }

        /// <summary>
        /// GUID of the client application
        /// </summary>
        public Guid OCSAppId { get; set; }

        /// <summary>
        /// Whether or not the client is ebabled or not
        /// </summary>
        public bool OCSAppEnabled { get; set; }

        /// <summary>
        /// Whether or not the client is critical or not
        /// </summary>
        public bool OCSAppMarkedCritical { get; set; }

    }
}
