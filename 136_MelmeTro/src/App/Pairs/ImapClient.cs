/*
 * Implements an IMAP client over an inherited transport: public methods set fields such as the
 * mailbox, message set, flags or criteria, then call DoAction with a numeric action code.
 * ExecuteAction allows one action at a time under a lock on ddz, connects first when needed, sends
 * tagged commands through SendCommand, and clears currentAction in a finally block. SendCommand
 * reads reply lines until its tagged OK and passes each untagged "*" line to a parser chosen by
 * currentAction and actionMode. The parsers fill fields and the ResultLists for messages, parts,
 * mailboxes, headers and recipients, and raise events when an IImapEvents sink was supplied.
 * Message actions need a selected or examined mailbox, and most also need a non-empty message set.
 */
using System;
using System.IO;
using System.Threading;
using System.Text;

namespace App.Pairs
{
	/// <summary>
	/// Public transport channel for the IMAP4 protocol.  Refer to RFC-3501 for
	/// more information about IMAP4.
	/// </summary>
	internal class ImapClient : ImapProtocolBase
	{
		/// <summary>
		/// Left parentheses.
		/// </summary>
		internal static string GroupOpen = "(";
		/// <summary>
		/// Right parentheses.
		/// </summary>
		internal static string GroupClose = ")";

		private string aclIdentifier = "";
		private string aclRights = "";
		/// <summary>
		/// Numeric code of the action now running, or 0 when idle. IsIdle and the busy check in
		/// ExecuteAction read it, and the parsers branch on it.
		/// </summary>
		private int currentAction = 0;
		/// <summary>
		/// Sub-mode inside an action. 29 is set while a search sends its follow-up FETCH commands,
		/// so SendCommand parses their replies as fetch data. 30 is set by ApplySort, so a "* SORT"
		/// reply replaces the message set.
		/// </summary>
		private int actionMode = 0;
		private string command = "";
		private string mailbox = "Inbox";
		private string mailboxFlags = "";
		private string contentEncoding = "";
		private string contentCharset = ""; // charset of the body, used to decode some messages
		private string contentType = "";
		private int messageCount = 0;
		private string messageDate = "";
		private string internalDate = "";
		private string messageFlags = "";
		private string messageFrom = "";
		/// <summary>
		/// -1 means unlimited. Otherwise AddHeaderField stops storing new fields once the count
		/// reaches this value, but still raises the header event.
		/// </summary>
		private int headerLimit = -1;
		private ResultList headers = new ResultList();
		private string messageId = "";
		private string inReplyTo = "";
		private string messageIdHeader = "";
		private string replyTo = "";
		private string sender = "";
		private string messageSet = "";
		private string gmailMessageId = "";
		private string gmailThreadId = "";
		private string gmailLabels = "";
		private long messageSize = 0;
		private long messageSizeLong = 0;
		private string messageSubject = "";
		private ByteBuffer bodyBuffer = new ByteBuffer();
		private string bodyCharset = "";
		private string newMailboxName = "";
		private string partId = "";
		private string password = "";
		private int recentCount = 0;
		private string partHeaders = "";
		private string searchCriteria = "";
		private string sortCriteria = "";
		/// <summary>
		/// Item list sent by FetchMessageInfo (through GetFetchItems, which may add UID) and,
		/// unchanged, by the FETCH commands that follow a search.
		/// </summary>
		private string fetchItems = "(FLAGS INTERNALDATE RFC822.SIZE ENVELOPE BODYSTRUCTURE)";
		private bool idleEnabled = false;
		private bool uidMode = false;
		private bool peek = false;
		private string userName = "";
		/// <summary>
		/// Raw untagged SEARCH or SORT line kept by SendCommand during action 9. The search code
		/// then reads the message numbers from it.
		/// </summary>
		private string searchResult = null;
		/// <summary>
		/// Set only after SELECT or EXAMINE returns a tagged OK, because SendCommand throws on any
		/// other tagged reply. Reset on each new connection and checked by EnsureMailboxSelected.
		/// </summary>
		private bool mailboxSelected = false;
		private bool overwrite = false;
		/// <summary>
		/// rangeStart and rangeEnd are turned into a partial-fetch suffix "&lt;offset.count&gt;"
		/// for actions 21 and 22. Both at 0 means the whole body is fetched.
		/// </summary>
		private long rangeStart = 0;
		private long rangeEnd = 0;
		private bool ignoreEmptyHeaderFields = false;
		private bool autoDecode = false;
		private bool decodeHeaders = true;
		private bool alwaysReturnUids = false;
		private string uidValidity = ImapCore.ddm;
		/// <summary>
		/// When true, a search only records the returned numbers as bare MessageInfo entries and
		/// sends no FETCH. The "FetchAfterSearch" option stores the inverse of this flag.
		/// </summary>
		private bool skipFetchAfterSearch = false;
		private string authorizationIdentity = "";
		private string partEncoding = ImapCore.ddm;
		private string partCharset = ImapCore.ddm;
		/// <summary>
		/// Incremented before each command and turned into the tag text. SendAuthLine checks
		/// replies against the current value, which is the tag of the AUTHENTICATE command.
		/// </summary>
		private int commandTag = 0;
		private IImapEvents eventSink;
		/// <summary>
		/// The part, info and mailbox limits share one rule: -1 stores every entry, 0 stores none,
		/// and n stores the first n. The events still fire for every entry.
		/// </summary>
		private int messagePartLimit = -1;
		private int messageInfoLimit = -1;
		private int mailboxLimit = -1;
		private ResultList recipients = new ResultList();
		private ResultList messageParts = new ResultList();
		private ResultList messages = new ResultList();
		private ResultList mailboxes = new ResultList();
		private bool utf7MailboxNames = true;
		private Utf7Codec codec = new Utf7Codec(null, new object());
		private string appendDateTime = ImapCore.ddm;
		private bool useAttachmentNameParam = true;
		/// <summary>
		/// When storeOperation is non-empty, BuildStoreArguments sends it with storeFlags in place
		/// of "FLAGS" with messageFlags.
		/// </summary>
		protected internal string storeOperation = "";
		protected internal string storeFlags = "";
		/// <summary>
		/// When true and base.IS() holds, header text is fetched before the body and written out
		/// ahead of it, and ParseBodyResponse skips its own IH(0) call.
		/// </summary>
		private bool includeHeaders = false;

		/// <summary>
		/// Creates an instance of the <b>ImapClient</b> class.
		/// </summary>
		public ImapClient(object sink, object context) : base(sink, context)
		{
			// The typed sink is kept only if the object implements IImapEvents. Otherwise
			// eventSink stays null and every event method below does nothing.
			if (sink is IImapEvents)
			{
				eventSink = (IImapEvents) sink;
			}

			// Hr gets ddp here, the same value IM restores after reading a literal with ddk.
			Hr(ImapCore.ddp);
			codec.BY(true);
			// Failures from pt and HB are swallowed so construction cannot throw. dha is then set
			// to 143 directly.
			try
			{
				pt(262144);
				HB(143); // default IMAP port
			}
			catch (ImapException)
			{
			}
			dha = 143; // default IMAP port
		}

		/// <summary>
		/// Sets the event handlers for the component.
		/// </summary>
		public override void SetEventSink(object sink)
		{
			if (sink is IImapEvents)
			{
				eventSink = (IImapEvents) sink;
			}

			base.SetEventSink(sink);
		}

		/// <summary>
		/// Sets the type of authentication mechanism.
		/// </summary>
		public override void OnConnectionStateChanged(int mechanism)
		{
			// Mode 6 also sets dfa before the base class records the mechanism. The
			// "AuthMechanism" option setter also comes through this method.
			if (mechanism == 6) // AUTH_GSSAPI
			{
				dfa = true;
			}
			base.OnConnectionStateChanged(mechanism);
		}

		/// <summary>
		/// Sets the log type.
		/// </summary>
		public override void SetCredentialsMode(int logType)
		{
			base.SetCredentialsMode(logType);
			// Log types other than 0 and 1 reach only the base class and leave MailHelper
			// untouched.
			if (logType == 0) // LT_NONE
			{
				MailHelper.OV(null);
			}
			else if (logType == 1) // LT_FILE
			{
				MailHelper.OV(StringHelper2.p);
			}
		}

		/// <summary>
		/// Gets or sets a configuration setting.
		/// </summary>
		protected internal override string GetOption(ImapOptions option)
		{
			// Each recognised name follows the same pattern: when option.OV() is true, the current
			// value is returned as text; otherwise the value is taken from the option and the
			// method falls through to the final return. Names not listed go to the base class.
			if (option.Ox("AlwaysReturnUIDs"))
			{
				if (option.OV())
				{
					return ImapCore.ddm + alwaysReturnUids;
				}
				alwaysReturnUids = option.Ok();
			}
			else if (option.Ox("PrivateSimpleSearch"))
			{
				if (option.OV())
				{
					// This name has only a read side: reading it runs a search that sends no FETCH
					// and returns the matching numbers.
					return SimpleSearch();
				}
			}
			else if (option.Ox("FetchOption"))
			{
				if (option.OV())
				{
					return fetchItems;
				}
				fetchItems = option.OG();
			}
			else if (option.Ox("EnableIMAPIDLE"))
			{
				if (option.OV())
				{
					return "" + idleEnabled;
				}
				idleEnabled = option.Ok();
			}
			else if (option.Ox("MessagePartLimit"))
			{
				if (option.OV())
				{
					return ImapCore.ddm + messagePartLimit;
				}
				messagePartLimit = option.Oz();
			}
			else if (option.Ox("MessageInfoLimit"))
			{
				if (option.OV())
				{
					return ImapCore.ddm + messageInfoLimit;
				}
				messageInfoLimit = option.Oz();
			}
			else if (option.Ox("MailboxLimit"))
			{
				if (option.OV())
				{
					return ImapCore.ddm + mailboxLimit;
				}
				mailboxLimit = option.Oz();
			}
			else if (option.Ox("HeaderLimit"))
			{
				if (option.OV())
				{
					return ImapCore.ddm + headerLimit;
				}
				headerLimit = option.Oz();
			}
			else if (option.Ox("IgnoreEmptyHeaderFields"))
			{
				if (option.OV())
				{
					return ImapCore.ddm + ignoreEmptyHeaderFields;
				}
				ignoreEmptyHeaderFields = option.Ok();
			}
			else if (option.Ox("AuthorizationIdentity"))
			{
				if (option.OV())
				{
					return ImapCore.ddm + authorizationIdentity;
				}
				authorizationIdentity = option.OG();
			}
			else if (option.Ox("AutoDecodeHeaders"))
			{
				if (option.OV())
				{
					return ImapCore.ddm + GetDecodeHeaders();
				}
				SetDecodeHeaders(option.Ok());
			}
			else if (option.Ox("FetchAfterSearch"))
			{
				if (option.OV())
				{
					// The option is the inverse of skipFetchAfterSearch, so reading "true" means a
					// search will fetch.
					return ImapCore.ddm + !skipFetchAfterSearch;
				}
				skipFetchAfterSearch = !option.Ok();
			}
			else if (option.Ox("MessageSizeLong"))
			{
				if (option.OV())
				{
					return ImapCore.ddm + messageSizeLong;
				}
				// Setting this writes only messageSizeLong. messageSize keeps its value until the
				// next size is parsed.
				messageSizeLong = option.BY();
			}
			else if (option.Ox("FetchMessageMIMEPartHeaders"))
			{
				if (option.OV())
				{
					// The read side returns nothing useful. The write side runs the MIME header
					// fetch for the part named by the option and returns partHeaders as the result
					// of the set.
					return ImapCore.ddm;
				}
				FetchMimePart(option.Of());
				return partHeaders;
			}
			else if (option.Ox("UTF7MailboxNames"))
			{
				if (option.OV())
				{
					return ImapCore.ddm + utf7MailboxNames;
				}
				utf7MailboxNames = option.Ok();
			}
			else if (option.Ox("AppendToMailboxDateTime"))
			{
				if (option.OV())
				{
					return appendDateTime;
				}
				appendDateTime = option.OG();
			}
			else if (option.Ox("UseAttachmentNameParam"))
			{
				if (option.OV())
				{
					return ImapCore.ddm + useAttachmentNameParam;
				}
				useAttachmentNameParam = option.Ok();
			}
			else if (option.Ox("AuthMechanism"))
			{
				if (option.OV())
				{
					return IU() + "";
				}
				// This goes through OnConnectionStateChanged so that mode 6 still sets dfa.
				OnConnectionStateChanged(option.Oz());
			}
			else if (option.Ox("IncludeHeaders"))
			{
				if (option.OV())
				{
					return ImapCore.ddm + includeHeaders;
				}
				includeHeaders = option.Ok();
			}
			else
			{
				return base.GetOption(option);
			}
			// Every handled setter returns this same value.
			return ImapCore.ddm;
		}

