/*
 * Runs mailbox and message operations against an IMAP server through an nsoftware.InGoogle EGMail
 * component, reading each operation's parameters from an RSBContext and writing results back as
 * outputs. Each public action opens a connection, issues its calls, wraps any failure in an
 * OperationException, releases the connection in a finally block, and publishes output only after
 * success. When keepalive is set, connections are pooled in static collections that all instances
 * share, keyed by the connection inputs and guarded by one lock. EGMail calls back into this class
 * through its event sink methods, which fill the per-instance lists of parts, message entries and
 * mailbox names that the listing, search and fetch actions then turn into outputs.
 */
namespace App.Pairs {
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Transactions;
using System.Threading;
using nsoftware.InGoogle;
using MelmeTro;

/// <summary>
/// Acts both as the action runner and as the event sink of its EGMail instance: it passes itself to
/// the EGMail constructor and to SetEventSink, so callbacks such as AddMessagePart and
/// AddMessageEntry write into this object's fields while a call is running.
/// </summary>
internal class ImapActions : SslCertificateHandler, nsoftware.InGoogle.IEGMailEvents {
  // Instance Variables
  private string partId = null;
  /// <summary>
  /// Requested file name of a part, used with partId by AddMessagePart to pick the one part to
  /// record outside listings; AddMessagePart overwrites partId with the id of the part it records.
  /// </summary>
  private string partFileName = null;
  /// <summary>
  /// Id of the last unnamed text/plain or text/html part seen by AddMessagePart; while empty,
  /// GetMessage and FetchMessages use the full message text as body, otherwise they fetch this part
  /// and prefer its content when it is not empty.
  /// </summary>
  private string bodyPartId = "";
  /// <summary>
  /// Read again from the logfile input on every WriteLog call, so the current context's value is
  /// the one used.
  /// </summary>
  private string logFile = "";
  /// <summary>
  /// Comma separated ids from the last search; populateContext echoes it as the messagestolist
  /// output so a caller can pass it back and page through the same result without searching again.
  /// </summary>
  private string messagesToList = "";
  /// <summary>
  /// When false, AddMessagePart records only the part matching partId or partFileName (outside
  /// listings); GetMessage and the includeMessage path of FetchMessages set it to true.
  /// </summary>
  private bool fetchAllParts = false;

  /// <summary>
  /// Set by GetMessage so AddMessageEntry stores no message entries for that call; nothing in this
  /// class sets it back to false.
  /// </summary>
  private bool ignoreMessageInfo = false;

  /// <summary>
  /// Counts every named part AddMessagePart records; it is not reset per message, and GetMessage
  /// reports it as the attachments output.
  /// </summary>
  private int attachmentCount = 0;

  /// <summary>
  /// File names of named parts reported since the last message entry, joined with "; ";
  /// AddMessageEntry stores it with the entry and then clears it.
  /// </summary>
  private string pendingAttachments = "";

  /// <summary>
  /// Highest sequence number ListMessages counts down from when building its id list.
  /// </summary>
  private int startId = 0;

  /// <summary>
  /// Cap on stored message entries; AddMessageEntry stops adding once messageInfoCount reaches it,
  /// and zero or less means no cap.
  /// </summary>
  private int maxItems = 0;

  /// <summary>
  /// Entries AddMessageEntry has stored since the last reset, compared against maxItems.
  /// </summary>
  private int messageInfoCount = 0;

  /// <summary>
  /// Page index the caller should request next, or -1 when the current page is the last;
  /// populateContext outputs it only when positive.
  /// </summary>
  private int nextPageIndex = 0;

  private bool showLog = false;

  /// <summary>
  /// Set only during SearchMessages so populateContext adds a location output with the selected
  /// mailbox name.
  /// </summary>
  private bool outputLocation = false;

  /// <summary>
  /// True only around the EGMail calls whose callbacks must record every part; it makes
  /// AddMessagePart accept parts regardless of partId and fetchAllParts.
  /// </summary>
  private bool listingMessages = false;

  /// <summary>
  /// Filled by AddMailboxName while ListMailboxes runs its listing call; replaced with a new list
  /// at the start of each listing.
  /// </summary>
  private EntryList mailboxNames = new EntryList();

  /// <summary>
  /// When true, OpenConnection takes a connection from the static pool and CloseConnection returns
  /// it there instead of disposing it.
  /// </summary>
  private bool keepAlive = false;

  /// <summary>
  /// Set through SetExtendedFetch; enables the labels, thread id and message id fetch options and
  /// their outputs.
  /// </summary>
  private bool extendedFetch = false;

  private bool showLabels = false;

  private bool showThreadId = false;

  private bool showMsgId = false;

  private string currentMailbox = "";

  /// <summary>
  /// Pairs received through AddNameValue.
  /// </summary>
  private EntryList nameValues = new EntryList();

  /// <summary>
  /// Message entries built by AddMessageEntry in the order the callbacks arrive; cleared before
  /// each fetch or search.
  /// </summary>
  private EntryList messageInfos = new EntryList();
  /// <summary>
  /// Parts reported since the last message entry; AddMessageEntry copies them into the entry and
  /// clears this list, while GetMessage reads it directly for its part outputs.
  /// </summary>
  private EntryList messageParts = new EntryList();

  /// <summary>
  /// Read from the pagewisepush input in FetchMessages to choose the order messages are published
  /// in.
  /// </summary>
  private bool pagewisePush = false;

  /// <summary>
  /// Connection used by the current action; null between actions, set by OpenConnection and cleared
  /// by CloseConnection.
  /// </summary>
  private nsoftware.InGoogle.EGMail gmail = null;

  /// <summary>
  /// Fallback SSL mode used when the sslmode input is empty; -1 means no fallback.
  /// </summary>
  private int sslModeSetting = -1;

  /// <summary>
  /// Fallback server used when the server input is empty; empty means no fallback, and the value
  /// also takes part in the pool key.
  /// </summary>
  private string serverSetting = "";

  /// <summary>
  /// Fallback port used when the port input is empty; -1 means no fallback, and the value also
  /// takes part in the pool key.
  /// </summary>
  private int portSetting = -1;

/// <summary>
/// Parse the input parameters.
/// </summary>
  public ImapActions(MelmeTro.RSBContext context) {
    // Context is kept for all later actions; showlog and keepalive are parsed only when present,
    // so both default to false.
    Context = context;
    if (!ApiHelper.IsEmpty(context.GetInput("showlog"))) {
      showLog = MelmeTro.RSBUtils.GetAsBool(context.GetInput("showlog"));
    }
    if (!ApiHelper.IsEmpty(context.GetInput("keepalive"))) {
      keepAlive = MelmeTro.RSBUtils.GetAsBool(context.GetInput("keepalive"));
    }
  }

  /// <summary>
  /// Connect to the IMAP server.
  /// </summary>
  private void OpenConnection() {
    // In the pooled case the lock covers the whole scan and claim, so two instances cannot take
    // the same idle connection.
    if (keepAlive) {
      string key = GetConnectionKey();
      lock (connectionLock) {
        AcquireConnection(key);
      }
    } else {
      gmail = new nsoftware.InGoogle.EGMail(this);
    }
    // The uidmode input reaches SetLogging only when present; when absent the component keeps its
    // current setting, which for a pooled connection may come from an earlier action.
    if (Context.GetInput("uidmode") != null) {
      gmail.SetLogging(MelmeTro.RSBUtils.GetAsBool(Context.GetInput("uidmode")));
    }
    // A reused pooled connection that is still connected skips configuration and Connect, so
    // inputs outside the pool key do not reach it.
    if (!gmail.IsConnected()) {
      // ApplyConnectionSettings writes the input values first; the checks below then overwrite
      // only those the input left empty with the fallbacks from SetSslMode, SetServerName and
      // SetPortNumber.
      ApplyConnectionSettings(Context, gmail);
      if (ApiHelper.IsEmpty(Context.GetInput("sslmode")) && sslModeSetting != -1) {
        gmail.SetTimeoutIndex(sslModeSetting);
      }
      if (ApiHelper.IsEmpty(Context.GetInput("server")) && !ApiHelper.IsEmpty(serverSetting)) {
        gmail.SetSubject(serverSetting);
      }
      if (ApiHelper.IsEmpty(Context.GetInput("port")) && portSetting != -1) {
        gmail.DeleteMessage(portSetting);
      }
      gmail.Connect();
    }
  }

  /// <summary>
  /// Disconnect the pooled connections from the IMAP server.
  /// </summary>
  public string ApplySslOutputs() {
    // Scans the pool keys for the current inputs in order: the base key, then the base key with 1,
    // 2 and so on appended, stopping at the first key missing from the pool; for base
    // "h&993&*&*&*|" the next key is "h&993&*&*&*|1".
    string baseKey = GetConnectionKey();
    string key = baseKey;
    string string0 = "";
    lock (connectionLock) {
      int count = 1;
      while (connections.ContainsKey(key)) {
        nsoftware.InGoogle.EGMail gMail = (nsoftware.InGoogle.EGMail)connections.Get(key);
        // Only connections whose Idle configuration query returns "true" are shut down and
        // removed; others stay in the pool and the scan moves past them.
        string state = gMail.Decode("Idle");
        if (StringHelper.AreEqual(state, "true")) {
          // Events raised while closing are routed to this instance's log handler.
          gMail.SetEventSink(this);
          gMail.Open();
          connections.Remove(key);
          // Each closed connection adds a "Disconnected: ... for user: ..." fragment built from
          // two of its getters; the concatenation is returned, and is empty when nothing was
          // closed.
          string0 = string0 + "Disconnected: " + gMail.GetBody() + " for user: " + gMail.GetLastError() + " ";
          gMail.Dispose();
        }
        // The next key comes from the counter, not from the pool contents, so removing the current
        // key does not end the scan.
        key = baseKey + count;
        count = count + 1;
      }
    }
    return string0;
  }
  /// <summary>
  /// Reuse a pooled IMAP connection or create a new one.
  /// </summary>
  /// <param name="fp">Connection Key</param>
  private void AcquireConnection(string fp) {
    // Must run under connectionLock. Walks the same suffixed keys as ApplySslOutputs and claims
    // for this instance the first idle connection not in busyConnections.
    string key = fp;
    int count = 1;
    while (connections.ContainsKey(key)) {
      nsoftware.InGoogle.EGMail gMail = (nsoftware.InGoogle.EGMail)connections.Get(key);
      string state = gMail.Decode("Idle");
      if (StringHelper.AreEqual(state, "true") && !busyConnections.Contains(gMail)) {
        if (gmail == null) {
          gmail = gMail;
          busyConnections.Add(gmail);
          gmail.SetEventSink(this);
        } else {
          if (gMail.IsConnected()) {
            gMail.Open();
          }
          gMail.Dispose();
          connections.Remove(key);
        }
      }
      key = fp + count;
      count = count + 1;
    }
    // When nothing was claimed, key now holds the first suffix missing from the pool, so the new
    // connection fills that slot: with base and base+"1" taken, it is stored under base+"2".
    if (gmail == null) {
      CreateConnection(key);
    }
  }

