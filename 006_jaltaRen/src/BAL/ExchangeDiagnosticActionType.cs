/*
 * Numbers the diagnostic actions run against Exchange public folders, the registry and device
 * lists, each with a fixed code from 1 to 26.
 */
namespace jaltaRen.BAL
{
    /// <summary>
    /// No member is 0, so a default or uninitialised value matches no name. The codes run without
    /// gaps, so casting any int from 1 to 26 lands on a named action.
    /// </summary>
    public enum ExchangeDiagnosticActionType
    {
        CreatePublicFolder = 1,
        ModifyPublicFolder = 2,
        DeletePublicFolder = 3,
        CreateCustomAttributeOnPublicFolder = 4,
        ModifyCustomAttributeOnPublicFolder = 5,
        DeleteCustomAttributeOnPublicFolder = 6,
        CreateFileInPublicFolder = 7,
        ModifyFileInPublicFolder = 8,
        DeleteFileInPublicFolder = 9,
        RegisterEventSinkOnPublicFolder = 10,
        RegisterTimeOnPublicFolder = 11,
        ReadRegistry = 12,
        WriteRegistry = 13,
        GetBackOfficeURL = 14,
        PublicFolderExists = 15,
        CustomAttributeOnPublicFolderExists = 16,
        FileInPublicFolderExists = 17,
        GetAllExchangeDevices = 18,
        SaveAllExchangeDevices = 19,
        CheckAllExchangeDevices = 20,
        LoadExchangeDevicesForValidation = 21,
        MailAddressOnPublicFolderExists = 22,
        SetMailAddressOnPublicFolder = 23,
        SendStatusNotification = 24,
        UpdateDataTableRowStatus = 25,
        MiscTest = 26,        
    }
}
