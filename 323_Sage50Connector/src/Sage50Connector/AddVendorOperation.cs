/*
 * Creates one Sage 50 vendor from request inputs and reports the saved record back. BuildSchema
 * returns the rsb:info text that lists the inputs this operation reads and the outputs it writes.
 * Run passes the request to the inherited RunWithEntity, and this class supplies the hooks it
 * overrides. ProcessCompany creates a new Vendor through the company's VendorFactory, copies each
 * supplied input onto it, turns account and employee IDs into references, and saves it. SaveEntity
 * then writes the vendor's fields under the output names, including values the caller cannot set,
 * such as balance and last invoice data.
 */
using System;
using System.Text;

namespace Sage50Connector
{
	/// <summary>
	/// Joins IOperation's schema and run entry points to SageOperation's company hooks for creating
	/// a vendor. Unlike the delete operations, it has no list to load or filter.
	/// </summary>
	internal class AddVendorOperation : SageOperation, IOperation
	{
		private static string operationName
			= "addvendor";
		/// <summary>
		/// Builds the schema as one string, appended in this order: the opening rsb:info tag, the
		/// shared namespace declaration and required inputs, the vendor inputs, the outputs, and
		/// the closing tag. The runs of spaces inside the literals only pad the generated text.
		/// Element order in the result follows the order of the appends.
		/// </summary>
		public string BuildSchema()
		{
			StringBuilder builder = new StringBuilder();
			builder.Append("<rsb:info" + "                                                                   " + "desc=" + "'" + "Adds a vendor in Sage 50" + "'" + ">");
			// namespaceDeclaration and requiredInputs are inherited from SageOperation. They are
			// appended right after the opening tag so that they sit inside the rsb:info element.
			builder.Append(namespaceDeclaration);
			builder.Append(requiredInputs);
			builder.Append("<input name=" + "'" + "accountnumber" + "'" + "                                                 " + "desc=" + "'" + "The account number of the vendor." + "'" + "/>");
			builder.Append("<input name=" + "'" + "cashaccountid" + "'" + "                                                 " + "desc=" + "'" + "The cash account id of the vendo." + "'" + "/>");
			builder.Append("<input name=" + "'" + "category" + "'" + "                                                      " + "desc=" + "'" + "The cash account description of the vendor. No more than 8 chars." + "'" + "/>");
			builder.Append("<input name=" + "'" + "email" + "'" + "                                                         " + "desc=" + "'" + "The email of the vendor." + "'" + "/>");
			builder.Append("<input name=" + "'" + "expenseaccountid" + "'" + "                                              " + "desc=" + "'" + "The expense account id of the vendor." + "'" + "/>");
			// The values attribute lists the choices offered to callers. ProcessCompany parses
			// this input against Sage.Peachtree.API.VendorForm1099Type with ParseEnumOrDefault.
			builder.Append("<input name=" + "'" + "form1099type" + "'" + "                                                  " + "desc=" + "'" + "This property indicates from1099type." + "'" + " values=" + "'" + "None, Interest, Miscellenous" + "'" + " />");
			// Of the inputs appended in this method, only id carries required='true'.
			builder.Append("<input name=" + "'" + "id" + "'" + "                                                            " + "desc=" + "'" + "The id of the vendor." + "'" + " required=" + "'" + "true" + "'" + "/>");
			builder.Append("<input name=" + "'" + "includepurchaserepresentativeonemailedforms" + "'" + "                   " + "desc=" + "'" + "This property indicates whether include purchasere presentative on emailed forms." + "'" + " />");
			builder.Append("<input name=" + "'" + "isinactive" + "'" + "                                                    " + "desc=" + "'" + "This property indicates whether the vendor is inactive." + "'" + " />");
			// Adds the contact-name inputs for the 'mailing' prefix. ProcessCompany checks the
			// same prefixes ('mailing', 'payments', 'purchaseorders', 'shipping') with
			// HasContactNameInput and reads them with ApplyContact, so each prefix must match on
			// both sides.
			builder.Append(ContactNameInputs("mailing", GetEntityTypeName(), false));
			builder.Append("<input name=" + "'" + "name" + "'" + "                                                          " + "desc=" + "'" + "The name of the vendor." + "'" + " />");
			builder.Append("<input name=" + "'" + "paymentmethod" + "'" + "                                                 " + "desc=" + "'" + "The payment method of the vendor." + "'" + " />");
			builder.Append(ContactNameInputs("payments", GetEntityTypeName(), false));
			// phonenumber1, phonenumber2 and fax1 have no prefix because ProcessCompany passes an
			// empty prefix to ReadPhoneNumbers. SaveEntity's fallback branch also writes these
			// exact names.
			builder.Append("<input name=" + "'" + "phonenumber1" + "'" + "                                                  " + "desc=" + "'" + "The phonenumber1 of the vendor." + "'" + "/>");
			builder.Append("<input name=" + "'" + "phonenumber2" + "'" + "                                                  " + "desc=" + "'" + "The phonenumber2 of the vendor." + "'" + "/>");
			builder.Append("<input name=" + "'" + "fax1" + "'" + "                                                          " + "desc=" + "'" + "The fax1 of the vendor." + "'" + "/>");
			builder.Append(ContactNameInputs("purchaseorders", GetEntityTypeName(), false));
			builder.Append("<input name=" + "'" + "purchaserepresentativeid" + "'" + "                                      " + "desc=" + "'" + "The purchase representative id of the vendor." + "'" + " />");
			builder.Append("<input name=" + "'" + "replaceinventoryitemidwithpartnumber" + "'" + "                          " + "desc=" + "'" + "This property indicates whether replace inventory itemid with partnumber." + "'" + "/>");
			builder.Append("<input name=" + "'" + "replaceinventoryitemidwithupc" + "'" + "                                 " + "desc=" + "'" + "This property indicates whether replace inventory itemid withupc." + "'" + "/>");
			builder.Append(ContactNameInputs("shipping", GetEntityTypeName(), false));
			builder.Append("<input name=" + "'" + "shipvia" + "'" + "                                                       " + "desc=" + "'" + "The shipping method of the vendor." + "'" + "/>");
			builder.Append("<input name=" + "'" + "taxidnumber" + "'" + "                                                   " + "desc=" + "'" + "The taxid number of the vendor." + "'" + "/>");
			builder.Append("<input name=" + "'" + "useemailtodeliverforms" + "'" + "                                        " + "desc=" + "'" + "This property indicates whether use email to deliver forms." + "'" + "/>");
			builder.Append("<input name=" + "'" + "usingpaymentdefaults" + "'" + "                                          " + "desc=" + "'" + "This property indicates whether using payment defaults." + "'" + "/>");
			builder.Append("<input name=" + "'" + "vendorsince" + "'" + "                                                   " + "desc=" + "'" + "The start date of the vendor." + "'" + "/>");
			builder.Append("<input name=" + "'" + "websiteurl" + "'" + "                                                    " + "desc=" + "'" + "The websiteurl of the vendor." + "'" + "/>");
			// This input holds XML text. ProcessCompany parses it into item rows before the values
			// are copied to the vendor's custom fields.
			builder.Append("<input name=" + "'" + "customfields" + "'" + "                                                  " + "desc=" + "'" + "The customfields of the vendor." + "'" + "/>");
			// Each output name here is a key passed to WriteValue, WriteDate or a Write helper in
			// SaveEntity, shown with the sage50: prefix.
			builder.Append("<output name=" + "'" + "sage50:key" + "'" + "                                                    " + "desc=" + "'" + "The primary key of the vendor." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:accountnumber" + "'" + "                                          " + "desc=" + "'" + "The account number of the vendor." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:balance" + "'" + "                                                " + "desc=" + "'" + "The balance of the vendor. TBD." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:cashaccountid" + "'" + "                                          " + "desc=" + "'" + "The cash account id of the vendor. TBD." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:cashaccountdescription" + "'" + "                                 " + "desc=" + "'" + "The cash account description of the vendor." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:category" + "'" + "                                               " + "desc=" + "'" + "The category of the vendor. TBD." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:email" + "'" + "                                                  " + "desc=" + "'" + "The email of the vendor." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:expenseaccountid" + "'" + "                                       " + "desc=" + "'" + "The expense account id of the vendor. TBD." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:expenseaccountdescription" + "'" + "                              " + "desc=" + "'" + "The expense account description of the vendor." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:form1099type" + "'" + "                                           " + "desc=" + "'" + "This property indicates from1099type. TBD." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:id" + "'" + "                                                     " + "desc=" + "'" + "The id of the vendor." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:includepurchaserepresentativeonemailedforms" + "'" + "            " + "desc=" + "'" + "This property indicates whether include purchasere presentative on emailed forms. TBD" + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:isdeleteallowed" + "'" + "                                        " + "desc=" + "'" + "This property indicates whether the vendor is allowed delete." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:isinactive" + "'" + "                                             " + "desc=" + "'" + "This property indicates whether the vendor is inactive." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:issaveallowed" + "'" + "                                          " + "desc=" + "'" + "This property indicates whether the vendor is allowed save. TBD" + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:lastinvoiceamount" + "'" + "                                      " + "desc=" + "'" + "The last invoice amount of the vendor." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:lastinvoicedate" + "'" + "                                        " + "desc=" + "'" + "The last invoice date of the vendor." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:lastpaymentamount" + "'" + "                                      " + "desc=" + "'" + "The last payment amount of the vendor." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:lastpaymentdate" + "'" + "                                        " + "desc=" + "'" + "The last payment date of the vendor." + "'" + " />");
			builder.Append(ContactNameOutputs("sage50:", "mailing", GetEntityTypeName()));
			builder.Append("<output name=" + "'" + "sage50:name" + "'" + "                                                   " + "desc=" + "'" + "The name of the vendor." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:paymentmethod" + "'" + "                                          " + "desc=" + "'" + "The payment method of the vendor." + "'" + " />");
			builder.Append(ContactNameOutputs("sage50:", "payments", GetEntityTypeName()));
			builder.Append("<output name=" + "'" + "sage50:phonenumber1" + "'" + "                                           " + "desc=" + "'" + "The phonenumber1 of the vendor." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:phonenumber2" + "'" + "                                           " + "desc=" + "'" + "The phonenumber2 of the vendor." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:fax1" + "'" + "                                                   " + "desc=" + "'" + "The fax1 of the vendor." + "'" + " />");
			builder.Append(ContactNameOutputs("sage50:", "purchaseorders", GetEntityTypeName()));
			builder.Append("<output name=" + "'" + "sage50:purchaserepresentativeid" + "'" + "                               " + "desc=" + "'" + "The purchase representative id of the vendor." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:purchaserepresentativename" + "'" + "                             " + "desc=" + "'" + "The purchase representative name of the vendor." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:replaceinventoryitemidwithpartnumber" + "'" + "                   " + "desc=" + "'" + "This property indicates whether replace inventory itemid with partnumber. TBD" + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:replaceinventoryitemidwithupc" + "'" + "                          " + "desc=" + "'" + "This property indicates whether replace inventory itemid withupc. TBD" + "'" + " />");
			builder.Append(ContactNameOutputs("sage50:", "shipping", GetEntityTypeName()));
			builder.Append("<output name=" + "'" + "sage50:shipvia" + "'" + "                                                " + "desc=" + "'" + "The shipping method of the vendor." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:taxidnumber" + "'" + "                                            " + "desc=" + "'" + "The taxid number of the vendor." + "'" + " />");
			// Terms appear only as outputs. ProcessCompany reads no terms input, so the saved
			// vendor's terms are reported as they are.
			builder.Append(PaymentTermsOutputs("sage50:", "terms", GetEntityTypeName()));
			builder.Append("<output name=" + "'" + "sage50:useemailtodeliverforms" + "'" + "                                 " + "desc=" + "'" + "This property indicates whether use email to deliver forms. TBD" + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:usingpaymentdefaults" + "'" + "                                   " + "desc=" + "'" + "This property indicates whether using payment defaults. TBD" + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:vendorsince" + "'" + "                                            " + "desc=" + "'" + "The start date of the vendor." + "'" + "  />");
			builder.Append("<output name=" + "'" + "sage50:websiteurl" + "'" + "                                             " + "desc=" + "'" + "The websiteurl of the vendor." + "'" + " />");
			builder.Append("<output name=" + "'" + "sage50:customefields" + "'" + "                                          " + "desc=" + "'" + "The customefields of the vendor." + "'" + " />");
			builder.Append("</rsb:info>");
			string schema = builder.ToString();
			return schema;
		}
		/// <summary>
		/// The IOperation entry point. It hands the request straight to the inherited
		/// RunWithEntity.
		/// </summary>
		public void Run(RequestContext context)
		{
			RunWithEntity(context);
		}
		/// <summary>
		/// Starts from a fresh factory-created vendor and applies each input only when it is
		/// present, so absent inputs leave the factory's values. Plain string inputs are checked
		/// only for null, so an empty string is still assigned. The three ID lookups are skipped
		/// when the ID is null or empty, and throw AdapterException when a non-empty ID does not
		/// resolve. Any exception thrown before the final line means Save is never called.
		/// </summary>
		protected override object ProcessCompany(RequestContext context, Sage.Peachtree.API.Company company)
		{
			Sage.Peachtree.API.Vendor vendor = company.Factories.VendorFactory.Create();
			if (context.GetInput("usingpaymentdefaults") != null)
			{
				// true is passed as ParseBoolean's second argument here, while every other boolean
				// input in this method passes false.
				vendor.UsingPaymentDefaults = ParseBoolean(context.GetInput("usingpaymentdefaults"), true);
			}
			if (context.GetInput("accountnumber") != null)
			{
				vendor.AccountNumber = context.GetInput("accountnumber");
			}
			// IsNullOrEmpty is used rather than a null check. An empty cashaccountid leaves the
			// cash account reference unset. A non-empty ID that FindAccount cannot match aborts
			// the request with fieldNotFoundMessage naming the input.
			if (!string.IsNullOrEmpty(context.GetInput("cashaccountid")))
			{
				Sage.Peachtree.API.Account account = FindAccount(company, context.GetInput("cashaccountid"));
				if (account != null)
				{
					// The vendor stores the account's Key as a reference, not the ID text the
					// caller supplied. SaveEntity loads it again to report the ID.
					vendor.CashAccountReference = account.Key;
				}
				else
				{
					throw new AdapterException(string.Format(fieldNotFoundMessage, "cashaccountid"));
				}
			}
			if (context.GetInput("category") != null)
			{
				vendor.Category = context.GetInput("category");
			}
			if (context.GetInput("email") != null)
			{
				vendor.Email = context.GetInput("email");
			}
			if (!string.IsNullOrEmpty(context.GetInput("expenseaccountid")))
			{
				Sage.Peachtree.API.Account account = FindAccount(company, context.GetInput("expenseaccountid"));
				if (account != null)
				{
					vendor.ExpenseAccountReference = account.Key;
				}
				else
				{
					throw new AdapterException(string.Format(fieldNotFoundMessage, "expenseaccountid"));
				}
			}
			if (context.GetInput("form1099type") != null)
			{
				// default(VendorForm1099Type) is the enum's zero value. It is passed as the
				// fallback argument.
				vendor.Form1099Type = ParseEnumOrDefault<Sage.Peachtree.API.VendorForm1099Type>(context.GetInput("form1099type"), default(Sage.Peachtree.API.VendorForm1099Type));
			}
			if (context.GetInput("id") != null)
			{
				vendor.ID = context.GetInput("id");
			}
			if (context.GetInput("includepurchaserepresentativeonemailedforms") != null)
			{
				vendor.IncludePurchaseRepresentativeOnEmailedForms = ParseBoolean(context.GetInput("includepurchaserepresentativeonemailedforms"), false);
			}
			if (context.GetInput("isinactive") != null)
			{
				vendor.IsInactive = ParseBoolean(context.GetInput("isinactive"), false);
			}
			// The mailing contact is edited in place on vendor.MailToContact. The payments,
			// purchase-orders and shipping roles each get a new contact from AddContact, which is
			// filled and then assigned to its role property.
			if (HasContactNameInput(context, "mailing"))
			{
				ApplyContact(context, null, vendor.MailToContact, "mailing");
			}
			if (context.GetInput("name") != null)
			{
				vendor.Name = context.GetInput("name");
			}
			if (context.GetInput("paymentmethod") != null)
			{
				vendor.PaymentMethod = context.GetInput("paymentmethod");
			}
			if (HasContactNameInput(context, "payments"))
			{
				// The contact is filled before it is assigned to PaymentsContact. Each role that
				// has input adds one contact, so at most three contacts are added per request.
				Sage.Peachtree.API.Contact contact = vendor.AddContact();
				ApplyContact(context, null, contact, "payments");
				vendor.PaymentsContact = contact;
			}
			// Called unconditionally with an empty prefix. Whether each phone field is set depends
			// on ReadPhoneNumbers and the inputs present.
			ReadPhoneNumbers(context, vendor.PhoneNumbers, "");
			if (HasContactNameInput(context, "purchaseorders"))
			{
				Sage.Peachtree.API.Contact contact = vendor.AddContact();
				ApplyContact(context, null, contact, "purchaseorders");
				vendor.PurchaseOrdersContact = contact;
			}
			// Same pattern as the account lookups. An empty ID is skipped, and an ID that
			// FindEmployee does not resolve raises fieldNotFoundMessage for
			// purchaserepresentativeid.
			if (!string.IsNullOrEmpty(context.GetInput("purchaserepresentativeid")))
			{
				Sage.Peachtree.API.Employee employee = FindEmployee(company, context.GetInput("purchaserepresentativeid"));
				if (employee != null)
				{
					// Stores the employee's Key reference. SaveEntity loads it back to report both
					// the ID and the name.
					vendor.PurchaseRepresentativeReference = employee.Key;
				}
				else
				{
					throw new AdapterException(string.Format(fieldNotFoundMessage, "purchaserepresentativeid"));
				}
			}
			if (context.GetInput("replaceinventoryitemidwithpartnumber") != null)
			{
				vendor.ReplaceInventoryItemIDWithPartNumber = ParseBoolean(context.GetInput("replaceinventoryitemidwithpartnumber"), false);
			}
			if (context.GetInput("replaceinventoryitemidwithupc") != null)
			{
				vendor.ReplaceInventoryItemIDWithUPC = ParseBoolean(context.GetInput("replaceinventoryitemidwithupc"), false);
			}
			if (HasContactNameInput(context, "shipping"))
			{
				Sage.Peachtree.API.Contact contact = vendor.AddContact();
				ApplyContact(context, null, contact, "shipping");
				vendor.ShipmentsContact = contact;
			}
			if (context.GetInput("shipvia") != null)
			{
				vendor.ShipVia = context.GetInput("shipvia");
			}
			if (context.GetInput("taxidnumber") != null)
			{
				vendor.TaxIDNumber = context.GetInput("taxidnumber");
			}
			if (context.GetInput("useemailtodeliverforms") != null)
			{
				vendor.UseEmailToDeliverForms = ParseBoolean(context.GetInput("useemailtodeliverforms"), false);
			}
			if (context.GetInput("vendorsince") != null)
			{
				// A ParseException from ParseDate becomes an AdapterException. It uses
				// invalidInputMessage filled with the input name and the parse error's message.
				try
				{
					vendor.VendorSince = ParseDate(context.GetInput("vendorsince"));
				}
				catch (ParseException ex)
				{
					throw new AdapterException(string.Format(invalidInputMessage, "vendorsince", ex.Message));
				}
			}
			if (context.GetInput("websiteurl") != null)
			{
				vendor.WebSiteURL = context.GetInput("websiteurl");
			}
			if (context.GetInput("customfields") != null)
			{
				// The three steps run in order: item rows are created from the context, the XML
				// text is applied to them, and the rows are copied into vendor.CustomFieldValues.
				// Any exception from these steps is replaced by one fixed AdapterException
				// message, and the original exception's text is not carried over.
				try
				{
					ItemRowCollection rows = context.CreateItemRows();
					ApplyCustomFieldXml(rows, context.GetInput("customfields"));
					ApplyCustomFieldValues(vendor.CustomFieldValues, rows);
				}
				catch (Exception)
				{
					throw new AdapterException("The input of customefield was wrong, please check your input.");
				}
			}
			// Save runs only after every present input has been applied. The saved vendor is
			// returned as this hook's result.
			vendor.Save();
			return vendor;
		}
		/// <summary>
		/// Always throws. This operation gets its vendor from VendorFactory.Create in
		/// ProcessCompany. The delete operations' LoadEntity instead returns a factory List.
		/// </summary>
		protected override object LoadEntity(Sage.Peachtree.API.Company company)
		{
			throw new NotSupportedException();
		}
		/// <summary>
		/// Writes the vendor's state as outputs. An entity that is not a Vendor writes nothing and
		/// also skips base.SaveEntity, because that call sits inside the vendor branch. Empty
		/// references and dates without a value write empty strings, so those outputs are still
		/// produced. Contact roles that are null are skipped entirely.
		/// </summary>
		protected override void SaveEntity(RequestContext context, Sage.Peachtree.API.Company company, Sage.Peachtree.API.Entity entity)
		{
			Sage.Peachtree.API.Vendor vendor = entity as Sage.Peachtree.API.Vendor;
			if (vendor != null)
			{
				// The key is written as the Guid's string form. BuildKeyFilter reads that same
				// form back through ParseGuid.
				WriteValue(context, "key", vendor.Key.Guid.ToString());
				WriteValue(context, "accountnumber", vendor.AccountNumber);
				WriteValue(context, "balance", vendor.Balance.ToString());
				// A non-empty reference is loaded from the company so that the account's ID and
				// description can be reported instead of its key. An empty reference writes "" for
				// both outputs.
				if (!vendor.CashAccountReference.IsEmpty)
				{
					Sage.Peachtree.API.Account account = vendor.CashAccountReference.Load(company);
					WriteValue(context, "cashaccountid", account.ID);
					WriteValue(context, "cashaccountdescription", account.Description);
				}
				else
				{
					WriteValue(context, "cashaccountid", "");
					WriteValue(context, "cashaccountdescription", "");
				}
				WriteValue(context, "category", vendor.Category);
				WriteValue(context, "email", vendor.Email);
				if (!vendor.ExpenseAccountReference.IsEmpty)
				{
					Sage.Peachtree.API.Account account = vendor.ExpenseAccountReference.Load(company);
					WriteValue(context, "expenseaccountid", account.ID);
					WriteValue(context, "expenseaccountdescription", account.Description);
				}
				else
				{
					WriteValue(context, "expenseaccountid", "");
					WriteValue(context, "expenseaccountdescription", "");
				}
				WriteValue(context, "form1099type", vendor.Form1099Type.ToString());
				WriteValue(context, "id", vendor.ID);
				WriteValue(context, "includepurchaserepresentativeonemailedforms", vendor.IncludePurchaseRepresentativeOnEmailedForms.ToString());
				WriteValue(context, "isdeleteallowed", vendor.IsDeleteAllowed.ToString());
				WriteValue(context, "isinactive", vendor.IsInactive.ToString());
				WriteValue(context, "issaveallowed", vendor.IsSaveAllowed.ToString());
				WriteValue(context, "lastinvoiceamount", vendor.LastInvoiceAmount.ToString());
				// A nullable date goes through WriteDate only when it has a value. Otherwise the
				// output is written as an empty string.
				if (vendor.LastInvoiceDate.HasValue)
				{
					WriteDate(context, "lastinvoicedate", vendor.LastInvoiceDate.Value);
				}
				else
				{
					WriteValue(context, "lastinvoicedate", "");
				}
				WriteValue(context, "lastpaymentamount", vendor.LastPaymentAmount.ToString());
				if (vendor.LastPaymentDate.HasValue)
				{
					WriteDate(context, "lastpaymentdate", vendor.LastPaymentDate.Value);
				}
				else
				{
					WriteValue(context, "lastpaymentdate", "");
				}
				// When a contact is null, its name outputs are left out rather than written empty.
				if (vendor.MailToContact != null)
				{
					WriteContactName(context, vendor.MailToContact, "mailing");
				}
				WriteValue(context, "name", vendor.Name);
				WriteValue(context, "paymentmethod", vendor.PaymentMethod);
				if (vendor.PaymentsContact != null)
				{
					WriteContactName(context, vendor.PaymentsContact, "payments");
				}
				// When PhoneNumbers is null, the three phone outputs are written as empty strings
				// under the same unprefixed names used by ReadPhoneNumbers.
				if (vendor.PhoneNumbers != null)
				{
					WritePhoneNumbers(context, vendor.PhoneNumbers, "");
				}
				else
				{
					WriteValue(context, "phonenumber1", "");
					WriteValue(context, "phonenumber2", "");
					WriteValue(context, "fax1", "");
				}
				if (vendor.PurchaseOrdersContact != null)
				{
					WriteContactName(context, vendor.PurchaseOrdersContact, "purchaseorders");
				}
				// The purchase representative is loaded as an Employee so that its ID and Name can
				// be written. An empty reference writes "" for both.
				if (!vendor.PurchaseRepresentativeReference.IsEmpty)
				{
					Sage.Peachtree.API.Employee employee = vendor.PurchaseRepresentativeReference.Load(company);
					WriteValue(context, "purchaserepresentativeid", employee.ID);
					WriteValue(context, "purchaserepresentativename", employee.Name);
				}
				else
				{
					WriteValue(context, "purchaserepresentativeid", "");
					WriteValue(context, "purchaserepresentativename", "");
				}
				WriteValue(context, "replaceinventoryitemidwithpartnumber", vendor.ReplaceInventoryItemIDWithPartNumber.ToString());
				WriteValue(context, "replaceinventoryitemidwithupc", vendor.ReplaceInventoryItemIDWithUPC.ToString());
				if (vendor.ShipmentsContact != null)
				{
					WriteContactName(context, vendor.ShipmentsContact, "shipping");
				}
				WriteValue(context, "shipvia", vendor.ShipVia);
				WriteValue(context, "taxidnumber", vendor.TaxIDNumber);
				// WritePaymentTerms uses the 'terms' prefix, which matches PaymentTermsOutputs in
				// BuildSchema.
				WritePaymentTerms(context, vendor.Terms, "terms");
				WriteValue(context, "useemailtodeliverforms", vendor.UseEmailToDeliverForms.ToString());
				WriteValue(context, "usingpaymentdefaults", vendor.UsingPaymentDefaults.ToString());
				if (vendor.VendorSince.HasValue)
				{
					WriteDate(context, "vendorsince", vendor.VendorSince.Value);
				}
				else
				{
					WriteValue(context, "vendorsince", "");
				}
				WriteValue(context, "websiteurl", vendor.WebSiteURL);
				WriteCustomFields(context, vendor.CustomFieldValues);
				// base.SaveEntity runs after all vendor outputs have been written.
				base.SaveEntity(context, company, entity);
			}
		}
		/// <summary>
		/// typeof(...).Name gives the simple type name, "Vendor". BuildSchema passes it to the
		/// contact and terms helpers.
		/// </summary>
		protected override string GetEntityTypeName()
		{
			string typeName = typeof(Sage.Peachtree.API.Vendor).Name;
			return typeName;
		}
		/// <summary>
		/// Builds an equality filter on the Vendor.Key property. Only condition.Right.Value is
		/// used: it is parsed with ParseGuid and wrapped in a Vendor EntityReference, and the left
		/// operand and the operator are not read. Example: the key string written by SaveEntity,
		/// passed back in, compares against that vendor's own Key.
		/// </summary>
		protected override Sage.Peachtree.API.Collections.Generic.FilterExpression BuildKeyFilter(ComparisonExpression condition)
		{
			Sage.Peachtree.API.Collections.Generic.FilterExpression filter = Sage.Peachtree.API.Collections.Generic.FilterExpression.Equal(Sage.Peachtree.API.Collections.Generic.FilterExpression.Property("Vendor.Key"), Sage.Peachtree.API.Collections.Generic.FilterExpression.Constant(Sage.Peachtree.API.EntityReference.Create<Sage.Peachtree.API.Vendor>(ParseGuid(condition.Right.Value))));
			return filter;
		}
	}
}
