/*
 * Shows one item for each page header announced by the shared DesignerModel. An add event creates
 * an item whose text comes from the resource named after the header plus "SharedUI" and whose tag
 * is the header name. A remove event deletes the first item with that tag, and a cleared report
 * empties the list. Disposal unsubscribes from the model and frees the header font.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using jaltaRen.Reporting.EventArg;
using jaltaRen.Reporting.Models;
using jaltaRen.Reporting.Properties;

using Syncfusion.Windows.Forms.Tools;

namespace jaltaRen.Reporting.Controls
{
    public partial class PageHeaders : UserControl
    {
        /// <summary>
        /// Shared by the whole view and freed only when the control is disposed.
        /// </summary>
        private readonly Font pageHeaderFont = new Font(new FontFamily(System.Drawing.Text.GenericFontFamilies.SansSerif), 10, FontStyle.Bold);
        public PageHeaders()
        {
            this.InitializeComponent();

            this.Model.AddPageHeader += this.Model_AddPageHeader;
            this.Model.RemovingPageHeader += this.Model_RemovePageHeader;
            this.Model.ClearReportReceived += this.Model_ClearReportReceived;
            // The model outlives this control, so its events would keep the control referenced
            // unless these handlers are removed on disposal.
            this.Disposed += this.PageHeaders_Disposed;
        }

        private void PageHeaders_Disposed(object sender, EventArgs e)
        {
            this.Model.AddPageHeader -= this.Model_AddPageHeader;
            this.Model.RemovingPageHeader -= this.Model_RemovePageHeader;
            this.Model.ClearReportReceived -= this.Model_ClearReportReceived;
            this.pageHeaderFont.Dispose();
        }

        private void Model_ClearReportReceived(object sender, EventArgs e)
        {
            this.gvPageHeader.GroupViewItems.Clear();
        }

        /// <summary>
        /// When model fires an event that a new header needed,
        /// gets the string for header and adds the text to the page header
        /// </summary>
        public void Model_AddPageHeader(object sender, PageHeaderEventArgs e)
        {
            // A header name with no matching resource gives null text.
            GroupViewItem pageHeader = new GroupViewItem(Properties.Resources.ResourceManager.GetString(e.Name + "SharedUI"), -1, e.Name);
            this.gvPageHeader.GroupViewItems.Add(pageHeader);

            // Every add reapplies the same font to the whole view, not just the new item.
            pageHeader.GroupView.Font = this.pageHeaderFont;
        }

        /// <summary>
        /// When model fires an event that a header is being removed,
        /// removes the page header item with that name
        /// </summary>
        public void Model_RemovePageHeader(object sender, PageHeaderEventArgs e)
        {
            for(int i = 0; i < this.gvPageHeader.GroupViewItems.Count; i++)
            {
                // Only string tags can match, and the loop stops at the first hit, so duplicate
                // names lose one item per event.
                if(this.gvPageHeader.GroupViewItems[i].Tag as string == e.Name)
                {
                    this.gvPageHeader.GroupViewItems.Remove(this.gvPageHeader.GroupViewItems[i]);
                    break;
                }
            }
        }

        public DesignerModel Model
        {
            get { return DesignerModel.Instance(); }
        }
    }
}
