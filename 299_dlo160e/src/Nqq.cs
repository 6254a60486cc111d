/*
 * Emits the column metadata of a mail messages table, one row per column, in a fixed order. sj
 * reads the requested table name and builds a ColumnInfo for each column, and AddColumn writes its
 * fields into v and closes the row with QG. Rows from SearchCriteria onward are pseudo columns
 * with empty descriptions, and several of them share names with options that Nql reads
 * (ItemsPerPage, IsHTML, ShowLabels, UIDMode, Overwrite).
 */
using System;
using System.Data.Common;
using System.Windows.Forms;

using EvdeFen;
using EvdeFen.Data;

using dlo;

namespace dlo160e {
/// <summary>
/// Generates the column metadata for mail tables.
/// </summary>
/// <remarks>
/// Generates the column metadata for mail tables.
/// </remarks>
internal class Nqq : Nqh, mG {
  public string h() {
    string err = "";
    return err;
  }

  /// <summary>
  /// Adds the metadata of a column to the output.
  /// </summary>
  private void AddColumn(Nqq.ColumnInfo column) {
    
    // The bool fields are written as "" + bool, so they come out as "True" or "False".
    v.hh("TableName", column.TableName);
    v.hh("ColumnName", column.Name);
    v.hh("SystemDataType", column.DataType);
    v.hh("IsReadOnly", "" + column.IsReadOnly);
    v.hh("IsKey", "" + column.IsKey);
    v.hh("Description", column.Description);
    v.hh("Values", column.Values);
    // The category goes under the key held in Nqh.J, not a literal name. It can be null, "basic"
    // or "imap".
    v.hh(Nqh.J, column.Category);
    v.hh("IsPseudoColumn", "" + column.IsPseudoColumn);

    // Only AttachmentData gets a ColumnSize value. No other row writes one.
    if (column.Name.Equals("AttachmentData")) {
      v.hh("ColumnSize", "10000");
    }

    // QG ends each column's row, so every AddColumn call yields one metadata row.
    v.QG();

  }

