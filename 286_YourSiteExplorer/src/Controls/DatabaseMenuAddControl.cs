/*
 * Adds three database types to the MenuAdd menu inherited from MenuAddControl: Microsoft SQL
 * Server, Excel and LDAP. Each entry's click passes OnMenuItemClicked a new connection property
 * page together with a new database entity from the matching type's New().
 */
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Controls
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public class DatabaseMenuAddControl : MenuAddControl
    {
        private System.ComponentModel.IContainer components;

        public DatabaseMenuAddControl()
        {
            InitializeComponent();
            MenuAdd.Items.Add(new ToolStripMenuItem(Resources.MSSQLDatabase, null,
                new System.EventHandler(tsAddMSSQLServer_Click)));
            MenuAdd.Items.Add(new ToolStripMenuItem(Resources.ExcelDatabase, null,
                new System.EventHandler(tsAddExcel_Click)));
            MenuAdd.Items.Add(new ToolStripMenuItem(Resources.LDAPDatabase, null,
                new System.EventHandler(tsAddLDAP_Click)));
            // Indices 0 to 2 are the three entries added above when MenuAdd starts with no items.
            MenuAdd.Items[0].TextAlign = ContentAlignment.MiddleLeft;
            MenuAdd.Items[1].TextAlign = ContentAlignment.MiddleLeft;
            MenuAdd.Items[2].TextAlign = ContentAlignment.MiddleLeft;
        }

        private void tsAddMSSQLServer_Click(object sender, System.EventArgs e)
        {
            // A fresh page and entity are built on every click, so one addition shares no objects
            // with the next.
            OnMenuItemClicked(new PropertyPageEventArgs
            {
                PropertyPage = new YourSiteExplorer.Pages.MicrosoftSqlServerConnectionPage(),
                Entity = MSSQLDatabase.New()
            });
        }

        private void tsAddExcel_Click(object sender, System.EventArgs e)
        {
            // The Excel entry is backed by an OLE connection page and an OleDatabase entity.
            OnMenuItemClicked(new PropertyPageEventArgs
            {
                PropertyPage = new YourSiteExplorer.Pages.OleConnectionPage(),
                Entity = OleDatabase.New()
            });
        }

        private void tsAddLDAP_Click(object sender, System.EventArgs e)
        {
            OnMenuItemClicked(new PropertyPageEventArgs
            {
                PropertyPage = new YourSiteExplorer.Pages.LDAPConnectionPage(),
                Entity = LDAPDatabase.New()
            });
        }

        /// <summary>
        /// Disposes the designer container, if one was created, before the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            //
            // DatabaseMenuAddControl
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Location = new Point(100, 50);
            Name = "DatabaseMenuAddControl";
            Size = new Size(145, 78);
            ResumeLayout(false);
        }
    }
}
