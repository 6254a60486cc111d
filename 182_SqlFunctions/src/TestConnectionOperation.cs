/*
 * Checks that credentials are present, then proves the connection by running AccountsListOperation
 * against the management service and reporting success=true. A missing credential throws before
 * any call, and any failure inside the call is rethrown as TestConnectionException with the
 * original message.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SqlFunctions
{
	internal class TestConnectionOperation : ReportBase, IReportOperation
	{
		public void Execute(CommandRequest request)
		{
			cqw = request.Jd();
			RequestPreparer.JY(request, cqw);
			// Either an OAuth access token alone, or both email and password, is enough; the empty
			// branches only let execution continue.
			if (!CoreHelpers.IsNullOrEmpty(cqw.lZ("oauthaccesstoken")))
			{
				// ok
			}
			else if (!CoreHelpers.IsNullOrEmpty(cqw.lZ("email")) && !CoreHelpers.IsNullOrEmpty(cqw.lZ("password")))
			{
				// ok
			}
			else
			{
				throw ErrorMessages.CreateException("TestConnectionException", "Either a User and Password or an OAuth Access Token must be set to retrieve data from Google Analytics.");
			}

			try
			{
				cqw.Jd("service", "management");
				request.lu(new AccountsListOperation(), cqw);
				request.lw("success", "true");
				request.Jf();
			}
			catch (Exception e)
			{
				throw ErrorMessages.CreateException("TestConnectionException", "Connection failed: {0}", e.Message);
			}
		}

		public string GetDescription()
		{
			TextBuilder pBuf = new TextBuilder();
			pBuf.JY("<rsb:info                     desc='Test the connection to Google Analytics.'>");
			pBuf.JY("<output name='success'        desc='Whether the test was successful or not.' />");
			pBuf.JY("</rsb:info>");
			return pBuf.ToString();
		}
	}
}
