/*
 * Implements a template directive that resolves a named operation, runs it, and passes each result
 * record through the element's child directives. The constructor checks the element's attributes
 * once, and RegisterChild pulls the catch, else, first, last and finally children out of the child
 * list. Each Execute calls PrepareOperation to reset per-run state, evaluate the attribute
 * expressions, register connection settings and push the writer, item, meta and output scopes. It
 * then runs the operation, or replays a cache file through EmitReturnedRows, and ProcessIteration
 * takes records one at a time with paging and hands them to RenderItems. Script errors go through
 * HandleError to the catch children; an unhandled one is parked in deferredError and rethrown only
 * after Execute's finally block has popped everything PrepareOperation pushed.
 */
using System;
using System.IO;

namespace SqlFunctions
{
	/// <summary>
	/// This class implements the functionality of the mirorel:call tag
	/// </summary>
	internal class MirorelCallElement : DirectiveBase, IChildBinder, IFeedWriter
	{
		/// <summary>
		/// MirorelCatchElement instances that RegisterChild moves here in document order;
		/// HandleError tries them in that order.
		/// </summary>
		protected internal ObjectList catchHandlers;
		protected internal AttributeValue returnExpression;
		protected internal AttributeValue pageExpression;
		protected internal AttributeValue pageSizeExpression;
		/// <summary>
		/// Reset by PrepareOperation and set by ProcessIteration; after the operation, Execute runs
		/// responseHandler when at least one record arrived and secondaryHandler when none did.
		/// </summary>
		protected internal bool hasRun;
		protected internal DataItem inputVariables;
		protected internal AttributeValue inputExpression;
		protected internal DataItem metaScope;
		protected internal AttributeValue metaExpression;
		protected internal AttributeValue httpMethodExpression;
		protected internal ElementNode element;
		protected internal DataItem metaItemScope;
		protected internal DataItem outputItemScope;
		protected internal DataItem outputScope;
		protected internal AttributeValue outputExpression;
		public AttributeValue operationExpression;
		protected internal AttributeValue httpHeadersExpression;
		protected internal AttributeValue passwordExpression;
		/// <summary>
		/// These four flags record which pushes PrepareOperation actually completed, so Execute's
		/// finally pops only those; a failure partway through leaves the later flags false.
		/// </summary>
		protected internal bool writerPushed;
		protected internal bool inputPushed;
		protected internal bool outputPushed;
		protected internal bool metaPushed;
		protected internal AttributeValue userExpression;
		protected internal AttributeValue authTokenExpression;
		/// <summary>
		/// Raw comma-separated text; PrepareOperation splits it and stores the pieces as the values
		/// of outputScope.
		/// </summary>
		private string ignorePrefix;
		protected internal string metaName = null;
		protected internal string outputName = null;
		protected internal AttributeValue authTypeExpression = null;
		protected internal FinallyBlock finallyBlock = null;
		/// <summary>
		/// When true, RenderItems writes the top meta item to the current writer after the children
		/// have run.
		/// </summary>
		private bool outputSuppressed = false;
		public string feedVariableName = null;
		/// <summary>
		/// Set by Execute just before it replays outputScope; it makes ProcessIteration render
		/// instead of save and makes SaveFeedItem return at once.
		/// </summary>
		protected internal bool usesSavedFeed = false;
		protected internal DirectiveBase secondaryHandler = null;
		/// <summary>
		/// First-record flag: RenderItems runs separatorNode only for the first record and gives
		/// that record an empty _separator.
		/// </summary>
		protected internal bool hasEmittedItems = false;
		/// <summary>
		/// Name taken from the cache/save attribute, or "feed" by default when feedVariableName is
		/// set; it starts the path of feedCacheUrl.
		/// </summary>
		protected internal string feedCommand = null;
		protected internal FirstBlock separatorNode = null;
		protected internal IFeedFormatter formatter = null;
		protected internal AttributeValue formatExpression = null;
		protected internal bool isSilent = false;
		/// <summary>
		/// One-based count of the records ProcessIteration received in this run, including the ones
		/// paging skips; it is also published as _index.
		/// </summary>
		protected internal int callCount = 0;
		protected internal LastCommand responseHandler = null;
		/// <summary>
		/// The element's node index, passed to SetResultCode at the start of each run.
		/// </summary>
		protected internal int nestingLevel = 1;
		/// <summary>
		/// Holds _op, _index and _separator; PrepareOperation adds it as a child of outputScope so
		/// that child directives can read them.
		/// </summary>
		protected internal DataItem callAttributes = new DataItem("mirorel:call magicattrs");
		public string metaVariableName = "_meta";
		public DataSource operation = null;
		protected internal string pendingText = null;
		public string outputVariableName = "_out";
		/// <summary>
		/// Requested page number; together with pageSizeLimit it selects the window of callCount
		/// values that ProcessIteration renders.
		/// </summary>
		protected internal int pageCount = 1;
		protected internal int pageSizeLimit = -1;
		protected internal bool isPaged = false;
		/// <summary>
		/// An unhandled script error from HandleError; Execute rethrows it as the very last step of
		/// its finally block.
		/// </summary>
		protected internal ScriptException deferredError = null;
		protected internal StreamWrapper responseWriter = null;
		/// <summary>
		/// Index 0 holds a meta item and each later entry holds one record; RegisterSavedFeed
		/// stores the list under feedCacheUrl.
		/// </summary>
		protected internal ObjectList savedFeedItems = null;
		protected internal string feedCacheUrl = null;
		private string savedAuthToken = null;
		private ConnectionSettings connectionSettings = new ConnectionSettings();
		private AttributeValue separatorExpression = null;
		private AttributeValue proxyHostExpression = null;
		private AttributeValue proxyPortExpression = null;
		private AttributeValue proxyUserExpression = null;
		private AttributeValue proxyPasswordExpression = null;
		private AttributeValue proxyAuthTypeExpression = null;
		private AttributeValue proxySslTypeExpression = null;

