/*
 * Pages through a collection in fixed-size windows on a timer. Each tick of an Rx Interval
 * advances a TrawlManager against the collection's current Count and publishes the resulting Start
 * and End as TrawlerEventArgs through a subject. Publishing runs on the given
 * SynchronizationContext when one is supplied, and exceptions from subscribers are logged rather
 * than reaching the timer. Start creates the timer, Stop only pauses publishing, and Dispose ends
 * both the timer and the subject.
 */
using System;
using System.Collections;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using jaltaRen.Framework.Common.Logging;
using Level = jaltaRen.Framework.Common.Logging.Level;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.Reusable
{
    public class TimedTrawler : IDisposable
    {
        private readonly ICollection mList;
        private TimeSpan mTrawlInterval;
        private Subject<TrawlerEventArgs> mTrawlEventSubject;
        private readonly TrawlManager mTrawler;
        private bool mProcessing;
        private bool mRunning;
        private readonly SynchronizationContext mContext;
        private IDisposable mPulser;

        public TimeSpan TrawlInterval
        {
            get { return mTrawlInterval; }
            set { mTrawlInterval = value; }
        }

        public uint TrawlLength { get; set; }

        /// <summary>
        /// trawlLength becomes the window size in TrawlManager; no timer exists until Start is
        /// called.
        /// </summary>
        public TimedTrawler(ICollection list, TimeSpan trawlInterval, int trawlLength, SynchronizationContext context)
        {
            mList = list;
            mTrawlEventSubject = new Subject<TrawlerEventArgs>();
            mContext = context;
            mTrawler = new TrawlManager
                           {
                               Interval = trawlLength,
                           };
            mTrawlInterval = trawlInterval;
        }

        public IObservable<TrawlerEventArgs> AsTimerElapsedObservable()
        {
            return mTrawlEventSubject;
        }

        public void Start()
        {
            // The timer is created on the first Start only, so later changes to TrawlInterval have
            // no effect. A Start after Stop simply resumes publishing.
            if (mPulser == null)
            {
                mPulser = Observable.Interval(mTrawlInterval)
                    .Subscribe(args => OnTimerElapsed());
            }
            mRunning = true;
        }

        public void Stop()
        {
            // The timer keeps ticking, but ticks do nothing until Start sets the flag again.
            mRunning = false;
        }

        public void Dispose()
        {
            mRunning = false;
            // The flags are set before anything is disposed, so a tick already under way skips
            // publishing. The marshalled action also checks the subject again, and it is nulled
            // below.
            mProcessing = true;
            if (mPulser != null)
            {
                mPulser.Dispose();
                mPulser = null;
            }
            if (mTrawlEventSubject != null)
            {
                mTrawlEventSubject.Dispose();
                mTrawlEventSubject = null;
            }
        }

        private void OnTimerElapsed()
        {
            // When mProcessing is set, one tick is skipped and the flag is cleared.
            if (!mProcessing)
            {
                Invoke(() =>
                           {
                               if (mRunning && mTrawlEventSubject != null)
                               {
                                   // Count is read on every tick, so the windows follow the
                                   // collection as it grows or shrinks.
                                   mTrawler.Next(mList.Count);
                                   mTrawlEventSubject.OnNext(new TrawlerEventArgs(mTrawler.Start,mTrawler.End));
                               }
                           });
            }
            else
            {
                mProcessing = false;
            }
        }

        private void Invoke(Action action)
        {
            try
            {
                if (mContext != null)
                {
                    // Send blocks the timer thread until the context has run the action. Errors
                    // raised by Send itself are logged by the catch below.
                    mContext.Send(state => WrapAction(action), null);
                }
                else
                {
                    WrapAction(action);
                }
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "Error occurred posting message during an Trawl in the TimedTrawler:  {0}", e);
            }

        }

        private void WrapAction(Action action)
        {
            try
            {
                action();
            }
            catch (Exception exc)
            {
                Logger.Log(this, exc);
            }
        }
    }
}
