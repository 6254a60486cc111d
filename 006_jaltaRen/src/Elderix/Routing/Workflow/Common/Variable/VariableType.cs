namespace Elderix.Routing.Workflow.Common.Variable
{
    public enum VariableType
    {
        /// <summary>
        /// Value 6 is not used; the currency members start at 7.
        /// </summary>
        Unspecified = 0,
        DN = 1,
        Digits = 2,
        Number = 3,
        Queue = 4,
        PromptEntity = 5,
        Currency_Dollars = 7,
        Currency_Euros = 8,
        Currency_Pounds = 9,
        Subroutine = 10,
        HuntGroup = 11,
        DateTime = 12,
        Boolean = 13,
        Duration = 14,
        // the device variable types 185's ActivityHelper resolves to entities
        TimedEventVariable = PlayMessage + 1,
        // variable types of the configuration's call variables
        Date = 15,
        Time,
        Integer,
        Other,
        DateOrTime,
        Invalid,
        PhoneNumber,
        QueueName,
        String,
        TemplateData,
        CurrencyPrefix,
        SwitchState,
        ALPHANUMERIC,
        MONEY,
        // names of the prompt variables
        Decimal = 29,
        Wav_UploadedWav,
        // types the variable compare conditions test
        CallDistTable,
        CallType,
        PhoneOffHook,
        Agent,
        CalculatedString,
        Combo,
        PlayMessage,
        // names the routing service's speech markup uses
        // the routing service's names: a variable holding an entity's ID, and a user's device DN
        Guid = TimedEventVariable + 1,
        // the set-variables names: a Guid chosen from a lookup table; the queue expressions' queue group and buddy devices and rate
        GuidLkpTable = Guid + 1, QUEUE_GROUP = GuidLkpTable + 1, BUDDY, RATE = BUDDY + 1,
        // 045 ExecutionParameter's time zone
        TimeZone = RATE + 1,
        Recording = 45,
        Read = 46,
        FlagEnum = 47,
        Constant = 48,
        Workflow = 49,
        Language = 50,
        Dictionary_String_String = 51,
        Single = 52,
        Reference = 53,
    }
}
