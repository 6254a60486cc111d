using System;
using System.Collections.Specialized;
using System.Data;
using System.Text.RegularExpressions;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
    /// <summary>
    /// This class is an implementation of the ICFormMachine for a Elderix SX-2000 phonebook 
    /// download form. 
    /// </summary>
    public class CTelDirElderixForm : BaseElderixForm
    {
        /********************************************************************
        *   CONSTANTS
        *********************************************************************/
        private const string C_STR_ISPRIME_YES  = "Yes";

        /// <summary>
        /// Initializes a new instance of the <see cref="CTelDirElderixForm"/> class.
        /// </summary>
        /// <param name="dsData">The ds data.</param>
        /// <param name="iFKMediaServer">The i FK media server.</param>
        public CTelDirElderixForm(dsDevices dsData, Guid iFKMediaServer)
            : base( CFormReader.eDeviceType.TelDir, dsData, iFKMediaServer)
        {
        }

        /// <summary>
        /// This function validates a dialable string, compares length and if a charachter is 
        /// anytyhing but numeric.  Letters and spaces are not allowed. 
        /// </summary>
        /// <param name="strDialable">the string to validate</param>
        /// <returns>true if the dialable is a valid string </returns>
        private bool ValidateDialable( string strDialable )
        {
            bool bRet = true;
            Int32 iAsciiVal = 0;
            if( strDialable.Length > 0 )
            {
                for( int i = 0; i < strDialable.Length; i++ )
                {
                    iAsciiVal = Convert.ToInt16(strDialable[i]);
                    switch(iAsciiVal)
                    {
                        case 35:
                        case 42:
                        case 48:
                        case 49:
                        case 50:
                        case 51:
                        case 52:
                        case 53:
                        case 54:
                        case 55:
                        case 56:
                        case 57:
                            {
                                bRet = true;
                                break;
                            }
                        default:
                            {
                                i = strDialable.Length + 1;
                                bRet = false;
                                break;
                            }
                    }
                }
            }
            else
            {
                bRet = false; 
            }

            return bRet;
        }

        /// <summary>
        /// This function adds the item to the dataset, this may have to eventually be overridden to do 
        /// some elements that have a primary and  secondary.
        /// </summary>
        /// <param name="strName">first and last name of the person</param>
        /// <param name="strIsPrime">the declaration of whether or not this is the primary or not</param>
        /// <param name="strDialable">the number of this element</param>
        /// <param name="strMediaServer">the name of the media server that this number is to be added to</param>
		protected void AddItem( string strName, string strIsPrime, string strDialable, string strMediaServer )
        {

            // hack to return out of the function if the number does not meet our dialable requirements
              
            if( !ValidateDialable( strDialable ) )
            {
                return;
            }

            
			// An empty media server falls back to the manager's media server name, when there is
			// one.
			if((strMediaServer == String.Empty) | (strMediaServer == "")) 
			{
				if (QCManager.MeidaServerName != null)
				{
					strMediaServer = QCManager.MeidaServerName; 	
				}
			}

            // The duplicate key is the dialable together with the media server name; the same
            // number on another switch is added as a separate row.
            if (!IsDuplicate( strDialable, strMediaServer ))
            {
                dsDevices.TelDirRow dirRow = m_dsData.TelDir.NewTelDirRow();
			    dirRow.Name		= strName;
                dirRow.Dialable       = strDialable;
                dirRow.MediaServer    = strMediaServer;
            
                m_dsData.TelDir.AddTelDirRow( dirRow );
            }
            else
            { 
                 // if we have already added this number, this is the prime device
                // we need to update the name.  we must do this because there  is no
                //  marker imported from the form to determine the prime without 
                //  flipping through mmultiple rows on the in media
                if (strIsPrime.Equals(C_STR_ISPRIME_YES) ||
                    (strIsPrime.Length == 1 && C_STR_ISPRIME_YES.StartsWith(strIsPrime, StringComparison.Ordinal)))
                {
                    UpdateName(strDialable, strMediaServer, strName);
                }
            }
           
        }

        /// <summary>
        /// This will examine the physical number along with the media server and determine 
        /// if the item already exists, if it does will not duplicate the entry for the dialog. 
        /// This should be presented to the QC operator after the first add if there are duplicates
        /// </summary>
        /// <param name="strReporting">the number to duplicate check</param>
        /// <param name="strMediaServer">the media server name to duplicate check for</param>
        /// <returns>return true if this is a duplicate entry for this media server </returns>
        protected bool IsDuplicate( string strReporting, string strMediaServer)
        {
            try
            {
                if( m_dsData != null )
                {
                    // In a LIKE filter * is a wildcard, so it is bracketed to match a literal
                    // star. Single quotes are doubled so the media server name cannot end the
                    // string literal.
                    strReporting = strReporting.Replace("*", "[*]");
                    strMediaServer   = strMediaServer.Replace("*","[*]").Replace("'", "''"); 
                    return m_dsData.TelDir.Select(string.Format("Dialable Like '{0}' AND MediaServer like '{1}'", strReporting, strMediaServer)).Length != 0;   
                }
            }
            catch
            {}
            return false;
        }

        /// <summary>
        /// This function updates the prime name
        /// </summary>
        /// <param name="strDialable"></param>
        /// <param name="strMediaServer"></param>
        /// <param name="strName"></param>
        /// <returns></returns>
        protected bool UpdateName( string strDialable, string strMediaServer, string strName)
        {
            if( m_dsData != null )
            {
                if (strDialable != null)
                {
                    strDialable = strDialable.Replace("*", "[*]");
                }
                if (strMediaServer != null)
                {
                    strMediaServer = strMediaServer.Replace("*", "[*]").Replace("'", "''");
                }
                DataRow[] dr = m_dsData.TelDir.Select( string.Format( "Dialable like '{0}' AND MediaServer like '{1}'", strDialable, strMediaServer ) );
                foreach( DataRow d in dr )
                {
                    d["Name"] = strName;
                }
            }
            return false;
        }
        #region ICFormMchine Members

        /// <summary>
        /// The functions reads the file in its 'current' state and sets the correct properties for this object. 
        /// You need to be careful not to lose track of the file so that you will not duplicate the data as you read
        /// it across many calls to the function
        /// </summary>
        public override dsDevices ParseForm(StringCollection scForm)
        {
            //get the size of the collection
            if (scForm == null)
            {
                return null;
            }

            int iCount = scForm.Count;

            //variables used to examine the tels
            String strLine = string.Empty;
            String strPrime = string.Empty;
            String strDialable = string.Empty;
            String strLastName = string.Empty;
            String strTemp = string.Empty;

            //iterate through the strings
            for (int iIndex = 0; iIndex < iCount; iIndex++)
            {
                strLine = scForm[iIndex];
                // The fields are pipe-separated: name, prime flag, right-aligned number, then
                // fixed columns, and the media server as the fourth capture.
                if (Regex.IsMatch(strLine, @"^\|{1}([^\|]+)\|{1}([^\|]+)\|{1} *([\d*#]+) *\|{1}[^\|]{1}\|{1}[0-9a-zA-Z]* *\|{1}[^\|]*\|{1}([^\|]+)\|{1}"))
                {
                    Match mMatch = Regex.Match(strLine, @"^\|{1}([^\|]+)\|{1}([^\|]+)\|{1} *([\d*#]+) *\|{1}[^\|]{1}\|{1}[0-9a-zA-Z]* *\|{1}[^\|]*\|{1}([^\|]+)\|{1}");
                    strLastName = mMatch.Groups[1].Value.Trim();
                    strPrime = mMatch.Groups[2].Value.Trim();
                    strDialable = mMatch.Groups[3].Value.Trim();
                    strTemp = mMatch.Groups[4].Value.Trim();

                    AddItem( strLastName, strPrime, strDialable, strTemp );
                }
            }
            return m_dsData;
        }
        #endregion
    }
}
