/*
 * Builds and sends SOAP calls to the Salesforce enterprise API for create, update, upsert, delete,
 * query, queryAll, queryMore, getDeleted and a generated select, then turns the parsed response
 * rows into command outputs. EnsureSession reuses a stored session, takes sessionid and serverurl
 * inputs, or calls Login. Execute then loads field types, optionally builds a query, configures
 * the shared SoapServiceClient for the chosen action and runs it. The client, session values,
 * FieldTypes and LastResults live on the instance and carry state between these steps. The client
 * is reset after each request so the next call starts empty, and ReportResults must follow Execute
 * because it reads LastResults and the client's paging values.
 */
using System;
using System.Configuration;
using System.Data;
using System.Management;
using System.Runtime.InteropServices;
using System.Security;
using System.Xml.Serialization;

namespace SalesforceOps
{
	/// <summary>
	/// Base for the operation commands; a subclass such as the add operation calls Execute and then
	/// ReportResults with one of the static action names.
	/// </summary>
	internal class SalesforceCommand2 : SslCertificateValidator
	{
		/// <summary>
		/// Created on first use by Login or EnsureSession and shared by every request this instance
		/// makes.
		/// </summary>
		internal SoapServiceClient client = null;

		/// <summary>
		/// The select statement produced by BuildQuery, sent only for the select action.
		/// </summary>
		internal string QueryText = "";

		/// <summary>
		/// Session and server values persist on the instance once set, so later calls reuse them
		/// instead of logging in again.
		/// </summary>
		internal string SessionId = "";

		internal string ServerUrl = "";

		/// <summary>
		/// Rows from the most recent Execute; each item is a NodeDictionary of response fields,
		/// read by ReportResults.
		/// </summary>
		internal NodeList LastResults = new NodeList();

		/// <summary>
		/// Maps a lowercased field name to its type name, filled from datatype:* inputs and then
		/// from describeSObject results; the Format methods use it to choose date conversion and
		/// quoting.
		/// </summary>
		internal NodeDictionary FieldTypes = new NodeDictionary();

		public static string DefaultKey;

		internal static string ServiceName;

		/// <summary>
		/// Action names are set by the static constructor and compared with case-sensitive Equals,
		/// so callers must pass exactly these strings.
		/// </summary>
		internal static string AddAction;

		internal static string DeleteAction;

		internal static string SelectAction;

		internal static string UpdateAction;

		internal static string UpsertAction;

		internal static string QueryAction;

		internal static string QueryAllAction;

		internal static string QueryMoreAction;

		internal static string GetDeletedAction;

		internal static string NamespaceHeader;

		internal static string DatatypeInput;

		internal static string InputsXml;

		internal static string CallbackUrlInput;

		internal static string EmailInputs;

		internal static string EmailAddressInputs;

		public SalesforceCommand2()
		{
			SalesforceCommand2.DefaultKey = "";
			    base.SetSslEnabled(false);
		}

		/// <summary>
		/// Sends a login request with the user and password inputs and stores the returned server
		/// URL and session ID. Throws when either credential is empty, when no result row comes
		/// back, or when the first row carries errors_message.
		/// </summary>
		internal void Login(CommandContext context)
		{
			if (this.client == null)
			{
				this.client = new SoapServiceClient(context);
			}
			string userName = context.GetValue("user");
			string password = context.GetValue("password");
			// A non-empty access token is appended directly to the password, so password P and
			// token T are sent as PT.
			if (!ConnectionUtils.IsNullOrEmpty(context.GetValue("accesstoken")))
			{
				password = password + context.GetValue("accesstoken");
			}
			if (!ConnectionUtils.IsNullOrEmpty(userName) && !ConnectionUtils.IsNullOrEmpty(password))
			{
				string text = password;
				this.client.AddEnvelopeAttribute("username", userName);
				this.client.AddEnvelopeAttribute("password", text);
				this.client.SetOperationName("login");
				this.client.SetSoapNamespace("urn:enterprise.soap.melvefen.com");
				this.client.SetResponseElement(context.GetValue("loginurl"));
				this.client.SetEndpointUrl("/soapenv:Envelope/soapenv:Body/loginResponse/result");
				// These mappings expose the response's sessionId and serverUrl under the lowercase
				// keys read below.
				this.client.SetRequestParameter("sessionId", "sessionid");
				this.client.SetRequestParameter("serverUrl", "serverurl");
				NodeList pw = this.client.ExecuteSoapService();
				if (pw.GetCount() <= 0)
				{
					throw ErrorMessages.CreateException("LoginException", "Unable to login. Please check the Login Url.");
				}
				NodeDictionary ph = (NodeDictionary)pw.GetItem(0);
				if (ph.ContainsKey("errors_message"))
				{
					throw new ConfigurationException((string)ph.Get("errors_message"));
				}
				// The inherited SSL fields are refreshed from this response before the client is
				// reset for the next request.
				this.sslStatuses = this.client.GetOutputValues();
				this.certificateBytes = this.client.GetRawResponse();
				NodeDictionary ph2 = (NodeDictionary)pw.ItemAt(0);
				this.ServerUrl = (string)ph2.Get("serverurl");
				this.SessionId = (string)ph2.Get("sessionid");
				this.client.Reset();
				return;
			}
			else
			{
				throw ErrorMessages.CreateException("LoginException", "Login failed: You must provide a user and password to login.");
			}
		}

