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
        // variables a workflow creates while it runs
        Runtime = 8,
        // the callback variables passed on to the callback's screen pop
        Callback = 9,
        Call = 10,
        Unknown = 11,
        MediaApi = 12,
        TransactionDetails = 13,
        Misc = 14,
        DateAndTime = 15,
        AttributesStatus = 16,
        CALLER_OR_CALLED = 17,
        ChatLog = 18,
        Dialplan = 19,
        InternalReserved = 20,
        SmsLog = 21,
        SysCalled = 22,
        SysCaller = 23,
        SysDNIS = 24,
        Unspecified = 25,
        CustomSessionCache = 26,
    }
}
