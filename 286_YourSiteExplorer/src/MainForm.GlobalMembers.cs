/*
 * Static members shared across the partial MainForm. The two factory delegates build the workflow
 * designer definition from the assembly that holds WorkflowCanvasDefinition, and from that
 * definition they build the designer theme.
 */
using System;
using System.Windows.Forms;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Configuration;
using Syncfusion.Windows.Forms.Tools;
using YourSiteExplorer.Plugins;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Controls;
using Syncfusion.Windows.Forms;
using System.Collections.Generic;
using YourSiteExplorer.Workflow;
using EO.WebBrowser;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using System.Xml.Serialization;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects;

namespace YourSiteExplorer
{
    public partial class MainForm : RibbonForm, IProgressViewer
    {
        #region Global Members
        public delegate void RefreshLicense();
        /// <summary>
        /// Public and not readonly, so any code can change this shared value at run time.
        /// </summary>
        public static int CallflowPropertyRowCount = 3;
        /// <summary>
        /// Nothing is cached: each call creates a new WorkflowDesignerDefinition.
        /// </summary>
        private static readonly Func<WorkflowDesignerDefinition> GetWorkflowDef = () =>
            {
                var workflowDll = new List<Assembly> { typeof(YourSiteExplorer.Workflow.Definitions.WorkflowCanvasDefinition).Assembly };

                return new WorkflowDesignerDefinition(workflowDll);
            };

        private static readonly Func<WorkflowTheme> GetWorkflowTheme = () =>
            {
                // Each theme request also builds a new definition through GetWorkflowDef.
                return WorkflowDesignerThemeProvider.GetTheme(GetWorkflowDef());
            };
        #endregion
    }
}
// EOF
