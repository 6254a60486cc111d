/*
 * Kinds of client configuration update; an unset value defaults to Undefined (0).
 */
namespace Ccmwa.Common.Enums;

public enum ClientConfigUpdateType
{
    Undefined = 0,

    DefaultConfigMigration = 1,

    CustomerFileUpdate = 2
}
