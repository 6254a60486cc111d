/*
 * ConfigException subtype named for a one-media-server limit. It adds no data, and each
 * constructor forwards its arguments to the base.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace jaltaRen.Configuration.BusinessObjects.ConfigExceptions
{
    [Serializable]
    public class MaxOneMediaServerException:ConfigException
    {
        public MaxOneMediaServerException() { }
        public MaxOneMediaServerException(string message) : base(message) { }
        public MaxOneMediaServerException(string message, IEntity entity) : base(message, entity) { }
        public MaxOneMediaServerException(string message, Exception innerException) : base(message, innerException) { }
        public MaxOneMediaServerException(string message, Exception innerException, IEntity entity) : base(message, innerException, entity) { }
        public MaxOneMediaServerException(IEntity entity) : base(entity) { }

        protected MaxOneMediaServerException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// GetObjectData writes nothing beyond the base data. The attributes demand the
        /// SerializationFormatter permission from the direct caller at link time and from the whole
        /// call stack at run time.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info,context);
        }
    }
}
