using System;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Web.Hosting;
using System.Net;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Configuration.EnterpriseServices.Messages;
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Communications.Types
{
    /// <summary>
    /// Specifies the identity of a service
    /// </summary>
    [Serializable]
    [XmlTypeAttribute(Namespace = Namespaces.Communications.Types, TypeName = "ServiceIdentifier")]
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/jaltaRen.EnterpriseServices.Communications.Types")]
    public class ServiceIdentifier
    {
        /// <summary>
        /// ToString writes this prefix. ParseString drops everything up to the first colon in the
        /// first segment, so parsing does not check that the prefix matches.
        /// </summary>
        public const string c_PREFIX = "uuid:";
        /// <summary>
        /// Classification values set by the factory methods. IsUserService compares against the
        /// user value with case-sensitive equality.
        /// </summary>
        public const string c_USERCLASSIFICATION = "USER";
        public const string c_SYSTEMCLASSIFICATION = "SYSTEM";
        private string mClassification = string.Empty;
        private string mComputerName = string.Empty;
        private string mProcessName = string.Empty;
        private string mServiceName = string.Empty;
        /// <summary>
        /// Initializes a new instance of the ServiceIdentifier class
        /// </summary>
        public ServiceIdentifier()
        {
        }
        /// <summary>
        /// Initializes a service instance with a Uri
        /// </summary>
        /// <param name="serviceIdentifier">A Uri representation of the service identifier</param>
        public ServiceIdentifier(Uri serviceIdentifier)
        {
            // AbsoluteUri keeps characters percent-escaped, so the stored service name stays
            // escaped until ServiceName is read.
            ParseString(serviceIdentifier.AbsoluteUri);
        }
        /// <summary>
        /// Initializes a service instance with a string
        /// </summary>
        /// <param name="serviceIdentifier">A string representation of the service identifier</param>
        public ServiceIdentifier(string serviceIdentifier)
        {
            ParseString(serviceIdentifier);
        }
        /// <summary>
        /// Generates a service identifier for an instance of a service
        /// </summary>
        /// <param name="serviceName">The name of the service</param>
        public static ServiceIdentifier CreateUserServiceIdentifier(string serviceName) {
            // Passing false gives the USER classification.
            return CreateProcessServiceIdentifier(serviceName, false);
        }
        /// <summary>
        /// Generates a service identifier for a process
        /// </summary>
        /// <param name="serviceName">The name of the service</param>
        public static ServiceIdentifier CreateProcessServiceIdentifier(string serviceName) {
            // Passing true gives the SYSTEM classification.
            return CreateProcessServiceIdentifier(serviceName, true);
        }
        /// <summary>
        /// Gets or sets the Service Name
        /// </summary>
        [DataMember()]
        public string ServiceName
        {
            get
            {
                // The stored name may be percent-escaped, for example after parsing a Uri. Reading
                // unescapes it, so "my%20svc" reads back as "my svc".
                return Uri.UnescapeDataString(mServiceName);
            }
            set
            {
                mServiceName = value;
            }
        }
        /// <summary>
        /// Gets or sets the Classification
        /// </summary>
        [DataMember()]
        public string Classification
        {
            get
            {
                return mClassification;
            }
            set
            {
                mClassification = value;
            }
        }
        /// <summary>
        /// Gets or sets the process name
        /// </summary>
        [DataMember()]
        public string ProcessName
        {
            get
            {
                return mProcessName;
            }
            set
            {
                mProcessName = value;
            }
        }
        /// <summary>
        /// Gets or sets the computer name
        /// </summary>
        [DataMember()]
        public string ComputerName
        {
            get
            {
                return mComputerName;
            }
            set
            {
                mComputerName = value;
            }
        }
        /// <summary>
        /// Gets whether the service identifier represents a user service
        /// </summary>
        [XmlIgnore()]
        public bool IsUserService {
            get
            {
                return !string.IsNullOrEmpty(mClassification) && (mClassification == c_USERCLASSIFICATION);
            }
        }
        /// <summary>
        /// Gets whether the service identifier represents a service hosted by IIS
        /// </summary>
        [XmlIgnore()]
        public bool IsWebService {
            get
            {
                if ((ServiceName == null)) {
                    return false;
                }
                else {
                    // Case-insensitive substring test against the IIS worker process name.
                    return ServiceName.ToLower().Contains("w3wp");
                }
            }
        }
        [XmlIgnore()]
        public bool IsRemote
        {
            get
            {
                // Compares with the local computer name from settings, ignoring case and
                // surrounding spaces.
                return ComputerName.ToLower().Trim() != jaltaRen.BAL.Settings.Common.ComputerName.ToLower().Trim();
            }
        }
        /// <summary>
        /// Returns the service identifier as a System.Uri
        /// </summary>
        public Uri ToUri() {
            // Throws FormatException through ToString when any part is empty.
            return new Uri(ToString());
        }
        /// <summary>
        /// Returns a textual representation of the service identifer
        /// </summary>
        public override string ToString()
        {
            // All four parts are required. They are checked only here, when the text is built, and
            // never when a property is set.
            if (string.IsNullOrEmpty(mClassification))
                throw new FormatException("You must specify a classification");

            if (string.IsNullOrEmpty(mProcessName))
                throw new FormatException("You must specify a process name");

            if (string.IsNullOrEmpty(mServiceName))
                throw new FormatException("You must specify a service name");

            if (string.IsNullOrEmpty(mComputerName))
                throw new FormatException("You must specify a computer name");

            StringBuilder sb = new StringBuilder();
            sb.Append(c_PREFIX);
            sb.Append(mClassification);
            sb.Append("/");
            sb.Append(mComputerName);
            sb.Append("/");
            sb.Append(mProcessName);
            sb.Append("/");
            // A service name may itself contain "/". ParseString joins every segment after the
            // third back into the name. For example, "uuid:SYSTEM/HOST/proc/svc/Site/app" parses
            // to the service name "svc/Site/app".
            sb.Append(ServiceName);
            return sb.ToString();
        }
        /// <summary>
        /// Parses a string into a service identifer
        /// </summary>
        private void ParseString(string serviceIdentifier)
        {
            try
            {
                string[] parts = serviceIdentifier.Split(char.Parse("/"));
                // Input without any "/" leaves every field unchanged, so a new instance keeps
                // empty strings.
                if (parts.Length >= 2)
                {
                    int previousToDelimiterIndex = parts[0].IndexOf(":");
                    // The classification is the text after the first colon. When there is no
                    // colon, or it is the first character, the whole segment is used.
                    mClassification = previousToDelimiterIndex > 0 ? parts[0].Substring(previousToDelimiterIndex +1, parts[0].Length - (previousToDelimiterIndex +1)) : parts[0];
                    mComputerName = parts[1];
                    mProcessName = parts[2];
                    mServiceName = string.Join("/", parts.Skip(3));
                }
            }
            catch (Exception ex)
            {
                // Any parse failure is rethrown with the original exception as the inner
                // exception.
                throw new Exception("An error occured while parsing the service identifier. Please ensure the service identifier is well formed", ex);
            }
        }
        /// <summary>
        /// Creates a process service identifier
        /// </summary>
        private static ServiceIdentifier CreateProcessServiceIdentifier(string serviceName, bool isSystemProcess)
        {
            ServiceIdentifier si = new ServiceIdentifier();
            
            si.ComputerName = Dns.GetHostName();
            // When more than one process has this name, a new GUID is appended to tell instances
            // apart. The suffix differs on every call, so two identifiers made in one process do
            // not match.
            int _items = GetProcessInstanceCount();
            string procName = GetCurrentProcessName();
            si.ProcessName = procName;
            if (_items > 1)
                si.ProcessName = procName + "_" + Guid.NewGuid().ToString();

            string defaultName = serviceName;

            // Fallback order is the argument, then the ServiceName app setting, then the process
            // name.
            if (string.IsNullOrEmpty(defaultName))
            {
                if (System.Configuration.ConfigurationManager.AppSettings.HasKeys())
                {
                    defaultName = System.Configuration.ConfigurationManager.AppSettings.Get("ServiceName");
                }
                
                if (string.IsNullOrEmpty(defaultName))
                {
                    defaultName = GetCurrentProcessName();
                }
            }

            // Errors while reading hosting information are ignored, and the name stays as it was.
            // (In a method of its own: a runtime whose System.Web lacks ApplicationHost fails
            // when that method is compiled, which the catch then sees.)
            try
            {
                defaultName = AppendHostingName(defaultName);
            }
            catch (Exception)
            {
            }

            si.ServiceName = defaultName;
            si.Classification = isSystemProcess ? c_SYSTEMCLASSIFICATION : c_USERCLASSIFICATION;
            return si;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string AppendHostingName(string defaultName)
        {
            IApplicationHost ah = HostingEnvironment.ApplicationHost;
            if (ah != null) 
            {
                // Under ASP.NET hosting the site name and virtual path are appended, for
                // example "svc" becomes "svc/Default Web Site/app".
                defaultName = String.Format("{0}/{1}{2}", defaultName, ah.GetSiteName(), ah.GetVirtualPath());
            }
            return defaultName;
        }

        /// <summary>
        /// Returns 0 when the lookup fails or finds nothing. That is treated like a single
        /// instance, so no GUID suffix is added.
        /// </summary>
        private static int GetProcessInstanceCount()
        {
            int _items = 0;
            try
            {
                Process[] procs = Process.GetProcessesByName(GetCurrentProcessName());
                if (!CollectionUtil.IsNullOrEmpty(procs))
                {
                    _items = procs.Length;
                }
            }
            catch (Exception)
            {
            }
            return _items;
        }
        /// <summary>
        /// Never returns empty. It falls back to the entry assembly name, then the AppDomain
        /// friendly name, then "UNKNOWN".
        /// </summary>
        private static string GetCurrentProcessName()
        {
            string procName = string.Empty;
            try
            {
                procName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            }
            catch (Exception)
            {
            }

            if (string.IsNullOrEmpty(procName))
            {
                try
                {
                    Assembly asm = Assembly.GetEntryAssembly();
                    procName = (asm == null ? AppDomain.CurrentDomain.FriendlyName: asm.GetName().Name);
                }
                catch (Exception)
                {
                }
            }

            if (string.IsNullOrEmpty(procName))
            {
                procName = "UNKNOWN";
            }

            return procName;
        }
    }
}
