/*
 * Holds one postal address: a formatted value, optional street, postcode, city, region and country
 * parts, a type and a primary flag. ToXml writes only the formatted value inside
 * gd:structuredPostalAddress. WriteOutputs writes the formatted value and every part as separate
 * outputs.
 */
using System;
using System.Security;
using MelmeTro;

namespace App.Pairs
{
	internal sealed class PostalAddress
	{
		private EmailAddressType type = EmailAddressType.Home;
		private bool primary = false;
		private string street = "";
		private string postalcode = "";
		private string city = "";
		private string region = "";
		private string country = "";
		private string value = "";

		/// <summary>
		/// The parts are stored as passed, so ContactEntry.AddAddress leaves all five as null.
		/// </summary>
		public PostalAddress(string v, string street, string code, string city, string region, string country, EmailAddressType type, bool primary)
		{
			this.value = v;
			this.primary = primary;
			this.type = type;

			this.street = street;
			this.postalcode = code;
			this.city = city;
			this.region = region;
			this.country = country;
		}
		/// <summary>
		/// Street, postcode, city, region and country are not written here; only the formatted
		/// value is, escaped by ApiHelper.jM. An empty value gives an empty string.
		/// </summary>
		public string ToXml()
		{
			if(!ApiHelper.jI(this.value))
			{
				if(this.type.IsCustom())
				{
					return "<gd:structuredPostalAddress label='" + SecurityElement.Escape(this.type.GetName()) + "' " + (this.primary ? "primary='true'" : "") + "><gd:formattedAddress>" + ApiHelper.jM(this.value) + "</gd:formattedAddress></gd:structuredPostalAddress>";
				}
				else
				{
					return "<gd:structuredPostalAddress rel='" + this.type.GetSchemaValue() + "' " + (this.primary ? "primary='true'" : "") + "><gd:formattedAddress>" + ApiHelper.jM(this.value) + "</gd:formattedAddress></gd:structuredPostalAddress>";
				}
			}
			return "";
		}
		public new EmailAddressType GetType()
		{
			return this.type;
		}
		public bool GetIsPrimary()
		{
			return this.primary;
		}		
		/// <summary>
		/// Writes six outputs per address. A built-in type named Home gives address_home#,
		/// address_home_street#, address_home_postcode#, address_home_city#, address_home_region#
		/// and address_home_country#. Custom types write the same six under address_custom keys,
		/// plus their lowercased name under address_customtype#.
		/// </summary>
		public void WriteOutputs(RSBContext context)
		{
			string tmp;
			if(this.type.IsCustom())
			{
				context.SetOutput("address_customtype#", this.type.GetName().ToLower());
				context.SetOutput("address_custom#", this.value);
				context.SetOutput("address_custom_street#", this.street );
				context.SetOutput("address_custom_postcode#", this.postalcode);
				context.SetOutput("address_custom_city#", this.city );
				context.SetOutput("address_custom_region#", this.region );
				context.SetOutput("address_custom_country#", this.country );
			}
			else
			{
				tmp = "address_" + this.type.GetName().ToLower() + "#";
				context.SetOutput(tmp, this.value);
				tmp = "address_" + this.type.GetName().ToLower() +"_street#";
				context.SetOutput(tmp, this.street );
				tmp = "address_" + this.type.GetName().ToLower() +"_postcode#";
				context.SetOutput(tmp, this.postalcode);
				tmp = "address_" + this.type.GetName().ToLower() +"_city#";
				context.SetOutput(tmp, this.city );
				tmp = "address_" + this.type.GetName().ToLower() +"_region#";
				context.SetOutput(tmp, this.region );
				tmp = "address_" + this.type.GetName().ToLower() +"_country#";
				context.SetOutput(tmp, this.country );
			}
		}
	}
}
