namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// An activity that collects the digits the caller keys in while its prompt plays (Menu,
    /// CollectDigits): the play state hands it the outcome of the digits as its ReturnCode.
    /// </summary>
    public interface IActivityDigitsContainer : IActivityReturnCode
    {
    }
}
