/*
 * Hosts a web page for wallboard configuration inside a browser control and ties it to the
 * application's load, save and refresh cycle. LoadState builds the page address from the signed-in
 * user and the server, then navigates to it. Before each save the script helper is told to save,
 * and refreshes of the business object containers reload the browser. InvokeScript lets other code
 * call script functions in the loaded document.
 */
using System;
using System.Threading;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Interfaces;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Utils;

namespace YourSiteExplorer.Pages
{
    public partial class WallboarderConfigurationPage : DataPageBase, IInvokeScriptable, IEntityPage
    {
        #region

        /// <summary>
        /// Placeholders: {0} is "s" when SSL is on, turning the scheme into https; {1} is the
        /// server address, {2} the UI culture, {3} the default security role, {4} the employee ID
        /// and {5} the user name.
        /// </summary>
        private const string mDefaultUri =
            "http{0}://{1}/ZENVAFENWeb/webforms/realtime/WallSignForms/WallsignInstructions.aspx?Culture={2}&RoleId={3}&UserId={4}&Username={5}";
        private readonly ScriptHelper mHelper;

        #endregion

        #region Ctors

        public WallboarderConfigurationPage()
        {
            InitializeComponent();
            mHelper = new ScriptHelper(this);
            // Exposes mHelper to script running in the browsed page.
            wbWallboarderConfiguration.ObjectForScripting = mHelper;
        }

        #endregion

        #region Override Methods
        public override void LoadState()
        {
            base.LoadState();

            NavigateToWallboarderConfiguration();
        }

        protected override void App_BeforeSave(object sender, BeforeSaveEventArgs e)
        {
            base.App_BeforeSave(sender, e);

            //Forces a save on the JS Models by raising an Event.
            mHelper.Save();
        }

        protected override void businessObjectContainer_Category_Refreshed(object sender, RefreshEventArgs e)
        {
            base.businessObjectContainer_Category_Refreshed(sender, e);

            RefreshWebBrowser();
        }

        protected override void businessObjectContainer_Refreshed(object sender, RefreshEventArgs e)
        {
            base.businessObjectContainer_Refreshed(sender, e);

            RefreshWebBrowser();
        }

        #endregion

        #region IInvokeScriptable Methods

        public void InvokeScript(string script, object[] arguments)
        {
            // Needs a document already loaded in the browser.
            wbWallboarderConfiguration.Document.InvokeScript(script, arguments);
        }

        public void InvokeScript(string script)
        {
            wbWallboarderConfiguration.Document.InvokeScript(script);
        }

        #endregion

        #region Methods

        private void NavigateToWallboarderConfiguration()
        {
            var uri = FormatUri(mDefaultUri);
            wbWallboarderConfiguration.Navigate(uri);
        }

        private static Uri FormatUri(string baseUri)
        {
            // The current identity has to be a UserIdentity, since id is used without a null
            // check.
            var id = Authentication.Instance.CurrentIdentity as UserIdentity;
            return
                new Uri(string.Format(baseUri, Common.SSL ? "s" : string.Empty,
                                      Authentication.Instance.ServerIPAddress, Thread.CurrentThread.CurrentUICulture,
                                      id.DefaultSecurityRole, id.EmployeeID, id.Name));
        }

        private void RefreshWebBrowser()
        {
            wbWallboarderConfiguration.Refresh();
        }

        #endregion
    }
}
