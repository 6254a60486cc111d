/*
 * Four token kinds, implicitly numbered 0 to 3 in declaration order.
 */
namespace CloudLinkProxy.Models;

public enum TokenType
{
    Guest,
    Client,
    User,
    Dralelio
}
