/*
 * Designer theme contract covering sizing, layout of editor and nested content, and state-specific
 * styling.
 */
using System.Drawing;

namespace YourSiteExplorer.NestedDesignerHost.Interfaces
{
    public interface INestedDesignerTheme<T> where T:INestedDesigner
    {
        Size GetSize(T target);
        void LayoutEditor(T target);
        void LayoutNestedDesigner(T target);
        void ApplyStateSpecificTheme(T target);
    }
}
