/*
 * Holds one phone number with its type and primary flag and renders it as a gd:phoneNumber element
 * or as RSBContext outputs. Output keys depend on the type.
 */
using System;
using System.Security;
using MelmeTro;

namespace App.Pairs
{
	internal sealed class PhoneNumber
	{
		private string value = "";
		private PhoneNumberType type = PhoneNumberType.Mobile;
		private bool primary = false;

		public PhoneNumber(string v, PhoneNumberType type, bool primary)
		{
			this.value = v;
			this.type = type;
			this.primary = primary;
		}
		/// <summary>
		/// The number is element text, so it goes through ApiHelper.jM rather than
		/// SecurityElement.Escape; custom types give a label attribute and built-in types a rel
		/// attribute.
		/// </summary>
		public string ToXml()
		{
			if(!ApiHelper.jI(this.value))
			{
				if(this.type.IsCustom())
				{
					return "<gd:phoneNumber label='" + SecurityElement.Escape(this.type.GetName()) + "' " + (this.primary ? "primary='true'" : "") + ">" + ApiHelper.jM(this.value) + "</gd:phoneNumber>";
				}
				else
				{
					return "<gd:phoneNumber rel='" + this.type.GetSchemaValue() + "' " + (this.primary ? "primary='true'" : "") + ">" +  ApiHelper.jM(this.value) + "</gd:phoneNumber>";
				}
			}
			return "";
		}
		public new PhoneNumberType GetType()
		{
			return this.type;
		}
		public bool GetIsPrimary()
		{
			return this.primary;
		}
		/// <summary>
		/// Picks the output key from the fixed list of types; any type not listed falls back to
		/// "phonenumber_customtype#".
		/// </summary>
		public void WriteOutputs(RSBContext context)
		{
			string tmp = "";
			if(this.type == PhoneNumberType.Home)
			{
				tmp = "phonenumber_home#";
			}
			else if(this.type == PhoneNumberType.Mobile)
			{
				tmp = "phonenumber_mobile#";
			}
			else if(this.type == PhoneNumberType.Work)
			{
				tmp = "phonenumber_work#";
			}
			else if(this.type == PhoneNumberType.HomeFax)
			{
				tmp = "homefax#";
			}
			else if(this.type == PhoneNumberType.WorkFax)
			{
				tmp = "workfax#";
			}
			else if(this.type == PhoneNumberType.Pager)
			{
				tmp = "pager#";
			}
			else if(this.type == PhoneNumberType.GrandCentral)
			{
				tmp = "phonenumber_googlevoice#";
			}
			else
			{
				tmp = "phonenumber_customtype#";
			}

			// GrandCentral is excluded here, so it always uses its "phonenumber_googlevoice#" key
			// even if IsCustom reports true. Other custom types write their lowercased name and
			// their value under separate keys.
			if(this.type.IsCustom() && this.type != PhoneNumberType.GrandCentral)
			{
				context.SetOutput("phonenumber_customtype#", this.type.GetName().ToLower());
				context.SetOutput("phonenumber_custom#", this.value);
			}
			else
			{
				context.SetOutput(tmp,this.value);
			}
		}
	}
}
