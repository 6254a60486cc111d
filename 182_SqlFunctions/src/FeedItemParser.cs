/*
 * Turns one JSON item into attributes of a DataItem. ParseFeed loads the text into a tree through
 * JsonTreeWriter. If the root node is named json, ParseNode copies each leaf child of the root as
 * an attribute, passing its raw value through ConvertValue, which strips surrounding quotes and
 * turns /Date(ms) values into dates.
 */
using System;

namespace SqlFunctions
{
	internal sealed class FeedItemParser
	{
		
		public FeedItemParser()
		{
		}
		
		/// <summary>
		/// Only direct leaf children are copied; a child that has children of its own, such as a
		/// nested object, is skipped without recursion.
		/// </summary>
		private void ParseNode(DataItem item, TreeNode node)
		{
			ObjectList children;
			int index;
			string name;
			TreeNode child;
			
			children=node.GetChildren();
			
			for (index=0; index<children.ItemCount(); index++)
			{
				child=(TreeNode)children.ItemAt(index);
				
				name=child.GetName();
				
				// ignore the "__metadata".
				if (StringUtil.EqualsIgnoreCase(name, MetadataKey))
					continue;
				
				if (child.GetChildCount() <= 0)
				{
					string value=ConvertValue(child.GetValue());
					item.AppendAttribute(name, value);
				}
			}
			
			return;
		}
		
		public void ParseFeed(DataItem item, string text)
		{
			try
			{
				JsonTreeWriter writer=new JsonTreeWriter(null, new object());
				writer.SetUseMasterThread(true);
				writer.WriteString(text);
				
				TreeNode root=writer.GetConfigProperty("/");
												
				string rootName=root.GetName();
				
				// A root with any other name leaves the item unchanged and raises no error.
				if (StringUtil.EqualsIgnoreCase(rootName, "json"))
				{
					ParseNode(item, root);
				}
			}
			catch (Exception) {
				// Every failure is reported with the same fixed ScriptException, so the underlying
				// cause is not passed on.
				throw new ScriptException("rsb:feed_parser", "MelmeTro feed parser could not parse an item in the feed.");
			}
			
			return;
		}
		
		private static string MetadataKey="__metadata";
		private static long EpochTicks= 621355968000000000L;
		private static string DatePrefix="/Date(";
		
				
		private static string ConvertValue(string value)
		{
			string result=value;
			
			// Null and one-character values are returned unchanged.
			if (result != null && result.Length > 1) 
			{
				char first=result[0];
				
				char last=result[result.Length-1];
				if (first == '"' && last == '"') {
					result=StringUtil.Substring(result, 1, result.Length-1);
				}
				
				int start=result.IndexOf(DatePrefix);
				if (start > -1) {
					// The search for ')' starts at the beginning of the string, so a ')' that is
					// missing or sits before the prefix fails the check below and the value is
					// kept.
					int end=result.IndexOf(")");

					// Failsafe check so we don't break on .Substr
					if (end > start)
					{
				
						result=StringUtil.Substring(result, start+DatePrefix.Length, end);
						
						long ticks=EpochTicks;
						
						try {
							// Milliseconds times 10000 are added as ticks: /Date(1000)/ adds
							// 10,000,000 to EpochTicks. Unparsable digits leave EpochTicks itself.
							ticks+=(ConversionHelper.ParseDecimalLong(result)*10000);
						} catch(Exception) {}
						
						result=new SmartDate(ticks).ToString();
					}
				}
			}
		
			return result;
		}
	}
}
