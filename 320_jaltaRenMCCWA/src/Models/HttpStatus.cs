#region Namespace Imports
using System;
using System.Collections.Generic;
using System.Net;
using System.Web;
#endregion
namespace jaltaRen.MCCWA.Models
{
	public class HttpStatus
	{
		/// <summary>
		/// 403 - The server understood the request, but is refusing to fulfill it.
		/// </summary>
		public static string Standard403Title = Resources.Strings.Standard403Title;

		/// <summary>
		/// 403 - The server understood the request, but is refusing to fulfill it.
		/// </summary>
		public static string Standard403Message  = Resources.Strings.Standard403Message;

		/// <summary>
		/// 404 - The server has not found anything matching the Request-URI.
		/// </summary>
		public static string Standard404Title = Resources.Strings.Standard404Title;

		/// <summary>
		/// 404 - The server has not found anything matching the Request-URI.
		/// </summary>
		public static string Standard404Message = Resources.Strings.Standard404Message;

		public static string Standard450Title = Resources.Strings.Standard450Title;

		public static string Standard450Message = Resources.Strings.Standard450Message;

		/// <summary>
		/// 500 - The server encountered an unexpected condition which prevented it from fulfilling the request.
		/// </summary>
		public static string Standard500Title = Resources.Strings.Standard500Title;

		/// <summary>
		/// 500 - The server encountered an unexpected condition which prevented it from fulfilling the request.
		/// </summary>
		public static string Standard500Message = Resources.Strings.Standard500Message;

		/// <summary>
		/// 501 - The server does not support the functionality required to fulfill the request.
		/// </summary>
		public static string Standard501Title = Resources.Strings.Standard501Title;

		/// <summary>
		/// 501 - The server does not support the functionality required to fulfill the request.
		/// </summary>
		public static string Standard501Message = Resources.Strings.Standard501Message;

		/// <summary>
		/// 507 - The server is unable to store the representation needed to complete the request.
		/// </summary>
		public static string Standard507Title = Resources.Strings.Standard507Title;

		/// <summary>
		/// 507 - The server is unable to store the representation needed to complete the request.
		/// </summary>
		public static string Standard507Message = Resources.Strings.Standard507Message;

		/// <summary>
		/// Generate a standard, user-friendly error page and status code
		/// </summary>
		public static KeyValuePair<string, string> GenerateStandardError(HttpResponseBase response, int errorCode)
		{
			var statusTitle = string.Empty;
			var statusMessage = string.Empty;

			// Set before the switch so that unmatched codes still reach the response.
			response.StatusCode = errorCode;

			// Codes not listed here leave the title and message empty, but the status code is
			// still sent.
			switch(errorCode)
			{
				case (int)HttpStatusCode.Forbidden:
					statusTitle = Standard403Title;
					statusMessage = Standard403Message;
					break;

				case (int)HttpStatusCode.NotFound:
					statusTitle = Standard404Title;
					statusMessage = Standard404Message;
					break;

				// 450 is written as a literal rather than as an HttpStatusCode member.
				case 450:
					statusTitle = Standard450Title;
					statusMessage = Standard450Message;
					break;

				case (int)HttpStatusCode.InternalServerError:
					statusTitle = Standard500Title;
					statusMessage = Standard500Message;
					break;

				case (int)HttpStatusCode.NotImplemented:
					statusTitle = Standard501Title;
					statusMessage = Standard501Message;
					break;

				// 507 is likewise written as a literal.
				case 507:
					statusTitle = Standard507Title;
					statusMessage = Standard507Message;
					break;
			}

			// GenerateError may overwrite this description; the returned pair keeps the standard
			// text.
			response.StatusDescription = statusMessage;

			return new KeyValuePair<string, string>(statusTitle, statusMessage);
		}

        /// <summary>
        /// Builds a status description from the error and the id, adding the exception message when
        /// one is given.
        /// </summary>
        public static string FormatStatusDescription(string id, string error, Exception exception = null)
        {
            if (exception == null)
            {
                // The resource format receives the error first, then the id; its placeholders must
                // follow that order.
                return string.Format(Resources.Strings.StatusDescription2, error, id);
            }

            // The argument order is error, exception message, id, so this format needs three
            // placeholders.
            return string.Format(Resources.Strings.StatusDescription1, error, exception.Message, id);
        }

        /// <summary>
        /// This method determines the correct REST status code to return for an error scenario
        /// </summary>
        internal static KeyValuePair<string, string> GenerateError(HttpResponseBase response, int errorCode, string id, string error, Exception exception = null)
		{
			// The returned title and message stay the standard pair even when the description is
			// replaced below.
			var result = GenerateStandardError(response, errorCode);

            // A null or empty error keeps the standard message as the description.
            if (!string.IsNullOrEmpty(error))
            {
                response.StatusDescription = FormatStatusDescription(id, error, exception);
            }
            
			return result;
		}
    }
}
