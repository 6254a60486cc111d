using System.Linq;
using System.Collections.Generic;
using System.Windows;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;


namespace YourSiteExplorer.Workflow
{
    /// <summary>
    /// Provides a custom <see cref="WorkflowTheme"/> 
    /// to apply theme resources to the designer.
    /// </summary>
    public static class WorkflowDesignerThemeProvider
    {
        public static WorkflowTheme GetTheme(WorkflowDesignerDefinition definition)
        {
            // Ordering a one-element list changes nothing. The theme holds only the definition's
            // own resource dictionary.
            var theme = new WorkflowTheme(
                new List<ResourceDictionary>() { WorkflowTheme.GetDefinitionTheme(definition) }
                    .OrderByDescending(rd => rd.GetHashCode()));

            return theme;
        }
    }  
}
