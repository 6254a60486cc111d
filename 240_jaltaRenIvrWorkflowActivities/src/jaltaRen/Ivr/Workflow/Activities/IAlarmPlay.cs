namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Marks the activities that play prompts (Play, Menu, CollectDigits, Execute), whose
    /// validators raise the missing-prompt alarm.
    /// </summary>
    public interface IAlarmPlay
    {
    }
}
