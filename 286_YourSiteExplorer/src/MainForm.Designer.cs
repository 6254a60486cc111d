using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Plugins;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Pages.Queues;

using System;
using System.Linq;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel.Base;
using jaltaRen.Framework.Common;

namespace YourSiteExplorer
{
    using App = YourSiteExplorer.ObjectModel.App;
	partial class MainForm
	{
		private void toolStripButtonCreateVirtualQueueGroup_Click(object sender, EventArgs e)
		{
            QueueCategorySplitLayoutPage page = (QueueCategorySplitLayoutPage)ObjectModel.App.ActiveTab.Page;
            var items = page.CategoryPage.Selected.OfType<jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase>();
            var firstItem = items.First();
            jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroup group = jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueGroup.New();
            group.IsVirtual = true;
            group.Name = firstItem.Name;
            group.Reporting = firstItem.Reporting.TrimStart('P');

            foreach (jaltaRen.Configuration.BusinessObjects.MediaEntities.QueueBase item in items)
            {
                group.AddToGroup(item);
            }

            //add the virtual group to the list
            ObjectModel.App.Categories.FindByID(ObjectModel.App.QueueGroupCategoryIdentifier).DataSource.Add(group);
            BusinessObjectContainer container = new BusinessObjectContainer(group);
            container.Show();
		}

        private void OnmCopySiteIdToolStripEx_Click(object sender, EventArgs e)
        {
            ObjectModel.Base.IBusinessObjectContainer category = ActiveMdiChild != null ? ObjectModel.App.GetCategoryForContainer(((Tab)ActiveMdiChild).BusinessObjectContainer) : null;

            if (category != null)
            {
                jaltaRen.Configuration.BusinessObjects.Sites site = category.FirstEntity as jaltaRen.Configuration.BusinessObjects.Sites;
                if (site != null)
                {
                    Clipboard.SetText(site.ID.ToString());
                    MessageBox.Show(string.Format(Properties.Resources.SiteCoppiedToClipboard, site.ID), Properties.Resources.Copy, MessageBoxButtons.OK, MessageBoxIcon.None);
                }
            }
        }

        private Uri FormatUri(string baseUri)
        {
            string lang = App.CurrentIdentity.LanguageCode.Replace("-", "");
            string checkForGuideUri = string.Empty;

            try
            {
                if (!lang.StartsWith("en"))
                {
                    // Build the url using the current language and make a check to ensure the resource exists
                    var checkGuide = System.Net.WebRequest.Create(string.Format(baseUri, (jaltaRen.BAL.Settings.Common.SSL ? "s" : string.Empty), 
                        jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.ServerIPAddress,
                        lang))
                        as System.Net.HttpWebRequest;
                    checkGuide.Method = "HEAD";
                    var checkResponse = checkGuide.GetResponse() as System.Net.HttpWebResponse;
                    var checkStatus = checkResponse.StatusCode;
                    checkResponse.Close();

                    // The page exists, so we will navigate to it
                    if (checkStatus == System.Net.HttpStatusCode.OK)
                    {
                        checkForGuideUri = string.Format(baseUri, (jaltaRen.BAL.Settings.Common.SSL ? "s" : string.Empty), 
                            jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.ServerIPAddress, 
                            lang);
                    }
                }

                if (checkForGuideUri.IsNullOrEmpty())
                {
                    checkForGuideUri = string.Format(baseUri, (jaltaRen.BAL.Settings.Common.SSL ? "s" : string.Empty), 
                        jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.ServerIPAddress, 
                        "en");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(Level.Error, "MainForm.FormatUri Exception formatting Uri.", ex.ToString());
                checkForGuideUri = string.Format(baseUri, (jaltaRen.BAL.Settings.Common.SSL ? "s" : string.Empty), 
                    jaltaRen.Configuration.EnterpriseServices.Client.Authentication.Instance.ServerIPAddress, 
                    "en");
            }

            return new Uri(checkForGuideUri);
        }

		protected override void Dispose(bool disposing)
		{
            lock (this.components)
            {
			    if (disposing && (components != null))
			    {
				    components.Dispose();
                    this.superToolTip1.Dispose();
                }
			    try
			    {
				    base.Dispose(disposing);
			    }
			    catch (System.InvalidOperationException)
			    {
			    }
            }
        }
	}
}
