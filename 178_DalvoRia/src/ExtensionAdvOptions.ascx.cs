/*
 * Shows a radio list of advanced extension options (none, resilient, costed, or costed and
 * resilient), localizes it, and trims it to what the media node and the call-accounting licenses
 * allow. Page_Load sets the text first. It then removes both resilient items unless the node flag
 * stored in ViewState is true, disables the costed item outside Edit mode when no licenses remain,
 * and hides the fieldset when only one item is left. The parent passes the node's resilience
 * through MediaNodeResiliant and sets a selection with SelectedOption. It reads the result back
 * through IsResiliant, IsCosted and IsApplyToAllExtensions, and Page_PreRender repeats the
 * resilience trim with the stored flag.
 */
using System;
using System.Web.UI;

namespace DalvoRia
{
    public class usercontrols_ExtensionAdvOptions : UserControl
    {
	
   /// <summary>
   /// Mode starts as AddNew (0) unless the parent sets it, and only Edit changes behavior, in
   /// SetUpPageForResiliant.
   /// </summary>
   public enum StateManagement
        {
            AddNew=0,
            Edit=1,
        }
        private StateManagement m_mode;

        /// <summary>
        /// These numbers are the radio item values: every lookup searches for the number as a
        /// string, e.g. ExtCostedResiliant as "3".
        /// </summary>
        public enum AdvOptions
        {
            None = 0,
            Resiliant_6110 = 1,
            ExtCostedNoneResiliant = 2,
            ExtCostedResiliant = 3,
        }
        
        /// <summary>
        /// Set in Page_Load from the hosting page, which must be a BaseWebForm or the cast throws;
        /// the license queries read it, so they only work from Page_Load on.
        /// </summary>
        private BaseWebForm basePage;

        protected System.Web.UI.HtmlControls.HtmlGenericControl lng_optionsTitle;
        protected System.Web.UI.WebControls.RadioButtonList rdolist_Options;
        protected System.Web.UI.HtmlControls.HtmlGenericControl lblCostingExtensionsRemaining;
        protected System.Web.UI.WebControls.CheckBox chkApplyToAll;
        protected System.Web.UI.HtmlControls.HtmlGenericControl fld_advOptions;
        protected System.Web.UI.WebControls.Panel pnl_Advoptions;

        public usercontrols_ExtensionAdvOptions()
        {
            this.PreRender += new EventHandler(this.Page_PreRender);
            this.Load += new System.EventHandler(this.Page_Load);
        }

        /// <summary>
        /// Hides the base Profile and ApplicationInstance with typed casts of the current context's
        /// objects; a cast throws if the context holds another type.
        /// </summary>
        new protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }
        new protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

		protected void Page_Load(object sender, System.EventArgs e)
		{
            EnableViewState = false;

            // Put user code to initialize the page here
            basePage = (BaseWebForm)Page;

            // Set up the language
            SetUpFormLanguage();
            SetUpPageForResiliant();

		}

        /// <summary>
        /// Sets up the form text for language support.
        /// </summary>
        private void SetUpFormLanguage()
        {
            lng_optionsTitle.InnerHtml = Resources.ZENVAFENWebstrings.AdvanceOption_Title;
            lblCostingExtensionsRemaining.InnerHtml = string.Format(Resources.ZENVAFENWebstrings._2084, basePage.LicenseManager.GetAllocation().RemainingCallAccountingExtensionLicenses);
            chkApplyToAll.Text = Resources.ZENVAFENWebstrings._2026;

            for (int i = 0; i <= rdolist_Options.Items.Count - 1; i++)
            {
                // Enum.Parse accepts enum names or numbers, so every item value in the markup must
                // match an AdvOptions member or this throws. Only None and ExtCostedNoneResiliant
                // get localized text; the resilient items keep their markup text.
                var val = (AdvOptions)(int)Enum.Parse(typeof(AdvOptions), rdolist_Options.Items[i].Value);
                if (val == AdvOptions.None)
                    rdolist_Options.Items[i].Text = Resources.ZENVAFENWebstrings._1120;
                else if (val == AdvOptions.ExtCostedNoneResiliant)
                    rdolist_Options.Items[i].Text = Resources.ZENVAFENWebstrings._2025;
            }  
        }


