namespace Elderix.Routing.Workflow.Common.Variable
{
    public enum CategoryType
    {
        /// <summary>
        /// Values are explicit, so members can be reordered without changing stored numbers.
        /// </summary>
        System = 0,
        Custom = 1, // User variables 
        Chat = 2,
        Email = 3,
        Voice = 4,
        OpenMedia = 5,
        Sms = 6,
        Inqueue = 7,
        // The configuration's names: None for the system variables, Common for the user
        // variables every channel shares, and each channel's own category.
        None = System,
        Common = Custom,
        ChatInbound = Chat,
        EmailInbound = Email,
        SMS = Sms,
        Queue = Inqueue,
        // variables a workflow creates while it runs
        Runtime = 8,
        // the callback variables passed on to the callback's screen pop
        Callback = 9,
    }
}
