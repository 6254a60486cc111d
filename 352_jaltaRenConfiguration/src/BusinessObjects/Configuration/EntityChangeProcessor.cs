using System;
using System.Collections.Generic;
using System.Linq;
using System.Configuration;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Configuration.BusinessObjects.Properties;
using jaltaRen.Configuration.BusinessObjects.Commands;
using System.Messaging;
using jaltaRen.Configuration.BusinessObjects.Util;
using Helper = jaltaRen.Configuration.BusinessObjects.Util.Helper;
using System.Data;
using Csla;
using jaltaRen.Configuration.EnterpriseServices;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using Csla.Serialization;
using jaltaRen.Framework.Common.MessageQueueing;
using System.Timers;
using jaltaRen.Configuration.EnterpriseServices.Client.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Configuration.EnterpriseServices.SyncServices;
using jaltaRen.Framework.Common.SerializationServices;
using IDataIndex = System.Int32;
using Message = jaltaRen.Configuration.EnterpriseServices.Communications.Types.Message;

namespace jaltaRen.Configuration.BusinessObjects.Configuration
{
    /// <summary>
    /// This class represents the Device Change Processor which listens for messages on a queue that
    /// are sent from the Web Service when an entity has been changed.  If entities are changed then
    /// a CAG based configuration message is sent out containing all the changes.
    /// </summary>
    internal class EntityChangeProcessor
    {
        private const string mQueueName = @".\Private$\DeviceChangedQueue_new";
        private static MessageQueueWrapper mMessageQueue;
        static readonly TimeSpan mRetryInterval = TimeSpan.FromSeconds(5);

        private readonly Timer mTimer;
        private readonly List<EntityDataChange> mChangeList;
        private bool mIsStarted;
        private readonly DataSetSyncController mDataSetSyncWrapper;
        private bool mIsFirstSync = true;
        private readonly bool mSendSyncDeltasInBinary = true;

        public EntityChangeProcessor()
        {
            mTimer = new Timer(GetTimerInterval());
            mTimer.Elapsed += OnTimerElapsed;
            mTimer.AutoReset = false;
            mChangeList = new List<EntityDataChange>();
            mDataSetSyncWrapper = DataSetSyncFactory.GetInstance();

            try
            {
                ClientSettingsSection sendSyncDeltasSetting =
                    ConfigurationManager.GetSection("applicationSettings/jaltaRen.Configuration.EnterpriseServices.Properties.Settings") as ClientSettingsSection;

                if (sendSyncDeltasSetting != null && sendSyncDeltasSetting.Settings.Get("SendSyncDeltasInBinary") != null)
                {
                    string innerText = sendSyncDeltasSetting.Settings.Get("SendSyncDeltasInBinary").Value.ValueXml.InnerText;

                    // Only an explicit "false", in any letter case, turns binary deltas off. An
                    // empty, missing or unreadable value keeps the default of true.
                    if (!String.IsNullOrEmpty(innerText) && Boolean.FalseString.Equals(innerText, StringComparison.InvariantCultureIgnoreCase))
                    {
                        mSendSyncDeltasInBinary = false;
                    }
                }
                try
                {
                    // This runs inside the outer try, so a failure here is logged on its own and
                    // does not get reported as a settings read error.
                    Helper.UpdateUpdaterConfigurationFile(true);
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "Error updating updater configuration file: {0}", ex);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error trying to read SendSyncDeltasInBinary config file setting. Error: {0}", ex);
            }
        }             

        /// <summary>
        /// Raised when any entity is changed
        /// </summary>
        public event EventHandler<EntityDataChangedEventArgs> EntityDataChanged;

        /// <summary>
        /// Starts the service.
        /// </summary>
        public void StartProcessing()
        {
            if (!mIsStarted)
            {
                try
                {
                    // The queue is static and shared with NotifyEntityChangedCommand, which may
                    // already have created it. In either case this instance subscribes and
                    // starts listening.
                    if (mMessageQueue == null)
                    {
                        mMessageQueue = SetupQueue(mQueueName);
                    }

                    mMessageQueue.ReceiveMessage -= OnReceiveMessage;
                    mMessageQueue.ReceiveMessage += OnReceiveMessage;
                    mMessageQueue.ListenForMessages();

                    // The started flag is set only once the queue is set up and listening, so a
                    // failed setup is tried again on the next call.
                    mIsStarted = true;
                }
                finally
                {
                    Logger.Log(this, Level.Info, @"{0}: Start processing", mQueueName);
                }
            }
        }

