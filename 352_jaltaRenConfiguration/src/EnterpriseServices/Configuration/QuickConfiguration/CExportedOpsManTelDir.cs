/*
 * Reads tab-separated telephone directory exports into the shared dsDevices dataset through the
 * inherited AddItem. Each string in the collection passed to ParseForm is opened as a file path
 * rather than treated as form text, and no media server is attached because the base is given
 * Guid.Empty.
 */
using System;
using System.Collections.Specialized;
using System.IO;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
	/// <summary>
	/// Parses the Ops Man format for a Tel Directory form.
	/// </summary>
	public class CExportedOpsManTelDir: CTelDirElderixForm
	{
		const int	C_I_NAME_POSITION			= 0;
		const int	C_I_DIALABLE_POSITION		= 1;
		const int	C_I_IS_PRIME_POSITION		= 2;
		const int	C_I_MEDIA_SERVER_POSITION	= 3;

		public CExportedOpsManTelDir(dsDevices dsData): base(dsData, Guid.Empty)
		{
		}

		public override dsDevices ParseForm(StringCollection scForm)
		{
			this.LogMsg("CExportedOpsManTelDir.ParseForm", eMsgType.DEBUG, "CExportedOpsManTelDir.ParseForm");

			foreach (string strFile in scForm)
			{
				using (System.IO.StreamReader reader = new System.IO.StreamReader(strFile, false))
				{
					string strLine;
					while ((strLine = reader.ReadLine()) != null)
					{
						LogMsg("CExportedOpsManTelDir.ParseForm", eMsgType.DEBUG, String.Format("Current line {0}", strLine));
						string[] arrLine = strLine.Split(new char[]{'\t'});
						// Lines with fewer than four tab fields are skipped, and any fields after
						// the fourth are ignored.
						if (arrLine.Length > 3)
						{
							// The argument order differs from the field order: field 2 is passed
							// before field 1.
							AddItem(arrLine[C_I_NAME_POSITION], arrLine[C_I_IS_PRIME_POSITION], arrLine[C_I_DIALABLE_POSITION], arrLine[C_I_MEDIA_SERVER_POSITION]);
						}
					}
				}
			}
			return m_dsData;
		}
	}
}
