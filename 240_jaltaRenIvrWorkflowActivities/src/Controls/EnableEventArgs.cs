namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    using System;

    /// <summary>
    /// Event data telling whether the OK button should be enabled.
    /// </summary>
    public class EnableEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets a value indicating whether [enable].
        /// </summary>
        /// <value><c>true</c> if [enable]; otherwise, <c>false</c>.</value>
        public bool Enable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [control failed to load].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [control failed to load]; otherwise, <c>false</c>.
        /// </value>
        public bool ControlFailedToLoad { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnableEventArgs"/> class.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        public EnableEventArgs(bool enable)
            : this(enable, false)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EnableEventArgs"/> class.
        /// </summary>
        /// <param name="enable">if set to <c>true</c> [enable].</param>
        /// <param name="controlFailedToLoad">if set to <c>true</c> [control failed to load].</param>
        public EnableEventArgs(bool enable, bool controlFailedToLoad)
        {
            // ControlFailedToLoad is separate from Enable, so a child control can report a load
            // failure while still choosing the OK button's state.
            Enable = enable;
            ControlFailedToLoad = controlFailedToLoad;
        }
    }
}
