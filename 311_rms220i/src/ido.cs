/*
 * Operation sender for non-OAuth connections that builds its own WS-Security envelope header. Each
 * override reads the IHN.D caller id setting, prepends IDR.D's header for its operation to the
 * body, and hands the result to Send. Send posts it through IDe.g with an IDv handler and the
 * default application/soap+xml content type.
 */
using rms220i;namespace rms220i {





 internal   sealed class IDo : IDe
{
	protected internal   IDo(MwY settings, IIK parser, Cj context)   : base(settings, parser, context)
	{
	}


	public  override  void nW(string url, string body)
	{
		string callerId = this.c.tq(IHN.D);
		body = IDR.D(this.c, callerId, "Create", url, false) + body;
		this.Send("Create", url, body);
	}

	public  override  void nJ(string url, string body)
	{
		string callerId = this.c.tq(IHN.D);
		body = IDR.D(this.c, callerId, "Execute", url, false) + body;
		this.Send("Execute", url, body);
	}

	public  override  void ns(string url, string body)
	{
		string callerId = this.c.tq(IHN.D);
		body = IDR.D(this.c, callerId, "Delete", url, false) + body;
		this.Send("Delete", url, body);
	}

	public  override  void nO(string url, string body)
	{
		string callerId = this.c.tq(IHN.D);
		body = IDR.D(this.c, callerId, "Retrieve", url, false) + body;
		this.Send("Retrieve", url, body);
	}

	public  override  void nF(string url, string body)
	{
		string callerId = this.c.tq(IHN.D);
		body = IDR.D(this.c, callerId, "Update", url, false) + body;
		this.Send("Update", url, body);
	}

	public  override  void ny(string url, string body)
	{
		string callerId = this.c.tq(IHN.D);
		body = IDR.D(this.c, callerId, "RetrieveMultiple", url, false) + body;
		this.Send("RetrieveMultiple", url, body);
	}


	public  override  void nh(string url, string body)
	{
		string callerId = this.c.tq(IHN.D);
		// nh is the only override that asks IDR.D for the discovery-service action.
		body = IDR.D(this.c, callerId, "Execute", url, true) + body;
		this.Send("Execute", url, body);
	}

	private  void Send(string operation, string url, string envelope)
	{
		string connectionId = this.c.tq("connectionid");

		string requestFormat = "Decrypted Message [Connection:{0}][Request]\r\n{1}\r\n";

		try
		{
			IDK handler = new IDv(this.cjd);
			IDe.g(this.c, url, envelope, null, handler, this.cje);
		}
		catch (DY e)
		{
			throw;
		}
		finally
		{
			// Logging happens in finally, so the full envelope is written at verbosity 3 or above
			// whether the post succeeded or threw.
			if (!AC.OJ(this.H))
			{
				if (this.j >= 3)
				{
					DA.f(this.H).x(3, AC.kL(requestFormat, new string[] { connectionId, envelope }));
				}
			}
		}
	}
}

}