		/// <summary>
		/// Runs one SOAP operation named by action and leaves its parsed rows in LastResults.
		/// Unknown actions throw before anything is sent. Unless throwsoaperrors is false, an
		/// errors_message on the first row is thrown as a ConfigurationException.
		/// </summary>
		public void Execute(CommandContext context, string action, string objectName)
		{
			// Order matters here. The session must exist first. LoadFieldTypes clears FieldTypes,
			// so it must run before BuildQuery lets DescribeFields add to it. BuildQuery resets
			// the client through DescribeFields, so the main request is configured only after it.
			this.EnsureSession(context);
			this.LoadFieldTypes(context);
			if (action.Equals(SalesforceCommand2.SelectAction))
			{
				this.BuildQuery(context, objectName);
			}
			// The stored ServerUrl is set on the client here, in the same way the login URL is in
			// Login.
			this.client.SetSoapNamespace("urn:enterprise.soap.melvefen.com");
			this.client.SetSoapAction("");
			this.client.SetResponseElement(this.ServerUrl);
			bool flag = false;
			if (action.Equals(SalesforceCommand2.SelectAction))
			{
				this.client.SetOperationName("query");
				this.client.AddEnvelopeAttribute("queryString", this.QueryText);
				this.client.SetEndpointUrl("/soapenv:Envelope/soapenv:Body/queryResponse/result/records");
			}
			else
			{
				if (action.Equals(SalesforceCommand2.AddAction))
				{
					// Any new:* input with a count above zero sends the rows through
					// WriteUpdateObjects, one sObjects element per row; otherwise WriteSObjects
					// writes a single record.
					string[] array = context.GetInputs().GetNames("new:*");
					for (int i = 0; i < array.Length; i++)
					{
						if (context.GetCount(array[i]) > 0)
						{
							flag = true;
							break;
						}
					}
					this.client.SetOperationName("create");
					if (flag)
					{
						this.WriteUpdateObjects(context, objectName);
					}
					else
					{
						this.WriteSObjects(context, objectName);
					}
					this.client.SetEndpointUrl("/soapenv:Envelope/soapenv:Body/createResponse/result");
				}
				else
				{
					if (action.Equals(SalesforceCommand2.UpdateAction))
					{
						this.client.SetOperationName("update");
						// With exactly one id, that id is written before the field values of a
						// single record. With any other count the per-row path of
						// WriteUpdateObjects is used, which requires as many ids as rows when
						// there is more than one.
						if (context.GetCount("id") == 1)
						{
							this.client.AddBodyValue("<ns:Id>" + ConnectionUtils.EncodeXml(context.GetValue("id")) + "</ns:Id>");
							this.WriteSObjects(context, objectName);
						}
						else
						{
							flag = true;
							this.WriteUpdateObjects(context, objectName);
						}
						this.client.SetEndpointUrl("/soapenv:Envelope/soapenv:Body/updateResponse/result");
					}
					else
					{
						if (action.Equals(SalesforceCommand2.UpsertAction))
						{
							string[] array = context.GetInputs().GetNames("new:*");
							for (int i = 0; i < array.Length; i++)
							{
								if (context.GetCount(array[i]) > 0)
								{
									flag = true;
									break;
								}
							}
							this.client.SetOperationName("upsert");
							// The externalidcolumn input is sent as externalIDFieldName ahead of
							// the record data.
							this.client.AddBodyProperty("externalIDFieldName", context.GetValue("externalidcolumn"));
							if (flag)
							{
								this.WriteUpdateObjects(context, objectName);
							}
							else
							{
								this.WriteSObjects(context, objectName);
							}
							this.client.SetEndpointUrl("/soapenv:Envelope/soapenv:Body/upsertResponse/result");
						}
						else
						{
							if (action.Equals(SalesforceCommand2.DeleteAction))
							{
								this.client.SetOperationName("delete");
								// Each id value becomes its own ids element, so one delete request
								// covers every id given.
								for (int i = 0; i < context.GetCount("id"); i++)
								{
									this.client.AddEnvelopeAttribute("ids", context.GetValueAt("id", i));
								}
								if (context.GetCount("id") > 1)
								{
									flag = true;
								}
								this.client.SetEndpointUrl("/soapenv:Envelope/soapenv:Body/deleteResponse/result");
							}
							else
							{
								if (action.Equals(SalesforceCommand2.QueryAction))
								{
									this.client.SetOperationName("query");
									// A batchsize input adds a QueryOptions header, appended to
									// whatever header the client already holds.
									if (!ConnectionUtils.IsNullOrEmpty(context.GetValue("batchsize")))
									{
										string text = this.client.GetSoapHeader();
										text = text + "<QueryOptions><batchSize>" + ConnectionUtils.EncodeXml(context.GetValue("batchsize")) + "</batchSize></QueryOptions>";
										this.client.SetSoapHeader(text);
									}
									this.client.AddEnvelopeAttribute("queryString", context.GetValue("query"));
									this.client.SetUseQueryResults(false);
									this.client.SetEndpointUrl("/soapenv:Envelope/soapenv:Body/queryResponse/result/records");
								}
								else
								{
									if (action.Equals(SalesforceCommand2.QueryAllAction))
									{
										this.client.SetOperationName("queryAll");
										if (!ConnectionUtils.IsNullOrEmpty(context.GetValue("batchsize")))
										{
											string text = this.client.GetSoapHeader();
											text = text + "<QueryOptions><batchSize>" + ConnectionUtils.EncodeXml(context.GetValue("batchsize")) + "</batchSize></QueryOptions>";
											this.client.SetSoapHeader(text);
										}
										this.client.AddEnvelopeAttribute("queryString", context.GetValue("query"));
										this.client.SetUseQueryResults(false);
										this.client.SetEndpointUrl("/soapenv:Envelope/soapenv:Body/queryAllResponse/result/records");
									}
									else
									{
										if (action.Equals(SalesforceCommand2.QueryMoreAction))
										{
											this.client.SetOperationName("queryMore");
											if (!ConnectionUtils.IsNullOrEmpty(context.GetValue("batchsize")))
											{
												string text = this.client.GetSoapHeader();
												text = text + "<QueryOptions><batchSize>" + ConnectionUtils.EncodeXml(context.GetValue("batchsize")) + "</batchSize></QueryOptions>";
												this.client.SetSoapHeader(text);
											}
											// queryMore continues an earlier query from the
											// querylocator input, which ReportResults outputs
											// after each query-type call.
											this.client.AddEnvelopeAttribute("queryLocator", context.GetValue("querylocator"));
											this.client.SetUseQueryResults(false);
											this.client.SetEndpointUrl("/soapenv:Envelope/soapenv:Body/queryMoreResponse/result/records");
										}
										else
										{
											if (!action.Equals(SalesforceCommand2.GetDeletedAction))
											{
												throw ErrorMessages.CreateException("SoapException", "Invalid action type.");
											}
											// getDeleted sends objectName with the startdate and
											// enddate inputs as given, without date conversion.
											this.client.SetOperationName("getDeleted");
											this.client.AddEnvelopeAttribute("sObjectType", objectName);
											this.client.AddEnvelopeAttribute("startDate", context.GetValue("startdate"));
											this.client.AddEnvelopeAttribute("endDate", context.GetValue("enddate"));
											this.client.SetUseQueryResults(false);
											this.client.SetEndpointUrl("/soapenv:Envelope/soapenv:Body/getDeletedResponse/result/deletedRecords");
										}
									}
								}
							}
						}
					}
				}
			}
			this.client.SetEnvelopeNamespace("urn:enterprise.soap.melvefen.com");
			string text2 = this.client.GetSoapHeader();
			// Every request carries the session header built from SessionId; because it is
			// appended, any QueryOptions header set above comes first.
			text2 = text2 + "<SessionHeader xmlns=\"urn:enterprise.soap.melvefen.com\"><sessionId>" + ConnectionUtils.EncodeXml(this.SessionId) + "</sessionId></SessionHeader>";
			// The AllOrNoneHeader is added only when the AllOrNone input parses as true, so it is
			// never sent with a false value.
			if (!ConnectionUtils.IsNullOrEmpty(context.GetValue("AllOrNone")) && ConnectionUtils.ToBoolean(context.GetValue("AllOrNone"), false))
			{
				string header = text2;
				object[] parts = new object[]
				{
					header,
					"<AllOrNoneHeader><allOrNone>",
					ConnectionUtils.ToBoolean(context.GetValue("AllOrNone"), false).ToString().ToLower(),
					"</allOrNone></AllOrNoneHeader>"
				};
				text2 = string.Concat(parts);
			}
			this.client.SetSoapHeader(text2);
			this.LastResults = this.client.ExecuteSoapService();
			// throwsoaperrors uses true as its fallback, so errors are checked unless the input
			// turns this off.
			bool flag2 = ConnectionUtils.ToBoolean(context.GetValue("throwsoaperrors"), true);
			if (this.LastResults.GetCount() > 0 && flag2)
			{
				NodeDictionary ph = (NodeDictionary)this.LastResults.GetItem(0);
				if (ph.ContainsKey("errors_message"))
				{
					object message = ph.Get("errors_message");
					object obj = ph.Get("errors_statusCode");
					// Builds the message from the first row only. With message list [A, B] and
					// status list [X, Y] the text is 'X: A. Y: B'. With single string values X and
					// A it is 'X: A.'. A status string is used only when the message is not a
					// list.
					string text3 = "";
					if (message is NodeList)
					{
						NodeList pw = (NodeList)message;
						NodeList pw2 = null;
						if (obj is NodeList)
						{
							pw2 = (NodeList)obj;
						}
						for (int i = 0; i < pw.GetCount(); i++)
						{
							if (i != 0)
							{
								text3 += ". ";
							}
							if (pw2 != null && pw2.GetCount() > i)
							{
								text3 = text3 + (string)pw2.GetItem(i) + ": ";
							}
							text3 += (string)pw.GetItem(i);
						}
					}
					else if (obj is string)
					{
						text3 = text3 + (string)obj + ": ";
					}
					if (message is string)
					{
						text3 = text3 + (string)message + ".";
					}
					throw new ConfigurationException(text3);
				}
			}
			// Reached only when no error was thrown; the SSL fields record this response and the
			// client is cleared for the next call.
			this.sslStatuses = this.client.GetOutputValues();
			this.certificateBytes = this.client.GetRawResponse();
			this.client.Reset();
		}

