/*
 * Serializable description of one installed application: ids, manifest location, process and
 * service names, a service indicator and a flag to skip an update. The manifest location lives in
 * one Uri field exposed two ways, so XML serialization goes through the string form.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.Installations
{
	[Serializable]
	public class Application 
	{
		string m_id;
		public string Id
		{ 
			get { return m_id; }
			set { m_id = value; }
		}

        Uri m_manifestUri;
        [XmlIgnore]
		public Uri ManifestUri
		{
			get { return m_manifestUri; }
			set { m_manifestUri = value; }
		}

        public string ManifestString
        {
            // Reading this before any manifest is set throws NullReferenceException. The setter
            // needs an absolute URI string, or new Uri throws UriFormatException.
            get { return m_manifestUri.AbsoluteUri; }
            set { m_manifestUri = new Uri(value); }
        }

		Guid m_initialManifestId;
        public Guid InitialManifestId
        {
            get { return m_initialManifestId; }
            set { m_initialManifestId = value; }
        }

		string m_name;
		public string Name
		{ 
			get { return m_name; }
			set { m_name = value; }
		}

		string m_processName;
		public string ProcessName
		{
			get { return m_processName; }
			set { m_processName = value; }
		}

		string m_serviceName;
        public string ServiceName
        {
            get { return m_serviceName; }
            set { m_serviceName = value; }
        }

		int m_isService;
        public int IsService
        {
            get { return m_isService; }
            set { m_isService = value; }
        }

        bool mDontApplyThisUpdate = false;
        public bool DontApplyThisUpdate
        {
            get { return mDontApplyThisUpdate; }
            set { mDontApplyThisUpdate = value; }
        }
	}
}
