using System;
using System.Threading;
using System.Security.Permissions;
using System.Windows.Forms;
namespace SqlFunctions {
	/// <summary>Base object with configurable timeouts, interruption
	/// and waiting that keeps the GUI responsive.</summary>
	internal class InterruptibleWaiter : DisposableBase {
		/// <value> Current state.</value>
		protected internal TimerState CurrentState = null;
		/// <value> Command timeout period.</value>
		protected internal int Period = 0;
		/// <value> Command start time.</value>
		protected internal long StartTicks = 0;
		/// <value> Absolute timeout flag.</value>
		protected internal bool AbsoluteTimeout = false;
		/// <value> Timeout multiplier: 1 for milliseconds, 1000 for seconds.</value>
		protected internal int TimeoutMilliseconds = 1000;
		/// <value> Master thread descriptor. </value>
		protected internal Thread MasterThread = null;
		/// <value> Event queue. </value>
		private ObjectList eventQueue = new ObjectList();
		/// <value> Synchronous mode. </value>
		protected internal bool SynchronizeEvents = false;
		/// <value> Use master thread. </value>
		private bool useMasterThread = true;
		/// <value> GUI available. </value>
		private bool guiAvailable = false;
		/// <value> Custom event queue. </value>
		private bool useCustomEventQueue = true;
		/// <value> Record file name. </value>
		private string recordFile = "";
		/// <value> Recorder. </value>
		private TraceRecorder recorder = null;
		/// <summary> Initalize.</summary>
		internal InterruptibleWaiter(object syncRoot) : base(syncRoot) {
			try {
				// Construction must not fail when GUI detection throws a CodedException.
				SetGuiAvailable(defaultGuiAvailable);
			} catch (CodedException) {
				/* Ignored */
			}
		}
		/// <summary> Set master thread mode.</summary>
		protected internal void SetUseMasterThread(bool value) {
			useMasterThread = value;
		}
		/// <summary> Get master thread mode.</summary>
		protected internal bool DetectShiftJis() {
			bool value = useMasterThread;
			return value;
		}
		/// <summary> Set synchronized events mode.</summary>
		protected internal void SetSynchronizeEvents(bool value) {
			SynchronizeEvents = value;
		}
		/// <summary> Get synchronized events mode.</summary>
		protected internal bool GetMode() {
			bool value = SynchronizeEvents;
			return value;
		}
		/// <summary> Configuration data access.</summary>
		protected internal override string ApplyProperty(CommandLineOption option) {
			if(option.MatchesName("AbsoluteTimeout")) {
				if(option.IsFlag()) {
					// This GetCharset overload returns the absolute-timeout flag rather than the
					// character set.
					return "" + GetCharset();
				}
				SetAbsoluteTimeout(option.GetBoolValue());
			} else if(option.MatchesName("UseMasterThread")) {
				if(option.IsFlag()) {
					// This DetectShiftJis overload returns the master-thread flag.
					return "" + DetectShiftJis();
				}
				SetUseMasterThread(option.GetBoolValue());
			} else if(option.MatchesName("SynchronizeEvents")) {
				if(option.IsFlag()) {
					// This GetMode overload returns the synchronize-events flag.
					return "" + GetMode();
				}
				SetSynchronizeEvents(option.GetBoolValue());
			} else if(option.MatchesName("TimeoutInMilliseconds")) {
				if(option.IsFlag()) {
					return "" + (TimeoutMilliseconds == 1);
				}
				// The multiplier is 1 for millisecond timeouts and 1000 for timeouts in seconds.
				TimeoutMilliseconds = option.GetBoolValue() ? 1 : 1000;
			} else if(option.MatchesName("GuiAvailable")) {
				if(option.IsFlag()) {
					return "" + IsGuiAvailable();
				} 
				SetGuiAvailable(option.GetBoolValue());
			} else if(option.MatchesName("RecordToFile")) {
				if(option.IsFlag()) {
					// This ThrowPendingException overload returns the record file name.
					return ThrowPendingException();
				} 
				SetRecordFile(option.GetRawValue());
			} else if(option.MatchesName("UseCustomAWTEventQueue")) {
				if(option.IsFlag()) {
					return "" + GetUseCustomEventQueue();
				} 
				SetUseCustomEventQueue(option.GetBoolValue());
			} else {
				// Names not handled here fall through to the base class settings.
				return base.ApplyProperty(option);
			}
			return "";
		}
		/// <summary> Set absolute timeout on/off.</summary>
		public virtual void SetAbsoluteTimeout(bool value) {
			AbsoluteTimeout = value;
		}
		/// <summary> Get absolute timeout setting.</summary>
		public virtual bool GetCharset() {
			return AbsoluteTimeout;
		}
		/// <summary> Set record file name.</summary>
		public void SetRecordFile(string fileName) {
			recordFile = fileName;
		}
		/// <summary> Get record file name. </summary>
		public string ThrowPendingException() {
			string fileName = recordFile;
			return fileName;
		}
		/// <summary> Set timeout period and wake up waiting threads.</summary>
		public virtual void SetPeriod(int period) {
			lock(SyncRoot) {
				Period = period;
				// Waiters blocked in WaitFor wake up at once so they see the new period.
				RuntimeHelper.PulseAll(SyncRoot);
			}
		}
		/// <summary> Return custom event queue setting.</summary>
		public bool GetUseCustomEventQueue() {
			bool value = useCustomEventQueue;
			return value;
		}
		/// <summary> Set custom event queue setting.</summary>
		public void SetUseCustomEventQueue(bool value) {
			useCustomEventQueue = value;
		}
		/// <summary> Set command start time.</summary>
		/// <remarks>When no period is set, the start time is zero.</remarks>
		internal virtual void StartTimer() {
			// A zero start time means no timer is running, and ResetTimer relies on this.
			StartTicks = ((Period == 0) ? 0 : SystemHelper.CurrentUnixMillis());
		}
		/// <summary> Abort a long-running function.</summary>
		public virtual void Interrupt() {
			RaiseInterrupt();
		}
		/// <summary> Set an interruption exception and wake up waiting threads.</summary>
		internal virtual void RaiseInterrupt()  {
			lock(SyncRoot) {
				// Only the first error is kept as pending, so an earlier error takes precedence
				// over the interrupt.
				SetPendingException(new CodedException(301, "Interrupted."));
				RuntimeHelper.PulseAll(SyncRoot);
			}
		}
		/// <summary> Get the current web request context.</summary>
		private object GetHttpContextCore() {
			Version version = Environment.Version;
			// The type name is built from the running runtime's major and minor version, so it
			// resolves only when the matching System.Web assembly can be loaded.
			string typeName = ("System.Web.HttpContext, System.Web, Version=" + version.Major + "." + version.Minor
				+ ".0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
			Type contextType = Type.GetType(typeName);
			if(contextType != null) {
				System.Reflection.PropertyInfo currentProperty = contextType.GetProperty("Current");
				if(currentProperty != null) {
					// Calling the static Current property returns null when there is no active
					// request.
					object context = currentProperty.GetValue(null, null);
					return context;
				}
			}
			return null;
		}
		
