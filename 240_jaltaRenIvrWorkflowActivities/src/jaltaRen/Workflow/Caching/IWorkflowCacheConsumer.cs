namespace jaltaRen.Workflow.Caching
{
    /// <summary>
    /// What a subroutine's workflow instance is fetched for: the port that the call runs on
    /// (WFPortBase). An ActivitySubroutine runs only on a port that is one.
    /// </summary>
    public interface IWorkflowCacheConsumer
    {
    }
}
