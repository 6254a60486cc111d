namespace jaltaRen.Ivr.Workflow.Activities.Telephony
{
    /// <summary>
    /// Root of a callflow that places a call instead of answering one; activities that wait for
    /// an idle line on an incoming call (ActivityDelay) skip that wait here.
    /// </summary>
    public class TelephonyOutbound : TelephonyWorkflowBase
    {
        public TelephonyOutbound()
        {
        }

        public TelephonyOutbound(string name)
        {
            Name = name;
        }
    }
}
