/*
 * Holds the helper types nested in Monitor_QueueNow. InnerGridLoader drives a progress bar over a
 * known number of steps: the constructor shows the bar, each Increment turns a running count into
 * a percentage, and Dispose hides the bar. Wrapping the loader in a using block therefore hides
 * the bar even if loading throws. QueueNowMember is a change-notifying row model: every setter
 * routes through SetPropertyValue, and equality and hashing depend only on Pkey. A delegate
 * declares the signature of a Win32 window-enumeration callback.
 */
using System;
using System.Windows.Forms;
using jaltaRen.Framework.Common.PropertyServices;

namespace jaltaRen.WinForms.Monitors
{
    public partial class Monitor_QueueNow : MonitorBase
    {
        #region Nested type: InnerGridLoader

        /// <summary>
        /// Disposable progress reporter; the caller fixes the number of steps up front and then
        /// reports each completed step.
        /// </summary>
        private class InnerGridLoader : IDisposable
        {
            /// <summary>
            /// Count of completed steps; starts at 0 and only moves up, one per Increment.
            /// </summary>
            private int mCurrent;
            private readonly Syncfusion.Windows.Forms.Tools.ProgressBarAdv mProgressBar;
            /// <summary>
            /// The divisor in Increment, so any loader that will be incremented needs a positive
            /// total; with a total of zero the first Increment throws DivideByZeroException.
            /// </summary>
            private readonly int mTotal;

            public InnerGridLoader( Syncfusion.Windows.Forms.Tools.ProgressBarAdv progressBar, int total )
            {
                mProgressBar = progressBar;
                mTotal = total;

                // The bar becomes visible as soon as the loader is created. Value is not reset
                // here, so a reused bar shows its previous value until the first Increment.
                mProgressBar.Visible = true;
                // Refresh repaints the control at once rather than waiting for the message loop to
                // handle the invalidation.
                mProgressBar.Refresh();
            }

            public void Increment()
            {
                // Pre-increment, then multiply before dividing, so integer division keeps
                // precision. For a total of 8, the third call gives 3 * 100 / 8 = 300 / 8 = 37;
                // dividing first would give 3 / 8 = 0. After exactly total calls the value is 100.
                mProgressBar.Value = ( ++mCurrent * 100 ) / mTotal;
            }

            public void Dispose()
            {
                // Only hides the bar; the value and the count are left as they are.
                mProgressBar.Visible = false;
            }
        }

        #endregion

        #region Nested type: QueueNowMember

        /// <summary>
        /// One row of the queue monitor. Each property setter hands its backing field, the new
        /// value and a lambda identifying the property to SetPropertyValue in the base class.
        /// </summary>
        private class QueueNowMember : NotifyPropertyChangedBase<QueueNowMember>
        {
            private int mACDCount;
            private TimeSpan mACDDuration;
            private sbyte mAgentState;
            private int mAgentUnavailablePercent;
            private TimeSpan mAvgHandled;
            private double mCallsPerHour;
            private int mDNDCount;
            private TimeSpan mDNDDuration;
            private string mExtension;
            private TimeSpan mExternalHandleDuration;
            private int mExternalInboundCount;
            private int mExternalOutboundCount;
            private int mHoldACDCount;
            private TimeSpan mHoldACDDuration;
            private int mHoldNonACDCount;
            private TimeSpan mHoldNonACDDuration;
            private int mHoldOutCount;
            private TimeSpan mHoldOutDuration;
            private bool mIsSecondary;
            private TimeSpan mLoggedInNotPresentDuration;
            private DateTime mLogOffTime;
            private DateTime mLogOnTime;
            private int mMKBCount;
            private TimeSpan mMakeBusyDuration;
            private Guid mMediaServer;
            private sbyte mMediaServerType;
            private int mNonACDCount;
            private TimeSpan mNonACDDuration;
            private TimeSpan mOccupancy;
            private int mOutCount;
            private TimeSpan mOutDuration;
            private Guid mPKGroup;
            private Guid mPkey;
            private object mPresent;
            private string mReporting;
            private TimeSpan mShiftDuration;
            private int mShortACDCount;
            private TimeSpan mWorkTimerDuration;

