/*
 * Client configuration types: three chat variants and ContactUs, with Undefined as the default
 * zero.
 */
namespace Ccmwa.Common.Enums;

public enum ClientConfigurationType
{
    Undefined = 0,

    ChatPublic = 1,

    ChatAgent = 2,

    ChatSupervisor = 3,

    ContactUs = 4
}