  /// <summary>
  /// Create a new IMAP connection
  /// </summary>
  /// <param name="fp">Connection Key</param>
  private void CreateConnection(string fp) {
    // The new connection is marked busy at once, so another instance scanning under the lock
    // cannot claim it before this action releases it.
    gmail = new nsoftware.InGoogle.EGMail(this);
    connections.Put(fp, gmail);
    busyConnections.Add(gmail);
  }

  /// <summary>
  /// Close the IMAP connection
  /// </summary>
  private void CloseConnection() {
    // Without keepalive the connection belongs to this action alone and is disconnected when
    // needed and disposed.
    if (gmail != null && !keepAlive) {
      if (gmail.IsConnected()) {
        gmail.Open();
      }
      gmail.Dispose();
    } else if (gmail != null) {
      // With keepalive the connection stays open in the pool; removing it from busyConnections
      // lets the next AcquireConnection claim it.
      lock (connectionLock) {
        busyConnections.Remove(gmail);
      }
    }
    // Cleared in both cases, so the next OpenConnection always acquires or creates a connection
    // anew.
    gmail = null;
  }

  /// <summary>
  /// Creates a string consisting of the connection properties specified in the CDATA.
  /// This string can be used to uniquely identify a particular connection
  /// </summary>
  /// <returns>Connection Key</returns>
  private string GetConnectionKey() {
    // Builds server&port&email&password&token| with "*" for each missing part; server and port
    // fall back to the stored settings before "*". Example: server "h", empty port input,
    // portSetting 993 and no credentials give "h&993&*&*&*|". Because credentials are part of the
    // key, pooled connections are shared only between identical logins.
    StringBuilder buffer = new StringBuilder();
    if (!ApiHelper.IsEmpty(Context.GetInput("server"))) {
      buffer.Append(Context.GetInput("server"));
    } else if (!ApiHelper.IsEmpty(serverSetting)) {
      buffer.Append(serverSetting);
    } else {
      buffer.Append("*");
    }
    buffer.Append("&");
    if (!ApiHelper.IsEmpty(Context.GetInput("port"))) {
      buffer.Append(Context.GetInput("port"));
    } else if (portSetting != -1) {
      buffer.Append(portSetting);
    } else {
      buffer.Append("*");
    }
    buffer.Append("&");
    if (!ApiHelper.IsEmpty(Context.GetInput("email"))) {
      buffer.Append(Context.GetInput("email"));
    } else {
      buffer.Append("*");
    }
    buffer.Append("&");
    if (!ApiHelper.IsEmpty(Context.GetInput("password"))) {
      buffer.Append(Context.GetInput("password"));
    } else {
      buffer.Append("*");
    }
    buffer.Append("&");
    if (!ApiHelper.IsEmpty(Context.GetInput("OAuthAccessToken"))) {
      buffer.Append(Context.GetInput("OAuthAccessToken"));
    } else {
      buffer.Append("*");
    }
    // The closing "|" separates the base key from the numeric suffixes added by the pool scans, so
    // a base ending in a digit cannot equal another base's suffixed key.
    buffer.Append("|");
    return buffer.ToString();
  }

  /// <summary>
  /// Get the name from and email address
  /// </summary>
  /// <returns>Sender address without email</returns>
  private string GetSenderName(string from) {

    // Without "<" the whole string is taken as the name; a null argument makes IndexOf throw.
    if (from.IndexOf("<") < 0) {

      return from;

    }

    // Keeps the text before the first "<", trimmed: "Support Desk <desk>" gives "Support Desk".
    string name = StringHelper.Slice(from, 0, from.IndexOf("<"));

    name = ApiHelper.Trim(name);

    return name;

  }

  /// <summary>
  /// Log the communication if needed
  /// </summary>
  /// <param name="context">Connection properties</param>
  /// <param name="eventType">Event type (sent, received, status)</param>
  /// <param name="text">Text being sent/receieved</param>
  private void WriteLog(MelmeTro.RSBContext context, int eventType, string text) {
    // Nothing is logged unless showlog was true when the instance was built.
    if (showLog) {
      string prefix = "";
      // eventType 0, 1 and 2 get a Client, Server or Status prefix; any other value is written
      // without a prefix.
      if (eventType == 0) {
        prefix = "Client: ";
      } else if (eventType == 1) {
        prefix = "Server: ";
      } else if (eventType == 2) {
        prefix = "Status: ";
      }
      // Any failure while writing the log is swallowed so logging cannot abort the action that
      // raised the event.
      try {
        if (context != null) {
          // With a logfile input each line goes to that file; otherwise it is added as a repeated
          // log# output.
          logFile = context.GetInput("logfile");
          if (!ApiHelper.IsEmpty(logFile)) {
            ApiHelper.WriteFile(context, prefix + text, logFile);
          } else {
            context.SetOutput("log#", prefix + text);
          }
        }
      } catch (Exception) {
      }
    }
  }

  /// <summary>
  /// Get the email address from the 'from' string
  /// </summary>
  /// <returns>Email id of sender</returns>
  public string ParseAddress(string string0) {
    string email;
    // Takes the text after the first "<" and drops its last character, expected to be the closing
    // ">": "Support Desk <desk>" gives "desk". Text without "<" is returned unchanged.
    if (string0.IndexOf("<") >= 0) {
      string0 = StringHelper.SliceFrom(string0, string0.IndexOf("<") + 1);

      string0 = StringHelper.Slice(string0, 0, string0.Length - 1);
    }
    email = string0;
    return email;
  }

  /// <summary>
  /// Set one or more message flags.
  /// </summary>
  public void SetMessageFlags() {
    try {
      // Most actions share this shape: the mailbox name is wrapped in double quotes, the EGMail
      // calls run, success is set, and any exception is rethrown as OperationException;
      // PublishOutput runs only after the try block completes and the connection has been
      // released.
      OpenConnection();
      gmail.SetFolder("\"" + Context.GetInput("mailbox") + "\"");
      gmail.Cancel();
      // The id input is passed unchanged as the message filter, so it may hold any id set the
      // component accepts.
      gmail.SetMessageFilter(Context.GetInput("id"));
      gmail.Authenticate();
      // The flags input is passed as given to the final call.
      gmail.AddHeader(Context.GetInput("flags"));
      Context.SetOutput("success", "true");
    } catch (Exception e) {
      throw new OperationException(e);
    } finally {
      CloseConnection();
    }
    PublishOutput("Message flags set correctly.", null);
  }

  /// <summary>
  /// Replace the existing labels in a message with the specified labels.
  /// </summary>
  public void ReplaceMessageLabels() {
    try {
      OpenConnection();
      gmail.SetFolder("\"" + Context.GetInput("mailbox") + "\"");
      gmail.Cancel();
      gmail.SetMessageFilter(Context.GetInput("id"));
      // Differs from AddMessageLabels only by the Queue call made before the labels are applied.
      gmail.Queue();
      gmail.SetFilter(Context.GetInput("labels"));
      Context.SetOutput("success", "true");
    } catch (Exception e) {
      throw new OperationException(e);
    } finally {
      CloseConnection();
    }
    PublishOutput("Message labels set correctly.", null);
  }

  /// <summary>
  /// Add one or more labels to a message.
  /// </summary>
  public void AddMessageLabels() {
    try {
      OpenConnection();
      gmail.SetFolder("\"" + Context.GetInput("mailbox") + "\"");
      gmail.Cancel();
      gmail.SetMessageFilter(Context.GetInput("id"));
      gmail.SetFilter(Context.GetInput("labels"));
      Context.SetOutput("success", "true");
    } catch (Exception e) {
      throw new OperationException(e);
    } finally {
      CloseConnection();
    }
    PublishOutput("Message labels set correctly.", null);
  }

  /// <summary>
  /// Delete specified labels from a message.
  /// </summary>
  public void DeleteMessageLabels() {
    try {
      OpenConnection();
      gmail.SetFolder("\"" + Context.GetInput("mailbox") + "\"");
      gmail.Cancel();
      gmail.SetMessageFilter(Context.GetInput("id"));
      // Labels go through SetRecipient followed by Store, unlike the add and replace actions,
      // which use SetFilter.
      gmail.SetRecipient(Context.GetInput("labels"));
      gmail.Store();

      Context.SetOutput("success", "true");
    } catch (Exception e) {
      throw new OperationException(e);
    } finally {
      CloseConnection();
    }
    PublishOutput("Message labels delete correctly.", null);
  }