		/// <summary>
		/// Appends the outgoing message to the indicated mailbox.
		/// </summary>
		public void AppendToMailbox()
		{
			// APPEND needs a selected mailbox and sends any stored headers followed by the body
			// text. See action 10 in ExecuteAction.
			DoAction(10); // Append
		}

		/// <summary>
		/// Connects to the server.
		/// </summary>
		public void Connect()
		{
			DoAction(2); // Connect
		}

		/// <summary>
		/// Creates the indicated mailbox on the server.
		/// </summary>
		public void CreateMailbox()
		{
			DoAction(6); // CreateMailbox
		}

		/// <summary>
		/// Deletes the indicated mailbox on the server.
		/// </summary>
		public void DeleteMailbox()
		{
			DoAction(7); // DeleteMailbox
		}

		/// <summary>
		/// Marks the messages in the message set as deleted.
		/// </summary>
		public void DeleteMessages()
		{
			// This only adds the \Deleted flag. The messages remain until ExpungeMailbox runs.
			DoAction(27); // DeleteMessage
		}

		/// <summary>
		/// Runs Search with the follow-up fetch off, then returns what follows the second space of
		/// searchResult. For "* SEARCH 3 7 9" the spaces are at 1 and 8, so position 9 is passed to
		/// pM. A reply with fewer than two spaces returns ImapCore.ddm.
		/// </summary>
		private string SimpleSearch()
		{
			skipFetchAfterSearch = true;

			try
			{
				Search(searchCriteria);
				int i = searchResult.IndexOf(" ");
				if (i == -1)
				{
					return ImapCore.ddm;
				}

				i = searchResult.IndexOf(" ", i + 1);
				if (i == -1)
				{
					return ImapCore.ddm;
				}

				return StringHelper2.pM(searchResult, (i + 1));
			}
			finally
			{
				// Set back to false even when Search throws, so later searches fetch again.
				skipFetchAfterSearch = false;
			}
		}

		/// <summary>
		/// Logs out and disconnects from the server.
		/// </summary>
		public void Disconnect()
		{
			DoAction(3); // Disconnect
		}

		/// <summary>
		/// Examines the indicated mailbox.
		/// </summary>
		public void ExamineMailbox()
		{
			DoAction(5); // ExamineMailbox
		}

		/// <summary>
		/// Performs an EXPUNGE command on the currently selected mailbox.
		/// </summary>
		public void ExpungeMailbox()
		{
			DoAction(13); // Expunge
		}

		/// <summary>
		/// Fetches the headers of the messages in the message set.
		/// </summary>
		public void FetchMessageHeaders()
		{
			DoAction(20); // FetchMessageHeaders
		}

		/// <summary>
		/// Fetches information about the messages in the message set.
		/// </summary>
		public void FetchMessageInfo()
		{
			// Charsets are cleared so a multipart message, whose structure never sets
			// contentCharset, cannot keep the value left by the previous single-part message.
			contentCharset = ImapCore.ddm;
			partCharset = ImapCore.ddm;
			DoAction(19); // Fetch
		}

		/// <summary>
		/// Retrieves the specified message part from the server, saving it to the local file when one is set.
		/// </summary>
		/// <param name="part">Part identifier.</param>
		public void DownloadMessage(string part)
		{
			LocalFile file;
			// With Overwrite off and a local file name in base.j, an existing file stops the call
			// with error 318 before any command is sent.
			if (!overwrite && (base.j.Length > 0))
			{
				file = new LocalFile(base.j);
				if (file.Bq())
				{
					throw new ImapException(318, "LocalFile already exists and Overwrite is False.");
				}
			}
			SetPartId(part);
			// With autoDecode on, the part's own MIME headers are fetched first (action 50). This
			// fills partEncoding for WriteBodyLine and partCharset for ParseBodyResponse. Both are
			// reset first so the values of an earlier part cannot leak in.
			if (autoDecode)
			{
				partEncoding = ImapCore.ddm;
				partCharset = ImapCore.ddm;
				DoAction(50); // FetchMIMEBodyStructure
			}
			try
			{
				// With includeHeaders, the part's MIME headers are written out ahead of the body.
				// IH(0) is called here in that case only, because ParseBodyResponse calls it only
				// when includeHeaders is off, so it runs once either way.
				if (base.IS() && includeHeaders)
				{
					try
					{
						if (base.j.Length > 0)
						{
							IH(0);
						}
					}
					catch (ImapException e)
					{
						// A failure in IH is passed to pj and IC rather than thrown, so the fetch
						// still goes ahead.
						pj(e);
						IC(e);
					}
					ExecuteAction(51, part); // FetchMessageMIMEPartHeaders
				}
				DoAction(22); // FetchMessagePart
			}
			finally
			{
				// Ix runs here and again in ExecuteAction's finally for actions 21 and 22.
				base.Ix();
			}
		}

		/// <summary>
		/// Retrieves the specified mail messages from the server and saves it to a file.
		/// </summary>
		public void FetchMessageText()
		{
			// Same Overwrite check as DownloadMessage, followed by a whole-message header fetch
			// (action 20) before the text (action 21) when includeHeaders is set.
			LocalFile file;
			if (!overwrite && (base.j.Length > 0))
			{
				file = new LocalFile(base.j);
				if (file.Bq())
				{
					throw new ImapException(318, "LocalFile already exists and Overwrite is False.");
				}
			}
			try
			{
				if (base.IS() && includeHeaders)
				{
					try
					{
						if (base.j.Length > 0)
						{
							IH(0);
						}
					}
					catch (ImapException e)
					{
						pj(e);
						IC(e);
					}
					DoAction(20); // FetchMessageHeaders
				}
				DoAction(21); // FetchMessage
			}
			finally
			{
				base.Ix();
			}
		}

		/// <summary>
		/// Lists the mailboxes matching the indicated mailbox name.
		/// </summary>
		public void ListMailboxes()
		{
			DoAction(15);
		}

		/// <summary>
		/// Lists the subscribed mailboxes matching the indicated mailbox name.
		/// </summary>
		public void ListSubscribedMailboxes()
		{
			DoAction(16);
		}

		/// <summary>
		/// Moves the messages in the message set to the indicated mailbox.
		/// </summary>
		public void MoveMessages()
		{
			DoAction(26); // MoveMessage
		}

		/// <summary>
		/// Renames the indicated mailbox.
		/// </summary>
		public void RenameMailbox(string newName)
		{
			// The current mailbox field supplies the old name and newName supplies the target.
			this.newMailboxName = newName;
			DoAction(8); // RenameMailbox
		}

		/// <summary>
		/// Replaces the flags of the messages in the message set.
		/// </summary>
		public void ReplaceFlags()
		{
			// Action 23 sends "FLAGS" with no sign, so the given flags replace the existing ones.
			DoAction(23); // Store
		}

		/// <summary>
		/// Searches the currently selected mailbox.
		/// </summary>
		public void Search(string criteria)
		{
			searchCriteria = criteria != null ? criteria : ImapCore.ddm;
			DoAction(9); // Search
		}

		/// <summary>
		/// Selects the indicated mailbox.
		/// </summary>
		public void SelectMailbox()
		{
			DoAction(4);
		}

		/// <summary>
		/// Adds the given flags to the messages in the message set.
		/// </summary>
		public void AddFlags(string flags)
		{
			// The '+' prefix added in BuildStoreArguments makes this add to the current flags.
			// RemoveFlags reuses the same messageFlags with '-'.
			this.messageFlags = flags;
			DoAction(24); // AddFlags
		}

		/// <summary>
		/// Clears the specified flag on the selected messages.
		/// </summary>
		public void RemoveFlags()
		{
			DoAction(25); // ClearFlags
		}

		/// <summary>
		/// Fetches the MIME headers of a message part.
		/// </summary>
		/// <param name="part">PartId number.</param>
		public void FetchMimePart(string part)
		{
			// Uses the given part rather than the partId field, and fills partHeaders and headers.
			ExecuteAction(51, part);
		}

		/// <summary>
		/// Sets the Authorization Identity.
		/// </summary>
		/// <param name="identity">The authorization identity.</param>
		public void SetAuthorizationIdentity(string identity)
		{
			authorizationIdentity = identity;
		}

		/// <summary>
		/// Sets the store operation used when changing message flags.
		/// </summary>
		/// <param name="operation">The store operation.</param>
		public void SetStoreOperation(string operation)
		{
			storeOperation = operation;
		}

		/// <summary>
		/// Sets the flags used with the store operation.
		/// </summary>
		/// <param name="flags">The flags.</param>
		public void SetStoreFlags(string flags)
		{
			storeFlags = flags;
		}

		/// <summary>
		/// Sends the given IMAP command to the server.
		/// </summary>
		public void StartIdle(string value)
		{
			// Despite its name this sends any raw command. Only when IMAPIDLE is enabled and the
			// text equals "IDLE" under pU does it run action 52. While that runs, the next
			// ExecuteAction call sends DONE.
			command = value != null ? value : ImapCore.ddm;
			if (idleEnabled && StringHelper2.pU(value, "IDLE"))
			{
				DoAction(52); // IMAPIDLE
			}
			else
			{
				DoAction(28); // Command
			}
		}

		/// <summary>
		/// Gets the currently selected mailbox.
		/// </summary>
		public string GetMailboxName()
		{
			string tmp = mailbox;
			return tmp;
		}

		/// <summary>
		/// Specifies the mailbox that is subsequently accessed.
		/// </summary>
		public void SetMailboxName(string name)
		{
			this.mailbox = name != null ? name : ImapCore.ddm;
		}

		/// <summary>
		/// Gets the flags of the currently selected mailbox.
		/// </summary>
		public string GetMailboxFlags()
		{
			string tmp = mailboxFlags;
			return tmp;
		}

		/// <summary>
		/// Gets the recipients of the last parsed envelope.
		/// </summary>
		public ResultList GetRecipients()
		{
			ResultList tmp = recipients;
			return tmp;
		}

		/// <summary>
		/// Gets the messages that were returned from the fetch method.
		/// </summary>
		public ResultList GetMessages()
		{
			ResultList tmp = messages;
			return tmp;
		}

		/// <summary>
		/// Gets the number of messages in the Messages collection.
		/// </summary>
		public int GetMessageCount()
		{
			int tmp = messages.Count();
			return tmp;
		}

		/// <summary>
		/// Gets the number of message parts in the MessageParts collection.
		/// </summary>
		public int GetMessagePartCount()
		{
			int tmp = messageParts.Count();
			return tmp;
		}

		/// <summary>
		/// Gets the mailboxes returned from the List method.
		/// </summary>
		public ResultList GetMailboxes()
		{
			ResultList tmp = mailboxes;
			return tmp;
		}

		/// <summary>
		/// Gets the number of mailboxes in the Mailboxes collection.
		/// </summary>
		public int GetMailboxCount()
		{
			int tmp = mailboxes.Count();
			return tmp;
		}

		/// <summary>
		/// Sets the port in the remote host that new connections are attempted on.
		/// </summary>
		public void SetRemotePort(int port)
		{
			HB(port);
		}

		/// <summary>
		/// Gets the remote host.
		/// </summary>
		public string GetRemoteHost()
		{
			string tmp = base.HW();
			return tmp;
		}

		/// <summary>
		/// Specifies the remote host name.
		/// </summary>
		public void SetAuthenticationHost(string host)
		{
			base.HO(host);
		}

		/// <summary>
		/// Gets the number of messages in the selected mailbox.
		/// </summary>
		public int GetMailboxMessageCount()
		{
			int tmp = messageCount;
			return tmp;
		}

