using System;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;

namespace jaltaRen.EnterpriseServices.Configuration.QuickConfiguration
{
    /// <summary>
    /// Parses the output from the report $TELDIR which comes from the Elderix PBX. An example follows.
    ///$TELDIR
    ///|Name            |Df| Dialable|R|SID|Type |Location                       |
    ///|*               |D1|     2703|S|   |2TAPI|              |
    ///|1-877           |D1|    81877|S|   |2CMC |              |
    ///|-00183147178353 |D1|        *|S|   |2CMC |              |
    ///|1-510           |D1|    81510|S|   |2CMC |              
    /// </summary>
    public class CTelDirElderixForm : BaseElderixForm
    {
        private const string C_STR_ISPRIME_YES = "Yes";

        public CTelDirElderixForm(dsDevices dsData, Guid iFKMediaServer)
            : base(CFormReader.eDeviceType.TelDir, dsData, iFKMediaServer)
        {
        }
        
        /// <summary>
        /// Accepts only non-empty strings made of digits, '*' and '#'; any other character ends the
        /// scan and rejects the string.
        /// </summary>
        private bool ValidateDialable(String strDialable)
        {
            bool bValid = true;
            int iC = 0;
            if (strDialable.Length <= 0)
            {
                return false;
            }
            for (int iIndex = 0; iIndex < strDialable.Length; iIndex++)
            {
                iC = System.Convert.ToInt16(strDialable[iIndex]);
                switch (iC)
                {
                    case 35:  //ascii # character
                    case 42:  //ascii * character
                    case 48:  //ascii for number 0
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
                            bValid = true;
                            break;
                        }
                    default: 
                        {
                            // Moving the index past the end stops the loop so the false result is
                            // not overwritten by later characters.
                            iIndex = strDialable.Length + 1;
                            bValid = false;
                            break;
                        }
                }
            }
            return bValid;
        }
        /// <summary>
        /// Adds a name and dialable to the internal dsData.
        /// </summary>
        /// <param name="strName">The name to be associated with the dialable property of the row.</param>
        /// <param name="strDialable">The dialable number as D# character separated text file.</param>
        protected void AddItem(String strName, String strIsPrime, String strDialable, String strMediaServer)
        {
            if (!ValidateDialable(strDialable)) return;

            // A blank media server falls back to the manager's name when one is set, so duplicate
            // checks compare against the same value that gets stored.
            if (strMediaServer == String.Empty || strMediaServer == "")
            {
                if (QCManager.MeidaServerName != null)
                {
                    strMediaServer = QCManager.MeidaServerName;
                }
            }

            if (!IsDuplicate(strDialable, strMediaServer))
            {
                dsDevices.TelDirRow tdr = m_dsData.TelDir.NewTelDirRow();
                tdr.Name = strName;
                tdr.Dialable = strDialable;				 
				tdr.MediaServer = strMediaServer;
                m_dsData.TelDir.AddTelDirRow(tdr);
            }
            else
            {
                // Only a prime entry ("Yes", or its one-character form) renames an existing
                // dialable; other duplicates are dropped, so the first name seen stays unless a
                // prime row follows.
                if (strIsPrime.Equals(C_STR_ISPRIME_YES) ||
                    (strIsPrime.Length == 1 && C_STR_ISPRIME_YES.StartsWith(strIsPrime, StringComparison.Ordinal)))
                {
                    //there's already a record; update its name.
                    this.UpdateName(strDialable, strMediaServer, strName);
                }
            }
        }


        /// <summary>
        /// Determines if the entry is a duplicate based on dialable.
        /// </summary>
        /// <param name="strReporting">The dialable number.</param>
        /// <param name="strMediaServer">The media server name.</param>
        /// <returns>True if a matching row exists.</returns>
        protected bool IsDuplicate(String strReporting, String strMediaServer)
        {
            try
            {
                if (m_dsData != null)
                {
                    //If the '*' char appears in the string, get rid of it.
                    strReporting = strReporting.Replace("*", "[*]").Replace("'", "''");
                    strMediaServer = strMediaServer.Replace("*", "[*]").Replace("'", "''");
                    DataRow[] foundRows = m_dsData.TelDir.Select(String.Format("Dialable Like '{0}' AND MediaServer like '{1}'", strReporting, strMediaServer));
                    if (foundRows.Length > 0)
                    {
                        return true;
                    }
                }
            }
            catch (System.Exception ex)
            {
                /*For now we will assume an exception in this case means the row does not exist*/
            }
            return false;
        }

        /// <summary>
        /// Update an existing telephone library record
        /// </summary>
        /// <param name="strDialable">The dialable number.</param>
        /// <param name="strMediaServer">The media server name.</param>
        /// <param name="strName">The new name.</param>
        /// <returns>Always false.</returns>
        protected bool UpdateName(String strDialable, String strMediaServer, String strName)
        {
            if (m_dsData != null)
            {
                strDialable = strDialable.Replace("*", "[*]").Replace("'", "''");
                strMediaServer = strMediaServer.Replace("*", "[*]").Replace("'", "''");
                // Every row with the same dialable and media server gets the new name.
                DataRow[] foundRows = m_dsData.TelDir.Select(String.Format("Dialable like '{0}' AND MediaServer like '{1}'", strDialable, strMediaServer));

                foreach (DataRow dr in foundRows)
                {
                    dr["Name"] = strName;
                    
                    // Dialable and Media Server should never change
                }
            }
            return false;
        }

        #region BaseElderixForm Members
        public override dsDevices ParseForm(StringCollection scForm)
        {
            //Check collection for validity.
            if (scForm == null)
            {
                return null;
            }
            int iCount = scForm.Count;
            String strCurrent = String.Empty;
            String strIsPrime = String.Empty;
            String strDialable = String.Empty;
            String strName = String.Empty;
            String strMediaServer = String.Empty;
            Match m=null;
            for (int iLine = 0; iLine < iCount; iLine++)
            {
                strCurrent = scForm[iLine];
                // Test to see if the caret-segregated data conforms to our format.
                if (System.Text.RegularExpressions.Regex.IsMatch(strCurrent,"^\\|{1}([^\\|]+)\\|{1}([^\\|]+)\\|{1} *([\\d*#]+) *\\|{1}[^\\|]{1}\\|{1}[0-9a-zA-Z]* *\\|{1}[^\\|]*\\|{1}([^\\|]+)\\|{1}"))
                {
                    m = System.Text.RegularExpressions.Regex.Match(strCurrent, "^\\|{1}([^\\|]+)\\|{1}([^\\|]+)\\|{1} *([\\d*#]+) *\\|{1}[^\\|]{1}\\|{1}[0-9a-zA-Z]* *\\|{1}[^\\|]*\\|{1}([^\\|]+)\\|{1}");
                    strName = m.Groups[1].Value.Trim();
                    strIsPrime = m.Groups[2].Value.Trim();
                    strDialable = m.Groups[3].Value.Trim();
                    strMediaServer = m.Groups[4].Value.Trim();
                    AddItem(strName,strIsPrime, strDialable,strMediaServer);
                }
            }
            return m_dsData;
        }

        #endregion
    }
}
