using System;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Text;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using System.Reflection;
using System.Web.Hosting;

namespace CloudLinkProxy.Infrastructure
{
    /// <summary>
    /// Class Represents a Service Identifier.  This is a unique identifier that describes exactly 
    /// what a particular service is.  Useful for when Services contact one another, to determine
    /// if reply messages need to be sent back, and to determine if this is the same service.
    /// </summary>
    public class ServiceIdentifier
    {
        #region Constants

        public const string c_PREFIX = "uuid:";
        public const string c_USERCLASSIFICATION = "USER";
        public const string c_SYSTEMCLASSIFICATION = "SYSTEM";

        #endregion

        #region Private Fields

        private string mClassification = string.Empty;
        private string mComputerName = string.Empty;
        private string mProcessName = string.Empty;
        private string mServiceName = string.Empty;

        #endregion

        #region Constructor

        /// <summary>
        /// Default Constructor.  Creates a new Service Identifier that must be present before accessing.
        /// </summary>
        public ServiceIdentifier()
        {
        }

        /// <summary>
        /// Copy Constructor.  Creates a new ServiceIdentifier from an already populated 
        /// Service Identifier string.
        /// </summary>
        /// <param name="serviceIdentifier">Service Identifier.</param>
        public ServiceIdentifier(Uri serviceIdentifier)
        {
            ParseString(serviceIdentifier.AbsoluteUri);
        }

        /// <summary>
        /// Copy Constructor.  Creates a new ServiceIdentifier from an already populated 
        /// Service Identifier string.
        /// </summary>
        /// <param name="serviceIdentifier">Service Identifier.</param>
        public ServiceIdentifier(string serviceIdentifier)
        {
            ParseString(serviceIdentifier);
        }


        #endregion

        #region Static methods

        /// <summary>
        /// Creates a Service Identifier for a User Service
        /// </summary>
        /// <param name="serviceName">the name of the service</param>
        /// <returns>a new Service Identifier</returns>
        public static ServiceIdentifier CreateUserServiceIdentifier(string serviceName)
        {
            return CreateProcessServiceIdentifier(serviceName, false);
        }