		/// <summary>
		/// Gets the date of the fetched message.
		/// </summary>
		public string GetMessageDate()
		{
			string tmp = messageDate;
			return tmp;
		}

		/// <summary>
		/// Gets the message flags.
		/// </summary>
		public string GetFlags()
		{
			string tmp = messageFlags;
			return tmp;
		}

		/// <summary>
		/// Sets the message flags.
		/// </summary>
		public void SetFlags(string flags)
		{
			this.messageFlags = flags != null ? flags : ImapCore.ddm;
		}

		/// <summary>
		/// Gets the sender address of the fetched message.
		/// </summary>
		public string GetMessageFrom()
		{
			string tmp = messageFrom;
			return tmp;
		}

		/// <summary>
		/// Gets the message headers as text.
		/// </summary>
		public string GetHeadersText()
		{
			string tmp = BuildHeaders(false);
			return tmp;
		}

		/// <summary>
		/// Gets the currently selected message number(s) or UID numbers.
		/// </summary>
		public string GetMessageSet()
		{
			string tmp = messageSet;
			return tmp;
		}

		/// <summary>
		/// Specifies the message number(s) or UID numbers to access.
		/// </summary>
		public void SetMessageSet(string value)
		{
			messageSet = value != null ? value : ImapCore.ddm;
		}

		/// <summary>
		/// Gets the size of the last message fetch.
		/// </summary>
		public long GetMessageSize()
		{
			long tmp = messageSize;
			return tmp;
		}

		/// <summary>
		/// Gets the subject of the fetched message.
		/// </summary>
		public string GetMessageSubject()
		{
			string tmp = messageSubject;
			return tmp;
		}

		/// <summary>
		/// Gets the fetched message body as text.
		/// </summary>
		public string GetBodyText()
		{
			string text;
			if (bodyCharset.Length > 0)
			{
				// With a charset recorded by ParseBodyResponse, the bytes are decoded in that
				// charset. Otherwise MailHelper.Oz is used.
				text = StringHelper2.pW(bodyBuffer.Oz(), bodyCharset);
			}
			else
			{
				text = MailHelper.Oz(bodyBuffer.Oz());
			}
			return text;
		}

		/// <summary>
		/// Sets the binary contents of the outgoing data.
		/// </summary>
		public void SetBodyText(string value)
		{
			string text = value != null ? value : ImapCore.ddm;
			// Setting the text clears bodyCharset, so GetBodyText later uses the MailHelper path
			// rather than a charset left by a fetch.
			bodyBuffer.Oz(MailHelper.BY(text));
			bodyCharset = "";
		}

		/// <summary>
		/// Determines if fetched content is decoded using its transfer encoding.
		/// </summary>
		public void SetAutoDecode(bool value)
		{
			autoDecode = value;
		}

		/// <summary>
		/// Determines if header values are decoded.
		/// </summary>
		public void SetDecodeHeaders(bool value)
		{
			decodeHeaders = value;
		}

		/// <summary>
		/// Returns if header values are decoded.
		/// </summary>
		public bool GetDecodeHeaders()
		{
			bool tmp = decodeHeaders;
			return tmp;
		}

		/// <summary>
		/// Determines if the message is overwritten when downloading.
		/// </summary>
		public void SetOverwrite(bool value)
		{
			overwrite = value;
		}

		/// <summary>
		/// Sets the identifier of the message part to fetch.
		/// </summary>
		public void SetPartId(string value)
		{
			partId = value != null ? value : ImapCore.ddm;
		}

		/// <summary>
		/// Sets the password.
		/// </summary>
		public void SetPassword(string value)
		{
			password = value != null ? value : ImapCore.ddm;
		}

		/// <summary>
		/// Gets the number of recent messages in the selected mailbox.
		/// </summary>
		public int GetRecentCount()
		{
			int tmp = recentCount;
			return tmp;
		}

		/// <summary>
		/// Gets the sort criteria.
		/// </summary>
		public string GetSortCriteria()
		{
			string tmp = sortCriteria;
			return tmp;
		}

		/// <summary>
		/// Sets the sort criteria to apply to the selected mailbox.
		/// </summary>
		/// <param name="criteria">Sort criteria.</param>
		public void SetSortCriteria(string criteria)
		{
			// Removes leading '(' layers, and a matching trailing ')' if there is one, until the
			// text no longer starts with '('. For "(DATE)", positions 1 and 5 go to qE; without a
			// closing parenthesis the second position is the full length. ApplySort adds one pair
			// back.
			if (criteria == null)
			{
				criteria = "";
			}

			while (criteria.StartsWith("("))
			{
				int end = criteria.Length;
				if (criteria[end - 1] == ')')
				{
					end--;
				}

				criteria = StringHelper2.qE(criteria, 1, end);
			}
			sortCriteria = criteria;
		}

		/// <summary>
		/// Determines if UID commands are used.
		/// </summary>
		/// <param name="value">True or False.</param>
		public void SetUidMode(bool value)
		{
			uidMode = value;
		}

		/// <summary>
		/// Gets the user name.
		/// </summary>
		public string GetUserName()
		{
			string name = userName;
			return name;
		}

		/// <summary>
		/// Sets the user name.
		/// </summary>
		public void SetUserName(string value)
		{
			userName = value != null ? value : ImapCore.ddm;
		}

		#region Impl.
		/// <summary>
		/// Byte-to-text conversion used by the base class, delegated to MailHelper.qr.
		/// </summary>
		protected internal override string f(byte[] data, int offset, int length)
		{
			return MailHelper.qr(data, offset, length);
		}

		protected internal override int pD()
		{
			return 0;
		}

		/// <summary>
		/// Hook for subclasses. The SEARCH path passes criteria through it, but the SORT path does
		/// not.
		/// </summary>
		protected internal virtual string FormatSearchCriteria(string criteria)
		{
			return criteria;
		}

		protected internal void SetFetchItems(string items)
		{
			fetchItems = items;
		}

		/// <summary>
		/// Actions 21 and 22 use plain base reads, because ParseBodyResponse consumes the body
		/// literal line by line itself.
		/// </summary>
		internal override void IM()
		{
			if ((currentAction == 21) || (currentAction == 22)) // Fetch message and message part
			{
				base.IM();
				return;
			}

			int length;
			int start;
			int received;
			int chunk;
			string text;
			StringAccumulator builder = new StringAccumulator();
			// For other actions, lines are read and joined until one does not end with "}". Each
			// literal announced by a trailing "{n}" is read inline, so the parsers see a single
			// text holding the whole response.
			while (true)
			{
				base.IM();
				builder.BU(dgs);
				if (dgs.EndsWith("}")) // literal
				{
					// The count sits between the last '{' and the final '}'. For "... BODY[HEADER]
					// {342}" the length is 342. A separator ImapCore.n is added after the
					// announcing line.
					start = dgs.LastIndexOf("{") + 1;
					length = int.Parse(StringHelper2.qE(dgs, start, dgs.Length - 1));
					builder.BU(ImapCore.n);
					dgz[1].Y = length;
					if (length > 0)
					{
						// Action 19 (FetchMessageInfo) reads literals without literal-start,
						// progress or literal-end events.
						if (currentAction != 19)
						{
							OnLiteralStart(1);
						}

						Hr(ImapCore.ddk);
						lock (ddz)
						{
							// Reads until exactly length characters have been taken. Each chunk is
							// capped at what remains and at dgr.BY(), so bytes from the next line
							// are never consumed as literal data.
							for (received = 0; received < length; )
							{
								chunk = length - received;
								dew.HA(chunk);
								HU(true);
								((ImapTransportBase) this).HI();
								if (dgr.BY() > 0)
								{
									chunk = System.Math.Min(chunk, dgr.BY());
									received += chunk;
									text = dgr.pI(0, chunk);
									dgr.nk(0, chunk);
									if (currentAction != 19)
									{
										ReportProgress(1, received, text);
									}
									builder.BU(text);
								}
							}
							// HU is switched back off before the lock is released and before Hr
							// gets ddp again.
							HU(false);
						}
						if (currentAction != 19)
						{
							OnLiteralEnd(1);
						}

						dew.HA(0);
						Hr(ImapCore.ddp);
					}
				}
				else
				{
					break;
				}
			}

			// dgs now holds the joined text, including every literal, for the parsers to read.
			dgs = builder.Bp();
		}

		/// <summary>
		/// Any failure, such as null, empty, non-numeric or overflowing text, yields 0 rather than
		/// an exception. ParseLong below works the same way.
		/// </summary>
		internal static int ParseInt(string value)
		{
			try
			{
				return int.Parse(value);
			}
			catch (Exception)
			{
				return 0;
			}
		}

		internal static long ParseLong(string value)
		{
			try
			{
				return long.Parse(value);
			}
			catch (Exception)
			{
				return 0;
			}
		}

		/// <summary>
		/// Reads the list as alternating name and value items and returns the decoded value of the
		/// first name matching under pU. An odd trailing name or no match returns "".
		/// </summary>
		private string GetParameterValue(string parameters, string name)
		{
			ImapTokenizer tokenizer = new ImapTokenizer(parameters, true);
			string key;
			string value;
			while (tokenizer.HO())
			{
				key = tokenizer.HI();
				if (!tokenizer.HO())
				{
					return "";
				}

				value = tokenizer.HI();
				if (StringHelper2.pU(key, name))
				{
					return DecodeHeaderValue(value);
				}
			}
			return "";
		}

		/// <summary>
		/// Skips the leading parenthesised child structures. The first item that does not start
		/// with "(" is the multipart subtype, which qL then writes into the builder.
		/// </summary>
		private string GetMultipartSubtype(string structure)
		{
			string token = null;
			StringAccumulator builder = new StringAccumulator();
			ImapTokenizer tokenizer = new ImapTokenizer(structure, true);
			while ((tokenizer.HO()) && ((token == null) || (token.StartsWith(GroupOpen))))
			{
				token = tokenizer.Hp(false);
			}

			if (token != null)
			{
				ImapTokenizer.qL(token, 0, builder);
			}
			return builder.Bp();
		}

		/// <summary>
		/// Handles the untagged lines of SELECT, EXAMINE, NOOP and IDLE: "* FLAGS (...)" where
		/// FLAGS is the second item, "* n EXISTS", "* n RECENT" and "* OK [UIDVALIDITY n]". Any
		/// other line is ignored.
		/// </summary>
		private void ParseMailboxStatus()
		{
			// * 1 FETCH (FLAGS (xx))
			ImapTokenizer tokenizer = new ImapTokenizer(dgs);
			tokenizer.HI(); // *
			string value = tokenizer.HI(); // value
			string keyword = tokenizer.HI();
			int start;
			int end;
			if (StringHelper2.pU(value, "FLAGS"))
			{
				this.mailboxFlags = keyword;
			}
			else if (StringHelper2.pU(keyword, "EXISTS"))
			{
				messageCount = ParseInt(value);
			}
			else if (StringHelper2.pU(keyword, "RECENT"))
			{
				recentCount = ParseInt(value);
			}
			else if (StringHelper2.pU(value, "OK")) // value="OK [UIDVALIDITY 3857529045]"
			{
				// The keyword search is case-insensitive, and the value runs up to the next "]"
				// and is trimmed. "[UIDVALIDITY 3857529045]" yields "3857529045". A missing
				// keyword or bracket leaves uidValidity unchanged.
				start = dgs.ToLower().IndexOf("uidvalidity");
				if (start == -1)
				{
					return;
				}

				start += "uidvalidity".Length;
				end = dgs.IndexOf("]", start);
				if (end == -1)
				{
					return;
				}

				uidValidity = StringHelper2.qE(dgs, start, end).Trim();
			}
		}

		private void ParseListResponse()
		{
			// EXISTS, RECENT and EXPUNGE lines can arrive during LIST. They update the counts and
			// are not taken as mailboxes.
			if (HandleUntaggedStatus())
			{
				return;
			}

			// to check result when use LIST command
			ImapTokenizer tokenizer = new ImapTokenizer(dgs);
			tokenizer.HI(); // *
			tokenizer.HI(); // list
			string flags = tokenizer.HI(); // flag
			string delimiter = tokenizer.HI(); // hierarchy
			string name = DecodeMailboxName(tokenizer.HI()); // name

			// Names are decoded back from the modified UTF-7 form when utf7MailboxNames is on,
			// matching EncodeMailboxName on the way out.
			AddMailbox(name, delimiter, flags);
		}

