/*
 * ConfigException subtype for a name that is already taken. Its constructors forward any given
 * message, inner exception and entity to the matching base constructor.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace jaltaRen.Configuration.BusinessObjects.ConfigExceptions
{
    [Serializable]
    public class DuplicateNameException : ConfigException
    {
        public DuplicateNameException() { }
        public DuplicateNameException(string message) : base(message) { }
        public DuplicateNameException(string message, IEntity entity) : base(message, entity) { }
        public DuplicateNameException(string message, Exception innerException) : base(message, innerException) { }
        public DuplicateNameException(string message, Exception innerException, IEntity entity) : base(message, innerException, entity) { }
        public DuplicateNameException(IEntity entity) : base(entity) { }

        protected DuplicateNameException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// The override adds nothing and only calls the base. The attributes require the
        /// SerializationFormatter permission: from the immediate caller at link time, and from
        /// every caller on the stack at run time, under code access security.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
    }
}
