/*
 * Builds a text log of a connection's events in LogWriter, one line per event ending in CRLF, with
 * "Log: " before information lines and "Error: " before error lines; WriteLog copies the collected
 * text into the context's "log" value. The handshake, request, response and redirect callbacks
 * record nothing.
 */
using System;

namespace DynamoDbConnector
{
	/// <summary>
	/// The Log event is fired for each line of data send to or received from the HTTP server. This includes headers, authentication, redirections, normal request responses, etc.
	/// </summary>
    internal abstract class ConnectionEventLogger : ClientEventBase {

		/// <summary>
		/// Sets the DOM log property with the logging string.
		/// </summary>
        protected internal void WriteLog(ConnectorContext context) {
				// Replaces the context's log value with LogWriter's current text.
				context.SetValue("log", LogWriter.ToString());
        }

    public void OnHandshakeInfo(string protocol, string cipher, string hash, string keyExchange, string strength)
		{

		}

		public void OnConnected(int code, string description) {
			// Each line carries only the description; the numeric code is left out, unlike in
			// OnError.
			LogWriter.Append(infoPrefix + "Connected: " + description + "\r\n");
        }

		public void OnDisconnected(int code, string description) {
			LogWriter.Append(infoPrefix + "Disconnected: " + description + "\r\n");
        }

		public void OnEndTransfer(int direction) {
			LogWriter.Append(infoPrefix + "End Transfer.\r\n");
        }

		public void OnError(int code, string description) {
			LogWriter.Append(errorPrefix + "Code: " + code + " Description: " + description + "\r\n");
        }

		public void OnHeader(string field, string value) {
			LogWriter.Append(infoPrefix + "Header: " + field + "=" + value + "\r\n");
        }

		public void OnRequestInfo(string method, string url, long length, string contentType, string headers, string body, string user, string status) { }

		public void OnResponseInfo(int statusCode, string description, string version, int length, string contentType, string headers, string body) { }

		public void OnRedirect(string location, string accept) { }

		/// <summary>
		/// Logs only subject and issuer; the certificate bytes and the accept array are left
		/// untouched.
		/// </summary>
		public void OnCertificateInfo(byte[] encoded, string subject, string issuer, string status, bool []accept){
			LogWriter.Append(infoPrefix + "SSLServerAuthentication Certificate: " + subject + " Issuer: " + issuer + "\r\n");
		}

		public void OnSSLStatus(string message) {
			LogWriter.Append(infoPrefix + "SSL Status: " + message + "\r\n");
        }

		public void OnStartTransfer(int direction) {
			LogWriter.Append(infoPrefix + "Start Transfer.\r\n");
        }

		public void OnStatus(string httpVersion, int statusCode, string description) {
			LogWriter.Append(infoPrefix + "Status: HTTPVersion " + httpVersion + ", statusCode " + statusCode + ", desc " + description + "\r\n");
        }

		public void OnTransfer(int direction, long bytesTransferred, int percentDone, byte[] text) {
			// direction 0 is logged as data sent by the client and any other value as data from
			// the server; the bytes become text through ApiHelper.BytesToString.
			if (direction == 0){
				LogWriter.Append(infoPrefix + " Transfer from Client: " + ApiHelper.BytesToString(text) + "\r\n");
            } else {
				LogWriter.Append(infoPrefix + " Transfer from Server: " + ApiHelper.BytesToString(text) + "\r\n");
			}
        }

		/// <summary>
		/// Collects every line appended by the callbacks until WriteLog copies it.
		/// </summary>
		protected internal JsonBuffer LogWriter = new JsonBuffer();
        protected internal int Level = 0;

        private String infoPrefix = "Log: ";
        private String errorPrefix = "Error: ";
    }
}