		/// <summary>
		/// An IMAP address has four fields: name, route, mailbox and host. The route is skipped and
		/// mailbox and host are joined with "@". The kind stays 0 until ParseEnvelope sets it.
		/// </summary>
		private ImapAddress ParseAddress(string value)
		{
			ImapTokenizer tokenizer = new ImapTokenizer(value, true);
			string rawName = tokenizer.HI();
			string name = DecodeHeaderValue(rawName);
			tokenizer.HI();
			string address = tokenizer.HI() + "@" + tokenizer.HI();
			ImapAddress result = new ImapAddress(name, address, "", 0);
			return result;
		}

		private string FormatAddressList(string value)
		{
			value = NilToEmpty(value);
			// NIL, null and "()" mean there are no addresses. Otherwise each address's Of() text
			// is joined with ", ".
			if ((value.Length == 0) || value.Equals("()")) // no info
			{
				return "";
			}

			ImapTokenizer tokenizer = new ImapTokenizer(value, true);

			string token = tokenizer.Hp(false);
			StringAccumulator builder = new StringAccumulator(ParseAddress(token).Of());
			while ((token = tokenizer.Hp(false)).Length > 0)
			{
				builder.BU(", ").BU(ParseAddress(token).Of());
			}
			return builder.Bp();
		}

		private ResultList ParseAddressList(string value)
		{
			ResultList list = new ResultList();
			value = NilToEmpty(value);
			if ((value.Length == 0) || value.Equals("()")) // no info
			{
				return list;
			}

			ImapTokenizer tokenizer = new ImapTokenizer(value, true);

			string token = tokenizer.Hp(false);
			list.IV(ParseAddress(token));
			while ((token = tokenizer.Hp(false)).Length > 0)
			{
				list.IV(ParseAddress(token));
			}
			return list;
		}

		/// <summary>
		/// Reads the envelope fields in protocol order: date, subject, from, sender, reply-to, to,
		/// cc, bcc, in-reply-to and message-id. From, sender and reply-to become text. To, cc and
		/// bcc go into recipients tagged 0, 1 or 2.
		/// </summary>
		private void ParseEnvelope(string envelope)
		{
			ImapTokenizer tokenizer = new ImapTokenizer(envelope, true);
			messageDate = NilToEmpty(tokenizer.HI()); // date
			messageSubject = DecodeHeaderValue(tokenizer.HI()); // subject
			messageFrom = FormatAddressList(tokenizer.Hp(false)); // from
			sender = FormatAddressList(tokenizer.Hp(false)); // sender
			replyTo = FormatAddressList(tokenizer.Hp(false)); // reply-to

			ResultList to = ParseAddressList(tokenizer.Hp(false));
			int index;
			ImapAddress address;
			for (index = 0; index < to.Count(); index++)
			{
				address = (ImapAddress) to.IG(index);
				address.Ox(0); // to
				// recipients is replaced by a new list for each FETCH line in ParseMessageData, so
				// it holds only the latest message's addresses.
				recipients.Add(address);
			}
			ResultList cc = ParseAddressList(tokenizer.Hp(false));
			for (index = 0; index < cc.Count(); index++)
			{
				address = (ImapAddress) cc.IG(index);
				address.Ox(1); // CC
				recipients.Add(address);
			}
			ResultList bcc = ParseAddressList(tokenizer.Hp(false));
			for (index = 0; index < bcc.Count(); index++)
			{
				address = (ImapAddress) bcc.IG(index);
				address.Ox(2); // Bcc
				recipients.Add(address);
			}
			inReplyTo = NilToEmpty(tokenizer.HI()); // in-reply-to
			messageIdHeader = NilToEmpty(tokenizer.HI()); // message-id
		}

		private bool HandleUntaggedStatus()
		{
			return HandleUntaggedStatus(ImapCore.ddm);
		}

		/// <summary>
		/// Returns true for EXISTS and RECENT, after updating the counts, and for EXPUNGE, so
		/// callers skip those lines. When expected is given, a line whose third item occurs within
		/// it also returns true; the search uses "FETCH" this way.
		/// </summary>
		private bool HandleUntaggedStatus(string expected)
		{
			ImapTokenizer tokenizer = new ImapTokenizer(dgs);
			tokenizer.HI();
			string value = tokenizer.HI();
			string keyword = tokenizer.HI();

			if (StringHelper2.pU(keyword, "EXISTS"))
			{
				messageCount = ParseInt(value);
				return true;
			}
			if (StringHelper2.pU(keyword, "RECENT"))
			{
				recentCount = ParseInt(value);
				return true;
			}
			if (StringHelper2.pU(keyword, "EXPUNGE"))
			{
				return true;
			}
			return !StringHelper2.BG(expected) && (expected.IndexOf(keyword) >= 0);
		}

		/// <summary>
		/// Rebuilds messageParts from scratch. A multipart body sets contentType to "multipart/"
		/// plus the subtype and numbers its top-level parts 1, 2, 3 and so on.
		/// </summary>
		private void ParseBodyStructure(string structure)
		{
			ImapTokenizer tokenizer = new ImapTokenizer(structure, true);
			messageParts.Clear();
			string token = tokenizer.Hp(false);
			if (token.StartsWith(ImapClient.GroupOpen)) // multipart
			{
				string subtype = GetMultipartSubtype(structure);
				contentType = "multipart/" + subtype;
				int i = 1;
				while (token.StartsWith(ImapClient.GroupOpen))
				{
					ParseBodyPart(token, i++.ToString(), subtype);
					token = tokenizer.Hp(false);
				}
			}
			else
			{
				// A single-part body adds no MessagePart entry. It fills type, charset, encoding
				// and size from the type, subtype, parameters, id, description, encoding and size
				// fields. For ("TEXT" "PLAIN" ("CHARSET" "UTF-8") NIL NIL "7BIT" 120 5) this gives
				// TEXT/PLAIN, UTF-8, 7BIT and 120.
				contentType = token + "/" + tokenizer.HI();
				contentCharset = GetParameterValue(tokenizer.HI(), "CHARSET");
				tokenizer.HI();
				tokenizer.HI();
				contentEncoding = tokenizer.HI();
				token = tokenizer.HI();
				messageSize = messageSizeLong = ParseLong(token);
			}
		}

		/// <summary>
		/// Recurses through nested multiparts. The children of part "2" become "2.1", "2.2" and so
		/// on, while top-level calls pass "1", "2" and so on directly.
		/// </summary>
		private void ParseBodyPart(string structure, string part, string parentSubtype)
		{
			ImapTokenizer tokenizer = new ImapTokenizer(structure, true);
			string token = tokenizer.Hp(false);
			if (token.StartsWith(ImapClient.GroupOpen)) // multipart
			{
				string subtype = GetMultipartSubtype(structure);
				int index = 1;
				while (token.StartsWith(ImapClient.GroupOpen))
				{
					string prefix = (part.Length != 0 ? part + "." : part);
					ParseBodyPart(token, prefix + (index++), subtype);
					token = tokenizer.Hp(false);
				}
			}
			else
			{
				// The type is lowercased here, unlike the top-level contentType, so the
				// "message/rfc822" and "text/" checks below can rely on the case.
				string type = (token.ToLower() + '/') + tokenizer.HI().ToLower();
				string parameters = tokenizer.HI(); // body parameters
				string contentId = NilToEmpty(tokenizer.HI()); // id
				tokenizer.HI(); // description
				string encoding = tokenizer.HI(); // encoding
				long size = ParseLong(tokenizer.HI()); // size
				string disposition = "";

				if (StringHelper2.pU(type, "message/rfc822")) // embedded message
				{
					tokenizer.HI(); // envelope
					string embedded = tokenizer.Hp(false); // body structure
					tokenizer.HI(); // lines
					if (tokenizer.HO())
					{
						tokenizer.HI(); // md5
					}
					if (tokenizer.HO())
					{
						disposition = NilToEmpty(tokenizer.HI()); // dispo
					}
					// The embedded message itself is recorded first, with no file name, and then
					// its own body is parsed under a derived id.
					AddMessagePart(part, size, type, "", encoding, parameters, parentSubtype, contentId, disposition);
					if (embedded.Length == 0)
					{
						return;
					}

					string embeddedPart;
					// When the embedded body is single-part (its second character is not '('), it
					// gets part plus ".1". When it is multipart, it keeps part so its children
					// become part.1, part.2 and so on.
					if (embedded.Length > 1 && embedded[1] != ImapClient.GroupOpen[0]) // there are PartIds
					{
						embeddedPart = part + ".1";
					}
					else
					{
						embeddedPart = part;
					}

					ParseBodyPart(embedded, embeddedPart, "");
					return;
				}

				// dummy to get the name
				string parameterList = "";
				try
				{
					// Removes the outer parentheses of the parameter list for GetParameterValue.
					// Any failure leaves the list as "".
					parameterList = StringHelper2.qE(parameters, 1, parameters.Length - 1);
				}
				catch (Exception)
				{
				}
				// Text parts carry a line count after the size, and other types do not. The MD5
				// and disposition extension fields are optional.
				if (type.StartsWith("text/"))
				{
					tokenizer.HI(); // lines
				}
				if (tokenizer.HO())
				{
					tokenizer.HI(); // md5
				}
				if (tokenizer.HO())
				{
					disposition = NilToEmpty(tokenizer.HI()); // disposition
				}

				string fileName = GetParameterValue(parameterList, "NAME");
				// Looks for a file name in the disposition when UseAttachmentNameParam is off, or
				// when NAME is missing but a disposition exists. FILENAME is tried first, then
				// FILENAME*. The loop runs at most twice, and the NAME value is kept when neither
				// is found.
				if (!useAttachmentNameParam || ((fileName.Length == 0) && (disposition.Length > 0)))
				{
					string found = ImapCore.ddm;
					bool extended = false;
					while (true)
					{
						ImapTokenizer dispositionTokenizer;
						dispositionTokenizer = new ImapTokenizer(disposition, true);
						while (dispositionTokenizer.HO() && (found.Length == 0))
						{
							found = GetParameterValue(dispositionTokenizer.HI(), "FILENAME" + (extended ? "*" : ImapCore.ddm));
						}
						if (found.Length > 0)
						{
							// Only the extended form is decoded here, and only when header
							// decoding is on.
							if (extended && decodeHeaders)
							{
								found = DecodeExtendedValue(found);
							}
							break;
						}
						if (!extended)
						{
							extended = true;
							continue;
						}
						break;
					}
					if (found.Length > 0)
					{
						fileName = found;
					}
				}
				AddMessagePart(part, size, type, fileName, encoding, parameters, parentSubtype, contentId, disposition);
			}
		}

		/// <summary>
		/// Splits the value at the first and last single quotes. The text before the first quote is
		/// the charset, and the text after the last quote is the encoded value. With fewer than two
		/// quotes, the whole value is decoded under ImapCore.ddm.
		/// </summary>
		private string DecodeExtendedValue(string value)
		{
			int first;
			int last;
			string charset;
			byte[] bytes;
			ByteBuffer buffer;
			string decoded;
			int index;
			byte current;
			if (StringHelper2.BG(value))
			{
				return value;
			}

			first = value.IndexOf("'");
			last = value.LastIndexOf("'");

			charset = ImapCore.ddm; // charset
			if (!((first == last) || (first == -1) || (last == -1)))
			{
				charset = StringHelper2.qE(value, 0, first);
				value = StringHelper2.pM(value, (last + 1));
			}

			if (StringHelper2.BG(value))
			{
				return value;
			}

			bytes = StringHelper2.pA(value, MailHelper.OD());
			buffer = new ByteBuffer();
			for (index = 0; index < bytes.Length; index++)
			{
				current = bytes[index];
				// A '%' followed by at least two more bytes takes those two characters through Bt,
				// masked to 8 bits, as a single byte. A '%' in one of the last two positions, and
				// every other byte, is copied unchanged.
				if ((current == '%') && (index + 2 < bytes.Length))
				{
					buffer.BH((byte) (StringHelper2.Bt(MailHelper.qr(bytes, index + 1, 2)) & 255));
					index += 2;
				}
				else
				{
					buffer.BH(current);
				}
			}

			decoded = StringHelper2.pW(buffer.Oz(), charset);
			return decoded;
		}

