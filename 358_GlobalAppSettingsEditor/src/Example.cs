namespace GlobalAppSettingsEditor
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The example that FormMain's link opens (written for this build from its caller): one filled-in
    /// row of the settings grid, with what each column means.
    /// </summary>
    public class Example : Form
    {
        public Example()
        {
            var grid = new DataGridView
                {
                    Dock = DockStyle.Fill,
                    ReadOnly = true,
                    AllowUserToAddRows = false,
                    AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
                };
            grid.Columns.Add("Application", "Application");
            grid.Columns.Add("SectionGroup", "SectionGroup");
            grid.Columns.Add("Name", "Name");
            grid.Columns.Add("Value", "Value");
            grid.Columns.Add("Description", "Description");
            grid.Rows.Add("Reporting.exe", "jaltaRen.Framework.Common.Properties.Settings", "LoggingLevel", "Detailed",
                          "Detailed logging for the reporting service only");
            var label = new Label
                {
                    Dock = DockStyle.Top,
                    AutoSize = true,
                    Text = "Application: the program the setting applies to (empty for every program)." + Environment.NewLine
                           + "SectionGroup: the settings section of the program's configuration file." + Environment.NewLine
                           + "Name and Value: the setting and the value that replaces the one in the configuration file."
                };
            Controls.Add(grid);
            Controls.Add(label);
            Text = "Example";
            Width = 800;
            Height = 200;
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
