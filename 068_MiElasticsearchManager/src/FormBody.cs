using System;
using System.Windows.Forms;

namespace Mi.ElasticsearchManager
{
    /// <summary>
    /// Shows one body column of a record (written for this build from FrmMain, its caller, which
    /// hands it the record id, the body read from the index and the column's name). The bodies are
    /// HTML (plain text has its line breaks turned into &lt;br&gt;), so a browser shows them.
    /// </summary>
    public class FormBody : Form
    {
        public FormBody(string id, string body, string columnName)
        {
            Text = $"{columnName} - {id}";
            ClientSize = new System.Drawing.Size(800, 600);
            StartPosition = FormStartPosition.CenterParent;
            var browser = new WebBrowser { Dock = DockStyle.Fill, AllowNavigation = false, IsWebBrowserContextMenuEnabled = false };
            browser.DocumentText = body ?? string.Empty;
            Controls.Add(browser);
        }
    }
}