            /// <summary>
            /// Pkey is the identity used by Equals and GetHashCode. Changing it on an instance
            /// already stored in a hashed collection leaves that instance under its old hash
            /// bucket.
            /// </summary>
            public Guid Pkey { get { return mPkey; } set { SetPropertyValue( ref mPkey, value, i => i.Pkey ); } }
            public object Present { get { return mPresent; } set { SetPropertyValue( ref mPresent, value, i => i.Present ); } }
            public Guid PKGroup { get { return mPKGroup; } set { SetPropertyValue( ref mPKGroup, value, i => i.PKGroup ); } }
            public Guid MediaServer { get { return mMediaServer; } set { SetPropertyValue( ref mMediaServer, value, i => i.MediaServer ); } }
            public sbyte AgentState { get { return mAgentState; } set { SetPropertyValue( ref mAgentState, value, i => i.AgentState ); } }
            public string Reporting { get { return mReporting; } set { SetPropertyValue( ref mReporting, value, i => i.Reporting ); } }
            public sbyte MediaServerType { get { return mMediaServerType; } set { SetPropertyValue( ref mMediaServerType, value, i => i.MediaServerType ); } }
            public string Extension { get { return mExtension; } set { SetPropertyValue( ref mExtension, value, i => i.Extension ); } }
            public DateTime LogOnTime { get { return mLogOnTime; } set { SetPropertyValue( ref mLogOnTime, value, i => i.LogOnTime ); } }
            public DateTime LogOffTime { get { return mLogOffTime; } set { SetPropertyValue( ref mLogOffTime, value, i => i.LogOffTime ); } }
            public TimeSpan ShiftDuration { get { return mShiftDuration; } set { SetPropertyValue( ref mShiftDuration, value, i => i.ShiftDuration ); } }
            public TimeSpan DNDDuration { get { return mDNDDuration; } set { SetPropertyValue( ref mDNDDuration, value, i => i.DNDDuration ); } }
            public TimeSpan MakeBusyDuration { get { return mMakeBusyDuration; } set { SetPropertyValue( ref mMakeBusyDuration, value, i => i.MakeBusyDuration ); } }
            public TimeSpan WorkTimerDuration { get { return mWorkTimerDuration; } set { SetPropertyValue( ref mWorkTimerDuration, value, i => i.WorkTimerDuration ); } }
            public TimeSpan ACDDuration { get { return mACDDuration; } set { SetPropertyValue( ref mACDDuration, value, i => i.ACDDuration ); } }
            public TimeSpan HoldACDDuration { get { return mHoldACDDuration; } set { SetPropertyValue( ref mHoldACDDuration, value, i => i.HoldACDDuration ); } }
            public TimeSpan NonACDDuration { get { return mNonACDDuration; } set { SetPropertyValue( ref mNonACDDuration, value, i => i.NonACDDuration ); } }
            public TimeSpan HoldNonACDDuration { get { return mHoldNonACDDuration; } set { SetPropertyValue( ref mHoldNonACDDuration, value, i => i.HoldNonACDDuration ); } }
            public TimeSpan OutDuration { get { return mOutDuration; } set { SetPropertyValue( ref mOutDuration, value, i => i.OutDuration ); } }
            public TimeSpan HoldOutDuration { get { return mHoldOutDuration; } set { SetPropertyValue( ref mHoldOutDuration, value, i => i.HoldOutDuration ); } }
            public TimeSpan LoggedInNotPresentDuration { get { return mLoggedInNotPresentDuration; } set { SetPropertyValue( ref mLoggedInNotPresentDuration, value, i => i.LoggedInNotPresentDuration ); } }
            public int DNDCount { get { return mDNDCount; } set { SetPropertyValue( ref mDNDCount, value, i => i.DNDCount ); } }
            public int MKBCount { get { return mMKBCount; } set { SetPropertyValue( ref mMKBCount, value, i => i.MKBCount ); } }
            public int ACDCount { get { return mACDCount; } set { SetPropertyValue( ref mACDCount, value, i => i.ACDCount ); } }
            public int ShortACDCount { get { return mShortACDCount; } set { SetPropertyValue( ref mShortACDCount, value, i => i.ShortACDCount ); } }
            public int NonACDCount { get { return mNonACDCount; } set { SetPropertyValue( ref mNonACDCount, value, i => i.NonACDCount ); } }
            public int HoldNonACDCount { get { return mHoldNonACDCount; } set { SetPropertyValue( ref mHoldNonACDCount, value, i => i.HoldNonACDCount ); } }
            public int OutCount { get { return mOutCount; } set { SetPropertyValue( ref mOutCount, value, i => i.OutCount ); } }
            public TimeSpan AvgHandled { get { return mAvgHandled; } set { SetPropertyValue( ref mAvgHandled, value, i => i.AvgHandled ); } }
            public int HoldOutCount { get { return mHoldOutCount; } set { SetPropertyValue( ref mHoldOutCount, value, i => i.HoldOutCount ); } }
            public int HoldACDCount { get { return mHoldACDCount; } set { SetPropertyValue( ref mHoldACDCount, value, i => i.HoldACDCount ); } }
            public int ExternalOutboundCount { get { return mExternalOutboundCount; } set { SetPropertyValue( ref mExternalOutboundCount, value, i => i.ExternalOutboundCount ); } }
            public int ExternalInboundCount { get { return mExternalInboundCount; } set { SetPropertyValue( ref mExternalInboundCount, value, i => i.ExternalInboundCount ); } }
            public TimeSpan ExternalHandleDuration { get { return mExternalHandleDuration; } set { SetPropertyValue( ref mExternalHandleDuration, value, i => i.ExternalHandleDuration ); } }
            public bool IsSecondary { get { return mIsSecondary; } set { SetPropertyValue( ref mIsSecondary, value, i => i.IsSecondary ); } }
            public int AgentUnavailablePercent { get { return mAgentUnavailablePercent; } set { SetPropertyValue( ref mAgentUnavailablePercent, value, i => i.AgentUnavailablePercent ); } }
            public TimeSpan Occupancy { get { return mOccupancy; } set { SetPropertyValue( ref mOccupancy, value, i => i.Occupancy ); } }
            public double CallsPerHour { get { return mCallsPerHour; } set { SetPropertyValue( ref mCallsPerHour, value, i => i.CallsPerHour ); } }

