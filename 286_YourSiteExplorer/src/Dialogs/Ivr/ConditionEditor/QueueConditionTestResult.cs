namespace YourSiteExplorer.Dialogs.Ivr.ConditionEditor
{
    public partial class QueueConditionTestResult : ITestResult
    {
    }
}
