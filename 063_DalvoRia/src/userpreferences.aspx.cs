/*
 * Shows the signed-in user's preferred language and saves a new choice. On the first request it
 * sets the localized labels, fills the language list sorted by name, and selects the language
 * stored in the user's preferences. On save it writes the chosen language to those preferences and
 * to the matching employee record if one exists. It then stores the language in the session,
 * switches the page culture, and redraws the labels and list in the new language.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;

namespace DalvoRia
{
    public class userpreferences : BaseSecurityAccessWebSite, System.Web.SessionState.IRequiresSessionState
    {
        #region Controls

        private HtmlInputSubmit btnSave_field;

        protected virtual HtmlGenericControl spnIntroMessage { get; set; }
        protected virtual HtmlGenericControl spnPrefLangDesc { get; set; }
        protected virtual HtmlGenericControl spnMyPrefLang { get; set; }
        protected virtual DropDownList cboUserLanguage { get; set; }
        protected virtual Label lblSuccess { get; set; }

        protected virtual HtmlInputSubmit btnSave
        {
            get { return btnSave_field; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set
            {
                // The same handler is detached from the old button before being attached to the
                // new one, so ServerClick never fires twice for one control.
                EventHandler handler = btnSave_ServerClick;
                if (btnSave_field != null)
                    btnSave_field.ServerClick -= handler;

                btnSave_field = value;

                if (btnSave_field != null)
                    btnSave_field.ServerClick += handler;
            }
        }

        protected virtual HtmlInputReset btnReset { get; set; }

        protected System.Web.Profile.DefaultProfile Profile => (System.Web.Profile.DefaultProfile)Context.Profile;
        protected ASP.global_asax ApplicationInstance => (ASP.global_asax)Context.ApplicationInstance;
        public new global::DalvoRia.MasterPage Master => (global::DalvoRia.MasterPage)base.Master;

        #endregion

        public userpreferences()
        {
            Load += new EventHandler(Page_Load);
            Init += new EventHandler(Page_Init);
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
        }

        private void Page_Init(object sender, EventArgs e)
        {
            InitializeComponent();
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // Only the first request fills the form, so on a postback the user's pick in the list
            // stays in place for the save handler to read.
            if (!IsPostBack)
            {
                SetUpFormLanguage();
                // The list must be filled before SetUpUserPreferences runs, because selecting a
                // language looks up an existing item.
                LoadUserLanguageDropDown();
                SetUpUserPreferences();
            }
        }

        private void SetUpUserPreferences()
        {
            // get the users preferences that are stored in the database
            jaltaRen.Configuration.UserPreferences.Business.IndividualUserPreferences _individualUserPreferences = new jaltaRen.Configuration.UserPreferences.Business.IndividualUserPreferences(SiteConfig.getConnectionString(), LoginHelper.GetSessionUserKey());
            // The enum's numeric value, turned into text, is matched against the item values; a
            // key of 3 looks for "3".
            SetComboSelectedLanguage(Conversions.ToString((int)_individualUserPreferences.LanguageKey));
            _individualUserPreferences = null;
        }

        private void SetComboSelectedLanguage(string sLangCode)
        {
            // The current selection is cleared first, as a DropDownList with two selected items
            // cannot render. An empty list, or a code with no matching item, gives a null here and
            // throws.
            cboUserLanguage.SelectedItem.Selected = false;
            cboUserLanguage.Items.FindByValue(sLangCode).Selected = true;
        }

        private void LoadUserLanguageDropDown()
        {
            var dv = new DataView(LookupHelper.getAllLanguages());
            // Sorting on the LanguageName column orders the list by the language's name.
            dv.Sort = "LanguageName";
            cboUserLanguage.DataSource = dv;
            cboUserLanguage.DataBind();
        }

        public void SetUpFormLanguage()
        {
            // These strings resolve in the current UI culture, so calling this again after the
            // culture changes redraws them in the new language.
            Page.Title = Resources.ZENVAFENWebstrings._250;

            spnIntroMessage.InnerHtml = Resources.ZENVAFENWebstrings._1766;
            spnPrefLangDesc.InnerHtml = Resources.ZENVAFENWebstrings._254;
            spnMyPrefLang.InnerHtml = Resources.ZENVAFENWebstrings._255;
            btnSave.Value = Resources.ZENVAFENWebstrings._191;
            btnReset.Value = Resources.ZENVAFENWebstrings._81;
        }

        private void btnSave_ServerClick(object sender, EventArgs e)
        {
            // get employee
            jaltaRen.Configuration.BusinessObjects.Employee employee;
            // FirstItem gives the first employee whose ID matches the session employee key, or
            // null if none matches, which the check below allows for.
            var employeeCollection = new EmployeeCollection().Where<Guid>(Employee.Properties.ID, LoginHelper.GetSessionEmployeeKey()).Load();
            employee = CollectionUtil.FirstItem<Employee>(employeeCollection);

            // Get the users settings that we just saved, and save that into the Session.
            jaltaRen.Configuration.UserPreferences.Business.IndividualUserPreferences _individualUserPreferences = new jaltaRen.Configuration.UserPreferences.Business.IndividualUserPreferences(SiteConfig.getConnectionString(), LoginHelper.GetSessionUserKey());
            // The selected item's value is read as an integer and cast to the Languages enum; text
            // that is not a number throws here.
            _individualUserPreferences.LanguageKey = (jaltaRen.Lookup.Languages)(Conversions.ToInteger(cboUserLanguage.SelectedItem.Value));
            _individualUserPreferences.Update();

            if (employee is not null)
            {
                // The employee's language is found from the preference's culture string and not
                // from the list value.
                employee.Language = jaltaRen.Lookup.Utility.getLanguageEnumForCultureString(_individualUserPreferences.LanguageCode);
                employee.Save();
            }

            DalvoRia.Utility.SetSessionLangCode(_individualUserPreferences.LanguageCode);

            LoginHelper.SetUserPreferencesToSession(_individualUserPreferences);

            // make sure all resources get updated, so set the culture to the new value.
            UICulture = DalvoRia.Utility.getSessionLangCode();
            // Setting both cultures before the form is redrawn makes the rest of this request read
            // resources in the chosen language.
            Culture = DalvoRia.Utility.getSessionLangCode();

            // reset contents of this form to the correct language
            SetUpFormLanguage();

            // reset dropdown box contents with correct language code in selected field
            LoadUserLanguageDropDown();
            // Binding the list again replaces its items, so the selection is set once more from
            // the session language code.
            SetComboSelectedLanguage(Conversions.ToString((int)DalvoRia.Utility.GetLookupLanguageEnumForSessionLangCode()));

            // muck about with the label here
            lblSuccess.Text = ResourceHelper.getResString(256);
        }
    }
}
