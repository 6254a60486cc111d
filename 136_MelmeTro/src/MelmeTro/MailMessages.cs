/*
 * Turns a table-style request on Gmail messages into one named operation call. Exec copies the
 * input item and applies connection and query setup. It normalises flags and paging, chooses
 * operationName from the Get, Post, Merge or Delete action and its inputs, splits collection
 * columns into indexed attributes and maps mailbox names to full table names. It then calls
 * ctx.Call, passing itself as the callback. FireItem handles each result item using the context,
 * count, mailbox, includeMessage and downloadAttachments fields that Exec stored, so Exec has to
 * run first.
 */
using System;
using System.Text;
using App.Pairs;


namespace MelmeTro
{
  namespace GmailadoOps
  {
    public class MailMessages : RSBOperation, RSBCallback
    {

      /// <summary>
      /// Set by Exec and read later by FireItem and setMailboxProperties; it is null until Exec has
      /// run.
      /// </summary>
      protected internal RSBContext context;
      protected internal string operationName;

      /// <summary>
      /// Parallel arrays: entry i of collectionsOpFieldNames is the indexed attribute paired with
      /// column i of collectionsColumnNames, and both copy helpers walk them by the same index, so
      /// the two must keep the same length and order.
      /// </summary>
      protected internal string[] collectionsOpFieldNames = new string[] { "part:filename", "AttachmentData", "part:contenttype", "part:filename", "part:id", "part:size" };
      protected internal string[] collectionsColumnNames = new string[] { "Attachments", "AttachmentData", "PartContentTypes", "PartFilenames", "PartIds", "PartSizes" };
      protected internal string[] opInputFieldNames = new string[] { "text", "html" };
      protected internal string[] columnFieldNames = new string[] { "MessageBody", "MessageBody" };

      /// <summary>
      /// Exec assigns these only when the matching input passes the ApiHelper.jI check (or, for
      /// includeMessage, when a single Id is given); otherwise they keep their initial value or the
      /// one from an earlier Exec on this instance.
      /// </summary>
      protected internal bool includeMessage = false;
      protected internal bool downloadAttachments = false;

      /// <summary>
      /// mailbox becomes FireItem's fallback Mailbox value; count, once set, makes FireItem fill
      /// only the count attribute.
      /// </summary>
      protected internal string mailbox = "";
      protected internal string count = "";

      /// <summary>
      /// Returns info about this RSB.  The XML document returned includes inputs and outputs, giving the caller a clear description of what can be expected by using these controls.
      /// </summary>
      /// <returns>A string containing a well-formed XML document.</returns>
      public string Info()
      {
        StringBuilder sb = new StringBuilder();
        sb.Append("<rsb:info                     desc='Perform an operation on Gmail messages.'>");
        sb.Append("<input name='*'               desc='Inputs may vary for various operations.' />");
        sb.Append("<output name='id'             desc='Id of the returned entity.' />");
        sb.Append("<output name='*'              desc='Entities may be returned with many values.' />");
        sb.Append("</rsb:info>");
        return sb.ToString();
      }

