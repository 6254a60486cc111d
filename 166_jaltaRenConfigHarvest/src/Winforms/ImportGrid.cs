namespace jaltaRen.ConfigHarvest.Winforms
{
	using System;
	using System.Linq;
	using System.Windows.Forms;
	using System.Xml.Linq;

	/// <summary>
	/// Lists the settings of an import file, each with a box to keep it. Import writes the kept
	/// settings back to the file and, when a DAL was given, imports them; ImportSucceeded tells how
	/// that went.
	/// </summary>
	public class ImportGrid : Form
	{
		private readonly string mImportXmlPath;
		private readonly DAL mDAL;
		private readonly XDocument mImportDoc;
		private readonly DataGridView mGrid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false };

		public bool ImportSucceeded { get; private set; }

		public ImportGrid(string importXmlPath) : this(importXmlPath, null) { }

		public ImportGrid(string importXmlPath, DAL dal)
		{
			mImportXmlPath = importXmlPath;
			mDAL = dal;
			mImportDoc = XDocument.Load(importXmlPath);
			Text = "Settings to import";
			Width = 900;
			Height = 500;
			StartPosition = FormStartPosition.CenterScreen;

			mGrid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = "Import" });
			foreach (string column in new[] { ConfigSetting.APPLICATION, ConfigSetting.SECTION, ConfigSetting.NAME, ConfigSetting.VALUE, ConfigSetting.DESCRIPTION })
				mGrid.Columns.Add(column, column);
			foreach (XElement setting in Settings())
				mGrid.Rows.Add(true, Attribute(setting, ConfigSetting.APPLICATION), Attribute(setting, ConfigSetting.SECTION), Attribute(setting, ConfigSetting.NAME), Attribute(setting, ConfigSetting.VALUE), Attribute(setting, ConfigSetting.DESCRIPTION));

			var import = new Button { Text = mDAL == null ? "Save" : "Import", Dock = DockStyle.Bottom };
			import.Click += Import_Click;
			Controls.Add(mGrid);
			Controls.Add(import);
		}

		private XElement[] Settings()
		{
			return mImportDoc.Descendants(ConfigSetting.ELEMENT).ToArray();
		}

		private static string Attribute(XElement setting, string name)
		{
			XAttribute attribute = setting.Attribute(name);
			return attribute == null ? string.Empty : attribute.Value;
		}

		private void Import_Click(object sender, EventArgs e)
		{
			XElement[] settings = Settings();
			for (int i = 0; i < settings.Length; i++)
			{
				if (!true.Equals(mGrid.Rows[i].Cells[0].Value))
					settings[i].Remove();
			}
			mImportDoc.Save(mImportXmlPath);
			ImportSucceeded = mDAL == null || mDAL.ImportSettings(mImportDoc);
			Close();
		}
	}
}
