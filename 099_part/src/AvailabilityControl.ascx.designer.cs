/// <summary>
/// usercontrols_AvailabilityControl type.
///</summary>
/// <internalRemarks>
/// This allows strongly typed references to usercontrols_AvailabilityControl.
///</internalRemarks>
public partial class usercontrols_AvailabilityControl {

    /// <summary>
    /// NewAvailability control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field. To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label NewAvailability;

    /// <summary>
    /// Label1 control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field. To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label Label1;

    /// <summary>
    /// LabelWorkday control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field. To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label LabelWorkday;

    /// <summary>
    /// DDLWorkDay control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field. To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList DDLWorkDay;

    /// <summary>
    /// RBPart control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field. To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RadioButton RBPart;

    /// <summary>
    /// LabelStartTime control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field. To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label LabelStartTime;

    /// <summary>
    /// DDLStartTime control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field. To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList DDLStartTime;

    /// <summary>
    /// LabelEndTime control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field. To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Label LabelEndTime;

    /// <summary>
    /// DDLEndTime control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field. To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.DropDownList DDLEndTime;

    /// <summary>
    /// RBFull control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field. To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.RadioButton RBFull;

    /// <summary>
    /// LBExistingAvailability control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field. To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.ListBox LBExistingAvailability;

    /// <summary>
    /// BAddAvailability control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field. To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button BAddAvailability;

    /// <summary>
    /// BRemoveAvailability control.
    /// </summary>
    /// <remarks>
    /// Auto-generated field. To modify move field declaration from designer file to code-behind file.
    /// </remarks>
    protected global::System.Web.UI.WebControls.Button BRemoveAvailability;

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
