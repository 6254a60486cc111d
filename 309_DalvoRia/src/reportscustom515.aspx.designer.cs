namespace DalvoRia {
    using System;
    
    
    /// <summary>
    ///reportscustom515 class.
    ///</summary>
    /// <remarks>
    ///Auto-generated class.
    ///</remarks>
    public partial class reportscustom515 {
        
        /// <summary>
        ///tab1 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Microsoft.Web.UI.WebControls.Tab tab1;
        
        /// <summary>
        ///tab2 control.
        ///</summary>
        /// <remarks>
        ///Auto-generated field.
        ///To modify move field declaration from designer file to code-behind file.
        ///</remarks>
        protected global::Microsoft.Web.UI.WebControls.Tab tab2;
        
        /// <summary>
        /// _titlePage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::System.Web.UI.HtmlControls.HtmlTitle _titlePage;
        
        /// <summary>
        /// titlePage property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlTitle titlePage {
            get {
                return this._titlePage;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._titlePage = value;
            }
        }
        
        /// <summary>
        /// _pageheader control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private DalvoRia.pageheader _pageheader;
        
        /// <summary>
        /// pageheader property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual DalvoRia.pageheader pageheader {
            get {
                return this._pageheader;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._pageheader = value;
            }
        }
        
        /// <summary>
        /// _tsHoriz control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::Microsoft.Web.UI.WebControls.TabStrip _tsHoriz;
        
        /// <summary>
        /// tsHoriz property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::Microsoft.Web.UI.WebControls.TabStrip tsHoriz {
            get {
                return this._tsHoriz;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._tsHoriz = value;
            }
        }
        
        /// <summary>
        /// _spnQueueGroup control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnQueueGroup;
        
        /// <summary>
        /// spnQueueGroup property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnQueueGroup {
            get {
                return this._spnQueueGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._spnQueueGroup = value;
            }
        }
        
        /// <summary>
        /// _chkSelectAll control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::System.Web.UI.WebControls.CheckBox _chkSelectAll;
        
        /// <summary>
        /// chkSelectAll property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.CheckBox chkSelectAll {
            get {
                return this._chkSelectAll;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                global::System.EventHandler handler = new global::System.EventHandler(this.chkSelectAll_CheckedChanged);
                if ((this._chkSelectAll != null)) {
                    this._chkSelectAll.CheckedChanged -= handler;
                }
                this._chkSelectAll = value;
                if ((this._chkSelectAll != null)) {
                    this._chkSelectAll.CheckedChanged += handler;
                }
            }
        }
        
        /// <summary>
        /// _cboQueueGroup control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::System.Web.UI.WebControls.ListBox _cboQueueGroup;
        
        /// <summary>
        /// cboQueueGroup property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.ListBox cboQueueGroup {
            get {
                return this._cboQueueGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._cboQueueGroup = value;
            }
        }
        
        /// <summary>
        /// _spnStartDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnStartDate;
        
        /// <summary>
        /// spnStartDate property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnStartDate {
            get {
                return this._spnStartDate;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._spnStartDate = value;
            }
        }
        
        /// <summary>
        /// _spnEndDate control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnEndDate;
        
        /// <summary>
        /// spnEndDate property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnEndDate {
            get {
                return this._spnEndDate;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._spnEndDate = value;
            }
        }
        
        /// <summary>
        /// _DualModeDateSelectorStart control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::DualModeDateSelector _DualModeDateSelectorStart;
        
        /// <summary>
        /// DualModeDateSelectorStart property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::DualModeDateSelector DualModeDateSelectorStart {
            get {
                return this._DualModeDateSelectorStart;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._DualModeDateSelectorStart = value;
            }
        }
        
        /// <summary>
        /// _DualModeDateSelectorEnd control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::DualModeDateSelector _DualModeDateSelectorEnd;
        
        /// <summary>
        /// DualModeDateSelectorEnd property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::DualModeDateSelector DualModeDateSelectorEnd {
            get {
                return this._DualModeDateSelectorEnd;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._DualModeDateSelectorEnd = value;
            }
        }
        
        /// <summary>
        /// _chkPerDay control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::System.Web.UI.WebControls.CheckBox _chkPerDay;
        
        /// <summary>
        /// chkPerDay property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.CheckBox chkPerDay {
            get {
                return this._chkPerDay;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._chkPerDay = value;
            }
        }
        
        /// <summary>
        /// _spnOutputLanguage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnOutputLanguage;
        
        /// <summary>
        /// spnOutputLanguage property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnOutputLanguage {
            get {
                return this._spnOutputLanguage;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._spnOutputLanguage = value;
            }
        }
        
        /// <summary>
        /// _cboOutputLanguage control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::System.Web.UI.WebControls.DropDownList _cboOutputLanguage;
        
        /// <summary>
        /// cboOutputLanguage property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.DropDownList cboOutputLanguage {
            get {
                return this._cboOutputLanguage;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._cboOutputLanguage = value;
            }
        }
        
        /// <summary>
        /// _ucMailDistribution control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private DalvoRia.ReportDistributionSettings _ucMailDistribution;
        
        /// <summary>
        /// ucMailDistribution property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual DalvoRia.ReportDistributionSettings ucMailDistribution {
            get {
                return this._ucMailDistribution;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ucMailDistribution = value;
            }
        }
        
        /// <summary>
        /// _mpHoriz control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::Microsoft.Web.UI.WebControls.MultiPage _mpHoriz;
        
        /// <summary>
        /// mpHoriz property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::Microsoft.Web.UI.WebControls.MultiPage mpHoriz {
            get {
                return this._mpHoriz;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._mpHoriz = value;
            }
        }
        
        /// <summary>
        /// _btnSubmit control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::System.Web.UI.HtmlControls.HtmlInputSubmit _btnSubmit;
        
        /// <summary>
        /// btnSubmit property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlInputSubmit btnSubmit {
            get {
                return this._btnSubmit;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                global::System.EventHandler handler = new global::System.EventHandler(this.btnSubmit_ServerClick);
                if ((this._btnSubmit != null)) {
                    this._btnSubmit.ServerClick -= handler;
                }
                this._btnSubmit = value;
                if ((this._btnSubmit != null)) {
                    this._btnSubmit.ServerClick += handler;
                }
            }
        }
        
        /// <summary>
        /// _btnReset control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::System.Web.UI.HtmlControls.HtmlInputReset _btnReset;
        
        /// <summary>
        /// btnReset property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlInputReset btnReset {
            get {
                return this._btnReset;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._btnReset = value;
            }
        }
        
        /// <summary>
        /// _reqFieldAgentGroup control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::System.Web.UI.WebControls.RequiredFieldValidator _reqFieldAgentGroup;
        
        /// <summary>
        /// reqFieldAgentGroup property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.RequiredFieldValidator reqFieldAgentGroup {
            get {
                return this._reqFieldAgentGroup;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._reqFieldAgentGroup = value;
            }
        }
        
        /// <summary>
        /// _valContactSelection control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::System.Web.UI.WebControls.CustomValidator _valContactSelection;
        
        /// <summary>
        /// valContactSelection property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.CustomValidator valContactSelection {
            get {
                return this._valContactSelection;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._valContactSelection = value;
            }
        }
        
        /// <summary>
        /// _customValidateAllServer control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::System.Web.UI.WebControls.CustomValidator _customValidateAllServer;
        
        /// <summary>
        /// customValidateAllServer property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.CustomValidator customValidateAllServer {
            get {
                return this._customValidateAllServer;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                global::System.Web.UI.WebControls.ServerValidateEventHandler handler = new global::System.Web.UI.WebControls.ServerValidateEventHandler(this.customValidateDates_ServerValidate);
                if ((this._customValidateAllServer != null)) {
                    this._customValidateAllServer.ServerValidate -= handler;
                }
                this._customValidateAllServer = value;
                if ((this._customValidateAllServer != null)) {
                    this._customValidateAllServer.ServerValidate += handler;
                }
            }
        }
        
        /// <summary>
        /// _ValidationSummary1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::System.Web.UI.WebControls.ValidationSummary _ValidationSummary1;
        
        /// <summary>
        /// ValidationSummary1 property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.WebControls.ValidationSummary ValidationSummary1 {
            get {
                return this._ValidationSummary1;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._ValidationSummary1 = value;
            }
        }
        
        /// <summary>
        /// _Form1 control.
        /// </summary>
        /// <remarks>
        /// Auto-generated field.
        /// To modify move field declaration from designer file to code-behind file.
        /// </remarks>
        private global::System.Web.UI.HtmlControls.HtmlForm _Form1;
        
        /// <summary>
        /// Form1 property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected virtual global::System.Web.UI.HtmlControls.HtmlForm Form1 {
            get {
                return this._Form1;
            }
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            set {
                this._Form1 = value;
            }
        }
        
        /// <summary>
        /// Profile property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected global::System.Web.Profile.DefaultProfile Profile {
            get {
                return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
            }
        }
        
        /// <summary>
        /// ApplicationInstance property.
        /// </summary>
        /// <remarks>
        /// Auto-generated property.
        /// </remarks>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }
    }
}
