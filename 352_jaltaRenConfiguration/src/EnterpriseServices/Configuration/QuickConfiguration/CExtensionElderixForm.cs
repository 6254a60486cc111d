/*
 * Turns the lines of a multiline-set or station-service extension form into Extension rows of the
 * shared dsDevices dataset. ParseForm picks a regex by the form type given at construction,
 * matches each line, and passes the captured dialable and name to AddExtension. AddExtension skips
 * dialables that are already present and reports failure by returning false, which ParseForm turns
 * into an exception naming the zero-based line index.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Specialized;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
	public class CExtensionElderixForm: BaseElderixForm
	{
		public CExtensionElderixForm(CFormReader.eDeviceType eType, dsDevices dsData, Guid iFKMediaServer): base(eType, dsData, iFKMediaServer)
		{
		}

		public bool AddExtension(string strDialable, string strName, Guid iFKMediaServer)
		{
			// A blank dialable only logs a warning, and processing still continues below.
			if (strDialable.Length <= 0)
			{
				LogMsg(String.Format("{0}.AddExtension", this.ToString()), eMsgType.WARNING, String.Format("Can not add an extension with a BLANK dialable number."));
			}
			
			try
			{
				// An empty result means no matching extension exists; a duplicate dialable adds
				// nothing but still returns true.
				if (DoesElementExist(CFormReader.eDeviceType.Extension, strDialable) == String.Empty)
				{
					dsDevices.ExtensionRow	newRow=m_dsData.Extension.NewExtensionRow();

					newRow.Pkey				= Guid.NewGuid();
					newRow.FKDeviceType		= (int) CFormReader.eDeviceType.Extension;
					// This takes the key from the first LookupCommitStatus row, so that table must
					// not be empty; if it is, the exception is caught and false is returned.
					newRow.CommitStatus		= (int)m_dsData.LookupCommitStatus.Rows[0]["Pkey"];
					newRow.Dialable			= strDialable;
					newRow.Name				= strName;
					newRow.FKMediaServer	= iFKMediaServer;
					m_dsData.Extension.Rows.Add(newRow);
					LogMsg(String.Format("{0}.AddExtension", this.ToString()), eMsgType.INFORMATION, string.Format("Adding Extension {0}", newRow.Dialable));
				}
				return true;
			}
			catch (Exception ex)
			{
				LogMsg(String.Format("{0}.AddExtension", this.ToString()), eMsgType.EXCEPTION, string.Format("An error was encountered adding an extension to the dataset. {0}", ex.Message));
			}
			return false;
		}

		public override dsDevices ParseForm(StringCollection scForm)
		{
			if (scForm == null)
			{
				return null;
			}
			
			int				iLen	= scForm.Count;
			int				i;
			string			strLine;
			Match			m		= null;
			string			strRE	;
			
			strRE = GetMatchString();

			for (i=0; i<iLen; i++)
			{
				strLine = scForm[i];
				if (Regex.IsMatch(strLine, strRE))
				{
					m = Regex.Match(strLine, strRE);

					// Multiline-set lines capture the name in group 1 and the dialable in group 2.
					// Station-service lines capture only the dialable, so a name is built from it:
					// a group of 4021 gives "Station Service Extension 4021".
					if (m_eType == CFormReader.eDeviceType.ExtensionMultilineSet)
					{
						if (!AddExtension(m.Groups[2].Value.Trim(), m.Groups[1].Value.Trim(), m_iFKMediaServer))
							throw new System.ApplicationException(String.Format("CExtensionElderixForm::ParseForm FAILS: Can't add extension on line {0}.", i));
					}
					else
					{
						if (!AddExtension(m.Groups[1].Value.Trim(), String.Format("Station Service Extension {0}", m.Groups[1].Value), m_iFKMediaServer))
							throw new System.ApplicationException(String.Format("CExtensionElderixForm::ParseForm FAILS: Can't add extension on line {0}.", i));
					}
				}
			}
			return m_dsData;
		}

		/// <summary>
		/// Any type other than the two extension forms throws here, so ParseForm fails before
		/// reading any line.
		/// </summary>
		string GetMatchString()
		{
			if (CFormReader.eDeviceType.ExtensionMultilineSet == m_eType)
			{
				return CFormReader.EXTENSION_MLS_EXPRESSION;
			}
			else if (CFormReader.eDeviceType.ExtensionStationService == m_eType)
			{
				return CFormReader.EXTENSION_SS_EXPRESSION;
			}
			else
			{
				throw new System.ApplicationException(String.Format("CExtensionElderixForm::ParseForm FAILS: Can't determine the match string to use for device type {0}.", m_eType.ToString()));
			}
		}
	}
}