  /// <summary>
  /// Produces the column metadata of the mail table.
  /// </summary>
  /// <remarks>
  /// Used internally to control request execution.
  /// </remarks>
  public void sj(Nmx request) {
    // As in the other request classes, Gr runs before v is read.
    this.Gr(request);

    // The same table name goes on every emitted row.
    string tablename = v.Qt("tablename");

    // Id is the only column marked as a key, and it is read-only.
    ColumnInfo column = new ColumnInfo("Id", tablename, "string", true, true, "The primary key of the table.", null, null, false);
    AddColumn(column);

    // Writable. In Nql, an UPDATE of Mailbox becomes an imapMove to the new name.
    column = new ColumnInfo("Mailbox", tablename, "string", false, false, "The current mailbox that the item is listed in. Updating this value will move the message to a new mailbox.", null, null, false);
    AddColumn(column);

    column = new ColumnInfo("Subject", tablename, "string", false, false, "The subject of the current message.", null, "basic", false);
    AddColumn(column);

    // From is read-only. Nql still reduces a value of the form Name <address> to the address when
    // it reads rows.
    column = new ColumnInfo("From", tablename, "string", true, false, "The sender name and email address of the current message.", null, "basic", false);
    AddColumn(column);

    column = new ColumnInfo("To", tablename, "string", false, false, "A semicolon-separated list of the names and email addresses of the recipients.", null, "basic", false);
    AddColumn(column);

    column = new ColumnInfo("CC", tablename, "string", false, false, "A semicolon-separated list of the names and email addresses of the CCed recipients.", null, "basic", false);
    AddColumn(column);

    column = new ColumnInfo("BCC", tablename, "string", false, false, "A semicolon-separated list of the names and email addresses of the BCCed recipients. This field is only applicable for sent mail.", null, "basic", false);
    AddColumn(column);

    // Date is the only column typed datetime. All the others are string.
    column = new ColumnInfo("Date", tablename, "datetime", true, false, "The date and time the current message was sent.", null, "imap", false);
    AddColumn(column);

    column = new ColumnInfo("MessageBody", tablename, "string", false, false, "The message body. This field can only be set if you specify a single Id in SELECT.", null, "basic", false);
    AddColumn(column);

    column = new ColumnInfo("Attachments", tablename, "string", false, false, "A semicolon-separated list of the attachment file names (with the path specified if reading from a file) included in the message.", null, "imap", false);
    AddColumn(column);

    // Nql requires that the number of items here matches the number of Attachments names.
    column = new ColumnInfo("AttachmentData", tablename, "string", false, false, "A semicolon-separated list of the base-64-encoded attachment data included in the message. The file name in the Attachments field must also be specified to use this field.", null, null, false);
    AddColumn(column);

    column = new ColumnInfo("Size", tablename, "string", true, false, "The size in bytes of the current message.", null, null, false);
    AddColumn(column);

    // The listed values are the flag names. On UPDATE, Nql prefixes each given flag with a
    // backslash.
    column = new ColumnInfo("Flags", tablename, "string", false, false, "The flags set on the current message.", "ANSWERED,DELETED,DRAFT,FLAGGED,NEW,OLD,RECENT,SEEN,UNANSWERED,UNDELETED,UNDRAFT,UNFLAGGED,UNSEEN", "imap", false);
    AddColumn(column);

    // Nql accepts a Labels UPDATE only when isgmailspecial is set, so the update works only for
    // Gmail accounts.
    column = new ColumnInfo("Labels", tablename, "string", false, false, "The labels of the message, separated by spaces. Gmail treats labels as mailboxes.", null, "imap", false);
    AddColumn(column);

    column = new ColumnInfo("ThreadId", tablename, "string", true, false, "The Gmail thread Id associated with the current message. Several messages may have the same thread Id.", null, "imap", false);
    AddColumn(column);

    column = new ColumnInfo("MsgId", tablename, "string", true, false, "The Gmail message Id associated with the current message. This is a globally unique Id assigned by Google separate from the IMAP Id/UID.", null, "imap", false);
    AddColumn(column);

    // The four Part columns are read-only. Nql splits and rejoins them as semicolon lists.
    column = new ColumnInfo("PartIds", tablename, "string", true, false, "The Id of the message part.", null, null, false);
    AddColumn(column);

    column = new ColumnInfo("PartFilenames", tablename, "string", true, false, "The file name of the message part.", null, null, false);
    AddColumn(column);

    column = new ColumnInfo("PartContentTypes", tablename, "string", true, false, "The content type of the message part.", null, null, false);
    AddColumn(column);

    column = new ColumnInfo("PartSizes", tablename, "string", true, false, "The size of the message part.", null, null, false);
    AddColumn(column);

    column = new ColumnInfo("Headers", tablename, "string", true, false, "The message headers for the specified mail message. This field is only available if you specify a single Id in SELECT.", null, null, false);
    AddColumn(column);

    // The pseudo columns start here and run to the end of the list. All have empty descriptions
    // and no category.
    column = new ColumnInfo("SearchCriteria", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

    column = new ColumnInfo("ItemsPerPage", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

    column = new ColumnInfo("IsHTML", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

    column = new ColumnInfo("Importance", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

    column = new ColumnInfo("Priority", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

    column = new ColumnInfo("Sensitivity", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

    column = new ColumnInfo("DeliveryNotification", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

    column = new ColumnInfo("ReadReceipt", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

    column = new ColumnInfo("ShowLabels", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

    column = new ColumnInfo("ShowThreadId", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

    column = new ColumnInfo("ShowMsgId", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

    column = new ColumnInfo("UIDMode", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

    column = new ColumnInfo("HasAttachments", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

    column = new ColumnInfo("DownloadAttachments", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

    column = new ColumnInfo("AttachmentFolder", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

    column = new ColumnInfo("EMLFolder", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

    column = new ColumnInfo("Overwrite", tablename, "string", false, false, "", null, null, true);
    AddColumn(column);

  }

  /// <summary>
  /// Holds the metadata of a single column.
  /// </summary>
  /// <remarks>
  /// Used internally to control request execution.
  /// </remarks>
  internal sealed class ColumnInfo {
  
    /// <summary>
    /// Creates a new instance of the ColumnInfo class using specified parameters.
    /// </summary>
    public ColumnInfo(String name, String tableName, String dataType, bool isReadOnly, bool isKey, String description, String values, String category, bool isPseudoColumn) {
      // The constructor sets all nine fields, so the field initialisers below never survive
      // construction.
      this.Name = name;
      this.TableName = tableName;
      this.DataType = dataType;
      this.IsReadOnly = isReadOnly;
      this.IsKey = isKey;
      this.Description = description;
      this.Values = values;
      this.Category = category;
      this.IsPseudoColumn = isPseudoColumn;
    }

    public String Name = "";
    public String TableName = "";
    public String DataType = "";
    public bool IsReadOnly = true;
    public bool IsKey = false;
    public String Description = "";
    public String Values = "";
    public String Category = "";
    public bool IsPseudoColumn = false;
  }
}

}
