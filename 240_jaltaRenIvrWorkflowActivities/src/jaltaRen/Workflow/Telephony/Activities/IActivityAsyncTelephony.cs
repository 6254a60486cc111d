using jaltaRen.Interfaces.Activities;

namespace jaltaRen.Workflow.Telephony.Activities
{
    /// <summary>
    /// An asynchronous telephony activity: its states find it through ActivityHelper.GetActivity.
    /// </summary>
    public interface IActivityAsyncTelephony : IActivityAsync
    {
    }
}
