using System.Windows;

namespace Ignite.Extensibility.UI
{
    /// <summary>
    /// Represents an object capable of matching a given data object to a detached window and 
    /// rebinding such a window. This enables a strategy to be defined for restoring detached windows during 
    /// recovery scenarios (such as a failed connection to the server).
    /// </summary>
    public interface IDetachableContentController
    {
        /// <summary>
        /// The overload with a model binds content at once; the one without leaves binding for
        /// later.
        /// </summary>
        Window CreateWindow();
        Window CreateWindow(object model);

        /// <summary>
        /// Binds a new model to an existing window during recovery.
        /// </summary>
        void RebindModel(Window window, object model);

        /// <summary>
        /// Instructs the detachable content controller to take any actions necessary to collapse the UI object
        /// in cases where we wish to reattach the content (re-create a window) but avoid immediate rendering.
        /// This can have a performance benefit if the elements we wish to reattach can be successfully mapped later.
        /// </summary>
        /// <param name="window"></param>
        void CollapseOnReattach(Window window);
    }
}
