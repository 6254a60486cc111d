namespace Elderix.Routing.Workflow.Common.Telephony
{
    // COMMENT: Contact Center Management / User Defined enumeration to set the phone number type
    public enum PhoneNumberType
    {
        /// <summary>
        /// Internal is 0, which is what an unset field of this type holds.
        /// </summary>
        Internal,
        External,
        VoIP = 2,
    }
}
