/*
 * Holds one email address with its type and primary flag and renders it two ways: as a gd:email
 * element for the XML entry and as typed outputs on an RSBContext.
 */
using System;
using System.Security;
using MelmeTro;

namespace App.Pairs
{
	internal sealed class EmailAddress
	{
		private string value = "";
		private bool primary = false;
		private EmailAddressType type = EmailAddressType.Home;

		public EmailAddress(string v, EmailAddressType type, bool primary)
		{
			this.value = v;
			this.primary = primary;
			this.type = type;
		}
		/// <summary>
		/// A custom type is written as an escaped label attribute and a built-in type as the rel
		/// from GetSchemaValue. primary='true' appears only for primary entries. When the value
		/// fails the jI check, an empty string is returned.
		/// </summary>
		public string ToXml()
		{
			if(!ApiHelper.jI(this.value))
			{
				if(this.type.IsCustom())
				{
					return "<gd:email label='" + SecurityElement.Escape(this.type.GetName()) + "' address='" + SecurityElement.Escape(this.value) + "' " + (this.primary ? "primary='true'" : "") + "/>";
				}
				else
				{
					return "<gd:email rel='" + this.type.GetSchemaValue() + "' address='" + SecurityElement.Escape(this.value) + "' " + (this.primary ? "primary='true'" : "") + "/>";
				}
			}
			return "";
		}
		/// <summary>
		/// The new modifier hides object.GetType, so callers on an EmailAddress reference get the
		/// address type instead of the runtime Type.
		/// </summary>
		public new EmailAddressType GetType()
		{
			return this.type;
		}
		public bool GetIsPrimary()
		{
			return this.primary;
		}
		/// <summary>
		/// A built-in type named Work gives the key "email_work#". Custom types use a name key and
		/// a value key instead. A primary address is also written under "primaryemail".
		/// </summary>
		public void WriteOutputs(RSBContext context)
		{
			if(this.type.IsCustom())
			{
				context.SetOutput("email_customtype#", this.type.GetName().ToLower());
				context.SetOutput("email_custom#", this.value);
			}
			else
			{
				context.SetOutput("email_" + this.type.GetName().ToLower() + "#", this.value);
			}
			if(primary) context.SetOutput("primaryemail", this.value);
		}
	}
}
