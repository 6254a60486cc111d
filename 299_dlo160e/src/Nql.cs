/*
 * Builds IMAP or POP mail-message requests from a parsed SQL statement and reshapes each response
 * row into the MailMessages columns. sj hands off to BuildRequest. BuildRequest fills the search
 * criteria, settles the paging and option values in o, and lets BuildImapRequest or
 * BuildPopRequest choose the operation name in base.q and the handler in bmd. It then splits the
 * part columns, maps mailbox names and passes everything to v.sI with this object as the row
 * callback. eF reads statementType, includeMessage, downloadAttachments, countType and mailbox, so
 * the build must run before any rows arrive.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Windows.Forms;

using EvdeFen;
using EvdeFen.Data;
using EvdeFen.Sql;

using dlo;

namespace dlo160e {
/// <summary>
/// Holds a IMAP mail request, which is used to perform server-side calls.
/// </summary>
/// <remarks>
/// Holds a IMAP mail request, which is used to perform server-side calls.
/// </remarks>
internal class Nql : Nqh, mG, EE {

  /// <summary>
  /// The names of the message part fields in the response.
  /// </summary>
  /// <remarks>
  /// Used internally.
  /// </remarks>
  protected internal static string[] partFields = { "part:filename", "AttachmentData", "part:contenttype", "part:filename", "part:id", "part:size" };

  /// <summary>
  /// The appropriate column names for MailMessages.
  /// </summary>
  /// <remarks>
  /// Used internally.
  /// </remarks>
  protected internal static string[] partColumns = { "Attachments", "AttachmentData", "PartContentTypes", "PartFilenames", "PartIds", "PartSizes" };

  /// <summary>
  /// The type of the statement being executed.
  /// </summary>
  /// <remarks>
  /// Used internally.
  /// </remarks>
  protected internal StatementType statementType;
  
  /// <summary>
  /// String containing mailbox name. Used for filling the Mailbox column of the results.
  /// </summary>
  /// <remarks>
  /// Used internally.
  /// </remarks>
  protected internal string mailbox = "";

  /// <summary>
  /// String containing which message count of a mailbox is requested.
  /// </summary>
  /// <remarks>
  /// Used internally.
  /// </remarks>
  protected internal string countType = "";

  /// <summary>
  /// Boolean of whether or not to include message body back.
  /// </summary>
  /// <remarks>
  /// Used internally.
  /// </remarks>
  protected internal bool includeMessage = false;
  
  /// <summary>
  /// Boolean of whether or not to download attachments.
  /// </summary>
  /// <remarks>
  /// Used internally.
  /// </remarks>
  protected internal bool downloadAttachments = false;

  /// <summary>
  /// IMAP search criteria to filter search results.
  /// </summary>
  /// <remarks>
  /// Used internally.
  /// </remarks>
  protected internal NqY criteria = null;

  public string h() {
    string err = null;
    return err;
  }

  /// <summary>
  /// Builds and executes the request.
  /// </summary>
  /// <remarks>
  /// Internal function used to build the request.
  /// </remarks>
  public void sj(Nmx request) {
    // All of the setup happens in BuildRequest, including the final v.sI call, so sj adds no steps
    // of its own.
    this.BuildRequest(request);
  }

  /// <summary>
  /// Generates a RequestObject.
  /// </summary>
  /// <remarks>
  /// Used internally to create a request.
  /// </remarks>
  protected internal void BuildRequest(Nmx request) {
    
    // Gr runs before b, o or v is read here, in the same way that sj in Nqb opens with it.
    this.Gr(request);

    SqlStatement st = this.b.GetStatement();

    // A new NqY is made on each build, so criteria from an earlier statement cannot leak into this
    // one.
    criteria = new NqY();

    if (st != null) {
      n = KF.c(v, st.GetTableName());
      criteria.D(n);
    }

    criteria.q(this.b);

    // Stored in a field because BuildImapRequest, BuildPopRequest and eF each branch on it after
    // this method returns.
    statementType = this.b.GetStatementType();
    String next = o.QZ("rows@next");

    // A paging token has the form index or index;list, which is the same shape eF writes into
    // rows@next. For example, "50;3,4" sends the offsets of the first ';' to NKu, so "50" goes
    // under startpageindex and "3,4" under messagestolist. A token with no ';' goes to
    // startpageindex whole.
    if (!GV.BO(next)) {
      if (next.Contains(";")) {
        o.vs("startpageindex", NKu.k(next, 0, next.IndexOf(";")));
        o.vs("messagestolist", NKu.S(next, next.IndexOf(";") + 1));
      } else {
        o.vs("startpageindex", next);
      }
    }

    if (!GV.BO(o.QZ("user"))) {
      // The match ignores case and looks for the text anywhere in the user value. The
      // isgmailspecial flag set here is what later allows a Labels UPDATE.
      if (o.QZ("user").ToLower().Contains("gmail.com") || o.QZ("user").ToLower().Contains("google.com")) {
        o.vs("isgmailspecial", "true");
      }
    }

    if (!GV.BO(o.QZ("EmailService"))) {
      String service = o.QZ("EmailService").ToLower();
      // A service of "gmail" sets isgmailspecial. Any other non-blank service writes FALSE for the
      // Gmail-only display options before they are normalised below.
      if (service.Equals("gmail")) {
        o.vs("isgmailspecial", "true");
      } else {
        o.vs("ShowLabels", "FALSE");
        o.vs("ShowThreadId", "FALSE");
        o.vs("ShowMsgID", "FALSE");
      }
    }

    // When no Mailbox is given, the statement's table value under "table" stands in for it.
    if (GV.BO(o.QZ("Mailbox"))) {
      o.vs("Mailbox", o.QZ("table"));
    }
    
    if (GV.BO(o.QZ("ItemsPerPage"))) {
      // Default page size when the caller gives none.
      o.vs("ItemsPerPage", "25");
    }
    
    // GV.R returns a bool here, because it is used with && below. "" + bool gives "True" or
    // "False", so after ToUpper each option is stored as "TRUE" or "FALSE", with the second
    // argument as the default.
    o.vs("uidmode", ("" + GV.R(o.QZ("uidmode"), false)).ToUpper());
    o.vs("IsHTML", ("" + GV.R(o.QZ("IsHTML"), true)).ToUpper());
    o.vs("ShowLabels", ("" + GV.R(o.QZ("ShowLabels"), true)).ToUpper());
    o.vs("ShowThreadId", ("" + GV.R(o.QZ("ShowThreadId"), true)).ToUpper());
    o.vs("ShowMsgId", ("" + GV.R(o.QZ("ShowMsgId"), true)).ToUpper());
    o.vs("Overwrite", ("" + GV.R(o.QZ("Overwrite"), false)).ToUpper());

    // Only a SELECT can turn includeMessage on here. The protocol builders may still force it to
    // true for a single-message SELECT.
    includeMessage = this.b.GetStatementType() == StatementType.SELECT && GV.R(o.QZ("IncludeMessage"), false);
    downloadAttachments = GV.R(o.QZ("DownloadAttachments"), false);

    // Only IMAP takes count, sort and search values from criteria. Any protocol other than IMAP or
    // POP fails with aZ and builds nothing.
    if (NKu.x(bme, "IMAP")) {
      o.vs("count", criteria.i());
      o.vs("sortcriteria", criteria.L());
      o.vs("searchcriteria", criteria.u());
      BuildImapRequest(o);
    } else if (NKu.x(bme, "POP")) {
      this.BuildPopRequest(o);
    } else {
      throw new aZ("EmailError", "Unsupported protocol: [" + bme + "]. Valid values are IMAP,POP.");
    }

    // Filled from criteria only if nothing set it already. The "1" that the POP single-id SELECT
    // writes therefore survives this step.
    if (GV.BO(o.QZ("maxitems"))) {
      o.vs("maxitems", "" + criteria.A());
    }

    // Turns the semicolon lists in the part columns into indexed values under the part field
    // names. eF joins them back with JoinValues.
    SplitValues(o, partFields, partColumns);

    // parse mailbox
    ResolveMailboxNames();

    // Kept so that eF can fill the Mailbox column when the response has no location.
    if (!GV.BO(o.QZ("Mailbox"))) {
      mailbox = o.QZ("Mailbox");
    }

    GQ();

    // bmd and base.q are whatever the protocol builder picked. For a Count SELECT, bmd is an Nqb.
    v.sI(bmd, o, this);
  }

  /// <summary>
  /// Transform the raw string response from the data provider to enumeration of RequestObjects
  /// </summary>
  /// <remarks>
  /// Used internally to parse requests into RequestObjects for production.
  /// </remarks>
  public void eF(NGh o) {
      // countType is set only by the Count branch of BuildImapRequest. For "allmail" or "unread"
      // the matching server count is copied into count. Any other value writes nothing.
      if (!GV.BO(countType)) {
        if (GV.gE(countType, "allmail")) {
          o.vs("count", o.QZ("messagecount"));
        } else if (GV.gE(countType, "unread")) {
          o.vs("count", o.QZ("unreadmessagecount"));
        }
      } else {

      if (!b.IsStoredProcedure()) {

      // A location value from the response takes priority over the mailbox name remembered from
      // the build.
      if (!GV.BO(v.Qt("location"))) {
        o.vs("Mailbox", v.Qt("location"));
      } else {
        o.vs("Mailbox", mailbox);
      }
      
      // Without a body and without includeMessage, the column carries an explanatory text instead
      // of being left empty.
      if (GV.BO(o.QZ("body")) && !includeMessage) {
        o.vs("MessageBody", "Available when specifying only a single message Id or setting IncludeMessage connection property to true.");
      } else {
        o.vs("MessageBody", o.QZ("body"));
      }
      if (GV.BO(o.QZ("headers")) && !includeMessage) {
        o.vs("Headers", "Available when specifying only a single message Id or setting IncludeMessage connection property to true.");
      }
      // Real AttachmentData is kept only when includeMessage is on and either attachment data came
      // back or downloadAttachments was requested. Otherwise the placeholder text replaces it.
      if (!((o.Ga("AttachmentData") != 0 || downloadAttachments) && includeMessage)) {
        o.vs("AttachmentData", "Available when specifying only a single message Id and DownloadAttachments=true.");
      }
      string mailfrom = o.QZ("from");
      if (!GV.BO(mailfrom) && mailfrom.EndsWith(">")) {
        o.vs("from", NKu.k(mailfrom, mailfrom.IndexOf("<") + 1, mailfrom.Length - 1));
      }
      // Rebuilds the index;list token that BuildRequest splits, so the next page can carry on the
      // same id list.
      if (!GV.BO(o.QZ("nextpageindex"))) {
        if (!GV.BO(o.QZ("messagestolist"))) {
          o.vs("rows@next", o.QZ("nextpageindex") + ";" + o.QZ("messagestolist"));
        } else {
          o.vs("rows@next", o.QZ("nextpageindex"));
        }
      }

      JoinValues(o, partFields, partColumns);

      // Moves part:size and part:filename into size and filename, and drops the source part keys.
      if (base.q.Equals("popGetPart")) {
        if (!GV.BO(o.QZ("part:id"))) {
          o.Gj("part:id");
        }
        if (!GV.BO(o.QZ("part:contenttype"))) {
          o.Gj("part:contenttype");
        }
        if (!GV.BO(o.QZ("part:size"))) {
          o.vs("size", o.QZ("part:size"));
          o.Gj("part:size");
        }
        if (!GV.BO(o.QZ("part:filename"))) {
          o.vs("filename", o.QZ("part:filename"));
          o.Gj("part:filename");
        }
        if (!GV.BO("body")) {
          o.Gj("pop:body");
        }
      }

      } else {
      
      // stored procedure - one message
      String messageId = o.QZ("ggl:messageid");
      // Stored-procedure rows end up reporting only the message id, taken from ggl:messageid.
      v.Qv().Gj(null);
      v.hh("messageid", messageId);

      }
      }
    
    // Every branch, including the count and stored-procedure ones, finishes through this QG call.
    v.QG();

  }
  
  /// <summary>
  /// Chooses base.q and bmd for IMAP from statementType, checking the required columns first. Each
  /// unsupported path throws through NhG.E.
  /// </summary>
  private void BuildImapRequest(NGh o) {
    
    if (statementType == StatementType.SELECT) {
      // A Count column turns the SELECT into a mailbox-info request. The table becomes the Id, and
      // the return skips every other SELECT path.
      if (!GV.BO(o.QZ("Count"))) {
        countType = o.QZ("Count");
        o.vs("Id", o.QZ("table"));
        base.q = "emailadoMailboxes";
        bmd = new Nqb();
        return;
      } else if (!GV.BO(criteria.D())) {
        
        // Ids are expanded only when messagestolist is not already set. A paging token parsed in
        // BuildRequest takes precedence.
        if (GV.BO(o.QZ("messagestolist"))) {
          
        String list = criteria.D();
        
        // Ranges are expanded into single ids. For "1:3,7" the output is "1,2,3,7". A range whose
        // first bound is above its second adds nothing.
        if (list.Contains(":")) {
          String[] idsAsRanges = list.Split(',');
          String newList = "";
          for (int i = 0; i < idsAsRanges.Length; i++) {
            if (idsAsRanges[i].Contains(":")) {
              String[] range = idsAsRanges[i].Split(':');
              for (int j = GV.Bh(range[0]); j <= GV.Bh(range[1]); j++) {
                if (newList.Length > 0) {
                  newList += ",";
                }
                newList += j;
              }
            } else {
              if (newList.Length > 0) {
                newList += ",";
              }
              newList += idsAsRanges[i];
            }
          }
          o.vs("messagestolist", newList);
        } else {
          // A single id with no comma counts as one message, so the full message is requested.
          if (!list.Contains(",")) {
            o.vs("IncludeMessage", "TRUE");
            includeMessage = true;
          }
          o.vs("messagestolist", list);
        }
        
        }
        
        base.q = "imapSearch";
        bmd = new Nhi();
      } else if (!GV.BO(o.QZ("SearchCriteria")) || GV.R(o.QZ("uidmode"), false)) {
        // search specific message or UIDs
        base.q = "imapSearch";
        bmd = new Nhi();
      } else {
        // list all messages
        base.q = "imapListMessages";
        bmd = new Nhu();
      }
    } else if (statementType == StatementType.INSERT || b.IsStoredProcedure()) {

      // Rejects the INSERT only when neither a send (To and Subject) nor a put (Mailbox) is
      // possible.
      if ((GV.BO(o.QZ("To")) || GV.BO(o.QZ("Subject"))) && GV.BO(o.QZ("Mailbox"))) {
        throw NhG.E("MailMessages", "To send an email, you must specify the ToEmail and Subject.  To put an email, you must specify a mailbox.", new object[]{});
      }
      
      if (!GV.BO(o.QZ("To"))) {
        String to = o.QZ("To");
        o.vs("To", GV.HQ(to, ";", ","));
      }

      if (!GV.BO(o.QZ("MessageBody"))) {
        // IsHTML was normalised to "TRUE" or "FALSE" in BuildRequest, so a lower-case compare is
        // enough to choose html or text.
        if (o.QZ("IsHTML").ToLower().Equals("true")) {
          o.vs("html", o.QZ("MessageBody"));
        } else {
          o.vs("text", o.QZ("MessageBody"));
        }
      } else {
        throw NhG.E("MailMessages", "You must specify a MessageBody.", new object[]{});
      }

      // When To and Subject are both present, sending takes priority over putting the message into
      // a Mailbox.
      if (!GV.BO(o.QZ("To")) && !GV.BO(o.QZ("Subject"))) {
        base.q = "smtpSendMessage";
        bmd = new Nhw();
      } else if (!GV.BO(o.QZ("Mailbox"))) {
        // post message
        base.q = "imapPut";
        bmd = new NhE();
      }

      if (!GV.BO(o.QZ("Attachments")) ) {
        // Splits the Attachments list into indexed attachment values, using the same routine as
        // the part columns.
        SplitValues(o, new string[] { "attachment" }, new string[] { "Attachments" });
      }

      if (!GV.BO(o.QZ("AttachmentData")) ) {
        SplitValues(o, new string[] { "attachmentData" }, new string[] { "AttachmentData" });

        // Each attachment name must pair with one data item. For example, two names with three
        // data items throws.
        if (o.Ga("attachment") != o.Ga("attachmentData")) {
          throw NhG.E("MailMessages", "Attachments and AttachmentData must contain the same number of items when specifying attachment data.", new object[]{});
        }
      }

    } else if (statementType == StatementType.UPDATE) {

      // multiple
      if (!GV.BO(v.Qt("Labels")) && !GV.BO(v.Qt("Flags")) || !GV.BO(v.Qt("Mailbox")) && !GV.BO(v.Qt("Labels")) || !GV.BO(v.Qt("Mailbox")) && !GV.BO(v.Qt("Flags"))) {
        // Only one of Labels, Flags or Mailbox may be set in a single UPDATE. Any two together
        // throw.
        throw NhG.E("MailMessages", "You cannot update multiple Labels, Flags, or Mailboxes at the same time.", new object[]{});
      }
      
      if (!GV.BO(v.Qt("Labels"))) {
        
        // Label updates need isgmailspecial, which comes from the user or EmailService checks in
        // BuildRequest.
        if (!GV.R(o.QZ("isgmailspecial"), false)) {
          throw NhG.E("MailMessages", "This feature is limited to use with Google only.", new object[]{});
        }
        
        base.q = "imapSetLabels";
        bmd = new Nhx();

      } else if (!GV.BO(v.Qt("Flags"))) {
        // Each flag gets a backslash prefix and the flags are joined with commas. "Seen,Flagged"
        // becomes "\Seen,\Flagged".
        String[] flags = GV.gd(v.Qt("Flags"), ",");
        NKF flagList = new NKF();
        foreach (String flag in flags) {
          flagList.GY(flagList.i() == 0 ? "\\" + flag : "," + "\\" + flag);
        }
        o.vs("flags", flagList.ToString());
        base.q = "imapSetFlags";
        bmd = new Nhd();

      } else if (!GV.BO(v.Qt("Mailbox"))) {
        base.q = "imapMove";
        bmd = new NhK();
        o.vs("destination", v.Qt("Mailbox"));
        // The source mailbox comes from the statement's table, and the new Mailbox value becomes
        // the destination.
        o.vs("Mailbox", o.QZ("Table"));

        if (GV.BO(o.QZ("Mailbox")) || GV.BO(o.QZ("Id"))) {
          throw NhG.E("MailMessages", "You must specify both the the Message Id of the message you want to move.", new object[]{});
        }
      } else {
        throw NhG.E("MailMessages", "You cannot update this column.", new object[]{});
      }

    } else if (statementType == StatementType.DELETE) {

      // A DELETE needs an Id, so no mailbox-wide delete is ever built here.
      if (GV.BO(v.Qt("Id"))) {
        throw NhG.E("MailMessages", "You must specify the Id of the mail item to delete.", new object[]{});
      }

      base.q = "imapDelete";
      bmd = new NVq();

    } else {
      // what operation was this??
      throw NhG.E("MailMessages", "Action not supported. You must execute SELECT, UPDATE, INSERT, or DELETE.", new object[]{});
    }

  }

  /// <summary>
  /// The POP counterpart of BuildImapRequest. It supports only SELECT, DELETE and sending, and it
  /// has no mailbox, flag or label paths.
  /// </summary>
  private void BuildPopRequest(NGh o) {

    if (statementType == StatementType.SELECT) {
      // An id turns the listing into a fetch of one message starting at that id, with the body
      // included.
      if (!GV.BO(o.QZ("id"))) {
        o.vs("startid", o.QZ("id"));
        o.vs("maxitems", "1");
        o.vs("IncludeMessage", "TRUE");
        includeMessage = true;
      }
      base.q = "popListMessages";
      bmd = new NVc();
      // select all messages or one specific message
    } else if (statementType == StatementType.DELETE) {
      if (GV.BO(v.Qt("Id"))) {
        throw NVh.g("MailMessages", "You must specify the Id of the mail item to delete.", new object[]{});
      }
      base.q = "popDelete";
      bmd = new NVi();

    } else if (statementType == StatementType.INSERT || b.IsStoredProcedure()) {

      // Unlike IMAP, POP has no put path, so To and Subject are always required.
      if (GV.BO(o.QZ("To")) || GV.BO(o.QZ("Subject"))) {
        throw NVh.g("MailMessages", "To send an email, you must specify the ToEmail and Subject.", new object[]{});
      }

      if (!GV.BO(o.QZ("To"))) {
        // replace ; with , for to
        o.vs("To", GV.HQ(o.QZ("To"), ";", ","));
      }

      if (!GV.BO(o.QZ("MessageBody"))) {
        if (o.QZ("IsHTML").ToLower().Equals("true")) {
          o.vs("html", o.QZ("MessageBody"));
        } else {
          o.vs("text", o.QZ("MessageBody"));
        }
      } else {
        throw NVh.g("MailMessages", "You must specify a MessageBody.", new object[]{});
      }

      base.q = "smtpSendMessage";
      bmd = new Nhw();

      if (!GV.BO(o.QZ("Attachments"))) {
        SplitValues(o, new string[] { "attachment" }, new string[] { "Attachments" });
      }

      if (!GV.BO(o.QZ("AttachmentData"))) {
        SplitValues(o, new string[] { "attachmentData" }, new string[] { "AttachmentData" });

        if (o.Ga("attachment") != o.Ga("attachmentData")) {
          throw NVh.g("MailMessages", "Attachments and AttachmentData must contain the same number of items when specifying attachment data.", new object[]{});
        }
      }
    } else {
      throw NVh.g("MailMessages", "Action not supported. You must execute SELECT, INSERT, or DELETE.", new object[]{});
    }
  }

  /// <summary>
  /// Splits semicolon-separated data into indexed values, sets output
  /// </summary>
  /// <remarks>
  /// Used internally to parse attachment data.
  /// </remarks>
  protected internal void SplitValues(NGh o, String[] s, String[] sb) {

    // s and sb are parallel arrays of field and column names. Each non-empty column sb[i] is split
    // on ';', and the trimmed pieces are written to s[i] at index j. "a.txt; b.pdf" gives "a.txt"
    // at 0 and "b.pdf" at 1. For PartFilenames, quotes are removed from each piece.
    for (int i = 0; i < s.Length; i++) {
      
      if (o.Ga(sb[i]) > 0) {

        String[] combined = o.QZ(sb[i]).Split(';');
        for (int j = 0; j < combined.Length; j++) {
          String added = combined[j].Trim();

          if (sb[i].Equals("PartFilenames")) {
            // parse file name
            o.sZ(s[i], GV.HQ(added, "\"", ""), j);
          } else {
            o.sZ(s[i], added, j);
          }
        }

      }
    }

  }

  /// <summary>
  /// Puts element back into single string
  /// </summary>
  /// <remarks>
  /// Used internally to parse attachment data.
  /// </remarks>
  protected internal void JoinValues(NGh o, String[] s, String[] sb) {
    // Reverses SplitValues by joining the indexed values of s[i] with "; " into column sb[i]. A
    // field with no values leaves its column alone. PartFilenames entries are put back in quotes,
    // so "a.txt" and "b.pdf" become "a.txt"; "b.pdf".
    for (int i = 0; i < s.Length; i++) {

      int count = o.Ga(s[i]);
      String resulting = "";
      if (count > 0) {
        for (int j = 0; j < count; j++) {
          if (resulting.Length > 0) {
            resulting += "; ";
          }
          if (sb[i].Equals("PartFilenames")) {
            resulting += "\"" + o.va(s[i], j) + "\"";
          } else {
            resulting += o.va(s[i], j);
          }
        }
        o.vs(sb[i], resulting);
      }
    }
  }

  /// <summary>
  /// Ensure the correct table name values are used
  /// </summary>
  /// <remarks>
  /// Used internally to map mailbox names to their full names.
  /// </remarks>
  protected internal void ResolveMailboxNames() {
    // The mailbox and destination values are compared with each table name through NKu.x. On a
    // match they are replaced with that table's other:FullTableName. Any exception is caught here
    // and leaves the names as they were.
    try {
      TableInfo[] ti = G.GetTables(null, null);
      foreach (TableInfo tinfo in ti) {
        
        String table = tinfo.GetTableName();
        String otable = tinfo.GetExtraInfo("other:FullTableName");

        if (!GV.BO(o.QZ("mailbox"))) {
          String table_request = o.QZ("mailbox");
          if (NKu.x(table_request, table)) {
            o.vs("mailbox", otable);
          }
        }

        if (!GV.BO(o.QZ("destination"))) {
          String table_request = o.QZ("destination");
          if (NKu.x(table_request, table)) {
            o.vs("destination", otable);
          }
        }
      }
    } catch (Exception) { }
  }
}

}
