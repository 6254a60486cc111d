/*
 * Holds a wildcard matcher, two exception types that wrap Asn1Exception failures, six adapter
 * classes, a designer editor and a factory that maps error codes to messages. Each adapter creates
 * one underlying component in its constructor, passing itself for both constructor arguments, and
 * then applies a fixed set of defaults. Its Set methods forward to that component and rethrow any
 * Asn1Exception as one of the two exception types; its Get methods forward without translation.
 * Its virtual On methods pass each call on to an optional handler object and do nothing when that
 * handler is null. Dispose releases the component and clears the field, so any later member call
 * on the adapter throws NullReferenceException.
 */
using System;
using System.ComponentModel;
using System.Data.RSSBus.GoogleAnalytics;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SqlFunctions
{
	#region Utils
	/// <summary>
	///This class provides wildcard pattern matching functionality.
	/// </summary>
	sealed internal class WildcardMatcher
	{
		/// <summary>
		/// Converts both strings to char arrays and starts matching at index 0 of each, so a null
		/// text or pattern throws from ToCharArray. Example: IsMatch("Sales1", "S*[0-9]", false)
		/// matches 'S', lets the star try the set at each later position, and succeeds when '1'
		/// fits the range and both arrays are used up.
		/// </summary>
		public static bool IsMatch(string text, string pattern, bool ignoreCase)
		{
			bool result = MatchAt(text.ToCharArray(), 0, pattern.ToCharArray(), 0, ignoreCase);
			return result;
		}

		//Matches two strings. Ignores case if ignore flag is true
		public static bool MatchAt(char[] text, int textIndex, char[] pattern, int patternIndex, bool ignoreCase)
		{
			while (true)
			{
				char rangeEnd;
				char patternChar;
				char textChar;
				// An exhausted pattern is a match only if the text is exhausted too; "ab" against
				// "a" returns false at this point.
				if (pattern.Length == patternIndex)
				{
					return text.Length == textIndex;
				}
				// Once the text is used up, only '*' can still match, since it accepts an empty
				// run. Because of this check, the '?', '[' and literal branches below can always
				// read text[textIndex] safely.
				if (text.Length == textIndex && '*' != pattern[patternIndex])
				{
					return false;
				}
				if ('*' == pattern[patternIndex])
				{
					patternIndex++;
					// A star at the end of the pattern accepts whatever text is left, with no
					// further scanning.
					if (pattern.Length == patternIndex)
					{
						return true;
					}
					// Tries the rest of the pattern at every text position from the current one
					// onward, shortest run first. Each star adds one recursion level, with a scan
					// over the remaining text for each level.
					while (true)
					{
						if (MatchAt(text, textIndex, pattern, patternIndex, ignoreCase))
						{
							return true;
						}
						// The attempt at the very end of the text has already failed, so no
						// position is left for the star to cover.
						if (text.Length == textIndex)
						{
							return false;
						}
						textIndex++;
					}
				}
				else if ('?' == pattern[patternIndex])
				{
					// Consumes exactly one character from each side; the check above guarantees
					// the text still has one.
					patternIndex++;
					textIndex++;
				}
				else if ('[' == pattern[patternIndex])   // check if the set type pattern is matching the current string char
				{
					// Steps past '['. The loop below checks set members in turn until one fits the
					// current text character. Reaching ']' or the end of the pattern without a fit
					// fails the whole match.
					patternIndex++;
					while (true)
					{
						if (pattern.Length == patternIndex || ']' == pattern[patternIndex])
						{
							return false;
						}

						// A plain member match is exact, with no case folding. This test runs
						// before the range check, so for "[a-c]" the text 'a' matches on the start
						// character at once.
						if (pattern[patternIndex] == text[textIndex])
						{
							break;
						}

						// A '-' after the current member starts a range. A '-' in the last
						// position of the pattern fails the match, since the range has no end
						// character.
						if (patternIndex + 1 < pattern.Length && '-' == pattern[patternIndex + 1])
						{
							if (pattern.Length <= patternIndex + 2)
							{
								return false;
							}
							rangeEnd = pattern[patternIndex + 2];
							// The range is accepted in either direction, so "[z-a]" matches 'm'
							// just as "[a-z]" does.
							if (
								pattern[patternIndex] <= text[textIndex] && rangeEnd >= text[textIndex] ||
								pattern[patternIndex] >= text[textIndex] && rangeEnd <= text[textIndex]
							)
							{
								break;
							}
							// Together with the increment below, this skips the start, the '-' and
							// the end character of a range that did not match (three positions).
							patternIndex += 2;
						}
						patternIndex += 1;
					}

					// skip to the end of the set
					while (pattern.Length == patternIndex || ']' != pattern[patternIndex])
					{
						if (pattern.Length == patternIndex)
						{
							patternIndex--;
							break;
						}
						patternIndex++;
					}
					patternIndex++;
					textIndex++;
				}
				else
				{
					// A backslash makes the following character literal, so "\*" matches only '*'.
					// A backslash at the end of the pattern fails the match.
					if ('\\' == pattern[patternIndex])
					{
						patternIndex++;
						if (pattern.Length == patternIndex)
						{
							return false;
						}
					}
					patternChar = pattern[patternIndex];
					textChar = text[textIndex];
					// char.ToUpper uses the current culture, so case-insensitive results can
					// differ between cultures.
					if (ignoreCase)
					{
						patternChar = char.ToUpper(patternChar);
						textChar = char.ToUpper(textChar);
					}
					if (patternChar != textChar)
					{
						return false;
					}
					patternIndex++;
					textIndex++;
				}
			}
	
		}
	}

	#endregion

	#region Exceptions
	///<summary>
	///This Exception is used internally when errors within the provider need to be thrown.
	///</summary>
	internal class ProviderErrorException : global::System.SystemException
	{
		/// <summary>
		/// Adds the error code to the serialized data next to the base fields. The attribute
		/// demands serialization-formatter permission from callers.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("code", this.code);
		}
		/// <summary>
		/// Stays -1 unless the exception was built from an Asn1Exception.
		/// </summary>
		private int code = -1;

		public ProviderErrorException()
		{ }
		/// <summary>
		/// Uses the wrapped error's fu() result as the message and passes the error on as the inner
		/// exception, which the chained constructor then unwraps.
		/// </summary>
		internal ProviderErrorException(Asn1Exception error)
			: this(error.fu(), error)
		{ }

		/// <summary>
		/// Follows InnerException links past every Asn1Exception and returns the first exception of
		/// another type, or null if the chain ends first. Example: Asn1Exception → Asn1Exception →
		/// IOException returns the IOException.
		/// </summary>
		private static System.Exception UnwrapInnerException(System.Exception error)
		{
			while (null != error && error is Asn1Exception)
			{
				error = error.InnerException;
			}
			global::System.Exception result = error;
			return result;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="message">Description of the error that occurred.</param>
		/// <param name="innerException">The innerexception</param>
		public ProviderErrorException(string message, global::System.Exception innerException)
			: base(message, UnwrapInnerException(innerException))
		{
			// The code comes from the outermost Asn1Exception through fa(), even though that
			// exception is not kept as the inner exception.
			if (null != innerException && innerException is Asn1Exception)
			{
				this.code = ((Asn1Exception)innerException).fa();
			}
		}
	}

	/// <summary>
	/// This Exception is used internally when errors within the provider need to be thrown.
	/// </summary>
	internal class ProviderOperationException : global::System.SystemException
	{
		/// <summary>
		/// Serializes the code exactly as ProviderErrorException does. FieldAdapter and
		/// SchemaAdapter throw that type, while the other adapters throw this one.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("code", this.code);
		}
		/// <summary>
		/// Stays -1 unless the exception was built from an Asn1Exception.
		/// </summary>
		private int code = -1;

		public ProviderOperationException()
		{ }
		/// <summary>
		/// Takes its message from fu() and its code from fa() of the same Asn1Exception, by way of
		/// the constructor below.
		/// </summary>
		internal ProviderOperationException(Asn1Exception error)
			: this(error.fu(), error)
		{ }

		/// <summary>
		/// Skips every Asn1Exception in the chain, so the stored inner exception is never one.
		/// </summary>
		private static System.Exception UnwrapInnerException(System.Exception error)
		{
			while (null != error && error is Asn1Exception)
			{
				error = error.InnerException;
			}
			global::System.Exception result = error;
			return result;
		}

		public ProviderOperationException(string message, global::System.Exception innerException)
			: base(message, UnwrapInnerException(innerException))
		{
			// Takes the code from the outermost Asn1Exception, before it is unwrapped.
			if (null != innerException && innerException is Asn1Exception)
			{
				this.code = ((Asn1Exception)innerException).fa();
			}
		}
	}
	#endregion

	#region Adapter Classes
	/// <summary>
	/// This class bridges the events in the database component to events in the native database classes.
	/// </summary>
	internal class SessionAdapter : IChainPolicy, IDisposable
	{
		/// <summary>
		/// Without a handler, every On method in this adapter does nothing.
		/// </summary>
		public SessionAdapter()
			: this(null)
		{

		}

		/// <summary>
		/// Owned by this adapter: created in the constructor and disposed in Dispose.
		/// </summary>
		private CertificateCreator creator = null;
		private lQo events = null;
		public SessionAdapter(lQo events)
		{
			this.events = events;
			try
			{
				// The component receives this adapter for both constructor parameters, so it holds
				// a reference back to it. An Asn1Exception from here on is swallowed, leaving
				// creator null if construction failed, or partly configured if a later setter
				// failed.
				this.creator = new CertificateCreator(this, this);

				// The store name, location and type are fixed here before any certificate is set;
				// none of the adapter's other members changes them.
				this.creator.SetStoreName(ByteArrayUtils.ov("MY"));
				this.creator.SetStoreLocation("");
				this.creator.SetStoreType(0);
			}
			catch (Asn1Exception)
			{
			}
		}
		/// <summary>
		/// Calling Dispose more than once is harmless, because the field is cleared after the first
		/// call.
		/// </summary>
		public void Dispose()
		{
			if (this.creator != null)
			{
				this.creator.Dispose();
				this.creator = null;
			}
		}
		/// <summary>
		/// Wraps the text in a new Certificate. An Asn1Exception from either the Certificate
		/// constructor or the setter becomes a ProviderOperationException.
		/// </summary>
		public void SetText(string value)
		{
			try
			{
				this.creator.SetCertificate(new Certificate(value));
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetBytes(byte[] value)
		{
			try
			{
				// Clones the array so that later changes by the caller do not reach the stored
				// certificate. A null array is passed through as null.
				this.creator.SetCertificate(new Certificate((null != value) ? ((byte[])value.Clone()) : null));
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		/// <summary>
		/// The Read methods have no try block, so an Asn1Exception from the component reaches the
		/// caller unchanged.
		/// </summary>
		public byte[] ReadBytes()
		{
			byte[] result = this.creator.GetCertificate().GetData();
			return result;
		}
		public string ReadText()
		{
			string result = this.creator.GetCertificate().GetDataString();
			return result;
		}
		public string ReadName()
		{
			string result = this.creator.GetCertificate().GetPublicKeyAlgorithm();
			return result;
		}
		public string ReadValue()
		{
			string result = this.creator.GetCertificate().GetPublicKeyValue();
			return result;
		}
		public virtual void OnRecord(byte[] data, string name, string value, string text, int index, int count)
		{
			// This forwarder, like every other On method here, checks the handler at call time, so
			// events that arrive while events is null are dropped.
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.i(data, name, value, text, index, count);
		}
		public virtual void OnBlock(byte[] data, string name, string value, string text, bool flag)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.c(data, name, value, text, flag);
		}
		public virtual void OnStatus(int code, string message)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.sH(code, message);
		}
		public virtual void OnItem(string name, int index, string value, int count)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.E(name, index, value, count);
		}
		public virtual void OnError(string message)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.iu(message);
		}
	}
	/// <summary>
	/// This class bridges the events in the database component to events in the native database classes.
	/// </summary>
	internal class StatementAdapter : luQ, lYi, ICertificateHandler, IDisposable
	{
		public StatementAdapter()
			: this(null)
		{
		}
		/// <summary>
		/// Owned by this adapter; every Set and Get method below goes through it.
		/// </summary>
		private ObjectPairLink client = null;
		/// <summary>
		/// Can be replaced at any time through SetHandler.
		/// </summary>
		private IConnectionCallbacks callbacks = null;
		public StatementAdapter(IConnectionCallbacks callbacks)
		{
			this.callbacks = callbacks;
			try
			{
				// The defaults set here are the starting values of several setters below. SetFlag
				// starts at false, SetSize at 0, SetTimeout at 0, SetTarget at "", SetIndex at 60,
				// SetLimit at 0, SetPattern at "" and SetPrefix at "". A swallowed Asn1Exception
				// can stop the sequence partway through.
				this.client = new ObjectPairLink(this, this);
				this.client.fa("");
				this.client.ff(false);
				this.client.fc("");
				this.client.fw(0);
				this.client.fH(0);
				this.client.sZ("");
				this.client.fY("");
				this.client.dM("");
				this.client.sr(60);
				this.client.fX(0L);
				this.client.fl("");
				this.client.fi("");
			}
			catch (Asn1Exception)
			{
			}
		}
		public void Dispose()
		{
			if (this.client != null)
			{
				this.client.Dispose();
				this.client = null;
			}
		}
		/// <summary>
		/// Not wrapped in a try block. Passing null turns off forwarding for all later callbacks.
		/// </summary>
		public void SetHandler(IConnectionCallbacks handler)
		{
			this.callbacks = handler;
		}
		public void SetFlag(bool value)
		{
			try
			{
				this.client.ff(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public int GetCount()
		{
			// Getters are not wrapped, so an Asn1Exception reaches the caller directly.
			int result = this.client.dc();
			return result;
		}
		public void SetSize(int value)
		{
			try
			{
				this.client.fw(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetOption(bool value)
		{
			try
			{
				((IStateHandler)this.client).fr(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public string GetText()
		{
			string result = this.client.dM();
			return result;
		}
		public void SetName(string value)
		{
			try
			{
				this.client.fs(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		/// <summary>
		/// Appends a Cookie to the collection returned by dH(). Nothing here checks for duplicate
		/// names, and any exception reaches the caller untranslated.
		/// </summary>
		public void AddParameter(string name, string value)
		{
			this.client.dH().Add(new Cookie(name, value));
		}
		public void Execute()
		{
			try
			{
				// A new FirewallSettings object is passed on each call.
				this.client.dZ(new FirewallSettings());
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetPrecision(int value)
		{
			try
			{
				((IStateHandler)this.client).dY().SetType(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetTitle(string value)
		{
			try
			{
				((IStateHandler)this.client).dY().SetHost(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetFormat(string value)
		{
			try
			{
				((IStateHandler)this.client).dY().SetPassword(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetScale(int value)
		{
			try
			{
				((IStateHandler)this.client).dY().SetPort(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetCaption(string value)
		{
			try
			{
				((IStateHandler)this.client).dY().SetUser(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public int GetTimeout()
		{
			int result = this.client.dp();
			return result;
		}
		public void SetTimeout(int value)
		{
			try
			{
				this.client.fH(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetCommandText(string value)
		{
			try
			{
				this.client.fE(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetSource(string value)
		{
			try
			{
				this.client.fT(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public string GetSource()
		{
			// This is the client's own dY() returning a string. The cast to IStateHandler in the
			// setters above selects a different member.
			string result = this.client.dY();
			return result;
		}
		public void SetTarget(string value)
		{
			try
			{
				this.client.fY(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public byte[] GetData()
		{
			byte[] result = this.client.sZ();
			return result;
		}
		public void SetData(byte[] value)
		{
			try
			{
				this.client.fr(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void AddItem(string host, int port)
		{
			try
			{
				// Builds a ProxySettings from the host and port and hands it to fJ.
				this.client.fJ(new ProxySettings(host, port));
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetWidth(int value)
		{
			try
			{
				// This setter and the four after it write through the object returned by sK():
				// width goes to SetState, visible to SetUseAuth, label to SetPassword, height to
				// SetScheme and style to SetUserName.
				this.client.sK().SetState(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetVisible(bool value)
		{
			try
			{
				this.client.sK().SetUseAuth(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetLabel(string value)
		{
			try
			{
				this.client.sK().SetPassword(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetHeight(int value)
		{
			try
			{
				this.client.sK().SetScheme(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetStyle(string value)
		{
			try
			{
				this.client.sK().SetUserName(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public string GetLabel()
		{
			string result = this.client.dQ();
			return result;
		}
		public void SetIndex(int value)
		{
			try
			{
				// Writes sr, which the constructor set to 60.
				this.client.sr(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public byte[] GetBuffer()
		{
			byte[] result = this.client.dX();
			return result;
		}
		public void SetLimit(long value)
		{
			try
			{
				this.client.fX(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public string GetAlias()
		{
			string result = this.client.dv();
			return result;
		}
		public string GetPath()
		{
			string result = this.client.sE();
			return result;
		}
		public void SetPattern(string value)
		{
			try
			{
				this.client.fl(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public string GetMode()
		{
			string result = this.client.di();
			return result;
		}
		public void SetPrefix(string value)
		{
			try
			{
				this.client.fi(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public string ResolveName(string name)
		{
			try
			{
				// Looks the name up through the CryptoConfigBase view of the client and returns
				// the result.
				return ((CryptoConfigBase)this.client).GetConfigValue(name);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetDescription(string value)
		{
			try
			{
				this.client.sn(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetNote(string value)
		{
			try
			{
				this.client.dJ(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetLocation(string value)
		{
			try
			{
				this.client.sE(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetOwner(string value)
		{
			try
			{
				this.client.sG(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public virtual void OnProgress(int code, string message)
		{
			// The callback forwarders in this class each check callbacks when the call arrives, so
			// a handler installed by SetHandler takes effect for the next event.
			bool noHandler = (null == this.callbacks);

			if (!noHandler)
				this.callbacks.JH(code, message);
		}
		public virtual void OnLog(string name, int code, string message)
		{
			bool noHandler = (null == this.callbacks);

			if (!noHandler)
				this.callbacks.n(name, code, message);
		}
		public virtual void OnWarning(int code, string message)
		{
			bool noHandler = (null == this.callbacks);

			if (!noHandler)
				this.callbacks.JX(code, message);
		}
		public virtual void OnCount(int count)
		{
			bool noHandler = (null == this.callbacks);

			if (!noHandler)
				this.callbacks.JZ(count);
		}
		public virtual void OnMessage(int code, string message)
		{
			bool noHandler = (null == this.callbacks);

			if (!noHandler)
				this.callbacks.Jv(code, message);
		}
		public virtual void OnChange(string name, string value)
		{
			bool noHandler = (null == this.callbacks);

			if (!noHandler)
				this.callbacks.Jn(name, value);
		}
		public virtual void OnFlags(string name, bool[] flags)
		{
			bool noHandler = (null == this.callbacks);

			if (!noHandler)
				this.callbacks.JE(name, flags);
		}
		public virtual void OnDetail(string first, string second, string third, string fourth, string fifth, bool flag)
		{
			bool noHandler = (null == this.callbacks);

			if (!noHandler)
				this.callbacks.l(first, second, third, fourth, fifth, flag);
		}
		public virtual void OnPayload(byte[] data, string name, string value, string text, bool[] flags)
		{
			bool noHandler = (null == this.callbacks);

			if (!noHandler)
				this.callbacks.M(data, name, value, text, flags);
		}
		public virtual void OnNotice(string message)
		{
			bool noHandler = (null == this.callbacks);

			if (!noHandler)
				this.callbacks.rM(message);
		}
		public virtual void OnLevel(int level)
		{
			bool noHandler = (null == this.callbacks);

			if (!noHandler)
				this.callbacks.rl(level);
		}
		public virtual void OnEntry(string name, int code, string message)
		{
			bool noHandler = (null == this.callbacks);

			if (!noHandler)
				this.callbacks.E(name, code, message);
		}
		public virtual void OnBlob(int code, long position, int length, byte[] data)
		{
			bool noHandler = (null == this.callbacks);

			if (!noHandler)
				this.callbacks.o(code, position, length, data);
		}
	}
	/// <summary>
	/// This class bridges the events in the database component to events in the native database classes.
	/// </summary>
	internal class ReaderAdapter : SessionState, ConnectionLogger, ServerEventHandler, IDisposable
	{
		public ReaderAdapter()
			: this(null)
		{

		}
		/// <summary>
		/// Owned by this adapter and released in Dispose.
		/// </summary>
		private ProtocolSession session = null;
		private IServerEvents events = null;
		public ReaderAdapter(IServerEvents events)
		{
			this.events = events;
			try
			{
				// The defaults are an empty default buffer, a maximum line length of 2048, secure
				// mode off, log level 0 and local port 0. The session starts inactive, and dp is
				// set to 0. SetSize, SetFlag, SetLimit and SetIndex later overwrite the line
				// length, secure mode, local port and dp respectively.
				this.session = new ProtocolSession(this, this);
				this.session.SetDefaultBuffer(new byte[0]);

				this.session.SetMaxLineLength(2048);
				this.session.SetSecureMode(false);
				this.session.SetLogLevel(0);
				this.session.fQ(false);
				this.session.fw(true);
				this.session.SetLocalPort(0);
				this.session.SetActive(false);

				((IStateHandler)this.session).dp(0);
			}
			catch (Asn1Exception)
			{
			}
		}
		public void Dispose()
		{
			if (this.session != null)
			{
				this.session.Dispose();
				this.session = null;
			}
		}
		public void SetSize(int value)
		{
			try
			{
				this.session.SetMaxLineLength(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetFlag(bool value)
		{
			try
			{
				this.session.SetSecureMode(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public bool GetFlag()
		{
			// Reads the listening state through the TcpListenerBase view of the session.
			bool result = ((TcpListenerBase)this.session).IsListening();
			return result;
		}
		public void SetEnabled(bool value)
		{
			try
			{
				// Passes the flag to Start and translates any Asn1Exception.
				this.session.Start(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public int GetCount()
		{
			// Returns the session's local port, the same value that SetLimit writes.
			int result = this.session.GetLocalPort();
			return result;
		}
		public void SetLimit(int value)
		{
			try
			{
				this.session.SetLocalPort(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void AddRecord(int type, byte[] data, string name, string password)
		{
			try
			{
				// Clones the data so that later changes by the caller do not reach the
				// Certificate; null stays null.
				this.session.sw(new Certificate(type, (null != data) ? ((byte[])data.Clone()) : null, name, password));
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetIndex(int value)
		{
			try
			{
				((IStateHandler)this.session).dp(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void Reset()
		{
			try
			{
				((ConnectionOwner)this.session).dr();
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void SetPair(string connection, string text)
		{
			try
			{
				// Sends the text on the connection named by the first argument.
				this.session.SendText(connection, text);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void Close()
		{
			try
			{
				// Calls GetDefaultHost and discards its return value, so only its effect on the
				// session and any exception matter here.
				this.session.GetDefaultHost();
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public virtual void OnRow(string name, int code, string message)
		{
			// This forwarder, like the rest in this class, ignores events while no handler is set.
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.G(name, code, message);
		}
		public virtual void OnFlagRow(string name, int code, bool[] flags)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.K(name, code, flags);
		}
		public virtual void OnBinary(string name, byte[] data, bool flag)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.Z(name, data, flag);
		}
		public virtual void OnField(string name, int code, string message)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.lM(name, code, message);
		}
		public virtual void OnKey(string name, int code, string message)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.ll(name, code, message);
		}
		public virtual void OnTable(string name)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.rJ(name);
		}
		public virtual void OnRecordSet(string name, byte[] data, string first, string second, string third, bool[] flags)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.J(name, data, first, second, third, flags);
		}
		public virtual void OnPair(string name, string value)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.JG(name, value);
		}
	}
	/// <summary>
	/// This class bridges the events in the database component to events in the native database classes.
	/// </summary>
	internal class FieldListAdapter : lub, IEventListener, ICertificateHandler, IDisposable
	{
		public FieldListAdapter()
			: this(null)
		{
		}
		/// <summary>
		/// Owned by this adapter and disposed in Dispose.
		/// </summary>
		private KeyedPairLink client = null;
		private lQw events = null;
		public FieldListAdapter(lQw events)
		{
			this.events = events;
			try
			{
				// od(true) is the starting value of SetStrict, and of("") is the starting value
				// for AddColumn. As in the other adapters, a swallowed Asn1Exception can leave the
				// list partly applied.
				this.client = new KeyedPairLink(this, this);
				this.client.fa("");
				this.client.fc("");
				this.client.fw(0);
				this.client.od(true);
				this.client.fH(0);
				this.client.sZ("");
				this.client.fY("");
				this.client.sr(60);
				this.client.fX(0L);
				this.client.fl("");
				this.client.fi("");
				this.client.oo("");
				this.client.of("");
			}
			catch (Asn1Exception)
			{
			}
		}
		public void Dispose()
		{
			if (this.client != null)
			{
				this.client.Dispose();
				this.client = null;
			}
		}
		public void SetStrict(bool value)
		{
			try
			{
				this.client.od(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public int GetCount()
		{
			// Counts the collection returned by fQ(). GetTitle and GetName index into that same
			// collection, so valid indexes run from 0 to this count minus one.
			int result = this.client.fQ().Count;
			return result;
		}
		public string GetTitle(int index)
		{
			// Casts the entry to PathSegmentNode and returns its name. A bad index or cast throws
			// directly, since this getter has no try block.
			string result = ((PathSegmentNode)this.client.fQ()[index]).GetName();
			return result;
		}
		public string GetName(int index)
		{
			// Returns the value text of the entry at the same index.
			string result = ((PathSegmentNode)this.client.fQ()[index]).GetValueText();
			return result;
		}
		public void AddColumn(string value)
		{
			try
			{
				this.client.of(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void RemoveColumn(string value)
		{
			try
			{
				// Passes the value to os, the counterpart of of used by AddColumn.
				this.client.os(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public void Clear()
		{
			try
			{
				// Calls fu on the client and translates any Asn1Exception.
				this.client.fu();
			}
			catch (Asn1Exception e)
			{
				throw new ProviderOperationException(e);
			}
		}
		public virtual void OnData(byte[] data)
		{
			// Each forwarder in this class checks events first and drops the call when it is null.
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.iQ(data);
		}
		public virtual void OnAdd(int index, string name)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.sX(index, name);
		}
		public virtual void OnUpdate(string name, int code, string message)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.Js(name, code, message);
		}
		public virtual void OnRemove(int index, string name)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.sv(index, name);
		}
		public virtual void OnClear(string name)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.iT(name);
		}
		public virtual void OnInsert(int index, string name)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.sn(index, name);
		}
		public virtual void OnRename(string oldName, string newName)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.sE(oldName, newName);
		}
		public virtual void OnSelect(string name)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.ib(name);
		}
		public virtual void OnFlagSet(string name, bool[] flags)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.sG(name, flags);
		}
		public virtual void OnFieldDetail(string first, string second, string third, string fourth, string fifth, bool flag)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.Y(first, second, third, fourth, fifth, flag);
		}
		public virtual void OnFieldData(byte[] data, string name, string value, string text, bool[] flags)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.w(data, name, value, text, flags);
		}
		public virtual void OnFieldNotice(string message)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.ip(message);
		}
		public virtual void OnFieldOption(string name)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.iH(name);
		}
		public virtual void OnFieldEntry(string name, int code, string message)
		{
			bool noHandler = (null == this.events);

			if (!noHandler)
				this.events.Jd(name, code, message);
		}
	}
	/// <summary>
	/// This class bridges the events in the database component to events in the native database classes.
	/// </summary>
	internal class FieldAdapter : IEventListener, IDisposable
	{
		public FieldAdapter()
			: this(null)
		{
		}
		/// <summary>
		/// Owned by this adapter and released in Dispose.
		/// </summary>
		private JsonHttpClient client = null;
		private JsonEventSink sink = null;
		public FieldAdapter(JsonEventSink sink)
		{
			this.sink = sink;
			try
			{
				// SetRawOutput(true) is the starting value of SetStrict, and SetResponseBody("")
				// is the starting value for AddColumn.
				this.client = new JsonHttpClient(this, this);
				this.client.fa("");
				this.client.fc("");
				this.client.fw(0);
				this.client.SetRawOutput(true);
				this.client.fH(0);
				this.client.sZ("");
				this.client.fY("");
				this.client.sr(60);
				this.client.fX(0L);
				this.client.fl("");
				this.client.fi("");
				this.client.SetDelimiter("");
				this.client.SetResponseBody("");
			}
			catch (Asn1Exception)
			{
			}
		}
		public void Dispose()
		{
			if (this.client != null)
			{
				this.client.Dispose();
				this.client = null;
			}
		}
		public void SetHandler(JsonEventSink handler)
		{
			// Not wrapped in a try block; null turns off forwarding.
			this.sink = handler;
		}
		public void SetStrict(bool value)
		{
			try
			{
				// Unlike the adapters above, this class translates Asn1Exception into
				// ProviderErrorException.
				this.client.SetRawOutput(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderErrorException(e);
			}
		}
		public int GetCount()
		{
			// Counts the object returned by GetResultObject().
			int result = this.client.GetResultObject().Count;
			return result;
		}
		public string GetTitle()
		{
			string result = this.client.GetRawText();
			return result;
		}
		public string GetName()
		{
			string result = this.client.GetResponseText();
			return result;
		}
		public void AddColumn(string value)
		{
			try
			{
				// Despite the method's name, this replaces the response body with value.
				this.client.SetResponseBody(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderErrorException(e);
			}
		}
		public string GetDescription()
		{
			string result = this.client.GetMessage();
			return result;
		}
		public string ResolveName(string name)
		{
			try
			{
				return ((CryptoConfigBase)this.client).GetConfigValue(name);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderErrorException(e);
			}
		}
		public void RemoveColumn(string value)
		{
			try
			{
				// Despite the method's name, this sends value through SendContent.
				this.client.SendContent(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderErrorException(e);
			}
		}
		public virtual void OnData(byte[] data)
		{
			// The forwarders in this class check sink each time they are called, so a handler set
			// by SetHandler applies from the next event.
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.JT(data);
		}
		public virtual void OnAdd(int index, string name)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.JY(index, name);
		}
		public virtual void OnUpdate(string name, int code, string message)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.X(name, code, message);
		}
		public virtual void OnRemove(int index, string name)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.Jc(index, name);
		}
		public virtual void OnClear(string name)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.Jb(name);
		}
		public virtual void OnInsert(int index, string name)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.Jw(index, name);
		}
		public virtual void OnRename(string oldName, string newName)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.Ja(oldName, newName);
		}
		public virtual void OnSelect(string name)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.Jp(name);
		}
		public virtual void OnFlagSet(string name, bool[] flags)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.Ju(name, flags);
		}
		public virtual void OnFieldDetail(string first, string second, string third, string fourth, string fifth, bool flag)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.M(first, second, third, fourth, fifth, flag);
		}
		public virtual void OnFieldOption(string name)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.JH(name);
		}
		public virtual void OnFieldEntry(string name, int code, string message)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.v(name, code, message);
		}
	}
	/// <summary>
	/// This class bridges the events in the database component to events in the native database classes.
	/// </summary>
	internal class SchemaAdapter : IXmlEventSink, System.IDisposable
	{
		public SchemaAdapter() : this(null) { }
		/// <summary>
		/// Owned by this adapter and released in Dispose.
		/// </summary>
		private XmlStreamParser parser = null;
		private ZT sink = null;
		public SchemaAdapter(ZT sink)
		{
			this.sink = sink;
			try
			{
				// Enables tree building, newline normalization and strict mode, then starts with
				// an empty XPath. SetCatalog later replaces that path.
				this.parser = new XmlStreamParser(this, this);
				this.parser.SetBuildTree(true);
				this.parser.SetNormalizeNewlines(true);
				this.parser.SetStrictMode(true);
				this.parser.ValidateXPath("");
			}
			catch (Asn1Exception)
			{
			}
		}
		public void Dispose()
		{
			if (this.parser != null)
			{
				this.parser.Dispose();
				this.parser = null;
			}
		}
		public int GetCount()
		{
			// Counts the parser's attributes. GetName, GetType and GetSize index into the same
			// list, so valid indexes run from 0 to this count minus one.
			int result = this.parser.GetAttributes().Count;
			return result;
		}
		public string GetName(int index)
		{
			// Returns the local name of the attribute at index; GetType returns its prefix and
			// GetSize its value. An out-of-range index or a failed cast throws without
			// translation.
			string result = ((XmlAttribute)this.parser.GetAttributes()[index]).GetLocalName();
			return result;
		}
		public string GetType(int index)
		{
			string result = ((XmlAttribute)this.parser.GetAttributes()[index]).GetPrefix();
			return result;
		}
		public string GetSize(int index)
		{
			string result = ((XmlAttribute)this.parser.GetAttributes()[index]).GetValue();
			return result;
		}
		public int GetIndexCount()
		{
			// Counts child nodes, a different collection from the attribute list above.
			int result = this.parser.GetChildNodes().Count;
			return result;
		}
		public string GetCatalog()
		{
			// This getter and GetSchema, GetOwner and GetSchemaName read the parser's selected
			// name, value, prefix and text respectively.
			string result = this.parser.GetSelectedName();
			return result;
		}
		public string GetSchema()
		{
			string result = this.parser.GetSelectedValue();
			return result;
		}
		public void SetCatalog(string value)
		{
			try
			{
				// Passes the value to ValidateXPath, the same call the constructor makes with an
				// empty string.
				this.parser.ValidateXPath(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderErrorException(e);
			}
		}
		public string GetOwner()
		{
			string result = this.parser.GetSelectedPrefix();
			return result;
		}
		public string GetSchemaName()
		{
			string result = this.parser.GetSelectedText();
			return result;
		}
		public string SetSchema(string value)
		{
			try
			{
				// Despite the Set prefix, this returns the parser's config value for the given
				// key.
				return this.parser.GetConfigValue(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderErrorException(e);
			}
		}
		public void SetFilter(string value)
		{
			try
			{
				// Writes the value as text through the parser.
				this.parser.WriteText(value);
			}
			catch (Asn1Exception e)
			{
				throw new ProviderErrorException(e);
			}
		}
		public virtual void OnData(byte[] data)
		{
			// Each forwarder in this class checks sink first and drops the call when it is null.
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.JX(data);
		}
		public virtual void OnSchemaName(string name)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.Jv(name);
		}
		public virtual void OnRestrict(string first, string second, string third, bool flag)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.d(first, second, third, flag);
		}
		public virtual void OnTableName(string name)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.Jn(name);
		}
		public virtual void OnColumn(int code, string message)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.JQ(code, message);
		}
		public virtual void OnColumnList(string name, string[] values)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.JT(name, values);
		}
		public virtual void OnProcedure(string name)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.JE(name);
		}
		public virtual void OnFunction(string name)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.JG(name);
		}
		public virtual void OnView(string name)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.JK(name);
		}
		public virtual void OnIndex(string name, string value)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.Jb(name, value);
		}
		public virtual void OnKeyInfo(string first, string second, string third, bool flag)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.f(first, second, third, flag);
		}
		public virtual void OnPrivilege(string name, string value)
		{
			bool noHandler = (null == this.sink);

			if (!noHandler)
				this.sink.Jp(name, value);
		}
	}
	#endregion

	#region Other Classes
	/// <summary>
	/// Offers some custom user interface capability in the designer.
	/// </summary>
	[ComVisible(false)]
	public class ProductInfoEditor : UITypeEditor
	{
		/// <summary>
		/// Opens the product information page in the user's browser and returns the product title.
		/// </summary>
		public object OpenProductPage(int code, ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// codeOffset starts at 0 and is passed by reference to the lookup below, which can
			// change it. Any exception from the lookup is swallowed, leaving serial as whatever
			// was assigned by then, possibly null.
			int codeOffset = 0;
			string serial = null;
			try
			{
				serial = LicenseKeyStore.u(code, null, ref codeOffset, ref serial, false);
			}
			catch (Exception)
			{
			}
			// Turns the offset into a letter counted from 'A'; an offset of 0 gives 'A' and 2
			// gives 'C'.
			char codeChar = (char)((65) + codeOffset);
			// Builds a query string from fixed product and build values, the letter, the local
			// host name and the serial, and hands it to Process.Start. A null serial becomes an
			// empty string in the concatenation.
			System.Diagnostics.Process.Start(("http://www.vendor.example/about/?prod=DAN1A" + "&code=" + codeChar + "&bld=5518&nodeid=" + CipherUtil.GetHostName() + "&sno=" + serial));
			// Returns a fixed title string that does not depend on the arguments.
			object title = ("RSSBus ADO.NET Provider for Google Analytics [Build 5518]");
			return title;
		}
		/// <summary>
		/// Uses a modal edit style when an instance is available.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			UITypeEditorEditStyle result;
			// Reports Modal only when both a context and its instance exist. Otherwise the base
			// UITypeEditor result is used.
			if (null != context && null != context.Instance)
			{
				result = UITypeEditorEditStyle.Modal;
			}
			else
			{
				result = base.GetEditStyle(context);
			}
			return result;
		}
	}

	/// <summary>
	/// Builds GoogleAnalyticsException instances from a numeric code and maps the known codes to
	/// fixed messages. A code without a known message gets an empty message rather than an
	/// exception.
	/// </summary>
	internal static class ErrorFactory
	{
		public static GoogleAnalyticsException CreateError(int code)
		{
			// The message comes from GetErrorMessage, so CreateError(302) carries "Cannot read
			// past the last record in the result set." and CreateError(303) carries "".
			GoogleAnalyticsException result = new GoogleAnalyticsException(code, GetErrorMessage(code));
			return result;
		}

		public static GoogleAnalyticsException CreateErrorWithMessage(int code, string message)
		{
			// Uses the caller's message unchanged, with no lookup by code.
			GoogleAnalyticsException result = new GoogleAnalyticsException(code, message);
			return result;
		}

		public static GoogleAnalyticsException CreateErrorFromException(Exception error)
		{
			// Always uses code 500, takes the error's message and keeps the error as the inner
			// exception. A null error throws NullReferenceException when its Message is read.
			GoogleAnalyticsException result = new GoogleAnalyticsException(500, error.Message, error);
			return result;
		}

		public static string GetErrorMessage(int code)
		{
			string message;
			// Codes fall into groups by their hundreds: 101 is the timeout, 200–240 concern the
			// connection and command setup, 300–302 the data reader, and 401 and 450 the
			// null-value and offline cases. Any other code falls through to an empty string.
			switch (code)
			{
				case 101:
				message = "The command could not be executed within the specified timeout.";
				break;

				case 200:
				message = "The connection is already open.";
				break;

				case 201:
				message = "Cannot execute a command on a closed connection.";
				break;

				case 240:
				message = "You must specify a connection object before executing the command.";
				break;

				case 300:
				message = "Cannot read a closed data reader.";
				break;

				case 301:
				message = "Cannot access values on result set without calling Read() at least once.";
				break;

				case 302:
				message = "Cannot read past the last record in the result set.";
				break;

				case 401:
				message = "This method or property cannot be called on Null values.";
				break;

				case 450:
				message = "The specified command cannot be executed when offline.";
				break;

				default:
				message = "";
				break;
			}

			return message;
		}
	}

	#endregion
}