		private void ParseFetchResponse()
		{
			if (HandleUntaggedStatus())
			{
				return;
			}

			ImapTokenizer tokenizer, items;
			string id;

			tokenizer = new ImapTokenizer(dgs);
			tokenizer.HI(); // *
			id = tokenizer.HI(); // value
			tokenizer.HI();
			items = new ImapTokenizer(tokenizer.Hp(false), true);

			// Action 50 asks only for a part's MIME header, so its reply updates the decoding
			// settings and adds no MessageInfo.
			if (currentAction == 50) // FetchMIMEBody
			{
				ParseMimeHeaders(items);
				return;
			}

			ParseMessageData(id, items);
		}

		private void ParseMimeHeaders(ImapTokenizer tokenizer)
		{
			string name;
			while ((name = tokenizer.HI()).Length > 0)
			{
				string value = tokenizer.Hp(false);
				// The item is used only when autoDecode is on and its name matches
				// BODY[partId.MIME]. Content-Transfer-Encoding then goes to partEncoding, and a
				// charset parameter of Content-Type goes to partCharset.
				if (autoDecode && StringHelper2.pU(name, "BODY[" + partId + ".MIME]"))
				{
					MimeHeaderParser parser = new MimeHeaderParser(value);
					for (int j = 0; j < parser.OD(); j++)
					{
						string headerName = parser.OV(j);
						if (StringHelper2.pU(headerName, "Content-Transfer-Encoding"))
						{
							partEncoding = parser.OD(j);
						}
						else if (StringHelper2.pU(headerName, "Content-Type"))
						{
							ResultList parameters = ContentParameter.HY(parser.OD(j));
							for (int i = 0; i < parameters.Count(); i++)
							{
								ContentParameter parameter = (ContentParameter) parameters.IG(i);
								if (parameter.Hn("charset"))
								{
									partCharset = parameter.HH();
								}
							}
						}
					}
				}
			}
		}

		private void ParsePartHeadersResponse()
		{
			// Clears headers first so they hold only this part's MIME header. Only the first item
			// is read, and only when its name starts with "BODY".
			headers.Clear();
			// * 1 FETCH (BODY (xx))
			ImapTokenizer tokenizer;
			string name, value;

			tokenizer = new ImapTokenizer(dgs);
			tokenizer.HI(); // *
			tokenizer.HI(); // value
			tokenizer.HI();
			tokenizer = new ImapTokenizer(tokenizer.Hp(false), true);

			if ((name = tokenizer.HI()).Length > 0)
			{
				if (name.StartsWith("BODY"))
				{
					value = tokenizer.Hp(false); // body value
					partHeaders = value.Trim(); // remove spaces
					ProcessHeaders(partHeaders);
				}
			}
		}

		/// <summary>
		/// Clears every per-message field first so no value from the previous FETCH line carries
		/// over. messageId starts as the sequence number and is replaced when a UID item is
		/// present.
		/// </summary>
		private void ParseMessageData(string id, ImapTokenizer tokenizer)
		{
			string name;
			string value;
			messageId = id;

			messageSubject = "";
			contentType = "";
			contentEncoding = "";
			inReplyTo = "";
			messageIdHeader = "";
			messageFlags = "";
			this.messageFrom = "";
			sender = "";
			replyTo = "";
			messageDate = "";
			internalDate = "";

			// A new buffer is created rather than the old one cleared.
			bodyBuffer = new ByteBuffer();
			bodyCharset = "";
			gmailMessageId = "";
			gmailThreadId = "";
			gmailLabels = "";

			headers.Clear();
			messageSize = 0;
			recipients = new ResultList();
			while ((name = tokenizer.HI()).Length > 0)
			{
				value = tokenizer.Hp(false);
				if (StringHelper2.pU(name, "UID"))
				{
					messageId = value;
					continue;
				}
				if (StringHelper2.pU(name, "FLAGS"))
				{
					messageFlags = NilToEmpty(value);
					continue;
				}
				if (StringHelper2.pU(name, "INTERNALDATE"))
				{
					internalDate = NilToEmpty(value);
					continue;
				}
				if (StringHelper2.pU(name, "RFC822.SIZE"))
				{
					messageSize = messageSizeLong = ParseLong(value);
					continue;
				}
				if (StringHelper2.pU(name, "ENVELOPE"))
				{
					ParseEnvelope(value);
					continue;
				}
				if (StringHelper2.pU(name, "BODY") || StringHelper2.pU(name, "BODYSTRUCTURE"))
				{
					ParseBodyStructure(value);
					continue;
				}
				if (StringHelper2.pU(name, "X-GM-THRID")) // Gmail extension
				{
					gmailThreadId = NilToEmpty(value);
					continue;
				}
				if (StringHelper2.pU(name, "X-GM-MSGID")) // Gmail extension
				{
					gmailMessageId = NilToEmpty(value);
					continue;
				}
				if (StringHelper2.pU(name, "X-GM-LABELS")) // Gmail extension
				{
					gmailLabels = NilToEmpty(value);
					continue;
				}
			}

			// One MessageInfo is added per FETCH line, subject to messageInfoLimit, using whatever
			// items that line carried. A line without ENVELOPE leaves subject, date and sender
			// empty.
			AddMessageInfo(messageId, messageSubject, messageDate, this.messageFrom, messageFlags, messageSize, gmailMessageId, gmailThreadId, gmailLabels);
		}

		private void ParseHeadersResponse()
		{
			if (HandleUntaggedStatus())
			{
				return;
			}

			ImapTokenizer tokenizer; 
			string name, value;
			headers.Clear();
			// * 1 FETCH (BODY[HEADER.FIELDS (....)]
			tokenizer = new ImapTokenizer(dgs);
			tokenizer.HI(); // *
			tokenizer.HI(); // value
			tokenizer.HI();
			tokenizer = new ImapTokenizer(tokenizer.Hp(false), true);
			// Item names are uppercased, so UID matches exactly and BODY[...] or RFC822.HEADER
			// match by prefix.
			while ((name = tokenizer.HI().ToUpper()).Length > 0)
			{
				value = tokenizer.Hp(false);

				if (name.Equals("UID"))
				{
					messageId = value;
				}
				else if (name.StartsWith("BODY") || name.StartsWith("RFC822"))
				{
					ProcessHeaders(value.Trim());
				}
			}
		}

		/// <summary>
		/// Splits header text into CRLF lines after OG and stores each as a name and value pair.
		/// With includeHeaders on and base.IS() true, it also writes the lines out as a literal of
		/// text.Length + 4, with progress events.
		/// </summary>
		private void ProcessHeaders(string text)
		{
			const string LineBreak = "\r\n";

			int written = 0;
			if (includeHeaders && base.IS())
			{
				dgz[1].Y = (text.Length + 4);
				OnLiteralStart(1);
			}

			string unfolded = StringHelper2.OG(text);
			string[] lines = StringHelper2.pI(unfolded, LineBreak);

			for (int j = 0; j < lines.Length; j++)
			{
				if (includeHeaders && base.IS())
				{
					try
					{
						jz(StringHelper2.pA(lines[j], MailHelper.OD()), ImapCore.ddp);
					}
					catch (ImapException e)
					{
						pj(e);
						IC(e);
					}
					// Progress counts each line plus 2 for its CRLF. The blank line written after
					// the loop adds 2 more.
					written += lines[j].Length + 2;
					ReportProgress(1, written, lines[j] + ImapCore.n);
				}

				string name = "";
				string value = lines[j];
				// A line starting with whitespace keeps an empty name, so AddHeaderField appends
				// it to the previous field. "Subject: Hi" splits at the first colon into "Subject"
				// and " Hi".
				if (!(Char.IsWhiteSpace(lines[j][0]) || (lines[j][0] == '\t')))
				{
					int colon = lines[j].IndexOf(":");
					if (colon > 0)
					{
						name = StringHelper2.qE(value, 0, colon);
						value = StringHelper2.pM(value, (colon + 1));
					}
					else if ((colon == 0) && ignoreEmptyHeaderFields) // field without name
					{
						// A line starting with ':' becomes a field named by the trimmed rest, with
						// an empty value, but only when IgnoreEmptyHeaderFields is on. Otherwise
						// it is treated as a continuation.
						name = StringHelper2.pM(value, (colon + 1)).Trim();
						value = "";
					}
				}

				value = DecodeHeaderValue(value);
				AddHeaderField(name, value);
			}

			if (includeHeaders && base.IS())
			{
				try
				{
					jz(ImapCore.ddk, ImapCore.ddp);
				}
				catch (ImapException e)
				{
					pj(e);
					IC(e);
				}
				written += 2;
				ReportProgress(1, written, ImapCore.n);
				OnLiteralEnd(1);
			}
		}

		private byte[] DecodeContent(int encoding, string text)
		{
			// Code 1 is base64 and goes through StringHelper2.Ok. Other codes, such as 2 for
			// quoted-printable, go through the shared codec.
			if (encoding == 1) // ENCODING_BASE64
			{
				return StringHelper2.Ok(text);
			}

			codec.Ox(false);
			codec.OV(MailHelper.BY(text));
			codec.OD(encoding);

			try
			{
				codec.OE();
			}
			catch (ImapException)
			{
				// A codec failure gives ImapCore.ddk instead of throwing, so one bad line does not
				// abort the download.
				return ImapCore.ddk;
			}

			return codec.OD();
		}

		private void WriteBodyLine(string line, int position)
		{
			byte[] data = null;
			bool appendNewLine = true;

			string key;

			try
			{
				key = ImapCore.ddm;
				// The transfer encoding is applied only with autoDecode on. A whole-message fetch
				// (21) uses contentEncoding from FetchMessageInfo, and a part fetch uses
				// partEncoding from action 50.
				if (autoDecode)
				{
					if (currentAction == 21)
					{
						key = contentEncoding;
					}
					else
					{
						key = partEncoding;
					}
				}

				if ((key != null) && (key.Length > 0))
				{
					if (StringHelper2.pU(key, "quoted-printable"))
					{
						data = DecodeContent(2, line);
						// A quoted-printable line ending in '=' is a soft break, so no CRLF is
						// added and the next line joins it. Decoded base64 lines never get a CRLF.
						appendNewLine = !line.EndsWith("=");
					}
					else if (StringHelper2.pU(key, "base64"))
					{
						data = DecodeContent(1, line);
						appendNewLine = false;
					}
					else if (!(StringHelper2.pU(key, "7bit") || StringHelper2.pU(key, "8bit") || StringHelper2.pU(key, "binary")))
					{
						// Any other encoding goes to jr with error 317. An ImapException raised in
						// this block is reported through IC and pj, and the line is dropped.
						jr(317, "Unknown content encoding \"" + key + "\".");
					}
				}
			}
			catch (ImapException e)
			{
				IC(e);
				pj(e);
				return;
			}

			if (data == null)
			{
				data = MailHelper.BY(line);
			}

			if (appendNewLine)
			{
				// Appends the two bytes of ImapCore.ddp after the data. The text passed to the
				// progress event gets ImapCore.n.
				byte[] extended = new byte[data.Length + 2];
				ByteArrayHelper.A(data, 0, extended, 0, data.Length);
				ByteArrayHelper.A(ImapCore.ddp, 0, extended, data.Length, 2);
				data = extended;
				line += ImapCore.n;
			}

			// Each line is sent through jz when base.IS() holds. Otherwise it is collected in
			// bodyBuffer for GetBodyText and GetBodyBytes.
			if (base.IS())
			{
				try
				{
					jz(data, ImapCore.ddk);
				}
				catch (ImapException e)
				{
					pj(e);
					IC(e);
				}
			}
			else
			{
				bodyBuffer.Bq(data);
			}
			ReportProgress(1, position, line);
		}

