/*
 * Holds one instant-messaging address with its protocol and primary flag and renders it as a gd:im
 * element or as RSBContext outputs. Built-in protocols use schema values; custom ones use their
 * own name.
 */
using System;
using System.Security;
using MelmeTro;

namespace App.Pairs
{
	internal sealed class InstantMessenger
	{
		/// <summary>
		/// Never reassigned after initialization, so every non-custom entry carries the schema
		/// value of Other as its rel.
		/// </summary>
		private EmailAddressType rel = EmailAddressType.Other;
		private string value = "";
		private ImType type = ImType.GoogleTalk;
		private bool primary = false;
		
		public InstantMessenger(string v, ImType type, bool primary)
		{
			this.value = v;	
			this.type = type;
			this.primary = primary;
		}		
		/// <summary>
		/// For a custom protocol the escaped name fills both the protocol and the label attributes.
		/// Built-in protocols use GetSchemaValue unescaped together with the fixed rel. An empty
		/// value gives an empty string.
		/// </summary>
		public string ToXml()
		{
			if(!ApiHelper.jI(this.value))
			{
				if(this.type.IsCustom())
				{
					return "<gd:im address='" + SecurityElement.Escape(this.value) + "' protocol='" + SecurityElement.Escape(this.type.GetName()) + "' " + (this.primary ? "primary='true'" : "") + " label='" + SecurityElement.Escape(this.type.GetName()) + "' />";
				}
				else
				{
					return "<gd:im address='" + SecurityElement.Escape(this.value) + "' protocol='" + this.type.GetSchemaValue() + "' " + (this.primary ? "primary='true'" : "") + " rel='" + this.rel.GetSchemaValue() + "' />";
				}
			}
			return "";
		}
		public ImType GetProtocol()
		{
			return this.type;
		}
		public bool GetIsPrimary()
		{
			return this.primary;
		}
		public void WriteOutputs(RSBContext context)
		{
			// Lowercases the protocol name and drops underscores, so a name such as "GOOGLE_TALK"
			// gives the key "im_googletalk#". The primary flag is not written here.
			string columnName = this.type.GetName().ToLower().Replace("_", "");
			if(this.type.IsCustom())
			{
				context.SetOutput("im_customtype#", this.type.GetName().ToLower());
				context.SetOutput("im_custom#", this.value);
			}
			else
			{
				context.SetOutput("im_" + columnName + "#", this.value);
			}
		}
	}
}
