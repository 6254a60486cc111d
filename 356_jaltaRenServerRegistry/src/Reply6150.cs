/*
 * Holds the Reply6150 settings under a key chosen by CyberAEDBase. A logging flag is stored as 0
 * or 1, and a polling interval falls back to 300000 and is written without clamping.
 */
using System;

namespace jaltaRen.Server.Registry
{
	public class Reply6150 : CyberAEDBase
	{
		protected const string S_REPLY_6150 = "Reply6150";
		protected const string S_ENABLE_LOGGING = "EnableLogging";
		protected const string S_POLLING_INTERVAL = "PollingInterval";

		public Reply6150 () :base (S_REPLY_6150)
		{
		}

		public bool EnableLogging
		{
			get
			{
				int I = 0;
				// 0 reads as false and any other stored number as true.
				I = Convert.ToInt32(GetValue(S_ENABLE_LOGGING , I));
				return Convert.ToBoolean(I);
			}
			set
			{
				SetValue(S_ENABLE_LOGGING , System.Math.Abs(Convert.ToInt32(value)));
			}
		}
		public int PollingInterval
		{
			get
			{
				return Convert.ToInt32(GetValue(S_POLLING_INTERVAL , 300000));
			}
			set
			{
				SetValue(S_POLLING_INTERVAL , value);
			}
		}
	}
}
