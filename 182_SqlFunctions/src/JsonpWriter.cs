/*
 * Specializes the ResponseWriterBase2 pipeline to emit OData-style JSON instead of Atom XML,
 * optionally wrapped in a JSONP callback call. InitializeEntry lets the base read the record and
 * the operation, then derives the entity type name and the entity URI. The base then calls
 * WriteFeedHeader once, WriteItem for each record and WriteFeedFooter at the end. Each item
 * carries a __metadata object and the mapped properties whose types are known. version stays 2.0,
 * so results sit under a results key, followed after the array by __next and __count.
 */
using System;

namespace SqlFunctions
{
	internal sealed class JsonpWriter: ResponseWriterBase2
	{
		public static string MetadataKey = "__metadata";
		public static string UriKey = "uri";
		public static string TypeKey = "type";

		private string version="2.0";
		
		private string typeName = null;
		
		private string entityUri = null;
		
		private int writtenCount = 0;

		public JsonpWriter()
		{
			writtenCount=0;
			
			version="2.0";
		}

		
		public override void InitializeEntry(RequestContext context)
		{	
			context.response.session=null;
			
			base.InitializeEntry(context);

			string container=currentRecord.GetAttribute("odata:container");
			
			string title=currentRecord.GetAttribute("odata:title");
			
			// Unlike the Atom writers, no Output suffix is added: container Sales and title Orders
			// give InternalSalesSchema.Orders.
			typeName="Internal" + container + "Schema." + title;
			
			// The base has already cut baseUri after .rsc and added a trailing slash, so
			// svc/data.rsc/ plus Orders gives svc/data.rsc/Orders.
			entityUri=baseUri + entitySetName;
		}

		protected internal override void WriteError(RequestContext context, ScriptException error)
		{
			string code = JsonFormatter.EscapeJson(error.GetErrorCode());
			String message = JsonFormatter.EscapeJson(error.GetMessage());

			// Builds the error object in the output buffer only; nothing is flushed here.
			output.Append("{\r\n");
			output.Append("\"error\": {\r\n");
			this.WriteProperty("code", ResponseWriterBase2.EdmStringType, code); this.WriteSeparator();
			output.Append("\"message\": {\r\n");
			this.WriteProperty("lang", ResponseWriterBase2.EdmStringType, "en-US");   WriteSeparator();
			this.WriteProperty("value", ResponseWriterBase2.EdmStringType, message);
			output.Append("\r\n}");
			output.Append("\r\n}");
			output.Append("\r\n}");
		}

		protected internal override void WriteFeedHeader(RequestContext context, DataItem record)
		{
			// The callback is validated the same way here and in WriteFeedFooter, so the wrapper's
			// opening and closing are written together.
			string callback = GetCallback();
			if (!EngineHelpers.IsNullOrEmpty(callback))
			{
				output.Append(callback).Append("(");
			}

			
			if (version.Equals("1.0"))
			{
				output.Append("{\r\n");
				output.Append("");
			}
			else 
			{
				output.Append("{\r\n");
				output.Append("");
				output.Append("\"results\": ");
			}
			
			
			output.Append("[");
		}

		protected internal override void WriteItem(RequestContext context, DataItem record)
		{
			// The index is incremented before the key predicate is built, so a record without a
			// key value gets a 1-based position such as (1) or (2).
			itemIndex++;
			
			WriteKeyPredicate(record);

			// Only POST requests get a Location header and a 201 status from this call.
			SetLocationHeader(context, keyPredicate.ToString());

			// writtenCount survives flushes, so items after a batch boundary still get a leading
			// comma.
			if (writtenCount > 0)
			{
				output.Append(", ");
			}
			output.Append("\r\n{");

			// base type is dependent on the OPERATION.
			WriteMetadata(entityUri, typeName);

			ArrayListEnumerator keys=propertyMap.GetKeys();
			while (keys.HasMore())
			{
				
				string name=(string)keys.NextItem();
				
				// ignore any column names that are specified and are not part of the select clause.
				if (selectedProperties.Count() > 0 && !selectedProperties.ContainsKey(name)) {
					continue;
				}
				
				// Names in propertyMap and selectedProperties are both lowercase, so $select
				// matching ignores case. A column whose type maps to no Edm type is left out
				// entirely.
				string edmType=GetEdmType(name);
				
				if (edmType.Length <= 0)
				{
					continue;
				}
				
				string value=record.GetAttribute(name);
				
				WriteSeparator();
				
				// The lowercase key is swapped for the column's original casing just before it is
				// written.
				name=GetPropertyName(name);
		
				WriteProperty(name, edmType, value);
			}

			output.Append("\r\n}");
			
			itemCount++;
			
			// Sends the buffer after every 151 items, as the base feed writer does.
			if (itemCount > 150)
			{
				Flush(context);
				itemCount=0;
			}

			writtenCount++;
		}

