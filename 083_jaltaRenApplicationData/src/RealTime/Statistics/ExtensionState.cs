/*
 * Holds the last known state of one extension: its id, an eAGENT_STATES value, reporting text and
 * name, each set through the base class's SetPropertyValue. Instances are identified only by
 * ExtensionId, so the other fields can change without affecting equality or the hash code.
 */
using jaltaRen.Framework.Common.PropertyServices;
using jaltaRen.Realtime;
using System;

namespace jaltaRen.Application.Data.RealTime.Statistics
{
    public class ExtensionState : NotifyPropertyChangedBase, IDisposable
	{
        private Guid mExtensionId;
        public Guid ExtensionId
        {
            get
            {
                return mExtensionId;
            }
            set
            {
                base.SetPropertyValue( ref mExtensionId, value, () => ExtensionId );
            }
        }

        private eAGENT_STATES mEventState;
        public eAGENT_STATES EventState
        {
            get { return mEventState; }
            set { base.SetPropertyValue(ref mEventState, value, () => EventState); }
        }

        private string mReporting;
        public string Reporting
        {
            get { return mReporting; }
            set { base.SetPropertyValue(ref mReporting, value, () => Reporting); }
        }

        private string mName;
        public string Name
        {
            get { return mName; }
            set { base.SetPropertyValue(ref mName, value, () => Name); }
        }

        public void Dispose()
        {
            
        }

        /// <summary>
        /// Compares ExtensionId with Guid ==; any other type or null yields false, and GetHashCode
        /// below hashes the same field, so the two stay consistent.
        /// </summary>
        public override bool Equals(object other)
        {
            var temp = other as ExtensionState;
            return temp != null &&
                   temp.ExtensionId == ExtensionId;
        }

        public override int GetHashCode()
        {
            return ExtensionId.GetHashCode();
        }

	}
}
