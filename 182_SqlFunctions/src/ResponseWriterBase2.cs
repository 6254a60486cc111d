/*
 * Writes records as an Atom XML feed, or as a single Atom entry, for a data service response, and
 * serves as the base whose virtual steps derived writers replace. The calls run in order.
 * InitializeEntry reads the first queued record and the operation to set up the base URI, the
 * entity set name, the key name, the $select list and a lowercase-keyed map of column names to
 * types. WriteEntry then emits the header once and one item per record, and CloseWriter writes the
 * footer and flushes. In entry mode the single entry is held in entryXml until the footer, and a
 * second record raises an error that WriteErrorStatus reports with status 500 instead of 400.
 */
using System;

namespace SqlFunctions
{
	internal class ResponseWriterBase2: ResponseWriterBase, IFeedWriter
	{
		/// <summary>
		/// Pairs a column's original-cased name with its declared type; it is looked up by the
		/// lowercase name used as the key in propertyMap.
		/// </summary>
		protected internal sealed class PropertyMapping
		{
			public string Name=null;
			public string EdmType=null;
			public PropertyMapping(string name, string edmType)
			{
				this.Name=name;
				this.EdmType=edmType;
			}
		}
		
		/// <summary>
		/// Pattern used to reformat Edm.DateTime values inside Atom entries.
		/// </summary>
		public static string DateTimeFormat="yyyy-MM-ddTHH:mm:ss";
		
		/// <summary>
		/// Shared buffer for header, items and footer; Flush sends and then clears it.
		/// </summary>
		protected internal TextBuilder output=new TextBuilder();
		
		private bool headerStarted=false;
		
		private bool entryWritten=false;
		
		/// <summary>
		/// Set when entry mode meets a second record; WriteErrorStatus then chooses 500.
		/// </summary>
		private bool multipleEntries=false;
		
		/// <summary>
		/// When set, Flush writes here instead of to context.outputStream.
		/// </summary>
		public StreamWrapper responseStream=null;
		
		protected internal DataItem currentRecord=null;
		
		private string entryXml="";
		
		protected internal string baseUri="";
		
		protected internal string entitySetName="";
		
		private bool formatAsEntry=false;
		
		private OperationDescriptor operation=null;
		
		private string httpMethod=null;
		
		protected internal NameTable selectedProperties=new NameTable();
		
		private TextBuilder entryBuffer=new TextBuilder();
		
		private TextBuilder namespaceDeclarations=new TextBuilder();
		
		/// <summary>
		/// Holds the current record's key segment, such as (5) or ('A'); WriteKeyPredicate rebuilds
		/// it for each record.
		/// </summary>
		protected internal TextBuilder keyPredicate=new TextBuilder();
		
		internal string keyValue = "";
		
		/// <summary>
		/// Maps lowercase column names to PropertyMapping; its key order drives the property order
		/// of every entry.
		/// </summary>
		protected internal NameTable propertyMap=new NameTable();
		
		private string keyName=null;
		
		protected internal int itemCount=0;
		
		private string containerName="";
		
		protected internal int itemIndex=0;
		
		public static string EdmStringType="Edm.String";
		public static string EdmDateTimeType="Edm.DateTime";
		public static string EdmInt32Type="Edm.Int32";
		public static string EdmBooleanType="Edm.Boolean";
		public static string EdmDoubleType="Edm.Double";
		
		private static string Indent = "  ";
		private static string Indent2 = Indent + Indent;
		private static string Indent3 = Indent2 + Indent;
		private static string Indent4 = Indent3 + Indent;
		private static string Indent5 = Indent4 + Indent;
		
		public ResponseWriterBase2()
		{
		}
		
		private void EnsureHeader(RequestContext context, DataItem record)
		{
			// The header is marked as started before it is written, so a failing header is not
			// attempted again. A ScriptException from it goes through WriteErrorStatus.
			headerStarted=true;
			
			try 
			{
				WriteFeedHeader(context, record);
			}
			catch (ScriptException ex)
			{
				WriteErrorStatus(context, ex);
			}
		}
		
