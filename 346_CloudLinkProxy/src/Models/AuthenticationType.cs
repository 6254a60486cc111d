/*
 * Three authentication modes, implicitly numbered 0, 1 and 2 in order.
 */
namespace CloudLinkProxy.Models
{
    public enum AuthenticationType
    {
        Basic,
        Windows,
        External
    }
}
