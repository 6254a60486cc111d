/*
 * Runs Gmail mailbox actions as RSB operations. Exec copies the input into a new item, sets up the
 * connection and checks credentials. It then maps Get, Post, Merge or Delete to a gmailMail*
 * operation name and calls it with itself as the callback. Each result then reaches FireItem,
 * which reads the context and operationName that Exec stored. FireItem renames operation fields to
 * column names and pushes the item, so Exec must run before any FireItem call.
 */
using System;

namespace MelmeTro {
namespace GmailadoOps {

public class Mailboxes : RSBOperation, RSBCallback {
	/// <summary>
	/// Stored by Exec so that FireItem can read inputs and push results.
	/// </summary>
	protected internal RSBContext context;
	/// <summary>
	/// Reset to "" at the start of each Exec; FireItem compares against it.
	/// </summary>
	protected internal string operationName;
	// This is a list of the names of the fields that correspond with the
	// gmailadoOps* operations.
	protected internal string[] columnNames = { "Id", "MessagesCount", "RecentMessagesCount" };
	// This is a list of the opFieldNames for the outputs that need to be changed with
	// the outputs that
	// are sent back from the gmailado*Ops operations.
	protected internal string[] opOutputs = { "mailbox", "messages", "recent" };

	public string Info() {
		App.Pairs.InfoBuilder sb = new App.Pairs.InfoBuilder();
		sb.Append("<rsb:info                     desc='Perform an operation on Gmail Mailboxes.'>");
		sb.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
		sb.Append("<output name='id'             desc='Id of the returned entity.' />");
		sb.Append("<output name='*'              desc='Entities may be returned with many values.' />");
		sb.Append("</rsb:info>");
		return sb.Build();
	}

	public void Exec(RSBContext ctx) {
		operationName = "";
		context = ctx;
		RSBItem opIn = ctx.CreateItem();
		// Attributes set below go on opIn, which is what ctx.Call receives.
		opIn.CopyFrom(ctx.GetInputItem());
		string action = ctx.GetInput("action");
		Connection.SetupConnection(ctx, opIn);
		if (App.Pairs.ApiHelper.IsNullOrEmpty(opIn.GetAttr("Email")))
			throw new RSBException("gmailMailboxes", "You must specify the User connection property to connect to Gmail.");
		// Either a password or an OAuth access token is enough; only both missing is an error.
		if (App.Pairs.ApiHelper.IsNullOrEmpty(opIn.GetAttr("password")) && App.Pairs.ApiHelper.IsNullOrEmpty(opIn.GetAttr("OAuthAccessToken")))
			throw new RSBException("gmailMailboxes", "Please specify the Password property for the corresponding User, or obtain an OAuthAccessToken from the GetOAuthAccessToken stored procedure.");
		if (action.Equals("Get")) {
			Query.SetupQuery(ctx, opIn, "Mailboxes", new string[] { "orderby" });
			// A given Id fetches a single mailbox; otherwise all mailboxes are listed, matched
			// against Mailbox or "*".
			if (!App.Pairs.ApiHelper.IsNullOrEmpty(ctx.GetInput("Id"))) {
				operationName = "gmailMailGetMailboxInfo";
				opIn.SetAttr("mailbox", ctx.GetInput("Id"));
			} else {
				operationName = "gmailMailListMailboxes";
				if (!App.Pairs.ApiHelper.IsNullOrEmpty(ctx.GetInput("Mailbox"))) opIn.SetAttr("searchcriteria", ctx.GetInput("Mailbox"));
				else opIn.SetAttr("searchcriteria", "*");
				opIn.SetAttr("outputMailboxOnly", "true");
			}
		} else if (action.Equals("Post")) {
			operationName = "gmailMailCreateMailbox";
		} else if (action.Equals("Merge")) {
			operationName = "gmailMailRenameMailbox";
			if (App.Pairs.ApiHelper.IsNullOrEmpty(ctx.GetInput("Mailbox"))) throw new App.Pairs.OperationException("You must specify the name of the existing mailbox.");
			if (App.Pairs.ApiHelper.IsNullOrEmpty(ctx.GetInput("NewName"))) throw new App.Pairs.OperationException("You must specify a NewName for the mailbox.");
		} else if (action.Equals("Delete")) {
			operationName = "gmailMailDeleteMailbox";
			// Delete targets the Id attribute when no Mailbox input is given.
			if (App.Pairs.ApiHelper.IsNullOrEmpty(ctx.GetInput("Mailbox"))) opIn.SetAttr("mailbox", opIn.GetAttr("Id"));
		} else throw new App.Pairs.OperationException("Action not supported, you must execute SELECT, UPDATE, INSERT, or DELETE.");
		// Result items arrive through FireItem while this call runs.
		ctx.Call(operationName, opIn, this);
	}

	public void FireItem(RSBItem rsbi) {
		// A successful create echoes the requested Mailbox name onto the result item.
		if (operationName.Equals("gmailMailCreateMailbox") && !App.Pairs.ApiHelper.IsNullOrEmpty(rsbi.GetAttr("success")) && rsbi.GetAttr("success").ToLower().Equals("true")) {
			rsbi.SetAttr("Mailbox", context.GetInput("Mailbox"));
		}
		RenameOutputs(rsbi, opOutputs, columnNames);
		context.PushItem();
	}

	/// <summary>
	/// Copies by position: opFieldNames[i] goes to columnNames[i] when it is non-empty and the
	/// names differ ignoring case, e.g. "messages" to "MessagesCount". columnNames must be at least
	/// as long as opFieldNames.
	/// </summary>
	public static void RenameOutputs(RSBItem outputItem, string[] opFieldNames, string[] columnNames) {
		for (int i = 0; i < opFieldNames.Length; i++) {
			if (!App.Pairs.ApiHelper.IsNullOrEmpty(outputItem.GetAttr(opFieldNames[i])) && !opFieldNames[i].ToLower().Equals(columnNames[i].ToLower())) {
				outputItem.SetAttr(columnNames[i], outputItem.GetAttr(opFieldNames[i]));
			}
		}
	}
}
}
}
