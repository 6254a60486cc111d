using System;
using System.IO;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
	/// <summary>
	/// Runs a quick configuration: reads every forms file of a directory into one dsDevices,
	/// commits its devices to the database and links employees to them.
	/// </summary>
	public class QCManager
	{
		// the commit status a parsed row starts with; CDBCommit replaces only a status still at 0
		private const int C_I_NOT_COMMITTED = 0;

		private readonly string m_strConn;
		private readonly dsDevices m_dsData = new dsDevices();
		private GetLicenseInformationResponse m_licenseInfo;

		public QCManager(string strConn)
		{
			m_strConn = strConn;
			TelDirDeviceType = CFormReader.eDeviceType.Unknown;
			LookupCommitStatusRowAdd(C_I_NOT_COMMITTED);
		}

		/// <summary>The media server name that telephone directory rows get when there is one media server.</summary>
		public static string MeidaServerName { get; set; }

		/// <summary>The directory that holds the forms files.</summary>
		public string Directory { get; set; }

		public Guid FKMediaServer { get; set; }

		public int IsCosted { get; set; }

		/// <summary>The device type that telephone directory entries are created as.</summary>
		public CFormReader.eDeviceType TelDirDeviceType { get; set; }

		public dsDevices FormsData
		{
			get { return m_dsData; }
		}

		private void LookupCommitStatusRowAdd(int iStatus)
		{
			var row = m_dsData.LookupCommitStatus.NewLookupCommitStatusRow();
			row.Pkey = iStatus;
			m_dsData.LookupCommitStatus.AddLookupCommitStatusRow(row);
		}

		private GetLicenseInformationResponse LicenseInfo
		{
			get
			{
				if (m_licenseInfo == null)
				{
					m_licenseInfo = ServiceFactory.Management.CreateLicensingService().GetLicenseInformation(new GetLicenseInformationRequest { IncludeAllocationInformation = true });
				}
				return m_licenseInfo;
			}
		}

		/// <summary>Parses every file of <see cref="Directory"/> into <see cref="FormsData"/>.</summary>
		public void ProcessDirectory()
		{
			foreach (string strFile in System.IO.Directory.GetFiles(Directory, "*", SearchOption.AllDirectories))
			{
				new CFormReader(strFile, m_strConn, m_dsData).ProcessFile(FKMediaServer);
			}
		}

		/// <summary>Commits the parsed devices, groups before their members.</summary>
		public void CommitAllDevices()
		{
			var commit = new CDBCommit(m_dsData, FKMediaServer, IsCosted, LicenseInfo) { TelDirDeviceType = TelDirDeviceType };

			foreach (var eType in new[]
			{
				CFormReader.eDeviceType.TrunkGroup, CFormReader.eDeviceType.Trunk, CFormReader.eDeviceType.TrunkGroupMembers,
				CFormReader.eDeviceType.Extension, CFormReader.eDeviceType.Agent, CFormReader.eDeviceType.AgentGroup,
				CFormReader.eDeviceType.AgentGroupMembers, CFormReader.eDeviceType.Queue, CFormReader.eDeviceType.TelDir
			})
			{
				commit.CommitToDB(eType);
			}
		}

		/// <summary>Creates an employee for each committed device of the given type.</summary>
		public void CommitEmployeeRelations(CFormReader.eDeviceType eLinkToDevice)
		{
			new CDBCommitEmployee(m_strConn, m_dsData, LicenseInfo) { LinkToDevice = eLinkToDevice, IsRealTime = 1 }.Commit();
		}

		/// <summary>The parsed devices with the commit status of each.</summary>
		public System.Data.DataSet GetDeviceStatus()
		{
			return m_dsData;
		}
	}
}
