/*
 * Edits one phone number by hosting a sub-page chosen from the number's SubmitType: area/city
 * code, city exchange or contact name. Each sub-page is itself a PhoneNumberPage built on this
 * page's DataSourceContainer, so both edit the same PhoneNumber. The host takes over the
 * sub-page's bound controls and passes change notifications on to it. Protected helpers pass the
 * data source and the matching country, area or city reference property to BrowseEntityUtil for
 * the sub-pages to use.
 */
using System;
using System.Windows.Forms;
using System.Configuration;

using ComponentFactory.Krypton.Toolkit;

using Csla;
using Csla.Validation;

using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;

using jaltaRen.Framework.Common;
using jaltaRen.Routing.Common;

using YourSiteExplorer.ObjectModel;
using jaltaRen.CustomControls;

using YourSiteExplorer.Controls;
using YourSiteExplorer.Utils;

using YourSiteExplorer.ObjectModel.Types;

namespace YourSiteExplorer.Pages
{
    public partial class PhoneNumberPage : DataPageBase
    {
        public PhoneNumberPage()
        {
            InitializeComponent();
        }

        // Methods
        #region "Properties - Overrides"

        public jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumber DataSource
        {
            // The "as" cast gives null when the base data source is not a PhoneNumber.
            get { return base.DataSource as jaltaRen.Configuration.BusinessObjects.CallAccounting.PhoneNumber; }
        }

        public override DisplayLayout PageLayout
        {
            get
            {
                return DisplayLayout.Horizontal | DisplayLayout.Vertical;
            }
        }

        #endregion

