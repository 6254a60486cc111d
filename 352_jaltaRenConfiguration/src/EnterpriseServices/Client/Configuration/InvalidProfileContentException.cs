using System;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Configuration
{
    /// <summary>
    /// Thrown when a profile file holds no profile row on load, or the loaded data has none on
    /// save.
    /// </summary>
    public class InvalidProfileContentException : System.Exception
    {
        // Summary:
        //     Initializes a new instance of the System.Exception class.
        public InvalidProfileContentException()
        {

        }
        //
        // Summary:
        //     Initializes a new instance of the System.Exception class with a specified error
        //     message.
        //
        // Parameters:
        //   message:
        //     The message that describes the error.
        public InvalidProfileContentException(string message)
            : base(message)
        { 
        }
    }
}