		/// <summary>
		/// Handles two forms of body reply: a "{n}" literal that is then read line by line, and a
		/// value carried inline on the FETCH line itself.
		/// </summary>
		private void ParseBodyResponse()
		{
			if (HandleUntaggedStatus())
			{
				return;
			}

			bodyBuffer = new ByteBuffer();
			// example:
			// * 1 FETCH (BODY[TEXT] {465}
			int literalLength = -1;
			int received = 0;
			if (dgs.EndsWith("}"))
			{
				literalLength = int.Parse(StringHelper2.qE(dgs, dgs.LastIndexOf("{") + 1, dgs.Length - 1));
			}
			else
			{
				// Counts parentheses outside quoted strings, skipping the character after a
				// backslash inside quotes. A balanced line (depth 0) means the whole FETCH fits on
				// one line.
				int depth = 0;
				bool quoted = false;
				int index = 0;
				while (index < dgs.Length)
				{
					char c = dgs[index];
					if (c == '"')
					{
						quoted = !quoted;
					}
					else if ((quoted) && (c == '\\')) // quoted-specials
					{
						index++;
					}
					else if (c == '(')
					{
						depth++;
					}
					else if (c == ')')
					{
						depth--;
					}
					index++;
				}
				ImapTokenizer tokenizer = new ImapTokenizer(dgs);
				string last = tokenizer.HH();
				if (depth == 0) // BODYSTRUCTURE data
				{
					if (StringHelper2.BG(last))
					{
						return;
					}
					// The last item is taken as the body only if it was quoted. Otherwise the line
					// holds no body, for example only FLAGS, and nothing is written.
					int lastIndex = dgs.LastIndexOf(last);
					if ((lastIndex > 0) && (dgs[lastIndex - 1] == '"'))
					{
						dgs = last;
					}
					else
					{
						return;
					}
				}
			}

			if (base.IS() && !includeHeaders)
			{
				try
				{
					if (base.j.Length > 0)
					{
						IH(0);
					}
				}
				catch (ImapException e)
				{
					pj(e);
					IC(e);
				}
			}

			dgz[1].Y = literalLength;
			OnLiteralStart(1);

			if (literalLength < 0)
			{ // literal not included?
				WriteBodyLine(dgs, received);
			}
			else
			{
				// Each line counts its length plus 2 for the CRLF. A line that would pass the
				// announced length is cut. With 465 announced and 460 counted, a 10-character line
				// is cut to 5 and received becomes 467, which ends the loop.
				while (received < literalLength)
				{
					IM(); // we need to read until get the whole data length

					if (received + dgs.Length > literalLength) // check possible garbage
					{
						dgs = StringHelper2.qE(dgs, 0, literalLength - received);
					}

					// adds the length of the line plus CRLF
					received += dgs.Length + 2;

					WriteBodyLine(dgs, received);
				}
			}

			OnLiteralEnd(1);
			// A whole-message fetch takes the charset found by BODYSTRUCTURE. A part fetch takes
			// partCharset only with autoDecode on. Otherwise "" makes GetBodyText use
			// MailHelper.Oz.
			if ((currentAction == 21) && (contentCharset.Length > 0))
			{
				bodyCharset = contentCharset;
			}
			else
			{
				if ((autoDecode) && (partCharset.Length > 0))
				{
					bodyCharset = partCharset;
				}
				else
				{
					bodyCharset = "";
				}
			}
		}

		private void ParseAclResponse()
		{
			// * ACL mailbox identifier rights
			if (HandleUntaggedStatus())
			{
				return;
			}
			ImapTokenizer tokenizer;
			tokenizer = new ImapTokenizer(dgs);
			tokenizer.HI(); // *
			tokenizer.HI(); // acl

			string name = DecodeMailboxName(tokenizer.HI()); // name
			string identifier = "";
			string rights = "";
			// Each identifier and rights pair after the mailbox name raises one LogAuth event.
			while (tokenizer.HO()) // may have more than one identifier
			{
				identifier = tokenizer.HI();
				rights = tokenizer.HI();
				LogAuth(name, identifier, rights);
			}
		}

		/// <summary>
		/// Sends an authentication step and logs "********" in place of its text, then logs dgs as
		/// incoming. With checkResponse, anything but "&lt;commandTag&gt; OK " raises error 311.
		/// </summary>
		private void SendAuthLine(string line, bool checkResponse)
		{
			this.LogLine(0, "********");
			this.jV(line, ImapCore.n);

			this.LogLine(1, dgs);

			if (checkResponse && !dgs.StartsWith(commandTag + " OK "))
			{
				throw new ImapException(311, "IMAP protocol error. " + dgs + ".");
			}
		}

		/// <summary>
		/// Builds "&lt;tag&gt; NAME first second {size}". A null argument is left out, while an
		/// empty one is sent as "". Example: with commandTag 4, SendCommand("SELECT", "INBOX")
		/// raises it to 5 and sends BS(5) + " SELECT INBOX".
		/// </summary>
		private void SendCommand(string name, string first, string second, string literal)
		{
			StringAccumulator builder = new StringAccumulator();
			string tag = StringHelper2.BS(++commandTag);
			builder.BU(tag).BU(' ');
			builder.BU(name);

			if (first != null)
			{
				builder.BU(" ").BU(first.Length > 0 ? first : "\"\"");
			}

			if (second != null)
			{
				builder.BU(" ").BU(second.Length > 0 ? second : "\"\"");
			}

			int size;
			if (literal != null)
			{
				size = MailHelper.BY(literal).Length;
				// The literal size is the length of MailHelper.BY(literal) in bytes, not in
				// characters.
				builder.BU(" {").BU(size).BU("}");
			}

			string line = builder.Bp();
			// LOGIN and AUTHENTICATE lines with arguments are logged as the tag, the name and
			// "********".
			bool hideArguments = (first != null) && (name == "LOGIN" || name.StartsWith("AUTHENTICATE"));
			LogLine(0, hideArguments ? tag + " " + name + " ********" : line);
			jV(line, ImapCore.n);

			if (literal != null)
			{ // client is sending data
				LogLine(1, dgs);
				LogLine(0, literal);
				Ip(literal);
				In(ImapCore.ddp);
			}

			// Reads reply lines until the tagged OK. Any other line with this tag raises 311.
			// Lines that match neither rule below are skipped and the next line is read.
			while (true)
			{
				LogLine(1, dgs);

				if (dgs.StartsWith("*"))
				{
					if (actionMode == 30)
					{
						switch (currentAction)
						{
							case 9:
								searchResult = dgs;
								break;
							default:
								// Other untagged lines, such as EXISTS or RECENT, leave the
								// message set as it is. An empty SORT reply clears it, and
								// EnsureMessageSet then rejects the action.
								if (dgs.StartsWith("* SORT"))
								{
									// Spaces become commas so the sorted numbers can be used
									// directly as the message set.
									this.SetMessageSet(StringHelper2.pM(dgs, 6).Trim().Replace(' ', ','));
								}
								break;
						}
					}
					else
					{
						switch (currentAction)
						{
							case 1: // NOOP
							case 4: // SelectMailbox
							case 5: // ExamineMailbox
							case 52: // IDLE
								ParseMailboxStatus();
								break;

							case 9: // SearchMailbox
								// Before the follow-up fetches, the SEARCH or SORT line is kept
								// unless it is an EXISTS, RECENT, EXPUNGE or FETCH line. During
								// them (mode 29), lines are parsed as fetch data.
								if (actionMode != 29)
								{
									if (!HandleUntaggedStatus("FETCH"))
									{
										searchResult = dgs;
									}
								}
								else
								{
									ParseFetchResponse();
								}
								break;

							case 15: // ListMailboxes
							case 16: // ListSubscribedMailboxes
								ParseListResponse();
								break;

							case 19: // Fetch
							case 50: // FetchMIMEBodyStructure
								ParseFetchResponse();
								break;

							case 20: // GetMessageHeaders
								ParseHeadersResponse();
								break;

							case 21: // GetMessage
							case 22: // GetMessagePart
								ParseBodyResponse();
								break;

							case 31: // GetMailboxACLs
								ParseAclResponse();
								break;

							case 51: // FetchMessagePartHeaders
								ParsePartHeadersResponse();
								break;
						}
					}
				}
				else if (dgs.StartsWith("+"))
				{
					// During Connect, a "+" continuation ends the loop so the authentication code
					// can read the challenge from dgs. For other actions it is skipped.
					if (currentAction == 2)
					{ // Connect
						break;
					}
				}
				else if (dgs.StartsWith(tag))
				{
					if (dgs.StartsWith(tag + " OK "))
					{
						break;
					}
					throw new ImapException(311, "IMAP protocol error. " + dgs + ".");
				}
				IM();
			}
		}

		private void SendCommand(string name)
		{
			SendCommand(name, null, null, null);
		}

		private void SendCommand(string name, string first)
		{
			SendCommand(name, first, null, null);
		}

		private void SendCommand(string name, string first, string second)
		{
			SendCommand(name, first, second, null);
		}

		internal void EnsureMailboxSelected()
		{
			if (!mailboxSelected)
			{
				throw new ImapException(314, "Please select a mailbox first.");
			}
		}
		/// <summary>
		/// ApplySort runs first because a SORT can fill the message set before it is checked for
		/// emptiness.
		/// </summary>
		private void EnsureMessageSet()
		{
			ApplySort();
			if (messageSet.Length == 0)
			{
				throw new ImapException(315, "MessageSet cannot be empty for this Action.");
			}
		}

		/// <summary>
		/// "\Seen" becomes "(\Seen)". Text that already starts with "(" is returned unchanged.
		/// </summary>
		private string WrapInGroup(string value)
		{
			if (value.StartsWith(GroupOpen))
			{
				return value;
			}

			return GroupOpen + value + GroupClose;
		}

		/// <summary>
		/// With AlwaysReturnUIDs on and no "UID" already present, UID is placed inside the closing
		/// parenthesis. The default list becomes "(FLAGS INTERNALDATE RFC822.SIZE ENVELOPE
		/// BODYSTRUCTURE UID)".
		/// </summary>
		private string GetFetchItems()
		{
			if (!alwaysReturnUids)
			{
				return fetchItems;
			}

			if (fetchItems.IndexOf("UID") != -1)
			{
				return fetchItems;
			}

			string items = fetchItems;
			if (items.EndsWith(")"))
			{
				items = StringHelper2.qE(items, 0, items.Length - 1);
			}

			items += " UID)";
			return items;
		}

		/// <summary>
		/// Determines when an operation has completed.
		/// </summary>
		public bool IsIdle()
		{
			bool tmp = (currentAction == 0);
			return tmp;
		}

		/// <summary>
		/// Sends the command in Action to the indicated server.
		/// </summary>
		public void DoAction(int action)
		{
			RunAction(action);
		}

		internal override void SetStateBusy()
		{
			base.C = 3;
		}

		private void RunAction(int action)
		{
			ExecuteAction(action, ImapCore.ddm);
		}

