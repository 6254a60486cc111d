/*
 * Sends organization-service operations after passing their bodies through IHD. Each override
 * builds its action URI with IDR.i and hands it to M. M splits the semicolon-separated
 * securitydata setting into three fields and builds an IHD from them plus the url, action and
 * body. It then replaces the body with the IHD.V output and posts it through IDe.g. For https URLs
 * the handler is IDv; otherwise it is IDL, which shares the encryptor. At verbosity 3 or above
 * with a log file, the unprocessed request is logged, and any DY error text is logged before the
 * error is rethrown.
 */
using rms220i;namespace rms220i {





using System.Security.Cryptography.X509Certificates;

 internal   sealed class IDb : IDe
{
	protected internal   IDb(MwY settings, IIK parser, Cj context)   : base(settings, parser, context)
	{
	}


	public  override  void nW(string url, string body)
	{
		string action = IDR.i("Create", false);
		this.M(url, action, body);
	}

	public  override  void nJ(string url, string body)
	{
		string action = IDR.i("Execute", false);
		this.M(url, action, body);
	}

	public  override  void ns(string url, string body)
	{
		string action = IDR.i("Delete", false);
		this.M(url, action, body);
	}

	public  override  void nO(string url, string body)
	{
		string action = IDR.i("Retrieve", false);
		this.M(url, action, body);
	}

	public  override  void nF(string url, string body)
	{
		string action = IDR.i("Update", false);
		this.M(url, action, body);
	}

	public  override  void ny(string url, string body)
	{
		string action = IDR.i("RetrieveMultiple", false);
		this.M(url, action, body);
	}


	public  override  void nh(string url, string body)
	{
		// Only nh passes true, which selects the Discovery service action instead of
		// IOrganizationService.
		string action = IDR.i("Execute", true);
		this.M(url, action, body);
	}

	private  void M(string url, string action, string body)
	{
		string loggedBody = AC.OC(body);
		string connectionId = this.c.tq("connectionid");
		string securityData = this.c.tq("securitydata");

		string securityField1 = "";
		string securityField2 = "";
		string securityField3 = "";
		if (!AC.OJ(securityData))
		{
			string[] s = AC.tz(securityData, ";");
			// Fewer than three parts leaves all three fields empty; any parts after the third are
			// ignored.
			if (!(s == null || s.Length < 3))
			{
				securityField1 = s[0];
				securityField2 = s[1];
				securityField3 = s[2];
			}
		}

		bool isHttps = IDe.N(url);
		string requestFormat = "Decrypted Message [Connection:{0}][Request]\r\n{1}\r\n";

		if (!AC.OJ(this.H) && this.j >= 3)
		{
			DA.f(this.H).x(3, AC.kL(requestFormat, new string[] { connectionId, loggedBody }));
		}

		IHD encryptor = new IHD(securityField1, securityField2, securityField3, url, action, body, isHttps, connectionId, this.H, this.j, c.tq("_persist_serverversion"));
		// The encryptor is built with the original body first, because body is overwritten with
		// its output here.
		body = encryptor.V();
		string error = "";
		try
		{
			IDK handler;
			if (isHttps)
			{
				handler = new IDv(this.cjd);
			}
			else
			{
				handler = new IDL(encryptor, this.cjd);
			}

			IDe.g(this.c, url, body, null, handler, this.cje);
		}
		catch (DY e)
		{
			error = AC.Fr(e);
			throw;
		}
		finally
		{
			if (!AC.OJ(this.H) && this.j >= 3)
			{
				if (!AC.OJ(error))
				{
					DA.f(this.H).x(3, AC.kL("Decrypted Message [Connection:{0}][Reponse]\r\n{1}\r\n", new string[] { connectionId, error }));
				}
			}
		}
	}
}

}
