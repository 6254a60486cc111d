using System.Drawing;

namespace jaltaRen.Ivr.Workflow.Activities.Interfaces
{
    /// <summary>
    /// A designer whose context-menu entries set one of its activity's properties: the chosen
    /// entry's value and the property's name come to ShowPropertyPage.
    /// </summary>
    public interface ISupportedPropertyPage
    {
        void ShowPropertyPage(string value, string type, Point pageLocation);

        bool CanShowEditSubMenu { get; }
    }
}