      public void Exec(RSBContext ctx)
      {
        // Every action branch below either assigns operationName or throws, so ctx.Call never
        // receives the empty value set here.
        operationName = "";
        context = ctx;
        // All attributes set below go onto this new item, which is the item finally passed to
        // ctx.Call.
        RSBItem inputItem = ctx.CreateItem();
        inputItem.CopyFrom(ctx.GetInputItem());
        string action = ctx.GetInput("action");

        Connection.SetupConnection(ctx, inputItem);
        // For MailMessages the query attributes are read as MailMessagescount,
        // MailMessagessearchcriteria and so on; orderby makes SetupQuery throw unless ApiHelper.jI
        // holds for the query's orderby.
        Query.SetupQuery(ctx, inputItem, "MailMessages", new string[] { "count", "maxitems", "searchcriteria", "orderby"});

        if (ApiHelper.jI(inputItem.GetAttr("ItemsPerPage")))
          inputItem.SetAttr("ItemsPerPage", "25");

        // rows@next carries the token FireItem builds: a page index, optionally followed by ';'
        // and a message list. For "3;10,11", startpageindex becomes "3" and messagestolist
        // "10,11", split at the first ';'.
        string startPageIndex = inputItem.GetAttr("rows@next");
        if (! ApiHelper.jI (startPageIndex))  
        {
          if (startPageIndex.Contains(";"))
          {
            inputItem.SetAttr("startpageindex", startPageIndex.Substring(0, startPageIndex.IndexOf(";")));
            inputItem.SetAttr("messagestolist", startPageIndex.Substring(startPageIndex.IndexOf(";") + 1));
          }
          else 
          {            
            inputItem.SetAttr("startpageindex", startPageIndex);
          }
        }

        // The table name stands in as the mailbox when no Mailbox input is given.
        if (ApiHelper.jI(ctx.GetInput("Mailbox")))
          inputItem.SetAttr("Mailbox", ctx.GetInput("table"));           

        if (ApiHelper.jI(inputItem.GetAttr("Email")))
          throw new RSBException("gmailMailMessages", "You must specify the User connection property to connect to Gmail.");

        if (ApiHelper.jI(inputItem.GetAttr("password")) && ApiHelper.jI(inputItem.GetAttr("OAuthAccessToken")))
          throw new RSBException("gmailMailMessages", "Please specify the Password property for the corresponding User, or obtain an OAuthAccessToken from the GetOAuthAccessToken stored procedure.");

        // ApiHelper.Q returns a bool (it is also used directly in conditions below), so each flag
        // is written back as the text TRUE or FALSE. The later IsHTML check lower-cases this text
        // before comparing it with "true".
        string uidmode = ApiHelper.Q(inputItem.GetAttr("uidmode"), false).ToString().ToUpper();
        inputItem.SetAttr("uidmode", uidmode);

        string ishtml = ApiHelper.Q(inputItem.GetAttr("IsHTML"), true).ToString().ToUpper();
        inputItem.SetAttr("IsHTML", ishtml);

        string showlabels = ApiHelper.Q(inputItem.GetAttr("ShowLabels"), true).ToString().ToUpper();
        inputItem.SetAttr("ShowLabels", showlabels);

        string showthreadid = ApiHelper.Q(inputItem.GetAttr("ShowThreadId"), true).ToString().ToUpper();
        inputItem.SetAttr("ShowThreadId", showthreadid);

        string showmsgid = ApiHelper.Q(inputItem.GetAttr("ShowMsgId"), true).ToString().ToUpper();
        inputItem.SetAttr("ShowMsgId", showmsgid);

        string overwrite = ApiHelper.Q(inputItem.GetAttr("Overwrite"), false).ToString().ToUpper();
        inputItem.SetAttr("Overwrite", overwrite);

        if (!ApiHelper.jI(inputItem.GetAttr("IncludeMessage")))
          includeMessage = ApiHelper.Q(inputItem.GetAttr("IncludeMessage"), false);

        if (!ApiHelper.jI(inputItem.GetAttr("DownloadAttachments")))
          downloadAttachments = ApiHelper.Q(inputItem.GetAttr("DownloadAttachments"), false);

        // Get branches are tried in order: a Count input turns the request into a
        // gmailadoMailboxes call with Id set to the table; an Id input, a SearchCriteria input or
        // UID mode leads to gmailMailSearch; anything else lists messages.
        if (action.Equals("Get"))
        {
          if (!ApiHelper.jI(inputItem.GetAttr("Count")))
          {
            count = inputItem.GetAttr("Count");
            inputItem.SetAttr("Id", inputItem.GetAttr("table"));
            operationName = "gmailadoMailboxes";
          }
          else if (!ApiHelper.jI(ctx.GetInput("Id")))
          {
            // When the paging token already supplied messagestolist, the Id input is not expanded
            // again.
            if (ApiHelper.jI(inputItem.GetAttr("messagestolist")))
            {
              string messageIds = ctx.GetInput("Id");
              if (messageIds.Contains(":"))
              {
                // The Id is split on commas. Entries containing ':' are ranges whose bounds pass
                // through ApiHelper.qk, and the inner loop appends each j, starting at the first
                // bound, while j is below the second. Other entries are appended unchanged, and
                // everything is joined with commas.
                string[] uidRanges = messageIds.Split(new char[1] { ',' });
                string uids = "";
                string delim = ",";

                for (int i = 0; i < uidRanges.Length; i++)
		            {
                  if (uidRanges[i].Contains(":"))
                  {                  
                    string[] uidRange = uidRanges[i].Split(new char[1] { ':' });
                    int j = ApiHelper.qk(uidRange[0]);
                    while (j < ApiHelper.qk(uidRange[1]))
                    {
                      if (uids.Length > 0)
                        uids += delim;
                      uids += j;
                      j++;
                    }
                  }
                  else
                  {
                    if (uids.Length > 0)
                      uids += delim;
                    uids += uidRanges[i];
                  }
                }
                inputItem.SetAttr("messagestolist", uids);
              }
              else
              {
                // An Id without commas names one message, so its content is requested; FireItem's
                // body and header placeholders depend on includeMessage being set here.
                if (!messageIds.Contains(","))
                {                  
                  inputItem.SetAttr("IncludeMessage", "TRUE");
                  includeMessage = true;
                }
                inputItem.SetAttr("messagestolist", messageIds);
              }
            }
            operationName = "gmailMailSearch";
          }
          else if (!ApiHelper.jI(ctx.GetInput("SearchCriteria")) || ApiHelper.Q(uidmode, false))
          {
            operationName = "gmailMailSearch";
          }
          else
          {
            operationName = "gmailMailListMessages";
          }
        }

        else if (action.Equals("Post"))
        {
          // This rejects the request when ApiHelper.jI holds for To or Subject and also for
          // Mailbox, which leaves at least one of the send or put conditions below true.
          if ((ApiHelper.jI(inputItem.GetAttr("To")) || ApiHelper.jI(inputItem.GetAttr("Subject"))) && ApiHelper.jI(inputItem.GetAttr("Mailbox")))
            throw new App.Pairs.OperationException("To send an email, you must specify the ToEmail and Subject fields.  To put an email, you must specify a mailbox.");
          
          if (!ApiHelper.jI(inputItem.GetAttr("To")))
          {
            string to = inputItem.GetAttr("To");
            // Semicolon-separated recipients become comma-separated, for example "a;b" becomes
            // "a,b".
            inputItem.SetAttr("To", to.Replace(";",","));
          }

          if (!ApiHelper.jI(inputItem.GetAttr("MessageBody")))
          {
            // IsHTML was normalised to TRUE or FALSE above, which decides whether the body goes
            // out as html or text.
            if (inputItem.GetAttr("IsHTML").ToLower().Equals("true"))
              inputItem.SetAttr("html", inputItem.GetAttr("MessageBody"));
            else
              inputItem.SetAttr("text", inputItem.GetAttr("MessageBody"));
          }
          else
          {
            throw new App.Pairs.OperationException("You must specify the MessageBody field.");
          }
          
          if (!ApiHelper.jI(inputItem.GetAttr("To")) && !ApiHelper.jI(inputItem.GetAttr("Subject")))
            operationName = "gmailMailSend";
          else if (!ApiHelper.jI(inputItem.GetAttr("Mailbox")))
            operationName = "gmailMailPut";
          
          // Attachments and AttachmentData are split into indexed attachment and attachmentData
          // attributes. When data is given, the two counts must be equal so that each data entry
          // pairs with one attachment name.
          if (!ApiHelper.jI(inputItem.GetAttr("Attachments")))
          {
            CopyInputCollectionDataToSDK(inputItem, new String[] { "attachment" }, new String[] { "Attachments" });
          }
          if (!ApiHelper.jI(inputItem.GetAttr("AttachmentData")))
          {
            CopyInputCollectionDataToSDK(inputItem, new String[] { "attachmentData" }, new String[] { "AttachmentData" });
            if (inputItem.GetAttrCount("attachment") != inputItem.GetAttrCount("attachmentData"))
              throw new App.Pairs.OperationException("Attachments and AttachmentData must contain the same number of items when specifying attachment data.");
          }
        }

        else if (action.Equals("Merge"))
        {

          // The _update item holds the new column values of the update, while Labels and Flags are
          // read from the plain inputs.
          RSBLanguageService svc = (RSBLanguageService)ctx.GetService("language.service");
          RSBItem updateItem = svc.GetItem("_update");

          // The three clauses reject each pair among Labels, Flags and the update's Mailbox where
          // ApiHelper.jI is false for both, so one Merge changes only one of them.
          if ((!ApiHelper.jI(ctx.GetInput("Labels")) && !ApiHelper.jI(ctx.GetInput("Flags"))) || (!ApiHelper.jI(updateItem.GetAttr("Mailbox")) && !ApiHelper.jI(ctx.GetInput("Labels"))) || (!ApiHelper.jI(updateItem.GetAttr("Mailbox")) && !ApiHelper.jI(ctx.GetInput("Flags"))))
            throw new App.Pairs.OperationException("You cannot update multiple Labels, Flags, and Mailboxes at the same time.");

          if (!ApiHelper.jI(ctx.GetInput("Labels")))
          {
            operationName = "gmailMailSetLabels";
          }
          else if (!ApiHelper.jI(ctx.GetInput("Flags")))
          {
            operationName = "gmailMailSetFlags";
          }
          else if (!ApiHelper.jI(updateItem.GetAttr("Mailbox")))
          {
            operationName = "gmailMailMove";
            // For a move, the update's Mailbox becomes the destination and the current table
            // becomes the source mailbox; setMailboxProperties later maps both to full table
            // names.
            inputItem.SetAttr("destination", updateItem.GetAttr("Mailbox"));
            inputItem.SetAttr("Mailbox", ctx.GetInput("table"));
            if (ApiHelper.jI(inputItem.GetAttr("Mailbox")) || ApiHelper.jI(inputItem.GetAttr("Id")))
            {
              throw new App.Pairs.OperationException("You must specify the message Id of the message you want to move.");
            }
          }
          else throw new App.Pairs.OperationException("You cannot update this column.");
        }
        else if (action.Equals("Delete"))
        {
          if (ApiHelper.jI(ctx.GetInput("Id")))
            throw new App.Pairs.OperationException("You must specify the Id of the mail item to delete.");
          else
            operationName = "gmailMailDelete";
        }
        else
        {
          throw new App.Pairs.OperationException("Action not supported. You must execute SELECT, UPDATE, INSERT, or DELETE.");
        }
 
        // This runs for every action: each collection column with at least one value is split on
        // ';' into the indexed attributes the operation reads.
        CopyInputCollectionDataToSDK(inputItem, collectionsOpFieldNames, collectionsColumnNames);
        setMailboxProperties(inputItem);        
      
        
        // Remembered for FireItem, which uses it as the Mailbox of each result unless a location
        // input is given.
        if (! ApiHelper.jI(inputItem.GetAttr("Mailbox")))
          mailbox = inputItem.GetAttr("Mailbox");
              
        ctx.Call(operationName, inputItem, this);
        
      }

