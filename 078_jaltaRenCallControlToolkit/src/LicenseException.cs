/*
 * License-failure exception tagged ExceptionCode.License. It has no parameterless constructor, so
 * a message or an inner exception must always be supplied.
 */
namespace jaltaRen.CallControl.Toolkit
{
    using System;
    
    public class LicenseException : CallControlException
    {
        internal LicenseException(string message) : base(message, null, ExceptionCode.License)
        {
        }

        internal LicenseException(Exception innerException) : base("A LicenseException has occurred", innerException, ExceptionCode.License)
        {
        }
    }
}
