/*
 * Is exposed to a hosted page's script over COM so the script can call back into the application.
 * Each Request method answers by invoking a named script function with the value, such as the
 * culture, role ID or page size. SetIsDirty copies the script's dirty flag onto the page and
 * refreshes the tabs only when the flag changes.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Pages;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
namespace YourSiteExplorer.Utils
{
    using App = YourSiteExplorer.ObjectModel.App;
    
    [PermissionSet(SecurityAction.Demand, Name="FullTrust")]
    [ComVisible(true)]
    public class ScriptHelper
    {
        readonly IInvokeScriptable mPage;

        public ScriptHelper(IInvokeScriptable page)
        {
            mPage = page;
        }

        public void RequestCulture()
        {
            mPage.InvokeScript("SetCulture", new object[] { Thread.CurrentThread.CurrentUICulture.ToString() });
        }

        public void RequestRoleID()
        {
            mPage.InvokeScript("SetRoleId", new object[] { GetRoleId() });
        }


        public void RequestPageSize()
        {
            mPage.InvokeScript("PageSize", new object[] { App.Options.PageSize });
        }

        public void Save()
        {
            mPage.InvokeScript("Save");
        }

        /// <summary>
        /// bool.Parse accepts "true" or "false" in any case and throws FormatException for any
        /// other text. The tabs refresh only when the value differs from the page's current flag.
        /// </summary>
        public void SetIsDirty(string isDirtyString)
        {
            var isDirty = bool.Parse(isDirtyString);
            if(isDirty != mPage.PageIsDirty)
            {
                mPage.PageIsDirty = isDirty;
                App.RefreshingTabs(mPage, EventArgs.Empty);
            }
        }

        public string GetRoleId()
        {
            // The current identity is expected to be a UserIdentity, and its default security role
            // is returned as a string.
            var userIdentity = Authentication.Instance.CurrentIdentity as UserIdentity;
            return userIdentity.DefaultSecurityRole.ToString();
        }
    }
}
