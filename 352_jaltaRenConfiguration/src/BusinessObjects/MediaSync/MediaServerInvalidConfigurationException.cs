/*
 * Reports an invalid media device configuration. It carries flags for what failed (blank username,
 * blank password, bad IP address) and the id of the media server concerned. The flags and id are
 * plain settable properties, so a thrower creates the exception and sets whichever apply before
 * throwing it. GetObjectData writes all four fields under their field names, and the serialization
 * constructor reads them back under the same names, so the two key lists must stay in step.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync
{
    /// <summary>
    /// This exception is used to indicate that a media device has an invalid configuration.
    /// </summary>
    [Serializable]
    public class MediaServerInvalidConfigurationException : MediaServerException
    {
        #region Properties

        /// <summary>
        /// Field declarations are split, with this one above the properties and the other three
        /// below; all four are serialized.
        /// </summary>
        private bool m_hasInvalidIPAddress;

        public bool HasBlankPassword
        {
            get { return m_hasBlankPassword; }
            set { m_hasBlankPassword = value; }
        }

        public bool HasBlankUsername
        {
            get { return m_hasBlankUsername; }
            set { m_hasBlankUsername = value; }
        }

        public bool HasInvalidIPAddress
        {
            get { return m_hasInvalidIPAddress; }
            set { m_hasInvalidIPAddress = value; }
        }

        /// <summary>
        /// Stays Guid.Empty unless set, since only the serialization constructor assigns it.
        /// </summary>
        public Guid MediaServerRefId
        {
            get { return m_mediaServerRefId; }
            set { m_mediaServerRefId = value; }
        }

        private bool m_hasBlankPassword;
        private bool m_hasBlankUsername;
        private Guid m_mediaServerRefId;

        #endregion

        #region Construction

        public MediaServerInvalidConfigurationException()
        {
        }

        public MediaServerInvalidConfigurationException(string aMessage) : base(aMessage)
        {
        }

        public MediaServerInvalidConfigurationException(string aMessage, Exception aInnerException)
            : base(aMessage, aInnerException)
        {
        }

        /// <summary>
        /// Constructor provided to support exception serialization.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="aContext"></param>
        public MediaServerInvalidConfigurationException(SerializationInfo info, StreamingContext aContext)
            : base(info, aContext)
        {
            // Each key must match one written in GetObjectData; a stream lacking any of them makes
            // GetValue throw SerializationException.
            m_hasInvalidIPAddress = (bool) info.GetValue("m_hasInvalidIPAddress", typeof (bool));
            m_hasBlankUsername = (bool) info.GetValue("m_hasBlankUsername", typeof (bool));
            m_hasBlankPassword = (bool) info.GetValue("m_hasBlankPassword", typeof (bool));
            m_mediaServerRefId = (Guid)info.GetValue("m_mediaServerRefId", typeof(Guid));
        }

        #endregion

        #region Overrides of Exception

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base data goes first so the message and inner exception are kept alongside the four
            // extra values.
            base.GetObjectData(info, context);
            info.AddValue("m_hasInvalidIPAddress", m_hasInvalidIPAddress);
            info.AddValue("m_hasBlankUsername", m_hasBlankUsername);
            info.AddValue("m_hasBlankPassword", m_hasBlankPassword);
            info.AddValue("m_mediaServerRefId", m_mediaServerRefId);
        }

        #endregion
    }
}
