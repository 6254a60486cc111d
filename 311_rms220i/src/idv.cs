/*
 * Response handler that feeds the collected response text to its IIK parser. rz never returns a
 * fault: when text was captured, it throws under the BadContextToken title or as a CoreException;
 * otherwise it returns null.
 */
using rms220i;namespace rms220i {




 internal   sealed class IDv : IDK
{
	private string responseText;

	public   IDv(IIK parser)   : base(parser)
	{
		this.F = null;
	}

	public  override  DY rz()
	{
		if (!AC.OJ(responseText))
		{
			string message = IDe.a(responseText);
			string faultCode = IDe.Q(responseText);
			if (AC.OJ(message))
			{
				message = responseText;
			}
			if (AC.tx(faultCode, "a:BadContextToken"))
			{
				throw IMv.H("The security context token is expired or is not valid", message, new object[0]);
			}
			throw IMv.H("CoreException", message, new object[0]);
		}
		return null;
	}


	public  override  void G(int id)
	{
	}

	public  override  void C(int id)
	{
	}

	public  override  void J(int id, long position, int count, byte[] data)
	{
		base.J(id, position, count, data);

		// Only events with id 1 are parsed; a DY from the parser is stored in F instead of
		// propagating.
		if (id == 1)
		{
			try
			{
				if (V != null)
				{
					responseText = abc.v();

					V.Y(responseText);
				}
			}
			catch (DY e)
			{
				F = e;
			}
		}
	}
}

}
