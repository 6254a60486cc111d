/*
 * Maps device registration failures to fixed numeric codes; members are not in numeric order, and
 * 2, 5, 10 and 12 are unassigned.
 */
namespace Microsoft.Crm.Services.Utility
{
    public enum DeviceRegistrationErrorCode
    {
        BlankPassword = 6,
        DeviceAlreadyExists = 13,
        InterfaceDisabled = 1,
        InternalError = 11,
        InvalidCharactersInCredentials = 9,
        InvalidParameterSyntax = 8,
        InvalidRequestFormat = 3,
        MissingDeviceUserNameOrPassword = 7,
        Unknown = 0,
        UnknownClientVersion = 4
    }
}
