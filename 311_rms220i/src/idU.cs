/*
 * OAuth variant of the operation sender: each override takes the IDR.i action URI and passes it to
 * L. L prefixes the body with a SOAP 1.1 envelope and header carrying the client version and an
 * optional caller id. It also appends the web endpoint path and version query to the url. It then
 * posts through IDe.Q with an IDv handler, and the action goes into the SOAPAction header.
 */
using rms220i;namespace rms220i {





 internal   sealed class IDu : IDe
{
	protected internal   IDu(MwY settings, IIK parser, Cj context)   : base(settings, parser, context)
	{
	}


	public  override  void nW(string url, string body)
	{
		string action = IDR.i("Create", false);
		this.L(url, action, body);
	}

	public  override  void nJ(string url, string body)
	{
		string action = IDR.i("Execute", false);
		this.L(url, action, body);
	}

	public  override  void ns(string url, string body)
	{
		string action = IDR.i("Delete", false);
		this.L(url, action, body);
	}

	public  override  void nO(string url, string body)
	{
		string action = IDR.i("Retrieve", false);
		this.L(url, action, body);
	}

	public  override  void nF(string url, string body)
	{
		string action = IDR.i("Update", false);
		this.L(url, action, body);
	}

	public  override  void ny(string url, string body)
	{
		string action = IDR.i("RetrieveMultiple", false);
		this.L(url, action, body);
	}


	public  override  void nh(string url, string body)
	{
		string action = IDR.i("Execute", true);
		this.L(url, action, body);
	}

	private  void L(string url, string action, string body)
	{
		string connectionId = this.c.tq("connectionid");

		string requestFormat = "Decrypted Message [Connection:{0}][Request]\r\n{1}\r\n";

		try
		{
			IDK handler = new IDv(this.cjd);
			string header = "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">\r\n  ";
			string callerId = c.tq(IHN.D);
			header += "<soap:Header>\r\n    <SdkClientVersion xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts\">9.0.9002.0</SdkClientVersion>\r\n";
			if (!AC.OJ(callerId))
			{
				header += "    <CallerId xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts\">" + callerId + "</CallerId>\r\n";
			}
			header += "  </soap:Header>\r\n";
			// The header leaves soap:Envelope open, so the incoming body must supply soap:Body and
			// the closing Envelope tag.
			body = header + body;
			url += "/web?SdkClientVersion=9.0.9002.0";
			IDe.Q(this.c, url, action, body, handler, this.cje);
		}
		catch (DY e)
		{
			throw;
		}
		finally
		{
			// This runs in finally, so the composed request is logged after success and failure
			// alike, at verbosity 3 or above.
			if (!AC.OJ(this.H))
			{
				if (this.j >= 3)
				{
					DA.f(this.H).x(3, AC.kL(requestFormat, new string[] { connectionId, body }));
				}
			}
		}
	}
}

}
