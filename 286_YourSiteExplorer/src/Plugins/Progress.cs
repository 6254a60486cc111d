using System;
namespace YourSiteExplorer.Plugins
{
    /// <summary>
    /// This interface defines the contract for a progress viewer implementation.
    /// It provides methods for setting a title and a message on the viewer.
    /// </summary>
    public interface IProgressViewer
    {
        #region Public Methods
        /// <summary>
        /// This method set the title of the progress viewer.
        /// </summary>
        /// <param name="text">Test to use.</param>
        void SetTitle(String text);

        /// <summary>
        /// This method sets the message on the progress viewer.
        /// </summary>
        /// <param name="text">Text to use.</param>
        void SetMessage(String text);
        #endregion
    }

    /// <summary>
    /// This class provides helpers that update a progress viewer when one is present.
    /// </summary>
    public class ProgressViewer
    {
        #region Public Methods
        /// <summary>
        /// Method to set the title of the progress viewer.
        /// </summary>
        /// <param name="viewer">Viewer</param>
        /// <param name="text">Text</param>
        public static void SetTitle(IProgressViewer viewer, String text)
        {
            // A null viewer is ignored, so callers may report progress without checking.
            if (viewer != null)
            {
                viewer.SetTitle(text);
            }
        }
        /// <summary>
        /// Method to set the text of the progress viewer message.
        /// </summary>
        /// <param name="viewer">Viewer</param>
        /// <param name="text">Text</param>
        public static void SetMessage(IProgressViewer viewer, String text)
        {
            // A null viewer is ignored here as well.
            if (viewer != null)
            {
                viewer.SetMessage(text);
            }
        }
        #endregion
    }
}
// EOF