		protected internal void WriteKeyPredicate(DataItem record)
		{
			// A non-empty key attribute supplies the value, otherwise the 1-based itemIndex does.
			// The key column's declared type decides the quoting: value 42 with type int gives
			// (42), with type string gives ('42'), and a third record without a key gives (3).
			keyPredicate.SetLength(0);
			
			keyPredicate.Append("(");
			
			if (keyName != null && !EngineHelpers.IsNullOrEmpty(record.GetAttribute(keyName)))
			{
				// in order to avoid injection attacks.
				keyValue=EngineHelpers.EscapeXml(record.GetAttribute(keyName));
			}
			else
			{
				keyValue="" + (itemIndex);
			}
			
			string keyType = (keyName!=null) ? GetPropertyType(keyName.ToLower()) : "";
			
			if (keyType.ToLower().Equals("string"))
			{
				keyPredicate.Append("'" + EngineHelpers.EscapeXml(keyValue) + "'");
			}
			else
			{
				keyPredicate.Append("" + keyValue);
			}
			
			keyPredicate.Append(")");
		}
		
		public void CloseWriter(RequestContext context)
		{
			// An empty feed still gets its header here, so the footer closes a matching feed
			// element; entry mode writes no header.
			if (!headerStarted && !formatAsEntry) {
				EnsureHeader(context, null);
			}
			
			WriteFeedFooter(context);
		}
		
		public void WriteErrorStatus(RequestContext context, ScriptException error)
		{
			HeaderSource source=ProviderFactory.Create();
			if (source != null) 
			{
				try 
				{
					// An existing error status is kept. Otherwise 500 is used after multiple
					// entries in entry mode and 400 for anything else. Failures while setting the
					// status are ignored, and the error body is still written.
					if (source.GetResponse().GetStatusCode() < 400) 
					{
						if (multipleEntries) 
						{
							source.GetResponse().SetStatusCode(500);
						}
						else 
						{
							source.GetResponse().SetStatusCode(400);
						}
					}
				}
				catch (Exception) {}
			}
			
			WriteError(context, error);
		}
			
		public virtual void InitializeEntry(RequestContext context)
		{
			if (EngineHelpers.ContainsText("FormatAsEntry", context.response)) 
			{
				formatAsEntry=true;
			}
			
			// currentRecord is taken only once; later calls keep the first record.
			if (currentRecord == null) 
			{
				
				currentRecord=context.PeekOutput();
			}
			
			httpMethod = currentRecord.GetAttribute("");
			
			// The operation is taken from the top response script, or else looked up by the
			// record's _opname.
			if (context.response.scripts.GetCount() > 0)
			{
				ScriptBlock script=(ScriptBlock)context.response.scripts.Peek();
				
				if (script != null)
				{
					operation=script.GetInfo();
				}
			}
			else
			{
				string opName=currentRecord.GetFirstValue("_opname", false);
				if (opName != null)
				{
					operation=(OperationDescriptor)context.response.operations.Get(opName);
				}
			}
						
			if (currentRecord != null && currentRecord.GetAttribute("odata:title") != null)
			{
				entitySetName=currentRecord.GetAttribute("odata:title");
				baseUri=currentRecord.GetAttribute("odata:link");
				if (baseUri == null) 
				{
					baseUri="";
				}
				
				// Trims the link just after .rsc and adds a slash: svc/data.rsc/Orders?x becomes
				// svc/data.rsc/.
				int index=baseUri.IndexOf(".rsc");
				if (index > -1) 
				{
					baseUri=StringUtil.Substring(baseUri, 0, (index+4)) + "/";
				}
			}
			
			// Entry mode needs the namespace declarations on the entry element itself, since no
			// feed element wraps it.
			if (formatAsEntry && namespaceDeclarations != null)
			{
				namespaceDeclarations.Append(" xmlns:d=\"http://schemas.microsoft.com/ado/2007/08/dataservices\"");
				namespaceDeclarations.Append(" xmlns=\"").Append("http://www.w3.org/2005/Atom").Append("\"");
				namespaceDeclarations.Append(" xmlns:m=\"").Append("http://schemas.microsoft.com/ado/2007/08/dataservices/metadata").Append("\"");
				namespaceDeclarations.Append(" xmlns:info=\"").Append("http://www.ops.example/ns/v2/").Append("\"");
				namespaceDeclarations.Append(" xml:base=\"").Append(baseUri).Append("\"");
			}
			
			// Each $select name is stored lowercase, to match the lowercase keys used for
			// propertyMap lookups.
			string select=currentRecord.GetFirstValue("odata:select", true);
			
			if (!EngineHelpers.IsNullOrEmpty(select)) 
			{
				// a comma seperated string of values for $select.
				String[] ar=CoreHelpers.SplitCommaSeparated(select, true);
				
				for (int i=0; i < ar.Length; i++)
				{
					// ignore the casing.
					selectedProperties.Put(ar[i].ToLower(), ar[i]);
				}
			}
			
			if (operation != null) 
			{
				for (int i=0; i < operation.Attributes.ItemCount(); i++)
				{
					RequestOptions metadataColInfo=(RequestOptions) operation.Attributes.GetItem(i);
					// The Where value names the column when present, otherwise Prefix does; Domain
					// supplies the type that GetEdmType later maps.
					String key=metadataColInfo.Where;
					
					if(CoreHelpers.IsNullOrEmpty(key)) 
					{
						key=metadataColInfo.Prefix;
					}
					
					String value=metadataColInfo.Domain;
					
					propertyMap.Put(key.ToLower(), new PropertyMapping(key, value));
				}
			}
			
			this.keyName=currentRecord.GetAttribute("odata:key");
			
			// A qualified key name keeps only the part after the first colon, so ns:id becomes id.
			if (keyName != null && keyName.IndexOf(":") > -1)
			{
				keyName=StringUtil.SubstringFrom(keyName, (keyName.IndexOf(":")+1));
			}
			
			this.containerName=currentRecord.GetAttribute("odata:container");
		}
		
