/*
 * Content action that adds an info string and a tooltip element request.
 */
namespace Ignite.Extensibility.UI
{
    public interface IContentInformation : IContentAction, IContentLabelModel
    {
        string Info { get; }
        void RequestToolTipElement(object host);
    }
}
