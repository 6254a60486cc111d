/*
 * Describes the columns of a mail table as rows of metadata: Exec sets up the connection from the
 * request's input, then emits twenty-one fixed column rows. Each row echoes the requested
 * TableName and gives ColumnName, SystemDataType, IsReadOnly and a Description. Info returns a
 * constant rsb:info block that depends on no state. The column list, types and flags are
 * hard-coded, so the output does not depend on anything the connection returns. Adding, removing
 * or reordering a column means editing the matching SetOutput/PushItem block.
 */
using System;
using System.Text;
using App.Pairs;
using MelmeTro;
using SB=System.Text.StringBuilder;

namespace MelmeTro {
namespace GmailadoOps
{
	/// <summary>
	/// Operation: GmailadoOps.SysTableColumns<br/>
	/// </summary>
	public class SysTableColumns : RSBOperation
	{
		/// <summary>
		/// Holds the context handed to Exec so that its calls act on the current request; Info does
		/// not read it, and it stays unset until Exec runs.
		/// </summary>
		public RSBContext context;
		/// <summary>
		/// Builds the metadata string by appending fixed fragments in order, so the result is the
		/// same on every call; the markup has to stay balanced if a fragment is edited.
		/// </summary>
		public string Info()
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<rsb:info");
			sb.Append("                     desc='Gets table names by listing sheets available for each spreadsheet, after first setting up the connection.'>");
			sb.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
			sb.Append("<output name='id'             desc='Id of the returned entity.' />");
			sb.Append("<output name='*'              desc='Entities may be returned with many values.' />");
			sb.Append("</rsb:info>");
			string info = sb.ToString();
			return info;
		}

		/// <summary>
		/// The connection is set up first, and only then are rows pushed, one per column in the
		/// order written here, which is the order a caller receives them.
		/// </summary>
		public void Exec(RSBContext rsbc) {
			this.context=rsbc;
			// A separate item is built from the input item, and that item is what the connection
			// setup and every TableName lookup below read.
			RSBItem codeInputAttributes = context.CreateItem();
			codeInputAttributes.CopyFrom(context.GetInputItem());
			// If this call throws, no column row has been pushed yet.
			Connection.SetupConnection(context,codeInputAttributes);

			// Id is the key column: it is the only row that sets IsKey, and the only one that sets
			// no Required value.
			context.SetOutput("ColumnName",	"Id");
			// Every row copies TableName from the same input item, so all rows name the table the
			// caller asked about.
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"true");
			context.SetOutput("IsKey",	"true");
			context.SetOutput("Description",	"The primary key of the table.");
			// PushItem closes each block, and the same set-then-push pattern repeats for every
			// column below.
			context.PushItem();

			// Mailbox is marked writable, which matches its description that updating it moves the
			// message to another mailbox.
			context.SetOutput("ColumnName",	"Mailbox");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"false");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"The current mailbox that the item is listed in. Updating this value will move the message to a new mailbox.");
			context.PushItem();

			context.SetOutput("ColumnName",	"Subject");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"false");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"The subject of the current message.");
			context.PushItem();

			// From is read-only, while the recipient columns To, CC and BCC that follow are
			// writable.
			context.SetOutput("ColumnName",	"From");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"true");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"The sender name and email address of the current message.");
			context.PushItem();

			context.SetOutput("ColumnName",	"To");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"false");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"A semicolon-separated list of the names and email addresses of the recipients.");
			context.PushItem();

			context.SetOutput("ColumnName",	"CC");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"false");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"A semicolon-separated list of the names and email addresses of the CCed recipients.");
			context.PushItem();

			context.SetOutput("ColumnName",	"BCC");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"false");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"A semicolon-separated list of the names and email addresses of the BCCed recipients. This field is only applicable for sent mail.");
			context.PushItem();

			// Date is the only column typed datetime; every other row reports string.
			context.SetOutput("ColumnName",	"Date");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"datetime");
			context.SetOutput("IsReadOnly",	"true");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"The date and time the current message was sent.");
			context.PushItem();

			// MessageBody and Headers state the single-Id restriction only in their Description
			// text; nothing in this method checks it.
			context.SetOutput("ColumnName",	"MessageBody");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"false");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"The message body. This field can only be set if you specify a single Id in SELECT.");
			context.PushItem();

			context.SetOutput("ColumnName",	"Attachments");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"false");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"A semicolon-separated list of the attachment file names (with the path specified if reading from a file) included in the message.");
			context.PushItem();

			// AttachmentData depends on Attachments, since its description requires the file name
			// there, so the two rows are meant to be read together.
			context.SetOutput("ColumnName",	"AttachmentData");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"false");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"A semicolon-separated list of the base-64-encoded attachment data included in the message. The file name in the Attachments field must also be specified to use this field.");
			context.PushItem();

			// Size is reported with type string even though its value is a byte count.
			context.SetOutput("ColumnName",	"Size");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"true");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"The size in bytes of the current message.");
			context.PushItem();

			context.SetOutput("ColumnName",	"Flags");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"false");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"The flags set on the current message.");
			context.PushItem();

			// Labels is writable and space-separated, unlike the semicolon-separated recipient and
			// attachment lists.
			context.SetOutput("ColumnName",	"Labels");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"false");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"The labels of the message, separated by spaces. Gmail treats labels as mailboxes.");
			context.PushItem();

			// ThreadId and MsgId are read-only identifiers; several messages can share a ThreadId,
			// and only MsgId is described as globally unique.
			context.SetOutput("ColumnName",	"ThreadId");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"true");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"The Gmail thread Id associated with the current message. Several messages may have the same thread Id.");
			context.PushItem();

			context.SetOutput("ColumnName",	"MsgId");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"true");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"The Gmail message Id associated with the current message. This is a globally unique Id assigned by Google separate from the IMAP Id/UID.");
			context.PushItem();

			// The four Part columns describe individual message parts and are all read-only
			// strings.
			context.SetOutput("ColumnName",	"PartIds");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"true");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"The Id of the message part.");
			context.PushItem();

			context.SetOutput("ColumnName",	"PartFilenames");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"true");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"The file name of the message part.");
			context.PushItem();

			context.SetOutput("ColumnName",	"PartContentTypes");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"true");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"The content type of the message part.");
			context.PushItem();

			context.SetOutput("ColumnName",	"PartSizes");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"true");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"The size of the message part.");
			context.PushItem();

			// Headers is the last of the twenty-one rows, and Exec returns right after this push.
			context.SetOutput("ColumnName",	"Headers");
			context.SetOutput("TableName",	codeInputAttributes.GetAttr("TableName"));
			context.SetOutput("SystemDataType",	"string");
			context.SetOutput("IsReadOnly",	"true");
			context.SetOutput("Required",	"false");
			context.SetOutput("Description",	"The message headers for the specified mail message. This field is only available if you specify a single Id in SELECT.");
			context.PushItem();
		}
	}	
}

}
