/*
 * Defines event-argument types for call details, call annotations and auditor time or percentage,
 * plus a static factory over one shared RealTimeClientWrapper. The factory creates that wrapper
 * lazily under a lock on first request. It then hands out either the wrapper itself, as
 * IRealTimeClient, or one of its handler properties. Every getter goes through the same instance,
 * so all callers share it.
 */
using Csla;
using jaltaRen.Framework.Common;
using jaltaRen.RTClient;
using jaltaRen.RTStream;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace jaltaRen.Application.Data.RealTime
{
    /// <summary>
    /// Keeps the collection reference it is given, so later changes made through the caller's
    /// NameValueCollection are visible to handlers.
    /// </summary>
    public class CallDetailsArgs : EventArgs
    {
        #region Member Variables
        private readonly string m_callID;
        private readonly NameValueCollection m_callDetails;
        private readonly Guid m_Media;
        #endregion

        #region Constructor
        public CallDetailsArgs(string strCallID, NameValueCollection details, Guid mediaID)
        {
            m_callID = strCallID;
            m_callDetails = details;
            m_Media = mediaID;
        }
        #endregion

        #region Properties
        public NameValueCollection CallDetails
        {
            get { return m_callDetails; }
        }
        public string CallID
        {
            get { return m_callID; }
        }

        public Guid Media
        {
            get { return m_Media; }
        }

        #endregion
    }

    public class CallAnnotationsEventArgs : EventArgs
    {
        #region Member Variables
        private readonly Guid m_media;
        private readonly string m_strMiTAICallID;
        private readonly List<CallAnnotation> m_annotations;
        #endregion

        #region Constructors
        public CallAnnotationsEventArgs(Guid MediaID, string strMiTAICallID, IEnumerable<CallAnnotation> callAnnotations)
        {
            m_media = MediaID;
            m_strMiTAICallID = strMiTAICallID;
            // Copies the sequence into a private list; a null sequence makes the List constructor
            // throw.
            m_annotations = new List<CallAnnotation>(callAnnotations);
        }
        #endregion

        #region Properties
        /// <summary>
        /// ToArray builds a new array on each read, so changing the returned array leaves the
        /// stored list as it was.
        /// </summary>
        public CallAnnotation[] Annotations
        {
            get { return m_annotations.ToArray(); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Arrays already taken from Annotations do not include the appended entry; only later
        /// reads do.
        /// </summary>
        public void AppendAnnotation(DateTime dateCreated, string enteredBy, string annotation)
        {
            m_annotations.Add(new CallAnnotation(dateCreated, enteredBy, annotation));
        }
        #endregion

        #region Properties
        public Guid Media
        {
            get { return m_media; }
        }

        public string MiTAICallID
        {
            get { return m_strMiTAICallID; }
        }

        #endregion
    }

    public class AuditorEventArgs : EventArgs
    {
        #region Member Variables
        private readonly DateTime m_dtAuditor;
        private readonly int m_percentage;
        #endregion

        #region Constructors
        /// <summary>
        /// Only the time is set here; Percentage stays 0.
        /// </summary>
        public AuditorEventArgs(DateTime auditorTime)
        {
            m_dtAuditor = auditorTime;
        }
        /// <summary>
        /// Only the percentage is set here; AuditorTime stays DateTime.MinValue.
        /// </summary>
        public AuditorEventArgs(int percentage)
        {
            m_percentage = percentage;
        }
        #endregion

        #region Properties
        public DateTime AuditorTime
        {
            get { return m_dtAuditor;}
        }
        public int Percentage
        {
            get { return m_percentage; }
        }
        #endregion
    }

    public static class RealTimeFactory
    {
        private static readonly object mLocker = new object();
        /// <summary>
        /// Null until the first getter runs, and nothing shown resets it afterwards.
        /// </summary>
        private static RealTimeClientWrapper mInstance;

        public static IRealTimeClient GetRealtimeClient()
        {
            return GetInstance();
        }

        public static DeviceCtrlHandler GetDeviceControlClient()
        {
            return GetInstance().DeviceControlClient;
        }
        public static DataLinkHandler GetDataLinkClient()
        {
            return GetInstance().NetworkClient;
        }

        public static MCCMsgCtrlHandler GetMultiMediaControlClient()
        {
            return GetInstance().MultiMediaControlClient;
        }
        public static ClientCallDetails GetCallDetailsClient()
        {
            return GetInstance().CallDetailsClient;
        }
        /// <summary>
        /// The lock is taken on every call, not just the first, so concurrent first calls cannot
        /// build two wrappers.
        /// </summary>
        private static RealTimeClientWrapper GetInstance()
        {
            lock (mLocker)
            {
                // The assignment inside ?? stores the new wrapper and returns it in one step;
                // later calls return the stored one.
                return mInstance ?? (mInstance = new RealTimeClientWrapper());
            }
        }
    }
}
