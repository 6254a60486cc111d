/*
 * A diagnostic window that shows the status of the configured services in a grid, refreshed every
 * second by a timer, and logs events from the shared Logger into a text box. Connect buttons
 * create a ServiceMonitorClient or an AlarmClient, which then send keep-alive, unregister, restart
 * or alarm data requests. The client fields stay null until a connect succeeds. Each
 * Set…ControlsEnabled call keeps a group's controls disabled until its client exists. Other
 * buttons kill service processes or write a raw value to a performance counter.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.ServiceProcess;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using jaltaRen.Framework.Common.Diagnostics;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Logging.Core;
using jaltaRen.Framework.Common.PropertyServices;
using jaltaRen.Monitoring.Client.Alarms;
using jaltaRen.Monitoring.Client.Alarms.Messages;
using jaltaRen.Monitoring.Client.ServiceMonitoring;
using jaltaRen.Monitoring.Client.ServiceMonitoring.Messages;
using jaltaRen.Monitoring.ServerAgent.Properties;
using jaltaRen.Monitoring.ServerAgent.ServiceMonitoring;

namespace jaltaRen.Monitoring.ServerAgent
{
	/// <summary>
	///   Interaction logic for MainWindow.xaml
	/// </summary>
	public partial class MainWindow : Window, ILoggerMedium
	{
		/// <summary>
		/// These are constants so the TestCounters attribute can use them, and OnWindowLoaded also
		/// puts them into the counter text boxes.
		/// </summary>
		private const string cCounterCategory = "ZENVAFEN Server Monitoring Agent";
		private const string cCounterName = "SimpleCount";

		/// <summary>
		///   Timer on which services will be monitored to update the UI with their status
		/// </summary>
		private readonly Timer mServiceCheckTimer = new Timer ( TimeSpan.FromSeconds ( 1 ).TotalMilliseconds );

		/// <summary>
		///   Client to interact with services
		/// </summary>
		private ServiceMonitorClient mServiceMonitorClient;

		/// <summary>
		///   Client to interact with alarm data
		/// </summary>
		private AlarmClient mAlarmClient;

		/// <summary>
		///   List of monitored services from the app.config
		/// </summary>
		private readonly BindingList < GridDataRow > mMonitoredServices;

		public MainWindow ()
		{
			InitializeComponent ();

			// Reads the string collection setting and skips blank entries. For example, "A", " ",
			// "B" gives two rows. A row starts with only its name, and its status keeps its
			// default value until the first timer tick.
			mMonitoredServices = new BindingList < GridDataRow > ( Settings.Default.TestAppServiceMonitorList
				.Cast < string > ()
				.Where ( aServiceName => !string.IsNullOrWhiteSpace ( aServiceName ) )
				.Select ( aServiceName => new GridDataRow { ServiceName = aServiceName } )
				.ToList () );

			mServiceStatusGrid.ItemsSource = mMonitoredServices;

			// Ticks start from the constructor and repeat every 1000 ms until OnWindowClosed stops
			// the timer. A System.Timers.Timer raises Elapsed on a thread-pool thread, not on the
			// UI thread.
			mServiceCheckTimer.Elapsed += OnServiceCheckTimerElapsed;
			mServiceCheckTimer.Start ();
		}

		/// <summary>
		/// Dispatcher.Invoke blocks the caller until the UI thread has appended the line, so this
		/// medium can be called from any thread.
		/// </summary>
		public bool LogEvent ( Event aEventToLog )
		{
			Dispatcher.Invoke ( new Action ( () =>
			{
				// Autoscroll happens only if the viewer was already at the bottom before the
				// append, so a user who has scrolled up to read keeps their place.
				bool lAutoscroll = mViewer.VerticalOffset == mViewer.ScrollableHeight;
				// Every event rebuilds the whole text with a leading newline, so the text box
				// starts with an empty line.
				mLoggerOutput.Text = mLoggerOutput.Text + Environment.NewLine + $"{aEventToLog.Level} {aEventToLog.TimeStamp} {aEventToLog.Message}";
				if ( lAutoscroll ) mViewer.ScrollToBottom ();
			} ) );

			return true;
		}

		/// <summary>
		/// This medium keeps no event history, so both ways of reading events back throw.
		/// </summary>
		public Event[] GetEvents ()
		{
			throw new NotSupportedException ();
		}

		public Event[] GetEvents ( object aFilter )
		{
			throw new NotSupportedException ();
		}

		/// <summary>
		/// The level always reads Debug, and the setter ignores any value given to it.
		/// </summary>
		public Level LogLevel
		{
			get => Level.Debug;
			set { }
		}

		private void OnWindowLoaded ( object aSender, RoutedEventArgs aArgs )
		{
			// Registration happens on Loaded, after the text box and viewer that LogEvent writes
			// to have been created.
			Logger.Detailed.AddLoggerMedium ( this );
			Logger.Log ( this, Level.Info, "Registered GUI as logger medium" );


			mCounterCategoryTextBox.Text = cCounterCategory;
			mCounterNameTextBox.Text = cCounterName;
		}

		private void OnWindowClosed ( object sender, EventArgs e )
		{
			// The timer is stopped and disposed first so that no new ticks start. Either client is
			// disposed only if it is still connected.
			mServiceCheckTimer.Stop ();
			mServiceCheckTimer.Dispose ();
			mServiceMonitorClient?.Dispose ();
			mAlarmClient?.Dispose ();
		}

		private void OnServiceConnectClick ( object aSender, RoutedEventArgs aArgs )
		{
			TryLogAction ( () =>
			{
				// If Open throws, TryLogAction logs the error and the controls stay as they were,
				// but the field still holds the new client.
				mServiceMonitorClient = new ServiceMonitorClient ();
				mServiceMonitorClient.Open ();

				Logger.Log ( this, Level.Info, "Opened connection to service monitor" );
				SetServiceConnectionRequiredControlsEnabled ( true );
			} );
		}

		/// <summary>
		///   Enable service operation controls, like unregister and keep alive
		/// </summary>
		/// <param name="aConnected"></param>
		private void SetServiceConnectionRequiredControlsEnabled ( bool aConnected )
		{
			// The connect button is always the opposite of the disconnect button and the
			// operations group.
			mServiceConnectButton.IsEnabled = aConnected == false;
			mServiceDisconnectButton.IsEnabled = aConnected;
			mServiceOperationsGroupBox.IsEnabled = aConnected;
		}


		/// <summary>
		///   Enable alarm operation controls, like sending alarm data
		/// </summary>
		/// <param name="aConnected"></param>
		private void SetAlarmConnectionRequiredControlsEnabled ( bool aConnected )
		{
			mExternalConnectButton.IsEnabled = aConnected == false;
			mExternalDisconnectButton.IsEnabled = aConnected;
			mExternalDataSourceGroupBox.IsEnabled = aConnected;
		}


		/// <summary>
		/// Any exception from the action is logged at Error level and not rethrown, so a failing
		/// click never reaches the dispatcher. Once the window is registered as a medium, the error
		/// also appears in the log text box.
		/// </summary>
		private void TryLogAction ( Action aAction )
		{
			try
			{
				aAction ();
			}
			catch ( Exception lException )
			{
				Logger.Log ( this, Level.Error, "Error occured:  ", lException );
			}
		}


		#region Event Handlers - button clicks

		/// <summary>
		///   Unregister the given service in the text box
		/// </summary>
		/// <param name="aSender"></param>
		/// <param name="aArgs"></param>
		private void OnUnregisterClick ( object aSender, RoutedEventArgs aArgs )
		{
			// The client is null unless connect succeeded. The operations group stays disabled
			// until then, and a NullReferenceException would still be caught and logged here.
			TryLogAction ( () => mServiceMonitorClient.Unregister ( new UnregisterRequest
			{
				ServiceName = mServiceName.Text,
			} ) );
		}

		/// <summary>
		///   Send a keep alive for the given service in the text box
		/// </summary>
		/// <param name="aSender"></param>
		/// <param name="aArgs"></param>
		private void OnKeepAliveClick ( object aSender, RoutedEventArgs aArgs )
		{
			TryLogAction ( () => mServiceMonitorClient.KeepAlive ( new KeepAliveRequest
			{
				ServiceName = mServiceName.Text
			} ) );
		}

		/// <summary>
		///   Request a restart of the given service
		/// </summary>
		/// <param name="aSender"></param>
		/// <param name="aArgs"></param>
		private void OnRestartClick ( object aSender, RoutedEventArgs aArgs )
		{
			TryLogAction ( () => mServiceMonitorClient.RestartServices ( new RestartServicesRequest ( mServiceName.Text ) ) );
		}

		/// <summary>
		///   Enable "keep alive" for the given service name
		/// </summary>
		/// <param name="aSender"></param>
		/// <param name="aArgs"></param>
		private void OnMonitorClick ( object aSender, RoutedEventArgs aArgs )
		{
			TryLogAction ( () => mServiceMonitorClient.AutoKeepAlive ( mServiceName.Text ) );
		}

		/// <summary>
		/// The field is set to null so that OnWindowClosed does not dispose the client twice and a
		/// later connect creates a fresh one.
		/// </summary>
		private void OnServiceDisconnectClick ( object aSender, RoutedEventArgs aArgs )
		{
			TryLogAction ( () =>
			{
				if ( mServiceMonitorClient != null )
				{
					mServiceMonitorClient.Dispose ();
					mServiceMonitorClient = null;

					Logger.Log ( this, Level.Info, "Disconnected service monitor" );
					SetServiceConnectionRequiredControlsEnabled ( false );
				}
			} );
		}

		private void OnKillProcessesClick ( object aSender, RoutedEventArgs aArgs )
		{
			// Each row gets its own TryLogAction, so one failing service does not stop the others.
			foreach ( var lMonitoredRow in mMonitoredServices )
			{
				TryLogAction ( () =>
				{
					using ( var lController = new ServiceController ( lMonitoredRow.ServiceName ) )
					{
						ServiceUtil.KillProcess ( lController );
						// The row is refreshed at once with the same controller instead of waiting
						// for the next timer tick.
						UpdateServiceStatus ( lMonitoredRow, lController );
					}
				} );
			}
		}

		/// <summary>
		///   Kill a service and its processes using the name in the text box
		/// </summary>
		private void OnKillServiceClick ( object sender, RoutedEventArgs e )
		{
			// The grid is not refreshed here, so a monitored service shows its new status on the
			// next tick.
			TryLogAction ( () =>
			{
				using ( var controller = new ServiceController ( mServiceName.Text ) )
				{
					ServiceUtil.KillProcess ( controller );
				}
			} );
		}

		/// <summary>
		///   Called when the timer elapses the configured amount of time for every service, this will update the service status in the
		///   UI
		/// </summary>
		/// <param name="aSender"></param>
		/// <param name="aElapsedEventArgs"></param>
		private void OnServiceCheckTimerElapsed ( object aSender, ElapsedEventArgs aElapsedEventArgs )
		{
			// This runs on the timer's thread-pool thread and opens one controller per service on
			// every tick. Unlike the kill handlers, it has no TryLogAction around it.
			foreach ( var lMonitoredRow in mMonitoredServices )
			{
				UpdateServiceStatus ( lMonitoredRow );
			}
		}

		private static void UpdateServiceStatus ( GridDataRow aMonitoredService )
		{
			using ( ServiceController lController = new ServiceController ( aMonitoredService.ServiceName ) )
			{
				UpdateServiceStatus ( aMonitoredService, lController );
			}
		}

		private static void UpdateServiceStatus ( GridDataRow aMonitoredService, ServiceController aController )
		{
			// ServiceController caches its status, so without Refresh a reused controller, such as
			// the one after KillProcess, would report the old state.
			aController.Refresh ();
			aMonitoredService.ServiceStatus = aController.Status;
			// Only Running counts, so StartPending or StopPending leave IsRunning false.
			aMonitoredService.IsRunning = aController.Status == ServiceControllerStatus.Running;
		}

		private void OnCounterValuePreviewTextInput ( object aSender, TextCompositionEventArgs aArgs )
		{
			// Setting Handled blocks any typed text that is not a whole number. For example, "5"
			// is accepted, while "a", "." and a lone "-" are rejected.
			aArgs.Handled = long.TryParse ( aArgs.Text, out _ ) == false;
		}

		private void OnValueTextChanged ( object aSender, TextChangedEventArgs aTextChangedEventArgs )
		{
			UpdateSetValueEnabled ();
		}

		private void UpdateSetValueEnabled ()
		{
			// Both text-changed handlers call this, so the button is checked again after either
			// box changes. "12.5" with a valid GUID enables it, and "abc" disables it. The double
			// is parsed with the current culture.
			mSetExternalValue.IsEnabled = double.TryParse ( mValueTextBox.Text, out _ ) && Guid.TryParse ( mAlarmIdTextBox.Text, out _ );
		}

		private void OnSetCounterButtonClick ( object aSender, RoutedEventArgs aArgs )
		{
			try
			{
				// The counter is opened writable, since readOnly is false. A missing category or
				// counter throws, and the catch below logs it.
				using ( PerformanceCounter lCounter = new PerformanceCounter ( mCounterCategoryTextBox.Text, mCounterNameTextBox.Text, mCounterInstanceTextBox.Text, false ) )
				{
					// If the value is not a long, nothing is written and nothing is logged.
					if ( long.TryParse ( mCounterValueTextBox.Text, out long lRawValue ) )
					{
						lCounter.RawValue = lRawValue;
						Logger.Log ( this, Level.Info, "Setting counter /{0}/{1}/{2}/ to value {3}", lCounter.CategoryName, lCounter.CounterName, lCounter.InstanceName, lRawValue );
					}
				}
			}
			catch ( Exception aException )
			{
				Logger.Log ( this, Level.Error, "Unabled to write counter:  {0}", aException );
			}
		}

		#endregion

		#region Debug Controls

		/// <summary>
		/// The category name is the same constant shown in the category text box, and the counter
		/// name matches cCounterName.
		/// </summary>
		[PerformanceCounterCategory ( cCounterCategory, PerformanceCounterCategoryType.SingleInstance, "" )]
		private enum TestCounters
		{
			[PerformanceCounter ( "SimpleCount", "Test counter", PerformanceCounterType.NumberOfItems32 )]
			SimpleCount,
		}

		#endregion


		#region External Service Control

		private void OnAlarmIdTextChanged ( object aSender, TextChangedEventArgs aArgs )
		{
			UpdateSetValueEnabled ();
		}

		private void OnSetValueClick ( object aSender, RoutedEventArgs aArgs )
		{
			// Parse normally succeeds because the button is only enabled after both TryParse
			// checks pass. Any exception is still caught and logged. The request is sent as a
			// one-element array.
			TryLogAction ( () => mAlarmClient.PostAlarmData ( new[]
			{
				new PostAlarmDataRequest (
					Guid.Parse ( mAlarmIdTextBox.Text ),
					mClassifierTextBox.Text,
					double.Parse ( mValueTextBox.Text ),
					mAdditionalDetails.Text
				)
			} ) );
		}

		/// <summary>
		/// Follows the same null guard and reset as the service disconnect, so the alarm client can
		/// be reconnected cleanly.
		/// </summary>
		private void OnAlarmDisconnectClick ( object aSender, RoutedEventArgs aE )
		{
			TryLogAction ( () =>
			{
				if ( mAlarmClient != null )
				{
					mAlarmClient.Dispose ();
					mAlarmClient = null;

					Logger.Log ( this, Level.Info, "Disconnected alarm data receiver" );
					SetAlarmConnectionRequiredControlsEnabled ( false );
				}
			} );
		}

		private void OnAlarmConnectClick ( object aSender, RoutedEventArgs aArgs )
		{
			TryLogAction ( () =>
			{
				// If Open throws, the controls stay disabled, but the field still refers to the
				// unopened client.
				mAlarmClient = new AlarmClient ();
				mAlarmClient.Open ();

				Logger.Log ( this, Level.Info, "Opened connection to alarm data receiver" );
				SetAlarmConnectionRequiredControlsEnabled ( true );
			} );
		}

		#endregion


		/// <summary>
		/// One row per monitored service. Each setter goes through SetPropertyValue with its
		/// property name, so the grid can update when the timer writes new status values.
		/// </summary>
		private class GridDataRow : NotifyPropertyChangedBase
		{
			private string mServiceName;
			public string ServiceName
			{
				get => mServiceName;
				set => SetPropertyValue ( ref mServiceName, value, nameof ( ServiceName ) );
			}

			private ServiceControllerStatus mServiceStatus;
			public ServiceControllerStatus ServiceStatus
			{
				get => mServiceStatus;
				set => SetPropertyValue ( ref mServiceStatus, value, nameof ( ServiceStatus ) );
			}

			private bool mIsRunning;
			public bool IsRunning
			{
				get => mIsRunning;
				set => SetPropertyValue ( ref mIsRunning, value, nameof ( IsRunning ) );
			}
		}
	}
}