        /// <summary>
        /// Controls what options reactor should account for
        /// for resiliant extension
        /// </summary>
        private void SetUpPageForResiliant()
        {
            // Both resilient choices are removed on load unless the media node is resilient, so
            // only then can they stay in the list.
            if (!NodeResiliant)
            {
                // NodeResiliant reads false while its ViewState entry is unset, so the resilient
                // items are gone after load. Nothing adds items back, so a later
                // MediaNodeResiliant(true) in the same request cannot restore them.
                RemoveItem(AdvOptions.Resiliant_6110);

                RemoveItem(AdvOptions.ExtCostedResiliant);
            }

            //if we have no CA licenses, hide the remaining licenses label
            if (basePage.LicenseManager.IsLicensedForCallAccounting)
            {
                //handle edit mode
                if (this.Mode != StateManagement.Edit && basePage.LicenseManager.GetAllocation().RemainingCallAccountingExtensionLicenses <= 0) //disable 
                {
                    // Outside Edit mode, with zero or fewer licenses left, the costed item stays
                    // visible but cannot be picked; in Edit mode it stays enabled.
                    DisableItem(AdvOptions.ExtCostedNoneResiliant);
                }

            }
            else
            {
                lblCostingExtensionsRemaining.Visible = false;
            }

            //hide extension advance option list, if no option available
            if (rdolist_Options.Items.Count == 1)
            {
                // Disabled items still count here. With four items in the markup and a
                // non-resilient node, two remain and the fieldset stays visible; it hides only
                // when a single item is left.
                fld_advOptions.Visible = false;
            }
        }

        /// <summary>
        /// Looks the item up by its numeric value and ignores an absent item, so removing the same
        /// option twice does nothing more; DisableItem skips absent items the same way.
        /// </summary>
        private void RemoveItem(AdvOptions itemValue)
        {
            if (rdolist_Options.Items.FindByValue(((int)itemValue).ToString()) != null)
            {
                rdolist_Options.Items.Remove(rdolist_Options.Items.FindByValue(((int)itemValue).ToString()));
            }
        }

        private void DisableItem(AdvOptions itemValue)
        {
            if (rdolist_Options.Items.FindByValue(((int)itemValue).ToString()) != null)
            {
                rdolist_Options.Items.FindByValue(((int)itemValue).ToString()).Enabled = false;
            }
        }

        //Call from parent, when need to show the correct option selected
        public void SelectedOption(bool isResiliant, bool isCosted)
        {
            // The matching item must still be in the list. FindByValue returns null for a removed
            // item, e.g. isResiliant true on a non-resilient node, and the Selected assignment
            // then throws.
            if (isResiliant && isCosted)
            {
                rdolist_Options.Items.FindByValue(((int) AdvOptions.ExtCostedResiliant).ToString()).Selected = true; //Resiliant and Costed
            }
            else if (isResiliant)
            {
                rdolist_Options.Items.FindByValue(((int) AdvOptions.Resiliant_6110).ToString()).Selected = true;  //Resiliant
            }
            else if (isCosted)
            {
                rdolist_Options.Items.FindByValue(((int)AdvOptions.ExtCostedNoneResiliant).ToString()).Selected = true; //Costed
            }
            else
            {
                rdolist_Options.Items.FindByValue(((int) AdvOptions.None).ToString()).Selected = true; //None
            }
        }