		/// <summary>
		/// Runs one action: a busy check and state change under the ddz lock, the command sent
		/// outside the lock, and state cleared under the lock again in finally. Sending outside the
		/// lock lets another thread call in and send DONE while IDLE waits.
		/// </summary>
		private void ExecuteAction(int action, string part)
		{
			ImapTokenizer tokenizer;
			string token, items;
			System.Threading.Thread idleThread;
			// Action 0 calls pf() and returns without taking the lock or changing currentAction.
			if (action == 0)
			{
				pf();
				return;
			}

			lock (ddz)
			{
				// A second action while one is running raises 312, except during IDLE (52), where
				// any call sends DONE and returns. The IDLE command then gets its tagged OK and
				// its own finally clears the state.
				if ((currentAction != 0) && (action != 0) && (currentAction != 52))
				{
					throw new ImapException(312, "Busy performing current action.");
				}

				if (currentAction == 52) // IMAPIDle
				{
					Ip("DONE" + ImapCore.n);
					LogLine(0, "DONE");
					return;
				}

				base.IA();
				// Reconnects first when needed. The nested call can take ddz again because Monitor
				// locks are reentrant, and it succeeds because currentAction is still 0.
				if (!(base.Ht()) && (action != 2) && (action != 3))
				{
					RunAction(2); // Connect
				}

				currentAction = action;
				actionMode = 0;
			}

			try
			{
				token = ImapCore.ddm;

				switch (action)
				{
					case 1: // NOOP
						SendCommand("NOOP");
						break;

					case 52: // IMAPIDLE
						// The timeout from IE() is saved and pp(0) is set for the wait. Both the
						// timeout and Ij(idleThread) are restored in finally, even if IDLE fails.
						int timeout = ((ImapTransportBase) this).IE();
						pp(0);

						idleThread = deg;
						((ImapAuthBase) this).IC();

						try
						{
							SendCommand("IDLE");
						}
						finally
						{
							pp(timeout);
							Ij(idleThread);
						}
						break;

					case 2: // Connect
						// The socket is opened only when not already connected, but the
						// authentication below runs every time.
						if (!base.Ht())
						{
							LogLine(2, "Connecting to IMAP server.");

							mailboxSelected = false;

							base.IC();
							bool greetingRead = false;

							int security = base.IG();
							// Security mode 0 on port 143 is treated as STARTTLS. The greeting is
							// read before STARTTLS is sent and HY is called, and greetingRead
							// stops it being read a second time.
							if ((security == 0) && (base.HA() == 143))
							{
								security = 2; // port 143 uses STARTTLS
							}

							switch (security)
							{
								case 0:
									base.HY();
									break;

								case 2: // STARTTLS
									IM();
									greetingRead = true;
									LogLine(1, dgs);
									SendCommand("STARTTLS");
									base.HY();
									break;

								case 1:
									base.HY();
									break;

								case 3:
									break;
							}

							if (!greetingRead)
							{
								IM();
								LogLine(1, dgs);
							}
						}

						switch (dgx)
						{
							case 0: // AuthLogin
								SendCommand("LOGIN", ImapTokenizer.nA(userName, true), ImapTokenizer.nA(password, false));
								break;

							case 1: // AuthCramMD5
								SendCommand("AUTHENTICATE CRAM-MD5");
								// The challenge is the text after the first space of the "+ ..."
								// line at which SendCommand stopped.
								string challenge = StringHelper2.pM(dgs, (dgs.IndexOf(" ") + 1));
								string response = StringHelper2.BU(qI(StringHelper2.BW(challenge), userName, password));
								SendAuthLine(response, true);
								break;

							case 2: // AuthNTLM
								SendCommand("AUTHENTICATE NTLM");
								SendAuthLine(U("NTLM", userName, password, base.HW(), ImapCore.ddm), false);
								// NTLM takes two rounds. The second uses the server's reply from
								// its first space onward, and only the final reply is checked for
								// OK.
								SendAuthLine(U("NTLM", userName, password, base.HW(), StringHelper2.pM(dgs, dgs.IndexOf(" "))), true);
								break;

							case 3: // AUTH_AUTO
							case 4: // AuthPlain
								SendCommand("AUTHENTICATE PLAIN");
								PlainSaslMechanism plain = new PlainSaslMechanism();
								plain.Ox(1);
								SendAuthLine(plain.qW(userName, password, authorizationIdentity), true);
								break;

							case 7: // AuthMethodOAuth2
								XOAuth2SaslMechanism oauth = new XOAuth2SaslMechanism();
								oauth.Ox(1);
								SendCommand("AUTHENTICATE XOAUTH2", oauth.qW(userName, password, authorizationIdentity));
								// A "+ " continuation after the initial XOAUTH2 response means the
								// credentials were refused. The server's error is decoded, an
								// empty line is sent to end the exchange, and 311 is raised with
								// that text.
								if (dgs.StartsWith("+ "))
								{
									string error;
									error = StringHelper2.pM(dgs, 2);
									error = error.Trim();
									error = StringHelper2.BU(StringHelper2.Ok(error));
									SendAuthLine(ImapCore.n, false);
									throw new ImapException(311, "IMAP protocol error.  Invalid SASL XOAUTH2 credentials. " + error + ".");
								}
								break;

							case 5: // AuthDigestMD5
								DigestMd5SaslMechanism digest = new DigestMd5SaslMechanism();
								((SaslMechanism) digest).Ox(1); // IMAP variant
								digest.OV("imap/" + GetRemoteHost());

								SendCommand("AUTHENTICATE DIGEST-MD5");

								digest.OD(StringHelper2.pM(dgs, (dgs.IndexOf(" ") + 1)));

								string digestResponse = digest.qW(userName, password, authorizationIdentity);

								// CRLFs are removed from the DIGEST-MD5 response. The empty line
								// after it answers the server's final step, and only that reply is
								// checked for OK.
								SendAuthLine(digestResponse.Replace("\r\n", ""), false);
								SendAuthLine(ImapCore.ddm, true);
								break;

							case 6: // GSSAPI
								SendCommand("AUTHENTICATE GSSAPI");
								string servicePrincipal = ((ImapAuthBase) this).IE();
								if ((servicePrincipal == null) || (servicePrincipal.Length == 0))
								{
									// When no service principal is configured, it defaults to
									// "IMAP4/" plus the remote host.
									servicePrincipal = "IMAP4/" + base.HW();
								}

								SendAuthLine(U("Kerberos", userName, password, servicePrincipal, ImapCore.ddm), false);

								string kerberosResponse = ((ImapAuthBase) this).jz(StringHelper2.pM(dgs, (dgs.IndexOf(" ") + 1)), userName);
								SendAuthLine(kerberosResponse, true);
								break;
						}
						break;

					case 3: // Disconnect
						if (base.Ht())
						{
							SendCommand("LOGOUT");
							LogLine(2, "Forcing disconnection from IMAP server.");
							// LOGOUT must return a tagged OK, because SendCommand throws
							// otherwise, before HL(false) is called.
							this.HL(false);
						}
						break;

					case 4: // SelectMailbox
						// Flags, counts and UID validity are reset so they come only from this
						// mailbox's untagged lines. mailboxSelected is set only when SELECT
						// succeeds.
						mailboxFlags = "";
						messageCount = recentCount = 0;
						uidValidity = ImapCore.ddm;
						SendCommand("SELECT", EncodeMailboxName(mailbox));
						mailboxSelected = true;
						break; // wait for data

					case 5: // ExamineMailbox
						mailboxFlags = "";
						messageCount = recentCount = 0;
						SendCommand("EXAMINE", EncodeMailboxName(mailbox));
						mailboxSelected = true;
						break; // wait for data

					case 6: // CreateMailbox
						SendCommand("CREATE", EncodeMailboxName(mailbox));
						break;

					case 7: // DeleteMailbox
						SendCommand("DELETE", EncodeMailboxName(mailbox));
						break;

					case 8: // RenameMailbox
						SendCommand("RENAME", EncodeMailboxName(mailbox), EncodeMailboxName(newMailboxName));
						break;

					case 9: // SearchMailbox
						EnsureMailboxSelected();
						searchResult = ""; // reset data
						messages.Clear();
						string searchCommand = "";
						string criteria = searchCriteria;
						// With sort criteria, SORT replaces SEARCH. It uses the charset from IC(),
						// or UTF-8 when that is empty, and ALL when no criteria were given.
						// FormatSearchCriteria applies only to SEARCH.
						if (sortCriteria.Length > 0)
						{
							string charset = ((ImapCore) this).IC();
							if (charset.Length == 0)
							{
								charset = "UTF-8";
							}
							searchCommand = "SORT (" + sortCriteria + ") " + charset;
							if (criteria.Length == 0)
							{
								criteria = "ALL";
							}
						}
						else
						{
							searchCommand = "SEARCH";
							criteria = FormatSearchCriteria(criteria);
						}
						string fullCommand = (uidMode || alwaysReturnUids) ? "UID " + searchCommand : searchCommand;
						SendCommand(fullCommand, criteria);

						// In this mode, per-message fields are cleared and each returned number
						// becomes a MessageInfo with only its id set. For "* SEARCH 4 8" that
						// gives two entries, 4 and 8.
						if (skipFetchAfterSearch) // report the search result only
						{
							messageSubject = contentType = contentEncoding = messageId = inReplyTo = messageIdHeader = messageFlags = messageFrom = sender = replyTo = messageDate = internalDate = gmailMessageId = gmailThreadId = gmailLabels = ImapCore.ddm;
							SetBodyText(ImapCore.ddm);
							messageSize = 0;
							headers.Clear();
							recipients.Clear();
							tokenizer = new ImapTokenizer(searchResult); // * SEARCH 1
							tokenizer.HI(); // *
							tokenizer.HI(); // xx

							while ((token = tokenizer.HI()).Length > 0)
							{
								messageId = token;
								AddMessageInfo(messageId, messageSubject, messageDate, this.messageFrom, messageFlags, messageSize, gmailMessageId, gmailThreadId, gmailLabels);
							}
							messageId = ImapCore.ddm;
							break; // do not go any further on this event
						}

						tokenizer = new ImapTokenizer(searchResult); // * SEARCH 1
						tokenizer.HI(); // *
						tokenizer.HI(); // xx
						// Mode 29 makes SendCommand parse the replies to these FETCHes as message
						// data. One FETCH is sent per returned number, using fetchItems without
						// the UID addition.
						actionMode = 29;

						while ((token = tokenizer.HI()).Length > 0)
						{
							string fetchCommand = (uidMode || alwaysReturnUids) ? "UID FETCH" : "FETCH";
							SendCommand(fetchCommand, token, fetchItems);
						}
						break;

					case 10: // AppendMessage
						EnsureMailboxSelected();
						// The message is the stored headers, wrapped at 72 columns, plus a blank
						// line when there are any, followed by the body text. It goes out as a
						// literal after the command line.
						string message = headers.Count() > 0 ? BuildHeaders(true) + ImapCore.n : ImapCore.ddm;
						message += GetBodyText();

						string appendArguments = null;
						if ((messageFlags != null) && (messageFlags.Length > 0))
						{
							// The flags are wrapped in parentheses and the date is quoted unless
							// already quoted. Either may be left out.
							items = WrapInGroup(messageFlags);
							appendArguments = items;
						}

						if ((appendDateTime != null) && (appendDateTime.Length > 0))
						{
							if (appendArguments == null || appendArguments.Length <= 0)
							{
								appendArguments = ImapCore.ddm;
							}
							else
							{
								appendArguments += " ";
							}

							if (!appendDateTime.StartsWith("\""))
							{
								appendArguments += "\"";
							}
							appendArguments += appendDateTime;
							if (!appendDateTime.EndsWith("\""))
							{
								appendArguments += "\"";
							}
						}

						SendCommand("APPEND", EncodeMailboxName(mailbox), appendArguments, message);
						break;

					case 11: // CopyMessage
						EnsureMailboxSelected();
						EnsureMessageSet();
						SendCommand(uidMode ? "UID COPY" : "COPY", messageSet, EncodeMailboxName(mailbox));
						break;

					case 26: // MoveMessage
						EnsureMailboxSelected();
						EnsureMessageSet();
						// The move is a COPY followed by adding \Deleted. No EXPUNGE is sent, so
						// the originals stay until ExpungeMailbox runs.
						SendCommand(uidMode ? "UID COPY" : "COPY", messageSet, EncodeMailboxName(mailbox));
						SendCommand(uidMode ? "UID STORE" : "STORE", messageSet, "+FLAGS (\\Deleted)");
						break;

					case 27: // DeleteMessage
						EnsureMailboxSelected();
						EnsureMessageSet();
						SendCommand(uidMode ? "UID STORE" : "STORE", messageSet, "+FLAGS (\\Deleted)");
						break;

					case 12: // CheckMailbox
						EnsureMailboxSelected();
						SendCommand("CHECK");
						break;

					case 13: // Expunge
						EnsureMailboxSelected();
						SendCommand("EXPUNGE");
						break;

					case 14: // CloseMailbox
						EnsureMailboxSelected();
						SendCommand("CLOSE");
						break;

					case 15: // ListMailboxes
						mailboxes.Clear();
						SendCommand("LIST \"\"", EncodeMailboxName(mailbox));
						break;

					case 16: // ListSubscribedMailboxes
						mailboxes.Clear();
						SendCommand("LSUB \"\"", EncodeMailboxName(mailbox));
						break;

					case 17: // SubscribeMailbox
						SendCommand("SUBSCRIBE", EncodeMailboxName(mailbox));
						break;

					case 18: // UnsubscribeMailbox
						SendCommand("UNSUBSCRIBE", EncodeMailboxName(mailbox));
						break;

					case 19: // FetchMessageInfo
						messages.Clear();
						EnsureMailboxSelected();
						EnsureMessageSet();
						items = GetFetchItems();
						SendCommand(uidMode ? "UID FETCH" : "FETCH", messageSet, items);
						break;

					case 20: // FetchMessageHeaders
						EnsureMailboxSelected();
						EnsureMessageSet();
						items = peek ? "BODY.PEEK[HEADER]" : "RFC822.HEADER";
						if (alwaysReturnUids)
						{
							items = "(" + items + " UID)";
						}
						SendCommand(uidMode ? "UID FETCH" : "FETCH", messageSet, items);
						break;

					case 21: // FetchMessage
						EnsureMailboxSelected();
						EnsureMessageSet();
						if (rangeStart > 0 || rangeEnd > 0)
						{
							// rangeStart is 1-based and inclusive. Start 1 and end 100 give
							// "BODY.PEEK[]<0.100>", meaning offset 0 and 100 bytes. An end of 0
							// sends a count of 0.
							items = "BODY.PEEK[]<" + (rangeStart == 0 ? 0 : rangeStart - 1) + "." + (rangeEnd > 0 ? rangeEnd - rangeStart + 1 : 0) + ">";
						}
						else
						{
							items = peek ? "BODY.PEEK[TEXT]" : "RFC822.TEXT";
						}

						if (alwaysReturnUids)
						{
							items = "(" + items + " UID)";
						}
						SendCommand(uidMode ? "UID FETCH" : "FETCH", messageSet, items);
						break;

					case 50: // FetchMIMEBodyStructure
						EnsureMailboxSelected();
						// A part id is required, and an end before the start is rejected with the
						// same error 315.
						if (partId.Length == 0 || rangeEnd < rangeStart)
						{
							throw new ImapException(315, "A valid PartId is required for this Action.");
						}
						items = "BODY[" + partId + ".MIME]";
						SendCommand(uidMode ? "UID FETCH" : "FETCH", messageSet, items);
						break;

					case 22: // FetchMessagePart
						EnsureMailboxSelected();
						if (partId.Length == 0 || rangeEnd < rangeStart)
						{
							throw new ImapException(315, "A valid PartId is required for this Action.");
						}
						items = "BODY" + (peek ? ".PEEK" : "") + "[" + partId + "]";

						if (rangeStart > 0 || rangeEnd > 0)
						{
							items += "<" + (rangeStart == 0 ? 0 : rangeStart - 1) + "." + (rangeEnd > 0 ? rangeEnd - rangeStart + 1 : 0) + ">";
						}
						SendCommand(uidMode ? "UID FETCH" : "FETCH", messageSet, items);
						break;

					case 23: // Store flags
						EnsureMailboxSelected();
						EnsureMessageSet();
						SendCommand(uidMode ? "UID STORE" : "STORE", messageSet, BuildStoreArguments(23));
						break;

					case 24: // SetFlags
						EnsureMailboxSelected();
						EnsureMessageSet();
						SendCommand(uidMode ? "UID STORE" : "STORE", messageSet, BuildStoreArguments(24));
						break;

					case 25: // ClearFlags
						EnsureMailboxSelected();
						EnsureMessageSet();
						SendCommand(uidMode ? "UID STORE" : "STORE", messageSet, BuildStoreArguments(25));
						break;

					case 31: // GetMailboxACLs
						SendCommand("GETACL", EncodeMailboxName(mailbox));
						break;

					case 32: // DeleteMailboxACL
						SendCommand("DELETEACL", EncodeMailboxName(mailbox), aclIdentifier);
						break;

					case 33: // SetMailboxACL
						SendCommand("SETACL", EncodeMailboxName(mailbox), aclIdentifier + " " + aclRights);
						break;

					case 51: // FetchMessagePartHeaders
						EnsureMailboxSelected();
						EnsureMessageSet();
						partHeaders = "";
						// This uses the part argument rather than partId.
						items = "BODY[" + part + ".MIME]";
						SendCommand(uidMode ? "UID FETCH" : "FETCH", messageSet, items);
						break;

					case 28: // Command
						SendCommand(command);
						break;
				}
			}
			finally
			{
				lock (ddz)
				{
					// Runs even when the command threw, so a failed action never leaves the client
					// busy. actionMode is also reset here if ApplySort failed before restoring it.
					currentAction = 0;
					((ImapAuthBase) this).IC();
					actionMode = 0;

					if (ddw != null)
					{
						// When ddw.OE() returns 201, jV(false, false) is tried and any
						// ImapException is ignored.
						if (ddw.OE() == 201)
						{
							try
							{
								jV(false, false);
							}
							catch (ImapException) // skip exceptions here
							{
							}
						}
						((ImapCore) this).It();
					}

					switch (action)
					{
						case 21:
						case 22:
							base.Ix();
							break;
					}
				}
			}
		}

