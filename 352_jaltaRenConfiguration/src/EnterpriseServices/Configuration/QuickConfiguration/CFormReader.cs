using System;
using System.Text.RegularExpressions;
using System.IO;
using System.Collections.Specialized;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
	public class CFormReader
	{
		public enum eDeviceType
		{
			Unknown					= -1,
			Agent					= 2,
			AgentGroup				= 3,
			Extension				= 9,
			Queue					= 11,
			Trunk					= 14,
			TrunkGroup				= 15,
			ExtensionStationService	= 90,
			ExtensionMultilineSet	= 91,
			TrunkGroupMembers		= 92,
			AgentGroupMembers		= 93,
			TelDir					= 94,
			TDEdit					= 95,
			OpsManTelDir			= 96,
			SX200Extensions			= 97,
			SX200TrunkGroups		= 98,
		}
	
		string					m_strFile			= string.Empty;
		string					m_strConn			= string.Empty;
		System.IO.StreamReader	m_srFormsFile		= null;
		dsDevices				m_dsData			= null;

		const string	C_STR_GET_DEVICE_TYPES = "select Pkey, Name from tblLookup_DeviceType where pkey in (2, 3, 9,11,14,15)";

		public const string	AGENT_GROUP_TITLE				= @"^\|{1} +(AGENT GROUP ASSIGNMENT) +";
		public const string	PATH_FORM_TITLE					= @"^\|{1} +(PATH ASSIGNMENT) +";
		public const string	EXTN_MLS_FORM_TITLE				= @"^\|{1} +(MULTILINE SET ASSIGNMENT) +";
		public const string	EXTN_SS_FORM_TITLE				= @"^\|{1} +(STATION SERVICE ASSIGNMENT) +";
		public const string	TRUNK_GROUP_FORM_TITLE			= @"^\|{1} +(TRUNK GROUP ASSIGNMENT) +";
		public const string TRUNK_FORM_TITLE				= @"^\|{1} +(TRUNK ASSIGNMENT) +";
		public const string TEL_DIR_FORM_TITLE				= @"^\|{1} +(TELEPHONE DIRECTORY) +";
		public const string	INSTANCE_COMPLETED				= @"(INSTANCE COMPLETE)+";
		public const string	REQUEST_COMPLETED				= @"^.*(?:REQUEST COMPLETED)";
		public const string SX200_SLASH_F					= "\\f";
		
		public const string	AGENT_GROUP_NUMBER_EXPRESSION		= @"^\|{1} *(?:Group ID Number) +:{1} +([\d*#]+) +(?:Group Name) *:{1}([^\|]+)\|*";
		const int		AGENT_GROUP_NUMBER_EXPRESSION_MATCHES	= 2;

		public const string	AGENT_GROUP_REPORTING_EXPRESSION	= @"^\|{1} *(?:Group Reporting Number) *:{1} *([\d*#]+).+";
		const int		AGENT_GROUP_REPORTING_EXPRESSION_MATCHES= 1;

		public const string	AGENT_GROUP_MEMBER_EXPRESSION		= @"^\|{1} +\d+ +\|{1} +([\d*#]+) +\|{1}[\|.\d\s]*([^\|]*)\|*";

		public const string	PATH_NUMBER_EXPRESSION				= @"\|{1} *(?:Path Directory Number) +:{1} +([\d*#]+) +(?:Path Name) *:{1}([^\f\n\r\t\v\|]+)";
		public const string	PATH_REPORTING_EXPRESSION			= @"\|{1} *(?:Path Reporting Number) *:{1} *([\d*#]+)([^\f\n\r\t\v\|]+)";
		public const string	PATH_AGENT_GROUP1_EXPRESSION		= @"\|{1} *(?:Primary Agent Group ID) *[^\|]+\|{1} *([\d*#]+)([^\f\n\r\t\v\|]+)";
		public const string	PATH_AGENT_GROUP2_EXPRESSION		= @"\|{1} *(?:Overflow 1 Agent Group ID) *[^\|]+\|{1}([^\f\n\r\t\v\|]+)";
		public const string	PATH_AGENT_GROUP3_EXPRESSION		= @"\|{1} *(?:Overflow 2 Agent Group ID) *[^\|]+\|{1}([^\f\n\r\t\v\|]+)";
		public const string	PATH_AGENT_GROUP4_EXPRESSION		= @"\|{1} *(?:Overflow 3 Agent Group ID) *[^\|]+\|{1}([^\f\n\r\t\v\|]+)";
		
		public const string	TRUNK_GROUP_NUMBER_EXPRESSION		= @"^\|{1} *(?:Trunk Group Number):{1} *([\d]+)+ +(?:Comments):{1} +(.+)\|{1}";
		public const string	TRUNK_GROUP_MEMBER_EXPRESSION		= @"^\|{1}.+\|{1} *(\d+) *\|{1}";

		public const string TRUNK_NUMBER_EXPRESSION				= @"^\|{1} *\d+ *\|{1} +\d+ *\|{1} +\d+ *\|{1} +\d+ *\|{1} *([^\|]+) *\|{1}([^\|]+).*\|*";

		public const string CONTINUED_ON_NEXT_PAGE				= @"\d{4}-\w+-\d{2}\s+\d+:\d+:\d+\s+\w+\s+\w+\s+\w+\s+\bCONTINUED\b";

		public const string	EXTENSION_MLS_EXPRESSION			= @"^\|{1} +\d+ *\|{1} +\d+ *\|{1} +\d+ *\|{1} +\d+ *\|{1} *([^\|]+) +\|{1}([^\|]+)(.*)\|*";
		public const string	EXTENSION_SS_EXPRESSION				= @"^\|{1} +([\d*#]+) *\|{1}.+\|";

		public const string TEL_DIR_EXPRESSION					= @"^\|{1}([^\|]+)\|{1}(.{1})\|{1}([\d*#]+) *\|{1}[^\|]{1}\|{1}[0-9a-zA-Z]* *\|{1}[^\|]*\|{1}([^\|]+)\|{1}"; 

		public const string TD_EDIT_EXPRESSION					= @"^ *(TD_EDIT) *";

		public const string SX200_EXTN_HEADER					= @"(DESKTOP DEVICES)+";
		public const string	SX200_EXTN_WITHOUT_LOCATION			= @"^(?:[\d]+/{1}[\d]+/{1}[\d]+) +(?:[\d]+) +([\d*#]+) +(?:[\d+]) +(?:[\d]+) +(?:[\da-zA-Z]+) +(?:[\d ]+) +(.+)";
		
		public const string SX200_TRUNKGROUP_HEADER				= @"(TRUNK GROUP)+";
		public const string	SX200_TRUNKGROUP_PROPERTIES			= @"^ *\[{1}(?:.+):{1}(.+)-{1}(.+)\]{1} +\[{1}(?:.*)\[{1}(?:.+)";
		public const string	SX200_TRUNKGROUP_MEMBERS			= @"^ *([\d*#]+).+";

		public CFormReader(string strFile)
		{
			m_strFile			= strFile;
			m_strConn			= String.Empty;
			m_srFormsFile		= null;
			m_dsData			= null;
		}

		public CFormReader(string strFile, string strConn, dsDevices dsData)
		{
			if (strFile.Length <= 0)
			{
				throw new ApplicationException(String.Format("CFormReader::CFormReader(string strFile) FAILS: the file name is empty"));
			}

			m_dsData	= dsData;
			m_strFile	= strFile;
			m_strConn	= strConn;
		}

		private void LogMsg(eMsgType eType, string strWho, string strMsg)
		{
			#if TRACE
				System.Diagnostics.Trace.WriteLine(String.Format("{0} {1}: {2}: {3}", DateTime.Now.ToString("hh:mm:ss"), eType.ToString(), strWho, strMsg));
			#endif
		}

		private bool OpenFile()
		{
			bool bResult;
			
			try
			{
				m_srFormsFile	= new StreamReader(m_strFile, false);
				bResult			= true;
				LogMsg(eMsgType.INFORMATION, String.Format("{0}.OpenFile", ToString()), String.Format("The file {0} has been opened for reading.", m_strFile));
			}
			catch(Exception ex)
			{
				LogMsg(eMsgType.EXCEPTION, String.Format("{0}.OpenFile", ToString()), String.Format("Can't open file {0} REASON: {1}", m_strFile, ex.Message));
				throw ex;
			}
			return bResult;
		}

		private bool CloseFile()
		{
			bool bResult;
			
			try
			{
				if (m_srFormsFile != null)
				{
					m_srFormsFile.Close();
					m_srFormsFile.Dispose();
				}
				bResult = true;
				LogMsg(eMsgType.INFORMATION, String.Format("{0}.CloseFile", ToString()), String.Format("The file {0} has been closed.", m_strFile));
			}
			catch(Exception ex)
			{
				LogMsg(eMsgType.EXCEPTION, String.Format("{0}.CloseFile", ToString()), String.Format("Can't close output file {0} REASON: {1}", m_strFile, ex.Message));
				throw ex;
			}
			return bResult;
		}

		void ReadOpsManForm()
		{
			StringCollection	scForm	= new StringCollection();
			
			scForm.Add(m_strFile);
			dsDevices dsData = new dsDevices();
			dsData = new CExportedOpsManTelDir(m_dsData).ParseForm(scForm);
			
			if (dsData != null)
			{
				m_dsData.Merge(dsData);
			}
		}

		private StringCollection GetFormData(eDeviceType eType)
		{
			StringCollection scResult = new StringCollection();
			
			string strLine = m_srFormsFile.ReadLine();
			while (strLine != null)
			{
				if (Regex.IsMatch(strLine, INSTANCE_COMPLETED) || 
					Regex.IsMatch(strLine, REQUEST_COMPLETED) ||
					Regex.IsMatch(strLine, SX200_SLASH_F))
				{
					strLine	= null;
				}
				else
				{
					scResult.Add(strLine);
					strLine = m_srFormsFile.ReadLine();
				}
			}
			return scResult;
		}

		private dsDevices ParseForm(eDeviceType eType, StringCollection scForm, Guid iFKMediaServer)
		{
			LogMsg(eMsgType.INFORMATION, String.Format("{0}.ParseForm", ToString()), string.Format("Parsing {0} form.", eType.ToString()));
			BaseElderixForm bmf = null;
			switch (eType)
			{
				case eDeviceType.AgentGroup:
					bmf = new CAgentGroupElderixForm(m_dsData, iFKMediaServer);
					break;
				case eDeviceType.Queue:
					bmf = new CQueueElderixForm(m_dsData, iFKMediaServer);
					break;
				case eDeviceType.Trunk:
					bmf = new CTrunkElderixForm(m_dsData, iFKMediaServer);
					break;
				case eDeviceType.TrunkGroup:
					bmf = new CTrunkGroupElderixForm(m_dsData, iFKMediaServer);
					break;
				case eDeviceType.ExtensionStationService:
				case eDeviceType.ExtensionMultilineSet:
					bmf = new CExtensionElderixForm(eType, m_dsData, iFKMediaServer);
					break;
				case eDeviceType.TelDir:
					bmf = new CTelDirElderixForm(m_dsData, iFKMediaServer);
					break;
				case eDeviceType.TDEdit:
					bmf = new CTelDirOpsManForm(m_dsData, iFKMediaServer);
					break;
				case eDeviceType.SX200Extensions:
					bmf = new CSX200Extension(m_dsData, iFKMediaServer);
					break;
				case eDeviceType.SX200TrunkGroups:
					bmf = new CSX200TrunkGroup(m_dsData, iFKMediaServer);
					break;
				default:
					LogMsg(eMsgType.WARNING, String.Format("{0}.ParseForm", ToString()), eType.ToString());
					return null;
			}
			return bmf.ParseForm(scForm);
		}

		private eDeviceType GetFormType(string strLine)
		{
			if (Regex.IsMatch(strLine, AGENT_GROUP_TITLE))
			{
				return eDeviceType.AgentGroup;
			}
			if (Regex.IsMatch(strLine, PATH_FORM_TITLE))
			{
				return eDeviceType.Queue;
			}
			if (Regex.IsMatch(strLine, EXTN_MLS_FORM_TITLE))
			{
				return eDeviceType.ExtensionMultilineSet;
			}
			if (Regex.IsMatch(strLine, EXTN_SS_FORM_TITLE))
			{
				return eDeviceType.ExtensionStationService;
			}
			if (Regex.IsMatch(strLine, TRUNK_GROUP_FORM_TITLE))
			{
				return eDeviceType.TrunkGroup;
			}
			if (Regex.IsMatch(strLine, TRUNK_FORM_TITLE))
			{
				return eDeviceType.Trunk;
			}
			if (Regex.IsMatch(strLine, TEL_DIR_FORM_TITLE))
			{
				return eDeviceType.TelDir;
			}
			if (Regex.IsMatch(strLine, TD_EDIT_EXPRESSION))
			{
				return eDeviceType.TDEdit;
			}
			if (Regex.IsMatch(strLine, SX200_EXTN_HEADER))
			{
				return eDeviceType.SX200Extensions;
			}
			if (Regex.IsMatch(strLine, SX200_TRUNKGROUP_HEADER))
			{
				return eDeviceType.SX200TrunkGroups;
			}
			return eDeviceType.Unknown;
		}

		bool CouldBeOpsMan()
		{
			string	strLine		= null;
			bool	bComplete	= false;
			bool	bResult		= true;
			char	chTab		= '\t';

			if (!OpenFile())
			{
				return false;
			}

			do
			{
				if (m_srFormsFile.EndOfStream)
				{
					bComplete = true;
				}
				strLine = m_srFormsFile.ReadLine();
				if ((strLine != null) && (strLine.Length > 0))
				{
					if (strLine.Split(chTab).Length > 3)
					{
						bComplete	= true;
						bResult		= true;
					}
					else
					{
						bComplete	= true;
						bResult		= false;
					}
				}
			} while (!bComplete);

			CloseFile();

			return bResult;
		}
			
		public dsDevices ProcessFile(Guid iFKMediaServer)
		{
			if (!OpenFile())
			{
				return null;
			}

			bool		bIsOpsMan		= true;
			eDeviceType eThisFormType	= eDeviceType.Unknown;

			try
			{
			while ((eThisFormType = FindAForm()) != eDeviceType.Unknown)
			{
				bIsOpsMan = false;
				dsDevices dsData = ParseForm(eThisFormType, GetFormData(eThisFormType), iFKMediaServer);
				
				if (dsData != null)
				{
					m_dsData.Merge(dsData);
				}
			}
			}
			finally
			{
				CloseFile();
			}

			if (bIsOpsMan)
			{
				if (CouldBeOpsMan())
				{
					eThisFormType = eDeviceType.OpsManTelDir;
					ReadOpsManForm();
				}
			}
			return m_dsData;
		}

		public eDeviceType FindAForm()
		{
			string		strLine;
			eDeviceType	eDT			= eDeviceType.Unknown;
			
			while ((strLine = m_srFormsFile.ReadLine()) != null)
			{
				eDT = GetFormType(strLine);
				if (eDeviceType.Unknown != eDT)
				{
					return eDT;
				}
			}
			return eDT;
		}

		public CFormStats PreprocessFile()
		{
			if (!OpenFile())
			{
				return null;
			}
			
			bool			bIsOpsMan					= true;
			eDeviceType		eThisFormType				= FindAForm();
			CFormStats		formStats					= new CFormStats();

			while (eThisFormType != eDeviceType.Unknown)
			{
				bIsOpsMan		= false;
				formStats.HasForm(eThisFormType);
				eThisFormType	= FindAForm();
			}
			
			CloseFile();
			
			if (bIsOpsMan)
			{
				if (!CouldBeOpsMan())
				{
					formStats.AddUnknownFormFile(m_strFile);
				}
				else
				{
					formStats.HasForm(eDeviceType.OpsManTelDir);
				}
			}
			return formStats;
		}

		enum eMsgType
		{
			EXCEPTION,
			ERROR,
			WARNING,
			INFORMATION,
			DEBUG,
		}
	}
}