        public void StopProcessing()
        {
            try
            {
                if (mMessageQueue != null)
                {
                    mMessageQueue.ReceiveMessage -= OnReceiveMessage;
                    mMessageQueue.Dispose();
                    mMessageQueue = null;
                }
            }
            finally
            {
                mIsStarted = false;
                Logger.Log(this, Level.Info, @"{0}: Stop processing", mQueueName);
            }
        }

        /// <summary>
        /// Called when an item on the queue is retrieved
        /// </summary>
        /// <param name="message"></param>
        private void OnReceiveMessage(object message)
        {
            // Stopping the timer here keeps a pending flush from running while a message is being
            // processed. The finally block always restarts it.
            mTimer.Stop(); // stop the timer just in case it fires while we are processing this change
            bool messageProcessed = false;
            try
            {
                if (message is EntityDataChange change)
                {
                    lock (mChangeList)
                    {
                        //if this is a sub changes and it's parent has already been queued,
                        //add it to the parent's Tag collection so the notify can process it.
                        if (change.ParentId != Guid.Empty)
                        {
                            // A child change is attached only when its parent is already in the
                            // pending list. If the parent is not there, the child is added to the
                            // list on its own.
                            EntityDataChange parent = mChangeList.Find(c => c.ID == change.ParentId);
                            if (parent != null)
                            {
                                if (parent.Tag == null)
                                {
                                    parent.Tag = new List<EntityDataChange>();
                                }
                                ((List<EntityDataChange>)parent.Tag).Add(change);
                            }
                            else
                            {
                                mChangeList.Add(change);
                            }
                        }
                        else
                        {
                            mChangeList.Add(change);
                        }
                    }
                }
                else
                {
                    throw new ArgumentException("The message on the queue was not of the right type");
                }

                messageProcessed = true;
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, string.Format(@"{0}: Unknown Exception on message q receive {{0}}", mQueueName), ex);
            }
            finally
            {
                // Add a forced delay before the next message when this one could not be processed
                if (!messageProcessed)
                {
                    // A message that could not be handled blocks this handler for five seconds
                    // before the timer restarts, so a run of bad messages slows down how fast the
                    // queue is drained.
                    System.Threading.Thread.Sleep(mRetryInterval);
                }
                // If there is a lot of changes at the same time (such as running SF) we want to fire off less events
                // So every time we dequeue an event, reset the elapsed timer to a new value betweem Min and Max settings.
                mTimer.Interval = GetTimerInterval();

                // Each received message pushes the timer out again, so a steady stream of changes
                // postpones the sync until the queue has been quiet for one whole random interval.
                mTimer.Start();
            }
        }

