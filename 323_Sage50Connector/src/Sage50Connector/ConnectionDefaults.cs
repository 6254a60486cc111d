/*
 * Copies the applicationid and companyname values from the language service's _connection row into
 * mConn through Gi, each only when StringHelper.Ai returns false for it.
 */
using Sage.Peachtree.API;

namespace Sage50Connector
{
	internal class ConnectionDefaults
	{
		public static void CopyConnectionSettings(RequestContext pConnection, ItemRowCollection mConn)
		{
			xG sOpr = (xG)pConnection.rs("language.service");
			ItemRowCollection lConn = sOpr.rr ("_connection");

			if (!StringHelper.Ai (lConn.rz ("applicationid"))) {
				mConn.Gi ("applicationid", lConn.rz ("applicationid"));
			}
			if (!StringHelper.Ai (lConn.rz ("companyname"))) {
				mConn.Gi ("companyname", lConn.rz ("companyname"));
			}
		}
	}
}
