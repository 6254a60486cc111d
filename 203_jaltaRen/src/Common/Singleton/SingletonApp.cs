using System.Windows.Forms;

namespace jaltaRen.Common.Singleton
{
    /// <summary>
    /// The singleton application's state that ActivationMonitor brings forward: the first
    /// instance's main form.
    /// </summary>
    public static class SingletonApp
    {
        public static Form MainForm { get; set; }
    }
}
