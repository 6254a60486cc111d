namespace Elderix.Routing.Workflow.Common
{
    /// <summary>
    /// Default actions for activities. Used to save memory rather than
    /// having an instanced list of constantly used return values.
    /// </summary>
    public enum eActivityReturns
    {
        DTMF_0 = 0,
        DTMF_1 = 1,
        DTMF_2 = 2,
        DTMF_3 = 3,
        DTMF_4 = 4,
        DTMF_5 = 5,
        DTMF_6 = 6,
        DTMF_7 = 7,
        DTMF_8 = 8,
        DTMF_9 = 9,
        DTMF_STAR = 10,
        DTMF_POUND = 11,

        Success = 16,
        Timeout = 17,
        Retry = 18,
        // 045 CollectDigitsActivity's names: an invalid entry, and a confirmation the caller rejected
        ConfirmationRejected = 19,

        Not_Set = -1,
        Err_Failure = -2,
        Err_BusyDestination = -3,
        Err_InvalidDestination = -4,
        Err_InvalidDigit = -5,
        Err_RecallHeld = -6,
        Err_TransferTimeout = -7,
    }
}
