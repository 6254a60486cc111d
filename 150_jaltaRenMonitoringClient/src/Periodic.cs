using System;
using System.Threading;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Monitoring.Client
{
  public class PeriodicActionExecutorFactory : IPeriodicActionExecutorFactory
  {
    public IPeriodicActionExecutor Create(string aThreadName, TimeSpan aPeriod, string aErrorMessageHeader, Action aAction)
    {
      return (IPeriodicActionExecutor) new PeriodicActionExecutor(aThreadName, aPeriod, aErrorMessageHeader, aAction);
    }
  }
  /// <summary>
  /// This runs an action on a background thread, then waits mPeriod before the next run. Exceptions
  /// from the action are logged and do not end the loop.
  /// </summary>
  public class PeriodicActionExecutor : IPeriodicActionExecutor, IDisposable
  {
    private readonly object mLocker = new object();
    private readonly EventWaitHandle mWaitHandle = (EventWaitHandle) new ManualResetEvent(false);
    private readonly EventWaitHandle mTerminatedWaitHandle = (EventWaitHandle) new ManualResetEvent(false);
    private readonly string mErrorMessageFormat;
    private readonly string mThreadName;
    private readonly Action mAction;
    private Thread mExecutionThread;
    private readonly TimeSpan mPeriod;
    private bool mIsRunning;

    public PeriodicActionExecutor(string aThreadName, TimeSpan aPeriod, string aErrorMessageHeader, Action aAction)
    {
      this.mErrorMessageFormat = aErrorMessageHeader + ":  {0}";
      this.mThreadName = aThreadName;
      this.mAction = aAction;
      this.mPeriod = aPeriod;
    }

    public void Start()
    {
      lock (mLocker)
      {
        // A running thread is stopped, and Start blocks until its loop has exited, so two loops
        // never run side by side.
        if (this.mExecutionThread != null)
        {
          this.Stop();
          // The lock is released during the wait so that the loop can take it and exit.
          Monitor.Exit(mLocker);
          try
          {
            this.mTerminatedWaitHandle.WaitOne();
          }
          finally
          {
            Monitor.Enter(mLocker);
          }
        }
        this.mExecutionThread = this.CreateExecutionThread();
        this.mExecutionThread.Start();
      }
    }

    public void Stop()
    {
      // The flag is cleared and the event set before taking the lock. The loop holds mLocker while
      // it waits; the event wakes it, and the cleared flag ends it instead of another run.
      this.mIsRunning = false;
      this.mWaitHandle.Set();
      lock (mLocker)
      {
          this.mIsRunning = false;
          this.mExecutionThread = (Thread)null;
      }
    }

    public void Dispose()
    {
      lock (mLocker)
        this.Stop();
    }

    private Thread CreateExecutionThread()
    {
      this.mWaitHandle.Reset();
      this.mTerminatedWaitHandle.Reset();
      // mIsRunning must be true before the thread starts, or RunLoop would exit at once.
      this.mIsRunning = true;
      return new Thread(new ThreadStart(this.RunLoop))
      {
        IsBackground = true,
        Name = this.mThreadName
      };
    }

    private void RunLoop()
    {
      try
      {
        while (mIsRunning)
        {
            lock (mLocker)
            {
          // This is re-checked under the lock because Stop may have cleared the flag, or Start may
          // have begun a newer thread, while the loop waited for the lock.
          if (!mIsRunning || this.mExecutionThread != Thread.CurrentThread)
                    break;
          else
          {
                    try
                    {
                        this.mAction();
                    }
                    catch (Exception e)
                    {
                        Logger.Log((object)this, Level.Error, this.mErrorMessageFormat, new object[1]
          {
            (object) e
          });
                    }
                    // Stop can end this wait early. Otherwise the next run starts mPeriod after
                    // the previous one finished.
                    this.mWaitHandle.WaitOne(this.mPeriod, true);
                }
            }
        }
      }
      catch (Exception e)
      {
        Logger.Log((object) this, Level.Error, "PeriodicActionExecutor {0} terminated abnormally:  {1}", new object[2]
        {
          (object) this.mExecutionThread.Name,
          (object) e
        });
      }
      
      // This is set on every exit path so that Start can wait for the previous loop to finish.
      this.mTerminatedWaitHandle.Set();
    }
  }
}
