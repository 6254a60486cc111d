using System;
using System.Collections.Specialized;
using System.Text.RegularExpressions;

namespace jaltaRen.EnterpriseServices.Configuration.QuickConfiguration
{
    public class CExtensionElderixForm : BaseElderixForm
    {
        /// <summary>
        /// The constructor for this class which takes only the device type.
        /// </summary>
        public CExtensionElderixForm(CFormReader.eDeviceType eType, dsDevices dsData, Guid iFKMediaServer)
            : base(eType, dsData, iFKMediaServer)
        {
        }

        /// <summary>
        /// Adds an extension to the current dataset.
        /// </summary>
        /// <param name="strDialable">The dialability of the extension.</param>
        /// <param name="strName">The name of the extension, which should be of the form Extn #. </param>
        /// <returns>True if there are no errors non-fatal errors.</returns>
        public bool AddExtension(String strDialable, String strName, Guid iFKMediaServer)
        {
            // A blank dialable is only logged as a warning and still goes on to the duplicate
            // check and add.
            if (strDialable.Length <= 0)
            {
                LogMsg(String.Format("{0}.AddExtension", this.ToString()), eMsgType.WARNING, String.Format("Can not add an extension with a BLANK dialable number."));
            }
            try
            {
                // An empty key means no extension with this dialable exists yet; an existing one
                // is left alone and still counts as success.
                String strPkey = DoesElementExist(CFormReader.eDeviceType.Extension, strDialable);
                if (strPkey == String.Empty)
                {
                    //Add new extension
                    dsDevices.ExtensionRow drExtn = m_dsData.Extension.NewExtensionRow();
                    drExtn.Pkey = System.Guid.NewGuid();
                    // New rows are always stored as Extension whatever the report type, which is
                    // what Commit reads for extension types.
                    drExtn.FKDeviceType = (int)CFormReader.eDeviceType.Extension;
                    // The first row of the commit status lookup is used as the starting status, so
                    // that table must not be empty.
                    drExtn.CommitStatus = (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];
                    drExtn.Dialable = strDialable;
                    drExtn.Name = strName;
                    drExtn.FKMediaServer = iFKMediaServer;
                    m_dsData.Extension.Rows.Add(drExtn);
                    LogMsg(String.Format("{0}.AddExtension", this.ToString()), eMsgType.INFORMATION, String.Format("Adding Extension {0}", drExtn.Dialable));
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMsg(String.Format("{0}.AddExtension", this.ToString()), eMsgType.EXCEPTION, String.Format("An error was encountered adding an extension to the dataset. {0}", ex.Message));
            }
            return false;
        }

        #region BaseElderixForm Members
        /// <summary>
        /// Takes a report form which is a $ related output usually from a elderix switch, and builds a
        /// data model for that device which can be used to update the system database.
        /// </summary>
        /// <param name="scForm">A report form from the report generator.  It will not know implicitly
        /// what type of report it is.  This means that the report must only contain the one type of device</param>
        /// <returns>A device object model that can be used to update the system database.</returns>
        public override jaltaRen.EnterpriseServices.Configuration.QuickConfiguration.dsDevices ParseForm(StringCollection scForm)
        {
            // Check collection for validity.
            if (scForm == null)
            {
                return null;
            }
            
            // Setup Parsing Variables
            int iCount = scForm.Count;
            String strCurrent = String.Empty;
            Match oMatch = null;
            String strRegExp = GetMatchString();

            for (int iLine = 0; iLine < iCount; iLine++)
            {
                strCurrent = scForm[iLine];

                // Match against the appropriate device regular expression
                if (Regex.IsMatch(strCurrent, strRegExp))
                {
                    oMatch = Regex.Match(strCurrent, strRegExp);

                    // 3300 has a multiline with sets operation that grabs the set id twice
                    // in the form | #### | ####  | DN_#### | DN | ID ? | type ? | 
                    // Don't add it twice.  I chose to ignore the first set id, but we may
                    // need to use it in other installations.
                    if (m_eType == (CFormReader.eDeviceType.ExtensionMultilineSet))
                    {
                        // For line and set appearance reports the second captured field is the
                        // dialable and the first is stored as the name.
                        if (!AddExtension(oMatch.Groups[2].Value.Trim(), oMatch.Groups[1].Value.Trim(), m_iFKMediaServer))
                            throw new System.ApplicationException(String.Format("CExtensionElderixForm::ParseForm FAILS: Can't add extension on line {0}.", iLine));
                    }
                    else
                    {
						// Station service names are built from the untrimmed capture, while the
						// dialable is trimmed.
						if (!AddExtension(oMatch.Groups[1].Value.Trim(), String.Format("Station Service Extension {0}", oMatch.Groups[1].Value), m_iFKMediaServer))
							throw new System.ApplicationException(String.Format("CExtensionElderixForm::ParseForm FAILS: Can't add extension on line {0}.", iLine));
                    }
                }
            }
            return m_dsData;
        }

        /// <summary>
        /// Returns the regular expression match to use based on the type of device
        /// being configured.
        /// </summary>
        /// <returns>A regexp formatted like an enviornment.ini string.</returns>
        private String GetMatchString()
        {
            // Match up the regexp based on the type of report sent.
            if (CFormReader.eDeviceType.ExtensionMultilineSet == m_eType)
            {
                // Regular Expression for Line / Set Appearance Report.
                return "^\\|{1} +\\d+ *\\|{1} +\\d+ *\\|{1} +\\d+ *\\|{1} +\\d+ *\\|{1} *([^\\|]+) +\\|{1}([^\\|]+)(.*)\\|*";
            }
            else if (CFormReader.eDeviceType.ExtensionStationService == m_eType)
            {
                // Regular expression for Station Service reports.
				return @"^\|{1} +([\d*#]+) *\|{1}.+\|";
            }
            else
            {
                // Only the two extension report types have a pattern; any other type throws before
                // a line is read.
                throw new ApplicationException(String.Format("CExtensionElderixForm::ParseForm FAILS: " +
                    "Can't determine the match string to use for device type {0}.",
                    m_eType.ToString()));
            }
        }

        #endregion
    }
}
