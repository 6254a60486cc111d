/*
 * Lets a user create or edit one auto-acknowledgment response, a description plus a body, stored
 * through ExchangeResponse. On the first request it reads a GUID from the "ID" query string: a
 * non-empty key loads that record and selects Edit mode, otherwise AddNew is selected. The record
 * key and the save mode are kept in ViewState so that later postbacks know what to save. Saving
 * either inserts a record and then switches to Edit, or updates the existing one. Either way the
 * key is written to the hidden NewID field, which the apply button's client script returns to the
 * opening window.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;

namespace DalvoRia
{
    public class ManageAutoAcknowledgment : System.Web.UI.UserControl
    {

#region " Controls "

        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblHeading { get; set; }
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblDescription { get; set; }
        protected virtual System.Web.UI.WebControls.TextBox txtDescription { get; set; }
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblSaved { get; set; }
        protected virtual System.Web.UI.HtmlControls.HtmlGenericControl lblBody { get; set; }

        protected virtual System.Web.UI.WebControls.TextBox txtBody { get; set; }

        /// <summary>
        /// The setter removes the handler from the old button before adding it to the new one, so
        /// replacing the control never leaves the handler attached twice. btnAdd and btnSave below
        /// use the same pattern.
        /// </summary>
        protected virtual System.Web.UI.HtmlControls.HtmlInputButton btnApply
        {
            get { return _btnApply; }
            set
            {
                if (_btnApply != null)
                {
                    _btnApply.ServerClick -= btnApply_ServerClick;
                }

                _btnApply = value;
                if (_btnApply != null)
                {
                    _btnApply.ServerClick += btnApply_ServerClick;
                }
            }
        }
        private System.Web.UI.HtmlControls.HtmlInputButton _btnApply;

        protected virtual System.Web.UI.WebControls.Button btnAdd
        {
            get { return _btnAdd; }
            set
            {
                if (_btnAdd != null)
                {
                    _btnAdd.Click -= btnAdd_Click;
                }

                _btnAdd = value;
                if (_btnAdd != null)
                {
                    _btnAdd.Click += btnAdd_Click;
                }
            }
        }
        private System.Web.UI.WebControls.Button _btnAdd;

        protected virtual System.Web.UI.WebControls.Button btnSave
        {
            get { return _btnSave; }
            set
            {
                if (_btnSave != null)
                {
                    _btnSave.Click -= btnSave_Click;
                }

                _btnSave = value;
                if (_btnSave != null)
                {
                    _btnSave.Click += btnSave_Click;
                }
            }
        }
        private System.Web.UI.WebControls.Button _btnSave;

        protected virtual System.Web.UI.HtmlControls.HtmlInputHidden NewID { get; set; }
        protected virtual PFServerSideValidator ucServerValidate { get; set; }
        protected virtual System.Web.UI.WebControls.RequiredFieldValidator valDescription { get; set; }
        protected virtual System.Web.UI.WebControls.RequiredFieldValidator valBody { get; set; }
        protected virtual System.Web.UI.WebControls.ValidationSummary valSummary { get; set; }

        protected System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return (System.Web.Profile.DefaultProfile)Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)Context.ApplicationInstance;
            }
        }

#endregion

#region " Windows Forms Designer generated code "

        /// <summary>
        /// Load and Init are hooked up in the constructor so that every instance handles them.
        /// ACKID is the ViewState key that AcknowledgeID uses.
        /// </summary>
        public ManageAutoAcknowledgment()
        {
            Load += Page_Load;
            Init += Page_Init;

            ACKID = "ID";
        }

        // NOTE: The following procedure is required by the Web Form Designer
        // It can be modified using the Web Form Designer.  
        // Do not modify it using the code editor.

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }

        private void Page_Init(object sender, EventArgs e)
        {

            // CODEGEN: This method call is required by the Web Form Designer
            // Do not modify it using the code editor.
            InitializeComponent();
        }

#endregion

        private const string VIEWSTATE_SAVEMODE = "SaveMode";
        private const string VIEWSTATE_PKEY = "PKEY";

        private const int RESOURCE_BODY = 272;
        private const int RESOURCE_RESPONSE = 271;
        private const int RESOURCE_EDIT_RESPONSE = 438;
        private const int RESOURCE_ADD_RESPONSE = 772;

        private string ACKID;
        /// <summary>
        /// The value is stored as the GUID's string form and parsed again when read. A read
        /// therefore needs a value already set under ACKID in ViewState.
        /// </summary>
        public System.Guid AcknowledgeID
        {
            get
            {
                System.Guid _AcknowledgeIDRet = default;
                _AcknowledgeIDRet = new System.Guid(ViewState[ACKID].ToString());
                return _AcknowledgeIDRet;
            }
            set
            {
                ViewState[ACKID] = value.ToString();
            }
        }

        private enum StateManagement
        {
            AddNew,
            Edit
        }

        /// <summary>
        /// The query string is read only on the first request. Postbacks take the key and the mode
        /// from ViewState instead.
        /// </summary>
        private void Page_Load(object sender, EventArgs e)
        {

            if (!IsPostBack)
            {
                var PKEY = Utility.GetGuidFromString(Request.QueryString["ID"]);
                // The key is stored before getData runs because getData reads it back from
                // ViewState rather than taking a parameter.
                ViewState[VIEWSTATE_PKEY] = PKEY.ToString();
                // An empty GUID means no existing record, so the form starts blank in AddNew mode.
                if (!PKEY.Equals(System.Guid.Empty))
                {
                    getData();
                    ViewState[VIEWSTATE_SAVEMODE] = StateManagement.Edit;
                }
                else
                {
                    ViewState[VIEWSTATE_SAVEMODE] = StateManagement.AddNew;
                }

                // Texts are assigned only on the first request, so on postbacks they depend on the
                // controls' own view state to keep them.
                SetUpFormLanguage();
            }

        }

        private void SetUpFormLanguage()
        {
            {
                var withBlock = lblDescription;
                withBlock.InnerHtml = Resources.ZENVAFENWebstrings._124;
            }
            {
                var withBlock = lblBody;
                withBlock.InnerHtml = Resources.ZENVAFENWebstrings._272;
            }

            {
                var withBlock = btnSave;
                withBlock.Text = Resources.ZENVAFENWebstrings._191;
            }
            {
                var withBlock = btnAdd;
                withBlock.Text = Resources.ZENVAFENWebstrings._449;
            }
            {
                var withBlock = btnApply;
                withBlock.Value = Resources.ZENVAFENWebstrings._1045;
            }
            {
                var withBlock = lblHeading;
                withBlock.InnerHtml = Resources.ZENVAFENWebstrings._1047;
            }
            {
                var withBlock = btnApply;
                // The script finds the hidden field by this control's ClientID plus "_NewID". For
                // example, a ClientID of "ucAck" gives document.all.ucAck_NewID. The script hands
                // that value back as window.returnValue and closes the window.
                withBlock.Attributes.Add("onclick", "window.returnValue=document.all." + ClientID + "_NewID.value; window.close();");
            }
            {
                var withBlock = lblSaved;
                withBlock.InnerHtml = Resources.ZENVAFENWebstrings._1072;
                // The saved notice stays hidden until a save completes.
                withBlock.Visible = false;
            }
            {
                var withBlock = valDescription;
                // The shared required-field message is filled with this field's label, so both
                // validators reuse one resource string.
                withBlock.ErrorMessage = ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._259, new[] { Resources.ZENVAFENWebstrings._124 });
            }
            {
                var withBlock = valBody;
                withBlock.ErrorMessage = ResourceHelper.ReplaceInString(Resources.ZENVAFENWebstrings._259, new[] { Resources.ZENVAFENWebstrings._272 });
            }
            {
                var withBlock = valSummary;
                withBlock.HeaderText = Resources.ZENVAFENWebstrings._241;
            }
        }

        private void getData()
        {
            jaltaRen.Configuration.Business.ExchangeResponse exch;

            // Depends on Page_Load having already stored the key from the query string.
            var PKey = new System.Guid(ViewState[VIEWSTATE_PKEY].ToString());
            exch = new jaltaRen.Configuration.Business.ExchangeResponse(PKey, SiteConfig.getConnectionString());
            {
                var withBlock = txtDescription;
                withBlock.Text = exch.Description;
            }
            {
                var withBlock = txtBody;
                withBlock.Text = exch.Body;
            }
            // The key is overwritten with the value the record reports. SaveData later reads it
            // through ToString and parses it as a Guid.
            ViewState[VIEWSTATE_PKEY] = exch.PKey;
            // The business object is disposed as soon as its fields have been copied into the text
            // boxes.
            exch.Dispose();
            exch = null;
        }

        /// <summary>
        /// Passed by ref so the caller receives the instance created here and can dispose it. The
        /// mode read from ViewState decides between insert and update.
        /// </summary>
        private void SaveData(ref jaltaRen.Configuration.Business.ExchangeResponse ExchResponse)
        {

            switch (ViewState[VIEWSTATE_SAVEMODE])
            {
                case StateManagement.AddNew:
                    {
                        ExchResponse = new jaltaRen.Configuration.Business.ExchangeResponse(SiteConfig.getConnectionString());
                        ExchResponse.Description = txtDescription.Text;
                        ExchResponse.Body = txtBody.Text;
                        // After the insert, the new key is copied to NewID and to ViewState, and
                        // the mode flips to Edit. A second Save on the same page then updates this
                        // record instead of inserting another one.
                        ExchResponse.AddNew();
                        NewID.Value = ExchResponse.PKey.ToString();
                        ViewState[VIEWSTATE_PKEY] = ExchResponse.PKey.ToString();
                        ViewState[VIEWSTATE_SAVEMODE] = StateManagement.Edit;
                        break;
                    }

                case StateManagement.Edit:
                    {
                        // Edit mode rebuilds the record from the stored key, then overwrites its
                        // description and body with the current text box values.
                        var PKey = new System.Guid(ViewState[VIEWSTATE_PKEY].ToString());
                        ExchResponse = new jaltaRen.Configuration.Business.ExchangeResponse(PKey, SiteConfig.getConnectionString());
                        ExchResponse.Description = txtDescription.Text;
                        ExchResponse.Body = txtBody.Text;
                        ExchResponse.Update();
                        // Writing the key here as well means Apply returns it after an edit, not
                        // only after an insert.
                        NewID.Value = ExchResponse.PKey.ToString();
                        break;
                    }
            }
        }

        /// <summary>
        /// Resets the form for a new entry. With the key cleared and the mode set to AddNew, the
        /// next Save creates a record rather than updating the one shown before.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            ViewState[VIEWSTATE_PKEY] = null;
            ViewState[VIEWSTATE_SAVEMODE] = StateManagement.AddNew;
            txtBody.Text = null;
            txtDescription.Text = null;
            lblSaved.Visible = false;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Nothing is saved unless every validator on the page passes. The saved notice is also
            // left as it was.
            if (!Page.IsValid)
            {
                return;
            }
            jaltaRen.Configuration.Business.ExchangeResponse ExchResponse = null;
            SaveData(ref ExchResponse);
            // Disposes the instance that SaveData created.
            ExchResponse.Dispose();
            ExchResponse = null;

            lblSaved.Visible = true;
        }

        private void btnApply_ServerClick(object sender, EventArgs e)
        {
            // Reuses the save path. The null sender and arguments are never read by btnSave_Click,
            // and the Page.IsValid check still applies.
            btnSave_Click(null, null);
        }
    }
}
