/*
 * Entity page that can run a named script, with or without arguments.
 */
namespace YourSiteExplorer.Pages
{
    public interface IInvokeScriptable:IEntityPage
    {
        void InvokeScript(string script, object[] arguments);
        void InvokeScript(string script);
    }
}
