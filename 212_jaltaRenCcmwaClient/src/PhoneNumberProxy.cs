/*
 * Looks up destination and caller phone-number details from an HTTP service and returns them as a
 * DestInfoResponse. Each call blocks on a GET through the instance's single HttpClient, built from
 * the constructor's base URI. A non-success status is logged and yields null.
 */
using System;
using System.Net.Http;
using Newtonsoft.Json;
using jaltaRen.Ccmwa.Models;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common.DataContracts;
namespace jaltaRen.Ccmwa.Client
{
	#region Proxies
	public class PhoneNumberProxy
	{
		#region Constants
		public static string BaseURL = String.Format("http{0}://{1}/ccmwa/",(BAL.Settings.Common.SSL)? "s" : "",BAL.Settings.Common.EnterpriseIPAddress);
		#endregion

		#region Fields
		HttpClient mHttpClient = null;
		#endregion

		#region Constructors

		public PhoneNumberProxy(string baseUri)
		{
			mHttpClient = new HttpClient();
			mHttpClient.BaseAddress = new Uri(baseUri);
		}

		#endregion

		#region Methods
		public DestInfoResponse GetAreadAndCountryCodeOfDestination(string destinationNumber, string port)
		{
			// The port is inserted without URL encoding, so a '+'
			// or '&' in it changes the query.
			var resp = this.mHttpClient.GetAsync(String.Format("api/v1/PhoneNumber/54321/GetAreadAndCountryCodeOfDestination?destinationNumber={0}&port={1}", System.Net.WebUtility.UrlEncode(destinationNumber), port)).Result;
			
			try
			{
				// A non-success status makes EnsureSuccessStatusCode throw HttpRequestException,
				// which the catch below logs before returning null.
				resp = resp.EnsureSuccessStatusCode();
				if (resp.IsSuccessStatusCode)
				{
					var result = resp.Content.ReadAsAsync<DestInfoResponse>().Result;
					return result;
				}
			}
			catch(HttpRequestException ex)
			{
				Logger.Log(ex);
				
			}
			return null;
		}

		public DestInfoResponse GetPhoneNumberInformation(string port, string ani, string callerPhoneNumber, string countryName = "")
		{
			var resp = this.mHttpClient.GetAsync(String.Format("api/v1/PhoneNumber/54321/GetPhoneNumberInformation?port={0}&callerphoneNumber={1}&ani={2}&countryName={3}", port, System.Net.WebUtility.UrlEncode(callerPhoneNumber), System.Net.WebUtility.UrlEncode(ani), countryName)).Result;
			try
			{
				resp = resp.EnsureSuccessStatusCode();
				if (resp.IsSuccessStatusCode)
				{
					var result = resp.Content.ReadAsAsync<DestInfoResponse>().Result;
					return result;
				}
			}
			catch (HttpRequestException ex)
			{
				Logger.Log(ex);

			}
			return null;
		}
		#endregion
	}
	#endregion
}
