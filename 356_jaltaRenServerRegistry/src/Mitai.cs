/*
 * Holds settings for MiTaICollectors, with one collector subkey per media server. Both
 * constructors expose the same properties, and only the key they touch differs: the collectors key
 * itself, or one server's subkey. Integer values default to 0 and the IP defaults to an empty
 * string. None of these setters clamp their input.
 */
using System;

namespace jaltaRen.Server.Registry
{
	public class Mitai : MediaServerBase
	{

	#region "declarations"
		protected const string c_MITAI_SERVERS = "MiTaICollectors";
		protected const string c_NUMBER_OF_MEDIA_SERVERS = "NumberOfMediaServers";
		protected const string c_NODE_ID_KEY = "EnterpriseNodeID";
		protected const string c_LOGGING_LEVEL_KEY = "LoggingLevel";
		protected const string c_MEDIA_TYPE_ID = "MediaTypeID";
		protected const string c_SERVER_PORT = "ThisServerIPPORT";
		protected const string c_SERVER_IP = "ThisSeverIPADDRESS";
		/// <summary>
		/// Reuses the MediaServer_ prefix from MediaServerBase, so collector subkeys follow the
		/// same naming.
		/// </summary>
		protected const string c_SUBKEY_NAME_BASE = c_MEDIA_SERVER_KEY_BASE;
	#endregion
	

		public Mitai () :base (c_MITAI_SERVERS)
		{
		}

		/// <summary>
		/// Server ID 3 yields "MiTaICollectors\MediaServer_3". MediaServerBase then turns this into
		/// "MediaServers\MiTaICollectors\MediaServer_3".
		/// </summary>
		public Mitai (int iServerID) :base (c_MITAI_SERVERS + "\\" + c_SUBKEY_NAME_BASE + iServerID)
		{
		}

		public int NodeID
		{
			get
			{
				int i = 0;
				i = Convert.ToInt32(GetValue(c_NODE_ID_KEY , 0));
				return i;
			}
			set
			{
				SetValue(c_NODE_ID_KEY , value);
			}
		}
		public int LoggingLevel
		{
			get
			{
				int i = 0;
				i = Convert.ToInt32(GetValue(c_LOGGING_LEVEL_KEY , 0));
				return i;
			}
			set
			{
				SetValue(c_LOGGING_LEVEL_KEY , value);
			}
		}
		public int MediaServerPort
		{
			get
			{
				int i = 0;
				i = Convert.ToInt32(GetValue(c_SERVER_PORT , 0));
				return i;
			}
			set
			{
				SetValue(c_SERVER_PORT , value);
			}
		}
		public string MediaServerIP
		{
			get
			{
				return Convert.ToString(GetValue(c_SERVER_IP , ""));
			}
			set
			{
				SetValue(c_SERVER_IP , value);
			}
		}
		public int MediaTypeID
		{
			get
			{
				int i = 0;
				i = Convert.ToInt32(GetValue(c_MEDIA_TYPE_ID , 0));
				return i;
			}
			set
			{
				SetValue(c_MEDIA_TYPE_ID , value);
			}
		}
		public int NumberOfMediaServers
		{
			get
			{
				int i = 0;
				i = Convert.ToInt32(GetValue(c_NUMBER_OF_MEDIA_SERVERS , 0));
				
				return i;
			}
			set
			{
				SetValue(c_NUMBER_OF_MEDIA_SERVERS , value);
			}
		}

		public void DeleteMediaServerSubTree()
		{
			// All child key names are listed first and then deleted one by one by name. Only child
			// keys are named, so values on this key, such as NumberOfMediaServers, are never
			// passed to DeleteSubKey. On a key with no children the loop does nothing.
			string[] sSubKeys = GetSubKeyNames();
			string sSubKey = null;

			foreach (string tempLoopVar_sSubKey in sSubKeys)
			{
				sSubKey = tempLoopVar_sSubKey;
				DeleteSubKey(sSubKey);
			}
		}
	}
}