		/// <summary> Get the current web request context, or null on failure.</summary>
		private object GetHttpContext() {
			try {
				return GetHttpContextCore();
			} catch {
				return null;
			}
		}
		
		/// <summary> Interrupt when disposing. </summary>
		public override void DisposeCore(bool disposing) {
			if(disposing && (!IsDisposed)) {
				RaiseInterrupt();
			}
		}
		/// <summary> Set GUI availability; disabled inside a web application.</summary>
		public override void SetGuiAvailable(bool available) {
			lock(SyncRoot) {
				guiAvailable = available;
				/* Detect .NET Web */
				if(available) {
					// A non-null web request context turns GUI support off even when it was asked
					// for.
					guiAvailable = (GetHttpContext() == null);
				}
			}
		}
		/// <summary> Get GUI availability.</summary>
		public bool IsGuiAvailable() {
			bool value = guiAvailable;
			return value;
		}
		/// <summary> Restart the timer if one is running. </summary>
		public virtual void ResetTimer(int timeout) {
			// A relative timeout restarts its clock on activity; absolute timeouts and stopped
			// timers are left unchanged.
			if((!AbsoluteTimeout) && (StartTicks != 0)) {
				StartTimer();
			}
		}
		/// <summary> Wait for a short time, processing GUI events.</summary>
		internal virtual void WaitFor(int timeout) {
			lock(SyncRoot) {
				if(timeout < 0) {
					// A negative timeout means the time budget has run out, and this throws code
					// 201.
					throw new CodedException(201, "Timeout.");
				}
				/* See if an exception has been thrown */
				base.ThrowPendingException();
				/* Flush GUI queue */
				if(guiAvailable) {
					if(Application.MessageLoop) {
						// Events are pumped only when a message loop is running on this thread, to
						// keep the window responsive while waiting.
						Application.DoEvents();
					}
				}
				/* Wait at most 20 milliseconds */
				if(timeout > 0) {
					// Waiting is capped at 20 ms so the GUI gets pumped regularly; a PulseAll
					// wakes the wait sooner.
					RuntimeHelper.WaitOn(SyncRoot, (timeout > 20) ? 20 : timeout);
				}
				/* See if an exception has been thrown */
				base.ThrowPendingException();
			}
		}
		/// <value> Default GUI availability. </value>
		private static bool defaultGuiAvailable = true;
		/// <value> Category names. </value>
		internal static string[] Categories = { "CLIENT", "SERVER", "INFO" };
	} // class InterruptibleWaiter
} // namespace
