/*
 * Fetches information about a call by its numeric ID from an HTTP service, blocking until the
 * response arrives and reading its body as an InqueueResponse.
 */
using System;

using System.Net.Http;
using jaltaRen.Ccmwa.Models;
namespace jaltaRen.Ccmwa.Client
{
	public class InqueueProxy
	{
		#region Fields

		HttpClient mHttpClient = null;
		
		#endregion

		#region Constructors

		public InqueueProxy(string baseUri)
		{
			mHttpClient = new HttpClient();
			mHttpClient.BaseAddress = new Uri(baseUri);
		}
		
		#endregion
		
		#region Methods
		
		public InqueueResponse GetCallInformation(int callID)
		{
            var resp = this.mHttpClient.GetAsync(String.Format("/Inqueue/GetCallInformation/{0}",callID)).Result;
            resp = resp.EnsureSuccessStatusCode();

            if (resp.IsSuccessStatusCode)
            {
                InqueueResponse result = resp.Content.ReadAsAsync<InqueueResponse>().Result;
                return result;
            }
            return null;
        }
        #endregion
    }
}
