namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// An activity whose outcome its states set and whose branch follows from it.
    /// </summary>
    public interface IActivityReturnCode
    {
        eActivityReturns ReturnCode { get; set; }
    }
}
