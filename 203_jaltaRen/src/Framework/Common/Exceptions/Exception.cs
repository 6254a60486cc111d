using System.Collections.Generic;
using jaltaRen.Framework.Common.Utils;

namespace jaltaRen.Framework.Common.Exceptions
{
    /// <summary>
    /// An error of the framework that carries the codes of what went wrong, first the main one.
    /// </summary>
    public class Exception : System.Exception
    {
        public Exception(string message, params CommonErrorCodes[] errorCodes) : base(message)
        {
            ErrorCodes = new List<CommonErrorCodes>(errorCodes);
        }

        public List<CommonErrorCodes> ErrorCodes { get; private set; }
    }
}
