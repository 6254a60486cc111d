/*
 * Default base for ribbon user controls. Licensing always passes, no restrictions apply, there are
 * no tooltip-linked controls, and the app-context hooks do nothing until a subclass overrides
 * them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using jaltaRen.Configuration.EnterpriseServices.Management.Types;

using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Controls.EnterpriseRibbonControls
{
	public class RibbonControlBase : UserControl, ILicensedControl, IRespondToAppContext
	{
		/// <summary>
		/// A new empty list is returned on each read.
		/// </summary>
		[Browsable(false)]
		public virtual List<Control> SuperToolTipLinkableControls => new List<Control>();

		#region Licensing
		public virtual bool isLicensingRequirementMet(LicenseInformation info)
		{
			return true;
		}

		public virtual void applyLicensingRestrictions(LicenseInformation info)
		{
		}
		#endregion

		#region Event Handlers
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
    }
}
