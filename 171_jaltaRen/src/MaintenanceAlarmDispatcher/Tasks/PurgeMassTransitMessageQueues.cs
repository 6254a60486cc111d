/*
 * Trims MSMQ private queues on the local machine, then empties the system dead-letter queues.
 * Before the loop, Process reads NumberOfDaysToMaintain from Parameters. It then picks each
 * private queue whose name ends in "_error" or matches a "QueueToPurge" parameter. Matched queues
 * are emptied whole. "_error" queues lose only messages sent before the cutoff date. After that,
 * the transactional and non-transactional dead-letter queues are purged. Parameters must be set
 * before Process runs, because both InitializeParameters and the queue filter read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Messaging;
using jaltaRen.Configuration.TaskManagement;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.MessageQueueing;

namespace jaltaRen.MaintenanceAlarmDispatcher.Tasks
{
    public class PurgeMassTransitMessageQueues : ITask
    {

        #region ITask Members
        public event EventHandler<TaskStatusEventArgs> TaskProgressStatus;
        public List<TaskParameter> Parameters { get; set; }

        /// <summary>
        /// Stays 0 unless a "NumberOfDaysToMaintain" parameter is present. If several are present,
        /// the last one wins.
        /// </summary>
        public int NumberOfDaysToMaintain { get; set; }

        public void Process()
        {
            Logger.Log(Level.Info, "Started PurgeMassTransitMessageQueues");
            InitializeParameters();
            Logger.Log(Level.Info, "Configuration is set to maintain last {0} days of messages.", NumberOfDaysToMaintain);

            // The match compares the text after the last backslash of QueueName with the parameter
            // value, so a value is given without any path prefix.
            foreach (MessageQueue q in MessageQueue.GetPrivateQueuesByMachine(Environment.MachineName).Where(q => q.QueueName.EndsWith("_error") || Parameters.Exists(tp => (tp.Key == "QueueToPurge") && (tp.Value == q.QueueName.Split('\\').Last()))))
            {
                try
                {
                    // Asks the enumeration to retrieve SentTime with each message, which the age
                    // test below reads.
                    q.MessageReadPropertyFilter.SentTime = true;
                    string path = string.Format("{0}\\{1}", Environment.MachineName,q.QueueName);
                    // Counted before any deletion, so the log reports it as the queue's original
                    // total.
                    int totalMessagesInQueue = MessageQueueUtilities.GetMessageCount(path);
                    // An explicit QueueToPurge entry wins over the age rule, even for a queue that
                    // also ends in "_error".
                    if (Parameters.Exists(tp => (tp.Key == "QueueToPurge") && tp.Value == q.QueueName.Split('\\').Last()))
                    {
                        if (totalMessagesInQueue > 0)
                        {
                            q.Purge();
                            Logger.Log(Level.Info, "{0} messages have been purged from {1}.", totalMessagesInQueue, path);
                        }
                    }
                    else
                    {
                        using (MessageEnumerator me = q.GetMessageEnumerator2())
                        {
                        // The MoveNext result is not checked. On an empty queue, reading Current
                        // throws InvalidOperationException, which the outer catch takes, and the
                        // queue is skipped.
                        me.MoveNext();
                        Message m = me.Current;
                        int numberOfDeletedMessages = 0;
                        while (m is Message)
                        {
                            // The cutoff is midnight today minus N days. With N = 7 and today
                            // being the 10th, messages sent before 00:00 on the 3rd are removed.
                            // With N = 0, anything sent before today is removed.
                            if (m.SentTime < DateTime.Today - new TimeSpan(NumberOfDaysToMaintain, 0, 0, 0))
                            {
                                // Receiving by the peeked Id takes that message out of the queue.
                                // The enumerator then keeps walking with MoveNext.
                                q.ReceiveById(m.Id);
                                numberOfDeletedMessages++;
                            }

                            me.MoveNext();

                            // Reading Current past the end throws InvalidOperationException, which
                            // ends the loop; other exceptions are logged and also end the loop.
                            try
                            {
                                m = me.Current;
                            }
                            catch (InvalidOperationException)
                            {
                                //This happens when we come to the end of the enumerator. Normal.
                                m = null;
                            }
                            catch (Exception e)
                            {
                                Logger.Log(this, Level.Error, "Reading messages from {0} failed.{1}{2}", path, Environment.NewLine, e);
                                m = null;
                            }
                        }
                        if (numberOfDeletedMessages > 0)
                        {
                            Logger.Log(Level.Info, "{0} of {1} messages have been purged from {2}.", numberOfDeletedMessages, totalMessagesInQueue, path);
                        }
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    //eat errors.
                }
            }

            // Runs on every call, whatever the parameters. A failure here is logged and does not
            // stop the final log line.
            try
            {
                //Purge the system queues.
                MessageQueue deadLetterQueue = new MessageQueue("FormatName:Direct=os:.\\System$;DEADLETTER");
                deadLetterQueue.Purge();
                MessageQueue deadXactQueue = new MessageQueue("FormatName:Direct=os:.\\System$;DEADXACT");
                deadXactQueue.Purge();
            }
            catch (Exception e)
            {
                Logger.Log(this, Level.Error, "System queues are not purged.{0}{1}",Environment.NewLine, e);
            }
            Logger.Log(Level.Info, "Finished PurgeMassTransitMessageQueues");
        }
        #endregion 

        private void RaiseStatusChange()
        {
            if (TaskProgressStatus != null)
            {
                // Raises the event with TaskStatusEventArgs built without a status text, and only
                // when there are subscribers.
                TaskProgressStatus(this, new TaskStatusEventArgs());
            }
        }

        private void InitializeParameters()
        {
            foreach (TaskParameter tp in Parameters)
            {
                if (tp.Key.Equals("NumberOfDaysToMaintain") )
                {
                    // Convert.ToInt32 throws on text that is not a whole number, and that
                    // exception ends Process before any queue is touched.
                    this.NumberOfDaysToMaintain = Convert.ToInt32(tp.Value);
                }
            }
        }
    }
}
