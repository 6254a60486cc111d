/*
 * Turns a received AsciiStream line back into a message object by reflection. Parse splits the
 * trimmed line on '~', keeping double-quoted fields whole. It then picks the target type from the
 * prefix and name, converts the fields into constructor arguments, and invokes the constructor
 * whose parameter types match them. Lookup tables built once in the static constructor map command
 * names and response names to types; unmapped responses fall back to ResponseMessage. ParseId,
 * IsTracer4KeepAlive and IsLoginResponse inspect the raw text without building an object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace jaltaRen.CallRecording.Calvonia.AsciiStream
{
	/// <summary>
	/// Calvonia message parser
	/// </summary>
	#region NIY: Baseline
	internal static class MessageParser
	{
		#region Private member variables and properties

		/// <summary>
		/// A name missing from the command map raises KeyNotFoundException, which Parse reports as
		/// BadMessageFormatException.
		/// </summary>
		private static readonly Dictionary<string, Type> mCommandMap;
		private static readonly Dictionary<string, Type> mResponseMap;

		#endregion

		#region Static member variables and properties

		static MessageParser()
		{
			mCommandMap = new Dictionary<string, Type>()
			              	{
								{AttachInfoToCallCommand.cCommandName,typeof(AttachInfoToCallCommand)},
								{"REQ_INFO", typeof(RequestCallInfoCommand)},
								{"RECDSTART", typeof(StartRecordingCommand)},
								{"RECDSTOP", typeof(StopRecordingCommand)},
								{LoginCommand.cCommandName, typeof(LoginCommand)},
								{LogoutCommand.cCommandName, typeof(LogoutCommand)},
								{BookMarkCommand.cCommandName, typeof(BookMarkCommand)}
			              	};
			// Only LOGIN has a dedicated response type; any other response name builds a plain
			// ResponseMessage.
			mResponseMap = new Dictionary<string, Type>()
			               	{
			               		{LoginResponse.cResponseName, typeof(LoginResponse)}
			               	};
		}

		#endregion

		#region Public static methods (typical)

		/// <summary>
		/// Errors from Parse propagate unchanged. A message of another type is reported with both
		/// type names and the raw text.
		/// </summary>
		public static T ParseAndCast<T>(string aMessage) where T : ICalvoniaMessage
		{
			ICalvoniaMessage calvoniaMessage = Parse(aMessage);
			if(calvoniaMessage is T)
			{
				return (T)calvoniaMessage;
			}
			throw new BadMessageFormatException(String.Format("Message is expected to be parsed as {0} but was {1} from incoming string {2}",typeof(T),calvoniaMessage.GetType(),aMessage));
		}


		/// <summary>
		/// A null message or an unknown command name ends in BadMessageFormatException. So does the
		/// case where no constructor has exactly the produced argument types: GetConstructor
		/// returns null, and calling Invoke on it throws NullReferenceException.
		/// </summary>
		public static ICalvoniaMessage Parse(string aMessage)
		{
			try
			{
				IList<String> messageFields = SpiltMessageArgs(aMessage.Trim());
				Type type = GetMessageType(messageFields[0], messageFields[1]);
				ArrayList formattedArgs = FormatArgs(messageFields, type);

				Type[] argTypes = GenerateTypes(formattedArgs);

				object message = type.GetConstructor(argTypes).Invoke(formattedArgs.ToArray());
				return (ICalvoniaMessage)message;
			}
			catch (NullReferenceException)
			{
				throw new BadMessageFormatException(String.Format("Unable to create socket message from {0}", aMessage));
			}
			catch (KeyNotFoundException)
			{
				throw new BadMessageFormatException(String.Format("Unable to create socket message from {0}", aMessage));
			}
		}

		/// <summary>
		/// Parses only the request Guid from a given string.  Also used to validate the Id is formatted correctly. 
		/// </summary>
		public static Guid ParseId(string aMessage)
		{
			string errorMessage = "Couldn't extract guid from " + aMessage;
			// Index 2 because ToString writes prefix, name and then id. For example,
			// "G~LOGIN~<guid>~..." splits into "G", "LOGIN", "<guid>" and the rest.
			const int guidsPosition = 2;
			try
			{
				string[] fields = aMessage.Split('~');
				return new Guid(fields[guidsPosition]);
			}
			catch (IndexOutOfRangeException ge)
			{
				throw new BadMessageFormatException(errorMessage,ge);
			}
			catch (FormatException ge)
			{
				throw new BadMessageFormatException(errorMessage, ge);
			}
			catch (OverflowException ge)
			{
				throw new BadMessageFormatException(errorMessage, ge);
			}
			catch (NullReferenceException)
			{
				throw new BadMessageFormatException("Received a null message from server");
			}
		}

		public static bool IsTracer4KeepAlive(string aMessage)
		{
			// True when the text contains "RG~LOGIN~999~", that is, the login response identifier
			// followed by a field equal to 999.
			return aMessage.Contains(String.Format("{0}{1}999{1}",LoginResponse.cMessageIdentifier,'~'));
		}

		public static bool IsLoginResponse(string aMessage)
		{
			return aMessage.Contains(LoginResponse.cMessageIdentifier);
		}

		#endregion

		#region Private helper methods

		private static IList<String> SpiltMessageArgs(string aMessageText)
		{
			// Each field runs up to the closing '~' found by GetClosingDelimiter. When none
			// remains it returns -1, index becomes 0 and the loop ends, so any text after the last
			// '~' is dropped. For example, "G~LOGOUT~abc~" yields G, LOGOUT and abc.
			IList<string> messageFields = new List<string>();
			int index = 0;
			do
			{
				int delimiterIndex = GetClosingDelimiter(aMessageText, index);
				if (delimiterIndex != -1)  //-1 is produced if this is the last parameter and there is no trailing delimiter
				{
					messageFields.Add(aMessageText.Substring(index, delimiterIndex-index));
				}
				index = delimiterIndex + 1;// '+1' enables skipping of the '~~' terminating using the end of the trailing delimiter which should be the next opening delimiter ~
			} while (index != 0);
			return messageFields;
		}

		private static int GetClosingDelimiter(string aMessageText, int aOpeningDelimiter)
		{
			int quotePosition = aMessageText.IndexOf('"', aOpeningDelimiter);
			int tildaPosition = aMessageText.IndexOf('~', aOpeningDelimiter);
			//If the begining tilda is beyond the first quote, 
			//presume this parameter will be enclosed by a quote and thus iterate beyond the next quote
			//to allow the args to contain one or many tildas (~) between quote eacloses
            if (aOpeningDelimiter <= quotePosition && quotePosition < tildaPosition)
			{
				// Searching for the tilde from the closing quote skips any '~' inside the quotes.
				// In "C~REQ_INFO~x~\"~PLAY_URL\"~", the fourth field is the whole quoted text,
				// quotes included.
				quotePosition = aMessageText.IndexOf('"', quotePosition + 1);
				if (quotePosition == -1)
				{
					// Parse catches only null-reference and missing-key errors, so this exception
					// reaches the caller as thrown here.
					throw new BadMessageFormatException(String.Format("Unterminated quoted field in {0}", aMessageText));
				}
				tildaPosition = aMessageText.IndexOf('~', quotePosition);
			}
			return tildaPosition;
		}

		private static ArrayList FormatArgs(IList<string> aCommandArgs, Type aMessageType)
		{
			// Commands and typed responses drop prefix and name, which puts the Guid first. A
			// plain ResponseMessage takes the name as its first constructor argument, so only the
			// prefix is dropped and the Guid is second.
			ArrayList args = new ArrayList((ICollection)aCommandArgs);
			bool isResponse = aMessageType == typeof(ResponseMessage);
			args.RemoveRange(0,isResponse ? 1 : 2); // remove Type signature
			int guidPosition = isResponse ? 1 : 0;  // guid follows everything, except the response which requires a response flag as well

			args[guidPosition] = new Guid((string) args[guidPosition]); 
			// Every field from the last parameter position of the longest constructor onward is
			// packed into one string[] for its params parameter. For example, LOGIN fields [id,
			// app, user, pass, Y] have index 5 and count 5, so an empty string[] is added,
			// matching LoginCommand's six parameters.
			int expansionArgIndex = SelectConstructorFor(aMessageType).GetParameters().Length - 1;
			ArrayList expansionArgs = new ArrayList(args.GetRange(expansionArgIndex, args.Count - expansionArgIndex));
			args.RemoveRange(expansionArgIndex, args.Count - expansionArgIndex);
			args.Add(expansionArgs.ToArray(typeof(string)));
			return args;
		}

		/// <summary>
		/// Picks the constructor with the most parameters; on a tie, the first one returned by
		/// GetConstructors is kept.
		/// </summary>
		private static ConstructorInfo SelectConstructorFor(Type aMessageType)
		{
			ConstructorInfo constructor = null;
			foreach (ConstructorInfo testConstructor in aMessageType.GetConstructors())
			{
				if (constructor == null || (testConstructor.GetParameters().Length > constructor.GetParameters().Length))
				{
					constructor = testConstructor;
				}
			}
			return constructor;
		}

		private static Type GetMessageType(string aMessagePrefix, string aMessageName)
		{
			Type type;
			// Any prefix starting with 'R', such as "RG", selects a response type; every other
			// prefix is looked up as a command.
			if (aMessagePrefix[0].Equals('R'))
			{
				type = mResponseMap.ContainsKey(aMessageName) ? mResponseMap[aMessageName] : typeof(ResponseMessage);
			}
			else
			{
				type = mCommandMap[aMessageName];
			}
			return type;
		}

		/// <summary>
		/// Uses each argument's runtime type, so the id maps to Guid, fields to String and the
		/// packed extras to String[], which is the signature GetConstructor must find.
		/// </summary>
		private static Type[] GenerateTypes(IList aArgs)
		{
			Type[] argTypes = new Type[aArgs.Count];
			for (int i = 0; i < aArgs.Count; i++)
			{
				argTypes[i] = aArgs[i].GetType();
			}
			return argTypes;
		}

		#endregion
	}
	#endregion
}
