/*
 * Deletes one record through the Organization service's Delete operation. Oz applies IHN.V to four
 * keys, then c reads the id and entity name, rejects either one when empty, and escapes both into
 * the Delete envelope. The body is built before the try block, so its CoreExceptions are not
 * wrapped again. IG writes a success flag, or an error code and message, then calls te.
 */
using System;
using System.Runtime.CompilerServices;
using rms220i;

namespace rms220i {
internal class IHw : ItA, RY, ItN
{
	protected internal string R = "";
	/// <summary>
	/// Holds the entity name and hides the inherited v. Code here reaches the inherited one as
	/// base.v, and subclasses reach it by casting to ItA.
	/// </summary>
	protected internal string v = "";
	public string Fl()
	{
		string result = "";
		return result;
	}
	public void Oz(MxH input)
	{
		base.T(input);
		rms220i.IHN.V(rms220i.IHN.Q, base.v);
		rms220i.IHN.V("_persist_serverversion", base.v);
		rms220i.IHN.V(rms220i.IHN.AU, base.v);
		rms220i.IHN.V(rms220i.IHN.e, base.v);
		string requestBody = this.c();
		try
		{
			IDe client = this.IC(this.H());
			client.ns(base.v.tq(rms220i.IHN.Q) + "/XRMServices/2011/Organization.svc", requestBody);
		}
		catch (DY ex)
		{
			throw;
		}
		catch (Exception ex)
		{
			throw IMv.H("CoreException", MqD.w(ex), new object[0]);
		}
	}
	protected internal virtual IDe IC(IIK key)
	{
		IDe result = IDe.w(base.v, key, base.M);
		return result;
	}
	protected internal virtual IIK H()
	{
		IIK result = IIK.w(this);
		return result;
	}
	protected internal virtual string c()
	{
		this.R = base.v.tq(rms220i.IHN.AU);
		if (AC.OJ(this.R))
		{
			throw IMv.H("CoreException", "The Id attribute is null or empty", new object[0]);
		}
		this.v = base.v.tq(rms220i.IHN.e);
		if (AC.OJ(this.v))
		{
			throw IMv.H("CoreException", "The EntitySet attribute is null or empty", new object[0]);
		}
		string template = rms220i.IHw.DeleteEnvelope;
		string entityName = this.v;
		string[] array = new string[2];
		// XML-escaping keeps special characters in the name or id from breaking the envelope; for
		// example "a&b" becomes "a&amp;b".
		array[0] = System.Security.SecurityElement.Escape(entityName);
		array[1] = System.Security.SecurityElement.Escape(this.R);
		return AC.kL(template, array);
	}
	public void IG(object response)
	{
		IIv item = (IIv)response;
		if (item.a)
		{
			base.i.hr("success", "true");
		}
		else
		{
			base.i.hr("success", "false");
			base.i.hr("errorcode", item.p);
			base.i.hr("errormessage", item.x);
		}
		base.i.te();
	}
	private static string DeleteEnvelope = "\n  <soap:Body>\n      <Delete xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts/Services\">\n        <entityName>{0}</entityName>\n        <id>{1}</id>\n      </Delete>\n   </soap:Body>\n</soap:Envelope>";
}
}
