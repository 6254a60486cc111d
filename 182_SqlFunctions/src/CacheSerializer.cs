/*
 * Loads and saves a cache of data items through a CacheReader opened on a path. The cache holds an
 * optional meta record, namespace rows keyed by type, and item rows under a named section or
 * "data". LoadCache and SaveCache each get the reader from XmlHelper.JQ, call XmlHelper.Jb, pass
 * it to the private read or write helpers, and hand it to XmlHelper.JT in finally, even if it is
 * still null. Exceptions are rethrown as ScriptException with code "rsb:cache", keeping only the
 * original message.
 */
using System;
namespace SqlFunctions
{
	internal sealed class CacheSerializer
	{
		/// <summary>
		/// Meta is read only when XmlHelper.JY reports "meta". A non-empty section is read only
		/// when JY reports it; otherwise, including a named section JY does not report, "data" is
		/// read instead.
		/// </summary>
		public static void LoadCache(RequestContext context, string path, string section)
		{
			CacheReader reader = null;
			try
			{
				reader = XmlHelper.JQ(path);
				XmlHelper.Jb(reader);
				if (XmlHelper.JY(reader, "meta"))
				{
					CacheSerializer.ReadMeta(reader, context);
				}
				if (section != null && section.Length > 0 && XmlHelper.JY(reader, section))
				{
					CacheSerializer.ReadItems(reader, context, section);
				}
				else
				{
					if (XmlHelper.JY(reader, "data"))
					{
						CacheSerializer.ReadItems(reader, context, null);
					}
				}
			}
			catch (System.Exception ex)
			{
				throw new ScriptException("rsb:cache", ex.Message);
			}
			finally
			{
				XmlHelper.JT(reader);
			}
		}
		/// <summary>
		/// Returns without opening a reader for a null or empty path or an empty list. Entry 0 of
		/// items is the meta item. Without a section, Jw is called for "meta", "data" and
		/// "namespace" and both meta and items are written; with a section, only that name goes to
		/// Jw and WriteMeta is skipped.
		/// </summary>
		public static void SaveCache(RequestContext context, ObjectList items, string path, string section)
		{
			if (path == null || path.Length <= 0 || items == null || items.ItemCount() < 1)
			{
				return;
			}
			CacheReader reader = null;
			try
			{
				reader = XmlHelper.JQ(path);
				XmlHelper.Jb(reader);
				if (section == null || section.Length == 0)
				{
					XmlHelper.Jw(reader, "meta");
					XmlHelper.Jw(reader, "data");
					XmlHelper.Jw(reader, "namespace");
					CacheSerializer.WriteMeta(reader, (DataItem)items.ItemAt(0));
					CacheSerializer.WriteItems(reader, items, null);
				}
				else
				{
					XmlHelper.Jw(reader, section);
					CacheSerializer.WriteItems(reader, items, section);
				}
			}
			catch (System.Exception ex)
			{
				throw new ScriptException("rsb:cache", ex.Message);
			}
			finally
			{
				XmlHelper.JT(reader);
			}
		}
		/// <summary>
		/// Each row yields a pair from its "prefix" and "xnamespace" columns, stored with
		/// AddHashAttribute; other columns are ignored, and a column that is absent passes null.
		/// </summary>
		private static void ReadNamespaces(CacheReader reader, DataItem item, string type)
		{
			try
			{
				string text = XmlHelper.Jc("namespace", "type= '" + type + "'");
				reader.JQ(text);
				reader.JZ();
				while (reader.rM())
				{
					int num = reader.rl();
					string key = null;
					string value = null;
					for (int i = 0; i < num; i++)
					{
						if (reader.Jp(i).Equals("prefix"))
						{
							key = reader.JH(i);
						}
						else
						{
							if (reader.Jp(i).Equals("xnamespace"))
							{
								value = reader.JH(i);
							}
						}
					}
					item.AddHashAttribute(key, value);
				}
			}
			catch (System.Exception ex)
			{
				throw new ScriptException("rsb:cache", ex.Message);
			}
		}
		/// <summary>
		/// Each row starts from context.GetTopMeta(), gets each non-null column as an attribute
		/// named after the column, and is passed to context.FlushToWriter. Namespace rows of type
		/// "item" are read only before the first row.
		/// </summary>
		private static void ReadItems(CacheReader reader, RequestContext context, string section)
		{
			try
			{
				string query = XmlHelper.Jc((section != null && section.Length > 0) ? section : "data", null);
				bool flag = false;
				reader.JQ(query);
				reader.JZ();
				while (reader.rM())
				{
					DataItem item = context.GetTopMeta();
					if (!flag)
					{
						if (XmlHelper.JY(reader, "namespace"))
						{
							CacheSerializer.ReadNamespaces(reader, item, "item");
						}
						flag = true;
					}
					int num = reader.rl();
					for (int i = 0; i < num; i++)
					{
						string text = reader.JH(i);
						if (text != null)
						{
							item.SetAttribute(reader.Jp(i), text);
						}
					}
					context.FlushToWriter(item);
					try
					{
						// A ScriptException here is ignored, so one row cannot stop the remaining
						// rows.
						item.SelectAttributes("*");
					}
					catch (ScriptException)
					{
					}
				}
			}
			catch (System.Exception ex)
			{
				throw new ScriptException("rsb:cache", ex.Message);
			}
		}
		/// <summary>
		/// Reads a single meta row, with no loop, after the "meta" namespace rows; null column
		/// values are skipped.
		/// </summary>
		private static void ReadMeta(CacheReader reader, RequestContext context)
		{
			DataItem meta = context.GetTopOutput();
			try
			{
				if (XmlHelper.JY(reader, "namespace"))
				{
					CacheSerializer.ReadNamespaces(reader, meta, "meta");
				}
				string query = XmlHelper.Jc("meta", null);
				reader.JQ(query);
				reader.JZ();
				int num = reader.rl();
				for (int i = 0; i < num; i++)
				{
					string text = reader.JH(i);
					if (text != null)
					{
						meta.SetAttribute(reader.Jp(i), text);
					}
				}
			}
			catch (System.Exception ex)
			{
				throw new ScriptException("rsb:cache", ex.Message);
			}
		}
		private static void WriteNamespaces(CacheReader reader, DataItem item, string type)
		{
			ObjectList columns = CacheSerializer.GetNamespaceColumns();
			if (columns == null || columns.ItemCount() <= 0)
			{
				return;
			}
			try
			{
				if (!XmlHelper.JY(reader, "namespace"))
				{
					XmlHelper.X(reader, columns, "namespace");
				}
				string query = XmlHelper.Ju("namespace", columns);
				reader.JQ(query);
				NameTable namespaces = item.GetExtraAttributes();
				ArrayListEnumerator enumerator = EngineHelpers.GetRootNode(namespaces);
				while (enumerator.HasMore())
				{
					string text = (string)enumerator.NextItem();
					string text2 = (string)namespaces.JY(text);
					// Values go by position, so this order must match GetNamespaceColumns and the
					// query built from it.
					reader.JT(type);
					reader.JT(text);
					reader.JT(text2);
					reader.JK();
				}
			}
			catch (System.Exception ex)
			{
				throw new ScriptException("rsb:cache", ex.Message);
			}
		}
		/// <summary>
		/// Needs at least two entries because entry 0 is the meta item. Columns come only from
		/// entry 1's keys, so an attribute present only in later items is not written.
		/// </summary>
		private static void WriteItems(CacheReader reader, ObjectList items, string section)
		{
			string text = (section == null || section.Length == 0) ? "data" : section;
			if (items == null || items.ItemCount() < 2)
			{
				return;
			}
			DataItem item = (DataItem)items.ItemAt(1);
			ObjectList keys = CacheSerializer.GetNamespaceKeys(item);
			if (keys == null || keys.ItemCount() <= 0)
			{
				return;
			}
			try
			{
				XmlHelper.X(reader, keys, text);
				if (section == null || section.Length == 0)
				{
					CacheSerializer.WriteNamespaces(reader, item, "item");
				}
				string text2 = XmlHelper.Ju(text, keys);
				reader.JQ(text2);
				// Starts at 1 to skip the meta item.
				for (int i = 1; i < items.ItemCount(); i++)
				{
					CacheSerializer.WriteAttributes(reader, (DataItem)items.ItemAt(i), keys);
					reader.JK();
				}
			}
			catch (System.Exception ex)
			{
				throw new ScriptException("rsb:cache", ex.Message);
			}
		}
		/// <summary>
		/// Adds "rsb:cached_date" with the current time in the "r" format and then recomputes the
		/// keys so that attribute is included; the first key check only skips a meta item with no
		/// attributes.
		/// </summary>
		private static void WriteMeta(CacheReader reader, DataItem meta)
		{
			ObjectList keys = CacheSerializer.GetNamespaceKeys(meta);
			if (keys == null || keys.ItemCount() <= 0)
			{
				return;
			}
			DateFormatter formatter = new DateFormatter("EEE, d MMM yyyy HH:mm:ss 'GMT'");
			meta.SetAttribute("rsb:cached_date", System.DateTime.Now.ToString("r"));
			keys = CacheSerializer.GetNamespaceKeys(meta);
			try
			{
				XmlHelper.X(reader, keys, "meta");
				CacheSerializer.WriteNamespaces(reader, meta, "meta");
				string text = XmlHelper.Ju("meta", keys);
				reader.JQ(text);
				CacheSerializer.WriteAttributes(reader, meta, keys);
				reader.JK();
			}
			catch (System.Exception ex)
			{
				throw new ScriptException("rsb:cache", ex.Message);
			}
		}
		private static ObjectList GetNamespaceColumns()
		{
			return new ObjectList
			{
				"type",
				"prefix",
				"xnamespace"
			};
		}
		public static ObjectList GetNamespaceKeys(DataItem item)
		{
			ObjectList result = CacheSerializer.ExpandKeys(item, true);
			return result;
		}
		/// <summary>
		/// With expand true, each name holding more than one value is replaced in place by numbered
		/// names. For keys [a, b] where a has three values: a is removed at 0, and a#1, a#2 and a#3
		/// are inserted at 0, 1 and 2, leaving i at 3. The i-- and i++ bring i back to 3, so b is
		/// checked next. An exception for a key is swallowed and the loop moves on.
		/// </summary>
		public static ObjectList ExpandKeys(DataItem item, bool expand)
		{
			ObjectList keys = item.GetAttributeValues(null);
			int i = 0;
			while (i < keys.ItemCount() && expand)
			{
				try
				{
					string text = (string)keys.GetItem(i);
					int num = item.CountAttributeValues(text);
					if (num > 1)
					{
						keys.RemoveIndex(i);
						int num2 = 1;
						while (num2 <= num)
						{
							keys.InsertAt(text + "#" + num2, i);
							num2++;
							i++;
						}
						i--;
					}
				}
				catch (System.Exception)
				{
				}
				i++;
			}
			return keys;
		}
		public static void WriteAttributes(CacheReader reader, DataItem item, ObjectList keys)
		{
			CacheSerializer.WriteValues(reader, item, keys, ",");
		}
		/// <summary>
		/// Passes one value per key to reader.JT, in key order. A key with zero or one value gives
		/// GetAttribute's result. A key with more values joins them with 1-based indexes, so x, y
		/// and z with "," give "x,y,z".
		/// </summary>
		public static void WriteValues(CacheReader reader, DataItem item, ObjectList keys, string separator)
		{
			for (int i = 0; i < keys.ItemCount(); i++)
			{
				string text = (string)keys.ItemAt(i);
				int num = item.CountAttributeValues(text);
				string text2 = "";
				if (num <= 1)
				{
					text2 = item.GetAttribute(text);
				}
				else
				{
					for (int j = 0; j < num; j++)
					{
						if (j > 0)
						{
							text2 += separator;
						}
						text2 += item.GetAttributeValueAt(text, j + 1);
					}
				}
				reader.JT(text2);
			}
		}
	}
}
