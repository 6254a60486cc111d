/*
 * Runs one of two OAuth steps, chosen by the request's Operation value: getting an access token or
 * getting a user authorization URL. Execute copies the caller's parameter names to lowercase names
 * such as redirect_uri and code. It then hands the chosen operation to request.a, with itself as
 * handler. CompleteRequest renames the response fields to OAuthAccessToken, OAuthRefreshToken,
 * ExpiresIn and URL, and calls Jf on the request stored by Execute, so Execute must run first.
 */
using System;
using System.Windows.Forms;

namespace SqlFunctions
{
	internal class OAuthOperation : IReportOperation, IReportHandler
	{
		protected internal CommandRequest Context;
		/// <summary>
		/// Reset to "" at the start of each Execute, then set from the Operation value.
		/// </summary>
		protected internal string operationName;

		public string GetDescription()
		{
			TextBuilder pBuf = new TextBuilder();
			pBuf.JY("<rsb:info                     desc='Performs the desired stored procedure, after first setting up the connection.'>");
			pBuf.JY("<input name='*'               desc='Inputs may vary for various operations.' />");
			pBuf.JY("<output name='id'             desc='Id of the returned entity.' />");
			pBuf.JY("<output name='*'              desc='Entities may be returned with many values.' />");
			pBuf.JY("</rsb:info>");
			return pBuf.ToString();
		}

		public void Execute(CommandRequest request)
		{
			operationName = "";
			this.Context = request;
			ColumnInfo2 newparams = request.Jd();
			newparams.Jr(request.JJ());

			operationName = request.lT("Operation");
			IReportOperation op;
			// Names are compared with string.Equals, so case must match exactly; any other name
			// throws OAuthException before anything runs.
			if (operationName.Equals("googleanalyticsGetOAuthAccessToken"))
			{
				op = new GetOAuthAccessTokenOperation();
			}
			else if (operationName.Equals("googleanalyticsGetUserAuthorizationURL"))
			{
				op = new GetUserAuthorizationUrlOperation();
			}
			else
			{
				throw ErrorMessages.CreateException("OAuthException", "Unknown operation: {0}", operationName);
			}

			RequestPreparer.JY(request, newparams);
			this.MapAuthParameters(newparams);
			request.a(op, newparams, this);
		}

		public void CompleteRequest(ColumnInfo2 response)
		{
			this.MapTokenResponse(response);
			this.Context.Jf();
		}

		protected internal virtual void MapTokenResponse(ColumnInfo2 response)
		{
			// Only non-empty response fields are copied, and each copy is followed by a JJ call
			// with the ggl:-prefixed name.
			if (!CoreHelpers.IsNullOrEmpty(response.lZ("authtoken")))
			{
				response.Jd("OAuthAccessToken", response.lZ("authtoken"));
				response.JJ("ggl:authtoken");
			}
			if (!CoreHelpers.IsNullOrEmpty(response.lZ("refresh_token")))
			{
				response.Jd("OAuthRefreshToken", response.lZ("refresh_token"));
				response.JJ("ggl:refresh_token");
			}
			if (!CoreHelpers.IsNullOrEmpty(response.lZ("expires_in")))
			{
				response.Jd("ExpiresIn", response.lZ("expires_in"));
				response.JJ("ggl:expires_in");
			}
			if (!CoreHelpers.IsNullOrEmpty(response.lZ("url")))
			{
				response.Jd("URL", response.lZ("url"));
				response.JJ("ggl:url");
			}
		}

		protected internal virtual void MapAuthParameters(ColumnInfo2 parameters)
		{
			// AuthMode, ApprovalPrompt, ResponseType and AccessType are upper-cased on copy;
			// Scope, CallbackURL, the refresh token and Verifier pass through unchanged.
			if (!CoreHelpers.IsNullOrEmpty(parameters.lZ("AuthMode")))
			{
				parameters.Jd("authmode", parameters.lZ("AuthMode").ToUpper());
			}
			if (!CoreHelpers.IsNullOrEmpty(parameters.lZ("Scope")))
			{
				parameters.Jd("scope", parameters.lZ("Scope"));
			}
			if (!CoreHelpers.IsNullOrEmpty(parameters.lZ("CallbackURL")))
			{
				parameters.Jd("redirect_uri", parameters.lZ("CallbackURL"));
			}
			if (!CoreHelpers.IsNullOrEmpty(parameters.lZ("ApprovalPrompt")))
			{
				parameters.Jd("approval_prompt", parameters.lZ("ApprovalPrompt").ToUpper());
			}
			if (!CoreHelpers.IsNullOrEmpty(parameters.lZ("ResponseType")))
			{
				parameters.Jd("response_type", parameters.lZ("ResponseType").ToUpper());
			}
			if (!CoreHelpers.IsNullOrEmpty(parameters.lZ("AccessType")))
			{
				parameters.Jd("access_type", parameters.lZ("AccessType").ToUpper());
			}
			// Checked after the AccessType copy, so for an authmode of APP the last access_type
			// given is OFFLINE, whatever AccessType was.
			if (!CoreHelpers.IsNullOrEmpty(parameters.lZ("authmode")))
			{
				string authMode = parameters.lZ("authmode");
				if (StringUtil.Jc(authMode, "APP"))
				{
					parameters.Jd("access_type", "OFFLINE");
				}
			}
			if (!CoreHelpers.IsNullOrEmpty(parameters.lZ("OAuthRefreshToken")))
			{
				parameters.Jd("refreshToken", parameters.lZ("OAuthRefreshToken"));
			}
			if (!CoreHelpers.IsNullOrEmpty(parameters.lZ("Verifier")))
			{
				parameters.Jd("code", parameters.lZ("Verifier"));
			}
		}
	}
}