  /// <summary>
  /// Enable fetching of the Gmail specific message attributes.
  /// </summary>
  /// <param name="val">Param to assign value to variable</param>
  public void SetExtendedFetch(bool val) {
    // Affects only later GetMessage and FetchMessages calls on this instance.
    extendedFetch = val;
  }

  /// <summary>
  /// Create a new mailbox.
  /// </summary>
  public void CreateMailbox() {
    try {
      OpenConnection();
      gmail.SetFolder("\"" + Context.GetInput("mailbox") + "\"");
      gmail.ClearHeaders();
      Context.SetOutput("success", "true");
    } catch (Exception e) {
      throw new OperationException(e);
    } finally {
      CloseConnection();
    }
    PublishOutput("Mailbox created successfully.", null);
  }

  /// <summary>
  /// Delete a message.
  /// </summary>
  public void DeleteMessage() {
    try {
      OpenConnection();
      gmail.SetFolder("\"" + Context.GetInput("mailbox") + "\"");
      gmail.Cancel();
      gmail.SetMessageFilter(Context.GetInput("id"));
      gmail.Disconnect();
      // purge is read with GetAsBool; only when it is true does the extra Delete call follow.
      if (MelmeTro.RSBUtils.GetAsBool(Context.GetInput("purge"))) {
        gmail.Delete();
      }
      Context.SetOutput("success", "true");
    } catch (Exception e) {
      throw new OperationException(e);
    } finally {
      CloseConnection();
    }
    PublishOutput("Message Successfully Deleted", null);
  }

  /// <summary>
  /// Delete a mailbox.
  /// </summary>
  public void DeleteMailbox() {
    try {
      OpenConnection();
      //' Note that the mailbox needs to be in quotes, otherwise
      //' some IMAP servers think it is a tag value.
      gmail.SetFolder("\"" + Context.GetInput("mailbox") + "\"");
      gmail.Reset();
      Context.SetOutput("success", "true");
    } catch (Exception e) {
      throw new OperationException(e);
    } finally {
      CloseConnection();
    }
    PublishOutput("Mailbox deleted successfully.", null);
  }
  /// <summary>
  /// Select a mailbox and return its status and attributes.
  /// </summary>
  public void GetMailboxInfo() {
    try {
      OpenConnection();
      // Unlike the other actions, the mailbox name is passed without added quotes.
      gmail.SetFolder(Context.GetInput("mailbox"));
      gmail.Cancel();
      Context.SetOutput("mailbox", gmail.GetFolderName());
      // messagecount and unreadmessagecount come from GetSize and GetMessageSize after the
      // selection call, mailboxflags from GetFolder.
      Context.SetOutput("messagecount", "" + gmail.GetSize());
      Context.SetOutput("unreadmessagecount", "" + gmail.GetMessageSize());
      Context.SetOutput("mailboxflags", gmail.GetFolder());
    } catch (Exception e) {
      throw new OperationException(e);
    } finally {
      CloseConnection();
    }
    PublishOutput(Context.GetInput("mailbox"), null);
  }

  /// <summary>
  /// Retrieves a message along with the details of its parts.
  /// </summary>
  public void GetMessage() {
    string subject = "";
    try {
      OpenConnection();
      gmail.SetUseSsl(true);
      gmail.SetFolder("\"" + Context.GetInput("mailbox") + "\"");
      // Both flags are set before any fetch, so the callbacks record every part but add no message
      // entries for this single message.
      fetchAllParts = true;
      ignoreMessageInfo = true;
      gmail.Close();
      gmail.SetMessageFilter(Context.GetInput("id"));

      // Each requested Gmail attribute is fetched by its own Receive with FetchOption X-GM-LABELS
      // or X-GM-THRID, and the option is set back to FULL before the main fetch.
      if (extendedFetch) {
        showLabels = ApiHelper.ToBool(Context.GetInput("showlabels"), false);
        showThreadId = ApiHelper.ToBool(Context.GetInput("showthreadid"), false);
        showMsgId = ApiHelper.ToBool(Context.GetInput("showmsgid"), false);
        if (showLabels) {
          currentMailbox = gmail.GetFolderName();
          gmail.Decode("FetchOption=(X-GM-LABELS)");
          gmail.Receive();
        }
        if (showThreadId) {
          gmail.Decode("FetchOption=(X-GM-THRID)");
          gmail.Receive();
        }
        gmail.Decode("FetchOption=FULL");
      }

      // listingMessages is true only during the main Receive, so AddMessagePart records every part
      // into messageParts and updates bodyPartId and attachmentCount.
      listingMessages = true;
      gmail.Receive();
      listingMessages = false;
      // With extended fetch, a zero count after the fetch is treated as the id matching no
      // message.
      if (extendedFetch && gmail.GetAttachmentCount() == 0) {
        throw new OperationException("No mail found. Please specify a valid id and try again.");
      }
      gmail.Retrieve();
      gmail.Skip();
      Context.SetOutput("id", Context.GetInput("id"));
      Context.SetOutput("headers", gmail.GetTo());
      Context.SetOutput("fromname", GetSenderName(gmail.GetCc()));
      Context.SetOutput("fromemail", ParseAddress(gmail.GetCc()));
      string toemail = "";
      string toname = "";
      string ccstr = "";
      string ccnames = "";
      // Header entries are classified by GetHeaderLength: 0 for To, 1 for Cc (and 2 for Bcc in the
      // next loop); GetHeaderName serves as the address and GetHeaderValue as the display name.
      // This loop collects addresses and names into separate comma lists with a trailing comma.
      for (int i = 0; i < gmail.GetHeaderCount(); i++) {
        switch (gmail.GetHeaderLength(i)) {
          case 0:
            toemail = toemail + gmail.GetHeaderName(i) + ",";
            toname = toname + gmail.GetHeaderValue(i) + ",";
            break;
          case 1:
            ccstr = ccstr + gmail.GetHeaderName(i) + ",";
            ccnames = ccnames + gmail.GetHeaderValue(i) + ",";
            break;
        }
      }

      string tos = "";
      string ccs = "";
      string bccs = "";
      // Builds full recipient strings joined with "; ", quoting the display name when there is
      // one. Example: To entries ("a1", "Desk") and ("a2", "") give "\"Desk\" <a1>; a2", while the
      // first loop gives toemail "a1,a2" and toname "Desk,".
      for (int i = 0; i < gmail.GetHeaderCount(); i++) {
        switch (gmail.GetHeaderLength(i)) {
          case 0:
            if (tos.Length > 0) {
              tos += "; ";
            }
            if (gmail.GetHeaderValue(i).Length > 0) {
              tos = tos + "\"" + gmail.GetHeaderValue(i) + "\" <" + gmail.GetHeaderName(i) + ">";
            } else {
              tos += gmail.GetHeaderName(i);
            }
            break;
          case 1:
            if (ccs.Length > 0) {
              ccs += "; ";
            }
            if (gmail.GetHeaderValue(i).Length > 0) {
              ccs = ccs + "\"" + gmail.GetHeaderValue(i) + "\" <" + gmail.GetHeaderName(i) + ">";
            } else {
              ccs += gmail.GetHeaderName(i);
            }
            break;
          case 2:
            if (bccs.Length > 0) {
              bccs += "; ";
            }
            if (gmail.GetHeaderValue(i).Length > 0) {
              bccs = bccs + "\"" + gmail.GetHeaderValue(i) + "\" <" + gmail.GetHeaderName(i) + ">";
            } else {
              bccs += gmail.GetHeaderName(i);
            }
            break;
        }
      }

      if (!ApiHelper.IsEmpty(gmail.GetCc())) {
        Context.SetOutput("from", gmail.GetCc());
      }
      if (!ApiHelper.IsEmpty(tos)) {
        Context.SetOutput("to", tos);
      }
      if (!ApiHelper.IsEmpty(ccs)) {
        Context.SetOutput("cc", ccs);
      }
      if (!ApiHelper.IsEmpty(bccs)) {
        Context.SetOutput("bcc", bccs);
      }

      // Removes the trailing comma left by the first loop; empty lists stay empty.
      if (toemail.Length > 0) {
        toemail = StringHelper.Slice(toemail, 0, toemail.Length - 1);
      }

      if (toname.Length > 0) {
        toname = StringHelper.Slice(toname, 0, toname.Length - 1);
      }
      Context.SetOutput("toemail", toemail);
      Context.SetOutput("toname", toname);

      if (ccstr.Length > 0) {
        ccstr = StringHelper.Slice(ccstr, 0, ccstr.Length - 1);
      }

      if (ccnames.Length > 0) {
        ccnames = StringHelper.Slice(ccnames, 0, ccnames.Length - 1);
      }
      Context.SetOutput("ccemail", ccstr);
      Context.SetOutput("ccname", ccnames);

      Context.SetOutput("date", gmail.GetFrom());
      Context.SetOutput("size", "" + gmail.GetUid());
      Context.SetOutput("subject", gmail.GetMessageDate());
      subject = gmail.GetMessageDate();
      Context.SetOutput("flags", gmail.GetDate());
      // With no text part found, the whole message text is the body; otherwise that part is
      // fetched with AddRecipient and its content used unless empty, in which case the earlier
      // full text is kept.
      if (bodyPartId.Equals("")) {
        Context.SetOutput("body", gmail.GetMessageFrom());
      } else {
        string body = gmail.GetMessageFrom();
        fetchAllParts = true;
        gmail.AddRecipient(bodyPartId);
        if (!gmail.GetMessageFrom().Equals("")) {
          Context.SetOutput("body", gmail.GetMessageFrom());
        } else {
          Context.SetOutput("body", body);
        }
      }
      // attachmentCount covers the named parts recorded by this instance so far.
      Context.SetOutput("attachments", "" + attachmentCount);
      if (extendedFetch) {
        if (showLabels) {
          Context.SetOutput("labels", gmail.GetReplyTo());
        }
        if (showThreadId) {
          Context.SetOutput("threadid", gmail.GetLocalFile());
        }
        if (showMsgId) {
          Context.SetOutput("msgid", gmail.GetBcc());
        }
      }
      // Each recorded part adds one entry to each repeated part output: content type, file name,
      // part id and size.
      for (int i = 0; i < messageParts.GetCount(); i++) {
        FileEntry part = (FileEntry)messageParts.GetItem(i);
        Context.SetOutput("part:contenttype#", part.Location);
        Context.SetOutput("part:filename#", part.Kind);
        Context.SetOutput("part:id#", part.Name);
        Context.SetOutput("part:size#", "" + part.Size);
      }

    } catch (Exception e) {
      throw new OperationException(e);
    } finally {
      CloseConnection();
    }
    // The subject read above names the published result.
    PublishOutput(subject, "Message id " + Context.GetInput("id") + " (" + subject + ").");
  }