      public void FireItem(RSBItem rsbi)
      {
        // For a Count request, count receives either messagecount or unreadmessagecount, depending
        // on whether StringHelper.qx matches the Count input with allmail or unread. All other
        // results get the full column mapping below.
        if (! ApiHelper.jI(count))
        {
          if (StringHelper.qx(count, "allmail"))
            rsbi.SetAttr("count", rsbi.GetAttr("messagecount"));
          else if (StringHelper.qx(count, "unread"))
            rsbi.SetAttr("count", rsbi.GetAttr("unreadmessagecount"));
        }
        else
        {
          if (!ApiHelper.jI(context.GetInput("location")))
            rsbi.SetAttr("Mailbox", context.GetInput("location"));
          else
            rsbi.SetAttr("Mailbox", mailbox);

          // A body is copied when present or when includeMessage is set; otherwise MessageBody
          // gets the placeholder text.
          if (ApiHelper.jI(rsbi.GetAttr("body")) && !includeMessage)
            rsbi.SetAttr("MessageBody", "Only available when specifying a single message Id.");
          else rsbi.SetAttr("MessageBody", rsbi.GetAttr("body"));

          if (ApiHelper.jI(rsbi.GetAttr("headers")) && !includeMessage)
            rsbi.SetAttr("Headers", "Only available when specifying a single message Id.");

          // The placeholder replaces AttachmentData whenever no message content was requested, and
          // also when no data came back and DownloadAttachments was off.
          if ((rsbi.GetAttrCount("AttachmentData") == 0 && !downloadAttachments) || !includeMessage)
            rsbi.SetAttr("AttachmentData", "Only available when specifying a single message Id and DownloadAttachments=true.");

          // Builds the token that Exec parses for the next page; nextpageindex 2 with
          // messagestolist 5,6 gives "2;5,6".
          if (!ApiHelper.jI(rsbi.GetAttr("nextpageindex")))
          {
            if (!ApiHelper.jI(rsbi.GetAttr("messagestolist")))
              rsbi.SetAttr("rows@next", rsbi.GetAttr("nextpageindex") + ";" + rsbi.GetAttr("messagestolist"));
            else
              rsbi.SetAttr("rows@next", rsbi.GetAttr("nextpageindex"));
          }

          CopySDKCollectionFieldsToRSB(rsbi, collectionsOpFieldNames, collectionsColumnNames);
        }
        // The item is pushed in both branches, including the count-only path.
        context.PushItem();
      }

