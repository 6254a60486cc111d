/*
 * Sign-in user control whose constructor only loads its markup.
 */
using System.Windows.Controls;
namespace AgentControlExtension.Views {
    public partial class SignInView : UserControl {

        public SignInView() {
            InitializeComponent();
        }
    }
}