		public void WriteEntry(RequestContext context, DataItem record)
		{
			// The header is written on the first record; entry mode has none.
			if (!headerStarted && !formatAsEntry) {
				EnsureHeader(context, record);
			}
			
			WriteItem(context, record);
		}
		
		
		// this works only for ODATA(Atom) feeds.
		protected internal string GetEdmType(string name)
		{
			// Type names match case-insensitively. A null type or string gives Edm.String, date or
			// datetime gives Edm.DateTime, int or integer gives Edm.Int32, bool or boolean gives
			// Edm.Boolean, and double gives Edm.Double. A name absent from propertyMap, or any
			// other type, gives an empty string.
			string type = GetPropertyType(name);
			
			if (type == null || type.ToLower().Equals("string"))
			{
				return EdmStringType;
			}
			
			if (type.ToLower().Equals("datetime") || type.ToLower().Equals("date"))
			{
				return EdmDateTimeType;
			}
			
			if (type.ToLower().Equals("int") || type.ToLower().Equals("integer"))
			{
				return EdmInt32Type;
			}
			
			if (type.ToLower().Equals("bool") || type.ToLower().Equals("boolean"))
			{
				return EdmBooleanType;
			}
			
			if (type.ToLower().Equals("double"))
			{
				return EdmDoubleType;
			}
			
			return "";

		}
		
		protected internal void Flush(RequestContext context)
		{
			try 
			{
				byte[] bytes = null;
				StreamWrapper stream = responseStream;

				bytes=ConversionHelper.EncodeUtf8(output.ToString());
				// responseStream takes priority and context.outputStream is the fallback; with
				// neither, the text is discarded when the buffer is cleared. No status code is set
				// here.
				if (stream == null && context.outputStream != null) 
				{
					stream=context.outputStream;
				}
				
				if (stream != null) 
				{
					stream.Write(bytes);
					stream.Flush();
				}
				output.SetLength(0);
			} 
			catch (Exception ex) 
			{
				// Any write failure is rethrown as a ScriptException with the underlying message
				// appended.
				String appendErrorMessage="Unable to write an ATOM feed to the response stream." 
						+ "The write failed because of the following error.";
			
				throw new ScriptException("rsb:ds_response", appendErrorMessage+CodedException.MessageOf(ex));
			}
		}
		
		// This is a POST request.
		protected internal void SetLocationHeader(RequestContext context, String location)
		{
			// The method read in InitializeEntry is matched case-insensitively. The Location is
			// baseUri plus the entity set plus the key predicate, such as svc/data.rsc/Orders(5).
			if (this.httpMethod != null && StringUtil.EqualsIgnoreCase(this.httpMethod, "post")) 
			{
				if (context.GetItem("") != null) 
				{
					context.GetItem("").SetAttribute("Location", baseUri + entitySetName + location);
					context.GetItem("").SetAttribute("statuscode", "201");
				}
			}
		}
		
