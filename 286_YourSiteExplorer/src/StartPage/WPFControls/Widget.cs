/*
 * Plain holder for a widget's header, description and icon path.
 */
namespace YourSiteExplorer.StartPage.WPFControls
{
    public class Widget
    {
        public string Header { get; set; }
        public string Description { get; set; }
        public string ImageSource { get; set; }
    }
}
