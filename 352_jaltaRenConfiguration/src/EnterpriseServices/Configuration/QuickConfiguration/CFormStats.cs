using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Text;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
    /// <summary>
    /// This class is used to track forms processed by a QC session
    /// </summary>
    public class CFormStats
    {
       /// <summary>
        /// Initializes a new instance of the <see cref="CFormStats"/> class.
        /// </summary>
        public CFormStats()
        {
            // Counters start at zero here; m_scUnknownFiles stays null until the first unknown
            // file is recorded, so UnknownFiles can return null on a fresh instance.
            InitializeMembers();
        }
        #region members

        private int m_iAgentGroupForms;
        private int m_iQueueForms;
        private int m_iExtensionForms;
        private int m_iTrunkForms;
        private int m_iTrunkGroupForms;
        private int m_iTelDirForms;
        private int m_iOpsManTelDirForms;
        private int m_iUnknownForms;
        /// <summary>
        /// Created lazily by AddFileToUnknowns; callers reading UnknownFiles must allow for null
        /// when no unknown file was ever added.
        /// </summary>
        private StringCollection m_scUnknownFiles;
        #endregion
        #region properties

        public bool HasAgentGroupForms
        {
            get { return m_iAgentGroupForms > 0; }
        }

        public bool HasQueueForms
        {
            get { return m_iQueueForms > 0; }
        }

        public bool HasTrunkGroupForms
        {
            get { return m_iTrunkGroupForms > 0; }
        }


        public bool HasTrunkForms
        {
            get { return m_iTrunkForms > 0; }
        }


        public bool HasTelDirForms
        {
            get { return m_iTelDirForms > 0; }
        }
        public bool HasOpsManTelDirForms
        {
            get { return m_iOpsManTelDirForms > 0; }
        }


        public bool HasUnknownForms
        {
            get { return m_iUnknownForms > 0; }
        }


        public bool HasExtensionForms
        {
            get { return m_iExtensionForms > 0; }
        }

        public int NumberAgentGroupForms
        {
            get {  return  m_iAgentGroupForms; }
            set {  m_iAgentGroupForms = value; }
        }

        public int NumberQueueForms
        {
            get { return m_iQueueForms; }
            set { m_iQueueForms = value; }
        }

        public int NumberTrunkGroupForms
        {
            get { return m_iTrunkGroupForms; }
            set { m_iTrunkGroupForms = value; }
        }


        public int NumberTrunkForms
        {
            get { return m_iTrunkForms; }
            set { m_iTrunkForms = value; }
        }


        public int NumberTelDirForms
        {
            get { return m_iTelDirForms; }
            set { m_iTelDirForms = value; }
        }
        public int NumberOpsManTelDirForms
        {
            get { return m_iOpsManTelDirForms; }
            set { m_iOpsManTelDirForms = value; }
        }


        /// <summary>
        /// No setter, unlike the other counts, so operator + sums this count through the member
        /// field.
        /// </summary>
        public int NumberUnknownForms
        {
            get { return m_iUnknownForms; }
        }


        public int NumberExtensionForms
        {
            get { return m_iExtensionForms; }
            set { m_iExtensionForms = value; }
        }

        /// <summary>
        /// Holds only non-empty file names, so its Count can be lower than NumberUnknownForms when
        /// a blank or null name was recorded.
        /// </summary>
        public StringCollection UnknownFiles
        {
            get { return m_scUnknownFiles; }
        }

        /// <summary>
        ///  This function kinea of works like a constructor should
        ///		inintitlize private, member variables
        /// </summary>	
        private void InitializeMembers()
        {
            m_iAgentGroupForms = 0;
            m_iQueueForms =0;
            m_iTrunkForms = 0;
            m_iTrunkGroupForms = 0;
            m_iTelDirForms = 0;
            m_iOpsManTelDirForms =0;
            m_iUnknownForms =0;
            m_iExtensionForms =0;
            
        }

        /// <summary>
        /// This function will lay out the string in the StringCollection
        /// </summary>
        private void AddFileToUnknowns(string strFile)
        {
            // Created on first use, so an instance that never saw an unknown file keeps a null
            // collection.
            if (m_scUnknownFiles == null)
            {
                m_scUnknownFiles = new StringCollection();
            }
            
            // Null or empty names still count as unknown forms in AddUnknownFormFile but are not
            // listed here.
            if(strFile != null && strFile.Length > 0)
            {
                m_scUnknownFiles.Add(strFile);
            }
        }


        #endregion
        #region methods
       /// <summary>
       /// This function will update the forms associated device to signify that a form 
       /// has been located and read for the device
       /// </summary>
        public void HasForm(CFormReader.eDeviceType eType)
        {
            // Several switch-specific types share one counter. For example, an SX200Extensions
            // form and an ExtensionMultilineSet form each raise the extension count by one.
            switch(eType)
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
                // An ops man directory counts twice, once as a telephone directory and once in its
                // own tally. Two ops man forms give TelDir 2 and OpsManTelDir 2, so the two counts
                // are not disjoint.
                case CFormReader.eDeviceType.OpsManTelDir:
                    m_iTelDirForms++;
                    m_iOpsManTelDirForms++;
                    break;
                // Unknown and any type not listed here land in this branch, which is how
                // AddUnknownFormFile raises the unknown count.
                default:
                    LogMsg( string.Format("CFormStats.HasForm"), eMsgType.WARNING, string.Format("Form type not supported {0}", eType) );
                    m_iUnknownForms++;
                    break; 
            }
        }

        /// <summary>
        /// This function will track forms that it does not know what to do with
        /// </summary>
        public void AddUnknownFormFile(string strFile)
        {
            // The count is raised even when strFile is empty, and then the name is skipped in
            // AddFileToUnknowns.
            HasForm(CFormReader.eDeviceType.Unknown);
            AddFileToUnknowns( strFile );
        }

        /// <summary>
        /// This Function will append two form stats objects together and return the result 
        /// </summary>
        /// <param name="sAddThis"></param>
        /// <param name="sAndThis"></param>
        /// <returns></returns>
        public static CFormStats operator +(CFormStats sAddThis, CFormStats sAndThis)
        {
            // NumberUnknownForms has no setter, so its field is summed directly; the two blocks
            // below list the unknown files.
            CFormStats sResult = new CFormStats();
            sResult.m_iUnknownForms = sAddThis.NumberUnknownForms + sAndThis.NumberUnknownForms;
            sResult.NumberAgentGroupForms = sAddThis.NumberAgentGroupForms + sAndThis.NumberAgentGroupForms;
            sResult.NumberTrunkGroupForms = sAddThis.NumberTrunkGroupForms + sAndThis.NumberTrunkGroupForms;
            sResult.NumberTrunkForms = sAddThis.NumberTrunkForms + sAndThis.NumberTrunkForms;
            sResult.NumberQueueForms = sAddThis.NumberQueueForms + sAndThis.NumberQueueForms; 
            sResult.NumberExtensionForms = sAddThis.NumberExtensionForms + sAndThis.NumberExtensionForms;
            sResult.NumberTelDirForms = sAddThis.NumberTelDirForms + sAndThis.NumberTelDirForms;
            sResult.NumberOpsManTelDirForms = sAddThis.NumberOpsManTelDirForms + sAndThis.NumberOpsManTelDirForms;


            //handle unknown forms
            if (sAddThis.UnknownFiles != null)
            {
                // Files from the left operand are only listed. They go through AddFileToUnknowns
                // and do not raise the unknown count.
                foreach (string strFile in sAddThis.UnknownFiles)
                {
                    sResult.AddFileToUnknowns(strFile);
                }
            }  

            if (sAndThis.UnknownFiles != null)
            {
                foreach (string strFile in sAndThis.UnknownFiles)
                {
                    // Files from the right operand are also only listed; the unknown count was
                    // summed above.
                    sResult.AddFileToUnknowns(strFile);
                }
            }

            return sResult;
        }
  
        /// <summary>
        /// This function converts the members of this class to a string that 
        /// can be evaluated in display
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // One "Label = count" line per counter, each ending in CRLF, in a fixed order meant
            // for display.
            StringBuilder strTemp = new StringBuilder();

            strTemp.Append("Agent Group Assignment Forms = ");
            strTemp.Append ( m_iAgentGroupForms);
            strTemp.Append("\r\n");
            strTemp.Append("Queue Assignment Forms = ");
            strTemp.Append ( m_iQueueForms );
            strTemp.Append("\r\n");
            strTemp.Append("Trunk Group Assignment Forms = ");
            strTemp.Append ( m_iTrunkGroupForms);
            strTemp.Append("\r\n");
            strTemp.Append("Trunk Assignment Forms = ");
            strTemp.Append ( m_iTrunkForms );
            strTemp.Append("\r\n");
            strTemp.Append("Extension Assignment Forms = ");
            strTemp.Append ( m_iExtensionForms );
            strTemp.Append("\r\n");
            strTemp.Append("Telephone Directory Forms = ");
            strTemp.Append ( m_iTelDirForms );
            strTemp.Append("\r\n");
            strTemp.Append("Ops Man Telephone Directory Forms = ");
            strTemp.Append ( m_iOpsManTelDirForms );
            strTemp.Append("\r\n");
            strTemp.Append("Files not supported = ");
            strTemp.Append ( m_iUnknownForms );
            strTemp.Append("\r\n");

            return strTemp.ToString();
        }
        #endregion

        #region Logging
        /// <summary>
        /// This function logs a message. 
        /// </summary>
        /// <param name="strWho">the function</param>
        /// <param name="eType">error, warning, information</param>
        /// <param name="strMsg">the message</param>
        private void LogMsg(string strWho, eMsgType eType, string strMsg)
        {
            // Uses a 12-hour clock with no AM/PM marker, for example "03:15:09 WARNING: who: msg".
            Trace.WriteLine(string.Format("{0} {1}: {2}: {3}", DateTime.Now.ToString("hh:mm:ss"), eType.ToString(), strWho, strMsg)); 
        }
        private enum eMsgType
        {
            EXCEPTION = 0,
            ERROR = 1,
            WARNING = 2,
            INFORMATION = 3,
            DEBUG = 4
        }

        #endregion
    }
}