        /// <summary>
        /// Creates a Service Identifier for a System Service
        /// </summary>
        /// <param name="serviceName">the name of the service</param>
        /// <returns>a new Service Identifier</returns>
        public static ServiceIdentifier CreateProcessServiceIdentifier(string serviceName)
        {
            return CreateProcessServiceIdentifier(serviceName, true);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets/Sets the name of the Service.
        /// This name should be meaningful so viewers of the entire Service Directory can
        /// easily identify a Service Identifier string for a Service.
        /// </summary>
        public string ServiceName
        {
            get { return Uri.UnescapeDataString(mServiceName); }
            set { mServiceName = value; }
        }

        /// <summary>
        /// Gets/Sets the classification of this Service Identifier.
        /// This is used by the system to determine what Service Identifiers are
        /// system level, and which are user level.
        /// </summary>
        public string Classification
        {
            get { return mClassification; }
            set { mClassification = value; }
        }

        /// <summary>
        /// Gets/Sets the name of the process in which this service is running as.
        /// </summary>
        public string ProcessName
        {
            get { return mProcessName; }
            set { mProcessName = value; }
        }

        /// <summary>
        /// Gets/Sets the name of the computer that this service is running on.
        /// </summary>
        public string ComputerName
        {
            get { return mComputerName; }
            set { mComputerName = value; }
        }

        /// <summary>
        /// Returns true if this service identifier was set to be a user service
        /// </summary>
        public bool IsUserService
        {
            get { return !string.IsNullOrEmpty(mClassification) && mClassification == c_USERCLASSIFICATION; }
        }

        /// <summary>
        /// Returns true if this service is hosted in a web server worker process
        /// </summary>
        public bool IsWebService
        {
            get
            {
                if (ServiceName == null) return false;

                return ServiceName.ToLower().Contains("w3wp");
            }
        }

        /// <summary>
        /// Gets whether or not this service is running on a remote computer
        /// </summary>
        public bool IsRemote
        {
            get { return ComputerName.ToLower().Trim() != Common.ComputerName.ToLower().Trim(); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Creates a Uri from this Service Identifier
        /// </summary>
        public Uri ToUri()
        {
            string serviceName = ToString();
            var uri = new Uri(serviceName);
            return uri;
        }

        /// <summary>
        /// Overrides the ToString method and provides a unique Service Identifier when
        /// called.
        /// </summary>
        public override string ToString()
        {
            if (string.IsNullOrEmpty(mClassification))
            {
                throw new FormatException("You must specify a classification");
            }
            if (string.IsNullOrEmpty(mProcessName))
            {
                throw new FormatException("You must specify a process name");
            }
            if (string.IsNullOrEmpty(mServiceName))
            {
                throw new FormatException("You must specify a service name");
            }
            if (string.IsNullOrEmpty(mComputerName))
            {
                throw new FormatException("You must specify a computer name");
            }

            var sb = new StringBuilder();
            sb.Append(c_PREFIX);
            sb.Append(mClassification);
            sb.Append("/");
            sb.Append(mComputerName);
            sb.Append("/");
            sb.Append(mProcessName);
            sb.Append("/");
            sb.Append(ServiceName);

            return sb.ToString();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Parses a string and populates the local variables in this 
        /// service identifier 
        /// </summary>
        /// <param name="serviceIdentifier">Service Identifier</param>
        private void ParseString(string serviceIdentifier)
        {
            try
            {
                string[] parts = serviceIdentifier.Split(char.Parse("/"));
                if (parts.Length >= 2)
                {
                    int idx = parts[0].IndexOf(":");
                    mClassification = (idx > 0) ? parts[0].Substring(idx + 1, parts[0].Length - (idx + 1)) : parts[0];
                    mComputerName = parts[1];
                    mProcessName = parts[2];
                    mServiceName = string.Join("/", parts.Skip(3));
                }
            }
            catch (Exception ex)
            {
                throw new Exception("An error occured while parsing the service identifier. Please ensure the service identifier is well formed", ex);
            }
        }

        /// <summary>
        /// Helper method to create the service identifier
        /// </summary>
        private static ServiceIdentifier CreateProcessServiceIdentifier(string serviceName, bool isSystemProcess)
        {
            var sid = new ServiceIdentifier();

            sid.ComputerName = Dns.GetHostName();
            int instanceCount = GetProcessInstanceCount();

            string processName = GetCurrentProcessName();
            sid.ProcessName = processName;

            if (instanceCount > 1)
            {
                //more than one instance of the process executing, make sure process name is unique in the bus
                sid.ProcessName = processName + "_" + Guid.NewGuid().ToString();
            }

            string desiredServiceName = serviceName;

            if (string.IsNullOrEmpty(desiredServiceName))
            {
                //retrieve the process name from the AppSettings if it was not
                //retrieved manually.
                if(ConfigurationManager.AppSettings.HasKeys())
                    desiredServiceName = ConfigurationManager.AppSettings.Get("ServiceName");

                //if the service name is still empty (not in the config either)
                //get the current process name
                if (string.IsNullOrEmpty(desiredServiceName))
                    desiredServiceName = GetCurrentProcessName();
            }

            try
            {
                var applicationHost = HostingEnvironment.ApplicationHost;
                if (applicationHost != null)
                {
                    var siteName = applicationHost.GetSiteName();
                    var virtualPath = applicationHost.GetVirtualPath();
                    desiredServiceName = $"{desiredServiceName}/{siteName}{virtualPath}";
                }
            }
            catch (Exception)
            {
            }

            sid.ServiceName = desiredServiceName;

            sid.Classification = isSystemProcess ? c_SYSTEMCLASSIFICATION : c_USERCLASSIFICATION;

            return sid;
        }

        /// <summary>
        /// Gets the number of instances of the current process running.
        /// </summary>
        /// <returns>the number of instances</returns>
        private static int GetProcessInstanceCount()
        {
            int usageCount = 0;
            try
            {
                var currentProcesses = System.Diagnostics.Process.GetProcessesByName(GetCurrentProcessName());

                if (!CollectionUtil.IsNullOrEmpty(currentProcesses))
                {
                    usageCount = currentProcesses.Length;
                }

            }
            catch (Exception) { }

            return usageCount;
        }

        /// <summary>
        /// Gets the name of the current process.
        /// </summary>
        private static string GetCurrentProcessName()
        {
            string procName = string.Empty;

            try
            {
                procName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            }
            catch (Exception) { }

            if (string.IsNullOrEmpty(procName))
            {
                try
                {
                    var assembly = System.Reflection.Assembly.GetEntryAssembly();
                    procName = assembly == null
                        ? System.AppDomain.CurrentDomain.FriendlyName
                        : assembly.GetName().Name;
                }
                catch (Exception) { }
            }

            if (string.IsNullOrEmpty(procName))
            {
                procName = "UNKNOWN";
            }

            return procName;
        }
        #endregion
    }
}
