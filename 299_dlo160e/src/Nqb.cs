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
/// Holds a IMAP mailboxes request, which is used to perform server-side calls.
/// </summary>
/// <remarks>
/// Holds a IMAP mailbox request, which is used to perform server-side calls.
/// </remarks>
internal class Nqb : Nqh, mG, EE {
  public string h() {
    string err = "";
    return err;
  }

  /// <summary>
  /// Executes a mailbox request.
  /// </summary>
  /// <remarks>
  /// Used internally to control request execution.
  /// </remarks>
  public void sj(Nmx request) {
    
    this.Gr(request);

    // Only IMAP has real mailboxes. Any other protocol answers a Get with one fixed Inbox row
    // whose counts are zero, and rejects every other action.
    if (NKu.x(bme, "IMAP")) {
      this.BuildMailboxRequest();
    } else {
      if (a.Equals("Get")) {
        v.hh("Id", "Inbox");
        v.hh("Mailbox", "Inbox");
        v.hh("MessagesCount", "0");
        v.hh("RecentMessagesCount", "0");
        // The fixed Inbox row is emitted before GQ runs, and bmd is never set on this path, so no
        // server call is made.
        v.QG();
      } else {
        throw NVh.g("Mailboxes", "POP does not support mailboxes. Only INBOX is available.", new object[]{});
      }
    }

    GQ();

    // bmd stays null when no server request was built.
    if (bmd != null) {
      v.sI(bmd, o, this);
    }
  }

  /// <summary>
  /// Generates a RequestObject.
  /// </summary>
  /// <remarks>
  /// Used internally to create a request for SELECT, INSERT, UPDATE and DELETE.
  /// </remarks>
  protected internal void BuildMailboxRequest() {
    // Get maps to SELECT, Post to INSERT, Merge to UPDATE and Delete to DELETE. Any other action
    // throws.
    if (!a.Equals("Get")) {
      if (!a.Equals("Post")) {
        if (!a.Equals("Merge")) {
          if (!a.Equals("Delete")) {
            throw NhG.E("Mailboxes", "Action not supported. You must execute SELECT, UPDATE, INSERT, or DELETE.", new object[]{});
          } else {
            base.q = "imapDeleteMailbox";
            bmd = new NVr();
            // The delete target is taken from Id only when the Mailbox value is rejected by GV.BO.
            if (GV.BO(v.Qt("Mailbox"))) {
              o.vs("mailbox", o.QZ("Id"));
            }
          }
        } else {
          // A rename needs the new name from Mailbox. Id holds the current name.
          if (GV.BO(v.Qt("Mailbox"))) {
            throw NhG.E("Mailboxes", "You must specify a new mailbox name.", new object[]{});
          } else {
            base.q = "imapRenameMailbox";
            o.vs("newname", o.QZ("Mailbox"));
            o.vs("mailbox", o.QZ("Id"));
          }
        }
      } else {
        base.q = "imapCreateMailbox";
        bmd = new NVl();
      }
    } else {
      // With an Id, only that mailbox is described. Without one, the mailboxes are listed,
      // filtered by the Mailbox value, or by "*" to match all of them.
      if (!GV.BO(v.Qt("Id"))) {
        base.q = "imapGetMailboxInfo";
        bmd = new Nhm();
        o.vs("mailbox", v.Qt("Id"));
      } else {
        base.q = "imapListMailboxes";
        bmd = new Nht();
        if (!GV.BO(v.Qt("Mailbox"))) {
          o.vs("searchcriteria", v.Qt("Mailbox"));
        } else {
          o.vs("searchcriteria", "*");
        }
        o.vs("outputMailboxOnly", "true");
      }
    }
  }

  /// <summary>
  /// Transform the raw string response from the data provider to enumeration of RequestObjects
  /// </summary>
  /// <remarks>
  /// Used internally to parse requests into RequestObjects for production.
  /// </remarks>
  public void eF(NGh o) {

    // After imapCreateMailbox succeeds, the Mailbox value from the request is written into the
    // response row, because the create response is not shown to carry the mailbox name.
    if (base.q.Equals("imapCreateMailbox") && !GV.BO(o.QZ("success")) && GV.R(o.QZ("success"), false)) {
      o.vs("Mailbox", v.Qt("Mailbox"));
    }

    // This runs for every response. For example, a response "mailbox" value is copied into "Id",
    // "messages" into "MessagesCount" and "recent" into "RecentMessagesCount".
    Nqb.CopyColumns(o, imapColumns, mailboxColumns);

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
    v.QG();

  }

  /// <summary>
  /// Converts data in DataRow a NGh to the correct names and values
  /// </summary>
  /// <remarks>
  /// Used internally to convert response into the correct column names.
  /// </remarks>
  protected internal static void CopyColumns(NGh row, string[] sourceNames, string[] targetNames) {
    // sourceNames and targetNames are matched by index, so both arrays must have the same length
    // and order. A source that GV.BO rejects is skipped, so the target column keeps its earlier
    // value.
    for (int i = 0; i < sourceNames.Length; i++) {
      // If the names differ only by case, nothing is copied, since writing would only set the same
      // column again.
      if (GV.BO(row.QZ(sourceNames[i])) || sourceNames[i].ToLower().Equals(targetNames[i].ToLower())) {
        // do nothing
      } else {
        row.vs(targetNames[i], row.QZ(sourceNames[i]));
      }
    }
  }

  /// <summary>
  /// The column names of the mailboxes table.
  /// </summary>
  /// <remarks>
  /// Used internally to parse response correctly.
  /// </remarks>
  protected internal string[] mailboxColumns = { "Id", "MessagesCount", "RecentMessagesCount" };

  /// <summary>
  /// The columns returned by IMAP when querying mailboxes.
  /// </summary>
  /// <remarks>
  /// Used internally.
  /// </remarks>
  protected internal string[] imapColumns = { "mailbox", "messages", "recent" };
  
}

}
