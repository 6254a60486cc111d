/*
 * Holds the shared descriptive fields of one contact-center conversation (parties, subject,
 * collected info, media server, supplemental details) and is the base that the queued, ACD and IVR
 * conversation types extend. Every setter hands its new value to the base class's SetPropertyValue
 * with a lambda naming the property, so change handling lives in NotifyPropertyChangedBase rather
 * than here. Identity rests only on ConversationId: two instances with the same id compare equal
 * and hash alike, whatever their other fields hold.
 */
using System.Collections.Generic;
using jaltaRen.Framework.Common.PropertyServices;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common.Collections;
using System;

namespace jaltaRen.Application.Data.RealTime.Statistics
{
    /// <summary>
    /// The <see cref="Conversation"/> class provides a data storage class used by the Real-Time application.
    /// The class represents a conversation within a call center.
    /// </summary>
	public class Conversation : NotifyPropertyChangedBase
	{
        /// <summary>
        /// Identity key used by Equals and GetHashCode; while an instance sits in a hash-based
        /// collection this value must not change, or the instance can no longer be found under its
        /// new hash.
        /// </summary>
        private string mConversationId;
        private string mFromAddress;
        private string mFromName;
        private string mToAddress;
        private string mToName;
        private string mSubject;
        private string mCollectedInfo;
        private NodeTypes mMediaServerType;
        private Guid mMediaServerId;
        private IDictionary<string, MatchedPair<string>> mSupplementalDetails;

        public string ConversationId
        {
            get { return mConversationId; }
            set { base.SetPropertyValue(ref mConversationId, value, () => ConversationId); }
        }

        public string FromAddress
        {
            get
            {
                return mFromAddress;
            }
            set
            {
              base.SetPropertyValue( ref mFromAddress, value, ()=>FromAddress );
            }
        }

        public string FromName
        {
            get { return mFromName; }
            set
            {
              base.SetPropertyValue( ref mFromName, value, ()=>FromName );
            }
        }

        public string ToAddress
        {
            get { return mToAddress; }
            set
            {
                base.SetPropertyValue( ref mToAddress, value, ()=>ToAddress );
            }
        }

        public string ToName
        {
            get { return mToName; }
            set
            {
              base.SetPropertyValue( ref mToName, value, ()=>ToName );
            }
        }

        public string Subject
        {
            get { return mSubject; }
            set
            {
                base.SetPropertyValue( ref mSubject, value, ()=>Subject );
            }
        }

        public string CollectedInfo
        {
            get { return mCollectedInfo; }
            set { base.SetPropertyValue(ref mCollectedInfo, value, () => CollectedInfo); }
        }

        public NodeTypes MediaServerType
        {
        	get { return mMediaServerType; }
        	set
        	{
                base.SetPropertyValue(ref mMediaServerType, value, () => MediaServerType);
        	}
        }

        public Guid MediaServerId
        {
            get { return mMediaServerId; }
            set { base.SetPropertyValue(ref mMediaServerId, value, () => MediaServerId); }
        }

        /// <summary>
        /// The setter replaces the whole dictionary; adding or removing entries in the dictionary
        /// itself does not pass through this setter or SetPropertyValue.
        /// </summary>
        public IDictionary<string, MatchedPair<string>> SupplementalDetails
        {
            get { return mSupplementalDetails; }
            set { base.SetPropertyValue(ref mSupplementalDetails, value, () => SupplementalDetails); }
        }

        private string mMediaSpecificInfo;
        public string MediaSpecificInfo
        {
            get { return mMediaSpecificInfo; }
            set { base.SetPropertyValue(ref mMediaSpecificInfo, value, () => MediaSpecificInfo); }
        }

        private bool mClassificationCodeRequired;
        public bool ClassificationCodeRequired
        {
            get { return mClassificationCodeRequired; }
            set { base.SetPropertyValue(ref mClassificationCodeRequired, value, () => ClassificationCodeRequired); }
        }

        /// <summary>
        /// Accepts any Conversation, subclasses included, and compares only ConversationId with
        /// ordinal string equality; ConversationId must be non-null on this instance because Equals
        /// is called on it directly, while a null id on the other instance simply yields false.
        /// </summary>
        public override bool Equals(object @object)
        {
            var temp = @object as Conversation;
            return temp != null &&
                   ConversationId.Equals(temp.ConversationId);
        }

        /// <summary>
        /// Hashes the same single field that Equals compares, so equal instances share a hash code;
        /// like Equals, it needs ConversationId to be set.
        /// </summary>
        public override int GetHashCode()
        {
            return ConversationId.GetHashCode();
        }

    }
}
