/*
 * Dispatches OAuth operations: after loading input into cgv, it sends GetOAuthAccessToken and
 * RefreshOAuthAccessToken to Mzb and GetOAuthAuthorizationURL to Mzv through input.hX; any other
 * operationName reaches no handler.
 */
using System.Xml.Serialization;

using EvdeFen.Sql;

namespace rms220i
{
	/// <summary>
	/// Provides OAuth methods.
	/// </summary>
	class Mzw : MLN, RY
	{
		public string Fl()
		{
			string result = null;
			return result;
		}

		public void Oz(MxH input)
		{
			this.g(input);
			Ipw.V(input, cgv);
	
			AC.hu(input.tt(), cgv, false);

            IAF.R(this.cgv);

            string operationName = input.th("operationName");
            if (AC.tx(operationName, "GetOAuthAccessToken") || AC.tx(operationName, "RefreshOAuthAccessToken"))
            {
                input.hX(new Mzb(), this.cgv);
            }
			else if (AC.tx(operationName, "GetOAuthAuthorizationURL"))
            {
                input.hX(new Mzv(), this.cgv);
            }
		}
	}
}
