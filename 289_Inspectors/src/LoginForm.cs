using jaltaRen.Configuration.BusinessObjects.Login;
using System.Windows.Forms;

namespace Inspectors
{
    /// <summary>
    /// Login Form.
    /// </summary>
    public partial class LoginForm : Form
    {
    } // of partial class LoginForm
} // of namespace Inspectors
