using System;
using System.Data;
using System.Data.SqlClient;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
	public class CDBCommitEmployee
	{
		const string	C_STR_INSERT_EMPLOYEE		= "proc_QuickConfig_InsertEmployee";
		const string	C_STR_RETURN_VALUE			= "RETURN_VALUE";
		const string	C_STR_INSERT_EMPLOYEE_TO_AGENT		= "proc_QuickConfig_AddAgentToEmployee";
		const string	C_STR_INSERT_EMPLOYEE_TO_EXTN		= "proc_AddExtensionToEmployee";
		const int		C_I_IS_REALTIME				= 1;
		dsDevices		m_dsData;
		CFormReader.eDeviceType		m_eLinkToDevice		= CFormReader.eDeviceType.Unknown;
		CCommitErrorCollection		m_colErrors;
		string			m_strConn			= String.Empty;
		int					m_IsRealTime;
		jaltaRen.Configuration.EnterpriseServices.Management.Messages.GetLicenseInformationResponse m_getLicInfoResponse;

		public CDBCommitEmployee(string strConn, dsDevices dsData, jaltaRen.Configuration.EnterpriseServices.Management.Messages.GetLicenseInformationResponse getLicInfoResponse)
		{
			m_strConn			= strConn;
			m_eLinkToDevice		= CFormReader.eDeviceType.Unknown;
			m_dsData			= dsData;
			m_colErrors			= new CCommitErrorCollection();
			m_getLicInfoResponse= getLicInfoResponse;
		}

		private void LogMsg(eMsgType eType, string strWho, string strMsg)
		{
			#if TRACE
				System.Diagnostics.Trace.WriteLine(String.Format("{0} {1}: {2}: {3}", DateTime.Now.ToString("hh:mm:ss"), eType.ToString(), strWho, strMsg));
			#endif
		}

		public int IsRealTime
		{
			set
			{
				this.m_IsRealTime = value;
			}
		}

		public bool HasErrors
		{
			get
			{
				return m_colErrors.Count > 0;
			}
		}

		public CFormReader.eDeviceType LinkToDevice
		{
			get
			{
				return m_eLinkToDevice;
			}
			set
			{
				m_eLinkToDevice = value;
			}
		}

		public CCommitErrorCollection Errors
		{
			get
			{
				return m_colErrors;
			}
		}

		public void Commit()
		{
			if (m_eLinkToDevice == CFormReader.eDeviceType.Unknown)
			{
				throw new ApplicationException(String.Format("Invalid Parameter.  The specified device type {0} is not valid for the implied operation.", m_eLinkToDevice.ToString()));
			}
			SqlCommand	cmdInsert = new SqlCommand();
			cmdInsert.CommandType = CommandType.StoredProcedure;
			cmdInsert.Connection = new SqlConnection(m_strConn);
			cmdInsert.CommandText = C_STR_INSERT_EMPLOYEE;
			cmdInsert.Connection.Open();

			try
			{
			foreach (DataRow drDevice in m_dsData.Tables[m_eLinkToDevice.ToString()].Rows)
			{
				string	strFirst	= String.Empty;
				string	strLast		= String.Empty;
				Guid	pkeyEmployee= Guid.NewGuid();

				GetName(m_eLinkToDevice, drDevice, ref strFirst, ref strLast);
				if (!this.m_getLicInfoResponse.License.IsLicensedForVoice)
				{
					this.m_IsRealTime = 0;
				}
				try
				{
					cmdInsert.Parameters.Add("@FirstName", SqlDbType.VarChar, 50,"FirstName").Value = strFirst;
					cmdInsert.Parameters.Add("@LastName", SqlDbType.VarChar, 50,"LastName").Value = strLast;
					cmdInsert.Parameters.Add("@DevicePkey", SqlDbType.VarChar, 50,"DevicePkey").Value = drDevice["Pkey"].ToString();
					cmdInsert.Parameters.Add("@Table", SqlDbType.VarChar, 50,"Table").Value = m_eLinkToDevice.ToString();
					cmdInsert.Parameters.Add("@IsRT", SqlDbType.Int, 4,"IsRT").Value = m_IsRealTime;
					cmdInsert.Parameters.Add("@Pkey", SqlDbType.UniqueIdentifier, 16,"Pkey").Value = pkeyEmployee;
					cmdInsert.Parameters.Add(C_STR_RETURN_VALUE, SqlDbType.Int).Direction = ParameterDirection.ReturnValue;
					cmdInsert.Parameters["@Pkey"].Direction = ParameterDirection.InputOutput;

					cmdInsert.ExecuteScalar();

					LogMsg(eMsgType.INFORMATION, String.Format("{0}.Commit", ToString()), String.Format("Processed employee for {0} {1} ", m_eLinkToDevice.ToString(), drDevice["Dialable"]));

					AddAsMember(drDevice["Pkey"].ToString(), pkeyEmployee.ToString());
				}
				catch (Exception ex)
				{
					LogMsg(eMsgType.EXCEPTION, String.Format("{0}.Commit", ToString()), String.Format("An error occurred adding {0} to the database: {1}", m_eLinkToDevice.ToString(), ex.Message));
					LogDBError(drDevice, ex);
				}
				finally
				{
					cmdInsert.Parameters.Clear();
				}
			}
			}
			finally
			{
				cmdInsert.Connection.Close();
			}
		}

		private void LogDBError(DataRow dr, Exception ex)
		{
			if (dr == null)
			{
				return;
			}
			CFormReader.eDeviceType	eType		= (CFormReader.eDeviceType)dr["FKDeviceType"];
			CCommitError			ceError;
			string					strReporting= String.Empty;
			
			if (dr.Table.Columns.IndexOf("Reporting") < 0)
			{
				strReporting = dr["Dialable"].ToString();
			}
			else
			{
				strReporting = dr["Reporting"].ToString();
			}
			ceError = new CCommitError(eType, dr["Dialable"].ToString(), strReporting, ex.Message);

			m_colErrors.Add(ceError);
		}


		private void AddAsMember(string strPkey, string strEmployee)
		{
			SqlCommand	cmdInsert = new SqlCommand();
			cmdInsert.Connection = new SqlConnection(m_strConn);
			cmdInsert.CommandType = CommandType.StoredProcedure;
			cmdInsert.Connection.Open();

			try
			{
				if ((m_eLinkToDevice == CFormReader.eDeviceType.Extension)
					|| (m_eLinkToDevice == CFormReader.eDeviceType.ExtensionMultilineSet)
					|| (m_eLinkToDevice == CFormReader.eDeviceType.ExtensionStationService))
				{
					cmdInsert.CommandText = C_STR_INSERT_EMPLOYEE_TO_EXTN;
					cmdInsert.Parameters.Add("@FKEmployee", SqlDbType.UniqueIdentifier, 16,"FKEmployee").Value	= new Guid(strEmployee);
					cmdInsert.Parameters.Add("@FKExtension", SqlDbType.UniqueIdentifier, 16,"FKExtension").Value	= new Guid(strPkey);
				}
				else if (m_eLinkToDevice == CFormReader.eDeviceType.Agent)
				{
					cmdInsert.CommandText = C_STR_INSERT_EMPLOYEE_TO_AGENT;
					cmdInsert.Parameters.Add("@FKAgent", SqlDbType.UniqueIdentifier, 16,"FKAgent").Value = new Guid(strPkey);
					cmdInsert.Parameters.Add("@FKEmployee", SqlDbType.UniqueIdentifier, 16,"FKEmployee").Value = new Guid(strEmployee);
				}
				cmdInsert.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				LogMsg(eMsgType.EXCEPTION, String.Format("{0}.AddAsMember", ToString()), String.Format("An error occurred adding {0} members to the database: {1}", m_eLinkToDevice.ToString(), ex.Message));
				throw;
			}
			finally
			{
				cmdInsert.Connection.Close();
			}
		}

		void GetName(CFormReader.eDeviceType eType, DataRow dr, ref string strFirst, ref string strLast)
		{
			switch (eType)
			{
				case CFormReader.eDeviceType.Extension:
				case CFormReader.eDeviceType.ExtensionMultilineSet:
				case CFormReader.eDeviceType.ExtensionStationService:
					dsDevices.ExtensionRow	er;
					er		 = (dsDevices.ExtensionRow) dr;
					
					strFirst = String.Format("Extn {0}", er.Dialable);
					strLast  = String.Format("Extn {0}", er.Dialable);
					break;
				case CFormReader.eDeviceType.Agent:
					dsDevices.AgentRow	ar;
					ar = (dsDevices.AgentRow) dr;
					if (ar.FirstName.Length > 0)
					{
						strFirst = ar.FirstName;
					}
					else
					{
						strFirst	= String.Format("Agent {0}", ar.Dialable);
					}
					
					if (ar.LastName.Length > 0)
					{
						strLast = ar.LastName;
					}
					else
					{
						strLast	= String.Format("Agent {0}", ar.Dialable);
					}
					break;
			}
		}
		enum eMsgType
		{
			EXCEPTION,
			ERROR,
			WARNING,
			INFORMATION,
		}
	}
}
