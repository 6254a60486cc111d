/*
 * Returns CSS link and script markup, optionally with nocache, and the base path.
 */
namespace Ccmwa.Infrastructure
{
    public interface ITagFormater
    {
        string getCssLink();
        string getCssLink(bool nocache);
        string getJsScript();
        string getJsScript(bool nocache);
        string getBasePath();
    }
}
