#region Using
using System.Windows.Forms;
#endregion

namespace jaltaRen.Windows.Forms.Controls
{
    #region Enumerations
    /// <summary>
    /// Information Bar Message Severity.
    /// </summary>
    public enum InformationBarMessageSeverity
    {
        /// <summary>
        /// Information.
        /// </summary>
        Information = 1,
        /// <summary>
        /// Warning.
        /// </summary>
        Warning = 2,
        /// <summary>
        /// Error.
        /// </summary>
        Error = 3
    }
    #endregion
}