  /// <summary>
  /// Fetch an entire MIME part from a message.
  /// </summary>
  public void GetMessagePart() {
    try {
      OpenConnection();
      // At least one of partid and partfilename is required; the check runs after the connection
      // is opened, so the finally block still releases it.
      partId = Context.GetInput("partid");
      partFileName = Context.GetInput("partfilename");
      if (ApiHelper.IsEmpty(partId) && ApiHelper.IsEmpty(partFileName)) {
        throw new OperationException("Either partid or partfilename must be defined.");
      }
      // With fetchAllParts false and listingMessages false, AddMessagePart records only a part
      // whose id equals partid or whose file name equals partfilename; a match by file name stores
      // that part's id in partId, so the later AddRecipient fetches the matched part.
      fetchAllParts = false;
      gmail.SetUseSsl(true);
      gmail.SetLogging(MelmeTro.RSBUtils.GetAsBool(Context.GetInput("uidmode")));
      gmail.SetFolder("\"" + Context.GetInput("mailbox") + "\"");
      gmail.Cancel();
      gmail.SetMessageFilter(Context.GetInput("id"));
      // Message entries are gathered fresh; the message details are output only when exactly one
      // entry was built.
      messageInfos.Clear();
      gmail.Receive();
      if (messageInfos.GetCount() == 1) {
        populateContext((MailSettings)messageInfos.GetItem(0));
      }
      // With a localfile input the part is written there through SetFolderName before the fetch,
      // and the content output holds the path instead of the data.
      if (!ApiHelper.IsEmpty(Context.GetInput("localfile"))) {
        gmail.SetFolderName(Context.GetInput("localfile"));
      }
      gmail.AddRecipient(partId);
      if (!ApiHelper.IsEmpty(Context.GetInput("localfile"))) {
        Context.SetOutput("content", Context.GetInput("localfile"));
      } else {
        Context.SetOutput("content", gmail.GetMessageFrom());
      }
    } catch (Exception e) {
      throw new OperationException(e);
    } finally {
      CloseConnection();
    }
    PublishOutput("Message Part " + Context.GetInput("partid"), "Message part " + Context.GetInput("partid"));
  }

  /// <summary>
  /// Get the names of all mailboxes.
  /// </summary>
  public void ListMailboxes() {
    try {
      try {
        OpenConnection();
        // The list is replaced before the listing call so only AddMailboxName callbacks from this
        // call are output.
        mailboxNames = new EntryList();
        gmail.SetFolder(Context.GetInput("searchcriteria"));
        // subscribedonly chooses between the two listing calls.
        if (MelmeTro.RSBUtils.GetAsBool(Context.GetInput("subscribedonly"))) {
          gmail.Validate();
        } else {
          gmail.Interrupt();
        }
      } catch (Exception q) {
        throw new OperationException(q);
      }
      for (int i = 0; i < mailboxNames.GetCount(); i++) {
        string mailbox = (string)mailboxNames.GetItem(i);
        Context.SetOutput("mailbox", mailbox);
        // Unless outputMailboxOnly is true, each mailbox is selected to report its message, recent
        // and flags values; a failure for one mailbox is ignored, the listing goes on and that
        // mailbox is still published.
        if (!ApiHelper.ToBool(Context.GetInput("outputMailboxOnly"), false)) {
          try {
            gmail.SetFolder(mailbox);
            gmail.Cancel();
            Context.SetOutput("messages", "" + gmail.GetSize());
            Context.SetOutput("recent", "" + gmail.GetMessageSize());
            Context.SetOutput("flags", gmail.GetFolder());
          } catch (Exception) {
          }
        }
        // Each mailbox is published as its own result.
        PublishOutput(mailbox, null);
      }
    } finally {
      CloseConnection();
    }
  }

  /// <summary>
  /// Get a list of messages in a mailbox.
  /// </summary>
  public void ListMessages() {
    try {
      OpenConnection();
      bool uidmode = MelmeTro.RSBUtils.GetAsBool(Context.GetInput("uidmode"));
      int messagestoget;
      int pagenum;
      if (!ApiHelper.IsEmpty(Context.GetInput("startid"))) {
        // startid and maxitems are read only when given; otherwise the instance's current values
        // stay.
        startId = ApiHelper.GetIntInput(Context, "startid", "_imap:listmessages");
      }
      if (!ApiHelper.IsEmpty(Context.GetInput("maxitems"))) {
        maxItems = ApiHelper.GetIntInput(Context, "maxitems", "_imap:listmessages");
      }
      gmail.SetLogging(uidmode);
      // Next, we want to do some sorting
      gmail.SetPassword(Context.GetInput("sortcriteria"));
      gmail.SetFolder("\"" + Context.GetInput("mailbox") + "\"");
      gmail.Cancel();
      pagenum = 0;
      // maxItems is clamped to the mailbox size, and zero or less means every message.
      if (maxItems <= 0) {
        maxItems = gmail.GetSize();
      } else if (maxItems > gmail.GetSize()) {
        maxItems = gmail.GetSize();
      }
      // Paging applies only when itemsperpage is positive, and pages count from the highest
      // message number: with 50 messages, itemsperpage 10 and startpageindex 2, pagenum is 20,
      // startId 30 and nextPageIndex 3.
      if (!ApiHelper.IsEmpty(Context.GetInput("itemsperpage")) && ApiHelper.ToInt(Context.GetInput("itemsperpage")) > 0) {
        if (!ApiHelper.IsEmpty(Context.GetInput("startpageindex"))) {
          pagenum = ApiHelper.ToInt(Context.GetInput("startpageindex")) * ApiHelper.ToInt(Context.GetInput("itemsperpage"));
          startId = (gmail.GetSize() - pagenum);
          nextPageIndex = ApiHelper.ToInt(Context.GetInput("startpageindex")) + 1;
        } else {
          startId = gmail.GetSize();
          nextPageIndex = 1;
        }
        // Messages to get is total number of messages to get
        if (pagenum + ApiHelper.ToInt(Context.GetInput("itemsperpage")) >= maxItems) {
          messagestoget = maxItems - pagenum;
          nextPageIndex = -1;
        } else {
          messagestoget = ApiHelper.ToInt(Context.GetInput("itemsperpage"));
        }
      } else {
        // Without paging every message up to maxItems is taken, starting from the highest number.
        startId = gmail.GetSize();
        nextPageIndex = -1;
        messagestoget = maxItems;
      }
      string messageuids = "";
      string messageseperator = "";
      int cur_uid = startId;
      // Numbers run downwards from startId and stop at 1, so startId 30 with 10 messages gives
      // "30,29,28,27,26,25,24,23,22,21".
      for (int i = 0; cur_uid > 0 && i < messagestoget; i++) {
        messageuids += messageseperator;
        messageuids += cur_uid;
        messageseperator = ",";
        cur_uid = cur_uid - 1;
      }
      // FetchMessages fetches these ids and publishes each message.
      FetchMessages(messageuids);
    } catch (Exception e) {
      throw new OperationException(e);
    } finally {
      CloseConnection();
    }
  }