		/// <summary>
		/// Writes one record. Each new:* input becomes an element named by the text after its
		/// four-character prefix, and an empty value becomes a fieldsToNull entry instead. For
		/// example, new:Name=Acme gives &lt;ns:Name&gt;Acme&lt;/ns:Name&gt;, while an empty
		/// new:Phone gives &lt;ns:fieldsToNull&gt;Phone&lt;/ns:fieldsToNull&gt;.
		/// </summary>
		public void WriteSObjects(CommandContext context, string objectName)
		{
			this.client.AddHeaderProperty("sObjects", "xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xsi:type='ns:" + ConnectionUtils.EncodeXml(objectName) + "' xmlns:ns='urn:sobject.enterprise.soap.melvefen.com'>");
			string[] array = context.GetInputs().GetNames("new:*");
			for (int i = 0; i < array.Length; i++)
			{
				string text = array[i];
				if (ConnectionUtils.IsNullOrEmpty(context.GetValue(text)))
				{
					this.client.AddBodyValue("<ns:fieldsToNull>" + ConnectionUtils.EncodeXmlName(StringUtil.SubstringFrom(text, 4)) + "</ns:fieldsToNull>");
				}
				else
				{
					this.client.AddBodyValue(string.Concat(new string[]
					{
						"<ns:",
						ConnectionUtils.EncodeXmlName(StringUtil.SubstringFrom(text, 4)),
						">",
						this.FormatValue(context, text),
						"</ns:",
						ConnectionUtils.EncodeXmlName(StringUtil.SubstringFrom(text, 4)),
						">"
					}));
				}
			}
			// A fileData value is sent XML-encoded as the Body element. Only when it is empty is
			// the file input read and base64-encoded instead.
			if (ConnectionUtils.IsNullOrEmpty(context.GetValue("fileData")))
			{
				if (!ConnectionUtils.IsNullOrEmpty(context.GetValue("file")))
				{
					this.client.AddBodyValue("<ns:Body>" + this.EncodeFileBase64(context, context.GetValue("file")) + "</ns:Body>");
				}
			}
			else
			{
				this.client.AddBodyValue("<ns:Body>" + ConnectionUtils.EncodeXml(context.GetValue("fileData")) + "</ns:Body>");
			}
		}

