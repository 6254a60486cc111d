/*
 * Holds one application entry as plain get/set properties, each backed by a private field with no
 * checks. The service fills these by deserializing manifest XML into Applications and takes the
 * text after the last '/' in ManifestString as the manifest file name.
 */
namespace WCFStreamingCommon
{
	using System;

	// ReSharper disable once InconsistentNaming
	[Serializable]
	public class Application
	{
		#region Fields

		private string m_id;
		private string m_manifestString;
		private Guid m_initialManifestId;
		private string m_name;
		private string m_processName;
		private string m_serviceName;
		private int m_isService;

		#endregion

		#region Properties

		/// <summary>
		/// Must be text that Guid.Parse accepts, because the service parses the Id of every entry
		/// it scans and throws on a bad one.
		/// </summary>
		public string Id
		{
			get
			{
				return this.m_id;
			}
			set
			{
				this.m_id = value;
			}
		}

		public string ManifestString
		{
			get
			{
				return this.m_manifestString;
			}
			set
			{
				this.m_manifestString = value;
			}
		}

		public Guid InitialManifestId
		{
			get
			{
				return this.m_initialManifestId;
			}
			set
			{
				this.m_initialManifestId = value;
			}
		}

		public string Name
		{
			get
			{
				return this.m_name;
			}
			set
			{
				this.m_name = value;
			}
		}

		public string ProcessName
		{
			get
			{
				return this.m_processName;
			}
			set
			{
				this.m_processName = value;
			}
		}

		public string ServiceName
		{
			get
			{
				return this.m_serviceName;
			}
			set
			{
				this.m_serviceName = value;
			}
		}

		public int IsService
		{
			get
			{
				return this.m_isService;
			}
			set
			{
				this.m_isService = value;
			}
		}

		#endregion
	}
}
