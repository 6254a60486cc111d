/*
 * Reads a text printout of switch configuration forms and either turns it into a dsDevices dataset
 * or only counts its forms. The file is opened into one shared StreamReader. FindAForm reads lines
 * until one matches a form title, GetFormData collects the lines that follow up to a terminator,
 * and ParseForm hands them to a parser class for that type; each result is merged into m_dsData.
 * When no title is found anywhere, CouldBeOpsMan reopens the file and checks its first nonempty
 * line for tab-separated fields, and ReadOpsManForm passes the file name to a separate parser.
 * PreprocessFile runs the same scan but only tallies form types into a CFormStats, and the +
 * operator adds these tallies together.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Collections.Specialized;

namespace jaltaRen.EnterpriseServices.Configuration.QuickConfiguration
{
	public class CFormReader
	{
		#region local constants

		//  The form text strings
		public const string AGENT_GROUP_TITLE = @"^\|{1} +(AGENT GROUP ASSIGNMENT) +";
		/// <summary>
		/// Title expressions need a single '|' at the start of the line, then spaces, then the
		/// exact title words; GetFormType tests them in a fixed order.
		/// </summary>
		public const string PATH_FORM_TITLE = @"^\|{1} +(PATH ASSIGNMENT) +";
		public const string EXTN_MLS_FORM_TITLE = @"^\|{1} +(MULTILINE SET ASSIGNMENT) +";
		public const string EXTN_SS_FORM_TITLE = @"^\|{1} +(STATION SERVICE ASSIGNMENT) +";
		public const string TRUNK_GROUP_FORM_TITLE = @"^\|{1} +(TRUNK GROUP ASSIGNMENT) +";
		public const string TRUNK_FORM_TITLE = @"^\|{1} +(TRUNK ASSIGNMENT) +";
		public const string TEL_DIR_FORM_TITLE = @"^\|{1} +(TELEPHONE DIRECTORY) +";
		/// <summary>
		/// This and REQUEST_COMPLETED end a form's body in GetFormData.
		/// </summary>
		public const string INSTANCE_COMPLETED = @"(INSTANCE COMPLETE)+";
		public const string REQUEST_COMPLETED = @"^.*(?:REQUEST COMPLETED)";
		/// <summary>
		/// Matches a form feed character, which GetFormData also treats as the end of a form.
		/// </summary>
		public const string SX200_SLASH_F = @"\f";
        /// <summary>
        /// Keys 2, 3, 9, 11, 14 and 15 are the eDeviceType values Agent, AgentGroup, Extension,
        /// Queue, Trunk and TrunkGroup.
        /// </summary>
        private const string C_STR_GET_DEVICE_TYPES = "select Pkey, Name from tblLookup_DeviceType where pkey in (2, 3, 9,11,14,15)";

		//	The regular expressions we need to capture the media server data

		public const string AGENT_GROUP_NUMBER_EXPRESSION = @"^\|{1} *(?:Group ID Number) +:{1} +([\d*#]+) +(?:Group Name) *:{1}([^\|]+)\|*";
		private const int AGENT_GROUP_NUMBER_EXPRESSION_MATCHES = 2;
		/// <summary>
		/// For the agent group number expression above, capture 1 is the group id and capture 2 the
		/// name up to the next '|'. Here capture 1 is the reporting number.
		/// </summary>
		public const string AGENT_GROUP_REPORTING_EXPRESSION = @"^\|{1} *(?:Group Reporting Number) *:{1} *([\d*#]+).+";
		private const int AGENT_GROUP_REPORTING_EXPRESSION_MATCHES = 1;
		public const string AGENT_GROUP_MEMBER_EXPRESSION = @"^\|{1} +\d+ +\|{1} +([\d*#]+) +\|{1}[\|.\d\s]*([^\|]*)\|*";
		/// <summary>
		/// Used by the queue form: capture 1 is the directory number made of digits, '*' or '#',
		/// and capture 2 is the name up to the next '|' or control character.
		/// </summary>
		public const string PATH_NUMBER_EXPRESSION = @"\|{1} *(?:Path Directory Number) +:{1} +([\d*#]+) +(?:Path Name) *:{1}([^\f\n\r\t\v\|]+)";
		public const string PATH_REPORTING_EXPRESSION = @"\|{1} *(?:Path Reporting Number) *:{1} *([\d*#]+)([^\f\n\r\t\v\|]+)";
		/// <summary>
		/// Only the primary group expression needs a digit capture. The overflow expressions take
		/// any text before the next '|', so a cell of spaces still matches and is filtered later by
		/// its trimmed length.
		/// </summary>
		public const string PATH_AGENT_GROUP1_EXPRESSION = @"\|{1} *(?:Primary Agent Group ID) *[^\|]+\|{1} *([\d*#]+)([^\f\n\r\t\v\|]+)";
		public const string PATH_AGENT_GROUP2_EXPRESSION = @"\|{1} *(?:Overflow 1 Agent Group ID) *[^\|]+\|{1}([^\f\n\r\t\v\|]+)";
		public const string PATH_AGENT_GROUP3_EXPRESSION = @"\|{1} *(?:Overflow 2 Agent Group ID) *[^\|]+\|{1}([^\f\n\r\t\v\|]+)";
		public const string PATH_AGENT_GROUP4_EXPRESSION = @"\|{1} *(?:Overflow 3 Agent Group ID) *[^\|]+\|{1}([^\f\n\r\t\v\|]+)";
		/// <summary>
		/// Capture 1 is the trunk group number and capture 2 the comment text up to a closing '|'.
		/// </summary>
		public const string TRUNK_GROUP_NUMBER_EXPRESSION = @"^\|{1} *(?:Trunk Group Number):{1} *([\d]+)+ +(?:Comments):{1} +(.+)\|{1}";
		public const string TRUNK_GROUP_MEMBER_EXPRESSION = @"^\|{1}.+\|{1} *(\d+) *\|{1}";
		public const string TRUNK_NUMBER_EXPRESSION = @"^\|{1} *\d+ *\|{1} +\d+ *\|{1} +\d+ *\|{1} +\d+ *\|{1} *([^\|]+) *\|{1}([^\|]+).*\|*";
		/// <summary>
		/// Matches a page stamp: a four-digit number, a word, two digits, a time, three words, then
		/// the word CONTINUED.
		/// </summary>
		public const string CONTINUED_ON_NEXT_PAGE = @"\d{4}-\w+-\d{2}\s+\d+:\d+:\d+\s+\w+\s+\w+\s+\w+\s+\bCONTINUED\b";
		public const string EXTENSION_MLS_EXPRESSION = @"^\|{1} +\d+ *\|{1} +\d+ *\|{1} +\d+ *\|{1} +\d+ *\|{1} *([^\|]+) +\|{1}([^\|]+)(.*)\|*";
		public const string EXTENSION_SS_EXPRESSION = @"^\|{1} +([\d*#]+) *\|{1}.+\|";
		public const string TEL_DIR_EXPRESSION = @"^\|{1}([^\|]+)\|{1}(.{1})\|{1}([\d*#]+) *\|{1}[^\|]{1}\|{1}[0-9a-zA-Z]* *\|{1}[^\|]*\|{1}([^\|]+)\|{1}";
		public const string TD_EDIT_EXPRESSION = @"^ *(TD_EDIT) *";
        //Expressions that will match a header for an SX200
        #region SX200 expressions
        public const string SX200_EXTN_HEADER = @"(DESKTOP DEVICES)+";
        /// <summary>
        /// SX200 lines are separated by spaces, not pipes; capture 1 is the extension number and
        /// capture 2 the rest of the line.
        /// </summary>
        public const string SX200_EXTN_WITHOUT_LOCATION = @"^(?:[\d]+/{1}[\d]+/{1}[\d]+) +(?:[\d]+) +([\d*#]+) +(?:[\d+]) +(?:[\d]+) +(?:[\da-zA-Z]+) +(?:[\d ]+) +(.+)";

        /// <summary>
        /// The SX200 headers are not anchored, so they match their words anywhere in a line.
        /// </summary>
        public const string SX200_TRUNKGROUP_HEADER = @"(TRUNK GROUP)+";
        public const string SX200_TRUNKGROUP_PROPERTIES = @"^ *\[{1}(?:.+):{1}(.+)-{1}(.+)\]{1} +\[{1}(?:.*)\[{1}(?:.+)";
        public const string SX200_TRUNKGROUP_MEMBERS = @"^ *([\d*#]+).+";
        #endregion
	#endregion

		#region local variables

		/// <summary>
		/// Path of the form file, which is also the only item handed to the ops man parser.
		/// </summary>
		private string m_strFile;
        private string m_strConn;
        /// <summary>
        /// Shared reader: OpenFile sets it, and FindAForm and GetFormData read from its current
        /// position, so each call continues where the last one stopped.
        /// </summary>
        private StreamReader m_srFormsFile = null;
        /// <summary>
        /// Dataset that every parsed form is merged into and that ProcessFile returns.
        /// </summary>
        private dsDevices m_dsData = null;

        #region enums
		/// <summary>
		/// Values up to 15 match device type keys in the lookup query, and values from 90 up name
		/// form kinds. Unknown means no title was matched.
		/// </summary>
		public enum eDeviceType 
		{
			Unknown = -1,
			Agent = 2,
			AgentGroup = 3,
			Extension = 9,
			Queue = 11,
			Trunk = 14,
			TrunkGroup = 15,
			ExtensionStationService = 90,
			ExtensionMultilineSet = 91,
			TrunkGroupMembers = 92,
			AgentGroupMembers = 93,
			TelDir = 94,
			TDEdit = 95,
			OpsManTelDir = 96,
			SX200Extensions = 97,
			SX200TrunkGroups = 98
		};

		private enum eMsgType
		{
			EXCEPTION,
			ERROR,
			WARNING,
			INFORMATION,
			DEBUG
		};

		#endregion

		#endregion

		#region local methods
		/// <summary>
		/// Leaves the dataset null. PreprocessFile never uses m_dsData, so it works with a reader
		/// built this way.
		/// </summary>
		public CFormReader( string strFile )
		{
			m_strFile = strFile;
			m_strConn = string.Empty;
			m_srFormsFile = null;
			m_dsData = null;
		}

        /// <summary>
        /// Throws on an empty file name; a null name throws when Length is read.
        /// </summary>
        public CFormReader(string strFile, string strConn, dsDevices dsData)
        {
            if (strFile.Length <= 0)
            {
                throw new ApplicationException(string.Format("CFormReader::CFormReader(string strFile) FAILS: the file name is empty", new object[] { }));
            }
            m_dsData = dsData;
            m_strFile = strFile;
            m_strConn = strConn;
        }

		/// <summary>
		/// Writes to Trace with a 12-hour hh:mm:ss time, the level, the caller and the message.
		/// </summary>
		private void LogMsg( eMsgType eType, string strWho, string strMsg )
		{
			Trace.WriteLine( string.Format( "{0} {1}: {2}: {3}", DateTime.Now.ToString("hh:mm:ss"), eType.ToString(), strWho, strMsg ) );
		}

        /// <summary>
        /// Acts only when no dataset was supplied: it creates one and fills the device type lookup
        /// into the table named by Devices. Errors are logged, not thrown, which leaves the new
        /// dataset in place.
        /// </summary>
        private void PopulateDeviceTypes()
        {
            try
            {
                if (m_dsData == null)
                {
                    m_dsData = new dsDevices();
                    SqlCommand cmd = new SqlCommand(C_STR_GET_DEVICE_TYPES, new SqlConnection(m_strConn));
                    cmd.CommandType = CommandType.Text;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    da.Fill(m_dsData, m_dsData.Devices.ToString());
                }
            }
            catch (System.Exception eError)
            {
                LogMsg(eMsgType.EXCEPTION, string.Format("{0}.PopulateDeviceTypes", this.ToString()), string.Format("{0}", eError.Message));
            }
        }
		
		/// <summary>
		/// Opens a StreamReader with byte order mark detection off. On failure it logs and
		/// rethrows, so callers get the exception, and a successful call returns true.
		/// </summary>
		private bool OpenFile()
		{
			bool bIsOpen = false;

			try
			{
				m_srFormsFile = new StreamReader(m_strFile, false );
				bIsOpen = true;
				LogMsg( eMsgType.INFORMATION, string.Format( "{0}.OpenFile", this.ToString() ), string.Format( "The file {0} has been opened for reading.", m_strFile ) );
			}
			catch( Exception eError )
			{
				LogMsg( eMsgType.EXCEPTION, string.Format( "{0}.OpenFile", this.ToString() ), string.Format( "Can't open file {0} REASON: {1}", m_strFile, eError.Message ) ); 
				throw eError;
			}

			return bIsOpen;
		}

		/// <summary>
		/// Closes the reader if one exists; the field still holds the closed reader, so OpenFile
		/// must run again before any more reads.
		/// </summary>
		private bool CloseFile()
		{
			bool bIsClosed = false;

			try
			{
				if( m_srFormsFile != null )
				{
					m_srFormsFile.Close();
					m_srFormsFile.Dispose();						
				}

				bIsClosed = true;
				LogMsg( eMsgType.INFORMATION, string.Format( "{0}.CloseFile", this.ToString() ), string.Format( "The file {0} has been closed.", m_strFile ) );
			}
			catch( Exception eError )
			{
				LogMsg( eMsgType.EXCEPTION, string.Format( "{0}.CloseFile", this.ToString() ), string.Format( "Can't close output file {0} REASON: {1}", m_strFile, eError.Message ) );
				throw eError;
			}

			return bIsClosed; 
		}

        /// <summary>
        /// The parser receives a one-item collection holding the file path, not the file's lines; a
        /// non-null result is merged into m_dsData.
        /// </summary>
        private void ReadOpsManForm()
        {
            StringCollection scForm = new StringCollection();
            scForm.Add(m_strFile);
            dsDevices dsData = new dsDevices();
            CExportedOpsManTelDir inst = new CExportedOpsManTelDir(m_dsData);
            dsData = inst.ParseForm(scForm);
            if (dsData != null)
            {
                m_dsData.Merge(dsData);
            }
        }

        /// <summary>
        /// Collects the lines after a title until INSTANCE COMPLETE, REQUEST COMPLETED, a form feed
        /// or end of file. The terminator line is read and dropped, so the next FindAForm starts
        /// after it.
        /// </summary>
        private StringCollection GetFormData(eDeviceType eType)
        {
            StringCollection scForm = new StringCollection();
            string strLine = m_srFormsFile.ReadLine();
            while (strLine != null)
            {
                if (!Regex.IsMatch(strLine, INSTANCE_COMPLETED) && !Regex.IsMatch(strLine, REQUEST_COMPLETED) && !Regex.IsMatch(strLine, SX200_SLASH_F))
                {
                    scForm.Add(strLine);
                    strLine = m_srFormsFile.ReadLine();
                }
                else
                {
                    strLine = null;
                }
            }
            return scForm;
        }

        /// <summary>
        /// Builds the parser for the type with the shared m_dsData and the media server key, and
        /// returns its dataset; both extension kinds use one class that is given the type. Types
        /// with no parser are logged as warnings and return null, which ProcessFile skips.
        /// </summary>
        private dsDevices ParseForm(eDeviceType eType, StringCollection scForm, Guid iFKMediaServer)
        {
            LogMsg(eMsgType.INFORMATION, string.Format("{0}.ParseForm", this.ToString()), string.Format("Parsing {0} form.", eType.ToString()));

            BaseElderixForm inst = null;

            switch (eType)
            {
                case eDeviceType.AgentGroup:
                    inst = new CAgentGroupElderixForm(m_dsData, iFKMediaServer);
                    break;
                case eDeviceType.Queue:
                    inst = new CQueueElderixForm(m_dsData, iFKMediaServer);
                    break;
                case eDeviceType.Trunk:
                    inst = new CTrunkElderixForm(m_dsData, iFKMediaServer);
                    break;
                case eDeviceType.TrunkGroup:
                    inst = new CTrunkGroupElderixForm(m_dsData, iFKMediaServer);
                    break;
                case eDeviceType.ExtensionStationService:
                case eDeviceType.ExtensionMultilineSet:
                    inst = new CExtensionElderixForm(eType, m_dsData, iFKMediaServer);
                    break;
                case eDeviceType.TelDir:
                    inst = new CTelDirElderixForm(m_dsData, iFKMediaServer);
                    break;
                case eDeviceType.TDEdit:
                    inst = new CTelDirOpsManForm(m_dsData, iFKMediaServer);
                    break;
                case eDeviceType.SX200Extensions:
                    inst = new CSX200Extension(m_dsData, iFKMediaServer);
                    break;
                case eDeviceType.SX200TrunkGroups:
                    inst = new CSX200TrunkGroup(m_dsData, iFKMediaServer);
                    break;
                default:
                    LogMsg(eMsgType.WARNING, string.Format("{0}.ParseForm", this.ToString()), eType.ToString());
                    return null;
            }
            return inst.ParseForm(scForm);
        }

        /// <summary>
        /// The first match wins. The anchored titles are tested before the unanchored SX200
        /// headers, so "| TRUNK GROUP ASSIGNMENT" becomes TrunkGroup, not SX200TrunkGroups, even
        /// though "(TRUNK GROUP)+" would match it too.
        /// </summary>
        private eDeviceType GetFormType(string strLine)
        {
            if (Regex.IsMatch(strLine, AGENT_GROUP_TITLE))
            {
                return eDeviceType.AgentGroup;
            }
            else if (Regex.IsMatch(strLine, PATH_FORM_TITLE))
            {
                return eDeviceType.Queue;
            }
            else if (Regex.IsMatch(strLine, EXTN_MLS_FORM_TITLE))
            {
                return eDeviceType.ExtensionMultilineSet;
            }
            else if (Regex.IsMatch(strLine, EXTN_SS_FORM_TITLE))
            {
                return eDeviceType.ExtensionStationService;
            }
            else if (Regex.IsMatch(strLine, TRUNK_GROUP_FORM_TITLE))
            {
                return eDeviceType.TrunkGroup;
            }
            else if (Regex.IsMatch(strLine, TRUNK_FORM_TITLE))
            {
                return eDeviceType.Trunk;
            }
            else if (Regex.IsMatch(strLine, TEL_DIR_FORM_TITLE))
            {
                return eDeviceType.TelDir;
            }
            else if (Regex.IsMatch(strLine, TD_EDIT_EXPRESSION))
            {
                return eDeviceType.TDEdit;
            }
            else if (Regex.IsMatch(strLine, SX200_EXTN_HEADER))
            {
                return eDeviceType.SX200Extensions;
            }
            else if (Regex.IsMatch(strLine, SX200_TRUNKGROUP_HEADER)) 
            {
                return eDeviceType.SX200TrunkGroups;
            }

            return eDeviceType.Unknown;
        }

        /// <summary>
        /// Reopens the file from the start and looks only at the first nonempty line: more than 3
        /// tab-separated fields means ops man. Example: "a\tb\tc\td" splits into 4 and returns
        /// true, while 3 fields return false. A file with no nonempty line keeps the default of
        /// true.
        /// </summary>
        private bool CouldBeOpsMan()
        {
            string strLine = null;
            bool bEOF = false;
            bool bOpsMan = true;
            char cDelim = '\t';
            if (!OpenFile())
            {
                return false;
            }

            while (!bEOF)
            {
                // EndOfStream is checked before ReadLine, so the last line is still read once
                // before the loop stops.
                if (m_srFormsFile.EndOfStream)
                {
                    bEOF = true;
                }

                strLine = m_srFormsFile.ReadLine();

                // If it's an opsMan form, we should just be able to parse it nicely by lines defined by tabs, " " and number of elements 
                if (strLine != null && strLine.Length > 0)
                {
                    string[] strData = strLine.Split(cDelim);
                    if (strData.Length > 3)
                    {
                        bEOF = true;
                        bOpsMan = true;
                    }
                    else
                    {
                        bEOF = true;
                        bOpsMan = false;
                    }
                }
            }

            CloseFile();

            return bOpsMan;
        }

        /// <summary>
        /// Parsed results are merged into m_dsData, so this path needs the dataset from the
        /// three-argument constructor. Returns that dataset.
        /// </summary>
        public dsDevices ProcessFile(Guid iFKMediaServer)
        {
            if (!OpenFile())
            {
                return null;
            }

            bool bNotSupported = true;
            eDeviceType eType = eDeviceType.Unknown;

            try
            {
            // Keep looking for forms, breaking out when there are no more forms so we can close it cleanly
            eType = FindAForm();
            while (eType != eDeviceType.Unknown)
            {
                bNotSupported = false;

                // We've got a form, do what's right with it
                dsDevices dsData = ParseForm(eType, GetFormData(eType), iFKMediaServer);

                if (dsData != null)
                {
                    m_dsData.Merge(dsData);
                }

                eType = FindAForm();
            }

            }
            finally
            {
                // The finally block closes the reader even if a parser throws, and it does so
                // before CouldBeOpsMan reopens the same field.
                CloseFile();
            }

            // The ops man check runs only when no form title was found in the whole file.
            if (bNotSupported && CouldBeOpsMan())
            {
                eType = eDeviceType.OpsManTelDir;
                ReadOpsManForm();
            }

            return m_dsData;
        }

        /// <summary>
        /// Reads from the reader's current position and returns the type of the first title found,
        /// leaving the reader just after that title line; it returns Unknown at end of file.
        /// </summary>
        public eDeviceType FindAForm()
        {
            string strLine = null;
            eDeviceType eType = eDeviceType.Unknown;
            while ((strLine = m_srFormsFile.ReadLine()) != null)
            {
                eType = GetFormType(strLine);
                if (eDeviceType.Unknown != eType)
                {
                    // we've found a form, STOP reading the file and get this form dang it
                    return eType;
                }
            }
            return eType;
        }

		/// <summary>
		/// Counts titles in the same way ProcessFile finds them, but GetFormData is not called, so
		/// lines between titles are also passed through GetFormType. A file with no titles counts
		/// either as ops man or as one unknown file recorded by name.
		/// </summary>
		public CFormStats PreprocessFile()
		{
			if( !OpenFile() )
			{
				return null;
			}

			bool bNotSupported = true;
			eDeviceType eType = eDeviceType.Unknown;
            CFormStats sStat = new CFormStats();

			// Keep looking for forms, breaking out when there are no more forms so we can close it cleanly
			eType = FindAForm();
			while(eType != eDeviceType.Unknown)
			{
				bNotSupported = false;

				// We've got a  form
                sStat.HasForm(eType);

				eType = FindAForm();
			}

			// The reader is closed here because CouldBeOpsMan opens its own reader into the same
			// field.
			CloseFile();

			if( bNotSupported )
			{
                if (!CouldBeOpsMan())
                {
                    sStat.AddUnknownFormFile(m_strFile);
                }
                else
                {
                    sStat.HasForm(eDeviceType.OpsManTelDir);
                }
			}

            return sStat;
		}

		#endregion
	}

	/// <summary>
	/// Tallies form types for one file or across files; every counter starts at zero.
	/// </summary>
	public class CFormStats
	{
		#region local variables

		int m_iAgentGroupForms;
		int m_iQueueForms;
        int m_iExtensionForms;
        int m_iTrunkForms;
        int m_iTrunkGroupForms;
        int m_iTelDirForms;
        int m_iOpsManTelDirForms;
		int m_iUnknownForms;
		/// <summary>
		/// Null until the first unknown file is added, so UnknownFiles can return null.
		/// </summary>
		StringCollection m_scUnknownFiles;

		#region enums
		private enum eMsgType
		{
			EXCEPTION,
			ERROR,
			WARNING,
			INFORMATION,
			DEBUG
		};

		#endregion

		#endregion

		#region local methods

		public CFormStats()
		{
			InitializeMembers();
		}

		#region properties
		/// <summary>
		/// Each Has property is true when its counter is above zero.
		/// </summary>
		public bool HasAgentGroupForms
		{
			get
			{
				return ( m_iAgentGroupForms > 0 );
			}
		}
		public bool HasQueueForms
		{
			get
			{
				return ( m_iQueueForms > 0 );
			}
		}
        public bool HasTrunkGroupForms
        {
            get
            {
                return (m_iTrunkGroupForms > 0);
            }
        }
        public bool HasTrunkForms
        {
            get
            {
                return (m_iTrunkForms > 0);
            }
        }
        public bool HasTelDirForms
        {
            get
            {
                return (m_iTelDirForms > 0);
            }
        }
        public bool HasOpsManTelDirForms
        {
            get
            {
                return (m_iOpsManTelDirForms > 0);
            }
        }
		public bool HasUnknownForms
		{
			get
			{
				return ( m_iUnknownForms > 0 );
			}
		}
        public bool HasExtensionForms
        {
            get
            {
                return (m_iExtensionForms > 0);
            }
        }

		/// <summary>
		/// The setters let the + operator store summed counts; the unknown count has no setter.
		/// </summary>
		public int NumberAgentGroupForms
		{
			get
			{
				return m_iAgentGroupForms;
			}
			set
			{
				m_iAgentGroupForms = value;
			}
		}
		
		public int NumberQueueForms
		{
			get
			{
				return m_iQueueForms;
			}
			set
			{
				m_iQueueForms = value;
			}
		}
        public int NumberTrunkGroupForms
        {
            get
            {
                return m_iTrunkGroupForms;
            }
            set
            {
                m_iTrunkGroupForms = value;
            }
        }

        public int NumberTrunkForms
        {
            get
            {
                return m_iTrunkForms;
            }
            set
            {
                m_iTrunkForms = value;
            }
        }
        public int NumberTelDirForms
        {
            get
            {
                return m_iTelDirForms;
            }
            set
            {
                m_iTelDirForms = value;
            }
        }
        public int NumberOpsManTelDirForms
        {
            get
            {
                return m_iOpsManTelDirForms;
            }
            set
            {
                m_iOpsManTelDirForms = value;
            }
        }
		public int NumberUnknownForms
		{
			get
			{
				return m_iUnknownForms;
			}
		}
        public int NumberExtensionForms
        {
            get
            {
                return m_iExtensionForms;
            }
            set
            {
                m_iExtensionForms = value;
            }
        }
		public StringCollection UnknownFiles
		{
			get
			{
				return m_scUnknownFiles;
			}
		}

		#endregion
		/// <summary>
		/// Leaves m_scUnknownFiles null; AddFileToUnknowns creates it on first use.
		/// </summary>
		private void InitializeMembers()
		{
			m_iAgentGroupForms = 0;
			m_iQueueForms = 0;
            m_iTrunkForms = 0;
            m_iTrunkGroupForms = 0;
            m_iTelDirForms = 0;
            m_iOpsManTelDirForms = 0;
            m_iUnknownForms = 0;
            m_iExtensionForms = 0;
		}

		/// <summary>
		/// Null or empty names are not listed, although the count raised by HasForm still goes up.
		/// </summary>
		private void AddFileToUnknowns(string strFile)
		{
			if( m_scUnknownFiles == null )
			{
				m_scUnknownFiles = new StringCollection();
			}

			if( strFile != null && strFile.Length > 0 )
			{
				m_scUnknownFiles.Add( strFile );
			}
		}

        /// <summary>
        /// Several types share one counter: every extension variant, SX200 included, goes to
        /// extensions, SX200 trunk groups go to trunk groups, and TDEdit goes to telephone
        /// directory. OpsManTelDir raises both the directory count and the ops man count. Any other
        /// value, Unknown and Agent included, is logged and counted as unknown.
        /// </summary>
        public void HasForm(CFormReader.eDeviceType eType)
        {
            switch (eType)
            {
                case CFormReader.eDeviceType.AgentGroup:                    
                    m_iAgentGroupForms++;
                    break;
                case CFormReader.eDeviceType.Queue:
                    m_iQueueForms++;
                    break;
                case CFormReader.eDeviceType.Extension:
                case CFormReader.eDeviceType.ExtensionStationService:
                case CFormReader.eDeviceType.ExtensionMultilineSet:
                case CFormReader.eDeviceType.SX200Extensions:
                    m_iExtensionForms++;
                    break;
                case CFormReader.eDeviceType.Trunk:
                    m_iTrunkForms++;
                    break;
                case CFormReader.eDeviceType.TrunkGroup:
                case CFormReader.eDeviceType.SX200TrunkGroups:
                    m_iTrunkGroupForms++;
                    break;
                case CFormReader.eDeviceType.TelDir:
                case CFormReader.eDeviceType.TDEdit:
                    m_iTelDirForms++;
                    break;
                case CFormReader.eDeviceType.OpsManTelDir:
                    m_iTelDirForms++;
                    m_iOpsManTelDirForms++;
                    break;
                default:
                    LogMsg(string.Format("CFormStats.HasForm", new object[] { }), eMsgType.WARNING, string.Format("Form type not supported {0}", eType));
                    m_iUnknownForms++;
                    break;
            }
        }

		/// <summary>
		/// Counts one unknown form and records the file name.
		/// </summary>
		public void AddUnknownFormFile(string strFile)
		{
			HasForm(CFormReader.eDeviceType.Unknown);
			AddFileToUnknowns(strFile);
		}

		/// <summary>
		/// Sums each count into a new object. The unknown count is rebuilt by re-adding each listed
		/// file, so the result's unknown count equals the number of listed names. Example: unknown
		/// lists {a} and {b, c} give an unknown count of 3.
		/// </summary>
		public static CFormStats operator+ (CFormStats sAddThis, CFormStats sAndThis)
		{
			CFormStats sCombined = new CFormStats();

			sCombined.NumberAgentGroupForms = sAddThis.NumberAgentGroupForms + sAndThis.NumberAgentGroupForms;
            sCombined.NumberTrunkGroupForms = sAddThis.NumberTrunkGroupForms + sAndThis.NumberTrunkGroupForms;
            sCombined.NumberTrunkForms = sAddThis.NumberTrunkForms + sAndThis.NumberTrunkForms;
			sCombined.NumberQueueForms = sAddThis.NumberQueueForms + sAndThis.NumberQueueForms;
            sCombined.NumberExtensionForms = sAddThis.NumberExtensionForms + sAndThis.NumberExtensionForms;
            sCombined.NumberTelDirForms = sAddThis.NumberTelDirForms + sAndThis.NumberTelDirForms;
            sCombined.NumberOpsManTelDirForms = sAddThis.NumberOpsManTelDirForms + sAndThis.NumberOpsManTelDirForms;

			if( sAddThis.HasUnknownForms )
			{
				foreach( string strFile in sAddThis.UnknownFiles)
				{
					sCombined.AddUnknownFormFile( strFile );
				}
			}

			if( sAndThis.HasUnknownForms )
			{
				foreach( string strFile in sAndThis.UnknownFiles )
				{
					sCombined.AddUnknownFormFile( strFile );
				}
			}
		    return sCombined;
		}

		/// <summary>
		/// Builds one "label = count" line per counter, each ended by CRLF; the unknown file names
		/// are not included.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sbResult = new StringBuilder();

			sbResult.Append( "Agent Group Assignment Forms = " );
			sbResult.Append( m_iAgentGroupForms );
			sbResult.Append( "\r\n" );

			sbResult.Append( "Queue Assignment Forms = " );
			sbResult.Append( m_iQueueForms );
			sbResult.Append( "\r\n" );

            sbResult.Append("Trunk Group Assignment Forms = ");
            sbResult.Append(m_iTrunkGroupForms);
            sbResult.Append("\r\n");

            sbResult.Append("Trunk Assignment Forms = ");
            sbResult.Append(m_iTrunkForms);
            sbResult.Append("\r\n");

            sbResult.Append("Extension Assignment Forms = ");
            sbResult.Append(m_iExtensionForms);
            sbResult.Append("\r\n");

            sbResult.Append("Telephone Directory Forms = ");
            sbResult.Append(m_iTelDirForms);
            sbResult.Append("\r\n");

            sbResult.Append("Ops Man Telephone Directory Forms = ");
            sbResult.Append(m_iOpsManTelDirForms);
            sbResult.Append("\r\n");



			sbResult.Append( "Files not supported = ");
			sbResult.Append( m_iUnknownForms );
			sbResult.Append( "\r\n" );

			return sbResult.ToString();
		}

		/// <summary>
		/// Same format as CFormReader's logger: a 12-hour time, the level, the caller and the
		/// message, written to Trace.
		/// </summary>
		private void LogMsg( string strWho, eMsgType eType, string strMsg )
		{
			Trace.WriteLine( string.Format( "{0} {1}: {2}: {3}", DateTime.Now.ToString("hh:mm:ss"), eType.ToString(), strWho, strMsg ) );
		}

		#endregion
	}

}