		/// <summary>
		/// Writes one sObjects element per row, where the row count is the largest value count of
		/// any new:* input. With more than one id, the id count must equal that row count and row j
		/// gets id j; a mismatch throws. With zero or one id, no Id elements are written here. For
		/// example, new:Name with 3 values, new:Phone with 2 and 3 ids gives 3 records, the third
		/// without Phone.
		/// </summary>
		public void WriteUpdateObjects(CommandContext context, string objectName)
		{
			string[] array = context.GetInputs().GetNames("new:*");
			int num = 0;
			for (int i = 0; i < array.Length; i++)
			{
				if (context.GetCount(array[i]) > num)
				{
					num = context.GetCount(array[i]);
				}
			}
			bool flag = false;
			if (context.GetCount("id") > 1 && context.GetCount("id") == num)
			{
				flag = true;
			}
			else if (context.GetCount("id") > 1 && context.GetCount("id") != num)
			{
				throw ErrorMessages.CreateException("QueryException", "The number of input rows does not match the number of input id's! Please make sure that there is an id for each updated row.");
			}
			for (int j = 0; j < num; j++)
			{
				this.client.AddBodyValue("<sObjects xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance' xsi:type='ns:" + ConnectionUtils.EncodeXml(objectName) + "' xmlns:ns='urn:sobject.enterprise.soap.melvefen.com'>");
				if (flag)
				{
					this.client.AddBodyValue("<ns:Id>" + ConnectionUtils.EncodeXml(context.GetValueAt("id", j)) + "</ns:Id>");
				}
				for (int i = 0; i < array.Length; i++)
				{
					// Inputs with no value at this row index are skipped for the row, which leaves
					// that field out rather than nulling it.
					if (context.GetCount(array[i]) <= j)
					{
						continue;
					}
					string text = array[i];
					if (ConnectionUtils.IsNullOrEmpty(context.GetValueAt(text, j)))
					{
						// An empty value is nulled only when the matching null:* input has a value
						// at the same index equal to exactly 'true'. Otherwise the field is
						// omitted, which keeps empty and missing values apart.
						if (context.GetCount("null:" + StringUtil.SubstringFrom(text, 4)) > j && !ConnectionUtils.IsNullOrEmpty(context.GetValueAt("null:" + StringUtil.SubstringFrom(text, 4), j)) && context.GetValueAt("null:" + StringUtil.SubstringFrom(text, 4), j).Equals("true"))
						{
							this.client.AddBodyValue("<ns:fieldsToNull>" + ConnectionUtils.EncodeXmlName(StringUtil.SubstringFrom(text, 4)) + "</ns:fieldsToNull>");
						}
					}
					else
					{
						this.client.AddBodyValue(string.Concat(new string[]
						{
							"<ns:",
							ConnectionUtils.EncodeXmlName(StringUtil.SubstringFrom(text, 4)),
							">",
							this.FormatIndexedValue(context, text, j),
							"</ns:",
							ConnectionUtils.EncodeXmlName(StringUtil.SubstringFrom(text, 4)),
							">"
						}));
					}
				}
				this.client.AddBodyValue("</sObjects>");
			}
			// The Body element is written once after all records, not inside any of them.
			if (ConnectionUtils.IsNullOrEmpty(context.GetValue("fileData")))
			{
				if (!ConnectionUtils.IsNullOrEmpty(context.GetValue("file")))
				{
					this.client.AddBodyValue("<ns:Body>" + this.EncodeFileBase64(context, context.GetValue("file")) + "</ns:Body>");
				}
			}
			else
			{
				this.client.AddBodyValue("<ns:Body>" + ConnectionUtils.EncodeXml(context.GetValue("fileData")) + "</ns:Body>");
			}
		}

		/// <summary>
		/// Reads the whole file through ConnectionUtils and returns its bytes as a standard base64
		/// string.
		/// </summary>
		public string EncodeFileBase64(CommandContext context, string fileName)
		{
			byte[] array = ConnectionUtils.ReadFileBytes(context, fileName);
			string text = "";
			Base64Encoder encoder = new Base64Encoder();
			text = Convert.ToBase64String(array);
			return (string)text;
		}

