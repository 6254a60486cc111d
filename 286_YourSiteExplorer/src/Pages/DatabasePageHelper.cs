using System;
using System.Drawing;
using System.Windows.Forms;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;
using jaltaRen.Framework.Common.Logging;

namespace YourSiteExplorer.Pages
{
    /// <summary>
    /// What the database connection pages share: the connection test of the provider being edited,
    /// with its outcome shown in the page's result label.
    /// </summary>
    public class DatabasePageHelper
    {
        /// <summary>
        /// Runs the provider's own test (through the data portal); pass in green, fail in red. A test
        /// that throws (no server, bad settings) is a failure and is logged.
        /// </summary>
        public void TestDatabaseConnection(DatabaseProvider aProvider, Label aResultLabel)
        {
            if (aProvider == null)
                return;

            bool lPassed;
            Cursor lCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                lPassed = aProvider.TestDatabaseConnection();
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, "DatabasePageHelper.TestDatabaseConnection {0}: {1}", aProvider.Name, e);
                lPassed = false;
            }
            finally
            {
                Cursor.Current = lCursor;
            }

            aResultLabel.Text = lPassed ? Properties.Resources.TestPass : Properties.Resources.TestFail;
            aResultLabel.ForeColor = lPassed ? Color.Green : Color.Red;
        }
    }
}
