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
        CurrencyUSD = Currency_Dollars, CurrencyEuro = Currency_Euros, CurrencyPounds = Currency_Pounds,
        Subroutine = 10,
        HuntGroup = 11,
        DateTime = 12,
        Boolean = 13,
        Duration = 14,
        // the device variable types 185's ActivityHelper resolves to entities
        DateTimeVariable = DateTime, AgentVariable = Agent, CallQueueVariable = Queue, DialList = PromptEntity,
        GosubVariable = Subroutine, HuntGroupVariable = HuntGroup, DDIVariable = DN,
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
        DATE = Date,
        DATETIME = DateTime,
        NUMBER = Number,
        TIME = Time,
        ALPHA = String,
        // names of the prompt variables
        TimeSpan = DateTime,
        TimeLength = Duration,
        Dollar = Currency_Dollars,
        Euro = Currency_Euros,
        Numeric = Number,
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
        Prompt = PromptEntity, Pound = Currency_Pounds, Alphanumeric = ALPHANUMERIC,
        // the routing service's names: a variable holding an entity's ID, and a user's device DN
        Guid = TimedEventVariable + 1, UserVariable = DN,
        // the set-variables and format-digits names: a Guid chosen from a lookup table, whole numbers, money
        GuidLkpTable = Guid + 1, Longinteger = Integer, Currency = MONEY,
        // the names the queue expressions use: extension, hunt group and queue devices, money, numbers
        NONE = Unspecified, EXTENSION = Agent, HUNT_GROUP = HuntGroup, QUEUE = Queue, QUEUE_GROUP = GuidLkpTable + 1, BUDDY,
        DOLLAR = Currency_Dollars, CHARGE = MONEY, RATE = BUDDY + 1, NUMERIC = Number,
        // 045 ExecutionParameter's names: a device (extension) variable, a subroutine, and a time zone
        Device = DN, SubRoutine = Subroutine,
        TimeZone = RATE + 1
    }
}
