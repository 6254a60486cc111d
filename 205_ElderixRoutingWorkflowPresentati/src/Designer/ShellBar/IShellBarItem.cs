using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Elderix.Routing.Workflow.Presentation.Designer.Base.Theme;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;

namespace Elderix.Routing.Workflow.Presentation.Designer.ShellBar
{
    /// <summary>
    /// Shell items must be inherited from this class to provide touch and feel settings
    /// </summary>
    public interface IShellBarItem : INotifyPropertyChanged, IThemedObject
    {
        /// <summary>
        /// Read-only visual members; changes are reported through INotifyPropertyChanged so bound
        /// shell bar UI refreshes.
        /// </summary>
        DrawingImage Icon { get; }

        string Caption { get; }

        string Description { get; }

        DataTemplate PopupTemplate { get; }
    }
}
