/*
 * Holds a queue's present-moment figures: agent counts by activity, calls waiting, longest wait,
 * state flags and timestamps. It is a keyed state record tagged QueueNow. Each value sits in a
 * protected field behind a plain get/set property with no checks, so negative or stale values are
 * stored as given. QueueStateData creates one with its own key and forwards many properties here,
 * converting LW between whole seconds and TimeSpan on the way.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Framework.Common;


 
namespace jaltaRen.Realtime
{
    public class QueueNowData : BaseStateData
    {

        #region member vars

        /// <summary>
        /// Signed byte, so it holds -128 to 127.
        /// </summary>
        protected sbyte mState;
        protected short mCallsWaiting;
        /// <summary>
        /// Whole seconds. QueueStateData.LW reads it through TimeSpan.FromSeconds, so 90 comes back
        /// as 00:01:30.
        /// </summary>
        protected int mLongestWaiting;
        protected short mAvailableAgents;
        protected short mACD;
        protected short mIdle;
        protected short mNonACD;
        protected short mOut;
        protected short mUnavailable;
        protected short mLoggedOut;
        protected short mPresentNotOnThisQueue;
        protected short mAssociated;
        protected bool mInService;
        protected TimeSpan mEstimatedTime;
        protected bool mDND;
        protected int mLastQueueUpdateReceived;
        protected DateTime mLastCWUpdateTime;
        protected DateTime mLWStartedTime;
        protected Guid mLWStartedTimeMediaServerId;

        

        #endregion member vars

        /// <summary>
        /// Only the key and the QueueNow type are passed to the base. Every field keeps its
        /// default: counts 0, flags false, dates DateTime.MinValue.
        /// </summary>
        public QueueNowData( System.Guid pKey )
            : base( pKey, StateDataType.QueueNow )
        {
            


        }//end constructor


        /// <summary>
        /// The indexes 0 to 16 match the argument list by position, so adding a value needs both a
        /// new index and an argument in the same slot. LWStartedTime and LWStartedTimeMediaServerId
        /// are not printed.
        /// </summary>
        public override System.String ToString()
        {
            return String.Format("Queue Now Data: AA:[{0}] ACD:[{1}] CW:[{2}] Idle:[{3}] LW:[{4}] NonACD:[{5}] Out:[{6}] State:[{7}] Unavailable:[{8}] LastUpdate:[{9}] LoggedOut:[{10}] PresentNotOnQueue:[{11}] Associated:[{12}] InService:[{13}] EstimatedWaitTime:[{14}] DND:[{15} LastCWUpdateTime:[{16}]",
                AvailableAgents, ACD, CW, Idle, LW, NonACD, Out, State, Unavailable, LastQueueUpdateReceived, LoggedOut, PresentNotOnThisQueue, Associated, InService, EstimatedWaitTime, DND, LastCWUpdateTime);
        }//end ToString


        #region properties

        public short AvailableAgents
        {
            get {return mAvailableAgents;}
            set {mAvailableAgents = value;}
        }//end property mAvailableAgents

        public short ACD
        {
            get {return mACD;}
            set {mACD = value;}
        }//end property mACD

        public short CW
        {
            get {return mCallsWaiting;}
            set {mCallsWaiting = value;}
        }//end property mCallsWaiting

        public short Idle
        {
            get {return mIdle;}
            set {mIdle = value;}
        }//end property mIdle

        /// <summary>
        /// When set through QueueStateData.LW, the seconds are truncated and cast in a checked
        /// context. For example, 90.7 s is stored as 90, and a span above int.MaxValue seconds
        /// throws OverflowException.
        /// </summary>
        public int LW
        {
            get {return mLongestWaiting;}
            set {mLongestWaiting = value;}
        }//end property mLongestWaiting

        public short NonACD
        {
            get {return mNonACD;}
            set {mNonACD = value;}
        }//end property mNonACD

        public short Out
        {
            get {return mOut;}
            set {mOut = value;}
        }//end property mOut

        public sbyte State
        {
            get {return mState;}
            set {mState = value;}
        }//end property mState

        public short Unavailable
        {
            get {return mUnavailable;}
            set {mUnavailable = value;}
        }//end property mUnavailable

        public int LastQueueUpdateReceived
        {
            get {return mLastQueueUpdateReceived;}
            set {mLastQueueUpdateReceived = value;}
        }

        public short LoggedOut
        {
            get {return mLoggedOut;}
            set {mLoggedOut = value;}
        }

        public short PresentNotOnThisQueue
        {
            get {return mPresentNotOnThisQueue;}
            set {mPresentNotOnThisQueue = value;}
        }

        public short Associated
        {
            get {return mAssociated;}
            set {mAssociated = value;}
        }

        public bool InService
        {
            get {return mInService;}
            set {mInService = value;}
        }

        public TimeSpan EstimatedWaitTime
        {
            get {return mEstimatedTime;}
            set {mEstimatedTime = value;}
        }

        public bool DND
        {
            get {return mDND;}
            set {mDND = value;}
        }

        public DateTime LastCWUpdateTime
        {
            get { return mLastCWUpdateTime; }
            set { mLastCWUpdateTime = value; }
        }


        public DateTime LWStartedTime
        {
            get { return mLWStartedTime; }
            set { mLWStartedTime = value; }
        }

        /// <summary>
        /// Set apart from LWStartedTime, and nothing in this class keeps the two in step.
        /// </summary>
        public Guid LWStartedTimeMediaServerId
        {
            get { return mLWStartedTimeMediaServerId; }
            set { mLWStartedTimeMediaServerId = value; }
        }

        

        #endregion properties

        

    }//end class QueueNowData


}//end namespace
