namespace jaltaRen.Framework.Common.WebClient
{
    /// <summary>
    /// The answer to one upload: the body (or the server's error text) and the status line.
    /// </summary>
    public class WebClientResponse : IWebClientResponse
    {
        public bool HasErrors { get; set; }
        public string ResponseMessage { get; set; }
        public string Result { get; set; }
    }
}