		protected internal override void WriteFeedFooter(RequestContext context)
		{
			output.Append("\r\n]");

			if (version.Equals("1.0"))
			{
				output.Append("}");
			}
			else
			{
				// The next-page URL comes from the queued output record and the count from
				// currentRecord; both are written as JSON strings.
				string nextUrl=context.PeekOutput().GetAttribute("odata:nexturl");
				if (nextUrl != null)
				{
					output.Append(", \"__next\": \"" + nextUrl + "\"\r\n");
				}
				string count=currentRecord.GetFirstValue("odata:count", true);
				if (!EngineHelpers.IsNullOrEmpty(count))
				{
					output.Append(", \"__count\": \"" + count + "\"\r\n");
				}
				else
				{
					output.Append("\r\n");
				}
				output.Append("}\r\n");
				output.Append("}");
			}

			string callback=GetCallback();
			if (!EngineHelpers.IsNullOrEmpty(callback))
			{
				output.Append(");");
			}
			
			Flush(context);
		}

		private string GetCallback()
		{
			// Accepts identifier-style names only: the first character must be a letter, _ or $,
			// and later characters may also be digits or dots. So cb.done1 passes, while 1cb or
			// cb() returns null and the response is not wrapped.
			string callback=currentRecord.GetFirstValue("odata:callback", true);
			if (EngineHelpers.IsNullOrEmpty(callback))
			{
				return null;
			}
			
			for (int i=0; i < callback.Length; i++)
			{
				char c=callback[i];
				bool allowed=Char.IsLetter(c) || c == '_' || c == '$' || (i > 0 && (Char.IsDigit(c) || c == '.'));
				if (!allowed)
				{
					return null;
				}
			}
			
			return callback;
		}

		private void WriteMetadata(string uri, string type)
		{
			// Writes __metadata with uri set to entityUri plus the current key predicate, such as
			// svc/data.rsc/Orders(5), then the type.
			output.Append("").Append("\r\n\"").Append(JsonpWriter.MetadataKey).Append("\": {\r\n");

			if (uri != null)
			{
				output.Append("\"").Append(JsonpWriter.UriKey).Append("\": \"").Append(uri).Append(keyPredicate.ToString()).Append("\"");
			}

			if (type != null)
			{
				if (uri != null)
				{
					this.WriteSeparator();
				}
				
				output.Append("\"").Append(TypeKey).Append("\": \"").Append(type).Append("\"\r\n");
			}

			output.Append("}");
		}
		
		private void WriteSeparator()
		{
			output.Append(", ");
		}

		private void WriteProperty(string name, string edmType, string value)
		{
			if (name != null && edmType != null)
			{
				output.Append("\"").Append(name).Append("\": ");

				if (value == null) {
					output.Append("null");
				}
				else 
				{
					// Doubles are quoted like strings, Int32 values go out raw, and dates and
					// booleans go through JsonFormatter. A null value becomes JSON null whatever
					// the type.
					if (edmType.Equals(ResponseWriterBase2.EdmStringType) || edmType.Equals(ResponseWriterBase2.EdmDoubleType))
					{
						output.Append("\"").Append(JsonFormatter.EscapeJson(value)).Append("\" ");
					}
					else if (edmType.Equals(ResponseWriterBase2.EdmDateTimeType)) 
					{
						output.Append("\"").Append(JsonFormatter.FormatJsonDate(value)).Append("\"");
					} 
					else if (edmType.Equals(ResponseWriterBase2.EdmInt32Type)) 
					{
						output.Append("" + value);
					}
					else if (edmType.Equals(ResponseWriterBase2.EdmBooleanType)) 
					{
						output.Append("" + JsonFormatter.FormatBoolean(value));
					}
				}
			}
		}
	}
}
