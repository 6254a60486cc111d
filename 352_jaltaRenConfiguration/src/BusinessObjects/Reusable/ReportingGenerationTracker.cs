/*
 * Reports which ints are taken: the values from the supplied getter plus values handed out
 * recently and held as pending. Each pending value is kept until its age reaches the expiry time.
 * Every public method locks mLock, so callers add, expire and read pending entries one at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common.Collections;

namespace jaltaRen.Configuration.BusinessObjects.Reusable
{
    public class ReportingGenerationTracker : IGenerationTracker<int>  
    {
        public ReportingGenerationTracker(Func<List<int>> occupiedValuesGettr , TimeSpan expiryTime)
            {
            mOccupiedValuesGettr = occupiedValuesGettr;
            mExpiryTime = expiryTime;
            }

        public List<int> GetUsedList()
        {
            lock (mLock)
            {
            ClearExpiredPending();
            var occupiedValues =  mOccupiedValuesGettr();
           
            foreach (var pendingRep in mPendingReportings.Select(pair => pair.First))
            {
                occupiedValues.AddUnique(pendingRep);
            }
            return occupiedValues;
            }
        }

        void ClearExpiredPending()
        {
            // Entries are queued in time order, so the loop stops at the first entry that has not
            // expired. With a 30-minute expiry, an entry added at 10:00 is dropped by the first
            // GetUsedList call at or after 10:30. Callers must already hold mLock.
            while (mPendingReportings.Any() && DateTime.Now - mPendingReportings.Peek().Second >= mExpiryTime)
            {
                mPendingReportings.Dequeue();
            }

        }

        public void AddPending(int pending)
        {
            lock (mLock)
            mPendingReportings.Enqueue(new Pair<int, DateTime>(pending ,DateTime.Now));
        }

        public void ClearPending()
        {
            lock (mLock)
            mPendingReportings.Clear();
        }

        private readonly Func<List<int>> mOccupiedValuesGettr;
        private readonly TimeSpan mExpiryTime;
        private Queue<Pair<int, DateTime>> mPendingReportings = new Queue<Pair<int, DateTime>>();
        private readonly object mLock = new object();
    }
}
