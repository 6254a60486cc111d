/*
 * Sends the same operations as plain requests with no message-security step. Each override
 * prefixes the message with text from bnq.G, built from the bDh.P option, the action name, the URL
 * and a flag that is true only for nh. Send then posts the result through bnV.M with a bta handler
 * and a null bDa.
 */
using alreza;
namespace alreza
{
	internal sealed class btJ:bnV
	{
		protected internal btJ(bCy wsd, bnC wse) : base(wsd, wse)
		{
		}
		public override void AR(string serviceUrl, string soapMessage)
		{
            string service = bxo.oE(bDh.P);
            // The bnq.G text goes before the caller's message; the combined string is what is both
            // sent and logged.
            soapMessage = bnq.G(bxo, service, "Create", serviceUrl, false) + soapMessage;
            this.Send("Create", serviceUrl, soapMessage);
		}
		public override void AW(string serviceUrl, string soapMessage)
		{
            string service = bxo.oE(bDh.P);
            soapMessage = bnq.G(bxo, service, "Execute", serviceUrl, false) + soapMessage;
            this.Send("Execute", serviceUrl, soapMessage);
		}
		public override void AQ(string serviceUrl, string soapMessage)
		{
            string service = bxo.oE(bDh.P);
            soapMessage = bnq.G(bxo, service, "Delete", serviceUrl, false) + soapMessage;
            this.Send("Delete", serviceUrl, soapMessage);
		}
		public override void AS(string serviceUrl, string soapMessage)
		{
            string service = bxo.oE(bDh.P);
            soapMessage = bnq.G(bxo, service, "Retrieve", serviceUrl, false) + soapMessage;
            this.Send("Retrieve", serviceUrl, soapMessage);
		}
		public override void Ay(string serviceUrl, string soapMessage)
		{
            string service = bxo.oE(bDh.P);
            soapMessage = bnq.G(bxo, service, "Update", serviceUrl, false) + soapMessage;
            this.Send("Update", serviceUrl, soapMessage);
		}
		public override void AZ(string serviceUrl, string soapMessage)
		{
            string service = bxo.oE(bDh.P);
            soapMessage = bnq.G(bxo, service, "RetrieveMultiple", serviceUrl, false) + soapMessage;
            this.Send("RetrieveMultiple", serviceUrl, soapMessage);
		}
		public override void nh(string serviceUrl, string soapMessage)
		{
            string service = bxo.oE(bDh.P);
            soapMessage = bnq.G(bxo, service, "Execute", serviceUrl, true) + soapMessage;
            this.Send("Execute", serviceUrl, soapMessage);
		}
		private void Send(string action, string serviceUrl, string soapMessage)
		{
			string connectionId = bxo.oE("connectionid");
			string requestFormat = "Decrypted Message [Connection:{0}][Request]\r\n{1}\r\n";
			try
			{
				btb ret = new bta(this.o);
				// No bDa is passed, and no response text is captured here.
				bnV.M(this.bxo, (bDa)null, serviceUrl, soapMessage, (string)null, ret, this.bxp, this.q);
			}
			catch (rs ex)
			{
				throw;
			}
			finally
			{
				// The request is logged in finally, after the send returns or throws, only when
				// bxp is non-empty and q is at least 3. The logged text includes the bnq.G prefix.
				if (!Cr.KY(this.bxp))
				{
					if (this.q >= 3)
					{
						aq.d(this.bxp).V(3, Cr.Wo(requestFormat, new string[]
						{
							connectionId,
							soapMessage
						}));
					}
				}
			}
		}
	}
}
