/*
 * Sends a spreadsheet from the Common.FlexDir folder as a download, named by the "filename" query
 * parameter. The name is URL-decoded twice, must be a bare file name and must pass the UtilityCS
 * name and path checks before the file is sent; any other name gets a 400 reply.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.IO;
using jaltaRen.BAL.Settings;
using jaltaRen.Framework.Common.Logging;

namespace DalvoRia
{
	public class NewHandler : IHttpHandler
	{    

		public void ProcessRequest(HttpContext context)
		{
			try
			{
				string fName = HttpUtility.UrlDecode(HttpUtility.UrlDecode(context.Request.QueryString["filename"]));
				// A name such as "sub\\a.xls" fails here because Path.GetFileName returns "a.xls",
				// so names with directory parts take the 400 branch.
				if (!String.IsNullOrEmpty(fName) && Path.GetFileName(fName) == fName)
				{
					UtilityCS.AssertSafeName(fName);

					string sFullPath = Path.Combine(Common.FlexDir, fName);
					UtilityCS.AssertSafePath(sFullPath);

					if (fName.ToLower().EndsWith("xlsx"))
					{
						context.Response.ContentType = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet";
					}
					else
					{
						context.Response.ContentType = "application/ms-excel";
					}
					context.Response.AddHeader("content-disposition", String.Format("attachment;filename={0}", HttpUtility.UrlPathEncode(fName)));
					context.Response.TransmitFile(sFullPath);
				}
				else
				{
					context.Response.Write("Invalid filename: " + HttpUtility.HtmlEncode(fName));
					context.Response.StatusCode = 400;
				}
			}
			catch(Exception exp)
			{
				// The status is set before logging and rethrowing, so the caller sees 500.
				context.Response.StatusCode = 500;
				Logger.Log(Level.Error, "couldn't view the report! " + exp.ToString());
				throw;
			}
        
		}

		public bool IsReusable
		{
			get
			{
				return true;
			}
		}
	}
}
