/*
 * Converts an application-relative path into an absolute one.
 */
namespace Ccmwa.Infrastructure
{
    public interface IVirtualPathUtility
    {
        string ToAbsolute(string relativePath);
    }
}
