/*
 * Holds the ExchangeDiagnostics settings: two sweep intervals, a root-folder flag and two primary
 * media server IDs. Each is read through GetValue with a fallback default and written through
 * SetValue, and a web service address is computed. The integer setters share one rule: negatives
 * and int.MaxValue are stored as 0.
 */
using System;

namespace jaltaRen.Server.Registry
{
	public class ExchangeDiagnostics : V46110ZENVAFENBase
	{
		protected const string S_EXCHANGE_DIAGNOSTICS = "ExchangeDiagnostics";
		protected const string S_FULL_INTERVAL = "FullSweepInterval";
		protected const string S_NEW_INTERVAL = "NewSweepInterval";
		protected const string S_ROOT_FOLDER_USES_MEDIA_SERVER_ID = "RootFolderUsesMediaServerID";
		protected const string S_WEB_SERVICE_URL = "WebServiceURL";
		protected const string S_PRIMARY_EMAIL_MEDIA_SERVER_ID = "PrimaryEmailMediaServerID";
		protected const string S_PRIMARY_FAX_MEDIA_SERVER_ID = "PrimaryFaxMediaServerID";

		public ExchangeDiagnostics () :base (S_EXCHANGE_DIAGNOSTICS)
		{
		}

		public int FullSweepInterval
		{
			get
			{
				// 15 is the fallback passed to GetValue, and whatever comes back is converted to
				// int.
				return Convert.ToInt32(GetValue(S_FULL_INTERVAL , 15));
			}
			set
			{
				// Both sides of | are evaluated, and any value below 0 or exactly int.MaxValue
				// becomes 0. For example, -5 is stored as 0 while 30 is stored as given.
				if ((value < 0) | (value == int.MaxValue))
				{
					value = 0;
				}
				
				SetValue(S_FULL_INTERVAL , value);
			}
		}
		public int NewSweepInterval
		{
			get
			{
				return Convert.ToInt32(GetValue(S_NEW_INTERVAL , 2));
			}
			set
			{
				if ((value < 0) | (value == int.MaxValue))
				{
					value = 0;
				}
				
				SetValue(S_NEW_INTERVAL , value);
			}
		}
		public bool RootFolderUsesMediaServerID
		{
			get
			{
				int I = 0;
				// The stored integer maps to a bool: 0 is false and any other number, such as 1 or
				// -1, is true.
				I = Convert.ToInt32(GetValue(S_ROOT_FOLDER_USES_MEDIA_SERVER_ID , I));
				return Convert.ToBoolean(I);
			}
			set
			{
				// true is stored as 1 and false as 0, and Math.Abs leaves both unchanged.
				SetValue(S_ROOT_FOLDER_USES_MEDIA_SERVER_ID , System.Math.Abs(Convert.ToInt32(value)));
			}
		}

		public string WebServiceURL
		{
			get
			{
				// The address is built on each read from a new V46110ZENVAFENCommon. It starts
				// with http, or https when SSL is true, then EnterpriseIPAddress, then the
				// ZENVAFENWeb and WebServices segments from Utility, then
				// ExchangeDiagnostics.asmx, all joined by slashes.
				System.Text.StringBuilder MyBuilder = new System.Text.StringBuilder();
				V46110ZENVAFENCommon MyZENVAFENCommon = new V46110ZENVAFENCommon();
				
				MyBuilder.Append("http");
				if (MyZENVAFENCommon.SSL == true) {
					MyBuilder.Append("s");
				}
				
				MyBuilder.Append("://");
				MyBuilder.Append(MyZENVAFENCommon.EnterpriseIPAddress);
				MyBuilder.Append("/");
				MyBuilder.Append(Utility.WebSiteLead);
				MyBuilder.Append("/");
				MyBuilder.Append(Utility.WebServices);
				MyBuilder.Append("/");
				MyBuilder.Append("ExchangeDiagnostics.asmx");
				
				return MyBuilder.ToString();
			}
		}

		public int PrimaryEmailMediaServerID
		{
			get
			{
				return Convert.ToInt32(GetValue(S_PRIMARY_EMAIL_MEDIA_SERVER_ID , 0));
			}
			set
			{
				// This uses the same clamp as the sweep intervals, so a rejected ID becomes 0,
				// which is also the getter's default.
				if ((value < 0) | (value == int.MaxValue))
				{
					value = 0;
				}
				
				SetValue(S_PRIMARY_EMAIL_MEDIA_SERVER_ID , value);
			}
		}
		public int PrimaryFaxMediaServerID
		{
			get
			{
				return Convert.ToInt32(GetValue(S_PRIMARY_FAX_MEDIA_SERVER_ID , 0));
			}
			set
			{
				if ((value < 0) | (value == int.MaxValue))
				{
					value = 0;
				}
				
				SetValue(S_PRIMARY_FAX_MEDIA_SERVER_ID , value);
			}
		}
	}
}