        /// <summary>
        /// Called when the timer has finished its descent
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTimerElapsed(object sender, ElapsedEventArgs e)
        {
            lock (mChangeList)
            {
                if (mChangeList.Count > 0)
                {
                    // The caches are kept on the first sync after start-up and cleared on every
                    // later one before the data set is refreshed.
                    if (!mIsFirstSync)
                    {
                        DataSetCache.GetInstance().ClearCache();                    
                        MemoryCacheProvider.Instance.ClearCache();
                    }

                    // The server stamp is read before syncing. The client stamp read after the
                    // sync is compared against it to decide whether a full resend is needed.
                    Guid syncStamp = ServiceFactory.Configuration.CreateEnterpriseConfigService().GetSyncStamp();

                    // start the timer here to include the other operations taking place.
                    using (new DebugStopWatch("OnTimerElapsed:SyncDataSet", Level.Info))
                    {
                        SyncResult<DSYourSite> result = mDataSetSyncWrapper.SyncDataSet<DSYourSite>(syncStamp);

                        if (ShouldResetSyncStamp(syncStamp, mDataSetSyncWrapper.GetClientSyncStamp<DSYourSite>(), result))
                        {
                            // After a reset, the returned stamp replaces the one read earlier, so
                            // the stamp sent to listeners is the post-reset one.
                            syncStamp = ResetSyncStamp();
                        }
                    
                        // The first-sync flag is cleared here, inside the timed block, so it only
                        // changes once a sync has been attempted.
                        mIsFirstSync = false;
                    }

                    try
                    {
                        // Notify lookup manager of config changes 
                        LookUpManager.SyncChanges(mChangeList);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Error, "Error Syncing changes with lookup manager: {0}", ex);
                    }

                    // Notify Enterprise services about the changes.
                    EntityDataChangedEventArgs args = new EntityDataChangedEventArgs
                    {
                        ChangeList = mChangeList
                    };

                    // The list holds at least one item at this point, because the count was
                    // checked above. The modifier of the last queued change is used as the
                    // modifier for the whole batch.
                    EntityDataChange lastChange = mChangeList[mChangeList.Count - 1];
                    args.LastModifiedBy = lastChange.LastModifiedBy;
                    args.LastModified = DateTime.Now;
                    args.SyncStamp = syncStamp;

                    // Alarm Rules validations starts from here for Alarm Evaluation
                    if (mChangeList.Any(aChange => aChange.AlarmEvaluationRequired))
                    {
                        DataPortal.Execute(new ValidateBusinessRulesCommand());
                    }

                    try
                    {
                        Helper.UpdateUpdaterConfigurationFile(false);
                    }
                    catch (Exception ex)
                    {
                        Logger.Log(this, Level.Error, "Error updating updater configuration file: {0}", ex);
                    }

                    // GH-21937
                    //This is a temporary check to prevent loading the old config files while trying to debug
                    //an issue where servers are getting a null argument exception.
                    if(!Settings.Default.DisableConfigChanged)
                        OnEntityDataChanged(args);
                    else
                        Logger.Log(this, Level.Warn, "Configuration Change notifications are disabled.");

                    DeviceChangeLogger.LogChangeList(args);

                    // The list is cleared only after every notification has been sent, while the
                    // lock is still held, so messages that arrive during processing wait and go
                    // into the next batch.
                    mChangeList.Clear();
                }
            }
        }

        /// <summary>
        /// Resets the sync stamp.
        /// </summary>
        /// <returns>New Sync stamp.</returns>
        private Guid ResetSyncStamp()
        {
            Logger.Log(this, Level.Info, "Resetting sync stamp and sending full client database to clients");
            // The version is resynced before a fresh stamp is read, and the data set is synced
            // again with that stamp. The data set returned is treated as the full client copy.
            VersionUtil.ResyncCurrentVersion();                        
            Guid syncStamp = ServiceFactory.Configuration.CreateEnterpriseConfigService().GetSyncStamp();
            DSYourSite fullClientDatabase = mDataSetSyncWrapper.SyncDataSet<DSYourSite>(syncStamp).Data;
            fullClientDatabase.SaveGlobalApplicationSettings();
            return syncStamp;
        }

        /// <summary>
        /// Determines whether we should reset the Sync stamp by delta check.
        /// </summary>
        /// <param name="serverSyncStamp">The server sync stamp.</param>
        /// <param name="clientSyncStamp"> The client sync stamp.</param>
        /// <param name="result">Result</param>
        /// <returns></returns>
        private bool ShouldResetSyncStamp(Guid serverSyncStamp,Guid clientSyncStamp, SyncResult<DSYourSite> result) 
        {
            // A reset needs three things together: the client copy already matches the server
            // stamp, the first sync has run, and the delta is too large. The first pass after
            // start-up never resets.
            return serverSyncStamp == clientSyncStamp && !mIsFirstSync && ShouldResetBasedOnDelta(result);
        }

        /// <summary>
        /// Determines if we should send back the sync stamp to 00000.... and send back the full client database.
        /// </summary>
        /// <param name="syncResult">The sync result.</param>
        /// <returns>True if we need to reset, false if not.</returns>
        private bool ShouldResetBasedOnDelta(SyncResult<DSYourSite> syncResult)
        {
            // GetChanges returns null when there are no pending row changes. Cloning gives an
            // empty data set with the same schema, so the count check sees zero rows.
            DataSet changes = syncResult.Data.GetChanges() ?? syncResult.Data.Clone();

            return ShouldResetBasedOnDeltaCount(changes) || ShouldResetBasedOnDeltaSize(changes);
        }        

        /// <summary>
        /// Determines whether we should reset the Sync stramp by delta change count.
        /// </summary>
        /// <param name="changes">Dataset changes</param>
        /// <returns></returns>
        private bool ShouldResetBasedOnDeltaCount(DataSet changes)
        {
            // The count is the sum of pending rows over all tables. For example, 3 tables with 40,
            // 0 and 15 changed rows give 55, which is then compared with
            // DeltaChangeCountThreshold.
            int totalDeltaChangeCount = changes.Tables.AsEnumerable().Aggregate(0, (current, table) => current + table.Rows.Count);
            bool result = totalDeltaChangeCount > Settings.Default.DeltaChangeCountThreshold;

            if (result)
            {
                Logger.Log(this, Level.Info, "Delta change count of {0} exceeded limit of {1} set in config.", totalDeltaChangeCount, Settings.Default.DeltaChangeCountThreshold);
            }

            return result;
        }

        /// <summary>
        /// Determines whether [should reset on delta size].
        /// </summary>
        /// <param name="changes">Changed dataset.</param>
        /// <returns></returns>
        private bool ShouldResetBasedOnDeltaSize(DataSet changes)
        {
            double totalSize = DataSetSyncFactory.GetInstance().GetCompressedDataSet<DSYourSite>().Length;

            var deltaByteArray = changes;

            // The starting value is the full size. If serialization runs out of memory, the ratio
            // becomes 100%, which pushes toward sending the full copy.
            double deltaSize = totalSize;

            try
            {
                // The delta is measured the same way it will be sent, as a compressed diffgram or
                // as plain bytes, so the threshold compares like with like.
                deltaSize = mSendSyncDeltasInBinary ? Serializer.ToCompressedDiffGram(deltaByteArray).Length : Serializer.ToBytes(deltaByteArray).Length;
            }
            catch (OutOfMemoryException exOom)
            {
                Logger.Log(this, Level.Error, "EntityChangeProcessor:OnTimerElapsed - Got an OutOfMemoryException when trying to binary serialize the delta to determine it's size. We will send the full client database to clients instead. {0} Error details: {1}", Environment.NewLine, exOom);
                GC.Collect();
            }

            // The percentage is the delta size over the compressed full size. For example, a 50 KB
            // delta against a 400 KB full copy is 12.5%. A zero-length full copy would make this
            // divide by zero.
            double percentageChanged = (deltaSize / totalSize) * 100;

            Logger.Log(this, Level.Verbose, "Delta change set size: {0} KB | Size of full dataset: {1} KB Delta change set size is {2:###.##}% of total", deltaSize / 1024, totalSize / 1024, percentageChanged);

            bool result = percentageChanged > Settings.Default.DeltaChangeSetPercentageThreshold;

            if (result)
            {
                Logger.Log(this, Level.Info, "Delta change set size of {0}% exceeded limit of {1}% set in config.", percentageChanged, Settings.Default.DeltaChangeSetPercentageThreshold);
            }

            return result;
        }
        /// <summary>
        /// Sends out notification to other components that configuration change has been detected
        /// </summary>
        /// <param name="args"></param>
        private void OnEntityDataChanged(EntityDataChangedEventArgs args)
        {
            try
            {
                // GH-21937
                //This is a temporary check to prevent loading the old config files while trying to debug
                //an issue where servers are getting a null argument exception.
                if(!Settings.Default.DisableConfigChanged)
                {
                    Logger.Log(this, Level.Verbose, "Entity Data Changed. Sending notification event {0} changes", mChangeList.Count);

                    if (EntityDataChanged != null)
                        EntityDataChanged(this, args);

                    //RA17:CCS3.2 [EE]:Unable to reload/sync SF or Virtual queue settings
                    bool isOnlyUpdateIQData = args.ChangeList.Count == 1 && args.ChangeList.Exists(ch => ch.Name == "UpdateIQData");

                    Message messageToSend = new Message();
                    messageToSend.SetObject(args);
                    new RemoteEventGeneric<EntityDataChangedEventArgs>("http://events.example/events/entitydatachanged.evt")
  #pragma warning disable 618
                        .FireAsync(messageToSend,
                                   null,
                                   null,
                                   ignoreRouterState: true,
                                   isOnlyUpdateIQData: isOnlyUpdateIQData);
  #pragma warning restore 618

                    TimeSpan sleepTimeSpan = Settings.Default.OldConfigDataChangedEventDelay;

                    Logger.Log(this, Level.Verbose, "Waiting {0} seconds before firing Old Configuration Data Changed Event.", sleepTimeSpan.TotalSeconds);
                    // This blocks the timer thread, and with it the lock on the change list, for
                    // the configured delay before the second event is fired.
                    System.Threading.Thread.Sleep(sleepTimeSpan);
                    Logger.Log(this, Level.Verbose, "Old Configuration Data Changed Event.  Sending notification event.");
                    new RemoteEvent("http://events.example/events/configurationdatachanged.evt")
  #pragma warning disable 618
                        .FireAsync(null,
                                   null,
                                   null,
                                   ignoreRouterState: true,
                                   isOnlyUpdateIQData: isOnlyUpdateIQData);
  #pragma warning restore 618
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.Error, "Error OnEntityDataChanged {0}", ex);
            }
        }
        
        private static double GetTimerInterval()
        {
            // Instead of using a fixed timeout period, lets calculate a time between Min and Max settings
            // This makes it so that services are less likely to fire off the event and bombard the router with 
            // GetConfiguration messages all at the same time.  
            Random random = new Random((int)DateTime.Now.Ticks);
            // The lower bound is raised to at least 5 seconds, and Random.Next excludes the upper
            // bound, so with settings 10 and 30 the delay is 10 to 29 seconds. If the configured
            // maximum is at or below the raised minimum, Random.Next returns the minimum when they
            // are equal and throws when the maximum is smaller.
            int seconds = random.Next(System.Math.Max(Settings.Default.EntityChangedEventMinThresholdSeconds, 5), Settings.Default.EntityChangedEventMaxThresholdSeconds);
            TimeSpan timeout = TimeSpan.FromSeconds(seconds);
            return timeout.TotalMilliseconds;
        }
        
        private static MessageQueueWrapper SetupQueue(string queueName)
        {
            IEnumerable<Type> types = new[] { typeof(EntityDataChange) };
            return new MessageQueueWrapper(queueName, types);
        }

        #region Begin class NotifyEntityChangedCommand

        [Serializable]
        internal class NotifyEntityChangedCommand : CommandBase
        {        
            private readonly List<EntityDataChange> mChanges;
            #region public members (September 21, 2006 5:45:30 PM)

            internal NotifyEntityChangedCommand(EntityDataChange change)
                : this(new List<EntityDataChange> { change })
            { }

            internal NotifyEntityChangedCommand(List<EntityDataChange> changes)
            {
                mChanges = changes;
            }

            #endregion
            #region protected override members (September 21, 2006 5:45:30 PM)

            protected override void DataPortal_Execute()
            {
                if (EntityChangeProcessor.mMessageQueue == null)
                {
                    // When the command runs in a process where processing never started, the queue
                    // is created here for writing only. No receive handler is attached.
                    EntityChangeProcessor.mMessageQueue = EntityChangeProcessor.SetupQueue(EntityChangeProcessor.mQueueName);
                }

                if (EntityChangeProcessor.mMessageQueue != null)
                {
                    foreach (EntityDataChange change in mChanges)
                    {
                        // Pull off SubChanges and do not insert them into the queue.
                        if (change.Tag is List<EntityDataChange> subChanges)
                        {
                            change.Tag = null;

                            EntityChangeProcessor.mMessageQueue.Write(MessageQueueUtilities.CreateXmlMessage(change));

                            foreach (EntityDataChange subChange in subChanges)
                            {
                                EntityChangeProcessor.mMessageQueue.Write(MessageQueueUtilities.CreateXmlMessage(subChange));
                            }                        
                        }
                        else
                        {
                            EntityChangeProcessor.mMessageQueue.Write(MessageQueueUtilities.CreateXmlMessage(change));
                        }
                    }
                }
            }

            #endregion
        }

        #endregion
    }
}
