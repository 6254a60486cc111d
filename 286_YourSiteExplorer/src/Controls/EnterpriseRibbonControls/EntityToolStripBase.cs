/*
 * A vertical tool strip whose entity-aware items share one data source and one save override.
 * Setting either value here passes it on to each EntityToolStripItemBase. Each item then forwards
 * it to its hosted EntityControlBase.
 */
using System.Linq;
using System.Collections.Generic;

using jaltaRen.Configuration.BusinessObjects;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Controls.EnterpriseRibbonControls
{
    public class EntityToolStripBase : RibbonToolStripBase
    {
		#region Public Properties
		/// <summary>
		/// The getter reports the first entity item's override, or null when there are none. The
		/// setter assigns the same delegate to every entity item.
		/// </summary>
		public EntityControlBase.SaveEntityDelegate EntitySaveOverride
		{
			get
			{
                var items = m_items.OfType<EntityToolStripItemBase>().ToList();
                return items.Count > 0 ? items[0].EntitySaveOverride : null;
            }
			set
			{
                var items = m_items.OfType<EntityToolStripItemBase>().ToList();
                foreach (EntityToolStripItemBase item in items)
                {
                    item.EntitySaveOverride = value;
                }
            }
		}
        #endregion

        /// <summary>
        /// Items are upcast so the base constructor can stack and size them.
        /// </summary>
        public EntityToolStripBase(IEnumerable<EntityToolStripItemBase> childToolStripItems)
            : base(childToolStripItems.Cast<RibbonToolStripItemBase>().ToList())
        {
        }

        #region Public Virtuals
        /// <summary>
        /// This ends in each hosted control's DataSource setter, so the licensing check and null
        /// handling there apply per item.
        /// </summary>
        public virtual void InitializeDataSourceLink( IEntity dataSource )
        {
            var items = m_items.OfType<EntityToolStripItemBase>().ToList();
            foreach (EntityToolStripItemBase item in items)
            {
                item.InitializeDataSourceLink(dataSource);
            }
        }
		#endregion
    }
}