      /// <summary>
      /// For each column whose attribute count is above zero, the value is split on ';' and each
      /// trimmed part is stored at index j of the paired attribute. PartFilenames parts lose their
      /// double quotes, so "\"a.txt\"; \"b.pdf\"" yields a.txt at index 0 and b.pdf at index 1.
      /// </summary>
      private void CopyInputCollectionDataToSDK(RSBItem rsbi, String[] opFieldNames, String[] columndFieldNames)
      {
        for (int i = 0; i < opFieldNames.Length; i++)
        {
          if (rsbi.GetAttrCount(columndFieldNames[i]) > 0)
          {
            string[] collValues = rsbi.GetAttr(columndFieldNames[i]).Split(new char[1] { ';' });
            for (int j = 0; j < collValues.Length; j++)
            {
              string collVal = collValues[j].Trim();
              if (columndFieldNames[i].Equals("PartFilenames"))
                rsbi.SetAttr(opFieldNames[i], collVal.Replace("\"", ""), j);
              else 
                rsbi.SetAttr(opFieldNames[i], collVal, j);
            }
          }
        }
      }

      /// <summary>
      /// This is the reverse of CopyInputCollectionDataToSDK: indexed values are joined with "; "
      /// into the paired column, and PartFilenames values are wrapped in double quotes, so a.txt
      /// and b.pdf become "\"a.txt\"; \"b.pdf\"". Columns with no indexed values are left
      /// unchanged.
      /// </summary>
      private void CopySDKCollectionFieldsToRSB(RSBItem rsbi, String[] opFieldNames, String[] columndFieldNames)
      {
        for (int i = 0; i < opFieldNames.Length; i++)
        {
          int numVals = rsbi.GetAttrCount(opFieldNames[i]);
          String outputStr = "";

          if (numVals > 0)
          {
            for (int j = 0; j < numVals; j++)
            {
              if (outputStr.Length > 0)
                outputStr += "; ";

              if (columndFieldNames[i].Equals("PartFilenames"))
                outputStr += "\"" + rsbi.GetAttr(opFieldNames[i], j) + "\"";
              else outputStr += rsbi.GetAttr(opFieldNames[i], j);
            }
            rsbi.SetAttr(columndFieldNames[i], outputStr);
          }
        }
      }

