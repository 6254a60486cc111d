/*
 * Files conversation events as one JSON line each. FileRecord, under a lock, tracks the event's
 * local time and hands day changes to the node; otherwise it makes sure a writer exists. It then
 * queues the JSON text. A separate foreground thread, started by InitWriter and stopped by
 * CloseCurrentWriter, drains that queue into the current writer every 10 ms and flushes on its
 * last drain. If that thread fails it clears its flag, so the next InitWriter call starts a new
 * one.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;
using global::Elderix.PlatformGateway.Messaging;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.RTStream;

namespace jaltaRen.Services.EnterpriseServer
{

    class ConversationEventFiler : RecordFiler
    {
        public ConversationEventFiler(Node node)
            : base(node)
        {
            // Files use the prefix "C". m_currentDay starts at MinValue, whose DayOfYear is 1.
            m_filePrefix = "C";
            m_stats = new StreamStats(StreamType.ConversationEvent);
            m_currentDay = DateTime.MinValue;
            LastRecordTime = DateTime.MinValue;
            m_currentWriter = null;
        }

        public override DateTime GeneratedTime { get { return LastRecordTime; } }

        public DateTime LastRecordTime { get; protected set; }

        public override bool Parse(string @record)
        {
            return false;
        }

        public override bool IsParseable
        {
            get { return false; }
        }

        public override int LastError
        {
            get { return 0; }
        }

        public override bool FileRecord(ConversationEvent record)
        {
            bool valid = false;
            try
            {
                lock (mLocker)
                {
                    // Stored in local time, so the day comparison and the writer date follow the
                    // local calendar.
                    LastRecordTime = record.Time.ToLocalTime();

                    // Only DayOfYear is compared. With m_currentDay on day 45, a record on day 46
                    // goes to m_node.OnNewDay instead of InitWriter. In either case, the record is
                    // queued only if m_currentWriter is set afterwards.
                    if (LastRecordTime.DayOfYear != m_currentDay.DayOfYear)
                    {
                        m_node.OnNewDay(record.ToStringShort(), LastRecordTime.Date);
                    }
                    else
                    {
                        InitWriter(LastRecordTime);
                    }

                    if (m_currentWriter != null)
                    {
                        // The record is only queued here and the writer thread does the write, so
                        // valid means accepted rather than written.
                        mEventsToWrite.Enqueue(new StrongBox<string>(record.ToJson()));
                        valid = true;
                        m_node.UpdateAlarms(AlarmTypes.DataFilingIOError, false);
                    }
                    else
                    {
                        Logger.Log(Level.Error, "Cannot write records to file.");
                    }
                }
            }
            catch (IOException e)
            {
                m_node.UpdateAlarms(AlarmTypes.DataFilingIOError, true);
                Logger.Log(Level.Error, new Token(typeof(ConversationEventFiler)), e.ToString());
                // Dropping the writer means later records are not queued until a writer is set
                // again.
                m_currentWriter = null;
            }
            catch (Exception e)
            {
                Logger.Log(Level.Error, new Token(typeof(ConversationEventFiler)), e.ToString());
            }
            finally
            {
                // Update Stream Statistics
                m_stats.Update(record.ToJson(), LastError == 0, this.GeneratedTime);
            }

            return valid;
        }

        // Create a consolidated thread for writing the OCX.
        private volatile bool mWriterThreadAlive;
        private Thread mWriterThread;
        private readonly ConcurrentQueue<StrongBox<string>> mEventsToWrite = new ConcurrentQueue<StrongBox<string>>();
        private object mLocker = new object(); //lock when writing stuff to the queue or files

        protected override void InitWriter(int year, int month, int day)
        {
            // Starts the writer thread only while none is marked alive. A thread that ended has
            // cleared mWriterThreadAlive, which lets this start a replacement.
            if (!mWriterThreadAlive)
            {
                mWriterThreadAlive = true;
                mWriterThread = new Thread(RecordWrite);
                mWriterThread.IsBackground = false;
                mWriterThread.Start();
            }
            base.InitWriter(year, month, day);
        }

        protected override void CloseCurrentWriter()
        {
            // Clearing the flag lets RecordWrite leave its loop and do a final flushed drain. The
            // wait below lasts up to 10 × 100 ms, about one second.
            mWriterThreadAlive = false;
            //give the thread a chance to die gracefully
            for (int attempts = 0; ((mWriterThread != null) && (mWriterThread.IsAlive) && attempts < 10); attempts++)
            {
                Thread.Sleep(100);
            }
            if (mWriterThread != null && mWriterThread.IsAlive)
            {
                mWriterThread.IsBackground = true; //he'll be killed by the process.
                Logger.Log(Level.Warning, "Conversation event record filer will not die quickly.");
            }
            mWriterThread = null;
            base.CloseCurrentWriter();
        }

        private void RecordWrite()
        {
            try
            {
                while (mWriterThreadAlive)
                {
                    // Drains every 10 ms without flushing; only the final drain after the flag
                    // clears flushes.
                    EmptyQueue();
                    Thread.Sleep(10);
                }
                // one last empty for whatever is left in the queue.
                EmptyQueue(true);
            }
            catch (Exception e)
            {
                mWriterThreadAlive = false;
                Logger.Log(Level.Error, "Thread threw an exception. Killing file writer and waiting for recreation.");
                Logger.Log(Level.Error, e);
                try
                {
                    if (m_currentWriter != null)
                    {
                        m_currentWriter.FlushAsync();
                    }
                }
                catch (Exception e2)
                {
                    Logger.Log(Level.Error, "error when flushing file.");
                    Logger.Log(Level.Error, e2);
                }
            }
            finally
            {
                mWriterThreadAlive = false;
            }
        }

        private void EmptyQueue(bool flush = false)
        {
            // Entries stay queued while no writer is open. Null or empty strings are dropped, and
            // each box is cleared once its line is written.
            while (m_currentWriter != null && !mEventsToWrite.IsEmpty)
            {
                StrongBox<string> sb;
                if (mEventsToWrite.TryDequeue(out sb))
                {
                    if (!String.IsNullOrEmpty(sb.Value))
                    {
                        string e = sb.Value;
                        m_currentWriter.WriteLine(e);
                        sb.Value = null;
                    }
                }
            }
            if (flush && m_currentWriter != null)
            {
                m_currentWriter.Flush();
            }
        }
    }
}
