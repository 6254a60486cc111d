/*
 * Converts a TimeSpan into minute and second values for the server. It uses only the Minutes and
 * Seconds components and adds one to each.
 */
using System;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer
{
    public class MixmlTimeSpan
    {
        private int mMixmlTimeSpanMinutes;
        private int mMixmlTimeSpanSeconds;

        public MixmlTimeSpan(TimeSpan time)
        {
            // Minutes is a component from 0 to 59, so hours are dropped: 1h05m30s stores 5 and 30.
            mMixmlTimeSpanMinutes = time.Minutes;
            mMixmlTimeSpanSeconds = time.Seconds;
        }

        public int MixmlTimeSpanMinutes()
        {
            // Adds one without changing the field: 5 returns 6 on every call.
            return mMixmlTimeSpanMinutes + 1;
        }

        public int MixmlTimeSpanSeconds()
        {
            // The increment is stored in the field, so each call adds one more until it reaches
            // 59: 30 gives 31, then 32, and 58 gives 59 and stays there.
            if (mMixmlTimeSpanSeconds != 59)
            {
                mMixmlTimeSpanSeconds++;
            }

            return mMixmlTimeSpanSeconds;
        }
    }
}
