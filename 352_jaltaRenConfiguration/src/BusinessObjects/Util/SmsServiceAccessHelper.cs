using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using jaltaRen.BAL.Settings;
using jaltaRen.Configuration.BusinessObjects.ConfigExceptions;
using jaltaRen.Configuration.BusinessObjects.Properties;
using jaltaRen.Configuration.BusinessObjects.ProviderInfo;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.Configuration.BusinessObjects.Util
{
    /// <summary>
    /// Static helper for the local SMS service; every call blocks on its HTTP task through .Result.
    /// </summary>
    internal class SmsServiceAccessHelper
    {
        private static HttpClient mSmsServiceHttpClient;
        /// <summary>
        /// Created lazily on first use and then cached, so a changed address or port setting has no
        /// effect until the process restarts.
        /// </summary>
        private static HttpClient SmsServiceHttpClient
        {
            get
            {
                // The null check is not locked, so two threads racing on first use can each build
                // a client; the one stored last is kept.
                var result = mSmsServiceHttpClient;
                if (result == null)
                {
                    var httpClient = new HttpClient();
                    httpClient.BaseAddress = new Uri($@"http://{jaltaRen.BAL.Settings.Common.EnterpriseIPAddress}:{Settings.Default.SmsServicePort}");
                    mSmsServiceHttpClient = httpClient;
                    result = httpClient;
                }
                return result;
            }
        }

        /// <summary>
        /// Gets a gets the names of all providers currently installed with SMS.
        /// </summary>
        /// <returns>The providers.</returns>
        internal static string[] GetAllProviderNames()
        {
            // On an error that is not a connection failure, the log entry is written and this
            // empty array is returned.
            var result = new string[] {};
            try
            {
                result = JsonConvert.DeserializeObject<string[]>(SmsServiceHttpClient.GetStringAsync(string.Format($"/api/providers?includeDebugProviders={Settings.Default.SmsIncludeDebugProviders}")).Result);
            }
            catch (Exception ex)
            {
                Logger.Log(typeof(SmsServiceAccessHelper), Level.Error, "There was an error loading SMS provider names from the SMS Service. {0}", ex);

                // .Result wraps failures in an AggregateException, so a connection failure shows
                // up as the inner exception.
                if (ex.InnerException is HttpRequestException)
                {
                    throw new SmsServiceInaccessibleException();
                }
            }
            return result;
        }

        /// <summary>
        /// Gets the provider configuration in the form of a .NET data table from a provider name.
        /// </summary>
        /// <returns>The provider configuration.</returns>
        /// <param name="providerName">Provider name.</param>
        internal static DataTable GetProviderConfigByName(string providerName)
        {
            // Returned empty, with no table name, when the call fails for any reason other than a
            // connection failure.
            var result = new DataTable();

            // An empty name is rejected as well as null, even though the exception type only
            // mentions null.
            if (string.IsNullOrEmpty(providerName))
            {
                throw new ArgumentNullException("providerName");
            }

            try
            {
                string messagePass = string.Format("/api/providers/{0}", providerName);
                // The headers belong to the shared client, so setting the language here changes
                // every later request until it is set again.
                SmsServiceHttpClient.DefaultRequestHeaders.AcceptLanguage.Clear();
                SmsServiceHttpClient.DefaultRequestHeaders.AcceptLanguage.Add(new StringWithQualityHeaderValue(CultureInfo.CurrentUICulture.Name));
                // The service replies with an array of name/value tuples, which become the rows of
                // the table.
                result = ProviderInfoUtil.GetTableFromTupleArray(JsonConvert.DeserializeObject<Tuple<string, string>[]>(SmsServiceHttpClient.GetStringAsync(messagePass).Result));
                result.TableName = providerName;
            }
            catch (Exception ex)
            {
                Logger.Log(typeof(SmsServiceAccessHelper), Level.Error, "There was an error loading SMS provider configuration for {0}, from the SMS Service. {1}", providerName, ex);

                if (ex.InnerException is HttpRequestException)
                {
                    throw new SmsServiceInaccessibleException();
                }
            }
            return result;
        }

        /// <summary>
        /// Builds the sms service config xml payload.
        /// </summary>
        /// <returns>The sms service config xml payload.</returns>
        /// <param name="smsProviderList">Sms provider list.</param>
        private static StringWriter BuildSmsServiceConfigXmlPayload(List<SmsProvider> smsProviderList)
        {
            // Build this into an XML document mirroring the 
            // expected input representation of the SMS service config payload once de-serialized by the API Controller
            // i.e (List<Tuple<string,string>)[]>
            var configXml = new XDocument(
               new XDeclaration("1.0", "utf-16", null),
               new XElement("root"));

            // add a list paramater to the <root> element for every provider config in the list
            foreach (var provider in smsProviderList)
            {
                // Each provider becomes one child of root; an empty list produces a document with
                // a bare root element.
                configXml.Element("root").Add(new ProviderInfo.ProviderInfo(provider.ProviderInfo, provider.Name).ToXElement());
            }

            // Convert XML to a string, we can add this to our SERIALIZED json payload.
            var payload = new System.IO.StringWriter();
            configXml.Save(payload);

            return payload;
        }

        /// <summary>
        /// Sends the update payload containing the setting inside of the provider info DataTable object that represent
        /// the provider key value pair settings.
        /// </summary>
        internal static void SendProviderConfigUpdates(List<SmsProvider> smsProviderList)
        {
            try
            {
                // The XML text is serialized as a JSON string literal, so the body is a quoted
                // string, not a JSON object.
                var httpContent = new StringContent(JsonConvert.SerializeObject(BuildSmsServiceConfigXmlPayload(smsProviderList).GetStringBuilder().ToString()), Encoding.UTF8, "application/json");
                SmsServiceHttpClient.DefaultRequestHeaders.AcceptLanguage.Clear();
                SmsServiceHttpClient.DefaultRequestHeaders.AcceptLanguage.Add(new StringWithQualityHeaderValue(CultureInfo.CurrentUICulture.Name));
                // The relative path resolves against the base address; any status other than 200,
                // including other 2xx codes, is treated as a validation failure.
                var result = SmsServiceHttpClient.PutAsync(string.Format("api/Configuration"), httpContent).Result;

                if (result.StatusCode != System.Net.HttpStatusCode.OK)
                {
                    var errorMessages = new StringBuilder();

                    dynamic errorJson = JsonConvert.DeserializeObject<ExpandoObject>(result.Content.ReadAsStringAsync().Result, new ExpandoObjectConverter());

                    // The "message" field holds JSON-encoded text, so it is parsed a second time.
                    var errorMessage = JsonConvert.DeserializeObject<ExpandoObject>(errorJson.message.ToString(), new ExpandoObjectConverter());
                    if (((IDictionary<String, Object>)errorMessage).ContainsKey("list"))
                    {
                        // Each message goes on its own line, so the resulting text starts with a
                        // line break.
                        foreach (var error in errorMessage.list)
                        {
                            string message = (string)error;
                            errorMessages.AppendLine();
                            errorMessages.Append(message);
                        }
                    }

                    throw new SmsServiceConfigValidationException(errorMessages.ToString());
                }
            }
            catch (SmsServiceConfigValidationException)
            {
                // Rethrown as is so the general handler below does not swallow it.
                throw;
            }
            catch (Exception e)
            {
                if (e.InnerException is HttpRequestException)
                {
                    throw new SmsServiceInaccessibleException();
                }

                // Any other failure is logged and passed on to the caller.
                Logger.Log(typeof(SmsServiceAccessHelper), e);
                throw;
            }
        }
    }
}