        public override void LoadState()
        {
            // Clearing the panel first ensures that Controls[0] below is the sub-page created
            // during this load, not one left over from an earlier load.
            // The old sub-page is detached from the shared container before it is disposed, so
            // its disposal does not dispose the container that this page goes on using.
            while (this.pnlPhoneNumberControl.Controls.Count > 0)
            {
                // The loop ends because disposing a WinForms control removes it from its parent's
                // Controls. The cast requires every child of the panel to be a PhoneNumberPage.
                PhoneNumberPage oldPage = (PhoneNumberPage)this.pnlPhoneNumberControl.Controls[0];
                oldPage.DataSourceContainer = null;
                oldPage.Dispose();
            }
            this.pnlPhoneNumberControl.Controls.Clear();
            // The host hides its own header, header panel and information bar, and the sub-page's
            // header is updated after the load instead.
            this.HeaderVisible = false;
            this.panelBaseHeader.Visible = false;
            this.informationBarControl.Visible = false;
            this.ShowInformationBar = false;
            // SubmitType must be one of the three cases, because the code after base.LoadState
            // reads Controls[0] and needs a sub-page in the panel. The default case adds nothing.
            switch (this.DataSource.SubmitType)
            {
                case PhoneNumberClassification.AreaCityCode:
                    {
                        // Each case follows the same order: create the sub-page on the shared
                        // container, write back the SubmitType, load it, dock it, add it to the
                        // panel, then register its bound controls with this page.
                        AreaPhoneNumberPage areaPhoneNumberPage = new AreaPhoneNumberPage(this.DataSourceContainer);
                        DataSource.SubmitType = PhoneNumberClassification.AreaCityCode;
                        areaPhoneNumberPage.LoadState();
                        areaPhoneNumberPage.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.pnlPhoneNumberControl.Controls.Add(areaPhoneNumberPage);
                        AddBoundControls(areaPhoneNumberPage.BoundControlsInfo);
                        break;
                    }
                case PhoneNumberClassification.CityExchange:
                    {
                        // Same steps as the area case, using the city exchange sub-page.
                        CityPhoneNumberPage cityPhoneNumberPage = new CityPhoneNumberPage(this.DataSourceContainer);
                        DataSource.SubmitType = PhoneNumberClassification.CityExchange;
                        cityPhoneNumberPage.LoadState();
                        cityPhoneNumberPage.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.pnlPhoneNumberControl.Controls.Add(cityPhoneNumberPage);
                        AddBoundControls(cityPhoneNumberPage.BoundControlsInfo);
                        break;
                    }
                case PhoneNumberClassification.ContactName:
                    {
                        // Same steps as the area case, using the contact name sub-page.
                        ContactPhoneNumberPage contactPhoneNumberPage = new ContactPhoneNumberPage(this.DataSourceContainer);
                        DataSource.SubmitType = PhoneNumberClassification.ContactName;
                        contactPhoneNumberPage.LoadState();
                        contactPhoneNumberPage.Dock = System.Windows.Forms.DockStyle.Fill;
                        this.pnlPhoneNumberControl.Controls.Add(contactPhoneNumberPage);
                        AddBoundControls(contactPhoneNumberPage.BoundControlsInfo);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
            // The base load runs after the sub-page's bound controls are registered, so it covers
            // them too.
            base.LoadState();

            // The header and the disabled state are applied on the hosted sub-page, not on this
            // host.
            PhoneNumberPage page = (PhoneNumberPage)this.pnlPhoneNumberControl.Controls[0];
            page.updateHeader();
            page.enableFormByActiveState();
        }

        /// <summary>
        /// Empty hook for sub-pages to override; the host's ControlChanged calls it on the hosted
        /// sub-page.
        /// </summary>
        public virtual void PhoneNumberControlChanged(object sender, EventArgs e)
        { }

        /// <summary>
        /// A Template number shows the disabled panel; any other type hides it.
        /// </summary>
        public virtual void enableFormByActiveState()
        {
            if (this.DataSource.Type == PhoneNumberType.Template)
                this.ShowDisabledPanel();
            else
                this.HideDisabledPanel();
        }

        /// <summary>
        /// The base handling runs first, then the change goes on to the hosted sub-page, which must
        /// already have been added by LoadState.
        /// </summary>
        protected override void ControlChanged(object sender, EventArgs e)
        {
            base.ControlChanged(sender, e);

            ((PhoneNumberPage)this.pnlPhoneNumberControl.Controls[0]).PhoneNumberControlChanged(sender, e);
        }

        protected override void ActiveEntity_ValidationErrorNotify(object sender, ValidationErrorEventArgs e)
        {
            base.ActiveEntity_ValidationErrorNotify(sender, e);
            // The information bar stays hidden even after a validation error.
            this.informationBarControl.Visible = false;
        }

        protected override void InformationBarMessageLinkClicked(object sender, jaltaRen.Windows.Forms.Controls.InformationBarMessageLinkClickedEventArgs e)
        {
            // If the bar's Tag is a broken rule on Type, clicking the link sets the type to Local
            // and re-checks the disabled panel. A broken rule on any other property goes to the
            // base handler, and a missing or non-rule Tag does nothing.
            if (this.informationBarControl.Tag != null)
            {
                Csla.Validation.BrokenRule rule = this.informationBarControl.Tag as Csla.Validation.BrokenRule;
                if (rule != null)
                {
                    if (rule.Property == "Type")
                    {
                        this.DataSource.Type = PhoneNumberType.Local;
                        this.enableFormByActiveState();
                    }
                    else
                    {
                        base.InformationBarMessageLinkClicked(sender, e);
                    }
                }
            }
        }

        protected void LaunchCountrySelectionDialog()
        {
            BrowseEntityUtil.LaunchCountrySelectionDialog(this.DataSource, PhoneNumber.Properties.CountryCodeRefId);
        }

        protected void LaunchAreaSelectionDialog()
        {
            // The current CountryCodeRefId is passed along; the city dialog below likewise gets
            // the current AreaCodeRefId.
            BrowseEntityUtil.LaunchAreaSelectionDialog(this.DataSource, PhoneNumber.Properties.AreaCodeRefId, this.DataSource.CountryCodeRefId);
        }

        protected void LaunchCitySelectionDialog()
        {
            BrowseEntityUtil.LaunchCitySelectionDialog(this.DataSource, PhoneNumber.Properties.CityCodeRefId, this.DataSource.AreaCodeRefId);
        }

        protected void BindCountrySelector(EntityCollectionControl aCountrySelector, Control aRelatedControl)
        {
            // All three bind helpers pass this page, the selector, its related control and the
            // matching reference property, with false as the final argument.
            BrowseEntityUtil.BindCountrySelector(this, aCountrySelector, aRelatedControl, PhoneNumber.Properties.CountryCodeRefId, false);
        }

        protected void BindAreaSelector(EntityCollectionControl aSelector, Control aRelatedControl)
        {
            BrowseEntityUtil.BindAreaSelector(this, aSelector, aRelatedControl, PhoneNumber.Properties.AreaCodeRefId, false);
        }

        protected void BindCitySelector(EntityCollectionControl aSelector, Control aRelatedControl)
        {
            BrowseEntityUtil.BindCitySelector(this, aSelector, aRelatedControl, PhoneNumber.Properties.CityCodeRefId, false);
        }
    }
}