		protected internal virtual void WriteError(RequestContext context, ScriptException error)
		{
			try 
			{
				context.GetItem("").SetAttribute("Content-Type", "application/xml;charset=utf-8");
				
				output.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n");
				
				output.Append("<error xmlns=\"http://schemas.microsoft.com/ado/2007/08/dataservices/metadata\">\r\n");
				
				output.Append("<code>"+EngineHelpers.EscapeXml(error.GetErrorCode())+"</code>\r\n");
				output.Append("<message>"+EngineHelpers.EscapeXml(error.GetMessage())+"</message>\r\n");
				
				output.Append("</error>");
				
				// After the error is sent, entry mode is switched on, so CloseWriter writes no
				// header and the footer adds no closing feed tag.
				Flush(context);
				
				formatAsEntry=true;
			}
			catch (Exception) 
			{
				// sometimes this fails in the Feed.
			}
			
			return;
		}
		
		protected internal virtual void WriteFeedHeader(RequestContext context, DataItem record)
		{
			// Opens the feed element and writes feed-level metadata; the element is left open for
			// entries and is closed by WriteFeedFooter.
			output.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n");
			
			output.Append("<feed xmlns=\"http://www.w3.org/2005/Atom\" ");
			output.Append("xml:base=\"" + baseUri + "\" ");
			output.Append("xmlns:m=\"http://schemas.microsoft.com/ado/2007/08/dataservices/metadata\" ");
			output.Append("xmlns:info=\"http://www.ops.example/ns/v2/\" ");
			output.Append("xmlns:d=\"http://schemas.microsoft.com/ado/2007/08/dataservices\"");
			output.Append(">\r\n");
			
			// title
			output.Append(Indent + "<title type=\"text\">");
			output.Append(entitySetName);
			output.Append("</title>\r\n");
			
			output.Append(Indent + "<id>" + baseUri + entitySetName + "/</id>\r\n");
			
			output.Append(Indent + "<updated>");
			// An atom:updated value from the record takes precedence over the current timestamp.
			if (currentRecord.GetFirstValue("atom:updated", true) == null)
			{
				output.Append(EngineHelpers.GetTimestamp());
			}
			else {
				output.Append(currentRecord.GetFirstValue("atom:updated", true));
			}
			output.Append("</updated>\r\n");
			
			
			if (operation != null)
			{
				output.Append(operation.BuildInfoXml());
			}
			
			
			output.Append(Indent + "<link rel=\"self\" title=\"" + entitySetName + "\" href=\"" + entitySetName + "\" />\r\n");
			
			// m:count is emitted only when the record carries a non-empty odata:count.
			string count=currentRecord.GetFirstValue("odata:count", true);
						
			if (!EngineHelpers.IsNullOrEmpty(count))
			{
				output.Append(Indent + "<m:count>" + count + "</m:count>");
			}
		}
		
		protected internal virtual void WriteItem(RequestContext context, DataItem record)
		{
			itemIndex++;
			
			// Entry mode keeps the built entry until the footer, so a second record can still be
			// rejected before anything is sent.
			if (formatAsEntry)
			{
				if (!entryWritten)
				{
					entryXml="<?xml version=\"1.0\" encoding=\"utf-8\" standalone=\"yes\"?>";
					entryXml+=BuildEntry(context, record);
					entryWritten=true;
				}
				else {
					// cant thrown an ODATA exception since this is written to the stream.
					multipleEntries=true;
					throw new ScriptException("rsb:dataservices", "Multiple entries found for key-based query.");
				}
			}
			else 
			{
				output.Append(BuildEntry(context, record));
				
				itemCount++;
				
				// Feed mode flushes after every 151 entries to bound the buffer.
				if (itemCount > 150)
				{
					Flush(context);
					itemCount=0;
				}
			}
		}
		
		protected internal virtual void WriteFeedFooter(RequestContext context)
		{
			if (!formatAsEntry)
			{
				string nextUrl=context.PeekOutput().GetAttribute("odata:nexturl");
				
				if (nextUrl != null) 
				{
					// Ampersands are escaped so the query string is valid inside the href
					// attribute.
					output.Append("<link rel=\"next\" href=\"").Append(nextUrl.Replace("&", "&amp;")).Append("\" />\r\n");
				}
				
				output.Append("</feed>\r\n");
				
				Flush(context);
			}
			else 
			{
				// In entry mode with no record, nothing is written.
				if (entryWritten)
				{
					output.Append(entryXml);
					
					Flush(context);
				}
			}
		}
		