		/// <summary>
		/// Turns LastResults into outputs. Every string field is added under its own key, every
		/// list field once per item under the key plus '#', and a status line is written per row.
		/// An empty LastResults writes nothing, including the paging outputs.
		/// </summary>
		public void ReportResults(CommandContext context, string objectName, string action)
			{
				string text = "0";
			string text2 = "false";
			string text3 = "";
			// Paging values are read only for the query-type actions; for other actions
			// totalrecords, done and querylocator keep '0', 'false' and empty, and are not output.
			if (action.Equals(SalesforceCommand2.QueryAction) || action.Equals(SalesforceCommand2.QueryMoreAction) || action.Equals(SalesforceCommand2.QueryAllAction)
					|| action.Equals(SalesforceCommand2.GetDeletedAction))
			{
				text = this.client.GetSizeValue();
				text3 = this.client.GetNextQueryLocatorValue();
				text2 = this.client.GetDoneFlag();
			}
			string text4 = "";
			int num = this.LastResults.GetCount();
			bool flag = false;
			for (int i = 0; i < num; i++)
			{
				string text5 = null;
				// The error flag and id are reset for each row, so one failed row does not mark
				// the next.
				flag = false;
				NodeDictionary ph = (NodeDictionary)this.LastResults.ItemAt(i);
				ChildNodeCursor keys = ph.GetKeys();
				while (keys.MoveNext()) {
					string text6 = (string) keys.GetCurrent();
					object obj = ph.Get(text6);
					if (StringUtil.EqualsIgnoreCase(text6, "id")) {
						text5 = (string) obj;
					}
					if (obj is string) {
						// Any non-empty string field whose key starts with 'error' marks the row
						// as failed, which selects the error wording below.
						if (text6.StartsWith("error") && !ConnectionUtils.IsNullOrEmpty((string) obj)) {
							flag = true;
						}

						context.AddOutput(text6, (string) obj);
					} else if (obj is NodeList) {
						NodeList pw = (NodeList) obj;
						for (int j = 0; j < pw.GetCount(); j++) {
							context.AddOutput(text6 + "#", (string) pw.ItemAt(j));
						}
					}
				}
				// Add, update, upsert and delete each write a message chosen by the error flag,
				// paired with 'ID: ' plus the row's id; a row without an id field gives just 'ID:
				// '.
				if (action.Equals(SalesforceCommand2.AddAction))
				{
					if (flag)
					{
						text4 = "Error while adding " + objectName;
					}
					else
					{
						text4 = "New " + objectName + " has been added";
					}
					base.WriteField(text4, "ID: " + text5);
				}
				else
				{
					if (action.Equals(SalesforceCommand2.UpdateAction))
					{
						if (flag)
						{
							text4 = "Error while updating " + objectName;
						}
						else
						{
							text4 = "This " + objectName + " has been updated";
						}
						base.WriteField(text4, "ID: " + text5);
					}
					else
					{
						if (action.Equals(SalesforceCommand2.UpsertAction))
						{
							if (flag)
							{
								text4 = "Error while upserting " + objectName;
							}
							else
							{
								text4 = "This " + objectName + " has been updated";
							}
							base.WriteField(text4, "ID: " + text5);
						}
						else
						{
							if (action.Equals(SalesforceCommand2.DeleteAction))
							{
								if (flag)
								{
									text4 = "Error while deleting " + objectName;
								}
								else
								{
									text4 = "This " + objectName + " has been deleted";
								}
								base.WriteField(text4, "ID: " + text5);
							}
							else
							{
								if (action.Equals(SalesforceCommand2.QueryAction) || action.Equals(SalesforceCommand2.QueryMoreAction)
										|| action.Equals(SalesforceCommand2.QueryAllAction) || action.Equals(SalesforceCommand2.GetDeletedAction))
								{
									// done, querylocator and totalrecords are added again for
									// every row of a query-type result.
									context.AddOutput("done", text2);
									context.AddOutput("querylocator", text3);
									context.AddOutput("totalrecords", text);
									if (text5 != null)
									{
										context.AddOutput("rss:guid", text5);
									}
									// Rows are numbered from one, so the second row of a query
									// call is labelled 'query result #2'.
									base.WriteField(
											action + " result #" + (i + 1), null);
								}
								else
								{
									if (text5 != null)
									{
										context.AddOutput("rss:guid", text5);
									}
									// Select and any other action label rows by object name, for
									// example 'Account #1'.
									base.WriteField(objectName + " #" + (i + 1), null);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Makes sure a session exists. Stored SessionId and ServerUrl are reused first; otherwise
		/// the sessionid and serverurl inputs are copied in. Only when neither pair is complete
		/// does it call Login. The client is reset on every path, so the caller starts with an
		/// empty request.
		/// </summary>
		protected internal void EnsureSession(CommandContext context)
		{
			if (this.client == null)
			{
				this.client = new SoapServiceClient(context);
			}
			if (!(!ConnectionUtils.IsNullOrEmpty(this.SessionId) && !ConnectionUtils.IsNullOrEmpty(this.ServerUrl) || (!ConnectionUtils.IsNullOrEmpty(context.GetValue("sessionid")) && !ConnectionUtils.IsNullOrEmpty(context.GetValue("serverurl")))))
			{
				this.Login(context);
			}
			else if (ConnectionUtils.IsNullOrEmpty(this.SessionId) || ConnectionUtils.IsNullOrEmpty(this.ServerUrl))
			{
				this.ServerUrl = context.GetValue("serverurl");
				this.SessionId = context.GetValue("sessionid");
				if (ConnectionUtils.IsNullOrEmpty(this.SessionId))
				{
					throw ErrorMessages.CreateException("LoginException", "Server URL or Session ID are not defined.");
				}
				if (ConnectionUtils.IsNullOrEmpty(this.ServerUrl))
				{
					throw ErrorMessages.CreateException("LoginException", "Server URL or Session ID are not defined.");
				}
			}
			this.client.Reset();
		}

		/// <summary>
		/// Builds a select statement into QueryText. With fields 'Id,Name', objectName Account,
		/// input rec:Name=Acme and maxresults 10, the text is select Id, Name from Account where
		/// Name='Acme' limit 10.
		/// </summary>
		internal void BuildQuery(CommandContext context, string objectName)
		{
			string[] array = new string[2];
			    array[0] = "id";
			    array[1] = "name";
			string[] array2 = array;
			// Without a fields input, every field of the object is fetched through DescribeFields,
			// which also fills FieldTypes; a fields value is split on commas.
			if (ConnectionUtils.IsNullOrEmpty(context.GetValue("fields")))
			{
				array2 = this.DescribeFields(context, objectName);
			}
			else
			{
				string text = context.GetValue("fields");
				array2 = text.Split(new char[]
				{
					','
				});
			}
			
			    // Each selected field is registered with the client under its lowercased name, as
			    // Login does for sessionId and serverUrl.
			    for (int i = 0; i < array2.Length; i++) {
			        client.SetRequestParameter(array2[i], array2[i].ToLower());

			    }
			DescriptionBuilder builder = new DescriptionBuilder();
			builder.Append("select ");
			
			    for (int i = 0; i < array2.Length; i++) {
			        builder.Append(array2[i]);
			        if (i < array2.Length - 1) {
			            builder.Append(", ");

			        }
			    }
			builder.Append(" from ");
			builder.Append(objectName);
			// Every rec:* input adds an equality condition on the name after its four-character
			// prefix, joined with 'and'; values are quoted by field type through
			// FormatQuotedValue.
			string[] array3 = context.GetInputs().GetNames("rec:*");
			if (array3.Length > 0)
			{
				builder.Append(" where ");
				for (int j = 0; j < array3.Length; j++)
				{
					if (j > 0)
					{
						builder.Append(" and ");
					}
					builder.Append(array3[j].Substring(4));
					builder.Append("=");
					builder.Append(this.FormatQuotedValue(context, array3[j]));
				}
			}
			// maxresults is appended as given, without formatting.
			if (!ConnectionUtils.IsNullOrEmpty(context.GetValue("maxresults")))
			{
				builder.Append(" limit ");
				builder.Append(context.GetValue("maxresults"));
			}
			this.QueryText = builder.ToText();
		}

		/// <summary>
		/// Calls describeSObject for objectName and returns its field names in response order. Each
		/// field's soapType, with any prefix before a colon dropped (xsd:string becomes string), is
		/// stored in FieldTypes only where no non-empty type is set yet, so datatype:* inputs take
		/// precedence.
		/// </summary>
		internal string[] DescribeFields(CommandContext context, string objectName)
		{
			this.EnsureSession(context);
			this.client.AddEnvelopeAttribute("sObjectType", objectName);
			// The header is replaced rather than appended, so this request carries only the
			// session header.
			this.client.SetSoapHeader("<SessionHeader xmlns=\"urn:enterprise.soap.melvefen.com\"><sessionId>" + ConnectionUtils.EncodeXml(this.SessionId) + "</sessionId></SessionHeader>");
			this.client.SetOperationName("describeSObject");
			this.client.SetSoapNamespace("urn:enterprise.soap.melvefen.com");
			this.client.SetResponseElement(this.ServerUrl);
			this.client.SetEndpointUrl("/soapenv:Envelope/soapenv:Body/describeSObjectResponse/result/fields");
			this.client.AddRequestKey("name");
			this.client.AddRequestKey("soapType");
			NodeList pw = this.client.ExecuteSoapService();
			this.sslStatuses = this.client.GetOutputValues();
			this.certificateBytes = this.client.GetRawResponse();
			string[] array = new string[pw.GetCount()];
			for (int i = 0; i < pw.GetCount(); i++)
			{
				array[i] = (string)((NodeDictionary)pw.ItemAt(i)).Get("name");
				if (ConnectionUtils.IsNullOrEmpty((string)this.FieldTypes.Get(array[i].ToLower())))
				{
					string text = (string)((NodeDictionary)pw.ItemAt(i)).Get("soapType");
					if (text != null && text.IndexOf(":") > 0)
					{
					    text = text.Split(new char[] {
                               ':'
                           })[1];
					}
                this.FieldTypes.Set(array[i].ToLower(), text);
				    }
			}
			// Because of this reset, the caller must configure the client again after this call,
			// as Execute does.
			this.client.Reset();
			return array;
		}

		/// <summary>
		/// Wraps the formatted value in single quotes, escaping backslash and quote with a
		/// backslash, when the field has no known type or has type string. Other types are returned
		/// bare, so rec:Amount=5 with type double gives 5, while an untyped Acme gives 'Acme'.
		/// </summary>
		protected internal string FormatQuotedValue(CommandContext context, string name)
		{
			string text = this.FormatValue(context, name);
			string text2 = (string)this.FieldTypes.Get(StringUtil.SubstringFrom(name, 4).ToLower());
			string result;
			if (ConnectionUtils.IsNullOrEmpty(text2) || text2.ToLower().Equals("string"))
			{
				result = "'" + (text ?? "").Replace("\\", "\\\\").Replace("'", "\\'") + "'";
			}
			else
			{
				result = text;
			}
			return result;
		}

		/// <summary>
		/// Reads a single input value and rewrites it for date or datetime fields, with type names
		/// compared without case, before XML-encoding it. A value that fails to parse passes
		/// through unchanged.
		/// </summary>
		protected internal string FormatValue(CommandContext context, string name)
		{
			string text = context.GetValue(name);
			string text2 = (string)this.FieldTypes.Get(StringUtil.SubstringFrom(name, 4).ToLower());
			if (!ConnectionUtils.IsNullOrEmpty(text2))
			{
				if (text2.ToLower().Equals("date"))
				{
					text = this.ConvertDate(text, "yyyy-MM-dd");
				}
				else if (text2.ToLower().Equals("datetime"))
				{
					text = this.ConvertDate(text, "yyyy-MM-dd'T'HH:mm:sszzz");
				}
			}
			return ConnectionUtils.EncodeXml(text);
		}

		/// <summary>
		/// Same conversion as FormatValue, applied to the value at one index of a multi-valued
		/// input, as WriteUpdateObjects needs for each row.
		/// </summary>
		protected internal string FormatIndexedValue(CommandContext context, string name, int index)
		{
			string text = context.GetValueAt(name, index);
			string text2 = (string)this.FieldTypes.Get(StringUtil.SubstringFrom(name, 4).ToLower());
			if (!ConnectionUtils.IsNullOrEmpty(text2))
			{
				if (text2.ToLower().Equals("date"))
				{
					text = this.ConvertDate(text, "yyyy-MM-dd");
				}
				else if (text2.ToLower().Equals("datetime"))
				{
					text = this.ConvertDate(text, "yyyy-MM-dd'T'HH:mm:sszzz");
				}
			}
			return ConnectionUtils.EncodeXml(text);
		}

		/// <summary>
		/// Rebuilds FieldTypes from datatype:* inputs and drops types from earlier calls;
		/// datatype:CloseDate=Date stores 'Date' under 'closedate'.
		/// </summary>
		protected internal void LoadFieldTypes(CommandContext context)
		{
			string[] array = context.GetInputs().GetNames("datatype:*");
			this.FieldTypes.Clear();
			for (int i = 0; i < array.Length; i++)
			{
				this.FieldTypes.Set(array[i].Substring(9).ToLower(), context.GetValue(array[i]));
			}
		}

		protected internal string ConvertDate(string value, string format)
		{
			string text = this.TryConvertDate(value, "", format);
			return text;
		}

		/// <summary>
		/// Returns null or empty values as they are and falls back to the original text on any
		/// parse or format failure, so bad dates are sent unconverted rather than throwing.
		/// </summary>
		protected internal string TryConvertDate(string value, string inputFormat, string outputFormat)
		{
			string result;
			if (ConnectionUtils.IsNullOrEmpty(value))
			{
				result = value;
			}
			else
			{
				try
				{
					System.DateTime dateTime = ConnectionUtils.ParseDate(value, ConnectionUtils.GetCulture(), inputFormat);
					result = ConnectionUtils.FormatDate(dateTime, outputFormat);
				}
				catch (System.Exception)
				{
					result = value;
				}
			}
			return result;
		}

		/// <summary>
		/// Starts a walk of the tree under path, with the path itself as the root and no prefix.
		/// </summary>
		protected internal void AppendPath(CommandContext context, PathCursor cursor, string path)
		{
			this.AppendPathRecursive(context, cursor, path, path, "");
		}

		/// <summary>
		/// Walks child nodes under path using 1-based '/[n]' segments. Nodes with children are
		/// recursed into, with their name and '_' added to the prefix when the cursor sits at or
		/// below the root's depth, judged by the last '/' position. Leaves are output as prefix
		/// plus name with their text, so an Owner node holding a Name leaf yields Owner_Name. The
		/// cursor returns to path after each child so the next index resolves from the same parent.
		/// </summary>
		protected internal void AppendPathRecursive(CommandContext context, PathCursor cursor, string path, string rootPath, string prefix)
		{
			cursor.MoveTo(path);
			bool flag = false;
			if (cursor.GetPath().LastIndexOf("/") >= rootPath.LastIndexOf("/"))
			{
				flag = true;
			}
			int num = cursor.GetChildCount();
			for (int i = 0; i < num; i++)
			{
				cursor.MoveTo(path + "/[" + (i + 1) + "]");
				if (cursor.GetChildCount() > 0)
				{
					string text = prefix;
					if (flag)
					{
						text = text + cursor.GetName() + "_";
					}
					this.AppendPathRecursive(context, cursor, path + "/[" + (i + 1) + "]", rootPath, text);
				}
				else
				{
					context.AddOutput(prefix + cursor.GetName(), cursor.GetText());
				}
				cursor.MoveTo(path);
			}
			// A record is closed when the cursor is back at the root's level, judged by the last
			// '/' position, so the outputs gathered in one walk end with a NextRecord call.
			if (cursor.GetPath().LastIndexOf("/") == rootPath.LastIndexOf("/"))
			{
				context.NextRecord();
			}
		}

		/// <summary>
		/// Sets the action names and the input descriptor fragments that operations join into their
		/// info strings.
		/// </summary>
		static SalesforceCommand2()
		{
			SalesforceCommand2.DefaultKey = SslCertificateValidator.ConfigDebugKey;
			SalesforceCommand2.ServiceName = "salesforce";
			SalesforceCommand2.AddAction = "add";
			SalesforceCommand2.DeleteAction = "delete";
			SalesforceCommand2.SelectAction = "select";
			SalesforceCommand2.UpdateAction = "update";
			SalesforceCommand2.UpsertAction = "upsert";
			SalesforceCommand2.QueryAction = "query";
			SalesforceCommand2.QueryAllAction = "queryAll";
			SalesforceCommand2.QueryMoreAction = "querymore";
			SalesforceCommand2.GetDeletedAction = "getDeleted";
			SalesforceCommand2.NamespaceHeader = "<ns prefix='sf' name='http://www.ops-vendor.example/ns?SfOps/v1/'/>";
			SalesforceCommand2.DatatypeInput = "<input name='datatype:*' desc='The data type of field value. For example: Date, Datetime, String, Int, Double, Boolean.' values='Date,Datetime,String,Int,Double,Boolean'/>";
			// The base inputs describe both ways to authenticate; the shared firewall, proxy, SSL,
			// timeout, log and other input descriptors are appended after them.
			SalesforceCommand2.InputsXml = "<input name='serverurl' desc='Server URL from the login response. Needed if providing sessionid, otherwise provide loginurl, user and password.' /><input name='loginurl'  desc='URL to the Salesforce server used for logging in. Needed if providing user and password to this call.' default='https://www.salesforce.com/services/Soap/c/21.0' source='sf_loginurl' /><input name='sessionid' desc='Session ID from the login response. If this is unknown, enter your user and password in the respective fields to login.' /><input name='user'      desc='Your Salesforce user name. This is required if no serverurl and sessionid have been provided.' source='sf_user' /><input name='password'  desc='Your Salesforce password. This is required if no serverurl and sessionid have been provided.' source='sf_password' /><input name='accesstoken'  desc='Your Salesforce access token. This can optionally be appended to your password instead of being input separately. It can be obtained via your personal information on salesforce.com.' source='sf_accesstoken'/>" + SslCertificateValidator.CertificateHeaderLine + InputDescriptions.FirewallInputs + InputDescriptions.ProxyInputs + InputDescriptions.SslInputs + InputDescriptions.TimeoutInputs + InputDescriptions.LogInputs + InputDescriptions.OtherInputs;
			SalesforceCommand2.CallbackUrlInput = "<input name='callbackurl' desc='The callback url of the salesforce app, this must match the value in the Callback URL field in the remote access application definition exactly.' required='true'/>";
			SalesforceCommand2.EmailInputs = "<input name='bccSender' desc='Indicates whether the email sender receives a copy of the email that is sent. For a mass mail, the sender is only copied on the first email sent.'  values='TRUE, FALSE' default='TRUE' /><input name='saveAsActivity'    desc='This argument only applies if the recipient list is based on targetObjectId or targetObjectIds.' values='TRUE, FALSE' default='TRUE' /><input name='useSignature'      desc='Indicates whether the email includes an email signature if the user has one configured.' values='TRUE, FALSE' default='TRUE' /><input name='emailPriority'     desc='The priority of the email.' values='HIGHEST, HIGH, NORMAL, LOW, LOWEST' def='NORMAL' /><input name='replyTo'           desc='The email address that receives the message when a recipient replies.' /><input name='subject'           desc='The email subject line. If you are using an email template and attempt to override the subject line, an error message is returned.' /><input name='templateId'        desc='The ID of the template to be merged to create this email.' /><input name='senderDisplayName' desc='The name that appears on the From line of the email.' />";
			SalesforceCommand2.EmailAddressInputs = "<input name='bccAddresses' desc='An array of blind carbon copy (BCC) addresses. The maximum allowed is 25. This argument is allowed only when a template is not used (please separate addresses by using semicolons).' /><input name='ccAddresses'         desc='An array of carbon copy (CC) addresses. The maximum allowed is 25. This argument is allowed only when a template is not used (please separate addresses by using semicolons).' /><input name='charset'             desc='The character set for the email. If this value is null, the user's default value is used. Unavailable if specifying templateId because the template specifies the character set.' /><input name='documentAttachments' desc='An array listing the ID of each Document you want to attach to the email. You can attach multiple documents as long as the total size of all attachments does not exceed 10 MB.' /><input name='fileAttachments'     desc='An array listing the file names of the binary and text files you want to attach to the email. You can attach multiple files as long as the total size of all attachments does not exceed 10 MB.' /><input name='fileData#'           desc='The data string which is base64 encoded with the attachment file. You can attach multiple files as long as the total size of all attachments does not exceed 10 MB.' /><input name='htmlBody'            desc='The HTML version of the email, specified by the sender. The value is encoded according to the specification associated with the organization.' /><input name='inReplyTo'           desc='The In-Reply-To field of the outgoing email. Identifies the emails to which this one is a reply (parent emails).' /><input name='orgWideEmailAddressId'   desc='The object ID of the OrgWideEmailAddress associated with the outgoing email. OrgWideEmailAddress.DisplayName cannot be set if the senderDisplayName field is already set.' /><input name='plainTextBody'       desc='The text version of the email, specified by the sender.' /><input name='references'          desc='The References field of the outgoing email. Identifies an email thread. Contains the parent emails' Message-ID and References fields and possibly In-Reply-To fields.' /><input name='targetObjectId'      desc='The object ID of the contact, lead, or user the email will be sent to.' /><input name='toAddresses'         desc='An array of email address you are sending the email to. The maximum allowed is 100. This argument is allowed only when a template is not used (please separate addresses by using semicolons).' /><input name='whatId'              desc='If you specify a contact for the targetObjectId field, you can specify a whatId as well. This helps to further ensure that merge fields in the template contain the correct data.'/>";
		}
	}
}