  /// <summary>
  /// Move a message from one mailbox to another.
  /// </summary>
  public void MoveMessages() {
    try {
      OpenConnection();
      gmail.SetFolder("\"" + Context.GetInput("mailbox") + "\"");
      gmail.Cancel();
      gmail.SetMessageFilter(Context.GetInput("id"));
      // The destination goes through the same SetFolder call as the source, after the message
      // filter is set, followed by Flush.
      gmail.SetFolder("\"" + Context.GetInput("destination") + "\"");
      gmail.Flush();
      Context.SetOutput("success", "true");
    } catch (Exception e) {
      throw new OperationException(e);
    } finally {
      CloseConnection();
    }
    PublishOutput("Message(s) moved successfully.", null);
  }
  /// <summary>
  /// Insert the passed message MIME data into the specified message folder.
  /// </summary>
  public void PutMessage() {
    try {
      OpenConnection();
      gmail.SetFolder("\"" + Context.GetInput("mailbox") + "\"");
      gmail.Cancel();
      // The flags input is passed to SetMessageText before the message text is built.
      gmail.SetMessageText(Context.GetInput("flags"));
      string messageData = "";
      string bodyData;
      // A data input is stored as given; only without it is the message assembled here from the
      // separate inputs.
      if (ApiHelper.IsEmpty(Context.GetInput("data"))) {
        string textBody = "";
        nsoftware.IPWorksSSL.ESMTPS emailer = new nsoftware.IPWorksSSL.ESMTPS();
        // importance, priority and sensitivity are compared in lower case, and a missing or
        // unrecognised value leaves the builder's default; importance maps unspecified, high,
        // normal and low to 0 to 3.
        string importance = (Context.GetInput("importance") ?? "").ToLower();
        if (importance.Equals("unspecified")) {
          emailer.SetImportance(0);
        } else if (importance.Equals("high")) {
          emailer.SetImportance(1);
        } else if (importance.Equals("normal")) {
          emailer.SetImportance(2);
        } else if (importance.Equals("low")) {
          emailer.SetImportance(3);
        }

        // Priority maps unspecified, normal, urgent and nonurgent to 0 to 3.
        string priority = (Context.GetInput("priority") ?? "").ToLower();
        if (priority.Equals("unspecified")) {
          emailer.SetPriority(0);
        } else if (priority.Equals("normal")) {
          emailer.SetPriority(1);
        } else if (priority.Equals("urgent")) {
          emailer.SetPriority(2);
        } else if (priority.Equals("nonurgent")) {
          emailer.SetPriority(3);
        }

        // Sensitivity maps unspecified, personal, private and companyconfidential to 0 to 3.
        string sensitivity = (Context.GetInput("sensitivity") ?? "").ToLower();
        if (sensitivity.Equals("unspecified")) {
          emailer.SetSensitivity(0);
        } else if (sensitivity.Equals("personal")) {
          emailer.SetSensitivity(1);
        } else if (sensitivity.Equals("private")) {
          emailer.SetSensitivity(2);
        } else if (sensitivity.Equals("companyconfidential")) {
          emailer.SetSensitivity(3);
        }

        string cc = Context.GetInput("cc");
        if (!ApiHelper.IsEmpty(cc)) {
          emailer.SetCc(cc);
        }
        if (!ApiHelper.IsEmpty(Context.GetInput("from"))) {
          emailer.SetFrom(Context.GetInput("from"));
        }
        if (!ApiHelper.IsEmpty(Context.GetInput("to"))) {
          emailer.SetSendTo(Context.GetInput("to"));
        }
        if (!ApiHelper.IsEmpty(Context.GetInput("subject"))) {
          emailer.SetSubject(Context.GetInput("subject"));
        }
        // messageData starts as the builder's message text for the fields set above; body parts
        // are added to it below.
        messageData = emailer.GetMessageText();
        // The bcc recipients are added to the stored headers only, as their own field.
        if (!ApiHelper.IsEmpty(Context.GetInput("bcc"))) {
          messageData += "Bcc: " + Context.GetInput("bcc") + "\r\n";
        }
        string text = Context.GetInput("text");
        string html = Context.GetInput("html");
        int attachmentcount = Context.GetInputCount("attachment");

        MailRecord[] attachments = null;
        // With an html input, a multipart/alternative body is built from a plain text version
        // produced by the HTML mailer and the html itself, both with a UTF-8 charset parameter.
        if (!ApiHelper.IsEmpty(html)) {
          MailRecord[] plainhtml = new MailRecord[2];
          nsoftware.IPWorksSSL.EHTMLMailerS htmlemailer = new nsoftware.IPWorksSSL.EHTMLMailerS();
          htmlemailer.SetBodyFile(html);
          MailRecord p2 = plainhtml[0] = new MailRecord();
          p2.SetPayload(ApiHelper.GetBytes(htmlemailer.GetBodyText(), ApiHelper.DefaultEncoding));
          p2.SetSearchText("text/plain");
          p2.SetMessageCount(1);
          p2.SetHost("charset=\"UTF-8\"");
          MailRecord p1 = plainhtml[1] = new MailRecord();
          p1.SetPayload(ApiHelper.GetBytes(html, ApiHelper.DefaultEncoding));
          p1.SetSearchText("text/html");
          p1.SetMessageCount(1);
          p1.SetHost("charset=\"UTF-8\"");
          MimeContent messageBody = MimeBuilder.BuildWithOption(plainhtml, "multipart/alternative");
          // Slot 0 holds the alternative body; attachments follow from slot 1.
          attachments = new MailRecord[attachmentcount + 1];
          MailRecord attachment = attachments[0] = new MailRecord();
          // With attachments the alternative body becomes the first part of the outer multipart,
          // carrying its header text as label; without them its header text joins messageData and
          // its data, after a MIME preamble line, becomes the body.
          if (attachmentcount > 0) {
            attachment.SetPayload(messageBody.GetData());
            attachment.SetMessageCount(4);
            attachment.SetLabel(messageBody.GetText());
          } else {
            messageData += messageBody.GetText();
            textBody = "This is a message encoded in MIME format.\r\n\r\n" + ApiHelper.GetString(messageBody.GetData(), ApiHelper.DefaultEncoding);
          }
        } else {
          // Plain text gets its own first part only when attachments exist; otherwise it is the
          // whole body, empty when no text is given.
          if (attachmentcount > 0 && !ApiHelper.IsEmpty(text)) {
            attachments = new MailRecord[attachmentcount + 1];
            MailRecord attachment = attachments[0] = new MailRecord();
            attachment.SetPayload(ApiHelper.GetBytes(text, ApiHelper.DefaultEncoding));
            attachment.SetSearchText("text/plain");
            attachment.SetMessageCount(1);
            attachment.SetHost("charset=\"UTF-8\"");
          } else {
            textBody = text;
          }
        }
        // arrayoffset is 1 when slot 0 holds a body part and 0 when only attachments are sent.
        // Example: html plus two attachments gives three parts, the body at 0 and the files at 1
        // and 2.
        if (attachmentcount > 0) {
          int arrayoffset = 0;
          if (attachments == null) {
            attachments = new MailRecord[attachmentcount];
          } else {
            arrayoffset = 1;
          }
          for (int i = 0; i < attachmentcount; i++) {
            MailRecord attachment = attachments[arrayoffset] = new MailRecord();
            // Each attachment input is the part's source, and its file name, resolved through
            // GetFileName, fills two name fields, with the token "attachment".
            attachment.SetThreadId(Context.GetInput("attachment", i));
            attachment.SetFolder(ApiHelper.GetFileName(Context, Context.GetInput("attachment", i)));
            attachment.SetSecret(ApiHelper.GetFileName(Context, Context.GetInput("attachment", i)));
            attachment.SetToken("attachment");
            arrayoffset++;
          }
          // The outer multipart's header text joins messageData and its data replaces any body
          // chosen above.
          MimeContent emailBodyWithAttachments = MimeBuilder.Build(attachments);
          messageData += emailBodyWithAttachments.GetText();
          textBody = ApiHelper.GetString(emailBodyWithAttachments.GetData(), ApiHelper.DefaultEncoding);
        }
        // The header text and body are joined with an empty line between them.
        bodyData = messageData + "\r\n\r\n" + textBody;
      } else {
        bodyData = Context.GetInput("data");
      }
      // The finished text is handed to SetLocalFile before ResetAttachments is called.
      gmail.SetLocalFile(bodyData);
      gmail.ResetAttachments();
      Context.SetOutput("success", "true");
    } catch (Exception e) {
      throw new OperationException(e);
    } finally {
      CloseConnection();
    }
    PublishOutput("Message successfully put to " + Context.GetInput("mailbox"), null);
  }

  /// <summary>
  /// Rename a mailbox.
  /// </summary>
  public void RenameMailbox() {
    try {
      OpenConnection();
      gmail.SetFolder("\"" + Context.GetInput("mailbox") + "\"");
      // The old name is quoted, while newname is passed to SetBodyFile as given.
      gmail.SetBodyFile(Context.GetInput("newname"));
      Context.SetOutput("success", "true");
    } catch (Exception e) {
      throw new OperationException(e);
    } finally {
      CloseConnection();
    }
    PublishOutput("Mailbox renamed successfully.", null);
  }

  /// <summary>
  /// Search the messages of a mailbox, or of a mailbox tree when the name ends with a wildcard.
  /// </summary>
  public void SearchMessages() {
    string mailbox = Context.GetInput("mailbox");
    try {
      try {
        OpenConnection();
        // outputLocation makes every message published during this search carry its mailbox name;
        // the finally block resets it even on failure.
        outputLocation = true;
        gmail.SetFolder(mailbox);
        gmail.Cancel();
        // sortcriteria is applied once here and stays in effect for every mailbox searched below.
        gmail.SetPassword(Context.GetInput("sortcriteria"));
      } catch (Exception e) {
        throw new OperationException(e);
      }
      // A name ending in ".*" or equal to "*" searches a tree of mailboxes; any other name
      // searches only the mailbox just selected, by the name the component reports.
      if (mailbox.EndsWith(".*") || StringHelper.AreEqual(mailbox, "*")) {
        SearchMailboxTree(gmail, mailbox);
      } else {
        SearchMailbox(gmail.GetFolderName());
      }
    } finally {
      outputLocation = false;
      CloseConnection();
    }
  }

  /// <summary>
  /// Search each mailbox that matches the specified pattern.
  /// </summary>
  private void SearchMailboxTree(nsoftware.InGoogle.EGMail connection, string mailbox) {
    // The pattern is passed to the listing call, whose results are read back through
    // GetMessageCount and GetMessageId.
    connection.SetFolder("\"" + mailbox + "\"");
    connection.Interrupt();
    // For "Work.*" the parent "Work" is searched first, then each listed mailbox; for "*" only the
    // listed mailboxes are searched.
    if (mailbox.EndsWith(".*")) {
      SearchMailbox(StringHelper.Slice(mailbox, 0, mailbox.Length - 2));
    }
    for (int i = 0; i < connection.GetMessageCount(); i++) {
      SearchMailbox(connection.GetMessageId(i));
    }
  }

