/*
 * Edits one contact phone number: country, area and city selectors, plus a contact name, a number
 * and a hide-in-reports checkbox, all laid out in a table panel. Each bound control carries its
 * entity property name in its Tag, such as "ContactName" or "CityExchangeCode". LoadState pairs
 * each control with its label through the base binding helpers. The selectors cascade, so a change
 * higher up clears the choices below it, and each selector's LaunchSelectionDialog event opens the
 * matching base dialog. A change to the contact name refreshes the header.
 */
using System;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Controls;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    /// <summary>
    /// Contact Phone Number views are composed of direct or indirect associations with other top-level
    /// object views for proper modelling of phone number transformations.
    /// </summary>
    public partial class ContactPhoneNumberPage : PhoneNumberPage
    {
        /// <summary>
        /// Constructs an instanace of <see cref="ContactPhoneNumberPage"/>.
        /// </summary>
        public ContactPhoneNumberPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructs an instance of <see cref="ContactPhoneNumberPage"/> to defined 
        /// <see cref="DataSourceContainer"/>.
        /// </summary>
        /// <param name="container">The <see cref="IBusinessObjectContainer"/> that
        /// will contains this page.</param>
        public ContactPhoneNumberPage(IBusinessObjectContainer container)
            :this()
        {
            // This runs after this(), so the designer-built controls already exist when the
            // container is assigned.
            DataSourceContainer = container;
        }

        /// <summary>
        /// Virtual changed event for all child controls during a property update.
        /// </summary>
        /// <param name="aSender"></param>
        /// <param name="aArgs"></param>
        public override void PhoneNumberControlChanged(object aSender, EventArgs aArgs)
        {
            // Country is the top of the cascade. A new country clears both the area and city
            // selectors, then returns without updating the area prefix label.
            if(aSender == mSelectCountryControl)
            {
                //reset the state manually because the databind is cleared on 
                //the object during the event handler right after this.
                mSelectAreaControl.ResetState();
                mSelectCityControl.ResetState();
                return;
            }
            // An area change clears only the city and shows the area's city number in parentheses.
            // For example, an AreaCityNumber of 212 gives "(212)". Changes from any other sender
            // do nothing here.
            if (aSender == mSelectAreaControl)
            {
                //reset manually, same reason as above.
                mSelectCityControl.ResetState();
                //update the area city number label
                lblAreaCodePrefix.Text = string.Format(@"({0})", DataSource.AreaCityNumber);
            }
        }

        /// <summary>
        /// Loads state for the page.
        /// </summary>
        public override void LoadState()
        {
            // The three selectors are bound in cascade order, country then area then city, each
            // with the label that names it.
            HeaderVisible = true;
            //binds the top 3 selection sections to combos
            BindCountrySelector(mSelectCountryControl, lblCountry);
            BindAreaSelector(mSelectAreaControl, lblAreaCode);
            BindCitySelector(mSelectCityControl, lblCityName);

            //binds contact name
            AddBoundControl(new BindingInfo(txtContactName, false, true, lblContactName));

            //binds contact number (CityExchangeCode)
            AddBoundControl(new BindingInfo(txtContactNumber, false, true, lblContactNumber));
            //hide in report checkbox
            AddBoundControl(new BindingInfo(chkHideInReports, false, true, lblHideInReports));

            DisabledForNonEntAdminInTenanting();
        }

        #region Error Handling

        /// <summary>
        /// Overriden for custom validation output.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void ActiveEntity_ValidationErrorNotify(object sender, jaltaRen.Configuration.BusinessObjects.ValidationErrorEventArgs e)
        {
            // This replaces the base handling, so only the failed rule is passed on to the
            // information bar.
            UpdateInformationBar(e.Rule);
        }

        #endregion

        /// <summary>
        /// On datasource change update subheader
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            // The base handler runs for every change. Only a change to ContactName also refreshes
            // the header.
            base.OnDataSourceChanged(sender, e);
            if (e.ChangedPropertyName == "ContactName")
                updateHeader();
        }

        /// <summary>
        /// Update subheader.
        /// </summary>
        protected override void updateHeader()
        {
            // Heading and description both take the current text of the name box rather than the
            // entity value, so the header shows what has been typed.
            base.updateHeader(false, 
                              txtContactName.Text, 
                              txtContactName.Text, 
                              Resources.ContactName);
        }

        /// <summary>
        /// This is wired to the country selector's LaunchSelectionDialog in InitializeComponent.
        /// The area and city handlers below follow the same pattern.
        /// </summary>
        private void OnLaunchCountrySelectionDialog(object aSender, EventArgs aE)
        {
            LaunchCountrySelectionDialog();
        }

        private void OnLaunchAreaSelectionDialog(object aSender, EventArgs aE)
        {
            LaunchAreaSelectionDialog();
        }

        private void OnLaunchCitySelectionDialog(object aSender, EventArgs aE)
        {
            LaunchCitySelectionDialog();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when disposing is true. The base Dispose is
            // always called, whichever way this is reached.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContactPhoneNumberPage));
            this.lblCityName = new System.Windows.Forms.Label();
            this.lblContactNumber = new System.Windows.Forms.Label();
            this.lblAreaCode = new System.Windows.Forms.Label();
            this.lblCountry = new System.Windows.Forms.Label();
            this.txtContactName = new System.Windows.Forms.TextBox();
            this.lblContactName = new System.Windows.Forms.Label();
            this.txtContactNumber = new System.Windows.Forms.TextBox();
            this.lblAreaCodePrefix = new System.Windows.Forms.Label();
            this.chkHideInReports = new System.Windows.Forms.CheckBox();
            this.mSelectCountryControl = new EntityCollectionControl();
            this.mSelectAreaControl = new EntityCollectionControl();
            this.mSelectCityControl = new EntityCollectionControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.lblHideInReports = new System.Windows.Forms.Label();
            this.pnlPhoneNumberControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).BeginInit();
            this.panelContentContainer.SuspendLayout();
            this.panelBaseHeader.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlPhoneNumberControl
            // 
            this.pnlPhoneNumberControl.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.pnlPhoneNumberControl, "pnlPhoneNumberControl");
            // 
            // mUpdateInformationBarTimer
            // 
            this.mUpdateInformationBarTimer.Enabled = false;
            // 
            // mSyncIncompleteTimer
            // 
            this.mSyncIncompleteTimer.Enabled = false;
            // 
            // kryptonHeader
            // 
            resources.ApplyResources(this.kryptonHeader, "kryptonHeader");
            this.kryptonHeader.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Color2 = System.Drawing.Color.FromArgb(((int)(((byte)(153)))), ((int)(((byte)(180)))), ((int)(((byte)(209)))));
            this.kryptonHeader.StateCommon.Back.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.StateCommon.Back.Image")));
            this.kryptonHeader.StateCommon.Back.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TopRight;
            this.kryptonHeader.Values.Description = resources.GetString("kryptonHeader.Values.Description");
            this.kryptonHeader.Values.Heading = resources.GetString("kryptonHeader.Values.Heading");
            this.kryptonHeader.Values.Image = ((System.Drawing.Image)(resources.GetObject("kryptonHeader.Values.Image")));
            // 
            // informationBarControl
            // 
            this.informationBarControl.FixItVisible = true;
            resources.ApplyResources(this.informationBarControl, "informationBarControl");
            // 
            // panelContentContainer
            // 
            resources.ApplyResources(this.panelContentContainer, "panelContentContainer");
            // 
            // panelBaseHeader
            // 
            resources.ApplyResources(this.panelBaseHeader, "panelBaseHeader");
            // 
            // lblCityName
            // 
            resources.ApplyResources(this.lblCityName, "lblCityName");
            this.tableLayoutPanel1.SetColumnSpan(this.lblCityName, 2);
            this.lblCityName.Name = "lblCityName";
            // 
            // lblContactNumber
            // 
            resources.ApplyResources(this.lblContactNumber, "lblContactNumber");
            this.lblContactNumber.Name = "lblContactNumber";
            // 
            // lblAreaCode
            // 
            resources.ApplyResources(this.lblAreaCode, "lblAreaCode");
            this.tableLayoutPanel1.SetColumnSpan(this.lblAreaCode, 2);
            this.lblAreaCode.Name = "lblAreaCode";
            // 
            // lblCountry
            // 
            resources.ApplyResources(this.lblCountry, "lblCountry");
            this.tableLayoutPanel1.SetColumnSpan(this.lblCountry, 2);
            this.lblCountry.Name = "lblCountry";
            // 
            // txtContactName
            // 
            resources.ApplyResources(this.txtContactName, "txtContactName");
            this.txtContactName.Name = "txtContactName";
            this.txtContactName.Tag = "ContactName";
            // 
            // lblContactName
            // 
            resources.ApplyResources(this.lblContactName, "lblContactName");
            this.tableLayoutPanel1.SetColumnSpan(this.lblContactName, 2);
            this.lblContactName.Name = "lblContactName";
            // 
            // txtContactNumber
            // 
            resources.ApplyResources(this.txtContactNumber, "txtContactNumber");
            this.txtContactNumber.Name = "txtContactNumber";
            this.txtContactNumber.Tag = "CityExchangeCode";
            // 
            // lblAreaCodePrefix
            // 
            resources.ApplyResources(this.lblAreaCodePrefix, "lblAreaCodePrefix");
            this.lblAreaCodePrefix.Name = "lblAreaCodePrefix";
            // 
            // chkHideInReports
            // 
            resources.ApplyResources(this.chkHideInReports, "chkHideInReports");
            this.chkHideInReports.Name = "chkHideInReports";
            this.chkHideInReports.Tag = "HideInReports";
            this.chkHideInReports.UseVisualStyleBackColor = true;
            // 
            // mSelectCountryControl
            // 
            this.mSelectCountryControl.CustomHandlingOfClear = false;
            resources.ApplyResources(this.mSelectCountryControl, "mSelectCountryControl");
            this.mSelectCountryControl.Name = "mSelectCountryControl";
            this.mSelectCountryControl.ShowClearButton = false;
            this.mSelectCountryControl.Tag = "CountryCodeRefId";
            this.mSelectCountryControl.LaunchSelectionDialog += new System.EventHandler(this.OnLaunchCountrySelectionDialog);
            // 
            // mSelectAreaControl
            // 
            this.mSelectAreaControl.CustomHandlingOfClear = false;
            resources.ApplyResources(this.mSelectAreaControl, "mSelectAreaControl");
            this.mSelectAreaControl.Name = "mSelectAreaControl";
            this.mSelectAreaControl.ShowClearButton = false;
            this.mSelectAreaControl.Tag = "AreaCodeRefId";
            this.mSelectAreaControl.LaunchSelectionDialog += new System.EventHandler(this.OnLaunchAreaSelectionDialog);
            // 
            // mSelectCityControl
            // 
            this.mSelectCityControl.CustomHandlingOfClear = false;
            resources.ApplyResources(this.mSelectCityControl, "mSelectCityControl");
            this.mSelectCityControl.Name = "mSelectCityControl";
            this.mSelectCityControl.ShowClearButton = false;
            this.mSelectCityControl.Tag = "CityCodeRefId";
            this.mSelectCityControl.LaunchSelectionDialog += new System.EventHandler(this.OnLaunchCitySelectionDialog);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.lblAreaCodePrefix, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblHideInReports, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.mSelectCityControl, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblContactNumber, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblContactName, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.mSelectCountryControl, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblCityName, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.mSelectAreaControl, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtContactNumber, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblAreaCode, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtContactName, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblCountry, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkHideInReports, 2, 5);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // lblHideInReports
            // 
            resources.ApplyResources(this.lblHideInReports, "lblHideInReports");
            this.tableLayoutPanel1.SetColumnSpan(this.lblHideInReports, 2);
            this.lblHideInReports.Name = "lblHideInReports";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ContactPhoneNumberPage";
            this.pnlPhoneNumberControl.ResumeLayout(false);
            this.pnlPhoneNumberControl.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mSyncIncompleteTimer)).EndInit();
            this.panelContentContainer.ResumeLayout(false);
            this.panelBaseHeader.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
