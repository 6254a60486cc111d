public partial class usercontrols_CDRFilters {
    
    /// <summary>
    /// chkReachFwdBack control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected virtual global::System.Web.UI.WebControls.CheckBox chkReachFwdBack {
        get {
            return this._chkReachFwdBack;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._chkReachFwdBack = value;
        }
    }
    
    private global::System.Web.UI.WebControls.CheckBox _chkReachFwdBack;
    
    /// <summary>
    /// chkMyEventsOnly control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected virtual global::System.Web.UI.WebControls.CheckBox chkMyEventsOnly {
        get {
            return this._chkMyEventsOnly;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._chkMyEventsOnly = value;
        }
    }
    
    private global::System.Web.UI.WebControls.CheckBox _chkMyEventsOnly;
    
    /// <summary>
    /// chkSuppressFormatting control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected virtual global::System.Web.UI.WebControls.CheckBox chkSuppressFormatting {
        get {
            return this._chkSuppressFormatting;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._chkSuppressFormatting = value;
        }
    }
    
    private global::System.Web.UI.WebControls.CheckBox _chkSuppressFormatting;
    
    /// <summary>
    /// spnConvoId control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnConvoId {
        get {
            return this._spnConvoId;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._spnConvoId = value;
        }
    }
    
    private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnConvoId;
    
    /// <summary>
    /// txtConvoID control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected virtual global::System.Web.UI.WebControls.TextBox txtConvoID {
        get {
            return this._txtConvoID;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._txtConvoID = value;
        }
    }
    
    private global::System.Web.UI.WebControls.TextBox _txtConvoID;
    
    /// <summary>
    /// spnCause control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected virtual global::System.Web.UI.HtmlControls.HtmlGenericControl spnCause {
        get {
            return this._spnCause;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._spnCause = value;
        }
    }
    
    private global::System.Web.UI.HtmlControls.HtmlGenericControl _spnCause;
    
    /// <summary>
    /// listCauses control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field.
    /// To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected virtual global::System.Web.UI.WebControls.ListBox listCauses {
        get {
            return this._listCauses;
        }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        set {
            this._listCauses = value;
        }
    }
    
    private global::System.Web.UI.WebControls.ListBox _listCauses;
}