      /// <summary>
      /// Reads table entries from the gmailadoGetTables feed for the query's table and connection
      /// object. For each entry, mailbox and destination are replaced by the entry's FullTableName
      /// when StringHelper.qx matches them with its TableName.
      /// </summary>
      private void setMailboxProperties(RSBItem item)
      {
        RSBItem callRSBItem = context.CreateItem();
        RSBLanguageService svc = (RSBLanguageService)context.GetService("language.service");
        RSBItem queryItem = svc.GetItem("_query");

        callRSBItem.SetAttr("query:table", ApiHelper.kk(queryItem.GetAttr("Table"), ""));

        callRSBItem.SetAttr("connectionobject", ApiHelper.kk(item.GetAttr("connectionobject"), ""));
        RSBItem[] tableInfo = context.GetFeed("gmailadoGetTables", callRSBItem);

        foreach (RSBItem tableItem in tableInfo)
        {
          String TableName = tableItem.GetAttr("TableName");
          String FullTableName = tableItem.GetAttr("other:FullTableName");

          if (!ApiHelper.jI(item.GetAttr("mailbox")))
          {
            String mailbox = item.GetAttr("mailbox");

            if (StringHelper.qx(mailbox, TableName))
              item.SetAttr("mailbox", FullTableName);
          }
          if (!ApiHelper.jI(item.GetAttr("destination")))
          {
            String destination = item.GetAttr("destination");

            if (StringHelper.qx(destination, TableName))
              item.SetAttr("destination", FullTableName);
          }
        }
      }
    }
  }
}
