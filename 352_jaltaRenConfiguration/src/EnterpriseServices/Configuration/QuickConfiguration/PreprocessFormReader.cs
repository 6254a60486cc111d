using System.IO;

namespace jaltaRen.Configuration.EnterpriseServices.Configuration.QuickConfiguration
{
	/// <summary>
	/// Counts the forms of a forms file, or of every file of a directory, without parsing them.
	/// </summary>
	public class PreprocessFormReader
	{
		public enum eSelectionType
		{
			File,
			Directory
		}

		private readonly eSelectionType m_eSelection;
		private readonly string m_strPath;

		public PreprocessFormReader(eSelectionType eSelection, string strPath)
		{
			m_eSelection = eSelection;
			m_strPath = strPath;
			FormStats = new CFormStats();
		}

		public CFormStats FormStats { get; private set; }

		public void PreprocessSelection()
		{
			string[] files = m_eSelection == eSelectionType.Directory
				? Directory.GetFiles(m_strPath, "*", SearchOption.AllDirectories)
				: new[] { m_strPath };

			foreach (string strFile in files)
			{
				CFormStats fileStats = new CFormReader(strFile).PreprocessFile();

				// a sum counts only its right operand's unknown files, so these are added one by one
				if (fileStats.HasUnknownForms)
				{
					FormStats.AddUnknownFormFile(strFile);
				}
				else
				{
					FormStats = fileStats + FormStats;
				}
			}
		}
	}
}