		/// <summary>
		/// No sign replaces (23), '+' adds (24) and '-' removes (25). With messageFlags "\Seen",
		/// action 24 gives "+FLAGS (\Seen)". With storeOperation "FLAGS.SILENT" and storeFlags
		/// "\Flagged", it gives "+FLAGS.SILENT (\Flagged)".
		/// </summary>
		private string BuildStoreArguments(int action)
		{
			string arguments = ImapCore.ddm;

			if (action == 24) // plus
			{
				arguments += '+';
			}
			else if (action == 25) // minus
			{
				arguments += '-';
			}

			if (storeOperation.Length == 0)
			{
				arguments += "FLAGS " + WrapInGroup(messageFlags);
			}
			else
			{
				arguments += storeOperation + ' ' + WrapInGroup(storeFlags);
			}
			return arguments;
		}

		private string EncodeMailboxName(string name)
		{
			// The name is quoted by nA before the codec runs. An IOException from the codec is
			// wrapped in ImapException.
			name = ImapTokenizer.nA(name, true);
			if (utf7MailboxNames)
			{
				try
				{
					name = codec.BW(name);
				}
				catch (IOException e)
				{
					throw new ImapException(e);
				}
			}

			return name;
		}

		private string DecodeMailboxName(string name)
		{
			if (utf7MailboxNames)
			{
				try
				{
					name = codec.Br(name);
				}
				catch (IOException e)
				{
					throw new ImapException(e);
				}
			}

			return name;
		}

		/// <summary>
		/// Runs a SORT before message-set actions whenever sort criteria are set. Its reply, parsed
		/// in mode 30, replaces the message set with the sorted numbers.
		/// </summary>
		private void ApplySort()
		{
			if (sortCriteria.Length > 0) // sort criteria
			{
				EnsureMailboxSelected();
				searchResult = ""; // reset data

				// Adds the parentheses that SetSortCriteria removed. The charset falls back to
				// UTF-8.
				string criteria = (GetSortCriteria().StartsWith("(") ? ImapCore.ddm : "(") + sortCriteria + (GetSortCriteria().EndsWith(")") ? ImapCore.ddm : ")");
				string charset = ((ImapCore) this).IC().Length > 0 ? ((ImapCore) this).IC() : "UTF-8";
				// The set to sort is the current message set (with a "UID " prefix in UID mode),
				// otherwise the search criteria, otherwise ALL. For example, "DATE" with neither
				// gives "(DATE) UTF-8 ALL".
				string set = GetMessageSet().Length > 0 ? (uidMode ? "UID " + messageSet : messageSet) : searchCriteria.Length > 0 ? searchCriteria : "ALL";
				actionMode = 30; // sort

				string sortCommand = uidMode ? "UID SORT" : "SORT";
				SendCommand(sortCommand, criteria + ' ' + charset + ' ' + set);
				actionMode = 0;
			}
		}

		internal string BuildHeaders(bool wrap)
		{
			int j;
			string text = "";

			for (j = 0; j < headers.Count(); j++)
			{
				HeaderField field = (HeaderField) headers.IG(j);
				if (wrap)
				{
					// APPEND passes true to get lines wrapped at 72 columns by qU. GetHeadersText
					// passes false for one plain "Name: value" line per field.
					text = text + MailHelper.qU(field.HI() + ": ", field.HH(), 72) + "\r\n";
				}
				else
				{
					text = text + field.HI() + ": " + field.HH() + "\r\n";
				}
			}

			return text;
		}

		private string DecodeHeaderValue(string value)
		{
			// NIL and null give ImapCore.ddm. Other values go through MailHelper.Of and
			// MimeHeaderParser.Oz only when header decoding is on.
			value = NilToEmpty(value);
			if (value.Length == 0)
			{
				return ImapCore.ddm;
			}

			if (decodeHeaders)
			{
				return MimeHeaderParser.Oz(MailHelper.Of(value));
			}
			return value;
		}

		private string NilToEmpty(string value)
		{
			// NIL under pU, as well as null, becomes ImapCore.ddm. Any other text is returned as
			// is.
			return (value == null) || StringHelper2.pU(value, "NIL") ? ImapCore.ddm : value;
		}

		public byte[] GetBodyBytes()
		{
			return bodyBuffer.Oz();
		}

		public override void OnEnvelopeStart(string name, int code, string description, string detail)
		{
			if (eventSink != null)
			{
				eventSink.qV(name, code, description);
			}
		}

		public override void OnLiteralStart(int index)
		{
			if (eventSink != null)
			{
				eventSink.Bj(index);
			}
		}

		public override void OnLiteralEnd(int index)
		{
			if (eventSink != null)
			{
				eventSink.Bn(index);
			}
		}

		public virtual void AddHeaderField(string name, string value)
		{
			// An empty name is a continuation and is appended to the last stored field. A new
			// field is stored only while below headerLimit. The event fires with the raw pair
			// either way.
			if ((name.Length == 0) && ((headerLimit == -1) || (headers.Count() <= headerLimit))) // header continuation
			{
				((HeaderField) headers.It()).Hq(value);
			}
			else if ((headerLimit == -1) || (headers.Count() < headerLimit))
			{
				headers.IV(new HeaderField(name, value));
			}

			if (eventSink != null)
			{
				eventSink.pp(name, value);
			}
		}

		public override void LogLine(int direction, string text)
		{
			// pI(0) runs before the event, whether or not a sink is set.
			pI(0);

			if (eventSink != null)
			{
				eventSink.pI(direction, text);
			}
		}

		public void LogAuth(string name, string identifier, string rights)
		{
			if (eventSink != null)
			{
				eventSink.qD(name, identifier, rights);
			}
		}

		public virtual void AddMailbox(string name, string delimiter, string flags)
		{
			// Only the first mailboxLimit entries are stored, unless it is -1, and 0 stores none.
			// The event fires for every mailbox.
			if ((mailboxLimit == -1) || ((mailboxLimit > 0) && (GetMailboxCount() < mailboxLimit)))
			{
				MailboxInfo info = new MailboxInfo(name, delimiter, flags);
				mailboxes.IV(info);
			}

			if (eventSink != null)
			{
				eventSink.qG(name, delimiter, flags);
			}
		}

		public virtual void AddMessageInfo(string id, string subject, string date, string from, string flags, long size, string gmailId, string threadId, string labels)
		{
			// Same limit rule as AddMailbox, applied to messageInfoLimit. The event receives the
			// size but not the extension fields.
			if ((messageInfoLimit == -1) || ((messageInfoLimit > 0) && (GetMessageCount() < messageInfoLimit)))
			{
				MessageInfo info = new MessageInfo(id, subject, date, from, flags, size, gmailId, threadId, labels);
				messages.IV(info);
			}

			if (eventSink != null)
			{
				eventSink.H(id, subject, date, from, flags, size);
			}
		}

		public virtual void AddMessagePart(string part, long size, string type, string fileName, string encoding, string parameters, string multipartSubtype, string contentId, string disposition)
		{
			// Same limit rule, applied to messagePartLimit. Each part is reported to the sink even
			// when it is not stored.
			if ((messagePartLimit == -1) || ((messagePartLimit > 0) && (GetMessagePartCount() < messagePartLimit)))
			{
				MessagePart info = new MessagePart(part, size, type, fileName, encoding, parameters, multipartSubtype, contentId, disposition);
				messageParts.IV(info);
			}

			if (eventSink != null)
			{
				eventSink.O(part, size, type, fileName, encoding, parameters, multipartSubtype, contentId, disposition);
			}
		}

		public virtual void ReportProgress(int index, int position, string text)
		{
			if (eventSink != null)
			{
				// The position and the text from dgz[index].Hp(position) are passed on with the
				// line of text.
				eventSink.f(index, position, dgz[index].Hp(position), text);
			}
		}

		#endregion

	}
}
