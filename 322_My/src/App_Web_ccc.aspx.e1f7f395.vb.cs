namespace DalvoRia
{
    public class webforms_realtime_ccc : SecurityFreeBaseWebForm, System.Web.SessionState.IRequiresSessionState
    {
        public webforms_realtime_ccc()
        {
            this.Load += new System.EventHandler(this.Page_Load);
        }

        /// <summary>
        ///ccc_2 control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.Label ccc_2 { get; set; }

        /// <summary>
        ///ccc_3 control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.Label ccc_3 { get; set; }

        /// <summary>
        ///ccc_4 control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.Label ccc_4 { get; set; }

        /// <summary>
        ///ccc_5 control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.Label ccc_5 { get; set; }

        /// <summary>
        ///ccc_6 control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.Label ccc_6 { get; set; }

        /// <summary>
        ///li_1 control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl li_1 { get; set; }

        /// <summary>
        ///li_2 control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl li_2 { get; set; }

        /// <summary>
        ///li_3 control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl li_3 { get; set; }

        /// <summary>
        ///li_4 control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl li_4 { get; set; }

        /// <summary>
        ///li_5 control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl li_5 { get; set; }

        /// <summary>
        ///li_6 control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl li_6 { get; set; }

        /// <summary>
        ///li_7 control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl li_7 { get; set; }

        /// <summary>
        ///li_8 control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl li_8 { get; set; }

        /// <summary>
        ///li_9 control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl li_9 { get; set; }

        /// <summary>
        ///li_10 control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl li_10 { get; set; }

        /// <summary>
        ///li_11 control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl li_11 { get; set; }

        /// <summary>
        ///li_12 control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl li_12 { get; set; }

        /// <summary>
        ///li_13 control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl li_13 { get; set; }

        /// <summary>
        ///li_14 control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl li_14 { get; set; }

        /// <summary>
        ///ccc_7 control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.Label ccc_7 { get; set; }

        /// <summary>
        ///ol_1 control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.Label ol_1 { get; set; }

        /// <summary>
        ///ol_2 control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.Label ol_2 { get; set; }

        /// <summary>
        ///ol_3 control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.Label ol_3 { get; set; }

        /// <summary>
        ///ol_4 control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.Label ol_4 { get; set; }

        /// <summary>
        ///ol_5 control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.Label ol_5 { get; set; }

        /// <summary>
        ///ol_6 control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.Label ol_6 { get; set; }

        /// <summary>
        ///ol_7 control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.Label ol_7 { get; set; }

        /// <summary>
        ///ccc_8 control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.Label ccc_8 { get; set; }

        /// <summary>
        ///ccc_9 control.
        /// </summary>
        protected virtual global::System.Web.UI.WebControls.Label ccc_9 { get; set; }

        /// <summary>
        ///form1 control.
        /// </summary>
        protected virtual global::System.Web.UI.HtmlControls.HtmlForm form1 { get; set; }

        /// <summary>
        ///Strongly typed accessor for property Profile
        /// </summary>
        protected global::System.Web.Profile.DefaultProfile Profile
        {
            get
            {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        ///Strongly typed accessor for property ApplicationInstance
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance
        {
            get
            {
                return ((ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (ShouldSetCulture())
            {
                SetupFormLanguage();
            }
            this.Page.Title = Resources.ZENVAFENWebstrings.CCCAddPage_Title;
            if (!IsPostBack)
            {
                SetupFormLanguage();
            }
        }

        private void SetupFormLanguage()
        {
            this.ccc_2.Text = Resources.ZENVAFENWebstrings.CCCAddPage_2;
            this.ccc_3.Text = Resources.ZENVAFENWebstrings.CCCAddPage_3;
            this.ccc_4.Text = Resources.ZENVAFENWebstrings.CCCAddPage_4;
            this.ccc_5.Text = Resources.ZENVAFENWebstrings.CCCAddPage_5;
            this.ccc_6.Text = Resources.ZENVAFENWebstrings.CCCAddPage_6;
            this.ccc_7.Text = Resources.ZENVAFENWebstrings.CCCAddPage_7;
            this.ccc_8.Text = Resources.ZENVAFENWebstrings.CCCAddPage_8;
            this.ccc_9.Text = Resources.ZENVAFENWebstrings.CCCAddPage_9;
            this.li_1.InnerHtml = Resources.ZENVAFENWebstrings.CCCAddPage_ul1;
            this.li_2.InnerHtml = Resources.ZENVAFENWebstrings.CCCAddPage_ul2;
            this.li_3.InnerHtml = Resources.ZENVAFENWebstrings.CCCAddPage_ul3;
            this.li_4.InnerHtml = Resources.ZENVAFENWebstrings.CCCAddPage_ul4;
            this.li_5.InnerHtml = Resources.ZENVAFENWebstrings.CCCAddPage_ul5;
            this.li_6.InnerHtml = Resources.ZENVAFENWebstrings.CCCAddPage_ul6;
            this.li_7.InnerHtml = Resources.ZENVAFENWebstrings.CCCAddPage_ul7;
            this.li_8.InnerHtml = Resources.ZENVAFENWebstrings.CCCAddPage_ul8;
            this.li_9.InnerHtml = Resources.ZENVAFENWebstrings.CCCAddPage_ul9;
            this.li_10.InnerHtml = Resources.ZENVAFENWebstrings.CCCAddPage_ul10;
            this.li_11.InnerHtml = Resources.ZENVAFENWebstrings.CCCAddPage_ul11;
            this.li_12.InnerHtml = Resources.ZENVAFENWebstrings.CCCAddPage_ul12;
            this.li_13.InnerHtml = Resources.ZENVAFENWebstrings.CCCAddPage_ul13;
            this.li_14.InnerHtml = Resources.ZENVAFENWebstrings.CCCAddPage_ul14;
            this.ol_1.Text = Resources.ZENVAFENWebstrings.CCCAddPage_ol1;
            this.ol_2.Text = Resources.ZENVAFENWebstrings.CCCAddPage_ol2;
            this.ol_3.Text = Resources.ZENVAFENWebstrings.CCCAddPage_ol3;
            this.ol_4.Text = Resources.ZENVAFENWebstrings.CCCAddPage_ol4;
            this.ol_5.Text = Resources.ZENVAFENWebstrings.CCCAddPage_ol5;
            this.ol_6.Text = Resources.ZENVAFENWebstrings.CCCAddPage_ol6;
            this.ol_7.Text = Resources.ZENVAFENWebstrings.CCCAddPage_ol7;
        }
    }
}
