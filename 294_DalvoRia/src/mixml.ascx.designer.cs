// The controls that mixml.ascx declares and MiXML's code uses.
namespace DalvoRia
{
    public partial class MiXML
    {
        protected global::System.Web.UI.WebControls.Label lblConfigureMiXMLMessageLine1;
        protected global::System.Web.UI.WebControls.Label lblConfigureMiXMLMessageLine2;
        protected global::System.Web.UI.WebControls.Label lblConfigureMiXMLMessageLine3;
    }
}
