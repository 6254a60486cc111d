#region Using Directives

using System;
using System.Collections.Generic;
using System.Messaging;
using System.ServiceProcess;
using System.Threading;
using System.Timers;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Sql;

#endregion Using Directives

namespace SQLWriterService
{
  public partial class SQLWriterService : ServiceBase
  {
      #region fields and constants

      List<AsyncSqlCommandProcessor> m_asyncQueuesList;
      const int c_STOP_PROCESSING = 200;
      const int c_RESUME_PROCESSING = 201;
      int msmqRestartCount = 0;
      const string c_Logging_Exceptions = "SqlWriterCaughtSqlExceptions";

      #endregion fields and constants

      /// <summary>
      /// Construction
      /// </summary>
      public SQLWriterService()
      {
          InitializeComponent();
          m_asyncQueuesList = new List<AsyncSqlCommandProcessor>();

          // The setting is in seconds and the timer takes milliseconds, so the default of 300
          // gives 300000 ms, or 5 minutes.
          m_auditTimer.Interval = Properties.Settings.Default.AuditingIntervalInSeconds * 1000;
      }
      /// <summary>
      /// <see cref="ServiceBase.OnStart"/>
      /// </summary>
      protected override void OnStart(string[] args)
      {
        // setup separate recovery process to avoid any hang issues with the service.
        jaltaRen.Framework.Common.ServiceProcess.ServiceControllerUtil.SetupAutoRecovery(this);


        // Configuration runs on its own thread because ConfigureService may retry with one-minute
        // back-offs, which would block OnStart past the service controller's start timeout.
        var startThread = new Thread(ConfigureService);
        startThread.Name = "ServiceThread";
        startThread.Start();
      }
      /// <summary>
      /// <see cref="ServiceBase.OnStop"/>
      /// </summary>
      protected override void OnStop()
      {
          TearDownService();
      }
      /// <summary>
      /// Called by the service controller
      /// </summary>
      /// <param name="command"></param>
      protected override void OnCustomCommand(int command)
      {
          // 200 and 201 are custom command codes, sent for example through
          // ServiceController.ExecuteCommand.
          if (command == c_STOP_PROCESSING)
          {
              Logger.Log(Level.Warning, "Received request to suspend processing");
              TearDownService();
          }
          else if (command == c_RESUME_PROCESSING)
          {
              Logger.Log(Level.Command, "Received request to resume processing");
              ConfigureService();
          }
          return;
      }
      /// <summary>
      /// Stops all queue processors and the audit timer.
      /// </summary>
      public void TearDownService()
      {
          try
          {
              if (m_asyncQueuesList != null && m_asyncQueuesList.Count > 0)
              {
                  foreach (var processor in m_asyncQueuesList)
                  {
                      Logger.Log(Level.Command, "Stopping processing messages for queue {0}", processor.QueueName);
                      processor.Stop();
                      Logger.Log(Level.Command, "Stopped processing messages for queue {0}", processor.QueueName);
                  }
              }
          }
          catch (Exception ex)
          {
              Logger.Log(Level.Error, "Error on stop - {0}", ex);
          }
          finally
          {
              // cleanup
              if (m_asyncQueuesList != null)
              {
                  // The list is emptied even when a Stop throws, so processors that never stopped
                  // cleanly are dropped, not stopped again.
                  m_asyncQueuesList.Clear();
              }
              // stop the timer.
              m_auditTimer.Stop();
          }
      }

