using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Messaging;
using System.Reflection;
using System.Text;
using System.Net;
using System.Web.Services.Protocols;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Framework.Common.Logging.Core
{
	/// <summary>
	/// An individual logging event.
	/// </summary>
	[Serializable]
	public class Event
	{
		#region Static Ctor

		/// <summary>
		/// A static constructor, to get the Process Information once at process start.
		/// </summary>
		/// <remarks>
		/// If there is an exception here, there will be no Process information to help 
		/// troubleshoot, but logging will succeed.
		/// </remarks>
		static Event()
		{
			try
			{
				GetProcessInformation();
			}
			catch
			{
			}
		}

		#endregion

		public const string TimeStampFormat = "yyyy-MMM-dd HH:mm:ss.fff";

		/// <summary>The name of the Application</summary>
		private static string s_appName;

		/// <summary>The process id on the machine.</summary>
		private static string s_processID;

		/// <summary>The UserID running the Application.</summary>
		private static string s_userID;

		/// <summary>The machine ID of the running Application.</summary>
		private static string s_machineID;

		/// <summary>The operating system running</summary>
		private static string s_operatingSystem;

		/// <summary>The version of the runtime assemblies.</summary>
		private static string mAssemblyProductVersion;

		/// <summary>Determines if the hosting process is running as 32 or 64bit.</summary>
		private static bool s_is64BitMode;

		/// <summary>File version of the entry .exe a hosting process.</summary>
		private static string mEntryFileVersion;

		/// <summary>Per-event values that take the place of the process values when supplied; like those, not serialized.</summary>
		[NonSerialized]
		private string m_appName;
		[NonSerialized]
		private string m_processID;
		[NonSerialized]
		private string m_userID;
		[NonSerialized]
		private string m_machineID;
		[NonSerialized]
		private string m_operatingSystem;
		[NonSerialized]
		private string m_runtimeDLLVersion;

		
		/// <summary>The time the event started.</summary>
		private DateTime m_timeStamp;

		/// <summary>A simple class name:  Method().</summary>
		private string m_header;

		/// <summary>An optional log message</summary>
		private string mMessage;

		/// <summary>The StackTrace, usually of the exception.</summary>
		private string m_stackTrace;

		/// <summary>The Event Log Severity Level:  Error, Info or Warning.</summary>
		private readonly int m_EventLevel;

					    /// <summary>
		/// States that this Exception has been evaluated and no additional parsing will be
		/// done throughout its lifetime.
		/// </summary>
		private bool mIsEvaluated;

		/// <summary>
		/// Log message arguments in case they need to be formatted.
		/// </summary>
		private readonly object[] mMessageArgs;


		/// <summary>Shows events in the event viewer.</summary>
		private bool m_logToEventViewer = true;

		public Event(DateTime timeStamp, string appName, string userID, string machineID, string operatingSystem, string runtimeDLLVersion, string header,
									  string message, string stackTrace, int eventLevel)
			: this(timeStamp, appName, userID, machineID, operatingSystem, runtimeDLLVersion, header, message, stackTrace, eventLevel, true)
		{
		}
		public Event(DateTime timeStamp, string appName, string userID, string machineID, string operatingSystem, string runtimeDLLVersion, string header,
			string message, string stackTrace, int eventLevel, bool logToEventViewer)
		{
			Init(timeStamp, appName, "", userID, machineID, operatingSystem, runtimeDLLVersion, header, message, stackTrace);
			m_EventLevel = eventLevel;
			m_logToEventViewer = logToEventViewer;
		}

		/// <summary>
		/// A new information event with no stack trace.
		/// </summary>
		/// <param name="header">A Simple Class Name:  Method Name</param>
		/// <param name="message">A log message.</param>
		public Event(string header, string message)
			: this(header, message, "", 3)
		{
		}

		/// <summary>
		/// A new event with no stack trace.
		/// </summary>
		/// <param name="header">A Simple Class Name:  Method Name</param>
		/// <param name="message">A log message.</param>
		/// <param name="eventLevel">The Event Level - Error, Info, Warning.</param> 
		public Event(string header, string message, int eventLevel)
			: this(header, message, "", eventLevel)
		{
		}


		/// <summary>
		/// New Error Event and log it.
		/// </summary>
		/// <param name="header">A Simple Class Name:  Method Name</param>
		/// <param name="message">A log message.</param>
		/// <param name="stackTrace">The StackTrace</param>
		public Event(string header, string message, string stackTrace)
			: this(header, message, stackTrace, 1)
		{
		}


		/// <summary>
		/// A new event
		/// </summary>
		/// <param name="header">A Simple Class Name:  Method Name</param>
		/// <param name="message">A Log Message</param>
		/// <param name="stackTrace">The StackTrace</param>
		/// <param name="eventLevel">The Event Level - Error, Info or Warning</param>
		public Event(string header, string message, string stackTrace, int eventLevel)
			: this(header, message, stackTrace, eventLevel, true)
		{
		}

		/// <summary>
		/// A new event
		/// </summary>
		/// <param name="header">A Simple Class Name:  Method Name</param>
		/// <param name="message">A Log Message</param>
		/// <param name="stackTrace">The StackTrace</param>
		/// <param name="eventLevel">The Event Level - Error, Info or Warning</param>
		/// <param name="logToEventViewer">False if this log event should not be written to the windows event viewer.</param>
		public Event(string header, string message, string stackTrace, int eventLevel, bool logToEventViewer)
			: this(DateTime.Now, header, message, stackTrace, eventLevel, logToEventViewer)
		{
		}

		/// <summary>
		/// A new event
		/// </summary>
		/// <param name="timeStamp">The time the EventWrapper object was created.</param>
		/// <param name="header">A Simple Class Name:  Method Name</param>
		/// <param name="message">A Log Message</param>
		/// <param name="stackTrace">The StackTrace</param>
		/// <param name="eventLevel">The Event Level - Error, Info or Warning</param>
		/// <param name="logToEventViewer">False if this log event should not be written to the windows event viewer.</param>
		public Event(DateTime timeStamp, string header, string message, string stackTrace, int eventLevel, bool logToEventViewer)
		{
			Init(timeStamp, header, message, stackTrace);
			m_EventLevel = eventLevel;
			m_logToEventViewer = logToEventViewer;
		}

		/// <summary>
		/// New Event with lazy formatting support.
		/// </summary>
		/// <param name="timeStamp">The time the EventWrapper was created.</param>
		/// <param name="eventLevel">The Event Level (Error, Warning, Info)</param>
		/// <param name="header">A Simple Class Name:  Method Name</param>
		/// <param name="messageFormat">A log message.</param>
		/// <param name="messageArgs">An array of arguments that are used to format the messageFormat.</param>
		public Event(DateTime timeStamp, int eventLevel, string header,
					 string messageFormat, params object[] messageArgs)
			: this(timeStamp, eventLevel, header, messageFormat, true, messageArgs)
		{
		}
		/// <summary>
		/// New Event with lazy formatting support.
		/// </summary>
		/// <param name="timeStamp">The time the EventWrapper was created.</param>
		/// <param name="eventLevel">The Event Level (Error, Warning, Info)</param>
		/// <param name="header">A Simple Class Name:  Method Name</param>
		/// <param name="messageFormat">A log message.</param>
		/// <param name="logToEventViewer">False if this log event should not be written to the windows event viewer.</param>
		/// <param name="messageArgs">An array of arguments that are used to format the messageFormat.</param>
		public Event(DateTime timeStamp, int eventLevel, string header,
					 string messageFormat, bool logToEventViewer, params object[] messageArgs)
		{
			m_timeStamp = timeStamp;
			m_EventLevel = eventLevel;
			m_header = header;
			mMessage = messageFormat;
			m_logToEventViewer = logToEventViewer;
			mMessageArgs = messageArgs;
		}

		/// <summary>
		/// States that this Exception has been evaluated and no additional parsing will be
		/// done throughout its lifetime.
		/// </summary>
		public bool IsEvaluated
		{
			get { return mIsEvaluated; }
		}

		/// <summary>
		/// The time stamp of this event.
		/// </summary>
		public DateTime TimeStamp
		{
			get { return m_timeStamp; }
		}

		/// <summary>
		/// The application that produced this event.
		/// </summary>
		public string ApplicationName
		{
			get { return m_appName ?? s_appName; }
		}

		/// <summary>
		/// The Process ID for this process.
		/// </summary>
		public string ProcessID
		{
			get { return m_processID ?? s_processID; }
		}

		/// <summary>
		/// The windows user id of the process owner that produced this event.
		/// </summary>
		public string UserID
		{
			get { return m_userID ?? s_userID; }
		}

		/// <summary>
		/// The name of the machine running the application.
		/// </summary>
		public string MachineID
		{
			get { return m_machineID ?? s_machineID; }
		}

		/// <summary>
		/// The Windows platform on which the application is running.
		/// </summary>
		public string OperatingSystem
		{
			get { return m_operatingSystem ?? s_operatingSystem; }
		}

		/// <summary>
		/// The version number of the runtime assemblies in use.
		/// </summary>
		public string RuntimeDLLVersion
		{
			get { return m_runtimeDLLVersion ?? mAssemblyProductVersion; }
		}

		/// <summary>
		/// The entry file version.
		/// </summary>
		public string EntryFileVersion
		{
			get { return mEntryFileVersion; }
		}

		/// <summary>
		/// True if the hosting process is running in 64bit mode.
		/// </summary>
		public bool Is64BitMode
		{
			get { return s_is64BitMode; }
		}

		/// <summary>
		/// A simple class name:  Method() - The header message for this event.
		/// </summary>
		public string Header
		{
			get { return m_header; }
		}

		/// <summary>
		/// An optional log message - the primary log mesage for this event.
		/// </summary>
		public string Message
		{
			get { return mMessage; }
		}

		/// <summary>
		/// The StackTrace, usually of the exception.
		/// </summary>
		public string StackTrace
		{
			get { return m_stackTrace; }
		}

		/// <summary>
		/// The windows event log level:  Error, Info or Warning.
		/// </summary>
		public int EventLevel
		{
			get { return m_EventLevel; }
		}

		/// <summary>
		/// The Windows Event Log viewer Event Type:
		///		 = 1 - EventLogEntryType.Error = Very limited, only critical messages here.  These are the number one priority and should be
		///				 really rare. No info on all services should be here.
		///			2 - EventLogEntryType.Warning = Almost all of the exceptions are entered as warnings.
		///			3 - EventLogEntryType.Information = All information messages that do not indicate an error, mostly normal behavior messages.
		/// </summary>
		public Level Level
		{
			get { return (Level)EventLevel; }
		}

		/// <summary>
		/// A flag to mark this event to not be logged to the Event Viewer.
		/// </summary>
		public bool LogToEventViewer
		{
			get { return m_logToEventViewer; }
		}

		/// <summary>
		/// Gets the formatted time stamp for this event.
		/// </summary>
		/// <returns>Always returns the same formatted time stamp.</returns>
		public string GetFormattedTimeStamp()
		{
			return TimeStamp.ToString(TimeStampFormat);
		}

		/// <summary>
		/// Evaluates the Event and writes out the message data.
		/// </summary>
		public void Evaluate()
		{
			if(!mIsEvaluated)
			{
				string baseMessage = string.Empty;

				// Save off the original description.
				if(!string.IsNullOrEmpty(mMessage))
					baseMessage = mMessage;

				if (!CollectionUtil.IsNullOrEmpty(mMessageArgs))
				{
					StringBuilder builder = new StringBuilder();

					for (int i = 0;i < mMessageArgs.Length;i++)
					{
						object arg = mMessageArgs[i];

						// What to do if there is an exception?  Tell the Listener to not forward the message to the EventViewer.
						if(arg is ZenvafenSystemException)
							m_logToEventViewer = !((ZenvafenSystemException) arg).SystemMessage.IsSuspended;
						else if(arg is ZenvafenSystemMessage)
							m_logToEventViewer = !((ZenvafenSystemMessage) arg).IsSuspended;
						else if(arg is Exception)
							mMessageArgs[i] = ProcessException(arg as Exception);
					}

					// Try to format the message in case it has placeholders "{0}" in it.
					if(!AppendFormattedMessage(baseMessage, builder))
					{
						// The message was not formatted, just append everything to the buiilder
						// for the simple messages.
						AppendUnformattedMessage(baseMessage, builder);
					}

					baseMessage = builder.ToString();
				}

				mMessage = baseMessage;
				mIsEvaluated = true;
			}
		}

		#region Init()

		/// <summary>
		/// Initializes the event data and marks the event as evaluated.
		/// </summary>
		/// <param name="timeStamp">the date and time the message got produced.</param>
		/// <param name="header">a simple class name:  Method() - The header message for the event.</param>
		/// <param name="message">an optional log message.</param>
		/// <param name="stackTrace">the stack trace, usually of the exception.</param>
		protected void Init(DateTime timeStamp, string header, string message, string stackTrace)
		{
			m_timeStamp = timeStamp;
			m_header = header;
			mMessage = message;
			m_stackTrace = stackTrace;
			mIsEvaluated = true;
		}

		protected void Init(DateTime timeStamp, string appName, string processID, string userID, string machineID, string operatingSystem,
							string runtimeDLLVersion, string header, string message, string stackTrace)
		{
			if (!String.IsNullOrEmpty(appName))
				m_appName = appName;
			if (!String.IsNullOrEmpty(processID))
				m_processID = processID;
			if (!String.IsNullOrEmpty(userID))
				m_userID = userID;
			if (!String.IsNullOrEmpty(machineID))
				m_machineID = machineID;
			if (!String.IsNullOrEmpty(operatingSystem))
				m_operatingSystem = operatingSystem;
			if (!String.IsNullOrEmpty(runtimeDLLVersion))
				m_runtimeDLLVersion = runtimeDLLVersion;

			Init(timeStamp, header, message, stackTrace);
		}
		#endregion


		#region Private Implementation

		/// <summary>
		/// Displays the exception.
		/// </summary>
		/// <param name="exception">The exception to describe.</param>
		private static string ProcessException(Exception exception)
		{
			StringBuilder builder = new StringBuilder();

			if (exception != null)
			{
				if (exception is WebException)
				{
					WebException baseException = (WebException)exception;
					if (baseException.Response != null)
					{
						builder.AppendFormat("WebException Occurred:  Status:[{0}]", baseException.Status);
						HttpWebResponse response = baseException.Response as HttpWebResponse;
						if (response != null)
						{
							builder.AppendFormat("; StatusCode:[{0}]; StatusDescription:[{1}]", response.StatusCode, response.StatusDescription);
						}

						using (Stream stream = baseException.Response.GetResponseStream())
						{
							if (stream != null && stream.CanRead)
								builder.AppendFormat("; ResponseStream:[{0}]", new StreamReader(stream, Encoding.UTF8).ReadToEnd());
						}
					}
					else
					{
						builder.Append("WebException Occurred:");
					}
				}
				else if (exception is SqlException)
				{
					SqlException baseException = (SqlException)exception;

					for (int errIndex = 0; errIndex < baseException.Errors.Count; errIndex++)
				{
						builder.AppendFormat("SqlException Error Index # {0} | Message: {1} | LineNumber: {2} Source: {3} | Procedure: {4}",
											 errIndex,
										 baseException.Errors[errIndex].Message,
										 baseException.Errors[errIndex].LineNumber,
										 baseException.Errors[errIndex].Source,
										 baseException.Errors[errIndex].Procedure);
					}
				}
				else if (exception is MessageQueueException)
				{
					MessageQueueException baseException = (MessageQueueException)exception;

					builder.Append(string.Format("MessageQueueException ErrorCode:{0} MessageQueueErrorCode:{1}", baseException.ErrorCode,
												 baseException.MessageQueueErrorCode));
				}
				else if (exception is SoapException)
				{
					SoapException baseException = (SoapException)exception;

					builder.Append("System.Web.Services.Protocols.SoapException:").AppendLine()
						.AppendFormat("SOAP-Fault code:  {0}", baseException.Code);
				}

				builder.AppendLine().AppendLine(@"--- Start Exception Stack ---")
					.AppendLine(exception.ToString())
					.AppendLine(@"--- End Exception Stack ---");
			}
			return builder.ToString();
		}



		/// <summary>
		/// Gets the Process and runtime information.
		/// </summary>
		private static void GetProcessInformation()
		{
			#region Get OS and Machine Info

			try
			{
				s_userID = System.Environment.UserName;
				s_machineID = System.Environment.MachineName;
				s_operatingSystem = System.Environment.OSVersion.ToString();
				s_is64BitMode = EnvironmentEx.Is64BitMode();
			}
			catch
			{
							}

			#endregion

			#region Get Process Info

			try
			{
#if !NETFX_CORE
				Process currentProcess = Process.GetCurrentProcess();
				if (currentProcess != null)
				{
					s_processID = currentProcess.Id.ToString();
					s_appName = currentProcess.ProcessName;
				}
#endif
			}
			catch
			{
							}

			#endregion

			#region Get Executing Assembly Info
			try
			{
#if !NETFX_CORE
				Assembly executing = Assembly.GetEntryAssembly();
				if (executing != null)
				{
					mAssemblyProductVersion = executing.GetName().Version.ToString();

					if (String.IsNullOrEmpty(s_appName))
						s_appName = executing.GetName().Name;

					mEntryFileVersion = FileVersionInfo.GetVersionInfo(executing.Location).FileVersion;
				}
#endif
			}
			catch
			{
				
			}

			#endregion

		}

		/// <summary>
		/// Simply appends the message along with the arguments (in order) joined with the message with a pipe:  message | arg[0] | arg[1] | ... | arg[n]
		/// </summary>
		/// <param name="aMessage">The log message.</param>
		/// <param name="aBuilder">The builder to append to.</param>
		private void AppendUnformattedMessage(string aMessage, StringBuilder aBuilder)
		{
			aBuilder.Append(aMessage);

			foreach (object messageArg in mMessageArgs)
			{
				aBuilder.Append(" | ").Append(messageArg is Exception ? ProcessException(messageArg as Exception) : messageArg);
			}
		}

		/// <summary>
		/// Appends the formatted message if it has a format token, and the message args have been supplied.  Returns flase if the message did not contain a format token of "{0}".
		/// </summary>
		/// <param name="aMessage">The log message format.</param>
		/// <param name="aBuilder">The builder to append to.</param>
		/// <returns>True if the message was formatted.</returns>
		private bool AppendFormattedMessage(string aMessage, StringBuilder aBuilder)
		{
			bool formattedMessage = false;

			if (aMessage.Contains("{0}"))
			{
				try
				{
					aBuilder.Append(String.Format(aMessage, mMessageArgs));
					formattedMessage = true;
				}
				catch (FormatException exception)
				{
					aBuilder.Append("Malformed log message:  ");

					if (Process.GetCurrentProcess().ProcessName.Contains(".vshost"))
					{
						AppendUnformattedMessage(aMessage, aBuilder);
						throw new FormatException(aBuilder.ToString(), exception);
					}
				}
			}

			return formattedMessage;
		}

		#endregion
	}

}
