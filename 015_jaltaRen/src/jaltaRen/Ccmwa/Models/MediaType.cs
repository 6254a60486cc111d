/*
 * Media channels, numbered from 1, so a default zero value matches no member.
 */
namespace jaltaRen.Ccmwa.Models;

public enum MediaType
{
    Voice = 1,

    Email = 2,

    OpenMedia = 3,

    Chat = 4,

    Sms = 5
}
