/*
 * Whether an adorner is placed inside or outside the adorned control.
 */
namespace YourSiteExplorer.StartPage.WPFControls.AdornedControl
{
    public enum AdornerPlacement
    {
        Inside,
        Outside
    }
}
