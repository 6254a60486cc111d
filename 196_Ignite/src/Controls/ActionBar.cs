using System.Windows.Controls;

namespace Ignite.Controls
{
    /// <summary>
    /// The main window's action bar (it stood nowhere; written from the dashboard's calls): a
    /// bordered strip whose border the dashboard reshapes when the window docks or snaps.
    /// </summary>
    public class ActionBar : UserControl
    {
        public ActionBar()
        {
            ActionBarBorder = new Border();
            Content = ActionBarBorder;
        }

        public Border ActionBarBorder { get; private set; }
    }
}
