/*
 * Names three authentication schemes: basic, cookie and token.
 */
namespace Ccmwa.Infrastructure
{
    public enum AuthType
    {
        Basic,
        Cookie,
        Token
    }
}