  /// <summary>
  /// Search a single mailbox and fetch the requested page of matching messages.
  /// </summary>
  private void SearchMailbox(string mailbox) {
    try {
      gmail.SetFolder("\"" + mailbox + "\"");
      string messageuids = "";
      // With a messagestolist input from an earlier call, the search is skipped and that id list
      // is paged directly.
      messagesToList = Context.GetInput("messagestolist");
      if (ApiHelper.IsEmpty(messagesToList)) {
        // FetchAfterSearch is set to False before the search call.
        gmail.Decode("FetchAfterSearch=False");
        listingMessages = true;
        messageInfos.Clear();
        // maxItems and messageInfoCount are reset before the search so AddMessageEntry stores
        // every match; the cap is applied afterwards while building the id list.
        maxItems = 0;
        messageInfoCount = 0;
        gmail.Close();
        gmail.SetAttachmentFile(Context.GetInput("searchcriteria"));
        listingMessages = false;
        if (!ApiHelper.IsEmpty(Context.GetInput("maxitems"))) {
          maxItems = ApiHelper.GetIntInput(Context, "maxitems", "imap:listmessages");
        }
        if (maxItems <= 0) {
          maxItems = gmail.GetSize();
        }
        string messageseperator = "";
        int count = 0;
        // Entries are read from last to first and stop after maxItems ids: matches 5,6,7,8,9 with
        // maxitems 3 give "9,8,7".
        for (int i = messageInfos.GetCount() - 1; i >= 0; i--) {
          if (count >= maxItems && maxItems > 0) {
            break;
          }
          messageuids += messageseperator;
          messageuids += ((MailSettings)messageInfos.GetItem(i)).Server;
          messageseperator = ",";
          count++;
        }
        // The list is kept so populateContext can return it as messagestolist.
        messagesToList = messageuids;
      } else {
        messageuids = messagesToList;
      }
      string pageuids = "";
      // Pages over the id list: with "9,8,7,6,5", itemsperpage 2 and startpageindex 1, first is 2
      // and last 4, giving "7,6" and nextPageIndex 2; with startpageindex 2, last is cut to 5,
      // giving "5" and nextPageIndex -1.
      if (!ApiHelper.IsEmpty(Context.GetInput("itemsperpage"))) {
        int first;
        if (!ApiHelper.IsEmpty(Context.GetInput("startpageindex"))) {
          first = ApiHelper.ToInt(Context.GetInput("startpageindex")) * ApiHelper.ToInt(Context.GetInput("itemsperpage"));
          nextPageIndex = ApiHelper.ToInt(Context.GetInput("startpageindex")) + 1;
        } else {
          first = 0;
          nextPageIndex = 1;
        }
        int last = first + ApiHelper.ToInt(Context.GetInput("itemsperpage"));
        // An empty list splits into one empty id, so the page stays empty and FetchMessages skips
        // the fetch.
        string[] uids = messageuids.Split(',');
        if (last >= uids.Length) {
          last = uids.Length;
          nextPageIndex = -1;
        }
        string pageseperator = "";
        for (int i = first; i < last && i < uids.Length; i++) {
          pageuids += pageseperator;
          pageuids += uids[i];
          pageseperator = ",";
        }
      } else {
        pageuids = messageuids;
      }
      FetchMessages(pageuids);
    } catch (Exception e) {
      // A failure in one mailbox is wrapped and rethrown, which ends a tree search at that
      // mailbox.
      throw new OperationException(e);
    }
  }

  /// <summary>
  /// Fetch the specified messages and write their details to the outputs.
  /// </summary>
  /// <param name="ids">Comma separated ids of the messages to fetch</param>
  public void FetchMessages(string ids) {
    bool includeMessage = ApiHelper.ToBool(Context.GetInput("IncludeMessage"), false);
    bool downloadAttachments = ApiHelper.ToBool(Context.GetInput("DownloadAttachments"), false);
    bool overwriteFiles = ApiHelper.ToBool(Context.GetInput("Overwrite"), false);
    // The fetch option is reset to FULL and the filter set to the ids before the extended options
    // may replace the option.
    gmail.Decode("FetchOption=FULL");
    gmail.SetMessageFilter(ids);

    if (extendedFetch) {
      showLabels = ApiHelper.ToBool(Context.GetInput("showlabels"), false);
      showThreadId = ApiHelper.ToBool(Context.GetInput("showthreadid"), false);
      showMsgId = ApiHelper.ToBool(Context.GetInput("showmsgid"), false);
      // With extended fetch an explicit item list is sent, adding X-GM-LABELS, X-GM-THRID and
      // X-GM-MSGID only for the attributes requested.
      string fetchoption = "FLAGS INTERNALDATE RFC822.SIZE ENVELOPE BODYSTRUCTURE";
      if (showLabels) {
        fetchoption += " X-GM-LABELS";
      }
      if (showThreadId) {
        fetchoption += " X-GM-THRID";
      }
      if (showMsgId) {
        fetchoption += " X-GM-MSGID";
      }
      gmail.Decode("FetchOption=(" + fetchoption + ")");
    }

    // listingMessages makes AddMessagePart record all parts during this fetch, and AddMessageEntry
    // turns them into one entry per message.
    listingMessages = true;
    messageInfos.Clear();
    messageInfoCount = 0;
    // An empty id list skips the fetch, leaving messageInfos empty so nothing is published.
    if (!ids.Equals("")) {
      gmail.Receive();
    }
    listingMessages = false;
    // With extended fetch a zero count ends the method without publishing anything.
    if (extendedFetch && gmail.GetAttachmentCount() == 0) {
      return;
    }
    // includeMessage fetches each message again in full for its headers and body, optionally
    // saving an .eml file and attachments.
    if (includeMessage) {
      gmail.SetUseSsl(true);
      fetchAllParts = true;
      for (int i = 0; i < messageInfos.GetCount(); i++) {
        MailSettings mInfo = (MailSettings)messageInfos.GetItem(i);
        string AttachmentFolder = ApiHelper.DefaultIfEmpty(Context.GetInput("AttachmentFolder"), "");
        string EMLFolder = ApiHelper.DefaultIfEmpty(Context.GetInput("EMLFolder"), "");
        string o_outFolder = "";

        // Only doubled backslashes are replaced with "/"; a non-empty folder then gets a trailing
        // "/".
        if (AttachmentFolder.Contains("\\")) {
          AttachmentFolder = AttachmentFolder.Replace("\\\\", "/");
        }

        if (!ApiHelper.IsEmpty(AttachmentFolder) && !AttachmentFolder.EndsWith("/")) {
          AttachmentFolder += "/";
        }

        if (EMLFolder.Contains("\\")) {
          EMLFolder = EMLFolder.Replace("\\\\", "/");
        }

        if (!ApiHelper.IsEmpty(EMLFolder) && !EMLFolder.EndsWith("/")) {
          EMLFolder += "/";
        }

        // With more than one message, each gets a subfolder named by its msgid (extended fetch) or
        // its id: for EMLFolder "out" and id 12 the file is "out/12/12.eml", and "out/12.eml" when
        // only one message was fetched.
        if (messageInfos.GetCount() > 1) {
          if (extendedFetch) {
            o_outFolder = mInfo.Note + "/";
          } else {
            o_outFolder = mInfo.Server + "/";
          }
        }

        string msgid = "";
        if (extendedFetch) {
          msgid = mInfo.Note;
        } else {
          msgid = mInfo.Server;
        }
        // overwriteFiles is passed to SetDeleteAfterRead before the message is fetched by its own
        // id.
        gmail.SetDeleteAfterRead(overwriteFiles);
        gmail.SetMessageFilter(mInfo.Server);
        gmail.Retrieve();
        gmail.Skip();
        if (!ApiHelper.IsEmpty(EMLFolder + o_outFolder) && !ApiHelper.IsEmpty(msgid)) {
          ApiHelper.CreateDirectory(EMLFolder + o_outFolder);
          // An existing .eml file is kept unless Overwrite is true; the file gets the header text
          // with the message text appended.
          if (overwriteFiles || !ApiHelper.FileExists(EMLFolder + o_outFolder + msgid + ".eml")) {
            ApiHelper.WriteFile(Context, gmail.GetTo(), EMLFolder + o_outFolder + msgid + ".eml");
            ApiHelper.AppendFile(Context, gmail.GetMessageFrom(), EMLFolder + o_outFolder + msgid + ".eml", true);
          }
        }

        Context.SetOutput("headers", gmail.GetTo());

        string messagedata = gmail.GetMessageFrom();
        string assembledData;

        // Same body choice as GetMessage: the text part found by AddMessagePart if it has content,
        // else the whole message text; bodyPartId holds the last such part seen during the fetch
        // above.
        if (bodyPartId.Equals("")) {
          assembledData = messagedata;
        } else {
          gmail.AddRecipient(bodyPartId);
          if (!gmail.GetMessageFrom().Equals("")) {
            assembledData = gmail.GetMessageFrom();
          } else {
            assembledData = messagedata;
          }
        }

        // Only parts with a file name are downloaded: without AttachmentFolder the data is kept as
        // Base64 in the part's tag, with it the part is written to a file named by
        // GetLocalPartName and the tag records the folder.
        if (downloadAttachments) {
          int size = mInfo.Options.GetCount();
          for (int j = 0; j < size; j++) {
            FileEntry part = (FileEntry)mInfo.Options.GetItem(j);
            if (!ApiHelper.IsEmpty(part.Kind)) {
              string attachmentData;
              if (ApiHelper.IsEmpty(AttachmentFolder)) {
                gmail.AddRecipient(part.Name);
                attachmentData = ApiHelper.ToBase64(gmail.GetData());
              } else {
                ApiHelper.CreateDirectory(AttachmentFolder + o_outFolder);
                gmail.SetFolderName(AttachmentFolder + o_outFolder + GetLocalPartName(part.Kind, part.Name));
                attachmentData = "Saved to: " + AttachmentFolder;
                gmail.AddRecipient(part.Name);
                // The target file name is cleared so later part fetches return their data instead
                // of writing a file.
                gmail.SetFolderName("");
              }
              if (!ApiHelper.IsEmpty(attachmentData)) {
                part.SetTag(attachmentData);
              }
            }
          }
        }
        if (messageInfos.IsEmpty()) {
          throw new MelmeTro.RSBException("Error in IMAP.", "Id specified is not valid.");
        }
        // The body and header text are stored in the entry's Proxy, which populateContext outputs
        // as body and headers.
        MailSettings mInfoItem = (MailSettings)messageInfos.GetItem(i);
        mInfoItem.SetProxy(new KeyValue(assembledData, gmail.GetTo()));
      }
    }

    // With pagewisepush the entries are published in stored order, otherwise in reverse.
    pagewisePush = ApiHelper.ToBool(Context.GetInput("pagewisepush"), false);
    if (pagewisePush) {
      for (int i = 0; i < messageInfos.GetCount(); i++) {
        MailSettings info_obj = (MailSettings)messageInfos.GetItem(i);
        populateContext(info_obj);
        string result = info_obj.UserName;
        // Each message is published as its own result named by its subject.
        PublishOutput((result), "Message id " + info_obj.Server + " (" + info_obj.UserName + ")");
      }
    } else {
      // Output the messages from the latest to the oldest.
      for (int i = messageInfos.GetCount() - 1; i >= 0; i--) {
        MailSettings info_obj = (MailSettings)messageInfos.GetItem(i);
        populateContext(info_obj);
        string result = info_obj.UserName;
        PublishOutput((result), "Message id " + info_obj.Server + " (" + info_obj.UserName + ")");
      }
    }
  }
  /// <summary>
  /// Reduce an attachment file name to its last path segment for saving in the attachment folder.
  /// </summary>
  /// <param name="fileName">File name given in the message part</param>
  /// <param name="fallback">Name used when no usable file name remains</param>
  /// <returns>File name without any folder parts</returns>
  private static string GetLocalPartName(string fileName, string fallback) {
    // Keeps the text after the last '/', '\\' or ':', or the whole name when none occurs:
    // "docs\\report.pdf" gives "report.pdf".
    string name = fileName.Substring(fileName.LastIndexOfAny(new char[] { '/', '\\', ':' }) + 1);
    // A name that is blank, "." or ".." after trimming is replaced by the fallback, which callers
    // pass as the part id; "C:" leaves nothing and so takes the fallback.
    if (name.Trim().Length == 0 || name.Trim().Equals(".") || name.Trim().Equals("..")) {
      name = fallback;
    }
    return name;
  }

