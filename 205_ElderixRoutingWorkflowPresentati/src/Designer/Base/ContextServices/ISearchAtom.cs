using System.Activities.Presentation.Model;
using System.Windows;
using System.ComponentModel;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices
{
    /// <summary>
    /// Defines an acceptable entry into the Quick Search "language"
    /// </summary>
    public interface ISearchAtom : INotifyPropertyChanged, System.ICloneable
    {
        /// <summary>
        /// Specifies the user-entered Quick Search string. 
        /// </summary>
        /// <remarks>This will depend on the type of Search Atom to which you are referring</remarks>
        object Value { get; set; }

        /// <summary>
        /// Ties this search atom to the rendered UI for Quick Search
        /// </summary>
        DataTemplate EditorTemplate { get; }
    }
}
