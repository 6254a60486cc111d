namespace Sage50Connector
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using System.Xml;
	using Sage.Peachtree.API;
	using Sage.Peachtree.API.Collections.Generic;

	/// <summary>
	/// Common subroutine of the input operator
	/// </summary>
	abstract class SageOperation
	{
		/// <summary>
		/// Implements the method that executes the stored procedure. 
		/// </summary>
		protected abstract object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company company);

		/// <summary>
		/// Initialize the mutable properties of a <see cref="Sage.Peachtree.API.Company">company</see> entity.
		/// Returns the entity whose <see cref="Sage.Peachtree.API.Entity.IsNew">New Flag</see> is <b>True</b> that the company will use to create it.
		/// </summary>
		/// <param name="company">Specifies the company to initialize its mutable properties.</param>
		protected abstract object LoadEntity(Sage.Peachtree.API.Company company);

		/// <summary>
		/// Returns a string that represents the Sage <see cref="Sage.Peachtree.API.DataObject"/> name of this instance. 
		/// </summary>
		/// <returns>String that represents the  Sage <see cref="Sage.Peachtree.API.DataObject"/> name of this instance.</returns>
		protected abstract string GetEntityTypeName();

		/// <summary>
		/// Creates the filter for a comparison on the entity key.
		/// </summary>
		/// <param name="expression">The comparison on the key column.</param>
		protected abstract Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(ComparisonExpression expression);

		/// <summary>
		/// The helper method for generating the search criteria input. This method will return an string which contains partial schema in the returned of SQL Schema.
		/// </summary>
		/// <param name="required">Whether the input is required.</param>
		/// <returns></returns>
		internal static string SearchCriteriaInputs(bool required)
		{
			String r = "";
			r += "<input name='searchcriteria' desc='The search criteria of users. TBD.' " +
				(required ? "required ='true'" : "") +
				"/>";
			return r;
		}

		/// <summary>
		/// The helper method for generating the custom field inputs.
		/// </summary>
		/// <returns></returns>
		internal static string CustomFieldInputs()
		{
			String r = "";
			r = "<input name='customfield:name#' desc='The customized field name. TBD.'/> \r\n        <input name='customfield:value#' desc='The customized field value. TBD.'/>";
			return r;
		}

		/// <summary>
		/// The helper method for generating the SQL Schema of sage postal address. This method will return an xml string which contains partial schema in the returned of SQL Schema.
		/// </summary>
		/// <param name="prefix">The prefix of verson of generating string.</param>
		/// <param name="column">The column name.</param>
		/// <param name="description">Input parameter description.</param>
		/// <returns></returns>
		internal static string AddressOutputs(String prefix, String column, String description)
		{
			String e = "";
			e = "<output name='" + prefix + column + "address1'      desc='First line of the " + column + "address for the " + description + ".'/>" +
				"<output name='" + prefix + column + "address2'      desc='Second line of the " + column + "address for the " + description + ".'/>" +
				"<output name='" + prefix + column + "city'          desc='City name for the " + column + "address of the " + description + ".'/>" +
				"<output name='" + prefix + column + "state'         desc='State name for the " + column + "address of the " + description + ".'/>" +
				"<output name='" + prefix + column + "zip'           desc='Postal code for the " + column + "address of the " + description + ".'/>" +
				"<output name='" + prefix + column + "country'       desc='Country for the " + column + "address of the " + description + ".'/>" +
				"<output name='" + prefix + column + "salestaxcode'  desc='Sales Tax Code for the " + column + "address of the " + description + ".'/>";
			return e;
		}

		/// <summary>
		/// The helper method for generating the SQL Schema of sage postal address. This method will return an xml string which contains partial schema in the returned of SQL Schema.
		/// </summary>
		/// <param name="prefix">The prefix of verson of generating string.</param>
		/// <param name="column">The column name.</param>
		/// <param name="description">Input parameter description.</param>
		/// <returns></returns>
		internal static string AddressOutputsWithoutSalesTax(String prefix, String column, String description)
		{
			String e = "";
			e = "<output name='" + prefix + column + "address1'      desc='First line of the " + column + "address for the " + description + ".'/>" +
				"<output name='" + prefix + column + "address2'      desc='Second line of the " + column + "address for the " + description + ".'/>" +
				"<output name='" + prefix + column + "city'          desc='City name for the " + column + "address of the " + description + ".'/>" +
				"<output name='" + prefix + column + "state'         desc='State name for the " + column + "address of the " + description + ".'/>" +
				"<output name='" + prefix + column + "zip'           desc='Postal code for the " + column + "address of the " + description + ".'/>" +
				"<output name='" + prefix + column + "country'       desc='Country for the " + column + "address of the " + description + ".'/>";
			return e;
		}

		/// <summary>
		/// The helper method for generating the SQL Schema of sage postal address. This method will return an xml string which contains partial schema in the returned of SQL Schema.
		/// </summary>
		/// <param name="column">The column name.</param>
		/// <param name="description">Input parameter description.</param>
		/// <param name="required">Whether the first address line is required.</param>
		/// <returns></returns>
		internal static string AddressInputs(String column, String description, Boolean required)
		{
			String e = "";
			e = "<input name='" + column + "address1'      desc='First line of the " + column + "address for the " + description + ".' " + (required ? "required ='true'" : "") + "/>" +
				"<input name='" + column + "address2'      desc='Second line of the " + column + "address for the " + description + ".'/>" +
				"<input name='" + column + "city'          desc='City name for the " + column + "address of the " + description + ".'/>" +
				"<input name='" + column + "state'         desc='State name for the " + column + "address of the " + description + ".'/>" +
				"<input name='" + column + "zip'           desc='Postal code for the " + column + "address of the " + description + ".'/>" +
				"<input name='" + column + "country'       desc='Country for the " + column + "address of the " + description + ".'/>" +
				"<input name='" + column + "salestaxcode'  desc='Sales Tax Code for the " + column + "address of the " + description + ".'/>";
			return e;

		}

		/// <summary>
		/// The helper method for generating the SQL Schema of sage postal address. This method will return an xml string which contains partial schema in the returned of SQL Schema.
		/// </summary>
		/// <param name="column">The column name.</param>
		/// <param name="description">Input parameter description.</param>
		/// <param name="required">Whether the first address line is required.</param>
		/// <returns></returns>
		internal static string AddressInputsWithoutSalesTax(String column, String description, Boolean required)
		{
			String e = "";
			e = "<input name='" + column + "address1'      desc='First line of the " + column + "address for the " + description + ".' " + (required ? "required ='true'" : "") + "/>" +
				"<input name='" + column + "address2'      desc='Second line of the " + column + "address for the " + description + ".'/>" +
				"<input name='" + column + "city'          desc='City name for the " + column + "address of the " + description + ".'/>" +
				"<input name='" + column + "state'         desc='State name for the " + column + "address of the " + description + ".'/>" +
				"<input name='" + column + "zip'           desc='Postal code for the " + column + "address of the " + description + ".'/>" +
				"<input name='" + column + "country'       desc='Country for the " + column + "address of the " + description + ".'/>";
			return e;

		}

		/// <summary>
		/// The helper method for generating the SQL Schema of sage payment term. This method will return an xml string which contains partial schema in the returned of SQL Schema.
		/// </summary>
		/// <param name="prefix">The prefix of verson of generating string.</param>
		/// <param name="column">The column name.</param>
		/// <param name="description">Input parameter description.</param>
		/// <returns></returns>
		internal static string PaymentTermsOutputs(String prefix, String column, String description)
		{
			String e = "";
			e = "<output name='" + prefix + column + "chargeinterest'     desc='This property indicates whether charge interestin in paymentterms of the " + description + ".' />" +
				"<output name='" + prefix + column + "creditlimit'        desc='This credit limit in paymentterms of the " + description + ".' />" +
				"<output name='" + prefix + column + "discountdays'       desc='The discount days in paymentterms of the " + description + ".' />" +
				"<output name='" + prefix + column + "discountpercent'    desc='The discount percent in paymentterms of the " + description + ". ' />" +
				"<output name='" + prefix + column + "duedays'            desc='The due days in paymentterms of the " + description + ".' />" +
				"<output name='" + prefix + column + "isstandardterms'    desc='This property indicates whether is the standard terms in paymentterms of the " + description + ".' />" +
				"<output name='" + prefix + column + "paymenttimeframe'   desc='The payment time frame in paymentterms of the " + description + ".' />" +
				"<output name='" + prefix + column + "usediscounts'       desc='This property indicates whether use discount in paymentterms of the " + description + ".' />";
			return e;
		}

		/// <summary>
		/// The helper method for generating the SQL Schema of sage contact. This method will return an xml string which contains partial schema in the returned of SQL Schema.
		/// </summary>
		/// <param name="prefix">The prefix of verson of generating string.</param>
		/// <param name="column">The column name.</param>
		/// <param name="description">Input parameter description.</param>
		/// <returns></returns>
		internal static string ContactOutputs(String prefix, String column, String description)
		{
			String e = "";
			e = AddressOutputs(prefix, column, description) +
				"<output name='" + prefix + column + "companyname'        desc='The company name in " + column + " contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "email'              desc='The email in " + column + " contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "firstname'          desc='The firstname in " + column + " contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "gender'             desc='The gender in " + column + " contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "isprimarycontact'   desc='This property indicates whether the " + column + " contact is primary contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "lastname'           desc='The last name in " + column + " contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "middleinitial'      desc='The middle initial in " + column + " contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "name'               desc='The name in " + column + " contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "nametouseonforms'   desc='This property indicates whether name to use on forms in " + column + " contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "notes'              desc='The notes in " + column + " contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "prefix'             desc='The prefix in " + column + " contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "suffix'             desc='The suffix in " + column + " contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "title'              desc='The title in " + column + " contact of the " + description + ".' />";
			return e;
		}

		/// <summary>
		/// The helper method for generating the SQL Schema of sage contact. This method will return an xml string which contains partial schema in the returned of SQL Schema.
		/// </summary>
		/// <param name="prefix">The prefix of verson of generating string.</param>
		/// <param name="column">The column name.</param>
		/// <param name="description">Input parameter description.</param>
		/// <returns></returns>
		internal static string ContactNameOutputs(String prefix, String column, String description)
		{
			String e = "";
			e = AddressOutputs(prefix, column, description) +
				"<output name='" + prefix + column + "firstname'          desc='The firstname in " + column + " contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "isprimarycontact'   desc='This property indicates whether the " + column + " contact is primary contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "lastname'           desc='The last name in " + column + " contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "middleinitial'      desc='The middle initial in " + column + " contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "name'               desc='The name in " + column + " contact of the " + description + ".' />" +
				"<output name='" + prefix + column + "nametouseonforms'   desc='This property indicates whether name to use on forms in " + column + " contact of the " + description + ".' />";
			return e;
		}

		/// <summary>
		/// The helper method for generating the SQL Schema of sage contact. This method will return an xml string which contains partial schema in the returned of SQL Schema.
		/// </summary>
		/// <param name="column">The column name.</param>
		/// <param name="description">Input parameter description.</param>
		/// <param name="required">Whether the first address line is required.</param>
		/// <returns></returns>
		internal static string ContactInputs(String column, String description, Boolean required)
		{
			String e = "";
			e = AddressInputs(column, description, required) +
				"<input name='" + column + "companyname'             desc='The company name in contact " + column + " of the " + description + ".' />" +
				"<input name='" + column + "email'                   desc='The email in contact " + column + " of the " + description + ".' />" +
				"<input name='" + column + "firstname'               desc='The firstname in contact " + column + "of the " + description + ".' />" +
				"<input name='" + column + "gender'                  desc='The gender in contact " + column + " of the " + description + ".' values='NotSpecified, Male, Female' />" +
				"<input name='" + column + "lastname'                desc='The lastname in contact " + column + " of the " + description + ".' />" +
				"<input name='" + column + "middleinitial'           desc='The middleinitial in contact " + column + " of the " + description + ".' />" +
				"<input name='" + column + "nametouseonforms'        desc='This property indicates whether the name to use on forms in contact " + column + " of the " + description + ".'  values='ContactName, CompanyName'/>" +
				"<input name='" + column + "notes'                   desc='The notes in contact " + column + " of the " + description + ".' />" +
				"<input name='" + column + "prefix'                  desc='The prefix in contact " + column + " of the " + description + ".' />" +
				"<input name='" + column + "suffix'                  desc='The suffix in contact " + column + " of the " + description + ".' />" +
				"<input name='" + column + "title'                   desc='The title in contact " + column + " of the " + description + ".' />";
			return e;
		}

		/// <summary>
		/// The helper method for generating the SQL Schema of the name fields of sage contact.
		/// </summary>
		/// <param name="column">The column name.</param>
		/// <param name="description">Input parameter description.</param>
		/// <param name="required">Whether the first address line is required.</param>
		/// <returns></returns>
		internal static string ContactNameInputs(String column, String description, Boolean required)
		{
			String e = "";
			e = AddressInputs(column, description, required) +
				"<input name='" + column + "firstname'               desc='The firstname in contact " + column + "of the " + description + ".' />" +
				"<input name='" + column + "lastname'                desc='The lastname in contact " + column + " of the " + description + ".' />" +
				"<input name='" + column + "middleinitial'           desc='The middleinitial in contact " + column + " of the " + description + ".' />" +
				"<input name='" + column + "nametouseonforms'        desc='This property indicates whether the name to use on forms in contact " + column + " of the " + description + ".'  values='ContactName, CompanyName'/>";
			return e;
		}

		/// <summary>
		/// Validate postal address required column.
		/// </summary>
		/// <param name="context">The TransientObject which contains the incomging request in the method of implementing APISqlData</param>
		/// <param name="column">Input parameter description.</param>
		internal static void RequireContactIdentity(RequestContext context, String column)
		{
			String e = "", m = "", p = "";
			e = context.rc(column + "lastname");
			m = context.rc(column + "companyname");
			p = context.rc(column + "address1");

			if (!(e != null || m != null || p != null))
				throw new AdapterException("One of field in " + column + "lastname, " + column + "companyname, " + column + "address1, should be required.");
		}

		/// <summary>
		/// The helper method for validating the input parameter, such as bool type parameter. 
		/// </summary>
		/// <param name="value">The input value.</param>
		/// <param name="defaultValue">Set the default value that will be output when got exception, such as the input value is not boolean.</param>
		/// <returns></returns>
		internal static Boolean ParseBoolean(String value, Boolean defaultValue)
		{
			value = value == null ? "" : value.ToLower();

			if (String.Equals("t", value) || String.Equals("true", value) || String.Equals("1", value))
				return true;
			else if (String.Equals("f", value) || String.Equals("false", value) || String.Equals("0", value))
				return false;
			else
				return defaultValue;
		}

		/// <summary>
		/// The helper method for validating the input parameter, such as enumeration parameter. 
		/// </summary>
		/// <param name="value">The input value.</param>
		/// <param name="defaultValue">The value returned when the input cannot be parsed.</param>
		/// <returns></returns>
		internal static TEnum ParseEnumOrDefault<TEnum>(String value, TEnum defaultValue)
		{
			try
			{
				return (TEnum)Enum.Parse(typeof(TEnum), value);
			}
			catch
			{
				return defaultValue;
			}
		}

		/// <summary>
		/// The helper method for validating the input parameter, such as date parameter. 
		/// </summary>
		/// <param name="value">The input value.</param>
		/// <returns></returns>
		internal static DateTime ParseDate(String value)
		{
			try
			{
				return DateTime.Parse(value);
			}
			catch (Exception ex)
			{
				throw new ParseException("Converter", ex.Message);
			}
		}

		/// <summary>
		/// The helper method for validating the input parameter, such as int32 parameter. 
		/// </summary>
		/// <param name="value">The input value.</param>
		/// <returns></returns>
		internal static Int32 ParseInt(String value)
		{
			try
			{
				return Convert.ToInt32(value);
			}
			catch (Exception ex)
			{
				throw new ParseException("Converter", ex.Message);
			}
		}

		/// <summary>
		/// The helper method for validating the input parameter, such as decimal parameter. 
		/// </summary>
		/// <param name="value">The input value.</param>
		/// <returns></returns>
		internal static Decimal ParseDecimal(String value)
		{
			try
			{
				return Convert.ToDecimal(value);
			}
			catch (Exception ex)
			{
				throw new ParseException("Converter", ex.Message);
			}
		}

		/// <summary>
		/// The helper method for generating the parameter metadata, such as date parameter. 
		/// </summary>
		/// <param name="date">The date value.</param>
		/// <returns></returns>
		internal static string FormatDate(DateTime date)
		{
			String d = date.ToString("yyyy-MM-dd");
			return d;
		}

		/// <summary>
		/// The helper method for generating the result set of contact number.
		/// </summary>
		/// <param name="numbers">The sage phone numbers.</param>
		/// <param name="phone1">Phone No.1</param>
		/// <param name="phone2">Phone No.2</param>
		/// <param name="fax1">Fax No.</param>
		/// <param name="fax2">Fax No2.</param>
		/// <param name="mobile1">Mobile No.</param>
		/// <param name="mobile2">Mobile No.2</param>
		internal static void SplitPhoneNumbers(PhoneNumberCollection numbers, out String phone1, out String phone2, out String fax1, out String fax2, out String mobile1, out String mobile2)
		{
			phone1 = null;
			phone2 = null;
			fax1 = null;
			fax2 = null;
			mobile1 = null;
			mobile2 = null;

			if (numbers != null)
			{
				foreach (PhoneNumber d in numbers)
				{
					switch (d.Key)
					{
						case PhoneNumberKind.Phone1:
							phone1 = d.Number;
							break;

						case PhoneNumberKind.Phone2:
							phone2 = d.Number;
							break;

						case PhoneNumberKind.Fax1:
							fax1 = d.Number;
							break;

						case PhoneNumberKind.Fax2:
							fax2 = d.Number;
							break;

						case PhoneNumberKind.Mobile1:
							mobile1 = d.Number;
							break;

						case PhoneNumberKind.Mobile2:
							mobile2 = d.Number;
							break;
					}
				}
			}
		}

		/// <summary>
		/// The helper method for generating the output custom fields.
		/// </summary>
		/// <param name="context">The request which receives the output.</param>
		/// <param name="fields">The custom field values of the entity.</param>
		internal void WriteCustomFields(RequestContext context, CustomFieldValueCollection fields)
		{
			if (fields != null)
			{
				String sCustomXml = null;

				foreach (CustomFieldValue d in fields)
				{
					if (d.Value != null)
					{
						sCustomXml += "<CustomField>";
						sCustomXml += "<Name>";
						sCustomXml += d.Key;
						sCustomXml += "</Name>";
						sCustomXml += "<Value>";
						sCustomXml += d.Value;
						sCustomXml += "</Value>";
						sCustomXml += "</CustomField>";
					}
				}

				WriteValue(context, "customfields", sCustomXml);
			}
		}

		/// <summary>
		/// Parse the input custom fields XML string into the internal multiple rows
		/// </summary>
		/// <param name="rows">The rows which receive the custom fields.</param>
		/// <param name="xml">The custom fields XML.</param>
		internal void ApplyCustomFieldXml(ItemRowCollection rows, String xml)
		{
			xml = "<Item>" + xml + "</Item>";
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(xml);

			XmlNode root = doc.DocumentElement;
			XmlNodeList nodes = root.SelectNodes("CustomField");

			//get the rows data from the xml nodes
			for (int i = 0; i < nodes.Count; i++)
			{
				XmlNodeList nl = nodes[i].ChildNodes;

				if (nl.Count != 2)
				{
					throw new AdapterException("The input of fields was wrong, please check your input.");
				}

				String sNodeName = nl[0].InnerText.ToString().ToLower();
				rows.j("name", sNodeName, i);
				String sNodeValue = nl[1].InnerText.ToString();
				rows.j("value", sNodeValue, i);
			}
		}

		/// <summary>
		/// The helper method for parsing the input custom fields.
		/// </summary>
		/// <param name="fields">The Sage.Peachtree.API.CustomFieldValueCollection object.</param>
		/// <param name="rows">The MultiRows object.</param>
		internal static void ApplyCustomFieldValues(CustomFieldValueCollection fields, ItemRowCollection rows)
		{
			if (fields != null)
			{
				int rowCount = rows.Gf("name");
				for (int i = 0; i < rowCount; i++)
				{
					String sCustomName = rows.GH("name", i);
					String sCustomValue = rows.GH("value", i);
					foreach (CustomFieldValue item in fields)
					{
						if (sCustomName.Equals(item.Key, StringComparison.CurrentCultureIgnoreCase))
						{
							if (!String.IsNullOrEmpty(sCustomValue))
							{
								item.Value = sCustomValue;
							}
						}
					}
				}
			}
		}

		// ========== . Execute methods ==========

		/// <summary>
		/// Execute received input, this method will search entity by name in input connect. This method is implementation in the Do-nothing events, such as deleting a exist input.
		/// </summary>
		/// <param name="context">The input connect which defined a resource.</param>
		public void RunWithCompany(RequestContext context)
		{
			String sApplicationId = context.rc("applicationid");
			String sCompanyName = context.rc("companyname");

			this.ValidateConnectionInputs(sApplicationId, sCompanyName);

			PeachtreeSession sage = this.CreateSession();
			try
			{
				sage.Begin(sApplicationId);

				Sage.Peachtree.API.Company company = this.OpenCompany(sage, sCompanyName);
				if (company == null)
				{
					throw new AdapterException(String.Format("Unable to open the company file '{0}'.", sCompanyName));
				}
				try
				{
					this.ProcessCompany(context, company);
				}
				finally
				{
					sage.Close(company);
				}
			}
			catch (Exception ex)
			{
				throw new AdapterException(ex);
			}

		}

		/// <summary>
		/// Execute received input, this method will create entity by name in input connect. 
		/// </summary>
		/// <param name="context">The input connect which defined a resource.</param>
		public void RunWithEntity(RequestContext context)
		{
			String sApplicationId = context.rc("applicationid");
			String sCompanyName = context.rc("companyname");

			this.ValidateConnectionInputs(sApplicationId, sCompanyName);

			PeachtreeSession sage = this.CreateSession();
			try
			{
				sage.Begin(sApplicationId);

				Sage.Peachtree.API.Company company = this.OpenCompany(sage, sCompanyName);
				if (company == null)
				{
					throw new AdapterException(String.Format("Unable to open the company file '{0}'.", sCompanyName));
				}
				try
				{
					Entity avEntityCopy = this.ProcessCompany(context, company) as Entity;

					this.SaveEntity(context, company, avEntityCopy);
				}
				finally
				{
					sage.Close(company);
				}
			}
			catch (Exception ex)
			{
				throw new AdapterException(ex);
			}
		}

		/// <summary>
		/// Opens the company with the specified Company Name.
		/// </summary>
		/// <param name="session">The open sage session instance.</param>
		/// <param name="companyName">The company name</param>
		/// <returns></returns>
		protected Sage.Peachtree.API.Company OpenCompany(Sage.Peachtree.API.PeachtreeSession session, String companyName)
		{
			CompanyIdentifier companyIdentifier = null;

			foreach (CompanyIdentifier company in session.CompanyList())
			{
				if (string.Equals(company.CompanyName, companyName, StringComparison.InvariantCultureIgnoreCase))
				{
					companyIdentifier = company;
					break;
				}
			}

			if (companyIdentifier == null)
				throw new AdapterException(String.Format("Unable to identify the company name '{0}'.", companyName));

			AuthorizationResult authorizationResult = session.VerifyAccess(companyIdentifier);

			if (authorizationResult == AuthorizationResult.Restricted || authorizationResult == AuthorizationResult.NoAccessDefined)
				authorizationResult = session.RequestAccess(companyIdentifier);

			switch (authorizationResult)
			{
				case AuthorizationResult.Allowed:
					return session.Open(companyIdentifier);

				default:
					throw new AdapterException("Please reauthorize your application. Restart Sage then connect with your application and allow the application at the prompt.");
			}
		}

		/// <summary>
		/// The helper method for setting the load modifiers object. This method will try to filter the incoming data of list operator.
		/// </summary>
		/// <param name="context">The input connect which defined a resource.</param>
		/// <returns></returns>
		protected LoadModifiers BuildLoadModifiers(RequestContext context)
		{
			Sage.Peachtree.API.Collections.Generic.LoadModifiers result = Sage.Peachtree.API.Collections.Generic.LoadModifiers.Create();

			result.Filters = this.BuildFilterExpression(context);

			foreach (SortExpression arg in this.BuildSortExpressions(context))
			{
				result.Sorts.Add(arg);
			}

			return result;
		}

		/// <summary>
		/// The helper method for setting the filters object. This method will try to filter the incoming data of list operator. 
		/// </summary>
		/// <param name="context">The input connect which defined a resource.</param>
		/// <returns></returns>
		protected virtual Sage.Peachtree.API.Collections.Generic.FilterExpression BuildFilterExpression(RequestContext context)
		{
			String sSQL = context.rc("");

			if (!string.IsNullOrWhiteSpace(sSQL))
			{
				QueryTokenizer avParser = null;

				if (sSQL.StartsWith("where", true, null))
				{
					avParser = new QueryTokenizer(sSQL);
				}
				else
				{
					avParser = new QueryTokenizer("WHERE " + sSQL);
				}

				WhereParser avWhereClause = new WhereParser();

				avWhereClause.s(avParser, true);

				return this.BuildFilterFromCondition(avWhereClause.afk);
			}

			return null;
		}

		/// <summary>
		/// The helper method for setting the sort object. This method will try to sort the incoming data of list operator. 
		/// </summary>
		/// <param name="context">The input connect which defined a resource.</param>
		/// <returns></returns>
		protected virtual SortExpression[] BuildSortExpressions(RequestContext context)
		{
			String sOrderStr = context.rc("orderby");

			if (!string.IsNullOrWhiteSpace(sOrderStr))
			{
				QueryTokenizer avHelper = new QueryTokenizer("ORDER BY " + sOrderStr);
				avHelper.rr();

				OrderByParser avParser = new OrderByParser();
				avParser.B(avHelper);

				return this.ConvertSortItems(avParser.afm);
			}

			return new SortExpression[0];
		}

		/// <summary>
		/// This method is invoked when you are about to save an entity to the database. (Update, Create)
		/// </summary>
		/// <param name="context">The input connect which defined a resource.</param>
		/// <param name="company">The new company object which try to receive the operated result.</param>
		/// <param name="entity">The entity which is about to save or update.</param>
		protected virtual void OnBeforeSave(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
		{
		}

		/// <summary>
		/// This method is invoked only if an entity is saved without any validation errors or concurrency issues occurring during the save process.
		/// </summary>
		/// <param name="context">The input connect which defined a resource.</param>
		/// <param name="company">The new company object which receives the operated result.</param>
		/// <param name="entity">The entity after finished to save.</param>
		protected virtual void SaveEntity(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
		{
			if (entity != null)
			{
				context.Gi();
			}
		}

		/// <summary>
		/// The helper method for parsing the incoming data from input operators. This method should be override when you want to parse the current addending parameters.
		/// </summary>
		/// <param name="xml">The incoming data represent by MelmeTro SDK from input operator.</param>
		/// <param name="rows">The MultiRows object which represents the multiple rows.</param>
		protected void PopulateRows(String xml, ItemRowCollection rows)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(xml);

			XmlNode root = doc.DocumentElement;
			XmlNodeList nodes = root.SelectNodes("Row");

			for (int i = 0; i < nodes.Count; i++)
			{
				foreach (XmlNode node in nodes[i].ChildNodes)
				{
					rows.j(node.Name.ToLower(), node.InnerText, i);
				}
			}
		}

		/// <summary>
		/// The helper method for parsing the output parameter. This method should be override when you want to parse a string into the current return parameter.
		/// </summary>
		/// <param name="context">The TransientObject which contains the incomging request in the method of implementing APISqlData.</param>
		/// <param name="name">The output object.</param>
		/// <param name="value">The output value.</param>
		protected void WriteValue(RequestContext context, String name, String value)
		{
			context.rN(SageOperation.sagePrefix + name, value);
		}

		/// <summary>
		/// The helper method for parsing the output parameter. This method should be override when you want to parse a date into the current return parameter.
		/// </summary>
		/// <param name="context">The TransientObject which contains the incomging request in the method of implementing APISqlData.</param>
		/// <param name="name">The output object.</param>
		/// <param name="value">The output value.</param>
		protected void WriteDate(RequestContext context, String name, DateTime value)
		{
			this.WriteValue(context, name, FormatDate(value));
		}

		/// <summary>
		/// The helper method for parsing the output parameter. This method should be override when you want to parse a double into the current return parameter.
		/// </summary>
		/// <param name="context">The TransientObject which contains the incomging request in the method of implementing APISqlData.</param>
		/// <param name="name">The output object.</param>
		/// <param name="value">The output value.</param>
		protected void WriteDouble(RequestContext context, String name, Double value)
		{
			this.WriteValue(context, name, "" + value);
		}

		/// <summary>
		/// The helper method for parsing the output parameter. This method should be override when you want to parse an integer32 into the current return parameter.
		/// </summary>
		/// <param name="context">The TransientObject which contains the incomging request in the method of implementing APISqlData.</param>
		/// <param name="name">The output object.</param>
		/// <param name="value">The output value.</param>
		protected void WriteInt(RequestContext context, String name, Int32 value)
		{
			this.WriteValue(context, name, "" + value);
		}

		/// <summary>
		/// The helper method for parsing the output parameter. This method should be override when you want to parse a decimal into the current return parameter.
		/// </summary>
		/// <param name="context">The TransientObject which contains the incomging request in the method of implementing APISqlData.</param>
		/// <param name="name">The output object.</param>
		/// <param name="value">The output value.</param>
		protected void WriteDecimal(RequestContext context, String name, Decimal value)
		{
			this.WriteValue(context, name, "" + value);
		}

		/// <summary>
		/// Fetch a SalesTaxCode from saved resources.
		/// </summary>
		/// <param name="company">The Sage company object.</param>
		/// <param name="id">The Code name of SalesTaxCode.</param>
		/// <returns></returns>
		protected Sage.Peachtree.API.SalesTaxCode FindSalesTaxCode(Sage.Peachtree.API.Company company, String id)
		{
			SalesTaxCodeList avList = company.Factories.SalesTaxCodeFactory.List();
			Sage.Peachtree.API.Collections.Generic.LoadModifiers avLoadModifiers = Sage.Peachtree.API.Collections.Generic.LoadModifiers.Create();

			ComparisonExpression expr = new ComparisonExpression(new FilterOperand("SalesTaxCode.ID", OperandKind.Property), "=", new FilterOperand(id, OperandKind.Constant));
			avLoadModifiers.Filters = this.BuildFilterFromCondition(expr);

			avList.Load(avLoadModifiers);

			Sage.Peachtree.API.SalesTaxCode avEntity = avList.Count > 0 ? avList[0] : null;
			return avEntity;
		}

		/// <summary>
		/// Fetch an Account from saved resources.
		/// </summary>
		/// <param name="company">The Sage company object.</param>
		/// <param name="id">The number of the account.</param>
		/// <returns></returns>
		protected Sage.Peachtree.API.Account FindAccount(Sage.Peachtree.API.Company company, String id)
		{
			AccountList avList = company.Factories.AccountFactory.List();
			Sage.Peachtree.API.Collections.Generic.LoadModifiers avLoadModifiers = Sage.Peachtree.API.Collections.Generic.LoadModifiers.Create();

			ComparisonExpression expr = new ComparisonExpression(new FilterOperand("Account.ID", OperandKind.Property), "=", new FilterOperand(id, OperandKind.Constant));
			avLoadModifiers.Filters = this.BuildFilterFromCondition(expr);

			avList.Load(avLoadModifiers);

			Sage.Peachtree.API.Account avEntity = avList.Count > 0 ? avList[0] : null;
			return avEntity;
		}

		/// <summary>
		/// The helper method for transform entity object. Fetch a sales invoice from saved resources.
		/// </summary>
		/// <param name="company">The pererence sage company.</param>
		/// <param name="referenceNumber">The reference number.</param>
		protected Sage.Peachtree.API.SalesInvoice FindSalesInvoice(Company company, string referenceNumber)
		{
			SalesInvoiceList avList = company.Factories.SalesInvoiceFactory.List();
			LoadModifiers avLoadModifiers = LoadModifiers.Create();

			ComparisonExpression expr = new ComparisonExpression(new FilterOperand("SalesInvoice.ReferenceNumber", OperandKind.Property), "=", new FilterOperand(referenceNumber, OperandKind.Constant));
			avLoadModifiers.Filters = this.BuildFilterFromCondition(expr);

			avList.Load(avLoadModifiers);

			SalesInvoice avEntity = avList.Count > 0 ? avList[0] : null;
			return avEntity;
		}

		/// <summary>
		/// The helper method for transform entity object. Fetch a Vendor from saved resources.
		/// </summary>
		/// <param name="company">The pererence sage company.</param>
		/// <param name="id">The ID of the Vendor.</param>
		protected Sage.Peachtree.API.Vendor FindVendor(Company company, string id)
		{
			VendorList avList = company.Factories.VendorFactory.List();
			LoadModifiers avLoadModifiers = LoadModifiers.Create();

			ComparisonExpression expr = new ComparisonExpression(new FilterOperand("Vendor.ID", OperandKind.Property), "=", new FilterOperand(id, OperandKind.Constant));
			avLoadModifiers.Filters = this.BuildFilterFromCondition(expr);

			avList.Load(avLoadModifiers);

			Vendor avEntity = avList.Count > 0 ? avList[0] : null;
			return avEntity;
		}

		/// <summary>
		/// The helper method for transform entity object. Fetch a Customer from saved resources.
		/// </summary>
		/// <param name="company">The pererence sage company.</param>
		/// <param name="id">The ID of the Customer.</param>
		protected Sage.Peachtree.API.Customer FindCustomer(Company company, string id)
		{
			CustomerList avList = company.Factories.CustomerFactory.List();
			LoadModifiers avLoadModifiers = LoadModifiers.Create();

			ComparisonExpression expr = new ComparisonExpression(new FilterOperand("Customer.ID", OperandKind.Property), "=", new FilterOperand(id, OperandKind.Constant));
			avLoadModifiers.Filters = this.BuildFilterFromCondition(expr);

			avList.Load(avLoadModifiers);

			Customer avEntity = avList.Count > 0 ? avList[0] : null;
			return avEntity;
		}

		/// <summary>
		/// The helper method for transform entity object. Fetch a Employee from saved resources.
		/// </summary>
		/// <param name="company">The pererence sage company.</param>
		/// <param name="id">The ID of the Employee.</param>
		protected Sage.Peachtree.API.Employee FindEmployee(Company company, string id)
		{
			EmployeeList avList = company.Factories.EmployeeFactory.List();
			LoadModifiers avLoadModifiers = LoadModifiers.Create();

			ComparisonExpression expr = new ComparisonExpression(new FilterOperand("Employee.ID", OperandKind.Property), "=", new FilterOperand(id, OperandKind.Constant));
			avLoadModifiers.Filters = this.BuildFilterFromCondition(expr);

			avList.Load(avLoadModifiers);

			Employee avEntity = avList.Count > 0 ? avList[0] : null;
			return avEntity;
		}

		/// <summary>
		/// The helper method for transform entity object. Fetch a Job from saved resources.
		/// </summary>
		/// <param name="company">The pererence sage company.</param>
		/// <param name="id">The ID of the Job.</param>
		protected Sage.Peachtree.API.Job FindJob(Company company, string id)
		{
			JobList avList = company.Factories.JobFactory.List();
			LoadModifiers avLoadModifiers = LoadModifiers.Create();

			ComparisonExpression expr = new ComparisonExpression(new FilterOperand("Job.ID", OperandKind.Property), "=", new FilterOperand(id, OperandKind.Constant));
			avLoadModifiers.Filters = this.BuildFilterFromCondition(expr);

			avList.Load(avLoadModifiers);

			Job avEntity = avList.Count > 0 ? avList[0] : null;
			return avEntity;
		}

		/// <summary>
		/// The helper method for transform entity object. Fetch an Inventory item from saved resources.
		/// </summary>
		/// <param name="company">The pererence sage company.</param>
		/// <param name="id">The ID of the Inventory item.</param>
		protected Sage.Peachtree.API.InventoryItem FindInventoryItem(Company company, string id)
		{
			InventoryItemList avList = company.Factories.InventoryItemFactory.List();
			LoadModifiers avLoadModifiers = LoadModifiers.Create();

			ComparisonExpression expr = new ComparisonExpression(new FilterOperand("InventoryItem.ID", OperandKind.Property), "=", new FilterOperand(id, OperandKind.Constant));
			avLoadModifiers.Filters = this.BuildFilterFromCondition(expr);

			avList.Load(avLoadModifiers);

			InventoryItem avEntity = avList.Count > 0 ? avList[0] : null;
			return avEntity;
		}

		/// <summary>
		/// The helper method for transform entity object. Fetch a SalesOrder from saved resources.
		/// </summary>
		/// <param name="company">The preference company.</param>
		/// <param name="referenceNumber">The reference number.</param>
		protected Sage.Peachtree.API.SalesOrder FindSalesOrder(Company company, string referenceNumber)
		{
			SalesOrderList avList = company.Factories.SalesOrderFactory.List();
			LoadModifiers avLoadModifiers = LoadModifiers.Create();

			ComparisonExpression expr = new ComparisonExpression(new FilterOperand("SalesOrder.ReferenceNumber", OperandKind.Property), "=", new FilterOperand(referenceNumber, OperandKind.Constant));
			avLoadModifiers.Filters = this.BuildFilterFromCondition(expr);

			avList.Load(avLoadModifiers);

			SalesOrder avEntity = avList.Count > 0 ? avList[0] : null;
			return avEntity;
		}

		// ==========================================================
		// ========== Internal Methods ==========

		private String QualifyPropertyName(String name)
		{
			if (name == null || name.Contains("."))
			{
				return name;
			}
			return String.Format("{0}.{1}", this.GetEntityTypeName(), name);
		}

		/// <summary>
		/// Generating filters objects from the where clause
		/// </summary>
		/// <param name="node">The where clause object, or is a comparison object.</param>
		/// <returns>Using for the load modifiers object.</returns>
		protected Sage.Peachtree.API.Collections.Generic.FilterExpression BuildFilterFromCondition(FilterNode node)
		{
			if (node is ComparisonExpression)
			{
				ComparisonExpression avWClause = node as ComparisonExpression;
				Sage.Peachtree.API.Collections.Generic.PropertyFilterExpression expr = PropertyFilterExpression.Property(this.QualifyPropertyName(avWClause.agj == null ? "" : avWClause.agj.agy));

				Sage.Peachtree.API.Collections.Generic.FilterExpression value;
				if (avWClause.agl.f == OperandKind.Null)
				{
					value = ConstantFilterExpression.Constant(null);
				}
				else if (avWClause.agl.f == OperandKind.Numeric)
				{
					int avInt;
					if (int.TryParse(avWClause.agl.agy, out avInt))
					{
						value = ConstantFilterExpression.Constant(typeof(int), avInt);
					}
					else
					{
						long avLong;
						if (long.TryParse(avWClause.agl.agy, out avLong))
						{
							value = ConstantFilterExpression.Constant(typeof(long), avLong);
						}
						else
						{
							double avDouble;
							if (double.TryParse(avWClause.agl.agy, out avDouble))
							{
								value = ConstantFilterExpression.Constant(typeof(double), avDouble);
							}
							else
							{
								throw new AdapterException("Unable cast the value '" + avWClause.agl.agy + "' to number.");
							}
						}
					}
				}
				else if (avWClause.agl.f == OperandKind.Boolean)
				{
					bool avBool;
					if (bool.TryParse(avWClause.agl.agy, out avBool))
					{
						value = ConstantFilterExpression.Constant(typeof(bool), avBool);
					}
					else
					{
						throw new AdapterException("Unable cast the value '" + avWClause.agl.agy + "' to boolean.");
					}
				}
				else
				{
					//enumerates
					if (sageApiAssembly == null)
					{
						sageApiAssembly = typeof(Sage.Peachtree.API.Collections.Generic.FilterExpression).Assembly;
					}
					Type enumType = sageApiAssembly.GetType("Sage.Peachtree.API." + this.GetEntityTypeName() + avWClause.agj.agy);
					if (enumType != null && enumType.IsEnum)
					{
						value = ConstantFilterExpression.Constant(enumType, Enum.Parse(enumType, avWClause.agl.agy));
					}
					else
					{
						value = ConstantFilterExpression.StringConstant(avWClause.agl.agy);
					}
				}

				if (avWClause.agk.Equals("="))
				{
					if (string.Equals("key", avWClause.agj.agy, StringComparison.CurrentCultureIgnoreCase))
					{
						return this.BuildKeyFilter(avWClause);
					}
					return Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(expr, value);
				}
				if (avWClause.agk.Equals("!="))
				{
					return Sage.Peachtree.API.Collections.Generic.FilterExpression.NotEqual(expr, value);
				}
				if (avWClause.agk.Equals("<"))
				{
					return Sage.Peachtree.API.Collections.Generic.FilterExpression.LessThan(expr, value);
				}
				if (avWClause.agk.Equals(">"))
				{
					return Sage.Peachtree.API.Collections.Generic.FilterExpression.GreaterThan(expr, value);
				}
				if (avWClause.agk.Equals(">="))
				{
					return Sage.Peachtree.API.Collections.Generic.FilterExpression.GreaterThanOrEqual(expr, value);
				}
				if (avWClause.agk.Equals("<="))
				{
					return Sage.Peachtree.API.Collections.Generic.FilterExpression.LessThanOrEqual(expr, value);
				}
				if (avWClause.agk.Equals("LIKE", StringComparison.InvariantCultureIgnoreCase) && value is StringConstantFilterExpression)
				{
					return Sage.Peachtree.API.Collections.Generic.FilterExpression.Contains(expr, value as StringConstantFilterExpression);
				}

				throw new AdapterException("Unable to create filter, the operator '" + avWClause.agk + "' is not supported.");
			}
			else if (node is LogicalCondition)
			{
				LogicalCondition avWWClause = node as LogicalCondition;
				Sage.Peachtree.API.Collections.Generic.FilterExpression left = this.BuildFilterFromCondition(avWWClause.i);
				Sage.Peachtree.API.Collections.Generic.FilterExpression right = this.BuildFilterFromCondition(avWWClause.Q);

				if (avWWClause.f == LogicalOperator.And)
				{
					return Sage.Peachtree.API.Collections.Generic.FilterExpression.AndAlso(left, right);
				}
				if (avWWClause.f == LogicalOperator.Or)
				{
					return Sage.Peachtree.API.Collections.Generic.FilterExpression.OrElse(left, right);
				}
				throw new AdapterException("Unable to create filter, the logical operator '" + avWWClause.f.ToString() + "' is not supported.");
			}

			return null;
		}


		private Sage.Peachtree.API.Collections.Generic.SortExpression[] ConvertSortItems(SortItemCollection<SortItem> items)
		{
			List<Sage.Peachtree.API.Collections.Generic.SortExpression> list = new List<Sage.Peachtree.API.Collections.Generic.SortExpression>();

			if (items != null)
			{
				using (SortItemEnumerator<SortItem> avEnumerator = items.Gs())
				{
					while (avEnumerator.MoveNext())
					{
						SortItem avWClause = avEnumerator.Current;
						if (avWClause.ags == SortDirection.Ascending)
						{
							list.Add(Sage.Peachtree.API.Collections.Generic.SortExpression.OrderByAscending(this.QualifyPropertyName(avWClause.agr)));
						}
						else if (avWClause.ags == SortDirection.Descending)
						{
							list.Add(Sage.Peachtree.API.Collections.Generic.SortExpression.OrderByDescending(this.QualifyPropertyName(avWClause.agr)));
						}
					}
				}
			}

			return list.ToArray();
		}

		private void ValidateConnectionInputs(String applicationId, String companyName)
		{
			if (string.IsNullOrEmpty(applicationId))
			{
				throw new AdapterException(String.Format("The '{0}' input attribute must be specified. Unable to identify you application.", "applicationid"));
			}

			if (string.IsNullOrEmpty(companyName))
			{
				throw new AdapterException(String.Format("The '{0}' input attribute must be specified. ", "companyname"));
			}
		}

		// ========== Internal Method for Output paramters ==========

		/// <summary>
		/// Generating the result set(Sage.Peachtree.API.PaymentTerms) for specific parameters. Concept-schema: output; output-related entity need all field.
		/// </summary>
		/// <param name="context">The TransientObject which contains the allOutputs defined in the method of getSchema from .rb file.</param>
		/// <param name="terms">The Sage.Peachtree.API.Entity.</param>
		/// <param name="column">The columnName in the result set.</param>
		protected void WritePaymentTerms(RequestContext context, PaymentTerms terms, String column)
		{
			WriteValue(context, column + "chargeinterest", "" + terms.ChargeInterest);
			WriteValue(context, column + "creditlimit", "" + terms.CreditLimit);
			WriteInt(context, column + "discountdays", terms.DiscountDays);
			WriteDouble(context, column + "discountpercent", terms.DiscountPercent);
			WriteInt(context, column + "duedays", terms.DueDays);
			WriteValue(context, column + "isstandardterms", "" + terms.IsStandardTerms);
			WriteValue(context, column + "paymenttimeframe", "" + terms.PaymentTimeFrame);
			WriteValue(context, column + "usediscounts", "" + terms.UseDiscounts);
		}

		/// <summary>
		/// Generating the result set(Sage.Peachtree.API.Contact) for specific parameters. Concept-schema: output; output-related entity need all field.
		/// </summary>
		/// <param name="context">The TransientObject which contains the allOutputs defined in the method of getSchema from .rb file.</param>
		/// <param name="contact">The Sage.Peachtree.API.Entity.</param>
		/// <param name="column">The columnName in the result set.</param>
		protected void WriteContact(RequestContext context, Contact contact, String column)
		{
			WriteAddress(context, contact.Address, column);
			WriteValue(context, column + "companyname", contact == null ? "" : contact.CompanyName);
			WriteValue(context, column + "email", contact == null ? "" : contact.Email);
			WriteValue(context, column + "firstname", contact == null ? "" : contact.FirstName);
			WriteValue(context, column + "lastname", contact == null ? "" : contact.LastName);
			WriteValue(context, column + "middleinitial", contact == null ? "" : contact.MiddleInitial);
			WriteValue(context, column + "name", contact == null ? "" : contact.Name);
			WriteValue(context, column + "gender", contact == null ? "" : "" + contact.Gender);
			WriteValue(context, column + "isprimarycontact", contact == null ? "" : "" + contact.IsPrimaryContact);
			WriteValue(context, column + "nametouseonforms", contact == null ? "" : "" + contact.NameToUseOnForms);
			WriteValue(context, column + "notes", contact == null ? "" : contact.Notes);
			if (contact != null)
			{
				WritePhoneNumbers(context, contact.PhoneNumbers, column);
			}
			else
			{
				WriteValue(context, column + "phonenumber1", "");
				WriteValue(context, column + "phonenumber2", "");
				WriteValue(context, column + "fax1", "");
			}

			WriteValue(context, column + "prefix", contact == null ? "" : contact.Prefix);
			WriteValue(context, column + "suffix", contact == null ? "" : contact.Suffix);
			WriteValue(context, column + "title", contact == null ? "" : contact.Title);
		}

		/// <summary>
		/// Generating the result set(Sage.Peachtree.API.Contact) for specific parameters. Concept-schema: output; output-related entity need not all field.
		/// </summary>
		/// <param name="context">The TransientObject which contains the allOutputs defined in the method of getSchema from .rb file.</param>
		/// <param name="contact">The Sage.Peachtree.API.Entity.</param>
		/// <param name="column">The columnName in the result set.</param>
		protected void WriteContactName(RequestContext context, Contact contact, String column)
		{
			WriteAddress(context, contact.Address, column);
			WriteValue(context, column + "firstname", contact == null ? "" : contact.FirstName);
			WriteValue(context, column + "lastname", contact == null ? "" : contact.LastName);
			WriteValue(context, column + "middleinitial", contact == null ? "" : contact.MiddleInitial);
			WriteValue(context, column + "name", contact == null ? "" : contact.Name);
			WriteValue(context, column + "isprimarycontact", contact == null ? "" : "" + contact.IsPrimaryContact);
			WriteValue(context, column + "nametouseonforms", contact == null ? "" : "" + contact.NameToUseOnForms);
		}

		/// <summary>
		/// Generating the result set(Sage.Peachtree.API.Address) for specific parameters. Concept-schema: output.
		/// </summary>
		/// <param name="context">The TransientObject which contains the allOutputs defined in the method of getSchema from .rb file.</param>
		/// <param name="address">The Sage.Peachtree.API.Entity.</param>
		/// <param name="column">The columnName in the result set.</param>
		protected void WriteAddress(RequestContext context, Address address, String column)
		{
			WriteValue(context, column + "address1", address.Address1);
			WriteValue(context, column + "address2", address.Address2);
			WriteValue(context, column + "city", address.City);
			WriteValue(context, column + "country", address.Country);
			WriteValue(context, column + "salestaxcode", address.SalesTaxCode);
			WriteValue(context, column + "state", address.State);
			WriteValue(context, column + "zip", address.Zip);
		}

		/// <summary>
		/// Generating the result set(Sage.Peachtree.API.Address) for specific parameters. Concept-schema: output.
		/// </summary>
		/// <param name="context">The TransientObject which contains the allOutputs defined in the method of getSchema from .rb file.</param>
		/// <param name="address">The Sage.Peachtree.API.Entity.</param>
		/// <param name="column">The columnName in the result set.</param>
		protected void WriteAddressBasic(RequestContext context, Address address, String column)
		{
			WriteValue(context, column + "address1", address.Address1);
			WriteValue(context, column + "address2", address.Address2);
			WriteValue(context, column + "city", address.City);
			WriteValue(context, column + "country", address.Country);
			WriteValue(context, column + "state", address.State);
			WriteValue(context, column + "zip", address.Zip);
		}

		protected void WriteEmptyAddress(RequestContext context, String column)
		{
			WriteValue(context, column + "address1", "");
			WriteValue(context, column + "address2", "");
			WriteValue(context, column + "city", "");
			WriteValue(context, column + "country", "");
			WriteValue(context, column + "state", "");
			WriteValue(context, column + "zip", "");
		}

		// ==========================================================
		// < ====== G. Internal Method for Input paramters <START> ======

		/// <summary>
		/// The helper method for parsing the input connect. This method will be used when concept has related entity with no new entity. This method will always copy the ended fields to updated field. (Have implemented)
		/// </summary>
		/// <param name="context">The current input connect.</param>
		/// <param name="source">The object of related entity which value from current input connect.</param>
		/// <param name="target">The object of entity to put the parsed input connect into.</param>
		/// <param name="column">The field name of related entity.</param>
		protected void CopyAddress(RequestContext context, Address source, Address target, String column)
		{
			if (context.rc(column + "address1") != null)
			{
				target.Address1 = context.rc(column + "address1");
			}
			else
			{
				target.Address1 = source == null ? "" : source.Address1;
			}

			if (context.rc(column + "address2") != null)
			{
				target.Address2 = context.rc(column + "address2");
			}
			else
			{
				target.Address2 = source == null ? "" : source.Address2;
			}

			if (context.rc(column + "city") != null)
			{
				target.City = context.rc(column + "city");
			}
			else
			{
				target.City = source == null ? "" : source.City;
			}

			if (context.rc(column + "country") != null)
			{
				target.Country = context.rc(column + "country");
			}
			else
			{
				target.Country = source == null ? "" : source.Country;
			}

			if (context.rc(column + "salestaxcode") != null)
			{
				target.SalesTaxCode = context.rc(column + "salestaxcode");
			}
			else
			{
				target.SalesTaxCode = source == null ? "" : source.SalesTaxCode;
			}

			if (context.rc(column + "state") != null)
			{
				target.State = context.rc(column + "state");
			}
			else
			{
				target.State = source == null ? "" : source.State;
			}

			if (context.rc(column + "zip") != null)
			{
				target.Zip = context.rc(column + "zip");
			}
			else
			{
				target.Zip = source == null ? "" : source.Zip;
			}
		}

		/// <summary>
		/// The helper method for parsing the input connect. This method will be used when concept has new entity with no related entity. This method will always copy the ended fields to updated field. (Have implemented)
		/// </summary>
		/// <param name="context">The current input connect.</param>
		/// <param name="address">The object of new entity to put the parsed input connect into.</param>
		/// <param name="column">The field name of related entity.</param>
		protected void ReadAddress(RequestContext context, Address address, String column)
		{
			if (context.rc(column + "address1") != null)
			{
				address.Address1 = context.rc(column + "address1");
			}

			if (context.rc(column + "address2") != null)
			{
				address.Address2 = context.rc(column + "address2");
			}

			if (context.rc(column + "city") != null)
			{
				address.City = context.rc(column + "city");
			}

			if (context.rc(column + "country") != null)
			{
				address.Country = context.rc(column + "country");
			}

			if (context.rc(column + "salestaxcode") != null)
			{
				address.SalesTaxCode = context.rc(column + "salestaxcode");
			}

			if (context.rc(column + "state") != null)
			{
				address.State = context.rc(column + "state");
			}

			if (context.rc(column + "zip") != null)
			{
				address.Zip = context.rc(column + "zip");
			}
		}

		/// <summary>
		/// The helper method for parsing the input connect. This method will be used when concept has new entity with no related entity. This method will always copy the ended fields to updated field. (Have implemented)
		/// </summary>
		/// <param name="context">The current input connect.</param>
		/// <param name="address">The object of new entity to put the parsed input connect into.</param>
		/// <param name="column">The field name of related entity.</param>
		protected void ReadAddressBasic(RequestContext context, Address address, String column)
		{
			if (context.rc(column + "address1") != null)
			{
				address.Address1 = context.rc(column + "address1");
			}

			if (context.rc(column + "address2") != null)
			{
				address.Address2 = context.rc(column + "address2");
			}

			if (context.rc(column + "city") != null)
			{
				address.City = context.rc(column + "city");
			}

			if (context.rc(column + "country") != null)
			{
				address.Country = context.rc(column + "country");
			}

			if (context.rc(column + "state") != null)
			{
				address.State = context.rc(column + "state");
			}

			if (context.rc(column + "zip") != null)
			{
				address.Zip = context.rc(column + "zip");
			}
		}

		/// <summary>
		/// The helper method for parsing the input connect. This method would been used while concepts have optional fields. 
		/// </summary>
		/// <param name="context">The current input connect.</param>
		/// <param name="column">The column name prefix of the contact.</param>
		/// <returns></returns>
		protected Boolean HasAnyContactInput(RequestContext context, String column)
		{
			if (context.rc(column + "companyname") != null ||
				context.rc(column + "email") != null ||
				context.rc(column + "firstname") != null ||
				context.rc(column + "gender") != null ||
				context.rc(column + "lastName") != null ||
				context.rc(column + "middleinitial") != null ||
				context.rc(column + "nametouseonforms") != null ||
				context.rc(column + "notes") != null ||
				context.rc(column + "prefix") != null ||
				context.rc(column + "suffix") != null ||
				context.rc(column + "title") != null ||
				this.HasPhoneInput(context, column) ||
				this.HasAddressInput(context, column))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// The helper method for parsing the input connect. This method would been used while concepts have optional fields. 
		/// </summary>
		/// <param name="context">The current input connect.</param>
		/// <param name="column">The column name prefix of the contact.</param>
		/// <returns></returns>
		protected Boolean HasContactNameInput(RequestContext context, String column)
		{
			if (context.rc(column + "firstname") != null ||
				context.rc(column + "lastName") != null ||
				context.rc(column + "middleinitial") != null ||
				context.rc(column + "nametouseonforms") != null ||
				this.HasAddressInput(context, column))
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// The helper method for parsing the input connect. This method would been used while concepts have optional fields. 
		/// </summary>
		/// <param name="context">The current input connect.</param>
		/// <param name="column">The column name prefix of the contact numbers.</param>
		/// <returns></returns>
		protected Boolean HasPhoneInput(RequestContext context, String column)
		{
			if (context.rc(column + "phonenumber1") != null ||
				context.rc(column + "phonenumber2") != null ||
				context.rc(column + "fax1") != null ||
				context.rc(column + "fax2") != null ||
				context.rc(column + "mobile1") != null ||
				context.rc(column + "mobile2") != null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// The helper method for parsing the input connect. This method would been used while concepts have optional fields. 
		/// </summary>
		/// <param name="context">The current input connect.</param>
		/// <param name="column">The column name prefix of the address.</param>
		/// <returns></returns>
		protected Boolean HasAddressInput(RequestContext context, String column)
		{
			if (context.rc(column + "address1") != null ||
				context.rc(column + "address2") != null ||
				context.rc(column + "city") != null ||
				context.rc(column + "country") != null ||
				context.rc(column + "salestaxcode") != null ||
				context.rc(column + "state") != null ||
				context.rc(column + "zip") != null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// The helper method for parsing the input connect. This method would been used while concepts have optional fields. 
		/// </summary>
		/// <param name="context">The current input connect.</param>
		/// <param name="source">The object of related entity. We will set the concept fields value to the entity object.</param>
		/// <param name="target">The object of new entity to put the parsed input connect into.</param>
		/// <param name="column">The field name of related entity.</param>
		protected void ApplyContact(RequestContext context, Contact source, Contact target, String column)
		{
			if (source == null)
			{
				ReadAddress(context, target.Address, column);
			}
			else
			{
				CopyAddress(context, source.Address, target.Address, column);
			}

			if (context.rc(column + "companyname") != null)
			{
				target.CompanyName = context.rc(column + "companyname");
			}
			else
			{
				target.CompanyName = source == null ? "" : source.CompanyName;
			}

			if (context.rc(column + "email") != null)
			{
				target.Email = context.rc(column + "email");
			}
			else
			{
				target.Email = source == null ? "" : source.Email;
			}

			if (context.rc(column + "firstname") != null)
			{
				target.FirstName = context.rc(column + "firstname");
			}
			else
			{
				target.FirstName = source == null ? "" : source.FirstName;
			}

			if (context.rc(column + "gender") != null)
			{
				target.Gender = ParseEnumOrDefault(context.rc(column + "gender"), Gender.NotSpecified);
			}
			else
			{
				target.Gender = source == null ? Gender.NotSpecified : source.Gender;
			}

			if (context.rc(column + "lastname") != null)
			{
				target.LastName = context.rc(column + "lastname");
			}
			else
			{
				target.LastName = source == null ? "" : source.LastName;
			}

			if (context.rc(column + "middleinitial") != null)
			{
				target.MiddleInitial = context.rc(column + "middleinitial");
			}
			else
			{
				target.MiddleInitial = source == null ? "" : source.MiddleInitial;
			}

			if (context.rc(column + "nametouseonforms") != null)
			{
				target.NameToUseOnForms = ParseEnumOrDefault(context.rc(column + "nametouseonforms"), NameToUseOnForms.CompanyName);
			}
			else
			{
				target.NameToUseOnForms = source == null ? NameToUseOnForms.CompanyName : source.NameToUseOnForms;
			}

			if (context.rc(column + "notes") != null)
			{
				target.Notes = context.rc(column + "notes");
			}
			else
			{
				target.Notes = source == null ? "" : source.Notes;
			}

			if (context.rc(column + "prefix") != null)
			{
				target.Prefix = context.rc(column + "prefix");
			}
			else
			{
				target.Prefix = source == null ? "" : source.Prefix;
			}

			if (context.rc(column + "suffix") != null)
			{
				target.Suffix = context.rc(column + "suffix");
			}
			else
			{
				target.Suffix = source == null ? "" : source.Suffix;
			}

			if (context.rc(column + "title") != null)
			{
				target.Title = context.rc(column + "title");
			}
			else
			{
				target.Title = source == null ? "" : source.Title;
			}

			if (source != null && source.PhoneNumbers.Count > 0)
			{
				ApplyPhoneNumbers(context, source.PhoneNumbers, target.PhoneNumbers, column);
			}
			else
			{
				ReadPhoneNumbers(context, target.PhoneNumbers, column);
			}
		}

		/// <summary>
		/// The helper method for parsing the input connect. This method would been used while concepts have optional fields. 
		/// </summary>
		/// <param name="context">The current input connect.</param>
		/// <param name="source">The object of phone numbers of related entity. We will set the concept fields value to the entity object.</param>
		/// <param name="target">The object of new entity with phone numbers to put the parsed input connect into.</param>
		/// <param name="column">The field name of related entity.</param>
		protected void ApplyPhoneNumbers(RequestContext context, PhoneNumberCollection source, PhoneNumberCollection target, String column)
		{
			if (context.rc(column + "phonenumber1") != null)
			{
				target[0].Number = context.rc(column + "phonenumber1");
			}
			else
			{
				target[0].Number = source.Count >= 1 ? source[0].Number : " ";
			}

			if (context.rc(column + "phonenumber2") != null)
			{
				target[1].Number = context.rc(column + "phonenumber2");
			}
			else
			{
				target[1].Number = source.Count >= 2 ? source[1].Number : " ";
			}

			if (context.rc(column + "fax1") != null)
			{
				target[2].Number = context.rc(column + "fax1");
			}
			else
			{
				target[2].Number = source.Count >= 3 ? source[2].Number : " ";
			}
		}

		/// <summary>
		/// The helper method for parsing the input connect. This method would been used while concepts have optional fields. 
		/// </summary>
		/// <param name="context">The current input connect.</param>
		/// <param name="numbers">The object of new entity with phone numbers to put the parsed input connect into.</param>
		/// <param name="column">The field name of related entity.</param>
		protected void ReadPhoneNumbers(RequestContext context, PhoneNumberCollection numbers, String column)
		{
			if (context.rc(column + "phonenumber1") != null)
			{
				numbers[0].Number = context.rc(column + "phonenumber1");
			}

			if (context.rc(column + "phonenumber2") != null)
			{
				numbers[1].Number = context.rc(column + "phonenumber2");
			}

			if (context.rc(column + "fax1") != null)
			{
				numbers[2].Number = context.rc(column + "fax1");
			}
		}

		// ==========================================================
		// < ====== K. Internal Method for Output paramters <START> ======

		/// <summary>
		/// The helper method for parsing the output connect. This method would been used while representing a temp object as a rows in the output. (Have implemented)
		/// </summary>
		/// <param name="context">The current output connect.</param>
		/// <param name="numbers">The object of phone numbers of new entity. We will parse the phone numbers object to multi rows.</param>
		/// <param name="column">The field name of related entity.</param>
		protected void WritePhoneNumbers(RequestContext context, PhoneNumberCollection numbers, String column)
		{
			if (numbers != null)
			{
				foreach (PhoneNumber d in numbers)
				{
					switch (d.Key)
					{
						case PhoneNumberKind.Phone1:
							this.WriteValue(context, column + "phonenumber1", d.Number);
							break;

						case PhoneNumberKind.Phone2:
							this.WriteValue(context, column + "phonenumber2", d.Number);
							break;

						case PhoneNumberKind.Fax1:
							this.WriteValue(context, column + "fax1", d.Number);
							break;

						case PhoneNumberKind.Fax2:
							this.WriteValue(context, column + "fax2", d.Number);
							break;

						case PhoneNumberKind.Mobile1:
							this.WriteValue(context, column + "mobile1", d.Number);
							break;

						case PhoneNumberKind.Mobile2:
							this.WriteValue(context, column + "mobile2", d.Number);
							break;
					}
				}
			}
		}

		protected System.Guid ParseGuid(String value)
		{
			try
			{
				return new Guid(value);
			}
			catch (FormatException)
			{
				throw new AdapterException("Unrecognized Key.");
			}
		}

		/// <summary>
		/// Creates a new PeachtreeSession object that establishes a connection to the Sage 50 API.
		/// </summary>
		/// <returns></returns>
		private PeachtreeSession CreateSession()
		{
			try
			{
				return new PeachtreeSession();
			}
			catch (Exception ex)
			{
				String sErrorInfo = "";

				if (ex.InnerException is System.IO.FileNotFoundException)
				{
					sErrorInfo = "Sage assembiles are not found, please make sure Sage has been installed.";
				}
				else
				{
					sErrorInfo = ex.Message;
				}

				throw new AdapterException(String.Format("Initializing the Sage session failed. {0}", sErrorInfo));
			}
		}

		// ==========================================================
		// ========== [[ PROPERTIES ]] ==========

		/// <summary>
		/// The assembly of the Sage API, used to look up enumeration types.
		/// </summary>
		private static System.Reflection.Assembly sageApiAssembly = null;

		/// <summary>
		/// The Sage namespace definition
		/// </summary>
		internal static string namespaceDeclaration = "<ns prefix=sage name=http://www.melmetro.example/ns?SageOps/v1/>";
		/// <summary>
		/// The SQL Schema for the common inputs
		/// </summary>
		internal static string requiredInputs =
				 "<input name='applicationid'  desc='The unique ID generated for your application.' required='true' />\r\n      " +
			  "<input name='companyname' desc='The Company Name in Sage 50.' required='true' />";
		/// <summary>
		/// The SQL Schema for the common inputs
		/// </summary>
		internal static string defaultInputs = SearchCriteriaInputs(false) +
			 "<input name='orderby' desc='The orderby field. TBD. '/>";
		/// <summary>
		/// The common error message. 
		/// </summary>
		internal static string invalidInputMessage = "The value of input '{0}' is invalided. {1}";
		/// <summary>
		/// The message for a field that does not exist.
		/// </summary>
		internal static string fieldNotFoundMessage = "The '{0}' does not exist.";
		/// <summary>
		/// The message for a custom field count mismatch.
		/// </summary>
		internal static string customFieldCountMessage = "The number of the input custom field doesn't match. TBD. ";
		/// <summary>
		/// the variables common to the operations
		/// </summary>
		internal static String sagePrefix = "sage50:";
	}
}