		private string BuildEntry(RequestContext context, DataItem record)
		{
			// entryBuffer is reused and cleared for every record.
			entryBuffer.SetLength(0);
			
			// The key predicate must be current before the title, id, Location and edit link use
			// it.
			WriteKeyPredicate(record);
			
			if (formatAsEntry)
			{
				entryBuffer.Append("<entry");
				entryBuffer.Append(namespaceDeclarations.ToString());
				entryBuffer.Append(">\n");
				
				SetLocationHeader(context, keyPredicate.ToString());
			}
			else 
			{
				entryBuffer.Append("<entry>\n");
			}
			
			entryBuffer.Append("<title>").Append(keyValue).Append("</title>");
			entryBuffer.Append("<id>").Append((EngineHelpers.EscapeXml(baseUri) + EngineHelpers.EscapeXml(entitySetName) + keyPredicate.ToString())).Append("</id>");
			
			if (containerName != null && containerName.Length > 0) 
			{
				entryBuffer.Append("<category term=\"Internal" + containerName + "Schema." + entitySetName + "\" scheme=\"http://schemas.microsoft.com/ado/2007/08/dataservices/scheme\" />");
			}
			
			// The edit link appears only when the record has a real key value, not the position
			// fallback.
			if (keyName != null && !CoreHelpers.IsNullOrEmpty(record.GetAttribute(keyName)))
			{
				entryBuffer.Append("<link rel=\"edit\" title=\"").Append(entitySetName).Append("\" href=\"").Append(entitySetName).Append(keyPredicate.ToString()).Append("\"/>");
			}
			
			entryBuffer.Append("<content type=\"application/xml\">\n");
			entryBuffer.Append("\t\t<m:properties>\n");
			
			ArrayListEnumerator keys=propertyMap.GetKeys();
			
			while (keys.HasMore())
			{
				string name=(string)keys.NextItem();
				
				// ignore any column names that are specified and are not part of the select clause.
				if (selectedProperties.Count() > 0 && !selectedProperties.ContainsKey(name)) {
					continue;
				}
				
				
				string value=record.GetAttribute(name);
				
				// An untyped property gets no m:type; a typed null gets m:null and is written as
				// an empty element.
				string edmType=GetEdmType(name);
				
				name=GetPropertyName(name);
				
				entryBuffer.Append("<d:").Append(name);
				
				if (!EngineHelpers.IsNullOrEmpty(edmType))
				{ 
					entryBuffer.Append(" m:type=\"").Append(edmType).Append("\"");
					
					if (value == null) 
					{
						entryBuffer.Append(" m:null=\"true\"");
					}
					else {
						// Dates are reparsed with the invariant culture and rewritten with
						// DateTimeFormat. Boolean text is normalized to true or false, and
						// unparsable input becomes false.
						if (edmType.Equals(EdmDateTimeType)) 
						{
							SmartDate date=SmartDate.ParseWithFallback(value, false, System.Globalization.CultureInfo.InvariantCulture);
							value=date.Format(DateTimeFormat);
						}
						else if (edmType.Equals(EdmBooleanType)) 
						{
							value=(CoreHelpers.ParseBoolOrDefault(value, false) ? "true" : "false");
						}
					}
				}

				if (value == null)
				{
					entryBuffer.Append("/>");
				}
				else {
					entryBuffer.Append(">").Append(EngineHelpers.EscapeXml(value)).Append("</d:").Append(name).Append(">");
				}
			}
			
			entryBuffer.Append("\t\t</m:properties>\n");
			entryBuffer.Append("</content>\n");
			entryBuffer.Append("</entry>");
			
			return entryBuffer.ToString();
		}
		
		protected internal string GetPropertyName(string name)
		{
			// Expects the lowercase key used in propertyMap and returns the original-cased column
			// name, or an empty string when the name is unknown.
			if (EngineHelpers.IsNullOrEmpty(name) || !propertyMap.ContainsKey(name))
			{
				return "";
			}
			
			PropertyMapping mapping=(PropertyMapping)propertyMap.Get(name);
			
			return mapping.Name;
		}
		
		protected internal string GetPropertyType(string name)
		{
			// Returns the declared type from the operation's column metadata, or an empty string
			// for an unknown or empty name.
			if (EngineHelpers.IsNullOrEmpty(name) || !propertyMap.ContainsKey(name))
			{
				return "";
			}
			
			PropertyMapping mapping=(PropertyMapping)propertyMap.Get(name);
			
			return mapping.EdmType;
		}
	}
}
