using System;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.Theme
{
    /// <summary>
    /// Describes the context for IThemedObject.ApplyTheme()
    /// </summary>
    [Flags]
    public enum ThemeContext
    {
        /// <summary>The ThemedObject does not have a proper context</summary>
        None = 0,
        /// <summary>The ThemedObject is currently selected</summary>
        Selection = 1,
        /// <summary>The ThemedObject was a search result</summary>
        SearchResult = 2,
        /// <summary>The ThemedObject contains errors</summary>
        Errors = 4,
        /// <summary>The ThemedObject contains warnings</summary>
        Warnings = 8,
        /// <summary>The ThemedObject is currently expanded</summary>
        Expanded = 16,
        Window = 32,
    }
}