            /// <summary>
            /// Hashes only Pkey, matching Equals, so members that compare equal always produce the
            /// same hash code.
            /// </summary>
            public override int GetHashCode()
            {
                return mPkey.GetHashCode();
            }

            public override bool Equals( object @object )
            {
                // A null argument is never equal; this also keeps the GetType call below from
                // running on null.
                if( @object == null )
                {
                    return false;
                }

                // The same reference is equal without comparing fields.
                if( ReferenceEquals( this, @object ) )
                {
                    return true;
                }

                // Requires the exact same runtime type, not just assignability, so an instance of
                // a derived type never equals a base instance. That keeps the comparison symmetric
                // before the cast to the typed overload.
                return @object.GetType() == GetType() && Equals( (QueueNowMember)@object );
            }

            /// <summary>
            /// Compares only Pkey, so two members with the same key but different counts or
            /// durations are equal. The typed overload does not check other for null; the object
            /// overload calls it only after its null and type checks.
            /// </summary>
            protected bool Equals( QueueNowMember other )
            {
                return mPkey.Equals( other.mPkey );
            }
        }

        #endregion

        #region Delegates

        /// <summary>
        /// Matches the native EnumWindows callback, which receives each top-level window handle
        /// plus the caller-supplied value. Returning true continues the enumeration and false stops
        /// it.
        /// </summary>
        private delegate bool EnumWindowsProc( IntPtr windowHandle, IntPtr param );

        #endregion
    }
}
