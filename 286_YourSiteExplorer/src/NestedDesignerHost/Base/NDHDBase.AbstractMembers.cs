// The abstract members of NDHDBase: what INestedDesignerHostDefinition asks of a definition and
// the definitions override (this piece of the class stands nowhere in the tree).
using System;
using System.Collections.Generic;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.NestedDesignerHost.Interfaces;

namespace YourSiteExplorer.NestedDesignerHost.Base
{
    public abstract partial class NDHDBase
    {
        public abstract Dictionary<INestedDesignerControl, GridBagConstraints> Generate_NestedDesignerControls(NestedDesigner target);
        public abstract NestedDesignerTheme<NestedDesigner> Generate_NestedDesignerTheme(NestedDesigner target);
        public abstract NestedDesigner Generate_RootDesigner(INestedDesignerHost target);
        public abstract void Set_DesignedObject(object toDesign, INestedDesignerHost target);
        public abstract object Get_DesignedObject(INestedDesignerHost source);

        /// <summary>The overlays of the host, by the enum value that names each; InitializeHost keeps them.</summary>
        protected abstract Dictionary<Enum, INestedDesignerHostOverlay> GenerateOverlays(INestedDesignerHost target);
        /// <summary>The verbs of the host, its view and its designers; InitializeHost keeps them.</summary>
        protected abstract List<NestedDesignerVerb> Generate_DesignerVerbs(INestedDesignerHost target);
        /// <summary>Whether a designer verb is offered on the given designer (Get_Verbs).</summary>
        protected abstract bool MatchVerbToDesigner(NestedDesignerVerb verb, NestedDesigner target);
    }
}