      /// <summary>
      /// Called by service thread as part of OnStart or if it was previously stopped.
      /// </summary>
      public void ConfigureService()
      {
          // Blocks until every configured queue has a started processor, retrying forever with a
          // one-minute back-off.
          Logger.Log(Level.Command, "Starting service Configuration");

          var configured = false;
          while (!configured)
          {
              try
              {
                  // Each entry is "queue" or "queue:database". With a database part, the base
                  // connection string gets that catalog. For example
                  // "pf6110ZENVAFENLifeCycleRealtimeFiling:ZENVAFENStatisticalData" points its processor at
                  // ZENVAFENStatisticalData.
                  foreach (string processorName in Properties.Settings.Default.SqlCommandQueues)
                  {
                      string qName = string.Empty;
                      string connectionString = jaltaRen.DataAccess.ConnectionUtilty.GetConnectionString();
                      if (processorName.Contains(":"))
                      {
                          var nameComponents = processorName.Split(new string[] {":"}, StringSplitOptions.None);
                          // Split keeps empty parts, so "queue:" yields an empty database name and
                          // the base connection string stays as it is.
                          qName = nameComponents[0].Trim();
                          var dbName = nameComponents[1].Trim();
                          //
                          // get the connection string for the DB
                          //
                          if (!String.IsNullOrEmpty(dbName))
                          {
                              var connectionStringBuilder = new System.Data.SqlClient.SqlConnectionStringBuilder(connectionString);
                              connectionStringBuilder.InitialCatalog = dbName;
                              connectionString = connectionStringBuilder.ToString();
                          }
                      }
                      else
                      {
                          qName = processorName;
                      }

                      var processor = new AsyncSqlCommandProcessor(qName, connectionString)
                                          {
                                              CommandTimeout = Properties.Settings.Default.CommandTimeOut,
                                              ErrorRetryIntervalMilliseconds = Properties.Settings.Default.ErrorRetryIntervalMilliseconds,
                                              AsyncProcessingMilliseconds = Properties.Settings.Default.AsyncProcessingMilliseconds,
                                              ProcessMessagesAsync = Properties.Settings.Default.ProcessMessagesAsync,
                                              LogLocation = jaltaRen.BAL.Settings.Common.LogsDir,
                                              MaxRetryAttemptsOnException = Properties.Settings.Default.MaxRetryAttempsOnException
                                          };

                      // if this queue needs to be logged to m2,
                      // the processor needs to have a special Token
                      if (Properties.Settings.Default.LoggingRedirectedQueues.Contains(qName))
                      {
                          // The lookup matches the bare queue name, after any ":database" part has
                          // been stripped.
                          processor.LoggingToken = new jaltaRen.Framework.Common.Logging.Token(qName);
                      }

                      // all queues use this token for logging exceptions coming from sql
                      // this allows to log transient issues to separate files.
                      // set up a new logfile for SQL exception messages.
                      processor.LoggingExceptionToken = new jaltaRen.Framework.Common.Logging.Token(c_Logging_Exceptions);
                     
                      // start the processor
                      processor.Start();
                      // A processor joins the list only after Start succeeds, so teardown after a
                      // failure stops only the processors that started.
                      m_asyncQueuesList.Add(processor);
                  }
                  configured = true;
              }
              catch (MessageQueueException mqex)
              {
                  Logger.Log(Level.Error, "MessageQueueException during ConfigureService(). ErrorCode:{0} MessageQueueErrorCode:{1} {2}", mqex.ErrorCode, mqex.MessageQueueErrorCode, mqex);

                  if (mqex.MessageQueueErrorCode == MessageQueueErrorCode.ServiceNotAvailable)
                  {
                      // clear connection cache 
                      MessageQueue.ClearConnectionCache();

                      // Counting starts at 0, so MSMQ is restarted at most three times in the life
                      // of this object. Later ServiceNotAvailable errors only back off.
                      if (msmqRestartCount <= 2)
                      {
                          Logger.Log(Level.Command, "Restarting MSMQ Services");
                          RestartMSMQ();
                      }
                      else
                      {
                          Logger.Log(Level.Command, "No longer restarting MSMQ. retry count exceeded");
                      }
                  }
                  // Teardown inside ConfigurationFailure empties the list before the next attempt,
                  // so a retry doesn't create duplicate processors.
                  ConfigurationFailure(); // backoff and try again
              }
              catch (Exception ex)
              {
                  Logger.Log(Level.Error, "General error during during ConfigureService() {0}", ex);
                  ConfigurationFailure(); // backoff and try again
              }
          }
          // start the audit timer
          m_auditTimer.Start();
          // start up
          Logger.Log(Level.Command, "Service Configured");
      }

      /// <summary>
      /// Any state other than Stopped leads to a Stop, and both waits have no timeout, so a service
      /// that hangs while stopping or starting blocks this thread.
      /// </summary>
      private static void RestartService(string serviceName)
      {
          try
          {
              var controller = new ServiceController(serviceName);
              if (controller.Status != ServiceControllerStatus.Stopped)
              {
                  controller.Stop();
                  controller.WaitForStatus(ServiceControllerStatus.Stopped);
              }
              if (controller.Status != ServiceControllerStatus.Running)
              {
                  controller.Start();
                  controller.WaitForStatus(ServiceControllerStatus.Running);
              }
          }
          catch (Exception ex)
          {
              Logger.Log(Level.Error, "General error during during service restart() {0}", ex);
          }
      }

      private void RestartMSMQ()
      {
          RestartService("MSMQ");
          // MSMQ is started before MSMQTriggers.
          RestartService("MSMQTriggers");

          msmqRestartCount++;
          // if we're running in a server we might have to give the queue services a little bit of time to 
          // start up.
          System.Threading.Thread.Sleep(5000);
      }
      private void ConfigurationFailure()
      {
          //ensure any processors that may have been started are stoped.
          TearDownService();

          // if we are here, the attempt to configure failed, back off for 1 minute and try again.
          Logger.Log(Level.Command, "Configuration Failed. Backing off. Try again in 1 minute.");
          // back off for 1 minute
          System.Threading.Thread.Sleep(1000*60);
      }

      public void AuditAll()
    {
        if (m_asyncQueuesList != null && m_asyncQueuesList.Count > 0)
        {
            //
            // audit all the queues
            foreach (AsyncSqlCommandProcessor processor in this.m_asyncQueuesList)
            {
                // no return, 
                processor.Audit();
            }
        }
      }

      /// <summary>
      /// The timer is stopped while auditing so a slow audit can't overlap the next tick. The
      /// finally block restarts it even if an audit throws.
      /// </summary>
      private void OnAuditTimerElapsed(Object sender, ElapsedEventArgs e)
      {
          m_auditTimer.Stop();
          Logger.Log(Level.Command, "Audit timer elapsed. Audit All");
          try
          {
              AuditAll();
          }
          finally
          {
              m_auditTimer.Start();
          }
      }
  }
}
