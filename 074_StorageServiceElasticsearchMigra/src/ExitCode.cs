/*
 * Numeric results for the migration process: zero means success, and each kind of failure has its
 * own negative value, running from -1 to -18.
 */
namespace StorageService.ElasticsearchMigration
{
    public enum ExitCode
    {
        Success = 0,
        MigrationFailure = -1,
        LoggerSetupFailed = -2,
        IncorrectArguments = -3,
        InvalidSiteKey = -4,
        StorageDirDoesNotExist = -5,
        IncorrectFirstArgument = -6,
        DataAccessFailure = -7,
        UnknownError = -8,
        InstanceAlreadyRunning = -9,
        InvalidEmailAddress = -10,
        InvalidUntaggedMsgDir = -11,
        FromAddressMissing = -12,
        ToAddressMissing = -13,
        CcAddressMissing = -14,
        BccAddressMissing = -15,
        FolderMissing = -16,
        InvalidFolder = -17,
        UnableToMigrate = -18
    }
}
