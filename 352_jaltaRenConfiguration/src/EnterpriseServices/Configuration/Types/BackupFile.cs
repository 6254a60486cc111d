/*
 * Serializable record of a backup file's name, directory, full path, size and timestamps. XmlType
 * puts it in the configuration types XML namespace under the name BackupFile.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.Types
{
    [Serializable]
    [XmlType(Namespace = "http://www.jaltaren.com/es/2005/07/configuration/types/", TypeName = "BackupFile")]
	public class BackupFile
	{
        /// <summary>
        /// This is a public upper-case extension constant for backup files, and the properties
        /// below store names exactly as they are given.
        /// </summary>
        public const string c_BACKUPFILEEXTENSION = ".XML";
		///<summary>
		/// Fields
		///</summary>
		private DateTime m_creationTime;
		private string	 m_directoryName;
		private string	 m_fullName;
		private DateTime m_lastWriteTime;
		/// <summary>
		/// Length is a long, so values beyond the int range fit.
		/// </summary>
		private long	 m_length;
		private string	 m_name;

		///<summary>
		/// Constructor
		///</summary>
		public BackupFile()
		{
		}

		///<summary>
		/// Properties
		///</summary>
		public DateTime	CreationTime
		{
			get {return m_creationTime;}
			set {m_creationTime = value;}
		}

		public string DirectoryName
		{
			get {return m_directoryName;}
			set {m_directoryName = value;}
		}

		public string FullName
		{
			get {return m_fullName;}
			set {m_fullName = value;}
		}

		public DateTime LastWriteTime
		{
			get {return m_lastWriteTime;}
			set {m_lastWriteTime = value;}
		}

		public long Length
		{
			get {return m_length;}
			set {m_length = value;}
		}

		public string Name
		{
			get {return m_name;}
			set {m_name = value;}
		}
	}
}
