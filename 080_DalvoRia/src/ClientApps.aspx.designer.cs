//------------------------------------------------------------------------------
// Fields of the controls that the markup beside this class declares, as the page
// compiler would generate them; only the controls that the code uses.
//------------------------------------------------------------------------------

namespace DalvoRia
{
    public partial class ClientApps
    {
        protected global::DalvoRia.pageheader pageheader;
        protected global::System.Web.UI.WebControls.HyperLink lnk6120;
        protected global::System.Web.UI.WebControls.HyperLink lnkRepDist;
    }
}
