using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Ivr.Common.DataContracts;
using WebUtility = System.Net.WebUtility;

namespace Elderix.Routing.Common
{
    /// <summary>
    /// Proxy class for web api's around phone numbers
    /// </summary>
    public class PhoneNumberApiProxy
    {
        private readonly HttpClient mHttpClient;
        private static readonly string mBaseUri = $"http{(jaltaRen.BAL.Settings.Common.SSL ? "s" : "")}://{jaltaRen.BAL.Settings.Common.EnterpriseIPAddress}/renvovik/";

        public PhoneNumberApiProxy() : this(mBaseUri) { }

        public PhoneNumberApiProxy(string baseUri)
        {
            mHttpClient = new HttpClient() { BaseAddress = new Uri(baseUri) };
        }

        #region Area & Country Code for Destination Number
        /// <summary>	
        /// Get the area and country code associated with the destination number.
        /// </summary>		
        /// <param name="destinationNumber">The destination number.</param>		
        /// <param name="port">Inbound port.</param>
        /// <returns>Area and country code.</returns>
        public DestInfoResponse GetAreaAndCountryCodeOfDestination(string destinationNumber, string port)
        {
            HttpResponseMessage response = mHttpClient.GetAsync($"api/v1/PhoneNumbers/AreaAndCountryCodeOfDestination?destinationNumber={WebUtility.UrlEncode(destinationNumber)}&port={WebUtility.UrlEncode(port)}").Result;

            try
            {
                var message = response.EnsureSuccessStatusCode();
                if (message.IsSuccessStatusCode)
                {
                    return message.Content.ReadAsAsync<DestInfoResponse>().Result;
                }
            }
            catch (HttpRequestException ex)
            {
                Logger.Log(ex);
            }

            return null;
        }
        #endregion
        #region Get phone number information
        /// <summary>	
        /// Gets the the phone number information for a given port, ANI, callerPhoneNumber
        /// and countryName.
        /// </summary>		
        /// <param name="port">The  port.</param>		
        /// <param name="ani">The automatic number identification.(ANI)</param>
        /// <param name="callerPhoneNumber">The callerPhoneNumber(dnis/called number)</param>
        /// <param name="countryName">CountryName</param>
        /// <returns>Destination Info</returns>
        public DestInfoResponse GetPhoneNumberInformation(string port, string ani, string callerPhoneNumber, string countryName = "")
        {
            HttpResponseMessage response = mHttpClient.GetAsync($"api/v1/PhoneNumbers/PhoneNumberInformation?port={WebUtility.UrlEncode(port)}&callerphoneNumber={WebUtility.UrlEncode(ani)}&ani={WebUtility.UrlEncode(callerPhoneNumber)}&countryName={WebUtility.UrlEncode(countryName)}").Result;
            try
            {
                var message = response.EnsureSuccessStatusCode();
                if (message.IsSuccessStatusCode)
                {
                    return message.Content.ReadAsAsync<DestInfoResponse>().Result;
                }
            }
            catch (HttpRequestException ex)
            {
                Logger.Log(ex);
            }
            return null;
        }
        #endregion

        #region Get Fully Qualified Phone Numbers
        /// <summary>	
        /// Get the fully qualified phone number for a given media server and phone number that is extracted from a portmap on the media server.
        /// </summary>		
        /// <param name="mediaServerRefId">ID of the media server from which to extract the phone number from a portmap.</param>		
        /// <param name="phoneNumber">The phone number to make fully qualified.</param>
        /// <param name="portOrQueueOfOriginalCall">The port or queue of the original call. This is used if the phone number is either music on hold or call deflected.</param>
        /// <returns>Fully qualified phone number.</returns>
        public string GetFullyQualifiedPhoneNumber(Guid mediaServerRefId, string phoneNumber, string portOrQueueOfOriginalCall)
        {
            // Build the API call
            StringBuilder stringBuilder = new StringBuilder();

            List<string> parameters = new List<string>();
            stringBuilder.Append("api/v1/PhoneNumbers/GetFullyQualifiedPhoneNumber");
            parameters.Add($"mediaServerRefId={mediaServerRefId}");
            parameters.Add($"phoneNumber={WebUtility.UrlEncode(phoneNumber)}");
            parameters.Add($"portOrQueueOfOriginalCall={WebUtility.UrlEncode(portOrQueueOfOriginalCall)}");

            if (parameters.Count > 0)
            {
                stringBuilder.Append("?");
                stringBuilder.Append(string.Join("&", parameters));
            }

            HttpResponseMessage response = mHttpClient.GetAsync(stringBuilder.ToString()).Result;
            
            try
            {
                var message = response.EnsureSuccessStatusCode();
                if (message.IsSuccessStatusCode)
                {
                    return message.Content.ReadAsAsync<string>().Result;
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
}
