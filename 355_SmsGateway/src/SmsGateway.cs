namespace Sms.Gateway
{
    using Common.Alarms;
    using Common.AutoMap;
    using Common.Commands;
    using Common.Exceptions;
    using Common.Helpers;
    using Common.Interfaces;
    using Common.Models;
    using Common.Polling;
    using jaltaRen.Framework.Common.Collections;
    using jaltaRen.Framework.Common.FileWatcher;
    using jaltaRen.Framework.Common.Logging;
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reactive;
    using System.Reactive.Concurrency;
    using System.Reactive.Linq;
    using System.Threading;

    /// <summary>
    /// Gateway that routes outgoing messages to a connection keyed by phone number, stores incoming
    /// ones, and rebuilds the connection set whenever a configuration is loaded. The reset event
    /// stays unsignaled during a rebuild, so senders and config readers block until it is done.
    /// </summary>
    public sealed class SmsGateway : ISmsGateway
    {
        #region Private Vars

        private readonly ICommandFactory mCommandFactory;
        /// <summary>
        /// Keyed by ConnectionEntity phone number. Configurations with duplicate numbers are
        /// rejected before this is touched, because a second entry would silently replace the
        /// first.
        /// </summary>
        private readonly ConcurrentDictionary<string, ISmsConnection> mConnectionList =
            new ConcurrentDictionary<string, ISmsConnection>();
        private readonly ISmsConnectionFactory mConnectionFactory;
        private readonly ISmsGatewaySettings mSettings;
        private readonly IPollingEngine mPollingEngine;
        private readonly ILastStoredMessageContainer mLastMessageStoredContainer;
        private readonly IAlarmManager mAlarmManager;

        // config change file watcher
        private WatcherEx mFileWatcher;
        /// <summary>
        /// Written both by local saves and by watcher events; a change within 3 seconds of this
        /// time is ignored, so the service does not reload the file it just wrote.
        /// </summary>
        private DateTime mLastFileWatcherChange = DateTime.MinValue;
        /// <summary>
        /// Starts unsignaled: until a local load finishes or Start signals it, SendOutgoingMessage
        /// and GetConfig wait up to ConfigChangeWaitTimeout and then throw.
        /// </summary>
        private readonly ManualResetEvent mConfigChangeResetEvent = new ManualResetEvent(false);

        /// <summary>
        /// Serializes LoadConfig calls so two configurations never close and create connections at
        /// the same time.
        /// </summary>
        private readonly object mConfigLock = new object();
        
        #endregion

        #region Constructors

        public SmsGateway(ISmsGatewaySettings settings, ICommandFactory commandFactory, ISmsConnectionFactory connectionFactory, IPollingEngine pollingEngine, ILastStoredMessageContainer lastStoredMessageContainer, IAlarmManager alarmManager)
        {
            // save the settings
            this.mSettings = settings;

            // save command factory
            this.mCommandFactory = commandFactory;

            // save connection factory
            this.mConnectionFactory = connectionFactory;

            // save the polling engine
            this.mPollingEngine = pollingEngine;

            // save last message container
            this.mLastMessageStoredContainer = lastStoredMessageContainer;

            // save alarm manager
            this.mAlarmManager = alarmManager;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Mappings and providers must be registered before any configuration is loaded, because
        /// building connections depends on them.
        /// </summary>
        public void Start()
        {
            // setup automapper
            AutoMapperConfig.RegisterMappings();

            // load the sms providers
            this.mConnectionFactory.LoadProviders();

            // register the mappings for the connection providers
            this.mConnectionFactory.RegisterAutoMapperMappings();

            // determine whether or not we're going to wait for configuration, or try to load a local version first
            if (!this.mSettings.WaitForConfigOnStartup)
            {
                //if we aren't waiting for configuration on start-up then try to load the local version first
                LoadLocalConfig();

                //after attempting to load the local config, setup file watcher so we'll know if we need to load a new config
                SetupConifgFileWatcher();
            }
            // otherwise, just set the config change to signaled so we don't wait in subsequent threads
            else
            {
                // No local load will happen here, so callers must not block until one arrives from
                // outside.
                this.mConfigChangeResetEvent.Set();
            }
            
            // start the polling engine
            this.mPollingEngine.Start();
        }

        public void Stop()
        {
            Logger.Log(this, Level.Info, "Sms Service Stopping...");

            // stop the polling engine
            this.mPollingEngine.Stop();

            // stop the file watcher
            if (this.mFileWatcher != null)
            {
                this.mFileWatcher.Stop();
            }
            
            Logger.Log(this, Level.Info, "Sms Service Stopped.");
        }

        /// <summary>
        /// Throws ConfigChangeTimeoutException if a reload outlasts the timeout (30 seconds by
        /// default), SendSmsException for a loopback or an unknown sender, and otherwise returns
        /// the connection's Send result.
        /// </summary>
        public bool SendOutgoingMessage(MessageEntity message)
        {
            // wait for configuration change to finish or until timeout expires
            if (!this.mConfigChangeResetEvent.WaitOne(this.mSettings.ConfigChangeWaitTimeout))
            {
                // if we timed out, throw an exception
                throw new ConfigChangeTimeoutException(
                    string.Format(
                        "Waited for config change to complete for [{0}] when trying to send the message ({1}). Unable to complete request.",
                        this.mSettings.ConfigChangeWaitTimeout, message));
            }

            // make sure this isn't a loopback
            if (message.To.Equals(message.From, StringComparison.InvariantCultureIgnoreCase))
            {
                throw new SendSmsException(
                    string.Format("The To and From numbers were the same for the following message. Ignoring request. ({0}).",
                    message));
            }

            // get the connection to use from the message's From value (this is the same as the phone number in the connection)
            ISmsConnection connection;
            // Tries From as given, then with leading '+' stripped, then with '+' prepended, so
            // "+15551234" and "15551234" reach the same connection. Only the first form is tried
            // when From has '+' somewhere other than the start.
            if (this.mConnectionList.TryGetValue(message.From, out connection) // check by From value
                || (message.From.Contains("+") && this.mConnectionList.TryGetValue(message.From.TrimStart('+'), out connection)) //try to handle += when removing it
                || (!message.From.Contains("+") && this.mConnectionList.TryGetValue("+" + message.From, out connection))) //try to handle adding of +
            {
                return connection.Send(message);
            }
            
            // couldn't find the connection to send this message
            throw new SendSmsException(
                string.Format("Could not find a connection with number [{0}] to send the message ({1}).",
                message.From, message));
        }

        /// <summary>
        /// Overwrites DateSent with the arrival time at the gateway, in UTC.
        /// </summary>
        public void SaveIncomingMessage(MessageEntity message)
        {
            // add gateway arrival time
            message.DateSent = DateTime.UtcNow;

            // use common handler to save the new item
            OnNewItemHandler(message);
        }

        /// <summary>
        /// Faults from parsing and from building connections are gathered and thrown together as
        /// one AggregateException at the end. Configuration alarms are raised for each matching
        /// fault and cleared when none occurred.
        /// </summary>
        public void LoadConfig(string configuration, bool updateLocalVersion = false)
        {
            // wait until we're done loading a config
            lock (mConfigLock)
            {
                // create an aggregate exception we can throw at the end of the method
                var exceptionList = new List<Exception>();
                var duplicatesFound = false;

                // construct the connection list
                IConstructConnectionListCommand constructConnectionListCommand =
                    mCommandFactory.CreateConstructConnectionListCommand(configuration);

                // Only AggregateException is caught here; any other exception from Execute escapes
                // the lock, and the current connections remain in place.
                try
                {
                    // let the command construct all the connection objects (provider/gateway specific)
                    Logger.Log(this, Level.Debug, "Constructing configuration business objects...");
                    constructConnectionListCommand.Execute();
                    Logger.Log(this, Level.Debug, "Done constructing configuration business objects...");

                    // get a list of duplicate phone numbers in the config list
                    List<string> duplicatePhoneNumberList =
                        constructConnectionListCommand.Result.Select(c => c.PhoneNumber) // select phone numbers
                            .ToList()
                            .GroupBy(i => i) // group them together by number
                            .Where(g => g.Count() > 1) // get phone numbers with more than 1 entry (duplicates)
                            .Select(g => g.Key) // select their phone numbers
                            .ToList();

                    // throw if we have any duplicates because it will screw up our hashed dictionary keys when we go to store the connections
                    if (duplicatePhoneNumberList.Any())
                    {
                        // For example, numbers A, B, A, C, B give "A,B".
                        var duplicatePhoneNumberListString = string.Join(",", duplicatePhoneNumberList);
                        var exceptionString =
                            string.Format(
                                "The following duplicate phone numbers are given in the configuration: {0}",
                                duplicatePhoneNumberListString);

                        // log the exception
                        Logger.Log(this, Level.Error, exceptionString);

                        // the connections that have duplicate phone numbers are invalid
                        duplicatesFound = true;
                        throw new AggregateException(
                            new InvalidConnectionConfigurationException(configuration, exceptionString));
                    }
                }
                catch (AggregateException ex)
                {
                    // After this catch, Result is still passed to LoadConfg unless duplicates were
                    // found, so whatever the command built is applied anyway.
                    exceptionList.AddRange(ex.InnerExceptions);

                    // add alarms for invalid service config
                    foreach (var serviceConfigurationException in
                        ex.InnerExceptions.Where(e => e is InvalidServiceConfigurationException))
                    {
                        mAlarmManager.AddAlarm(
                            new InvalidServiceConfigurationAlarm(
                                ((InvalidServiceConfigurationException) serviceConfigurationException).
                                    Configuration));
                    }

                    // add alarms for invalid connection config
                    foreach (var connectionConfigurationException in
                        ex.InnerExceptions.Where(e => e is InvalidConnectionConfigurationException))
                    {
                        mAlarmManager.AddAlarm(
                            new InvalidConnectionConfigurationAlarm(
                                ((InvalidConnectionConfigurationException)
                                    connectionConfigurationException).Configuration));
                    }
                }

                // if we didn't find any errors for service creation, clear the alarm if it existed
                if (!exceptionList.Any(e => e is InvalidServiceConfigurationException))
                {
                    // The alarm is cleared by type, so the empty configuration text carries no
                    // meaning here.
                    mAlarmManager.ClearAlarm(new InvalidServiceConfigurationAlarm(string.Empty));
                }

                // if we didn't find any errors for connection creation, clear the alarm if it existed
                if (!exceptionList.Any(e => e is InvalidConnectionConfigurationException))
                {
                    mAlarmManager.ClearAlarm(new InvalidConnectionConfigurationAlarm(string.Empty));
                }

                // duplicate phone numbers are rejected before the connection list is touched
                if (duplicatesFound)
                {
                    throw new AggregateException(exceptionList);
                }

                // load the new configuration
                LoadConfg(constructConnectionListCommand.Result, updateLocalVersion, exceptionList);
            }
        }

        // this is really the method that loops through connection entities and constructs connection objects, etc.
        public void LoadConfg(List<ConnectionEntity> newConnectionList, bool updateLocalVersion = false, List<Exception> exceptionList = null)
        {
            // make sure we have an exception list
            if (exceptionList == null)
            {
                exceptionList = new List<Exception>();
            }

            // try to load the configuration and catch any exceptions
            try
            {
                // we're changing configurations so block other threads from doing dangerous things
                mConfigChangeResetEvent.Reset();

                // close our existing connections before loading new ones
                CloseExistingConnections(newConnectionList.Select(c => c.GroupId).Distinct().ToArray());

                // load configuration
                Logger.Log(this, Level.Info, "Loading new configuration...");

                // go through all connection entities and create/configure connections
                CreateAndConfigureConnections(newConnectionList, exceptionList);

                // load the previously stored messages from the data layer
                LoadLastSavedMessages(newConnectionList);

                Logger.Log(this, Level.Info, "Done loading configuration.");

                // save local copy of configuration if we've been told to
                if (updateLocalVersion)
                {
                    Logger.Log(this, Level.Info, "Saving configuration locally...");

                    // save configuration 
                    SaveConfigLocally();

                    Logger.Log(this, Level.Info, "Done saving configuration locally.");
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
                // The finally block below still signals the event, so waiting callers are released
                // even when the load fails.
                exceptionList.Add(ex);
            }
            finally
            {
                //set the config change event to signaled
                mConfigChangeResetEvent.Set();
            }

            // if we don't have any exceptions related to connection creation, clear the alarm
            if (!exceptionList.Any(e => e is ConnectionCreationException))
            {
                mAlarmManager.ClearAlarm(new ConnectionCreationAlarm(string.Empty));
            }

            // if we have an exception list with exceptions in it, throw an aggregate exception
            if (exceptionList.Any())
            {
                // throw aggregate exception of all errors
                var firstConnectionCreationError = exceptionList.FirstOrDefault(e => e is ConnectionCreationException) as ConnectionCreationException;

                // if there is a connection exception, trigger an alarm for the first one
                if (firstConnectionCreationError != null)
                {
                    // Only the first connection creation fault raises an alarm, with its phone
                    // number; the rest are only part of the thrown aggregate.
                    this.mAlarmManager.AddAlarm(new ConnectionCreationAlarm(firstConnectionCreationError.PhoneNumber));
                }

                // aggregate the exceptions
                throw new AggregateException(exceptionList);
            }
        }

        /// <summary>
        /// Returns the local file text, or an empty string if the file is missing; it waits for an
        /// in-progress reload first.
        /// </summary>
        public string GetConfig()
        {
            // wait for configuration change to finish or until timeout expires
            if (!this.mConfigChangeResetEvent.WaitOne(this.mSettings.ConfigChangeWaitTimeout))
            {
                // if we timed out, throw an exception
                throw new ConfigChangeTimeoutException(
                    string.Format(
                        "Waited for config change to complete for [{0}] when trying to get config. Unable to complete request.",
                        this.mSettings.ConfigChangeWaitTimeout));
            }

            // if the file doesn't exist, return an empty string
            if (!File.Exists(this.mSettings.LocalConfigFilePath))
            {
                return string.Empty;
            }

            // get the local configuration
            return File.ReadAllText(this.mSettings.LocalConfigFilePath);
        }

        /// <summary>
        /// A null groupId closes every connection. The remaining set is then written to the local
        /// file, which the watcher skips because of mLastFileWatcherChange.
        /// </summary>
        public void RemoveConnections(string groupId = null)
        {
            // close connections as appropriate
            if (groupId == null)
            {
                // close all connections
                CloseExistingConnections();
            }
            else
            {
                // close by groupId
                CloseExistingConnections(groupId);
            }
            
            // save the config (we do this regardless of whether or not we closed any connections)
            SaveConfigLocally();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Runs on the connection's notification thread, so exceptions are logged and swallowed to
        /// keep the subscription alive.
        /// </summary>
        private void OnNewItemHandler(MessageEntity message)
        {
            try
            {
                // save the message out
                var messageSaved = mCommandFactory.CreateSaveMessagesCommand(message).Execute();

                // if we didn't save the message, log it
                if (messageSaved)
                {
                    // stick it in the last message collection
                    this.mLastMessageStoredContainer.AddMessage(message);
                }
                else
                {
                    // nothing was saved by the save messages command
                    Logger.Log(this, Level.Warn, "Failed to save message to the datastore. {0}", message);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Logs and swallows every fault, so neither startup nor the watcher callback fails on a
        /// bad file. An empty or missing file leaves the current connections in place.
        /// </summary>
        private void LoadLocalConfig()
        {
            try
            {
                // check to see if local configuration file exists and load it
                string configuration = mCommandFactory.CreateGetLocalConfigurationCommand(this.mSettings.LocalConfigFilePath).Execute();

                // if we don't have any text return
                if (string.IsNullOrEmpty(configuration))
                {
                    Logger.Log(this, Level.Warn, "There was no local configuration. We'll wait until we recieve configuration from an external source.");
                    return;
                }

                Logger.Log(this, Level.Info, "Loading local version of configuration...");

                // load the configuration
                LoadConfig(configuration);
            }
            catch (AggregateException aggEx)
            {
                // log the exception
                Logger.Log(this, aggEx);
            }
            catch (Exception ex)
            {
                Logger.Log(this, ex);
            }
        }

        /// <summary>
        /// Writes the current connection set as XML. A failure raises
        /// FailedToSaveConfigurationLocallyAlarm with the path, and a success clears it.
        /// </summary>
        private void SaveConfigLocally()
        {
            try
            {
                // get the list of connection entities
                var connectionList = this.mConnectionList.Values.Select(c => c.ConnectionEntity).ToList();

                // generate the config first
                string configString = this.mCommandFactory.CreateGenerateXmlConfigCommand(connectionList).Execute();

                // store the time we changed the configuration locally so that we don't reload it
                this.mLastFileWatcherChange = DateTime.Now;

                // save configuration 
                this.mCommandFactory.CreateSaveConfigurationCommand(configString, this.mSettings.LocalConfigFilePath).Execute();

                // if we didn't have any exceptions, clear the save local alarm if it was set
                this.mAlarmManager.ClearAlarm(new FailedToSaveConfigurationLocallyAlarm(string.Empty));
            }
            catch (SaveConfigurationException ex)
            {
                // log the exception
                Logger.Log(this, ex);

                // raise alarm for failed to save configuration
                this.mAlarmManager.AddAlarm(
                    new FailedToSaveConfigurationLocallyAlarm(ex.FilePath));
            }
            catch (Exception ex)
            {
                // if we didn't have an exception locally and it threw another type of exception, then we need to alarm too
                var configFilePath = (this.mSettings != null && this.mSettings.LocalConfigFilePath != null)
                    ? this.mSettings.LocalConfigFilePath : string.Empty;

                Logger.Log(this, Level.Error,
                    "Unexpected error saving configuration locally to [{0}]", configFilePath);
                Logger.Log(this, ex);

                // raise alarm for failed to save configuration
                this.mAlarmManager.AddAlarm(
                    new FailedToSaveConfigurationLocallyAlarm(configFilePath));
            }
        }

        private void LoadLastSavedMessages(IEnumerable<ConnectionEntity> newConnectionList)
        {
            // load stored messages from the data layer
            foreach (var connectionEntity in newConnectionList)
            {
                // load up the last x number of messages for this phone number
                var messageList =
                    mCommandFactory.CreateGetLatestMessagesCommand(connectionEntity.PhoneNumber).Execute();

                // check to see if we loaded up any messages
                if (messageList != null &&
                    messageList.Count > 0) // we did load up messages
                {
                    // add them to the last message list
                    this.mLastMessageStoredContainer.AddMessageList(messageList.ToList());
                }
            }
        }

        /// <summary>
        /// A failure on one entity does not stop the others. Non-aggregate faults are wrapped as
        /// ConnectionCreationException carrying the entity's phone number.
        /// </summary>
        private void CreateAndConfigureConnections(IEnumerable<ConnectionEntity> connectionList, ICollection<Exception> exceptionList)
        {
            // configure the connections
            foreach (var connectionEntity in connectionList)
            {
                try
                {
                    // create and add the connection
                    var connection = this.mConnectionFactory.CreateSmsConnection(connectionEntity);

                    // add/replace the connection in our current list
                    this.mConnectionList.AddOrUpdate(
                        connection.PhoneNumber,
                        connection,
                        (a, b) => { return connection; } //always update
                        );

                    // assign the class that stored the last stored messages for each connection
                    connection.LastStoredMessageContainer = this.mLastMessageStoredContainer;

                    // attach to connection on new item
                    connection.OnNewItem
                        .ObserveOn(Scheduler.Immediate)
                        .Subscribe(OnNewItemHandler);

                    // open connection
                    connection.Connect();

                    // add connections to the polling engine that need to be polled
                    if (connection is IPollingEngineClient && connection.ProcessIncoming)
                    {
                        this.mPollingEngine.AddClient(connection as IPollingEngineClient);
                    }
                }
                catch (AggregateException ex)
                {
                    exceptionList.AddAll(ex.InnerExceptions);
                }
                catch (Exception ex)
                {
                    exceptionList.Add(
                        new ConnectionCreationException(
                            ex,
                            connectionEntity.PhoneNumber,
                            ex.Message));
                }
            }
        }

        /// <summary>
        /// With no group ids, every connection is closed. A disconnect failure is logged, and the
        /// connection is still removed from the list and the polling engine.
        /// </summary>
        private void CloseExistingConnections(params string[] groupIdList)
        {
            IEnumerable<ISmsConnection> closeConnectionList;
            if (groupIdList == null || !groupIdList.Any())
            {
                closeConnectionList = this.mConnectionList.Values;
                Logger.Log(this, Level.Info, "Disconnecting from all connections...");
            }
            else
            {
                closeConnectionList =
                    this.mConnectionList.Values.Where(c => groupIdList.Contains(c.GroupId));
                Logger.Log(this, Level.Info, "Disconnecting from all connections with GroupIds [{0}]...", string.Join(",", groupIdList));
            }

            //remove existing connections
            foreach (var connection in closeConnectionList)
            {
                // disconnect from the connection
                try
                {
                    connection.Disconnect();
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Error, "Error disconnecting from connection [{0}]",
                        connection.ToString());
                    Logger.Log(this, ex);
                }

                // remove the connection from our list
                ISmsConnection smsConnection;
                if (!this.mConnectionList.TryRemove(connection.PhoneNumber, out smsConnection))
                {
                    Logger.Log(this, Level.Error, "Failed to remove connection [{0}] from connection list!",
                        connection.PhoneNumber);
                }

                // remove the connection from the polling engine too if it was there
                if (connection is IPollingEngineClient)
                {
                    this.mPollingEngine.RemoveClient(connection as IPollingEngineClient);
                }
            }
        }
        
        private void SetupConifgFileWatcher()
        {
            // watch for changes of the file
            this.mFileWatcher = new WatcherEx(new WatcherInfo
            {
                ChangesFilters = NotifyFilters.LastWrite,
                WatchesFilters = WatcherChangeTypes.Created | WatcherChangeTypes.Changed,
                IncludeSubFolders = false,
                FileFilter = "SmsConfig.xml",
                WatchPath = AppDomain.CurrentDomain.BaseDirectory,
                MonitorPathInterval = 500, // check the existance of directory every half second
                BufferKBytes = 8
            });

            // watch for last modified changes
            this.mFileWatcher.EventChangedLastWrite += OnConfigFileChanged;

            // start watching
            this.mFileWatcher.Start();
        }

        private void OnConfigFileChanged(object sender, WatcherExEventArgs e)
        {
            // force a 3 second delay between events because some events are getting fired multiple times
            if (DateTime.Now - this.mLastFileWatcherChange > TimeSpan.FromSeconds(3))
            {
                // store the time that we got the last notification
                this.mLastFileWatcherChange = DateTime.Now;

                Logger.Log(this, Level.Info, "SmsConfig.xml was modified. Reloading configuration.");

                // attempt to reload the config
                LoadLocalConfig();
            }
        }

        #endregion
    }
}
