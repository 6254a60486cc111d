/*
 * Shared base for the Twitter operations. CommonSetup fills _input from the caller's input and the
 * connection settings, normalises a few flags and reads paging state. PushEntity then emits the
 * rows in results as output rows. Paging between calls runs through a rows@next value of the form
 * token|rowcount, which PushEntity writes and the next call's CommonSetup and PushEntity read
 * back.
 */
using System;
using MelmeTro;
using System.Dynamic;
using CertStore;

namespace MelmeTro.TwitteradoOps
{
  public class Core
  {
    protected internal RSBItem pseudoColumns;
    protected internal void CommonSetup(RSBContext ctx)
      {
_ctx = ctx;
_input = ctx.CreateItem();
AttributeHelpers.Y(ctx.GetInputItem(), _input, false);
Connection.SetupConnection(ctx, _input);



	// Only "true", "t" or "1", in any case, set the flag; any other value leaves whatever was
	// copied from the input.
	if (!AttributeHelpers.Hc(ctx.GetInput("include_entities"))) {
		String uvalue = ctx.GetInput("include_entities").ToLower();
		if (uvalue.Equals("true") || uvalue.Equals("t") || uvalue.Equals("1")) {
			_input.SetAttr("include_entities", "true");
		}
	}
	if (!AttributeHelpers.Hc(ctx.GetInput("include_retweets"))) {
		String uvalue = ctx.GetInput("include_retweets").ToLower();
		if (uvalue.Equals("true") || uvalue.Equals("t") || uvalue.Equals("1")) {
			_input.SetAttr("include_retweets", "true");
		}
	}
	// A limit of 0 means no limit, since PushEntity checks limit only when it is above 0; a
	// non-numeric value makes int.Parse throw.
	if (!AttributeHelpers.Hc(ctx.GetInput("limit"))) {
		limit = int.Parse(ctx.GetInput("limit"));
	} else {
		limit = 0;
	}
	operationName = ctx.GetInput("operationname");

	if (!AttributeHelpers.Hc(_ctx.GetInput ("nextpagetoken")))
	{
		_input.SetAttr("nextpagetoken", _ctx.GetInput ("nextpagetoken"));
	}

	// rows@next overrides any nextpagetoken input, and its second part is the count of rows
	// already returned.
	if (!AttributeHelpers.Hc(_ctx.GetInput ("rows@next")))
	{
		string[] nextpage = AttributeHelpers.HW(_ctx.GetInput ("rows@next"), "|");
		_input.SetAttr("nextpagetoken", nextpage [0]);
		_input.SetAttr ("resultsreturned", nextpage [1]);
	}
	else
		_input.SetAttr ("resultsreturned", "0");
	
	// The check comes after SetupConnection, so connection work, including any token request, is
	// already done when this throws.
	if (AttributeHelpers.Hc(operationName)) {
		throw new OperationException ("The OperationName must be specified.");
	}
      }

public void PushEntity()
{
	int startingRow = 0;
	if (!AttributeHelpers.Hc(_ctx.GetInput ("rows@next")))
	{
		string[] nextpage = AttributeHelpers.HW(_ctx.GetInput ("rows@next"), "|");
		startingRow = int.Parse(nextpage [1]);
	}
	bool hasMore = true;
	// No rows@next is offered once this batch reaches the limit. With limit 50, rows@next "x|40"
	// and results.GI() at 10, 50-40-10 is 0, so hasMore is false.
	if (limit > 0 && limit - startingRow - results.GI() <= 0)
	{
		hasMore = false;
	}
	int j = 0;
	for (; j < results.GI(); j += 1)
	{
		RSBItem row = (RSBItem)results.Gx(j);
		string[] pkeys = this.pseudoColumns.ListAttrs();
		int i = 0;
		for (; i < pkeys.Length; i += 1)
		{
		// The pseudo-column values are repeated on every row.
		_ctx.SetOutput(pkeys[i], this.pseudoColumns.GetAttr(pkeys[i]));
		}
		string[] keys = row.ListAttrs();
		if (!AttributeHelpers.Hc(row.GetAttr("twitter:nextpage", 0)))
		{
		  _ctx.SetOutput("nextpagetoken", row.GetAttr("twitter:nextpage", 0));
		  if (hasMore)
			_ctx.SetOutput("rows@next", row.GetAttr("twitter:nextpage", 0) + "|" + (startingRow + 1));
		}
		int key = 0;
		for (; key < keys.Length; key += 1)
		{
		  String attribute = keys[key];
		  
		  // Only attributes prefixed "twitter:" are output, with the prefix cut off, so
		  // "twitter:text" becomes "text".
		  if (!attribute.StartsWith("twitter:"))
		  {
			continue;
		  }
		  int prefixIndex = attribute.IndexOf(":") + 1;
		  _ctx.SetOutput(attribute.Substring(prefixIndex), row.GetAttr(attribute, 0), 0);
		}
		startingRow += 1;
		_ctx.PushItem();
		// Stops mid-batch once the total row count reaches limit.
		if (limit > 0 && startingRow >= limit)
		{
			break;
		}
	}
}


     protected internal ItemList results = new ItemList();
    public string Replace(string input, string replaceStr, string newStr)
    {
      if (AttributeHelpers.Hc(replaceStr))
      {
        return input;
      }
      else
      {
        input = input.Replace(replaceStr, newStr);
        return input;
      }
    }
    protected internal String NormalizeDate(String value)
    {
	  String format = "yyyy-MM-dd";
	  String s = AttributeHelpers.O(value, "", format);
	  return s;
    }
    protected internal String NormalizeDateTime(String value)
    {
	  String format = "yyyy-MM-dd'T'HH:mm:sszzz";
	  String s = AttributeHelpers.O(value, "", format);
	  return s;
    }
    protected internal RSBContext _ctx = null;
    protected internal RSBItem _input = null;
    protected internal String operationName = "";
    protected internal int limit = 0;
protected internal static String[] PSEUDO_COLUMNS = {"OpeningBalance", "OpeningDate", "ActiveStatus", "StartModifiedDate", "EndModifiedDate", "StartTxnDate", "EndTxnDate"};
  }
}
