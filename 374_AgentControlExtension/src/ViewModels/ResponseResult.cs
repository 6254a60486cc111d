/*
 * Carries the outcome of an HTTP exchange, either as establishing and completed flags with the
 * response or as a client-side error message. Every setter is private, so the constructor that is
 * chosen fixes all the values.
 */
using jaltaRen.Framework.Common.HttpClient;

namespace AgentControlExtension.ViewModels
{
	public class ResponseResult
	{
		public bool IsEstablishing { get; private set; }

		public bool IsCompleted { get; private set; }

		public HttpResponse HttpResponse { get; private set; }

		public string ClientSideError { get; private set; }

		public bool isClientSideError { get; private set; }

		/// <summary>
		/// isClientSideError is not set here and stays at its default of false.
		/// </summary>
		public ResponseResult()
		{
			IsEstablishing = false;
			IsCompleted = false;
			HttpResponse = null;
		}

		public ResponseResult(bool isEstablishing, bool isCompleted, HttpResponse httpResponse)
		{
			IsEstablishing = isEstablishing;
			HttpResponse = httpResponse;
			IsCompleted = isCompleted;
		}

		/// <summary>
		/// Only the error fields are set here, so IsEstablishing and IsCompleted stay false and
		/// HttpResponse stays null.
		/// </summary>
		public ResponseResult(string clientSideError)
		{
			isClientSideError = true;
			ClientSideError = clientSideError;
		}
	}
}
