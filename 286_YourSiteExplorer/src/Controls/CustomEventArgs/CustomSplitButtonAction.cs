/*
 * Actions offered by a split button; the first five take 0 to 4, so Create continues at 5.
 */
namespace YourSiteExplorer.Controls.CustomEventArgs
{
    public enum CustomSplitButtonAction
    {
        AddMakeReporting,
        MakeHistorical,
        Edit,
        Delete,
        Disassociate,
        Create = 5,
        CreateUsingItem = 6,
        Summary = 7,
        Assign = 8,
    }
}