		public MirorelCallElement()
		{
		}

		/// <summary>
		/// Reads every attribute at parse time. An empty value is skipped, so such an attribute
		/// counts as absent; an unknown name or a bad combination raises ScriptSyntaxException.
		/// </summary>
		public MirorelCallElement(ElementNode node)
		{
			hasRun = false;
			element = node;
			nestingLevel = element.NodeIndex;
			catchHandlers = new ObjectList();
			// Starts as the literal _meta, so a meta item is stored even when there is no meta
			// attribute.
			metaExpression = new AttributeValue("_meta", element);
			ItemOptions feedOptions;
			ArrayListEnumerator options = node.Attributes.ToEnumerator();
			while (options.HasMore())
			{
				QualifiedAttribute option = (QualifiedAttribute) options.NextItem();
				string tag = option.GetLocalName();
				string value = option.GetValue();
				if (EngineHelpers.IsNullOrEmpty(value))
				{
					continue;
				}
				// Any name that begins with "op" in any case, such as "op" or "operation", selects
				// the operation. This test runs before all the others.
				if (tag.ToLower().StartsWith("op"))
				{
					this.operationExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "in") || StringUtil.EqualsIgnoreCase(tag, "input"))
				{
					inputExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "out") || StringUtil.EqualsIgnoreCase(tag, "output"))
				{
					outputExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "meta"))
				{
					metaExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "return") || StringUtil.EqualsIgnoreCase(tag, "diff"))
				{
					returnExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "format"))
				{
					formatExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "cache") || StringUtil.EqualsIgnoreCase(tag, "save"))
				{
					// A cache/save value is rejected when it cannot be parsed or is marked
					// required or enabled; otherwise only its name is kept.
					feedOptions = EngineHelpers.ParseUri(value);
					if (feedOptions == null || feedOptions.IsRequired || feedOptions.IsEnabled)
						throw new ScriptSyntaxException("mirorel:call", "Invalid attribute name in feed parameter of mirorel:call. Name used :" + value, element);

					feedCommand = feedOptions.Name;
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "page"))
				{
					pageExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "ignoreprefix"))
				{
					ignorePrefix = value;
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "user"))
				{
					userExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "authtoken"))
				{
					authTokenExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "httpMethod"))
				{
					httpMethodExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "password"))
				{
					passwordExpression = new AttributeValue(value, element);
				}
				else if (tag.StartsWith("sep"))
				{
					separatorExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "http_headers"))
				{
					httpHeadersExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "authtype"))
				{
					authTypeExpression = new AttributeValue(value, element);
					// A static scheme is checked here, at parse time; a dynamic one can only be
					// checked once it is evaluated in PrepareOperation.
					if (!(authTypeExpression.IsDynamic() || StringUtil.EqualsIgnoreCase(value, "basic") || StringUtil.EqualsIgnoreCase(value, "digest")))
						throw new ScriptSyntaxException("http:auth", "Only 'basic' and 'digest' authentication schemes are supported in this version.", element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "pagesize"))
				{
					pageSizeExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "item"))
				{
					// item binds in and out to the same expression. The conflict check only sees
					// in or out attributes that come earlier in the attribute list.
					if (inputExpression != null || outputExpression != null)
						throw new ScriptSyntaxException("mirorel:call", "Either parameters in & out or parameter item can be specified, not both.", element);

					inputExpression = new AttributeValue(value, element);
					outputExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "proxyHost"))
				{
					proxyHostExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "proxyPort"))
				{
					proxyPortExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "proxyuser"))
				{
					proxyUserExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "proxyPassword"))
				{
					proxyPasswordExpression = new AttributeValue(value, element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "proxyAuthType"))
				{
					proxyAuthTypeExpression = new AttributeValue(value, element);
					if (!(proxyAuthTypeExpression.IsDynamic() || StringUtil.EqualsIgnoreCase(value, "basic") || StringUtil.EqualsIgnoreCase(value, "digest")))
						throw new ScriptSyntaxException("proxy:auth", "Only 'basic' and 'digest' authentication schemes are supported in this version.", element);
				}
				else if (StringUtil.EqualsIgnoreCase(tag, "proxySSLType"))
				{
					proxySslTypeExpression = new AttributeValue(value, element);
					// The value is lowercased only for the prefix test, so "Tunnel-mode" passes
					// via "tunnel"; the expression keeps the original text.
					value = value.ToLower();
					if (!(proxySslTypeExpression.IsDynamic() || value.StartsWith("auto") || value.StartsWith("always") || value.StartsWith("never") || value.StartsWith("tunnel")))
						throw new ScriptSyntaxException("proxy:ssl", "Only 'automatic', 'always', 'never' and 'tunnel' proxy types are supported in this version.", element);
				}
				else
				{
					throw new ScriptSyntaxException("mirorel:call", "Unknown keyword parameter " + tag + ".", element);
				}
			}

			// operation is still null at this point in the constructor, so an op attribute is
			// required.
			if (operation == null && this.operationExpression == null)
				throw new ScriptSyntaxException("mirorel:call", "The parameter op must be specified.", element);
			if (httpMethodExpression != null && inputExpression == null)
				throw new ScriptSyntaxException("http:method", "Input item (parameter in) must be specified when HttpMethod parameter is used. ", element);
			// The user, password and authtype attributes must appear all together or not at all;
			// the proxy attributes below follow the same rule.
			if (!((userExpression == null && passwordExpression == null && authTypeExpression == null) || (userExpression != null && passwordExpression != null && authTypeExpression != null)))
				throw new ScriptSyntaxException("http:auth", "All the parameters 'user', 'password' and 'auth' are required for http authentication.", element);
			if (!((proxyUserExpression == null && proxyPasswordExpression == null && proxyAuthTypeExpression == null) || (proxyUserExpression != null && proxyPasswordExpression != null && proxyAuthTypeExpression != null)))
				throw new ScriptSyntaxException("proxy:auth", "All the parameters 'proxyuser', 'password' and 'proxyauth' are required for proxy authentication.", element);
		}

		/// <summary>
		/// Returns unless a feed was requested or the run is a visible paged one, which are exactly
		/// the cases in which PrepareOperation created savedFeedItems; it also returns during the
		/// replay. The first call inserts the meta item at index 0, and a failing copy of a record
		/// is ignored so that rendering goes on.
		/// </summary>
		protected internal void SaveFeedItem(RequestContext context)
		{
			if ((feedCommand == null && (!isPaged || isSilent)) || usesSavedFeed)
				return ;

			DataItem item;
			if (savedFeedItems.ItemCount() == 0)
			{
				// save the meta data element
				item = new DataItem("mirorel:call saved feed - meta");
				item.CopyFrom(context.GetTopOutput(), false);
				savedFeedItems.InsertValue(0, item);
			}

			// save the feed element
			try
			{
				item = new DataItem("mirorel:call saved_feed");
				item.CopyFrom(context.GetTopMeta(), false);
				savedFeedItems.Add(item);
			}
			catch (Exception)
			{
			}
		}

		public void SetOutputSuppressed(bool suppressed)
		{
			this.outputSuppressed = suppressed;
		}

		/// <summary>
		/// Runs once before the operation. It formats the top output item with an operation
		/// attribute set to _op, and the finally block removes that attribute again so it does not
		/// stay on the item. Nothing happens without a format attribute.
		/// </summary>
		protected internal void WriteFormattedOutput(RequestContext context)
		{
			if (formatter == null || responseWriter == null)
				return ;

			DataItem output = context.GetTopOutput();
			output.AssignAttribute("operation", callAttributes.GetFirstValue("_op", true));
			try
			{
				try
				{
					string text = formatter.Format(new MirorelItemAdapter(context.GetTopOutput()), null);
					if (!EngineHelpers.IsNullOrEmpty(text))
					{
						responseWriter.Write(ConversionHelper.EncodeDefault(text));
					}
				}
				catch (IOException e)
				{
					throw new ScriptException("mirorel:call", "Could not write the formatted output as MIRORELTemplate response. The write failed becasue of the following error. " + CodedException.MessageOf(e));
				}
			}
			finally
			{
				output.AssignAttributeValues("operation", null);
			}
		}

		/// <summary>
		/// Called after the operation; formatter.Complete supplies any trailing text that closes
		/// the formatted feed.
		/// </summary>
		protected internal void WriteFeedOutput()
		{
			if (formatter == null || responseWriter == null)
				return ;

			try
			{
				string text = formatter.Complete();
				if (!EngineHelpers.IsNullOrEmpty(text))
				{
					responseWriter.Write(ConversionHelper.EncodeDefault(text));
				}
			}
			catch (IOException)
			{
				throw new ScriptException("mirorel:call", "Unable to write feed formatter output to template stream.");
			}
		}

		/// <summary>
		/// Runs one call: prepare, leading formatted output, the operation or the cache replay,
		/// trailing output, the last/else handlers, feed registration and the optional replay. The
		/// outer finally undoes PrepareOperation's pushes and name bindings in every case.
		/// </summary>
		public virtual void Execute(RequestContext context)
		{
			try
			{
				PrepareOperation(context);
				WriteFormattedOutput(context);

				try
				{
					// With a return/diff attribute, the rows come from a cache file and the
					// operation itself is not executed.
					if (returnExpression != null)
					{
						EmitReturnedRows(context);
					}
					else
					{
						if (isPaged == true)
						{
							OnPrepared(context);
						}
						if (isSilent == false)
						{
							operation.Execute(context, false);
						}
					}
				}
				catch (BreakException)
				{
				}
				catch (ScriptException e)
				{
					HandleError(context, e);
				}
				catch (Exception e)
				{
					// catch all other errors
					string operationName = callAttributes.GetFirstValue("_op", true);
					if (operationName == null)
						operationName = "";
					else
						operationName = operationName + " ";
					throw new ScriptSyntaxException("mirorel:call", "Operation " + operationName + "failed with the error: " + CodedException.MessageOf(e), element);
				}

				WriteFeedOutput();
				try
				{
					// Once an error is parked, neither the last handler nor the else handler runs.
					if (deferredError == null)
					{
						if (hasRun == true && responseHandler != null)
							responseHandler.Execute(context);

						if (hasRun == false && secondaryHandler != null)
							secondaryHandler.Execute(context);
					}
				}
				catch (ScriptException e)
				{
					HandleError(context, e);
				}

				// The feed is registered only for runs that finished without a parked error.
				if ((feedCommand != null || (isPaged && !isSilent)) && deferredError == null)
					RegisterSavedFeed(context);

				// Publishes the cache URL under the feed variable, then passes outputScope once
				// through ProcessIteration. usesSavedFeed is set first so that this pass is
				// rendered instead of being saved again.
				if (this.feedVariableName != null)
				{
					callAttributes.SetAttribute(this.feedVariableName, feedCacheUrl);
					usesSavedFeed = true;
					ProcessIteration(context, outputScope);
				}
			}
			finally
			{
				// cleanup if necessary
				if (writerPushed == true)
					context.PopWriter();
				if (inputPushed == true)
					context.PopItem();
				if (metaPushed == true)
					context.PopMeta();

				// restore the output parameter
				if (outputName != null)
					context.GetItems().Remove(outputName);

				if (this.metaName != null)
					context.GetItems().Remove(this.metaName);

				if (outputPushed == true)
					context.PopOutput();

				// Restores the response auth token captured in PrepareOperation, undoing any
				// authtoken attribute.
				context.response.AuthToken = savedAuthToken;
				// Realm is non-null only after PrepareOperation reached the point of filling the
				// connection settings.
				if (connectionSettings.Realm != null)
					context.UnregisterRequest(connectionSettings);

				// During the run, the output name pointed at the outputScope wrapper; here it is
				// rebound to the bare output item, so later template code sees only the collected
				// values.
				if (outputExpression != null && outputItemScope != null)
				{
					string itemName = EngineHelpers.NormalizeItemName(outputExpression.Evaluate(context));
					context.GetItems().Put(itemName, outputItemScope);
				}

				if (metaExpression != null && metaItemScope != null)
				{
					string itemName = EngineHelpers.NormalizeItemName(metaExpression.Evaluate(context));
					context.GetItems().Put(itemName, metaItemScope);
				}

				// if there was an error, then throw it - to be on the safe side always place the throw at the end of this method
				if (deferredError != null)
					throw deferredError;
			}
		}

		/// <summary>
		/// Handles one record. hasRun is set even when paging skips the record or the record is
		/// null. For example, with pageCount 3 and pageSizeLimit 10, only callCount 21 to 30 pass:
		/// 20 fails because 20 &lt;= 20, and 31 fails because 31 &gt; 30.
		/// </summary>
		public void ProcessIteration(RequestContext context, DataItem item)
		{
			callCount++;
			hasRun = true;

			// only the records of the requested page are processed
			if (isPaged == true && (callCount <= (pageCount - 1) * pageSizeLimit || callCount > pageCount * pageSizeLimit))
				return ;

			if (item == null)
				return ;

			// Before the replay in a feed-variable run, records are only saved, not rendered.
			if (this.feedVariableName != null && usesSavedFeed == false)
				SaveFeedItem(context);
			else
				RenderItems(context, item);
		}

		// iterate through all the records
		protected internal void RenderItems(RequestContext context, DataItem item)
		{
			// Example: the fifth record gets _index "5".
			callAttributes.SetAttribute("_index", string.Concat(callCount));

			try
			{
				try
				{
					// The record is pushed as both the current item and the meta item; the finally
					// block pops both.
					context.PushItem(item);
					context.PushMeta(item);
					string separator = ",";
					if (!(separatorExpression == null))
					{
						separator = separatorExpression.Evaluate(context);
					}

					// The first record runs the separator block and gets an empty separator, so a
					// list such as "a,b,c" has no leading comma.
					if (hasEmittedItems == false)
					{
						if (!(separatorNode == null))
						{
							separatorNode.Run(context);
						}
						separator = "";
					}
					hasEmittedItems = true;
					callAttributes.AssignAttribute("_separator", separator);

					// The children that RegisterChild removed (catch, else, first, last, finally)
					// are no longer in this list, so only ordinary directives run per record.
					ArrayListEnumerator it = element.GetChildren().ToEnumerator();
					while (it.HasMore())
					{
						ElementNode tr = (ElementNode) it.NextItem();
						DirectiveBase y = (DirectiveBase) tr.UserData;
						if (!(y == null))
						{
							y.Execute(context);
						}
					}

					if (outputSuppressed)
					{
						context.WriteToCurrent(context.GetTopMeta());
					}

					if (formatter != null && responseWriter != null)
					{
						// The formatted record is written to the parent writer captured in
						// PrepareOperation.
						WriteItem(item);
					}

					// save the tag in the saved feed
					SaveFeedItem(context);
				}
				catch (LoopBreakException)
				{
				}
				catch (ScriptException e)
				{
					HandleError(context, e);
				}
			}
			finally
			{
				try
				{
					// The finally block runs even after an error, and the pops below run even when
					// the finally block itself throws.
					if (finallyBlock != null)
					{
						finallyBlock.Run(context);
					}
				}
				finally
				{
					item.SelectAttributes("*");
					context.PopItem();
					context.PopMeta();
					// An unhandled error is rethrown here, after the pops. Clearing deferredError
					// first keeps Execute's finally from throwing the same error a second time.
					if (deferredError != null)
					{
						ScriptException save_exc = deferredError;
						deferredError = null;
						throw save_exc;
					}
				}
			}
		}

		/// <summary>
		/// Formats a clone, so the formatter cannot change the live record.
		/// </summary>
		protected internal void WriteItem(DataItem item)
		{
			if (formatter == null || responseWriter == null)
				return ;
			try
			{
				string buf = formatter.Format(new MirorelItemAdapter(DataItem.Clone(item, false)));
				if (!EngineHelpers.IsNullOrEmpty(buf))
				{
					responseWriter.Write(ConversionHelper.EncodeDefault(buf));
				}
			}
			catch (IOException e)
			{
				throw new ScriptException("mirorel:call", "Could not write the formatted output as MIRORELTemplate response. The write failed becasue of the following error. " + CodedException.MessageOf(e));
			}
		}

		// passes the error to the catch tags; an unhandled error is kept for rethrowing
		protected internal void HandleError(RequestContext context, ScriptException error)
		{
			bool handled = false;

			try
			{
				for (int i = 0; i < catchHandlers.ItemCount(); i++)
				{
					MirorelCatchElement ba = (MirorelCatchElement) catchHandlers.ItemAt(i);
					ba.SetPendingError(error);
					ba.Execute(context);
					if ((handled = ba.WasCaught()) == true)
						break;
				}
			}
			catch (ScriptException e)
			{
				// an exception while calling the catch tag
				deferredError = e;
				handled = true;
			}

			// it is possible that we might not even have any catch tags declared
			if (!handled)
				deferredError = error;
		}

		/// <summary>
		/// Must run before anything else in a call. It resets the per-run flags and counters,
		/// resolves the operation, fills and registers the connection settings, works out the
		/// paging, and then creates and pushes the scopes that Execute's finally later removes.
		/// </summary>
		protected internal void PrepareOperation(RequestContext context)
		{
			context.NotifyObserver();
			context.SetResultCode(nestingLevel);

			hasEmittedItems = false;
			usesSavedFeed = false;

			// reset the state of repeat to uninitialized
			hasRun = false;

			// reset the error state
			deferredError = null;

			// reset the iteration count
			callCount = 0;

			// reset the saved variables
			metaPushed = false;
			inputPushed = false;
			outputPushed = false;
			writerPushed = false;
			// Captured so that Execute's finally can restore the token even when an authtoken
			// attribute replaced it.
			savedAuthToken = context.response.AuthToken;
			// Cleared first, so a failure before the settings are filled leaves Realm null and
			// Execute's finally skips the unregister.
			connectionSettings.Realm = null;

			string operationName = this.operationExpression.Evaluate(context);

			try
			{
				callAttributes.AssignAttribute("_op", operationName);
				// The operation name is resolved relative to the owner's base path; a load failure
				// is reported as a syntax error naming the operation.
				operation = EngineHelpers.ResolveHandler(context, element.Owner.BasePath, operationName);
			}
			catch (ScriptException)
			{
				throw new ScriptSyntaxException("mirorel:call", "Unable to load the operation " + operationName + ".", element);
			}

			if (this.feedVariableName != null && feedCommand == null)
				feedCommand = "feed";

			connectionSettings.Realm = this.operationExpression.Evaluate(context);

			savedAuthToken = context.response.AuthToken;

			if (this.userExpression != null)
				connectionSettings.Token = this.userExpression.Evaluate(context);

			if (this.passwordExpression != null)
				connectionSettings.UserName = this.passwordExpression.Evaluate(context);
			if (this.authTokenExpression != null)
			{
				// The token is also set on the response for the duration of the call; Execute's
				// finally puts back the saved value.
				connectionSettings.Region = this.authTokenExpression.Evaluate(context);
				context.response.AuthToken = connectionSettings.Region;
			}
			if (httpMethodExpression != null)
				connectionSettings.Password = httpMethodExpression.Evaluate(context);

			// Maps the scheme to a number: basic gives 0 and digest gives 1. A dynamic value that
			// evaluates to anything else fails here.
			if (authTypeExpression != null)
			{
				string auth_str = authTypeExpression.Evaluate(context);
				if (StringUtil.EqualsIgnoreCase(auth_str, "basic"))
					connectionSettings.ProxyPort = 0;
				else if (StringUtil.EqualsIgnoreCase(auth_str, "digest"))
					connectionSettings.ProxyPort = 1;
				else
					throw new ScriptSyntaxException("http:auth", "Only 'basic' and 'digest' authentication schemes are supported in this version.", element);
			}
			if (this.httpHeadersExpression != null)
				connectionSettings.ProxyHost = this.httpHeadersExpression.Evaluate(context);

			if (this.proxyHostExpression != null)
				connectionSettings.Bucket = this.proxyHostExpression.Evaluate(context);
			if (this.proxyPortExpression != null)
				connectionSettings.RetryCount = EngineHelpers.ParseIntOrZero(this.proxyPortExpression.Evaluate(context));
			if (this.proxyUserExpression != null)
				connectionSettings.ContentType = this.proxyUserExpression.Evaluate(context);
			if (this.proxyPasswordExpression != null)
				connectionSettings.Charset = this.proxyPasswordExpression.Evaluate(context);
			if (this.proxyAuthTypeExpression != null)
			{
				string auth_str = this.proxyAuthTypeExpression.Evaluate(context);
				if (StringUtil.EqualsIgnoreCase(auth_str, "basic"))
					connectionSettings.MaxLength = 0;
				else if (StringUtil.EqualsIgnoreCase(auth_str, "digest"))
					connectionSettings.MaxLength = 1;
				else
					throw new ScriptSyntaxException("proxy:auth", "Only 'basic' and 'digest' authentication schemes are supported in this version.", element);
			}

			// Lowercases the value and matches it by prefix: auto gives 0, always 1, never 2 and
			// tunnel 3.
			if (this.proxySslTypeExpression != null)
			{
				string ssl_str = this.proxySslTypeExpression.Evaluate(context);
				ssl_str = ssl_str.ToLower();
				if (ssl_str.StartsWith("auto"))
					connectionSettings.MinLength = 0;
				else if (ssl_str.StartsWith("always"))
					connectionSettings.MinLength = 1;
				else if (ssl_str.StartsWith("never"))
					connectionSettings.MinLength = 2;
				else if (ssl_str.StartsWith("tunnel"))
					connectionSettings.MinLength = 3;
				else
					throw new ScriptSyntaxException("proxy:ssl", "Only 'automatic', 'always', 'never' and 'tunnel' proxy types are supported in this version.", element);
			}

			context.RegisterRequest(connectionSettings);

			// An integer page turns paging on. A positive page defaults to a page size of 10,
			// replaced by any positive pagesize. A non-integer page turns paging on only when
			// pagesize is also given.
			if (this.pageExpression != null)
			{
				string pageString = this.pageExpression.Evaluate(context);
				if (EngineHelpers.IsInteger(pageString))
				{
					this.pageCount = EngineHelpers.ParseIntOrZero(pageString);
					if (pageCount > 0)
					{
						this.pageSizeLimit = 10;
						if (this.pageSizeExpression != null)
						{
							string pageSizeString = this.pageSizeExpression.Evaluate(context);
							int ips = EngineHelpers.ParseIntOrZero(pageSizeString);
							if (ips > 0)
								pageSizeLimit = ips;
						}
					}
					this.isPaged = true;
				}
			}

			// Whenever pagesize is present, the paging is recomputed: a missing or non-integer
			// page becomes 1, and a non-positive size becomes 10. For example, page "abc" with
			// pagesize "25" gives page 1 with records 1 to 25.
			if (this.pageSizeExpression != null)
			{
				string pageStart = this.pageExpression != null ? this.pageExpression.Evaluate(context) : "1";
				if (EngineHelpers.IsInteger(pageStart))
				{
					this.pageCount = EngineHelpers.ParseIntOrZero(pageStart);
				}
				else
				{
					this.pageCount = 1;
				}
				string pageSizeString = this.pageSizeExpression.Evaluate(context);
				int ips = EngineHelpers.ParseIntOrZero(pageSizeString);
				if (ips > 0)
				{
					pageSizeLimit = ips;
				}
				else
				{
					this.pageSizeLimit = 10;
				}
				this.isPaged = true;
			}

			if (this.formatExpression != null)
				this.formatter = context.ResolveFunction(this.formatExpression.Evaluate(context));

			// save the current context
			context.PushWriter(this);

			writerPushed = true;
			responseWriter = context.GetParentWriter();

			// Unique names keep the scopes of nested or repeated calls from overwriting one
			// another.
			this.outputName = context.CreateUniqueName(this.outputVariableName);
			this.outputScope = context.EnsureItem(this.outputName);

			if (ignorePrefix != null)
			{
				ObjectList prefixes = EngineHelpers.SplitTokens(ignorePrefix, ",");
				if (prefixes.ItemCount() > 0)
					outputScope.SetValues(prefixes);
			}
			// Children are cleared on every run, so items from an earlier run do not stay
			// attached.
			outputScope.ClearChildren();
			outputScope.AddChild(callAttributes);

			this.metaName = context.CreateUniqueName(this.metaVariableName);
			this.metaScope = context.EnsureItem(this.metaName);

			if (this.inputExpression != null)
			{
				// The names are lowercased and split, and then processed from last to first, so
				// when AssignAttributeValues replaces a name, the earliest listed item's values
				// are the ones that remain.
				ObjectList inputNames = EngineHelpers.SplitTokens(this.inputExpression.Evaluate(context).ToLower(), null);
				this.inputVariables = new DataItem("mirorel:call input_reference");

				for (int i = inputNames.ItemCount() - 1; i >= 0; i--)
				{
					DataItem input_ref = context.FindItem((string) inputNames.ItemAt(i));
					// The error message quotes the whole in expression, not the single missing
					// name.
					if (input_ref == null)
						throw new ScriptSyntaxException("mirorel:call", "Item " + this.inputExpression.Evaluate(context)
								+ " used as an input item does not exist.",
								element);

					ObjectList chinput = input_ref.MatchAttributeNames("*", true);

					for (int j = 0; j < chinput.ItemCount(); j++)
					{
						string attributeName = (string) chinput.ItemAt(j);
						ObjectList values = input_ref.CollectValues(attributeName, true);
						this.inputVariables.AssignAttributeValues(attributeName, values);
					}
				}
			}

			// store the output to the document
			if (outputExpression != null)
			{
				// While the call runs, the output name points at the outputScope wrapper;
				// Execute's finally rebinds it to outputItemScope.
				string name_s = EngineHelpers.NormalizeItemName(outputExpression.Evaluate(context));
				outputItemScope = context.EnsureItem(name_s);
				this.outputScope.AddChild(outputItemScope);
				context.GetItems().Put(name_s, this.outputScope);
			}

			// store the meta data
			if (metaExpression != null)
			{
				string name_m = EngineHelpers.NormalizeItemName(metaExpression.Evaluate(context));
				metaItemScope = context.EnsureItem(name_m);
				metaScope.AddChild(metaItemScope);
				context.GetItems().Put(name_m, metaScope);
			}

			// save the current feed info
			if (feedCommand != null || isPaged == true)
			{
				savedFeedItems = new ObjectList();
				feedCacheUrl = feedCommand + "/" + this.operationExpression.Evaluate(context);
				// Built from the caller's current item, before the input item is pushed below.
				string param_part = EngineHelpers.BuildQueryString(context.GetTopItem());

				if (!param_part.Equals(""))
				{
					// An operation name that already carries a query string is extended with &
					// instead of ?.
					int nh = feedCacheUrl.IndexOf("?");
					feedCacheUrl = feedCacheUrl + ((nh == -1) ? "?" : "&") + param_part;
				}

				feedCacheUrl = "rsbcache://local/mem/" + EngineHelpers.EncodeValue(feedCacheUrl);
			}

			// push the input references
			if (this.inputVariables != null)
			{
				context.PushItem(this.inputVariables);
				inputPushed = true;
			}
			if (this.outputScope != null)
			{
				context.PushMeta(this.outputScope);
				metaPushed = true;
			}
			if (this.metaScope != null)
			{
				context.PushOutput(this.metaScope);
				outputPushed = true;
			}

			// Runs after the input push, so when in is given, the item added here is the input
			// reference item.
			outputScope.AddChild(context.GetTopItem());
		}

		protected internal void OnPrepared(RequestContext context)
		{
		}

		/// <summary>
		/// Replays a cache file named by the return attribute. The loop starts at 1, skipping entry
		/// 0 in the same way that savedFeedItems keeps its meta item at index 0. Each row is copied
		/// into outputScope and flushed to the writer.
		/// </summary>
		protected internal void EmitReturnedRows(RequestContext context)
		{
			FeedCache request = new FeedCache(EngineHelpers.TryExecute(element.Owner.FileName), this.operationExpression.Evaluate(context));

			request.FeedMode = FeedCache.ModeNone;
			request.CacheMode = FeedCache.ModeNew;
			request.CacheFileName = EngineHelpers.ResolvePath(context, returnExpression.Evaluate(context));
			request.UseCacheKey = true;

			request.Process(context);

			for (int i = 1; i < request.ItemCount(); i++)
			{
				outputScope.CopyFrom(request.GetItem(i), false);
				context.FlushToWriter(outputScope);
				outputScope.SelectAttributes("*");
			}
		}

		/// <summary>
		/// Called at parse time for each child. Special children are detached so that RenderItems
		/// never runs them: catch handlers are appended in order, a later else, first or last
		/// replaces an earlier one, and a second finally raises an error.
		/// </summary>
		public void RegisterChild(ElementNode child)
		{
			if (child.UserData is MirorelCatchElement)
			{
				element.RemoveChild(child);
				catchHandlers.Append(child.UserData);
				return ;
			}

			if (child.UserData is ElseNode)
			{
				element.RemoveChild(child);
				secondaryHandler = (ElseNode) child.UserData;
				return ;
			}

			if (child.UserData is FirstBlock)
			{
				element.RemoveChild(child);
				separatorNode = (FirstBlock) child.UserData;
				return ;
			}

			if (child.UserData is LastCommand)
			{
				element.RemoveChild(child);
				responseHandler = (LastCommand) child.UserData;
				return ;
			}

			// mirorel:finally
			if (child.UserData is FinallyBlock)
			{
				if (finallyBlock == null)
				{
					finallyBlock = (FinallyBlock) child.UserData;
				}
				else
				{
					throw new ScriptSyntaxException("mirorel:script", "mirorel:finally can not be repeated within a mirorel:script section.", element);
				}

				element.RemoveChild(child);
			}
		}

		/// <summary>
		/// Only runs with a feedCommand, so a paged run without cache/save collects items but does
		/// not publish them. The URL is stored in the _feeds item under the parsed command's value,
		/// and the items go into scratchItems under that URL.
		/// </summary>
		protected internal void RegisterSavedFeed(RequestContext context)
		{
			if (this.feedCommand != null)
			{
				ItemOptions wV = EngineHelpers.ParseUri(feedCommand);
				DataItem xV = context.EnsureItem("_feeds");
				xV.TrySetAttribute(wV.Value, feedCacheUrl);
				context.scratchItems.Put(feedCacheUrl, savedFeedItems);
			}
		}
	}

	/// <summary>
	/// Handles a catch child: it is allowed only under a call, try, render or script element, takes
	/// only a code attribute, and its code expression defaults to "*".
	/// </summary>
	internal sealed class MirorelCatchElement : DirectiveBase
	{
		private bool caught;
		private AttributeValue codeExpression;
		private string errorCode;
		private DataItem errorItem;
		private ScriptException pendingError;
		private ElementNode element;
		private string errorItemName = null;

		public MirorelCatchElement(ElementNode node)
		{
			element = node;
			caught = false;
			CommandFactory.Create(element.GetParent());

			if (!((element.GetParent().GetNamespace().Equals("call")) || (element.GetParent().GetNamespace().Equals("try")) || (element.GetParent().GetNamespace().Equals("render")) || (element.GetParent().GetNamespace().Equals("script"))))
				throw new ScriptSyntaxException("mirorel:catch", "mirorel:catch is not allowed as a child of " + element.GetParent().GetLocalName() + ".", element);

			// iterate through each attribute
			codeExpression = new AttributeValue("*", element);
			ArrayListEnumerator options = element.Attributes.ToEnumerator();
			while (options.HasMore())
			{
				QualifiedAttribute option = (QualifiedAttribute) options.NextItem();
				string key = option.GetLocalName();
				string val = option.GetValue();

				// check for code
				if (key.Equals("code"))
				{
					codeExpression = new AttributeValue(val, element);
				}
				else
				{
					//invalid attribute - throw error
					throw new ScriptSyntaxException("mirorel:catch", "Unknown attribute " + key + ".", element);
				}
			}
		}

		public bool WasCaught()
		{
			bool returnvalue = caught;
			return returnvalue;
		}

		public void Execute(RequestContext context)
		{
			context.NotifyObserver();

			context.SetResultCode(element.NodeIndex);

			//handle the error
			if (pendingError == null)
				return ;

			// A static code is evaluated once and cached in errorCode; a dynamic one is evaluated
			// again for every error.
			if (this.codeExpression.IsDynamic() || errorCode == null)
				errorCode = this.codeExpression.Evaluate(context);

			// catch the specific error condition
			if (EngineHelpers.EqualsIgnoreCase(pendingError.GetErrorCode(), errorCode))
			{
				caught = true;

				string desc = pendingError.GetMessage();

				DataItem r = context.GetTopItem();
				// The error item is created once per catch element, under a unique name, and
				// reused for later errors.
				if (errorItem == null || this.errorItemName == null)
				{
					this.errorItemName = context.CreateUniqueName("_error");
					errorItem = context.EnsureItem(this.errorItemName);
				}
				errorItem.SetAttribute("_description", desc);
				errorItem.SetAttribute("_message", desc);
				errorItem.SetAttribute("_code", pendingError.GetErrorCode());
				errorItem.SetAttribute("_details", pendingError.GetFullMessage());
				errorItem.AddChild(r);
				// The error item is the current item while the children run; the finally block
				// pops it and clears its children so nothing is left over for the next error.
				context.PushItem(errorItem);
				try
				{
					ArrayListEnumerator it = element.GetChildren().ToEnumerator();
					while (it.HasMore())
					{
						ElementNode tr = (ElementNode) it.NextItem();
						DirectiveBase y = (DirectiveBase) tr.UserData;
						if (!(y == null))
						{
							y.Execute(context);
						}
					}
				}
				finally
				{
					context.PopItem();
					errorItem.SelectAttributes(null);
					errorItem.ClearChildren();
				}
			}
		}

		/// <summary>
		/// Resets caught, so WasCaught reports only on the most recent error passed in.
		/// </summary>
		public void SetPendingError(ScriptException error)
		{
			caught = false;
			pendingError = error;
		}
	}
}
