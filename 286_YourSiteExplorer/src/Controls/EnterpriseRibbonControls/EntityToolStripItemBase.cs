/*
 * Hosts an EntityControlBase in a tool strip and passes the save override and the data source
 * straight through to it.
 */
using System.Windows.Forms;

using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer.Controls.EnterpriseRibbonControls
{
    public class EntityToolStripItemBase : RibbonToolStripItemBase
    {
		/// <summary>
		/// The cast cannot fail for items built through this constructor, because it only accepts
		/// an EntityControlBase.
		/// </summary>
		protected EntityControlBase m_HostedEnterpriseControl => (EntityControlBase)m_HostedControl;

		#region Public Properties
		public EntityControlBase.SaveEntityDelegate EntitySaveOverride
		{
			get => m_HostedEnterpriseControl.EntitySaveOverride;
            set => m_HostedEnterpriseControl.EntitySaveOverride = value;
        }
		#endregion

        public EntityToolStripItemBase(EntityControlBase control)
            : base(control)
        {
            Dock = DockStyle.Fill;
            Control.Dock = DockStyle.Fill;
            // A control with a minimum width of 164 gives an item width of 174.
            Width = Control.MinimumSize.Width + 10;
        }

		#region Public virtuals
		public virtual void InitializeDataSourceLink(IEntity dataSource)
		{
			m_HostedEnterpriseControl.InitializeDataSourceLink(dataSource);
		}
		#endregion
    }
}
