/*
 * Supplies pieces of a feed-producing script engine. MethodLocator finds a public method by name
 * and argument count and caches it. MobilePageWriter and TemplateResponder turn data items into
 * response bytes, buffering text and flushing it to the context's output stream. ContextForwarder
 * passes each data-item call through to the context's current top item. The print, push and render
 * directives read their attributes when built, then at run time evaluate them against a
 * RequestContext. They redirect or capture output as needed and use finally blocks to put back any
 * output stream, attribute values or pushed items they changed.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Data;
using System.Data.SqlClient;
using System.Transactions;
using System.Resources;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Xml.XPath;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.Win32;
namespace SqlFunctions
{
	/// <summary>
	/// Resolves methods on TargetType for script calls, keeping the first match per name and
	/// argument count.
	/// </summary>
	internal sealed class MethodLocator
	{
		public Type TargetType;
		public string Label;
		public string TypeName;
		/// <summary>
		/// A method matches when its name is equal (case-sensitive) and it takes exactly
		/// args.Length parameters, or one more whose first parameter is a CommandRequest. The first
		/// match in GetMethods order is returned and cached. A null TargetType returns null before
		/// any lookup, and a miss is not cached, so a later call with the same key scans again.
		/// </summary>
		public MethodInfo FindMethod(string name, string[] args)
		{
			// The cache is created on first use, so a locator that is never queried holds no
			// table.
			if (methodCache == null)
			{
				methodCache = new NameTable();
			}
			if (this.TargetType == null)
			{
				return null;
			}
			// Only the argument count goes into the key: calling "Run" with two arguments gives
			// "Run:2", and any later two-argument call to "Run" reuses that entry whatever the
			// argument types are.
			string key = name + ":" + args.Length;
			if (methodCache.ContainsKey(key))
			{
				return (MethodInfo)methodCache.JY(key);
			}
			MethodInfo[] methods = this.TargetType.GetMethods();
			for (int i = 0; i < methods.Length; i++)
			{
				MethodInfo method = methods[i];
				if (method.Name.Equals(name))
				{
					ParameterInfo[] parameters = method.GetParameters();
					// && binds tighter than ||, so the CommandRequest test applies only to the
					// case with one extra parameter.
					if (parameters.Length == args.Length || parameters.Length == args.Length + 1 && parameters[0].ParameterType == typeof(CommandRequest))
					{
						methodCache.Ji(key, method);
						return method;
					}
				}
			}
			return null;
		}
		private NameTable methodCache = null;
	}
}
namespace SqlFunctions
{
	/// <summary>
	/// Builds a multi-page mobile HTML document in the order WritePageHeader, then WriteItem for
	/// each item, then WritePageFooter. List entries are flushed as they are written. Each item's
	/// detail page and any error blocks are held in their own buffers until the footer places them
	/// after the list page.
	/// </summary>
	internal sealed class MobilePageWriter : ResponseWriterBase, IFeedWriter
	{
		/// <summary>
		/// Opens the document and list page. The title comes from the info of the ScriptBlock taken
		/// from response.ait when that collection is not empty. Otherwise the input item's _opname
		/// value is used, and it also names the OperationDescriptor looked up in response.aiu. A
		/// non-empty operation Title overrides either choice.
		/// </summary>
		public void WritePageHeader(RequestContext context)
		{
			// When set, WriteItem leaves out any attribute whose parsed Tag equals "rss".
			if (EngineHelpers.ContainsText("ex_non_rss", context.response))
			{
				excludeNonRss = true;
			}
			// The input item is taken only on the first header call and kept for later calls.
			if (inputItem == null)
			{
				inputItem = context.PeekOutput();
			}
			string title = "";
			if (context.response.ait.JX() > 0)
			{
				ScriptBlock block = (ScriptBlock)context.response.ait.Jv();
				if (block != null)
				{
					operation = block.GetInfo();
				}
			}
			else
			{
				title = inputItem.GetFirstValue("_opname", false);
				if (title != null)
				{
					operation = (OperationDescriptor)context.response.aiu.JY(title);
				}
			}
			if (operation != null && !EngineHelpers.IsNullOrEmpty(operation.Title))
			{
				title = operation.Title;
			}
			pageBuffer.Append(BuildHtmlHead(title));
			pageBuffer.Append("<div data-role=\"page\" id=\"items\">\n  <div data-role=\"header\">\n");
			pageBuffer.Append("    <h1>").Append(EngineHelpers.EscapeXml(title)).Append("</h1>\n");
			pageBuffer.Append("  </div>\n  <div data-role=\"content\">\n    <ul data-role=\"listview\" data-filter=\"true\">\n");
			WriteBuffer(context);
		}
		/// <summary>
		/// Emits one list entry now and queues its detail page. Ids run item1, item2 and so on from
		/// itemCounter. The list link's "#item1" points at the detail div with id "item1". A
		/// missing rss:title becomes "Untitled item1".
		/// </summary>
		public void WriteItem(RequestContext context, DataItem item)
		{
			string idPrefix = "item";
			int itemNumber = itemCounter++;
			string itemId = idPrefix + itemNumber;
			string title = FormatValues(item.CollectValues("rss:title", true), "Untitled " + itemId, true);
			pageBuffer.Append("      <li>\n");
			string infoUrl = JoinEscaped(item.CollectValues("rsb:infourl", true));
			if (!EngineHelpers.IsNullOrEmpty(infoUrl))
			{
				pageBuffer.Append("        <h3 class=\"ui-li-heading\"><a href=\"").Append(infoUrl).Append("\" rel=\"external\">").Append(title).Append("");
			}
			pageBuffer.Append("        <h3 class=\"ui-li-heading\"><a href=\"#").Append(itemId).Append("\">").Append(title).Append("");
			string shortDescription = JoinEscaped(item.CollectValues("phone:shortdesc", true));
			if (!EngineHelpers.IsNullOrEmpty(shortDescription))
			{
				pageBuffer.Append("        <p class=\"ui-li-desc\">").Append(shortDescription).Append("</p>\n");
			}
			pageBuffer.Append("      </li>\n");
			// The list entry is flushed at once. The detail page stays in detailBuffer so that
			// every detail page follows the closed list page in the footer.
			WriteBuffer(context);
			this.detailBuffer.Append("<div data-role=\"page\" id=\"").Append(itemId).Append("\">\n");
			this.detailBuffer.Append("  <div data-role=\"header\">\n");
			this.detailBuffer.Append("    <h1>").Append(title).Append("</h1>\n");
			this.detailBuffer.Append("  </div>\n  <div data-role=\"content\">\n");
			// Attribute names are sorted, so the detail lines come out in the same order on every
			// run.
			ObjectList attributeNames = item.MatchAttributeNames(null, false);
			if (attributeNames.ItemCount() > 0)
			{
				attributeNames.Sort();
			}
			StringBuilder details = new StringBuilder();
			for (int i = 0; i < attributeNames.ItemCount(); i++)
			{
				string attributeName = (string)attributeNames.ItemAt(i);
				ItemOptions options = EngineHelpers.ParseUri(attributeName);
				if (options != null && (options.Tag == null || !options.Tag.Equals("rss") || !excludeNonRss))
				{
					// rss:title and rss:description go straight into the detail page. All other
					// attributes collect in details and are appended after them, so these two come
					// first whatever the sort puts around them.
					StringBuilder target = details;
					if (options.Name.Equals("rss:title") || options.Name.Equals("rss:description"))
					{
						target = this.detailBuffer;
					}
					target.Append("<h4>").Append(options.Name).Append("</h4>\n");
					// Only rss:description is left unescaped, so its markup is kept; every other
					// value is XML-escaped.
					string value = JoinValues(item.CollectValues(attributeName, true), !options.Name.Equals("rss:description"));
					if (value.ToLower().StartsWith("http://") || value.ToLower().StartsWith("https://"))
					{
						target.Append("<a href=\"").Append(value).Append("\" rel=\"external\">").Append(value).Append("</a>");
					}
					else
					{
						target.Append(value).Append("\n");
					}
				}
			}
			this.detailBuffer.Append(details);
			this.detailBuffer.Append("  </div>\n</div>\n");
		}
		/// <summary>
		/// Closes the list, inserts any buffered errors inside the list page, closes it, appends
		/// all queued detail pages and the closing tags, then flushes everything in one write.
		/// </summary>
		public void WritePageFooter(RequestContext context)
		{
			pageBuffer.Append("    </ul>\n  </div>\n");
			if (this.errorBuffer.Length > 0)
			{
				pageBuffer.Append(this.errorBuffer);
			}
			pageBuffer.Append("</div>\n");
			pageBuffer.Append(this.detailBuffer);
			pageBuffer.Append(BuildHtmlTail());
			WriteBuffer(context);
		}
		/// <summary>
		/// Nothing is written here. Errors build up in errorBuffer and appear only when
		/// WritePageFooter runs, one block per call, with a null message shown as empty.
		/// </summary>
		public void WriteError(RequestContext context, ScriptException error)
		{
			this.errorBuffer.Append("<div data-role=\"content\" data-theme=\"e\">\n");
			this.errorBuffer.Append("<h3>Error Code</h3>\n");
			this.errorBuffer.Append("<p>").Append(EngineHelpers.EscapeXml(error.GetErrorCode())).Append("</p>\n");
			this.errorBuffer.Append("<h3>Error Description</h3>\n");
			string message = error.GetMessage();
			if (message == null)
			{
				message = "";
			}
			this.errorBuffer.Append("<p>").Append(EngineHelpers.EscapeXml(message)).Append("</p>\n");
			this.errorBuffer.Append("</div>\n");
		}
		/// <summary>
		/// Produces a complete HTML head that loads the jQuery Mobile stylesheet and scripts. The
		/// mobileinit handler is bound before the jQuery Mobile script tag because that library
		/// raises mobileinit while it loads; the handler turns off its ajax form submission.
		/// </summary>
		public static string BuildHtmlHead(string title)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("<!DOCTYPE html>\n<html>\n  <head>\n");
			builder.Append("    <title>").Append(EngineHelpers.EscapeXml(title)).Append("</title>\n");
			builder.Append("    <meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf8\" />\n    <link rel=\"stylesheet\" href=\"http://code.jquery.com/mobile/1.0a2/jquery.mobile-1.0a2.min.css\" />\n    <script src=\"http://code.jquery.com/jquery-1.4.4.min.js\"></script>\n");
			builder.Append("    <script language=javascript>\n      $(document).bind(\"mobileinit\",function(){$.mobile.ajaxFormsEnabled=false;});\n    </script>\n");
			builder.Append("    <script src=\"http://code.jquery.com/mobile/1.0a2/jquery.mobile-1.0a2.min.js\"></script>\n  </head>\n<body>\n");
			string result = builder.ToString();
			return result;
		}
		public static string BuildHtmlTail()
		{
			string result = "</body>\n</html>";
			return result;
		}
		/// <summary>
		/// Null type, value and description become empty strings. A non-empty options list yields a
		/// select. Otherwise a name containing "password" (any case) forces type password,
		/// "multiline" or "multi-line" yields a 40x8 textarea, and any other type yields an input
		/// of that type.
		/// </summary>
		public static string BuildFormField(string name, string id, string type, string value, string description, ObjectList options)
		{
			if (type == null)
			{
				type = "";
			}
			if (value == null)
			{
				value = "";
			}
			if (description == null)
			{
				description = "";
			}
			StringBuilder builder = new StringBuilder();
			builder.Append("    <div data-role=\"fieldcontain\">\n");
			builder.Append("      <label for=\"").Append(id).Append("\">").Append(EngineHelpers.EscapeXml(name)).Append(":</label>\n");
			if (options != null && options.ItemCount() > 0)
			{
				builder.Append("    <select name=\"").Append(name).Append("\" id=\"").Append(id).Append("\">\n");
				for (int i = 0; i < options.ItemCount(); i++)
				{
					builder.Append("      <option value=\"").Append(EngineHelpers.EscapeXml((string)options.GetItem(i))).Append("\"");
					// The current value is compared with each option item as an object, so an
					// option is marked selected only when its text matches exactly, case included.
					if (value.Equals(options.GetItem(i)))
					{
						builder.Append(" selected=\"true\"");
					}
					builder.Append(">").Append(EngineHelpers.EscapeXml((string)options.GetItem(i))).Append("</option>\n");
				}
				builder.Append("    </select>\n");
			}
			else
			{
				if (name.ToLower().IndexOf("password") >= 0)
				{
					type = "password";
				}
				if (type.ToLower().Equals("multiline") || type.ToLower().Equals("multi-line"))
				{
					builder.Append("      <textarea cols=\"40\" rows=\"8\" name=\"").Append(name);
					builder.Append("\" id=\"").Append(id).Append("\">");
					builder.Append(EngineHelpers.EscapeXml(value));
					builder.Append("</textarea>\n");
				}
				else
				{
					builder.Append("<input type=\"").Append(type);
					builder.Append("\" name=\"").Append(name);
					builder.Append("\" id=\"").Append(id);
					builder.Append("\" value=\"").Append(EngineHelpers.EscapeXml(value)).Append("\" />\n");
				}
			}
			builder.Append("<p>").Append(EngineHelpers.EscapeXml(description)).Append("</p>\n");
			builder.Append("    </div>\n");
			string result = builder.ToString();
			return result;
		}
		/// <summary>
		/// Encodes the page buffer as UTF-8, writes it and flushes when a stream exists, then
		/// starts a new buffer. Without a stream the text is still dropped. If the write fails, the
		/// buffer is kept and the error is rethrown as a ScriptException with the cause's message
		/// appended.
		/// </summary>
		private void WriteBuffer(RequestContext context)
		{
			try
			{
				byte[] bytes = ConversionHelper.EncodeUtf8(pageBuffer.ToString());
				if (context.outputStream != null)
				{
					context.outputStream.Write(bytes);
					context.outputStream.Flush();
				}
				pageBuffer = new StringBuilder();
			}
			catch (Exception ex)
			{
				throw new ScriptException("rsb:iphone_repsonse", "Unable to write Phone HTML to the response." + "The write failed because of the following error." + CodedException.MessageOf(ex));
			}
		}
		private static string JoinEscaped(ObjectList values)
		{
			string result = FormatValues(values, "", true);
			return result;
		}
		private static string JoinValues(ObjectList values, bool escape)
		{
			string result = FormatValues(values, "", escape);
			return result;
		}
		/// <summary>
		/// A null list returns defaultValue. A single value is returned alone, escaped if asked.
		/// Two or more values are appended to defaultValue with "&lt;br/&gt;" between them: default
		/// "" with values "a" and "b" gives "a&lt;br/&gt;b". An empty list returns defaultValue.
		/// </summary>
		private static string FormatValues(ObjectList values, string defaultValue, bool escape)
		{
			string text = defaultValue;
			if (values != null)
			{
				if (values.ItemCount() == 1)
				{
					text = escape ? EngineHelpers.EscapeXml((string)values.ItemAt(0)) : (string)values.ItemAt(0);
				}
				else
				{
					for (int i = 0; i < values.ItemCount(); i++)
					{
						if (i != 0)
						{
							text += "<br/>";
						}
						text += escape ? EngineHelpers.EscapeXml((string)values.ItemAt(i)) : (string)values.ItemAt(i);
					}
				}
			}
			string result = text;
			return result;
		}
		private StringBuilder pageBuffer = new StringBuilder();
		private StringBuilder detailBuffer = new StringBuilder();
		private StringBuilder errorBuffer = new StringBuilder();
		private DataItem inputItem = null;
		private OperationDescriptor operation = null;
		/// <summary>
		/// Starts at 1, so the first item's id is item1.
		/// </summary>
		private int itemCounter = 1;
		private bool excludeNonRss = false;
	}
}
namespace SqlFunctions
{
	/// <summary>
	/// Makes rsb:pipe unusable: building the directive always throws a syntax error, and Execute
	/// throws as well.
	/// </summary>
	internal sealed class DeprecatedPipeCommand : CallNode, DirectiveBase, IFeedWriter
	{
		public DeprecatedPipeCommand(ElementNode node)
		{
			throw new ScriptSyntaxException("deprecated", "The rsb:pipe keyword has been deprecated. Please change the script to use rsb:call.", amx);
		}
		public override void Execute(RequestContext context)
		{
			throw new ScriptException("deprecated", "The rsb:pipe keyword has been deprecated. Please change the script to use rsb:call.");
		}
	}
}
namespace SqlFunctions
{
	/// <summary>
	/// Stands in for a data item by sending every overridden member to context.GetTopItem() at the
	/// moment of the call. The real target therefore follows whatever item is on top at that time
	/// and can differ from one call to the next.
	/// </summary>
	internal sealed class ContextForwarder : DataItem
	{
		private RequestContext context = null;
		private string separator = "_";
		/// <summary>
		/// Only the context is stored; no item is captured here.
		/// </summary>
		public ContextForwarder(RequestContext context)
		{
			this.context = context;
		}
		public override void AddHashAttribute(string name, string value)
		{
			DataItem target = this.context.GetTopItem();
			target.AddHashAttribute(name, value);
		}
		public override void AddChild(DataItem child)
		{
			DataItem target = this.context.GetTopItem();
			target.AddChild(child);
		}
		public override void AppendAttribute(string name, string value)
		{
			DataItem target = this.context.GetTopItem();
			target.AppendAttribute(name, value);
		}
		public override void SelectAttributes(string names)
		{
			DataItem target = this.context.GetTopItem();
			target.SelectAttributes(names);
		}
		public override void ClearChildren()
		{
			DataItem target = this.context.GetTopItem();
			target.ClearChildren();
		}
		public override DataItem ProjectAttributes(string names, bool flag)
		{
			DataItem target = this.context.GetTopItem();
			DataItem result = target.ProjectAttributes(names, flag);
			return result;
		}
		public override void CopyFrom(DataItem source, bool flag)
		{
			DataItem target = this.context.GetTopItem();
			target.CopyFrom(source, flag);
		}
		public override string GetAttributeValue(string name, bool flag)
		{
			DataItem target = this.context.GetTopItem();
			string result = target.GetAttributeValue(name, flag);
			return result;
		}
		public override string GetIndexedAttribute(string name, bool flag, int index)
		{
			DataItem target = this.context.GetTopItem();
			string result = target.GetIndexedAttribute(name, flag, index);
			return result;
		}
		public override int CountValues(string name, bool flag)
		{
			DataItem target = this.context.GetTopItem();
			int result = target.CountValues(name, flag);
			return result;
		}
		public override ObjectList CollectValues(string name, bool flag)
		{
			DataItem target = this.context.GetTopItem();
			ObjectList result = target.CollectValues(name, flag);
			return result;
		}
		public override string GetFirstValue(string name, bool flag)
		{
			DataItem target = this.context.GetTopItem();
			string result = target.GetFirstValue(name, flag);
			return result;
		}
		public override ObjectList GetChildCollection()
		{
			DataItem target = this.context.GetTopItem();
			ObjectList result = target.GetChildCollection();
			return result;
		}
		public override string GetHashAttribute(string name)
		{
			DataItem target = this.context.GetTopItem();
			string result = target.GetHashAttribute(name);
			return result;
		}
		public override NameTable GetExtraAttributes()
		{
			DataItem target = this.context.GetTopItem();
			NameTable result = target.GetExtraAttributes();
			return result;
		}
		public override ObjectList MatchAttributeNames(string pattern, bool flag)
		{
			DataItem target = this.context.GetTopItem();
			ObjectList result = target.MatchAttributeNames(pattern, flag);
			return result;
		}
		public override void RemoveHashAttribute(string name, string value)
		{
			DataItem target = this.context.GetTopItem();
			target.RemoveHashAttribute(name, value);
		}
		public override bool TrySetAttribute(string name, string value)
		{
			DataItem target = this.context.GetTopItem();
			bool result = target.TrySetAttribute(name, value);
			return result;
		}
		public override void SetAttribute(string name, string value)
		{
			DataItem target = this.context.GetTopItem();
			target.SetAttribute(name, value);
		}
		public override void AssignAttribute(string name, string value)
		{
			DataItem target = this.context.GetTopItem();
			target.AssignAttribute(name, value);
		}
		public override void AssignAttributeValues(string name, ObjectList values)
		{
			DataItem target = this.context.GetTopItem();
			target.AssignAttributeValues(name, values);
		}
		public override void ReplaceChildren(ObjectList children)
		{
			DataItem target = this.context.GetTopItem();
			target.ReplaceChildren(children);
		}
	}
}
namespace SqlFunctions
{
	internal sealed class PrintCommand : DirectiveBase
	{
		private AttributeValue expression;
		private ElementNode node;
		private StringBuilder text = new StringBuilder();
		internal bool IsLiteral = false;
		internal bool PrintToFeed = false;
		/// <summary>
		/// The node's content becomes the initial text. Only printtofeed and literal are accepted,
		/// each with the value "true" in any case. Any other attribute throws, and so does either
		/// of those two with another value, since it falls through to the unknown-attribute branch.
		/// </summary>
		public PrintCommand(ElementNode node)
		{
			this.node = node;
			this.text.Append(this.node.Content);
			ArrayListEnumerator attributes = this.node.Attributes.ToEnumerator();
			while (attributes.HasMore())
			{
				QualifiedAttribute attribute = (QualifiedAttribute)attributes.NextItem();
				string name = attribute.GetLocalName();
				string value = attribute.GetValue();
				if (StringUtil.Jc(name, "printtofeed") && value.ToLower().Equals("true"))
				{
					this.PrintToFeed = true;
				}
				else
				{
					if (StringUtil.Jc(name, "literal") && value.ToLower().Equals("true"))
					{
						IsLiteral = true;
					}
					else
					{
						throw new ScriptSyntaxException("rsb:print", "Unknown attribute \"" + name + "\".", this.node);
					}
				}
			}
		}
		/// <summary>
		/// Must run before the first non-literal RenderText, because the expression is built once
		/// from the text and then cached.
		/// </summary>
		internal void AppendText(string value)
		{
			this.text.Append(value);
		}
		/// <summary>
		/// Rendered bytes go to the parent writer when one exists. With PrintToFeed they also go to
		/// the response output stream. Any failure, evaluation errors included, is rethrown as a
		/// syntax error tied to this node.
		/// </summary>
		public void Execute(RequestContext context)
		{
			context.NotifyObserver();
			context.SetResultCode(node.NodeIndex);
			try
			{
				// DataConnection.IsStrict picks the platform default encoding; otherwise UTF-8 is
				// used.
				byte[] bytes = this.RenderBytes(context, DataConnection.IsStrict);
				StreamWrapper writer = context.GetParentWriter();
				if (writer != null)
				{
					writer.Write(bytes);
				}
				if (this.PrintToFeed)
				{
					if (context.outputStream != null)
					{
						context.outputStream.Write(bytes);
					}
				}
			}
			catch (Exception ex)
			{
				throw new ScriptSyntaxException("rsb:print", CodedException.MessageOf(ex), node);
			}
		}
		internal byte[] RenderBytes(RequestContext context, bool useDefaultEncoding)
		{
			byte[] bytes = null;
			if (useDefaultEncoding)
			{
				bytes = ConversionHelper.EncodeDefault(this.RenderText(context));
			}
			else
			{
				bytes = ConversionHelper.EncodeUtf8(this.RenderText(context));
			}
			byte[] result = bytes;
			return result;
		}
		/// <summary>
		/// Literal text is returned as written. Otherwise the text is wrapped once in an
		/// AttributeValue and evaluated afresh against the given context on each call.
		/// </summary>
		internal string RenderText(RequestContext context)
		{
			string value = "";
			if (IsLiteral)
			{
				value = this.text.ToString();
			}
			else
			{
				if (expression == null)
				{
					expression = new AttributeValue(this.text.ToString(), node, false);
				}
				value = expression.lK(context);
			}
			string result = value;
			return result;
		}
	}
}
namespace SqlFunctions
{
	/// <summary>
	/// Passes items through an IFeedFormatter and streams its text out. Each write method appends
	/// the formatter's text, if it is non-empty, to the buffer and flushes it at once. Null or
	/// empty text writes nothing.
	/// </summary>
	internal sealed class TemplateResponder : ResponseWriterBase, IFeedWriter
	{
		private IFeedFormatter formatter = null;
		private StringBuilder buffer = new StringBuilder();
		public TemplateResponder(IFeedFormatter formatter)
		{
			this.formatter = formatter;
		}
		/// <summary>
		/// The adapter is told to leave hidden attributes out before the formatter sees the item.
		/// </summary>
		public void WriteTemplate(RequestContext context, DataItem item)
		{
			RsbItemAdapter adapter = new RsbItemAdapter(item);
			adapter.SetIncludeHidden(false);
			string text = this.formatter.Z(adapter);
			if (text != null && !text.Equals(""))
			{
				buffer.Append(text);
				this.WriteBuffer(context);
			}
		}
		public void WriteTemplate(RequestContext context)
		{
			string text = this.formatter.lp();
			if (text != null && !text.Equals(""))
			{
				buffer.Append(text);
				this.WriteBuffer(context);
			}
		}
		/// <summary>
		/// Same pattern as the page writer: encode as UTF-8, write and flush if a stream exists,
		/// then reset the buffer. A failure keeps the buffer and rethrows with the cause's message.
		/// </summary>
		private void WriteBuffer(RequestContext context)
		{
			try
			{
				byte[] bytes = ConversionHelper.EncodeUtf8(buffer.ToString());
				if (context.outputStream != null)
				{
					context.outputStream.Write(bytes);
					context.outputStream.Flush();
				}
				buffer = new StringBuilder();
			}
			catch (Exception ex)
			{
				throw new ScriptException("rsb:repsonse", "Unable to write to the response." + "The write failed because of the following error." + CodedException.MessageOf(ex));
			}
		}
		/// <summary>
		/// Does not report errors into the output; the exception goes back to the caller unchanged.
		/// </summary>
		public void ThrowError(RequestContext context, ScriptException error)
		{
			throw error;
		}
		/// <summary>
		/// Formats the context's top output item rather than a supplied one.
		/// </summary>
		public void WriteQuery(RequestContext context)
		{
			string text = this.formatter.Z(new RsbItemAdapter(context.GetTopOutput()), null);
			if (text != null && !text.Equals(""))
			{
				buffer.Append(text);
				this.WriteBuffer(context);
			}
		}
	}
}
namespace SqlFunctions
{
	/// <summary>
	/// Writes one item to the current output with rss:title and rss:description temporarily
	/// overridden, then restores their previous values.
	/// </summary>
	internal sealed class RssPushCommand : DirectiveBase
	{
		private AttributeValue encoding;
		private AttributeValue description;
		private AttributeValue itemName;
		private DataItem targetItem;
		private AttributeValue meta;
		private ElementNode node;
		private AttributeValue title;
		/// <summary>
		/// Accepts item and title, plus any attribute whose lowercased name starts with desc, meta
		/// or encod, so "description", "metadata" and "encoding" all work. Anything else throws.
		/// </summary>
		public RssPushCommand(ElementNode node)
		{
			this.node = node;
			ArrayListEnumerator attributes = this.node.Attributes.ToEnumerator();
			while (attributes.HasMore())
			{
				QualifiedAttribute attribute = (QualifiedAttribute)attributes.NextItem();
				string name = attribute.GetLocalName();
				string value = attribute.GetValue();
				if (StringUtil.Jc(name, "item"))
				{
					this.itemName = new AttributeValue(value, this.node);
				}
				else
				{
					if (StringUtil.Jc(name, "title"))
					{
						this.title = new AttributeValue(value, this.node);
					}
					else
					{
						if (name.ToLower().StartsWith("desc"))
						{
							this.description = new AttributeValue(value, this.node);
						}
						else
						{
							if (name.ToLower().StartsWith("meta"))
							{
								this.meta = new AttributeValue(value, this.node);
							}
							else
							{
								if (name.ToLower().StartsWith("encod"))
								{
									this.encoding = new AttributeValue(value, this.node);
								}
								else
								{
									throw new ScriptSyntaxException("rsb:push", "Unknown attribute " + name + ".", this.node);
								}
							}
						}
					}
				}
			}
		}
		public void Execute(RequestContext context)
		{
			context.NotifyObserver();
			context.SetResultCode(node.NodeIndex);
			bool useCData = false;
			string descriptionText = null;
			string titleText = null;
			ObjectList previousDescription = null;
			ObjectList previousTitle = null;
			// Only the value "cdata", in any case, turns on CDATA marking.
			if (this.encoding != null && this.encoding.lK(context).ToLower().Equals("cdata"))
			{
				useCData = true;
			}
			// A named item that does not exist throws. Without an item attribute the context's top
			// meta item is the target.
			if (this.itemName != null)
			{
				targetItem = context.FindItem(this.itemName.lK(context));
				if (targetItem == null)
				{
					throw new ScriptSyntaxException("rsb:push", "No such item " + this.itemName.lK(context), node);
				}
			}
			else
			{
				targetItem = context.GetTopMeta();
			}
			if (this.title != null)
			{
				titleText = this.title.lK(context);
			}
			// Without a description attribute, the child directives run with output redirected
			// into memory. The captured bytes are then passed on to the original parent output and
			// also decoded to become the description.
			if (this.description == null)
			{
				StreamWrapper parentOutput = null;
				try
				{
					MemoryOutputStream capture = new MemoryOutputStream();
					parentOutput = context.GetParentOutput();
					context.SetParentOutput(capture);
					ObjectList children = node.GetChildren();
					ArrayListEnumerator childEnumerator = children.ToEnumerator();
					while (childEnumerator.HasMore())
					{
						ElementNode child = (ElementNode)childEnumerator.NextItem();
						DirectiveBase directive = (DirectiveBase)child.UserData;
						if (directive != null)
						{
							directive.Execute(context);
						}
					}
					byte[] bytes = capture.JH();
					if (bytes.Length > 0)
					{
						if (parentOutput != null)
						{
							parentOutput.Write(bytes);
						}
						descriptionText = ConversionHelper.DecodeDefault(bytes);
					}
				}
				catch (IOException)
				{
					throw new ScriptSyntaxException("rsb:push", "Unable to write to the template stream.", node);
				}
				finally
				{
					// The original parent output is restored even when a child throws. Empty
					// captured text is turned into null so that no description is assigned.
					context.SetParentOutput(parentOutput);
					if (descriptionText != null && descriptionText.Equals(""))
					{
						descriptionText = null;
					}
				}
			}
			else
			{
				descriptionText = this.description.lK(context);
			}
			// Previous values are saved before overwriting so the finally block can put them back
			// after the write.
			if (descriptionText != null)
			{
				previousDescription = targetItem.CollectValues("rss:description", false);
				targetItem.AssignAttribute("rss:description", descriptionText);
			}
			if (titleText != null)
			{
				previousTitle = targetItem.CollectValues("rss:title", false);
				targetItem.AssignAttribute("rss:title", titleText);
			}
			if (useCData)
			{
				// This marker is set on the target item and is not removed when the write ends.
				targetItem.AssignAttribute("_cdata_description", "true");
			}
			DataItem metaItem = null;
			// A meta name that matches no item is ignored. A found item is pushed as output only
			// for the write and popped in the finally block.
			if (this.meta != null)
			{
				metaItem = context.FindItem(this.meta.lK(context));
			}
			if (metaItem != null)
			{
				context.PushOutput(metaItem);
			}
			try
			{
				context.WriteToCurrent(targetItem);
			}
			finally
			{
				if (descriptionText != null)
				{
					targetItem.AssignAttributeValues("rss:description", previousDescription);
				}
				if (titleText != null)
				{
					targetItem.AssignAttributeValues("rss:title", previousTitle);
				}
				if (metaItem != null)
				{
					context.PopOutput();
				}
			}
		}
	}
}
namespace SqlFunctions
{
	/// <summary>
	/// Runs another script file as a template in a forked child context, with named input and
	/// output items, optional buffering of output, and rsb:catch and rsb:finally sections.
	/// </summary>
	internal sealed class RenderCommand : DirectiveBase, IChildBinder, IFeedWriter
	{
		private ElementNode node;
		private AttributeValue input;
		private AttributeValue template = null;
		private AttributeValue output = null;
		internal FinallyBlock FinallyBlock = null;
		private ObjectList catchBlocks = new ObjectList();
		private string nestingError = null;
		private ScriptException pendingError = null;
		/// <summary>
		/// One instance is reused across executions and refilled from the template value each time.
		/// </summary>
		private DataItem inputItem = new DataItem("rsb:render input item");
		private DataItem resultItem = null;
		private string onError = null;
		private string[] templateParts = new string[2];
		/// <summary>
		/// Reads template* (by prefix), in or input, out or output, and onerror. Any other
		/// attribute throws, and a missing template attribute throws.
		/// </summary>
		public RenderCommand(ElementNode node)
		{
			this.node = node;
			catchBlocks = new ObjectList();
			ArrayListEnumerator attributes = node.Attributes.ToEnumerator();
			while (attributes.HasMore())
			{
				QualifiedAttribute attribute = (QualifiedAttribute)attributes.NextItem();
				string name = attribute.GetLocalName();
				string value = attribute.GetValue();
				if (name.ToLower().StartsWith("template"))
				{
					template = new AttributeValue(value, this.node);
				}
				else
				{
					if (StringUtil.Jc(name, "in") || StringUtil.Jc(name, "input"))
					{
						this.input = new AttributeValue(value, this.node);
					}
					else
					{
						if (StringUtil.Jc(name, "out") || StringUtil.Jc(name, "output"))
						{
							this.output = new AttributeValue(value, this.node);
						}
						else
						{
							if (StringUtil.Jc(name, "onerror"))
							{
								onError = value;
							}
							else
							{
								throw new ScriptSyntaxException("rsb:render", "Unknown keyword parameter " + name + ".", this.node);
							}
						}
					}
				}
			}
			if (template == null)
			{
				throw new ScriptSyntaxException("rsb:render", "The parameter template must be specified.", this.node);
			}
			if (nestingError != null)
			{
				throw new ScriptSyntaxException("rsb:render", nestingError, this.node);
			}
		}
		public void Execute(RequestContext context)
		{
			context.NotifyObserver();
			context.SetResultCode(this.node.NodeIndex);
			RequestContext parent = context;
			RequestContext child = null;
			MemoryOutputStream buffer = null;
			// The evaluated template value fills templateParts and inputItem; templateParts[0] is
			// used as the template path.
			EngineHelpers.ParseQueryParameters(template.lK(context), inputItem, templateParts);
			// The base name taken from nameStack is used to resolve the template path relative to
			// the current script.
			string baseName = (string)context.nameStack.Jv();
			ScriptBuilder builder = new ScriptBuilder(EngineHelpers.ResolveVirtualPath(context, baseName, templateParts[0]), baseName);
			builder.CheckScriptFile();
			string scriptPath = EngineHelpers.ToForwardSlashes(EngineHelpers.GetFullFilePath(builder.RootBlock.GetName()));
			// Full paths are compared after converting to forward slashes. If a block in
			// response.ait already has the template's path, the render throws, which stops a
			// template from rendering itself directly or through a chain.
			for (int i = 0; i < context.response.ait.JX(); i++)
			{
				ScriptBlock block = (ScriptBlock)context.response.ait.Jw(i);
				string blockPath = EngineHelpers.ToForwardSlashes(EngineHelpers.GetFullFilePath(block.GetName()));
				if (blockPath.Equals(scriptPath))
				{
					throw new ScriptSyntaxException("rsb:render", "Unable to render template because scripts circular references.", this.node);
				}
			}
			context.response.ait.JY(builder.RootBlock);
			// With onerror="clear", child output goes to a memory buffer and reaches the parent
			// only if the template finishes normally, so partial output from a failed run is
			// dropped.
			if (onError != null && StringUtil.Jc(onError, "clear"))
			{
				buffer = new MemoryOutputStream();
				child = context.Fork(this, null, buffer);
			}
			else
			{
				child = context.Fork(this, null, parent.GetParentOutput());
			}
			// The child shares the parent's response and scratch items, so changes to them are
			// visible on both sides.
			child.response = parent.response;
			child.scratchItems = parent.scratchItems;
			// The parsed template parameters are always the first child of _input, ahead of any
			// named input items.
			DataItem inputs = child.EnsureItem("_input");
			inputs.AddChild(inputItem);
			if (this.input != null)
			{
				// Input names are lowercased and split. A name with no matching item throws before
				// the template runs.
				ObjectList names = EngineHelpers.SplitTokens(this.input.lK(context).ToLower(), null);
				for (int i = 0; i < names.ItemCount(); i++)
				{
					DataItem item = context.FindItem((string)names.ItemAt(i));
					if (item == null)
					{
						throw new ScriptSyntaxException("rsb:render", "Item " + (string)names.ItemAt(i) + " used as an input item does not exist.", this.node);
					}
					inputs.AddChild(item);
				}
			}
			if (this.output != null)
			{
				ObjectList names = EngineHelpers.SplitTokens(this.output.lK(context).ToLower(), null);
				for (int i = 0; i < names.ItemCount(); i++)
				{
					// Output items are found or created in the parent and registered under the
					// same name in the child, so the template writes straight into the parent's
					// items.
					DataItem item = parent.GetOrCreateItem((string)names.ItemAt(i));
					child.items.Ji(item.Name, item);
				}
			}
			ScriptException error;
			try
			{
				builder.Execute(child);
				if (buffer != null)
				{
					byte[] bytes = buffer.JH();
					try
					{
						if (bytes != null && bytes.Length > 0)
						{
							parent.GetParentOutput().Write(bytes);
						}
					}
					catch (Exception ex)
					{
						throw new ScriptSyntaxException("rsb:render", CodedException.MessageOf(ex), this.node);
					}
				}
			}
			catch (BreakException)
			{
			}
			catch (ScriptException ex)
			{
				this.HandleError(context, ex);
			}
			finally
			{
				context.response.ait.JH();
				try
				{
					if (FinallyBlock != null)
					{
						// The user's finally section runs whether the template succeeded or
						// failed, after the pushed block is handled.
						FinallyBlock.Run(context);
					}
				}
				finally
				{
					if (pendingError != null)
					{
						error = pendingError;
						// Cleared before rethrowing so a later Execute of this same directive does
						// not rethrow an earlier error.
						pendingError = null;
						throw error;
					}
				}
			}
		}
		/// <summary>
		/// Catch blocks are tried in registration order, and the loop stops at the first block for
		/// which JJ returns true. If none does, the original error becomes pending and Execute
		/// rethrows it after the finally steps.
		/// </summary>
		private void HandleError(RequestContext context, ScriptException error)
		{
			bool handled = false;
			try
			{
				for (int i = 0; i < catchBlocks.ItemCount(); i++)
				{
					CatchBlock block = (CatchBlock)catchBlocks.ItemAt(i);
					block.lQ(error);
					block.lo(context);
					if (handled = block.JJ())
					{
						break;
					}
				}
			}
			catch (ScriptException ex)
			{
				pendingError = ex;
			}
			if (!handled)
			{
				pendingError = error;
			}
		}
		/// <summary>
		/// Catch sections are detached from the node and kept in order. One finally section is
		/// allowed and a second throws. Any other section only records nestingError.
		/// </summary>
		public void RegisterSection(ElementNode section)
		{
			if (section.UserData is CatchBlock)
			{
				this.node.RemoveChild(section);
				catchBlocks.Append(section.UserData);
			}
			else
			{
				if (section.UserData is FinallyBlock)
				{
					if (FinallyBlock == null)
					{
						FinallyBlock = (FinallyBlock)section.UserData;
					}
					else
					{
						throw new ScriptSyntaxException("rsb:script", "rsb:finally can not be repeated within a rsb:script section.", this.node);
					}
					this.node.RemoveChild(section);
				}
				else
				{
					nestingError = "Only rsb:catch or rsb:finally may be used within rsb:render.";
				}
			}
		}
		/// <summary>
		/// Does nothing with the item.
		/// </summary>
		public void HandleItem(RequestContext context, DataItem item)
		{
		}
	}
}
