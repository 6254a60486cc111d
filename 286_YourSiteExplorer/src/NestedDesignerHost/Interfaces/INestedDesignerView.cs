/*
 * Contract for a view of the designer tree that tracks the active designer and overlay, selects
 * designers, overlays controls, supplies verbs and loads its target.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using YourSiteExplorer.NestedDesignerHost.Base;

namespace YourSiteExplorer.NestedDesignerHost.Interfaces
{
    public interface INestedDesignerView
    {
        NestedDesigner ActiveDesigner { get; }
        INestedDesignerHostOverlay ActiveOverlay { get; }

        void Overlay(INestedDesignerControl target);
        void Select(NestedDesigner target);
        List<NestedDesignerVerb> ViewVerbs { get; }

        void LoadTarget();
    }
}
