/*
 * Contract for the object hosting a nested designer tree. It holds the definition, root designer,
 * active view and verbs, and is told when the data source changes or proves bad.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

using YourSiteExplorer.NestedDesignerHost.Base;

namespace YourSiteExplorer.NestedDesignerHost.Interfaces
{
    public interface INestedDesignerHost
    {
        INestedDesignerHostDefinition Definition { get; }
        NestedDesigner RootDesigner { get; }
        INestedDesignerView ActiveView { get; }
        List<NestedDesignerVerb> HostVerbs { get; }

        void OnDataSourceAltered();
        void RespondBadDataSource(Exception error);
    }
}
