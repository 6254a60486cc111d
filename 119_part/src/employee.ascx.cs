/*
 * Loads employees from the configuration data layer into a drop-down with a placeholder entry on
 * top, and converts between list values and GUIDs so callers can select and read employees by ID.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.Profile;
using jaltaRen;
using Resources;

public partial class usercontrols_Employee : System.Web.UI.UserControl
{
    public usercontrols_Employee()
    {
    }

    protected virtual Label Label_Employee { get; set; }

    protected virtual DropDownList cboEmployee { get; set; }

    protected DefaultProfile Profile => (DefaultProfile)Context.Profile;

    protected ASP.global_asax ApplicationInstance => (ASP.global_asax)Context.ApplicationInstance;

    public void LoadEmployees()
    {
        DropDownList employeeList = cboEmployee;
        // The ref overload works on a local copy, so the result is assigned back to the property.
        LoadEmployees(ref employeeList);
        cboEmployee = employeeList;
    }

    public void LoadEmployees(ref DropDownList rCBO)
    {
        jaltaRen.Configuration.Data.Employee rAObj = new jaltaRen.Configuration.Data.Employee(DalvoRia.SiteConfig.getConnectionString());
        rCBO.DataSource = rAObj.getAll();
        rCBO.DataBind();
        // Inserted after DataBind so it sits at index 0, and GetValue returns the empty GUID while
        // it is selected.
        rCBO.Items.Insert(0, new ListItem(Resources.ZENVAFENWebstrings._1726, Guid.Empty.ToString()));
        rAObj.Dispose();
        rAObj = null;
    }

    public void SelectEmployee(Guid employeeID)
    {
        try
        {
            // If the ID is not in the list, FindByValue returns null, the exception is caught, and
            // the selection stays as it was.
            cboEmployee.Items.FindByValue(employeeID.ToString()).Selected = true;
        }
        catch (Exception ex)
        {
        }
    }

    public Guid GetValue()
    {
        Guid returnValue;
        Guid myQueueId = new Guid(cboEmployee.SelectedValue);
        returnValue = myQueueId;

        return returnValue;
    }
}
