/*
 * Reads an SX-2000 extension listing and adds an Extension row to the shared dataset for each line
 * whose columns match the expected layout. ParseForm takes the number and name from each matching
 * line and hands them to AddExtension. AddExtension skips numbers that DoesElementExist already
 * finds, and otherwise builds the row with a new key. A false result from AddExtension makes
 * ParseForm throw, which stops the parse. Lines that do not match are ignored, and the dataset
 * held by the base class is returned.
 */
using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
    /// <summary>
    /// This class is for the extensions form from an SX-2000.
    /// </summary>
    public class CSX200Extension : BaseElderixForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CSX200Extension"/> class.
        /// </summary>
        /// <param name="dsData">The ds data.</param>
        /// <param name="iFKMediaServer">The i FK media server.</param>
        public CSX200Extension(dsDevices dsData, Guid iFKMediaServer)
            : base(CFormReader.eDeviceType.Extension, dsData, iFKMediaServer)
        {
        }
 
        /// <summary>
        /// Adds the extension.
        /// </summary>
        /// <param name="strDialable">The STR dialable.</param>
        /// <param name="strName">The STR name.</param>
        /// <param name="iFKMediaServer">The i FK media server.</param>
        /// <returns></returns>
        public bool AddExtension( String strDialable, String strName, Guid iFKMediaServer )
        {
            // A blank number only logs a warning; execution still goes on to the duplicate check
            // and may add the row.
            if( strDialable.Length == 0 )
            {
                LogMsg( string.Format( "{0}.AddExtension", ToString() ),  eMsgType.WARNING, string.Format( "Can not add an extension with a BLANK dialable number." ) );
            }
            try
            {
                // Make sure the extension doesn't already exist.
                if(DoesElementExist(CFormReader.eDeviceType.Extension, strDialable) == string.Empty )
                {
                    // A row is built only when the lookup returns an empty string, meaning no
                    // extension with this number is known yet.
                    dsDevices.ExtensionRow exRow = m_dsData.Extension.NewExtensionRow();
                    exRow.Pkey				    = Guid.NewGuid();
                    exRow.FKDeviceType          = 9;
                    // The commit status is copied from the Pkey of the first LookupCommitStatus
                    // row; an empty lookup table throws here and ends in the catch below.
                    exRow.CommitStatus		    = (Int32)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];
                    exRow.Dialable			    = strDialable;					
                    exRow.Name					= strName;
                    exRow.FKMediaServer         = iFKMediaServer;
                    m_dsData.Extension.Rows.Add( exRow  );
                    LogMsg( string.Format( "{0}.AddExtension", ToString() ),  eMsgType.INFORMATION, string.Format( "Adding Extension {0}", exRow.Dialable ) );
                }

                // True covers both a newly added row and a number that already existed.
                return true;
            }
            catch(Exception e)
            {
                // Any exception is logged and turned into a false result, which ParseForm turns
                // into an ApplicationException.
                LogMsg( string.Format("{0}.AddExtension", ToString()),  eMsgType.EXCEPTION, string.Format("An error was encountered adding an extension to the dataset. {0}", e.Message ));
            }

            return false;
        }
     
        #region ICFormMachine Members
        /// <summary>
        /// Parses the form.
        /// </summary>
        /// <param name="scForm">The sc form.</param>
        /// <returns></returns>
        public override dsDevices ParseForm(StringCollection scForm)
        {
            if (scForm == null)
            {
                return null;
            }
            int iCount = scForm.Count;

            string strLine;
            Match mMatch=null;
            String strNumber;
            String strName;

            for (int iIndex = 0; iIndex < iCount; iIndex++)
            {
                strLine = scForm[iIndex];
                // Group 1 is the third field (digits, * or #) and group 2 is everything after the
                // seventh field; for example, "1/2/3 4 2005 6 7 A1 8 Smith" gives number 2005 and
                // name Smith.
                if (Regex.IsMatch(strLine, @"^(?:[\d]+/{1}[\d]+/{1}[\d]+) +(?:[\d]+) +([\d*#]+) +(?:[\d]+) +(?:[\d]+) +(?:[\da-zA-Z]+) +(?:[\d ]+) +(.+)"))
                {
                    mMatch = Regex.Match(strLine, @"^(?:[\d]+/{1}[\d]+/{1}[\d]+) +(?:[\d]+) +([\d*#]+) +(?:[\d]+) +(?:[\d]+) +(?:[\da-zA-Z]+) +(?:[\d ]+) +(.+)");
                    strNumber = mMatch.Groups[1].Value.Trim();
                    strName = mMatch.Groups[2].Value.Trim();
                    if (!AddExtension( strNumber, strName, m_iFKMediaServer ))
                    {
                        throw new System.ApplicationException(String.Format("CSX200Extension::ParseForm FAILS: Can't add extension {0}.", strNumber));
                    }
                }
            }

            return m_dsData;
        }
        #endregion
    }

}
