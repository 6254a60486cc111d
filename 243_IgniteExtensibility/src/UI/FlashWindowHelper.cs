using System.Media;
using System.Windows;
using jaltaRen.CustomControls.WPF;

namespace Ignite.Extensibility.UI
{
    /// <summary>
    /// Draws the user to the application when a notification arrives: flashes the main window
    /// while it is not active and, when allowed, plays the prompt sound.
    /// </summary>
    public class FlashWindowHelper
    {
        private readonly Application mApplication;
        private bool mAllowAudiblePrompt;

        public FlashWindowHelper(Application application, bool allowAudiblePrompt)
        {
            mApplication = application;
            mAllowAudiblePrompt = allowAudiblePrompt;
        }

        public void SetAllowAudiblePrompt(bool allow)
        {
            mAllowAudiblePrompt = allow;
        }

        public void FlashApplicationWindow()
        {
            Window window = mApplication == null ? null : mApplication.MainWindow;
            if (window != null && !window.IsActive)
            {
                new WindowFlash(window, false).StartFlashing();
            }

            if (mAllowAudiblePrompt)
            {
                SystemSounds.Asterisk.Play();
            }
        }
    }
}