  /// <summary>
  /// Write the details of a message to the outputs.
  /// </summary>
  /// <param name="info_obj">Message details to output</param>
  private void populateContext(MailSettings info_obj) {
    //if we have an error (empty struct), dont populate any contexts
    if (info_obj == null)
      return;

    // Server holds the message id, UserName the subject and Domain the sender, as the output names
    // show.
    Context.SetOutput("id", info_obj.Server);
    Context.SetOutput("fromname", GetSenderName(info_obj.Domain));
    Context.SetOutput("fromemail", ParseAddress(info_obj.Domain));
    Context.SetOutput("subject", info_obj.UserName);
    Context.SetOutput("date", info_obj.Password);
    Context.SetOutput("size", "" + info_obj.Timeout);
    Context.SetOutput("flags", info_obj.Prefix);
    Context.SetOutput("toname", info_obj.Title);
    Context.SetOutput("toemail", info_obj.Subject);
    Context.SetOutput("ccname", info_obj.Body);
    Context.SetOutput("ccemail", info_obj.Sender);
    Context.SetOutput("attachments", info_obj.Mode);
    // from, to, cc and bcc are output only when non-empty.
    if (!ApiHelper.IsEmpty(info_obj.Domain)) {
      Context.SetOutput("from", info_obj.Domain);
    }
    if (!ApiHelper.IsEmpty(info_obj.Recipient)) {
      Context.SetOutput("to", info_obj.Recipient);
    }
    if (!ApiHelper.IsEmpty(info_obj.CopyTo)) {
      Context.SetOutput("cc", info_obj.CopyTo);
    }
    if (!ApiHelper.IsEmpty(info_obj.BlindCopyTo)) {
      Context.SetOutput("bcc", info_obj.BlindCopyTo);
    }
    if (outputLocation) {
      string location = gmail.GetFolderName();
      // Quotes added when selecting are removed: "\"Inbox\"" becomes "Inbox".
      if (location != null && location.Length >= 2 && location.StartsWith("\"") && location.EndsWith("\"")) {
        location = StringHelper.Slice(location, 1, location.Length - 1);
      }

      Context.SetOutput("location", location);
    }

    if (extendedFetch) {
      if (showLabels) {
        Context.SetOutput("labels", info_obj.ReplyTo);
      }
      if (showThreadId) {
        Context.SetOutput("threadid", info_obj.Label);
      }
      if (showMsgId) {
        Context.SetOutput("msgid", info_obj.Note);
      }
    }
    // Each part adds entries to the repeated part outputs, including attachmentData# with the tag
    // FetchMessages may have set.
    EntryList mlist = info_obj.Options;
    //' Set all attachments.
    for (int i = 0; i < mlist.GetCount(); i++) {
      FileEntry part = (FileEntry)mlist.GetItem(i);
      Context.SetOutput("part:contenttype#", part.Location);
      Context.SetOutput("part:filename#", part.Kind);
      Context.SetOutput("part:id#", part.Name);
      Context.SetOutput("part:size#", "" + part.Size);
      Context.SetOutput("attachmentData#", part.Tag);
    }
    // Proxy holds the header text as Value and the body as Key, as set by FetchMessages.
    if (!ApiHelper.IsEmpty(info_obj.Proxy.Value)) {
      Context.SetOutput("headers", info_obj.Proxy.Value);
    }
    if (!ApiHelper.IsEmpty(info_obj.Proxy.Key)) {
      Context.SetOutput("body", info_obj.Proxy.Key);
    }
    if (!ApiHelper.IsEmpty(messagesToList)) {
      Context.SetOutput("messagestolist", messagesToList);
    }
    // nextpageindex is output only when another page follows.
    if (nextPageIndex > 0) {
      Context.SetOutput("nextpageindex", ApiHelper.IntToString(nextPageIndex));
    }

  }
  /// <summary>
  /// Set the SSL mode used when the input does not specify one.
  /// </summary>
  public void SetSslMode(int val) {
    // The default -1 means the sslmode input alone decides.
    sslModeSetting = val;
  }

  /// <summary>
  /// Set the server used when the input does not specify one.
  /// </summary>
  public void SetServerName(string val) {
    // Also used in the pool key when the server input is empty.
    serverSetting = val;
  }

  /// <summary>
  /// Set the port used when the input does not specify one.
  /// </summary>
  public void SetPortNumber(int val) {
    portSetting = val;
  }

  /// <summary>
  /// Receives a name and value pair from the server.
  /// </summary>
  public void AddNameValue(string type, string name, string value) {
    // Each pair is appended to nameValues; the type argument is not kept.
    TextPair pair = new TextPair(name, value);
    nameValues.Add(pair);
  }

  /// <summary>
  /// Receives the name of a mailbox while listing mailboxes.
  /// </summary>
  public void AddMailboxName(string mailbox, string separator, string flags) {
    // Only the name is kept; separator and flags are dropped.
    mailboxNames.Add(mailbox);
  }

  /// <summary>
  /// Receives the information of a message in a search or message listing and stores it with its parts.
  /// </summary>
  public void AddMessageEntry(string messageId, string subject, string messageDate, string from, string flags, long size, string msgId, string threadId, string labels) {
    // Entries are skipped during GetMessage and once maxItems entries exist; a maxItems of zero or
    // less never stops them.
    if (!ignoreMessageInfo && !(maxItems > 0 && messageInfoCount >= maxItems)) {
      EntryList parts = new EntryList();
      // The entry gets its own copy of the parts, since messageParts is cleared below for the next
      // message.
      for (int i = 0; i < messageParts.GetCount(); i++) {
        parts.Add(messageParts.GetItem(i));
      }
      string toNames = "";
      string toEmails = "";
      string ccNames = "";
      string ccEmails = "";
      string tos = "";
      string ccs = "";
      string bccs = "";
      // Recipients come from the component's current header entries with the same 0 To, 1 Cc, 2
      // Bcc classification as GetMessage; names and addresses are joined with ", ", and the
      // separator is decided by the address list so both lists stay aligned even when a name is
      // empty.
      for (int i = 0; i < gmail.GetHeaderCount(); i++) {
        if (gmail.GetHeaderLength(i) == 0) {
          if (!toEmails.Equals("")) {
            toNames = toNames + ", ";
            toEmails = toEmails + ", ";
          }
          toNames = toNames + gmail.GetHeaderValue(i);
          toEmails = toEmails + gmail.GetHeaderName(i);
        } else if (gmail.GetHeaderLength(i) == 1) {
          if (!ccEmails.Equals("")) {
            ccNames = ccNames + ", ";
            ccEmails = ccEmails + ", ";
          }
          ccNames = ccNames + gmail.GetHeaderValue(i);
          ccEmails = ccEmails + gmail.GetHeaderName(i);
        }
        switch (gmail.GetHeaderLength(i)) {
          case 0:
            if (tos.Length > 0) {
              tos += "; ";
            }
            if (gmail.GetHeaderValue(i).Length > 0) {
              tos = tos + "\"" + gmail.GetHeaderValue(i) + "\" <" + gmail.GetHeaderName(i) + ">";
            } else {
              tos += gmail.GetHeaderName(i);
            }
            break;
          case 1:
            if (ccs.Length > 0) {
              ccs += "; ";
            }
            if (gmail.GetHeaderValue(i).Length > 0) {
              ccs = ccs + "\"" + gmail.GetHeaderValue(i) + "\" <" + gmail.GetHeaderName(i) + ">";
            } else {
              ccs += gmail.GetHeaderName(i);
            }
            break;
          case 2:
            if (bccs.Length > 0) {
              bccs += "; ";
            }
            if (gmail.GetHeaderValue(i).Length > 0) {
              bccs = bccs + "\"" + gmail.GetHeaderValue(i) + "\" <" + gmail.GetHeaderName(i) + ">";
            } else {
              bccs += gmail.GetHeaderName(i);
            }
            break;
        }

      }
      // The entry gets pendingAttachments and the copied parts together with the recipient strings
      // built above.
      MailSettings mInfo = new MailSettings(messageId, subject, messageDate, from, flags, size, pendingAttachments, parts, toNames, toEmails, ccNames, ccEmails, tos, ccs, bccs, labels, threadId, msgId);
      messageInfos.Add(mInfo);
      // Clearing here makes pendingAttachments and messageParts start empty for the next message
      // reported.
      pendingAttachments = "";
      messageParts.Clear();
      messageInfoCount++;

    }
  }

