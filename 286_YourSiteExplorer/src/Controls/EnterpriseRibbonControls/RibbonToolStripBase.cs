/*
 * Tool strip that stacks its ribbon items vertically and takes the width of the widest one. Its
 * licensing and app-context members are no-op defaults for subclasses. The parameterless
 * constructor leaves m_items unset and adds no items.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Common;

using Syncfusion.Windows.Forms.Tools;

namespace YourSiteExplorer.Controls.EnterpriseRibbonControls
{
    public class RibbonToolStripBase : ToolStripEx, ILicensedControl, IRespondToAppContext
    {
        /// <summary>
        /// Keeps the items passed to the constructor, so subclasses can reach them by their
        /// concrete type.
        /// </summary>
        protected List<RibbonToolStripItemBase> m_items;

        public RibbonToolStripBase()
        {
        }
        
        public RibbonToolStripBase(List<RibbonToolStripItemBase> childToolStripItems)
        {
            m_items = childToolStripItems;
            // Overflow is turned off and the grip hidden, so every item stays in the stacked
            // column.
            LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;            
            CanOverflow = false;
            GripStyle = ToolStripGripStyle.Hidden;

            foreach (RibbonToolStripItemBase ts in m_items)
            {
                // The width only grows: with items 174 and 120 wide, the strip ends at least 174
                // wide.
                Width = Width < ts.Width ? ts.Width : Width;
                Items.Add(ts);
            }
        }

		#region Event Handling and Licensing

		public virtual bool isLicensingRequirementMet(LicenseInformation info)
        {
            return true;
        }

        public virtual void applyLicensingRestrictions(LicenseInformation info)
        {
		}

		public virtual void OnAppContext_Changed(object sender, System.EventArgs args)
		{

		}

        public virtual void HookAppResponse()
        {
        }

        public virtual void UnhookAppResponse()
        {
        }
		#endregion
    }
}
