namespace jaltaRen.ApplicationBlockExtensions.UIProcess
{
    /// <summary>
    /// Defines a structure containing variables that should be set by a window's property.
    /// This structure is used for providing detailed error information on why the user is being presented
    /// with an error screen and for determining if the window is in an error state.
    /// </summary>
    public struct ClientFormErrorState
    {
        /// <summary>
        /// Defines the string value related to the error message that should be displayed to the user. 
        /// *Do not change the string value if the error is dynamic. T
        /// the DisplayMessagesClientFormProperty will properly display the message.*
        /// </summary>
        private string m_errorString;
        /// <summary>
        /// Indicates the severity of the error and whether or not the window is in an error state when the value is false.
        /// </summary>
        /// <remarks>Indicates the severity of the error and whether or not the window is in an error state 
        /// when the value is false.</remarks>
        private bool m_isInitError;
        /// <summary>
        /// Defines the string value related to the error message that should be displayed to the user. 
        /// *Do not change the string value if the error is dynamic. T
        /// the DisplayMessagesClientFormProperty will properly display the message.*
        /// </summary>
        public string ErrorString
        {
            get
            {
                return m_errorString;
            }
        }
        /// <summary>
        /// Indicates the severity of the error and whether or not the window is in an error state when the value is false.
        /// </summary>
        public bool IsInitError
        {
            get
            {
                return m_isInitError;
            }
        }
        /// <summary>
        /// Provides the ability to create an error state and assign the error message simultaneously.
        /// </summary>
        /// <param name="errorMessage">The error message related to the form's current error.</param>
        public ClientFormErrorState(string errorMessage)
        {
            m_errorString = errorMessage;
            // The one-argument form always leaves IsInitError false.
            m_isInitError = false;
        }
        /// <summary>
        /// Provides the ability to create an error state and assign the error message simultaneously.
        /// </summary>
        /// <param name="errorMessage">The error message related to the form's current error.</param>
        /// <param name="isInitError">The severity of the error and whether or not the window is in an error state when the value is false.</param>
        public ClientFormErrorState(string errorMessage, bool isInitError)
        {
            m_errorString = errorMessage;
            m_isInitError = isInitError;
        }
    }
}
