/*
 * Holds one website link with its type and primary flag. It renders the link as a gContact:website
 * element or as RSBContext outputs keyed by the type name.
 */
using System;
using System.Security;
using MelmeTro;

namespace App.Pairs
{
	internal sealed class Website
	{
		private string value = "";
		private WebsiteType type;
		private bool primary = false;

		public Website(string v, WebsiteType type, bool primary)
		{
			this.value = v;
			this.type = type;
			this.primary = primary;
		}
		/// <summary>
		/// Built-in types use GetValue for rel, not GetSchemaValue as the other entry classes do.
		/// The primary flag is not written in either branch. An empty value gives an empty string.
		/// </summary>
		public string ToXml()
		{
			if(!ApiHelper.jI(this.value))
			{
				if(this.type.IsCustom())
				{
					return "<gContact:website href='" + SecurityElement.Escape(this.value) + "' label='" + SecurityElement.Escape(this.type.GetName()) + "' />";
				}
				else
				{
					return "<gContact:website href='" + SecurityElement.Escape(this.value) + "' rel='" + this.type.GetValue() + "' />";
				}
			}
			return "";
		}
		public new WebsiteType GetType()
		{
			return this.type;
		}
		public bool GetIsPrimary()
		{
			return this.primary;
		}
		public void WriteOutputs(RSBContext context)
		{
			// Lowercases the type name and drops hyphens, so a name such as "Home-Page" gives the
			// key "website_homepage#".
			string tmp = this.type.GetName().ToLower().Replace("-", "");
			if(this.type.IsCustom())
			{
				context.SetOutput("website_customtype#", this.type.GetName().ToLower());
				context.SetOutput("website_custom#", this.value);
			}
			else
			{
				context.SetOutput("website_" + tmp + "#", this.value);
			}
		}
	}
}
