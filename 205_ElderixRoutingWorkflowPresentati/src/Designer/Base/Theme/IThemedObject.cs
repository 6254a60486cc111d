using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.Theme
{
    /// <summary>
    /// Designates this object as one which can be affected by Theming changes
    /// </summary>
    public interface IThemedObject
    {
        /// <summary>
        /// Designates the current context for theming (i.e. selection, errors, warnings, etc).
        /// 
        /// ***Note: The effectiveness of this field is dependent on the themed object's own ApplyTheme() logic
        /// </summary>
        ThemeContext ThemeContext { get; set; }

        /// <summary>
        /// Allows an object implementing this interface to query the active WorkflowTheme
        /// as part of their ApplyTheme() logic.
        /// </summary>
        /// <param name="theme">Workflow's theme</param>
        /// <param name="context">The following theme context: Selection, Errors, Warnings, etc</param>
        void ApplyTheme(WorkflowTheme theme, ThemeContext context);
    }
}
