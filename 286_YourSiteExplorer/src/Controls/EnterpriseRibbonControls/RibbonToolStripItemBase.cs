/*
 * Wraps a RibbonControlBase as a tool strip item that fills its slot. Licensing questions go to
 * the hosted control. The app-context members are empty defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;

using jaltaRen.Common;


namespace YourSiteExplorer.Controls.EnterpriseRibbonControls
{
    public class RibbonToolStripItemBase : ToolStripControlHost, ILicensedControl, IRespondToAppContext
	{
		[Browsable(false)]
		public virtual List<Control> SuperToolTipLinkableControls => m_HostedControl.SuperToolTipLinkableControls;

		/// <summary>
		/// The `as` cast yields null only for a hosted control that is not a RibbonControlBase,
		/// which the constructor's parameter type rules out.
		/// </summary>
		protected RibbonControlBase m_HostedControl => Control as RibbonControlBase;

		public RibbonToolStripItemBase(RibbonControlBase control)
            : base(control)
        {
            // Both the item and its control fill the available space. The width adds 10 to the
            // control's minimum, for example 100 becomes 110.
            Dock = DockStyle.Fill;
            Control.Dock = DockStyle.Fill;
            Width = Control.MinimumSize.Width + 10;
        }

		#region Public Virtuals

		#region Licensing and Event Handling

		/// <summary>
		/// The hosted control decides. Applying restrictions is left empty here.
		/// </summary>
		public virtual bool isLicensingRequirementMet(jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation info)
        {
            return m_HostedControl.isLicensingRequirementMet(info);
        }

        public virtual void applyLicensingRestrictions(jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation info)
        {
        }

		public virtual void OnAppContext_Changed(object sender, EventArgs args)
		{

		}

		public virtual void HookAppResponse()
		{
		}

		public virtual void UnhookAppResponse()
		{
		}

        #endregion

        #endregion
    }
}
