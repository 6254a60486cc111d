using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
    /// <summary>
    /// This exception is used to indicate that a media device has an invalid configuration because the Server IP
    /// address is duplicated.
    /// </summary>
    [Serializable]
    public class DuplicateMediaServerPbxIpConfigException : ConfigException
    {
        #region Construction

        /// <summary>
        /// Parameterless, message-only and message-with-inner constructors follow the usual
        /// exception pattern so callers and serializers can create it in any of the standard ways.
        /// </summary>
        public DuplicateMediaServerPbxIpConfigException()
        {
        }

        public DuplicateMediaServerPbxIpConfigException(string aMessage) : base(aMessage)
        {
        }

        /// <summary>
        /// Passes the entity whose Server IP clashes to the base, so handlers can tell which
        /// configuration item caused the error.
        /// </summary>
        public DuplicateMediaServerPbxIpConfigException(string message, IEntity entity) : base(message, entity)
        {
        }

        public DuplicateMediaServerPbxIpConfigException(string aMessage, Exception aInnerException)
            : base(aMessage, aInnerException)
        {
        }


        /// <summary>
        /// Constructor provided to support exception serialization.
        /// </summary>
        /// <param name="aInfo"></param>
        /// <param name="aContext"></param>
        public DuplicateMediaServerPbxIpConfigException(SerializationInfo aInfo, StreamingContext aContext)
            : base(aInfo, aContext)
        {
        }

        #endregion

        #region Overrides of Exception

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // This class adds no fields of its own, so only the base state is written.
            base.GetObjectData(info, context);
        }

        #endregion
    }
}