        //Call from parent to check, if the extension is resiliant
        public bool IsResiliant()
        {
            // Resilient means either resilient item is selected; each lookup is null-checked
            // because these items may have been removed. With ExtCostedResiliant selected, both
            // IsResiliant and IsCosted return true, matching SelectedOption(true, true).
            if (rdolist_Options.Items.FindByValue(((int)AdvOptions.Resiliant_6110).ToString()) != null && rdolist_Options.Items.FindByValue(((int)AdvOptions.Resiliant_6110).ToString()).Selected)
            {
                return true;
            }
            else if (rdolist_Options.Items.FindByValue(((int)AdvOptions.ExtCostedResiliant).ToString()) != null && rdolist_Options.Items.FindByValue(((int)AdvOptions.ExtCostedResiliant).ToString()).Selected)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //Call from parent to check, if the extension is costed
        public bool IsCosted()
        {
            // Costed covers ExtCostedNoneResiliant and ExtCostedResiliant; an item missing from
            // the list counts as not selected.
            if (rdolist_Options.Items.FindByValue(((int)AdvOptions.ExtCostedNoneResiliant).ToString()) != null && rdolist_Options.Items.FindByValue(((int)AdvOptions.ExtCostedNoneResiliant).ToString()).Selected)
            {
                return true;
            }
            else if (rdolist_Options.Items.FindByValue(((int)AdvOptions.ExtCostedResiliant).ToString()) != null && rdolist_Options.Items.FindByValue(((int)AdvOptions.ExtCostedResiliant).ToString()).Selected)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //Need to call this first before any other functions in this class are called.
        public void MediaNodeResiliant(bool mediaResilient)
        {
            // Same trim as in SetUpPageForResiliant. The flag is stored last, so Page_PreRender
            // can apply it again.
            if (!mediaResilient)
            {
                RemoveItem(AdvOptions.Resiliant_6110);
                RemoveItem(AdvOptions.ExtCostedResiliant);
            }


            //hide extension advance option list, if no option available
            if (rdolist_Options.Items.Count == 1)
            {
                fld_advOptions.Visible = false;
            }

            NodeResiliant = mediaResilient;         
        }

        public StateManagement Mode
        {
            set
            {
                m_mode=value;
            }
            get
            {
                return m_mode;
            }
        }

        public System.Web.UI.WebControls.Unit Width
        {
            set { pnl_Advoptions.Width = value; }
        }

        public System.Web.UI.WebControls.Unit Height
        {
            set { pnl_Advoptions.Height = value; }
        }

        

        /// <summary>
        /// Setting true shows the panel with CSS display block, and false hides it with display
        /// none.
        /// </summary>
        public bool Disable
        {
            get
            {
                return rdolist_Options.Enabled;
            }
            set
            {
                if (value)
                {
                    pnl_Advoptions.Style["display"] = "block";
                }
                else
                {
                    pnl_Advoptions.Style["display"] = "none";
                }

            }	


        }


        /// <summary>
        /// Reflects the checkbox state; ApplytoAllDisplay controls whether the checkbox is shown at
        /// all.
        /// </summary>
        public bool IsApplyToAllExtensions
        {
            get
            {
                return chkApplyToAll.Checked;
            }
        }

        public bool ApplytoAllDisplay
        {
            get
            {
                return chkApplyToAll.Visible;
            }
            set
            {
                chkApplyToAll.Visible = value;
            }
        }

        /// <summary>
        /// Kept in ViewState under "nodeResiliant"; a missing entry reads as false, which makes
        /// both load and prerender remove the resilient items.
        /// </summary>
        private bool NodeResiliant
        {
            get
            {
                if (ViewState["nodeResiliant"] == null)
                {
                    return false;
                }
                else
                {
                    return Convert.ToBoolean(ViewState["nodeResiliant"]);
                }
            }
            set
            {
                ViewState["nodeResiliant"] = value;
            }
        }

        //Makes sure that resiliant options are only shown if the media node is resiliant
        protected void Page_PreRender(object sender, EventArgs e)
        {
            // Runs after Load and postback events, applying the trim and fieldset hiding again
            // with whatever flag MediaNodeResiliant last stored.
            MediaNodeResiliant(NodeResiliant);
        }

    }
}
