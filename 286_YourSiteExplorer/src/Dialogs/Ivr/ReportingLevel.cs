/*
 * Reporting visibility choices; HideAll and ShowAll take 0 and 1, so None is 2.
 */
namespace YourSiteExplorer.Dialogs.Ivr
{
    public enum ReportingLevel
    {
        HideAll,
        ShowAll,
        None = 2,
        ParentActivity = 3,
    }
}
