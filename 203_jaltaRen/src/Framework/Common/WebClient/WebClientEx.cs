using System;
using System.Net;

namespace jaltaRen.Framework.Common.WebClient
{
    /// <summary>
    /// A WebClient whose requests time out after Timeout milliseconds (the installer's Elasticsearch
    /// upgrade sets it from its settings). Written from its callers: the class was in no file.
    /// </summary>
    public class WebClientEx : System.Net.WebClient
    {
        public int Timeout { get; set; } = 100000;

        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = base.GetWebRequest(address);
            request.Timeout = Timeout;
            return request;
        }
    }
}
