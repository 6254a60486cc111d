/*
 * Builds the outgoing text form of AsciiStream messages: each message type supplies a name and an
 * ordered field list. Every Parameters override calls the base first and then appends its own
 * fields. ACalvoniaMessage.ToString writes the prefix, name, request id, those fields and any
 * expansion arguments, each followed by '~', and ends with CRLF. ATypicalCommand adds the call
 * identifiers, ARecordingCommand adds the requester and credentials after them, and concrete
 * commands add their own fields last. For the commands in this file, the longest constructor takes
 * its arguments in the same order Parameters emits them, which lets MessageParser rebuild a
 * message by passing the fields back to that constructor.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace jaltaRen.CallRecording.Calvonia.AsciiStream
{
	#region NIY: Baseline
	/// <summary>
	///  Base Class for Calvonia Messages
	/// </summary>
	/// <inherit>ICalvoniaMessage</inherit>
	internal abstract class ACalvoniaMessage : ICalvoniaMessage
	{
		/// <summary>
		/// Written as the third field by ToString; MessageParser.ParseId reads it back from index
		/// 2.
		/// </summary>
		private readonly Guid mRequestId;
		/// <summary>
		/// A null array is replaced by an empty one, so ToString can append it unconditionally;
		/// these values always come after every typed field.
		/// </summary>
		private readonly string[] mExpansionArguments;

		protected ACalvoniaMessage(Guid aRequestId, string[] aExpansionArguments)
		{
			mRequestId = aRequestId;
			mExpansionArguments = aExpansionArguments ?? new string[] {};
		}

		public abstract String Name { get; }

		public Guid RequestId
		{
			get { return mRequestId; }
		}

		/// <summary>
		/// Returns a new list on each call, so ToString can insert into it freely. Because
		/// overrides append after calling the base, fields come out base-class first.
		/// </summary>
		public virtual List<string> Parameters()
		{
			return new List<string>();
		}

		/// <summary>
		/// Inserting at index 0 in reverse order puts prefix, name and id in front of the typed
		/// fields. For example, a LogoutCommand with no expansion arguments gives
		/// "G~LOGOUT~&lt;guid&gt;~\r\n"; every field, the last included, carries a trailing '~'.
		/// </summary>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			List<string> parameters = Parameters();
			parameters.Insert(0, mRequestId.ToString());
			parameters.Insert(0, Name);
			parameters.Insert(0, MessagePrefix);
			parameters.AddRange(mExpansionArguments);
			
			foreach (string arg in parameters)
			{
				// A null field is written as an empty field, because AppendFormat formats a null
				// argument as an empty string.
				sb.AppendFormat("{0}{1}",arg,'~');
			}
			sb.Append("\r\n");
			return sb.ToString();
		}

		/// <summary>
		/// Commands default to "C", while Login and Logout use "G" and LoginResponse uses "RG";
		/// MessageParser treats any prefix starting with 'R' as a response.
		/// </summary>
		protected virtual string MessagePrefix
		{
			get { return "C"; }
		}
	}

	/// <summary>
	/// Appends the requesting extension, user name and password after the five call fields of
	/// ATypicalCommand.
	/// </summary>
	internal abstract class ARecordingCommand : ATypicalCommand
	{
		public readonly string RequestingExtension;
		public readonly string UserName;
		public readonly string Password;

		public ARecordingCommand(Guid aRequestId, string aExtension, string aCtiCallId, string aCtiCnx, string aTrunkId, string aAgentId, string aRequestingExtension, string aUserName, string aPassword, string[] aExpansionArguments)
			: base(aRequestId, aExtension, aCtiCallId, aCtiCnx, aTrunkId, aAgentId, aExpansionArguments)
		{
			RequestingExtension = aRequestingExtension;
			UserName = aUserName;
			Password = aPassword;
		}

		public override List<string> Parameters()
		{
			List<string> parms = base.Parameters();
			parms.Add(RequestingExtension);
			parms.Add(UserName);
			parms.Add(Password);
			return parms;
		}
	}

	/// <summary>
	/// Base class used by commands with typical parameters used on calls (agent id, ctiCallId, extension, ect)
	/// </summary>
	/// <inherit>ACalvoniaMessage</inherit>
	internal abstract class ATypicalCommand : ACalvoniaMessage
	{
		public readonly string Extension;
		public readonly string CtiCallId;
		public readonly string CtiCnx;
		public readonly string TrunkId;
		public readonly string AgentId;

		/// <summary>
		/// Fills the four call identifiers with empty strings and passes null expansion arguments.
		/// ToString still emits all five call fields, so an extension "1001" gives "1001~~~~~"
		/// before any subclass fields.
		/// </summary>
		protected ATypicalCommand(Guid aRequestId, string aExtension)
			: this(aRequestId, aExtension, String.Empty, String.Empty, String.Empty, String.Empty, null)
		{
			
		}
		public ATypicalCommand(Guid aRequestId, string aExtension, string aCtiCallId, string aCtiCnx, string aTrunkId, string aAgentId, string[] aExpansionArguments) : base(aRequestId, aExpansionArguments)
		{
			Extension = aExtension;
			CtiCallId = aCtiCallId;
			CtiCnx = aCtiCnx;
			TrunkId = aTrunkId;
			AgentId = aAgentId;
		}

		public override List<string> Parameters()
		{
			List<string> parms = base.Parameters();
			parms.Add(Extension);
			parms.Add(CtiCallId);
			parms.Add(CtiCnx);
			parms.Add(TrunkId);
			parms.Add(AgentId);
			return parms;
		}
	}

	/// <summary>
	/// Attaches a named field and value to the call at an extension; the name and value follow the
	/// five call fields. AsciiStreamApiRecorder uses it to attach "CallId" and "SegmentId".
	/// </summary>
	internal class AttachInfoToCallCommand : ATypicalCommand
	{
		public const string cCommandName = "ATTACH_INFO";
		public readonly string FieldName;
		public readonly string FieldValue;

		public AttachInfoToCallCommand(Guid aRequestId, string aExtension, string aFieldName, string aFieldValue) : base(aRequestId, aExtension)
		{
			FieldName = aFieldName;
			FieldValue = aFieldValue;
		}

		public AttachInfoToCallCommand(Guid aRequestId, string aExtension, string aCtiCallId, string aCtiCnxId, string aTrunkId, string aAgentId, string aFieldName, string aFieldValue, params string[] aExpansionArguments)
			: base(aRequestId, aExtension, aCtiCallId, aCtiCnxId, aTrunkId, aAgentId, aExpansionArguments)
		{
			FieldName = aFieldName;
			FieldValue = aFieldValue;
		}

		public override string Name
		{
			get { return cCommandName; }
		}

		public override List<string> Parameters()
		{
			List<string> parms = base.Parameters();
			parms.Add(FieldName);
			parms.Add(FieldValue);
			return parms;
		}
	}

	/// <summary>
	/// Login command of the Calvonia AsciiStream API, also used to validate the connection.
	/// </summary>
	/// <inherit>ACalvoniaMessage</inherit>
	internal class LoginCommand : ACalvoniaMessage
	{
		public const string cCommandName = "LOGIN";
		public readonly string ApplicationName;
		public readonly string UserName;
		public readonly string Password;
		public readonly string EnableKeepAlive;

		/// <summary>
		/// EnableKeepAlive is sent as a plain string; AsciiStreamApiRecorder passes "Y".
		/// </summary>
		public LoginCommand(Guid aRequestId, string aApplicationName, string aUserName, string aPassword, string aEnableKeepAlive, params string[] aExpansionArguments) : base(aRequestId, aExpansionArguments)
		{
			ApplicationName = aApplicationName;
			UserName = aUserName;
			Password = aPassword;
			EnableKeepAlive = aEnableKeepAlive;
		}

		public override String Name
		{
			get { return cCommandName; }
		}

		public override List<string> Parameters()
		{
			List<string> parms = base.Parameters();
			parms.Add(ApplicationName);
			parms.Add(UserName);
			parms.Add(Password);
			parms.Add(EnableKeepAlive);
			return parms;
		}

		protected override string MessagePrefix
		{
			get
			{
		        return "G";
			}
		}
	}

	/// <summary>
	/// Calvonia Login Response message
	/// </summary>
	internal class LoginResponse : ResponseMessage
	{
		private const string cMessagePrefix = "RG";

		/// <summary>
		/// Evaluates to "RG~LOGIN"; MessageParser detects login responses by searching for this
		/// substring.
		/// </summary>
		public static readonly String cMessageIdentifier = String.Format("{0}{1}{2}",cMessagePrefix,'~',LoginCommand.cCommandName);

		/// <summary>
		/// Equal to "LOGIN", so the parser's response map resolves a response named LOGIN to this
		/// class.
		/// </summary>
		public const string cResponseName = LoginCommand.cCommandName;

		public LoginResponse(Guid aRequestId, string aStatusCode, string aReason, params string[] aExpansionArguments) : base(cResponseName, aRequestId , aStatusCode , aReason, aExpansionArguments)
		{
		}

		protected override string MessagePrefix
		{
			get
			{
				return cMessagePrefix;
			}
		}
	}

	internal class BookMarkCommand : ARecordingCommand
	{
		public const string cCommandName = "RECDBKMRK";
		public readonly string BookMark;

		/// <summary>
		/// Leaves every call, requester and credential field empty, so only the extension and the
		/// bookmark carry values.
		/// </summary>
		public BookMarkCommand(Guid aRequestId, string aExtension, string aBookMark) : this(aRequestId, aExtension, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, aBookMark)
		{
		}

		public BookMarkCommand(Guid aRequestId, string aExtension, string aCtiCallId, string aCtiCnx, string aTrunkId, string aAgentId, string aRequestingExtension,
							   string aUserName, string aPassword, string aBookMark, params string[] aExpansionArguments)
			: base(aRequestId, aExtension, aCtiCallId, aCtiCnx, aTrunkId, aAgentId, aRequestingExtension, aUserName, aPassword, aExpansionArguments)
		{
			BookMark = aBookMark;
		}

		public override string Name
		{
			get { return cCommandName; }
		}

		public override List<string> Parameters()
		{
			List<string> parms = base.Parameters();
			parms.Add(BookMark);
			return parms;
		}
	}

	/// <summary>
	/// Has no typed parameters, so its text is only prefix, name, id and any expansion arguments.
	/// </summary>
	internal class LogoutCommand : ACalvoniaMessage
	{
		public const string cCommandName = "LOGOUT";

		public LogoutCommand(Guid aRequestId,params string[] aExpansionArguments) : base(aRequestId, aExpansionArguments)
		{
		}

		public override String Name
		{
			get { return cCommandName; }
		}

		protected override string MessagePrefix
		{
			get
			{
				return "G";
			}
		}
	}
	#endregion
}
