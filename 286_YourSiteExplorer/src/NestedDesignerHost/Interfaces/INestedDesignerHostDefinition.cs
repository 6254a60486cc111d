/*
 * Defines how a nested designer host behaves. It initializes the host and builds the root
 * designer, plus each designer's controls with their grid-bag layout constraints and its theme. It
 * also moves the designed object in and out of a host, looks up overlays by enum id, and supplies
 * verbs per designer, host or view. It is IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

using YourSiteExplorer.NestedDesignerHost.Base;

namespace YourSiteExplorer.NestedDesignerHost.Interfaces
{
    public interface INestedDesignerHostDefinition:IDisposable
    {
        void InitializeHost(INestedDesignerHost target);

        Dictionary<INestedDesignerControl, GridBagConstraints> Generate_NestedDesignerControls(NestedDesigner target);
        NestedDesignerTheme<NestedDesigner> Generate_NestedDesignerTheme(NestedDesigner target);
        NestedDesigner Generate_RootDesigner(INestedDesignerHost target);

        void Set_DesignedObject(object toDesign, INestedDesignerHost target);
        object Get_DesignedObject(INestedDesignerHost source);

        INestedDesignerHostOverlay GetOverlayByID(Enum id);

        List<NestedDesignerVerb> Get_Verbs(NestedDesigner me);
        List<NestedDesignerVerb> Get_Verbs(INestedDesignerHost me);
        List<NestedDesignerVerb> Get_Verbs(INestedDesignerView me);
        void Update_Verbs(INestedDesignerHost target, Guid groupID);
    }
}
