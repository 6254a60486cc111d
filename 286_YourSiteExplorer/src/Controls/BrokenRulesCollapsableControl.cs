/*
 * Hosts a broken-rules grid inside an auto-sized, top-docked Krypton header group and keeps this
 * control's own size equal to that group's on every group resize. The GridDataSource setter stores
 * the value and hands it straight to the grid, and Header exposes the group so callers can set its
 * heading and buttons.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;


namespace YourSiteExplorer.Controls
{
    public partial class BrokenRulesCollapsableControl : UserControl
    {
        private System.Collections.IEnumerable mGridDataSource;

        public BrokenRulesCollapsableControl()
        {
            InitializeComponent();
        }

        public Guid DataSourceId { get; set; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Collections.IEnumerable GridDataSource
        {
            get { return mGridDataSource; }
            set 
            { 
                mGridDataSource = value;
                brokenRulesGrid.DataSource = mGridDataSource;
            }
        }

        public ComponentFactory.Krypton.Toolkit.KryptonHeaderGroup Header
        {
            get { return kryptonHeaderGroup; }
        }

        private void kryptonHeaderGroup_Resize(object sender, EventArgs e)
        {
            this.Size = kryptonHeaderGroup.Size;
        }
    }
}