  /// <summary>
  /// Receives the detailed information of a message part.
  /// </summary>
  public void AddMessagePartDetailed(string partId, long size, string contentType, string fileName, string contentEncoding, string parameters, string multipartMode, string contentDisposition, string contentDescription) {
    // Disposition and description are dropped; the part is handled as a plain AddMessagePart call.
    AddMessagePart(partId, size, contentType, fileName, contentEncoding, parameters, multipartMode);
  }

  /// <summary>
  /// Receives the information of a message part in a search or message listing.
  /// </summary>
  /// <param name="partId">Part ID corresponding to this attachment.</param>
  /// <param name="size">The size in bytes of this part.</param>
  /// <param name="contentType">MIME content type of the part.</param>
  /// <param name="fileName">Filename of the attachment to the message.</param>
  public void AddMessagePart(string partId, long size, string contentType, string fileName, string contentEncoding, string parameters, string multipartMode) {
    // A part is recorded during listings, or otherwise only when fetchAllParts is false and it
    // matches the requested part id or file name; with fetchAllParts true and no listing nothing
    // is recorded.
    if (listingMessages || (!fetchAllParts &&
      (StringHelper.AreEqual(partId, this.partId) || StringHelper.AreEqual(fileName, partFileName)))) {
      // The matched part's id replaces the requested one, so a match by file name makes
      // GetMessagePart fetch this part.
      this.partId = partId;
      FileEntry part = new FileEntry(partId, size, contentType, fileName);
      messageParts.Add(part);
      // Unnamed text/plain or text/html parts, in any letter case, become the body part, the last
      // one winning: parts 1 text/plain and 2 text/html leave bodyPartId "2".
      if (fileName.Equals("")) {
        if (contentType.ToLower().Equals("text/plain") || contentType.ToLower().Equals("text/html")) {
          bodyPartId = partId;
        }
      } else {
        // Named parts are appended to pendingAttachments with "; " between names and counted in
        // attachmentCount.
        if (!pendingAttachments.Equals("")) {
          pendingAttachments += "; ";
        }
        pendingAttachments += fileName;
        attachmentCount++;
      }
    }
  }

  /// <summary>
  /// Map the connection inputs, including the Google OAuth token, to the EGMail properties.
  /// </summary>
  /// <param name="context">Task (RSBContext) whose input must be mapped to EGMail properties</param>
  /// <param name="connection">Instance of EGMail whose properties must be set</param>
  private static void ApplyConnectionSettings(MelmeTro.RSBContext context, nsoftware.InGoogle.EGMail connection) {
    // Values come straight from the inputs; OpenConnection afterwards overwrites only those whose
    // inputs were empty with the instance fallbacks.
    connection.SetTimeoutIndex(GetSslMode(context));
    connection.SetSubject(context.GetInput("server"));
    // The port input is converted with GetAsLong and cast to int.
    connection.DeleteMessage((int)MelmeTro.RSBUtils.GetAsLong(context.GetInput("port")));
    connection.SetUseSsl(true);
    if (!ApiHelper.IsEmpty(context.GetInput("email"))) {
      connection.SetCharset(context.GetInput("email"));
    }
    if (!ApiHelper.IsEmpty(context.GetInput("password"))) {
      connection.SetUserName(context.GetInput("password"));
    }
    // A non-empty OAuthAccessToken is passed with a "Bearer " prefix and followed by SetPort(7).
    if (!ApiHelper.IsEmpty(context.GetInput("OAuthAccessToken"))) {
      connection.SetServer("Bearer " + context.GetInput("OAuthAccessToken"));
      connection.SetPort(7);
    }
    // int.Parse throws for a missing or non-numeric timeout, so the timeout input is required; the
    // action's catch wraps that in OperationException.
    int timeout = int.Parse(context.GetInput("timeout"));
    connection.SetTimeout(timeout);
    // Proxy settings apply only when a proxy server is given; the proxy type input must then be
    // present, since it is lowercased directly, and an unrecognised type leaves the type
    // unchanged.
    if (!ApiHelper.IsEmpty(context.GetInput(CommonConstants.ProxyServerKey))) {
      connection.Send();
      connection.AddAttachment(context.GetInput(CommonConstants.ProxyServerKey));
      if (context.GetInput(CommonConstants.ProxyTypeKey).ToLower().Equals("none")) {
        connection.RemoveAttachmentAt(CommonConstants.ProxyTypeNone);
      } else if (context.GetInput(CommonConstants.ProxyTypeKey).ToLower().Equals("tunnel")) {
        connection.RemoveAttachmentAt(CommonConstants.ProxyTypeTunnel);
      } else if (context.GetInput(CommonConstants.ProxyTypeKey).ToLower().Equals("socks4")) {
        connection.RemoveAttachmentAt(CommonConstants.ProxyTypeSocks4);
      } else if (context.GetInput(CommonConstants.ProxyTypeKey).ToLower().Equals("socks5")) {
        connection.RemoveAttachmentAt(CommonConstants.ProxyTypeSocks5);
      }

      // Proxy port, user and password are set only when given.
      if (!ApiHelper.IsEmpty(context.GetInput(CommonConstants.ProxyPortKey))) {
        connection.SetAttachmentIndex((int)MelmeTro.RSBUtils.GetAsLong(context.GetInput(CommonConstants.ProxyPortKey)));
      }
      if (!ApiHelper.IsEmpty(context.GetInput(CommonConstants.ProxyUserKey))) {
        connection.SetAttachmentName(context.GetInput(CommonConstants.ProxyUserKey));
      }
      if (!ApiHelper.IsEmpty(context.GetInput(CommonConstants.ProxyPasswordKey))) {
        connection.RemoveAttachment(context.GetInput(CommonConstants.ProxyPasswordKey));
      }
    }
    // Check to see if there is an log file defined to record to,
    // add that configuration option if so.
    string recorder = context.GetInput("recordtofile");
    if (!ApiHelper.IsEmpty(recorder)) {
      // The recording path is wrapped in double quotes inside the configuration string.
      connection.Decode("RecordToFile=\"" + recorder + "\"");
    }
    // Each other-settings entry is passed on as its own configuration string, in input order.
    if ((context.GetInputCount(CommonConstants.OtherSettingsKey) > 0)) {
      int custcount = context.GetInputItem().GetAttrCount(CommonConstants.OtherSettingsKey);
      for (int i = 0; i < custcount; i++) {

        connection.Decode(context.GetInput(CommonConstants.OtherSettingsKey, i));
      }
    }
  }

  /// <summary>
  /// Used to determine sslMode for google 
  /// </summary>
  /// <param name="context">Task with sslMode details</param>
  /// <returns>sslMode value</returns>
  private static int GetSslMode(MelmeTro.RSBContext context) {
    string int0 = context.GetInput("sslmode");
    string port = context.GetInput("port");
    int sslMode;
    // Port 993 forces implicit SSL whatever sslmode says; otherwise explicit, implicit and none
    // match case-insensitively, any other sslmode means automatic and no sslmode means none.
    // Example: port 143 with sslmode "TLS" gives SslModeAutomatic.
    if (port != null && !port.Equals("") && port.Equals("993")) {
      sslMode = CommonConstants.SslModeImplicit;
    } else if (int0 != null) {
      if (int0.ToLower().Equals("explicit")) {
        sslMode = CommonConstants.SslModeExplicit;
      } else if (int0.ToLower().Equals("implicit")) {
        sslMode = CommonConstants.SslModeImplicit;
      } else if (int0.ToLower().Equals("none")) {
        sslMode = CommonConstants.SslModeNone;
      } else {
        sslMode = CommonConstants.SslModeAutomatic;
      }
    } else {
      sslMode = CommonConstants.SslModeNone;
    }

    return sslMode;
  }

  /// <summary>
  /// Events the actions do not use are accepted and ignored.
  /// </summary>
  public void FireConnectionStatus(string connectionEvent, int statusCode, string description) {
  }

  public void FireEndTransfer(int direction) {
  }

  public void FireError(int errorCode, string description) {
  }

  public void FireInfo(string name, string value) {
  }

  public void LogMessage(int logLevel, string message) {
    // The component's log level is used as WriteLog's event type, so levels 0, 1 and 2 get the
    // Client, Server and Status prefixes.
    WriteLog(Context, logLevel, message);
  }

  public void FireStartTransfer(int direction) {
  }

  public void FireProgress(int direction, long bytesTransferred, int percentDone, string text) {
  }

  /// <summary>
  /// Pool of connections keyed by GetConnectionKey plus an optional numeric suffix, shared by all
  /// instances.
  /// </summary>
  private static QueryParameters connections = new QueryParameters();
  /// <summary>
  /// Connections currently claimed by an action; AcquireConnection skips them and CloseConnection
  /// releases them.
  /// </summary>
  private static HashSet<nsoftware.InGoogle.EGMail> busyConnections = new HashSet<nsoftware.InGoogle.EGMail>();
  /// <summary>
  /// Guards connections and busyConnections; every pool scan and change in this class takes it.
  /// </summary>
  private static object connectionLock = new object();
}
}
