/*
 * Application exception for a required database object that cannot be found.
 * MakeEmployeeAnAdministrator throws it when no suitable security role exists, and Main's general
 * catch reports it as UnknownError.
 */
using System;
using System.Runtime.Serialization;

namespace InstantAdmin
{
    class MissingObjectException : ApplicationException
    {
        #region Public Methods

        public MissingObjectException()
            : base()
        { }

        public MissingObjectException(String aMessage)
            : base(aMessage)
        { }

        public MissingObjectException(String aMessage, Exception aException)
            : base(aMessage, aException)
        { }

        protected MissingObjectException(SerializationInfo aInfo, StreamingContext aContext)
            : base(aInfo, aContext)
        { }

        #endregion Public Methods
    }
}
