namespace jaltaRen.CustomControls.CommonLogin.LoginHelpers
{
    using System;

    using jaltaRen.Configuration.BusinessObjects.Login;

    /// <summary>
    /// Event args used to pass data for the login event.
    /// </summary>
    public class LoginEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LoginEventArgs" /> class.
        /// </summary>
        /// <param name="loginHelper">The login helper.</param>
        public LoginEventArgs(LoginHelper loginHelper)
        {
            // Keeps the reference as given, without a null check; the private setter stops
            // handlers from replacing it.
            this.LoginHelper = loginHelper;
        }

        /// <summary>
        /// Gets the login helper.
        /// </summary>
        public LoginHelper LoginHelper { get; private set; }
    }
}
