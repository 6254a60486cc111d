// Stand-in for Elysium.Theme's CircularProgressBar: the installer's pages show it while a check
// runs. Here it is a plain indeterminate ProgressBar, which the markup styles and hides.
using System.Windows.Controls;

namespace Elysium.Theme.Controls
{
    public class CircularProgressBar : ProgressBar
    {
        public CircularProgressBar()
        {
            IsIndeterminate = true;
        }
    }
}
