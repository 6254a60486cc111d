/*
 * Base for every PBX command. Execute refuses a second run, calls the overridable
 * PerformValidationInternal, and calls ExecuteInternal only if validation stored no return. It
 * turns the adaptor code, or a caught exception, into a MiTAIReturn and hands it to the completion
 * delegate. The stored return also acts as run state: validation, Cancel and execution each write
 * it only while it is null, and a non-null value marks the command as started. Subclasses set
 * TargetDevice and override validation, execution, logging and return building, using the helpers
 * here for standard error returns.
 */
using System;
using System.Reflection;
using System.Text;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.MiTAI;
using jaltaRen.MiTAI.MiTAIEngineLib;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
	public class MitaiCommand
	{
		Exception lastException;
		protected Delegate completionCallback;
		/// <summary>
		/// This stays null until validation fails, Cancel runs or execution finishes; HasRun,
		/// IsCommandValid and Started all depend on it.
		/// </summary>
		MiTAIEngine.MiTAIReturn commandReturn;
		Guid clientCommandTag;
		bool fatalErrorEncountered;
		bool running;
		MitaiDevice targetDevice;
		MiTAIEngine mitaiEngine;
		static MitaiDevice nullDevice;

		public static Token LoggingToken { get; set; }
		static MitaiCommand()
		{
			LoggingToken = new Token(typeof(MitaiCommand).Name);
		}

		protected MitaiDevice TargetDevice
		{
			get { return targetDevice; }
			set { targetDevice = value; }
		}

		protected MiTAIEngine MitaiEngine
		{
			get { return mitaiEngine; }
			set { mitaiEngine = value; }
		}

		/// <summary>
		/// Read from MitaiAdaptor.ActiveAdaptor on every access, so a command uses whichever
		/// adaptor is active when it runs, not when it was built.
		/// </summary>
		public MitaiAdaptor Adaptor
		{
			get
			{
				return MitaiAdaptor.ActiveAdaptor;
			}
		}

        private int priority = 10;
        readonly object runningLock = new object();

		public MitaiCommand(Delegate completionCallback, Guid clientCommandTag, MiTAIEngine engine)
		{
			this.clientCommandTag = clientCommandTag;
			this.completionCallback = completionCallback;
			this.MitaiEngine = engine;
		}

		/// <summary>
		/// Returns the final MiTAIReturn, which the completion delegate also receives. A command
		/// that was already started or already given a return, including one cancelled before
		/// Execute, gets PF_SXERR_COMMAND_ALREADY_RUN and runs nothing.
		/// </summary>
		public MiTAIEngine.MiTAIReturn Execute()
		{
			if (!TryStartRunning())
			{
				Logger.Log(Level.Warning, LoggingToken, "Command started a second time; execution aborted");
				return new MiTAIEngine.MiTAIReturn(ClientCommandTag, (int)MITAI_RETURN_CODE.PF_SXERR_COMMAND_ALREADY_RUN);
			}

			// A validation failure stores its return. That makes IsCommandValid false and skips
			// ExecuteInternal, but the callback below is still reached.
			ValidateCommand();
			if (IsCommandValid())
			{
				try
				{
					MITAI_RETURN_CODE ret = ExecuteInternal();
					// A missing-required-attribute result queues a new StartMonitorCommand for the
					// target device through the engine.
					if (ret == MITAI_RETURN_CODE.SXERR_MISSING_REQD_ATTRIBUTE)
					{
						StartLostMonitor();
					}
					// The max-PBXs error is logged at most once an hour for each engine, using the
					// engine's UTC timestamp. For example, if it was last logged at 10:00, a hit
					// at 10:30 is not logged, and a hit at 11:00 is logged and moves the stamp.
					// Every other code is always logged.
					if (ret == MITAI_RETURN_CODE.PF_MITAI_MAX_PBXS_CREATED && (MitaiEngine.TimeStampPfMitaiMaxPbxsCreatedErrorLastLogged + TimeSpan.FromHours(1)) <= DateTime.UtcNow)
					{
						MitaiEngine.TimeStampPfMitaiMaxPbxsCreatedErrorLastLogged = DateTime.UtcNow;
						LogExecutionResult(ret);
					}
					else if (ret != MITAI_RETURN_CODE.PF_MITAI_MAX_PBXS_CREATED)
					{
						LogExecutionResult(ret);
					}
					// This fills the return only if none exists, so a Cancel made while the
					// adaptor call was running keeps its code.
					GenerateCommandReturn(ret);
				}
				catch (AccessViolationException ace)
				{
					FatalErrorEncountered = true;
					HandleExecutionException(ace, MITAI_RETURN_CODE.PF_SXERR_CRITICAL_FAILURE);
				}
				catch (MitaiException mex)
				{
					HandleExecutionException(mex, mex.MitaiReturnCode);
				}
				catch (Exception av)
				{
					HandleExecutionException(av, MITAI_RETURN_CODE.PF_SXERR_NONCRITICAL_FAILURE);
				}
			}

			// Running is cleared before the callback, so a command with a stored return reads as
			// Stopped when observers are notified.
			Running = false;
			InvokeCompletionCallback();

			return CommandReturn;
		}

		private void HandleExecutionException(Exception exception, MITAI_RETURN_CODE returnCode)
		{
			// A return that was set earlier, for example by Cancel, is kept.
			if (commandReturn == null)
				commandReturn = new MiTAIEngine.MiTAIReturn(ClientCommandTag, (int)returnCode);
			WriteDefaultExceptionLog(MethodInfo.GetCurrentMethod(), exception);
			lastException = exception;
		}

		/// <summary>
		/// Does nothing once a return exists. Otherwise it stores returnCode and fires the callback
		/// at once, even while Execute is still running.
		/// </summary>
		public void Cancel(int returnCode)
		{
			if (commandReturn != null)
			{
				return;
			}
			commandReturn = new MiTAIEngine.MiTAIReturn(ClientCommandTag, returnCode);
			Logger.Log(Level.Info, LoggingToken, this + " cancelled");
			InvokeCompletionCallback();
		}

		protected virtual void LogExecutionResult(MITAI_RETURN_CODE returnCode)
		{
			if (returnCode == MITAI_RETURN_CODE.SX_OK)
			{
				Logger.Log(Level.Debug, LoggingToken, "{0} - Execute Succeeded", this);
			}
			else
			{
				Logger.Log(Level.Error, LoggingToken, "{0} - Execute Failed with return code {1}", this, returnCode);
			}
		}

		protected virtual void GenerateCommandReturn(MITAI_RETURN_CODE returnCode)
		{
			if (commandReturn == null)
				commandReturn = new MiTAIEngine.MiTAIReturn(ClientCommandTag, (int)returnCode);
		}

		/// <summary>
		/// Running is set only when the command has not started yet, so the check and the set both
		/// happen under the lock.
		/// </summary>
		bool TryStartRunning()
		{
			var ret = true;

			lock (runningLock)
			{
				if (this.Started)
				{
					return false;
				}
				this.Running = true;
			}

			return ret;
		}

		void InvokeCompletionCallback()
		{
			if (completionCallback != null)
			{
				// DynamicInvoke passes one MiTAIReturn argument, so the delegate must take exactly
				// one parameter of a compatible type or the call throws.
				completionCallback.DynamicInvoke(CommandReturn);
			}
		}

		virtual protected MITAI_RETURN_CODE ExecuteInternal()
		{
			return MITAI_RETURN_CODE.SX_OK;
		}

		public Guid ClientCommandTag
		{
			get { return clientCommandTag; }
			set { clientCommandTag = value; }
		}

        public bool FatalErrorEncountered
		{
			get { return fatalErrorEncountered; }
			protected set { fatalErrorEncountered = value; }
        }

		public int Priority
		{
			get { return priority; }
			set { priority = value; }
		}

		public MiTAIEngine.MiTAIReturn CommandReturn
		{
			get { return commandReturn; }
			protected set { commandReturn = value; }
		}

		public bool HasRun
		{
			get
			{
				return (CommandReturn != null);
			}
		}

		/// <summary>
		/// Running covers the run itself and HasRun covers the time after it, so once a return is
		/// stored this stays true.
		/// </summary>
		public bool Started
		{
			get
			{
				return Running || HasRun;
			}
		}

		public bool Stopped
		{
			get
			{
				return HasRun && !Running;
			}
		}

		public bool Running
		{
			get
			{
				lock (this.runningLock)
				{
					return this.running;
				}
			}
			protected set
			{
				lock (this.runningLock)
				{
					this.running = value;
				}
			}
		}

		public Exception LastException
		{
			get { return lastException; }
			protected set { lastException = value; }
		}

		public override string ToString()
		{
			return string.Format("{0}", this.GetType().Name);
		}

		virtual protected MiTAIEngine.MiTAIReturn PerformValidationInternal()
		{
			return null;
		}

		/// <summary>
		/// Valid means nothing has produced a return yet; validation, Cancel or a subclass may
		/// already have set one.
		/// </summary>
		bool IsCommandValid()
		{
			return CommandReturn == null;
		}

		void ValidateCommand()
		{
			MiTAIEngine.MiTAIReturn ret = PerformValidationInternal();
			// A validation return carrying SX_OK is ignored, so it counts as a pass just like
			// null.
			if (ret != null && ret.ReturnCode != (int)MITAI_RETURN_CODE.SX_OK)
			{
				this.commandReturn = ret;
				LogValidationProblem((MITAI_RETURN_CODE)this.CommandReturn.ReturnCode);
			}
		}

		virtual protected void LogValidationProblem(MITAI_RETURN_CODE returnCode)
		{
			Logger.Log(Level.Error, LoggingToken, "{0} - ValidateCommand Failed with error {1}", this, returnCode);
		}

		protected MiTAIEngine.MiTAIReturn GenerateInvalidDeviceReturn()
		{
			return new MiTAIEngine.MiTAIReturn(this.ClientCommandTag, (int)MITAI_RETURN_CODE.PF_SXERR_INVALID_INTERNAL_DEVICE);
		}

		protected MiTAIEngine.MiTAIReturn GenerateInvalidCoachMode()
		{
			return new MiTAIEngine.MiTAIReturn(this.ClientCommandTag, (int)MITAI_RETURN_CODE.PF_MITAI_COACH_MODE_INVALID);
		}

		protected MiTAIEngine.MiTAIReturn GenerateUnconnectedPbxReturn(MitaiPbxConnection pbxConnection)
		{
			if (pbxConnection == null)
			{
				return new MiTAIEngine.MiTAIReturn(this.ClientCommandTag, (int)MITAI_RETURN_CODE.PF_SXERR_NO_MITAI_CONNECTION);
			}
			else
			{
				return new MiTAIEngine.MiTAIReturn(this.ClientCommandTag, (int)MITAI_RETURN_CODE.PF_SXERR_NO_MITAI_CONNECTION, pbxConnection.Address);
			}
		}

		protected MiTAIEngine.MiTAIReturn GenerateOKReturn()
		{
			return new MiTAIEngine.MiTAIReturn(this.ClientCommandTag, (int)MITAI_RETURN_CODE.SX_OK);
		}

		protected MiTAIEngine.MiTAIReturn GenerateDeviceNotMonitoredResponse()
		{
			return new MiTAIEngine.MiTAIReturn(this.ClientCommandTag, (int)MITAI_RETURN_CODE.PF_SXERR_DEVICE_NOT_MONITORED);
		}

		protected void WriteDefaultExceptionLog(MethodBase originatingMethod, Exception av)
		{
			Logger.Log(Level.Error, new Token(originatingMethod.DeclaringType.FullName), "{0}: {1} {2}", this, av.Message, av.StackTrace);
		}

		protected static bool IsDevicePbxDisconnected(MitaiDevice device)
		{
			return device.Pbx == null || !device.Pbx.IsConnected;
		}

        protected void CheckForFatalError(MitaiCommand command)
        {
            // Copies a sub-command's fatal flag and exception onto this command and rethrows, so a
            // fatal error in a nested command also ends this one.
            if (command.FatalErrorEncountered && command.LastException != null)
            {
                this.FatalErrorEncountered = true;
                this.LastException = command.LastException;
                throw (this.LastException);
            }
        }

		protected static PF_MiTAI_COMMAND_USER GetDefaultUser()
		{
			var userDetails = new PF_MiTAI_COMMAND_USER();
			userDetails.m_strUserID = "pfMitaiData";
			userDetails.m_strUserPwd = "<password>";
			return userDetails;
		}

		public static MitaiDevice NullDevice
		{
			get
			{
				if (nullDevice == null)
				{
					nullDevice = new NullMitaiDevice("", null);
				}
				return nullDevice;
			}
			set { nullDevice = value; }
		}

		protected string GetDeviceDescription(MitaiDevice device)
		{
			// A null device is described with NullDevice's text, which by default is "(no device
			// found)".
			return (device ?? NullDevice).ToString();
		}

		protected string TranslateToCommaSeparatedString<T>(T[] list)
		{
			var sb = new System.Text.StringBuilder();

			// Example: [1, 2, 3] gives "1,2,3" and an empty array gives ""; a null array throws
			// NullReferenceException when Length is read.
			if (list.Length > 0)
				sb.Append(list[0]);

			for (int i = 1; i < list.Length; i++)
			{
				sb.AppendFormat(",{0}", list[i]);
			}

			return sb.ToString();
		}

		protected virtual void StartLostMonitor()
		{
			// The queued command has no callback and an empty tag, so its outcome is not reported
			// to any client.
			if (this.MitaiEngine != null)
			{
				var startMonitorCommand = new StartMonitorCommand(null, Guid.Empty, this.TargetDevice, null, this.MitaiEngine);
				this.MitaiEngine.AddCommandToQueue(startMonitorCommand);
			}
		}
	}
}
