/*
 * Sends operation requests through a message-security step. Each override picks an action string
 * from bnq.C and hands it to Send. Send logs the request, has a bDa built from the securitydata
 * option rewrite the message, then posts it through bnV.M with a response handler chosen by a
 * check on the URL. Only nh passes true to bnq.C; AW passes false for the same Execute name.
 */
using alreza;
namespace alreza
{
	internal sealed class bnZ:bnV
	{
		protected internal bnZ(bCy wsd, bnC wse) : base(wsd, wse)
		{
		}
		public override void AR(string serviceUrl, string soapMessage)
		{
			string soapAction = bnq.C("Create", false);
			this.Send(serviceUrl, soapAction, soapMessage);
		}
		public override void AW(string serviceUrl, string soapMessage)
		{
			string soapAction = bnq.C("Execute", false);
			this.Send(serviceUrl, soapAction, soapMessage);
		}
		public override void AQ(string serviceUrl, string soapMessage)
		{
			string soapAction = bnq.C("Delete", false);
			this.Send(serviceUrl, soapAction, soapMessage);
		}
		public override void AS(string serviceUrl, string soapMessage)
		{
			string soapAction = bnq.C("Retrieve", false);
			this.Send(serviceUrl, soapAction, soapMessage);
		}
		public override void Ay(string serviceUrl, string soapMessage)
		{
			string soapAction = bnq.C("Update", false);
			this.Send(serviceUrl, soapAction, soapMessage);
		}
		public override void AZ(string serviceUrl, string soapMessage)
		{
			string soapAction = bnq.C("RetrieveMultiple", false);
			this.Send(serviceUrl, soapAction, soapMessage);
		}
		public override void nh(string serviceUrl, string soapMessage)
		{
			string soapAction = bnq.C("Execute", true);
			this.Send(serviceUrl, soapAction, soapMessage);
		}
		private void Send(string serviceUrl, string soapAction, string soapMessage)
		{
			// The copy made by Cr.Kz is what gets logged; the original message is what bDa
			// receives.
			string loggedMessage = Cr.Kz(soapMessage);
			string connectionId = bxo.oE("connectionid");
			string securityData = bxo.oE("securitydata");
			// securitydata is split on semicolons. A null split, or fewer than three parts, leaves
			// all three parts empty instead of indexing out of range.
			string[] securityParts = Cr.Wg(securityData, ";");
			string securityPart1 = "";
			string securityPart2 = "";
			string securityPart3 = "";
			if (securityParts != null && securityParts.Length >= 3)
			{
				securityPart1 = securityParts[0];
				securityPart2 = securityParts[1];
				securityPart3 = securityParts[2];
			}
			// Computed once and used twice: bDa receives this flag, and it also picks bta over btr
			// below.
			bool transportSecurity = bnV.M(serviceUrl);
			string requestFormat = "Decrypted Message [Connection:{0}][Request]\r\n{1}\r\n";
			// Logging needs both a non-empty bxp and q of at least 3.
			if (!Cr.KY(this.bxp) && this.q >= 3)
			{
				aq.d(this.bxp).V(3, Cr.Wo(requestFormat, new string[]
				{
					connectionId,
					loggedMessage
				}));
			}
			bDa messageSecurity = new bDa(securityPart1, securityPart2, securityPart3, serviceUrl, soapAction, soapMessage, transportSecurity, connectionId, this.bxp, this.q, bxo.oE("serverversion"));
			// The message that is sent is whatever bDa.C returns, not the caller's text.
			soapMessage = messageSecurity.C();
			string response = "";
			try
			{
				btb ret;
				// Only btr receives the bDa instance; bta takes just o.
				if (transportSecurity)
				{
					ret = new bta(this.o);
				}
				else
				{
					ret = new btr(messageSecurity, this.o);
				}
				bnV.M(this.bxo, messageSecurity, serviceUrl, soapMessage, (string)null, ret, this.bxp, this.q);
			}
			catch (rs ex)
			{
				response = Cr.wI(ex);
				throw;
			}
			finally
			{
				if (!Cr.KY(this.bxp) && this.q >= 3)
				{
					if (!Cr.KY(response))
					{
						string responseFormat = "Decrypted Message [Connection:{0}][Reponse]\r\n{1}\r\n";
						aq.d(this.bxp).V(3, Cr.Wo(responseFormat, new string[]
						{
							connectionId,
							response
						}));
					}
				}
			}
		}
	}
}
