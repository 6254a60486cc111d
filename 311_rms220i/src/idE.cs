/*
 * Shared SOAP transport for the organization-service senders. The factories w and U pick IDu when
 * the auth scheme read from settings matches OAuth, and otherwise IDb or IDo; each sender ends in
 * a call to g or Q. The posting methods d, h, g and Q first write url, charset, content type, pool
 * key and fault XPaths into the caller's settings object, so that object changes on every call. On
 * failure, a and Q(string) pull the fault reason and subcode out of the response XML to build the
 * thrown error.
 */
using rms220i;namespace rms220i {

using System;



using System.Security.Cryptography;
using System.Security;
using System.Security.Cryptography.X509Certificates;
using System.Data.CData.DynamicsCRM;





 internal   abstract class IDe
{
	protected internal MwY c;
	protected internal IIK cjd;
	protected internal Cj cje;

	/// <summary>
	/// Log file and verbosity; request and error logging in the subclasses needs a log file and a j
	/// of at least 3.
	/// </summary>
	protected internal string H;
	protected internal int j;


	public abstract void nW(string url, string body);

	public abstract void nJ(string url, string body);

	public abstract void ns(string url, string body);

	public abstract void nO(string url, string body);

	public abstract void nF(string url, string body);

	public abstract void ny(string url, string body);


	public abstract void nh(string url, string body);

	protected internal   IDe(MwY settings, IIK parser, Cj context)
	{
		this.c = settings;
		this.cje = context;
		this.cjd = parser;

		try
		{
			H = settings.tq("logfile");
			j = AC.R(settings.tq("verbosity"), 0);
		}
		catch (DY e)
		{
			H = null;
			j = 0;
		}
	}

	public static IDe w(MwY settings, IIK parser, Cj context)
	{
		string authScheme = null;
		try
		{
			authScheme = settings.tq("");
		}
		catch (DY e1)
		{
		}

		// A DY while reading the scheme leaves it null, which falls through to IDb.
		if (!AC.OJ(authScheme) && AC.tx(authScheme, "OAuth"))
		{
			return new IDu(settings, parser, context);
		}
		else
		{
			return new IDb(settings, parser, context);
		}
	}

	/// <summary>
	/// Same choice as w, but the non-OAuth fallback is IDo, which builds its own envelope header
	/// through IDR.D.
	/// </summary>
	public static IDe U(MwY settings, IIK parser, Cj context)
	{
		string authScheme = null;
		try
		{
			authScheme = settings.tq("");
		}
		catch (DY e1)
		{
		}

		if (!AC.OJ(authScheme) && AC.tx(authScheme, "OAuth"))
		{
			return new IDu(settings, parser, context);
		}
		else
		{
			return new IDo(settings, parser, context);
		}
	}

	/// <summary>
	/// Fetches url with a parser-less IDv and decodes the collected response with the IHN.VR
	/// charset, or utf-8 when that is unset; any exception from the call, or an empty result,
	/// becomes a CoreException.
	/// </summary>
	public static string d(MwY settings, string url)
	{
		string r = "";
		string charset = settings.tq(IHN.VR);
		if (AC.OJ(charset))
		{
			charset = "utf-8";
		}

		settings.bt("url", url);
		settings.bt("charset", charset);

		Hv request = new Hv(settings);
		IDv handler = new IDv(null);
		HN client = new HN(request, false);
		client.U(handler);
		try
		{
			client.H();
		}
		catch (Exception e2)
		{
			throw IMv.H("CoreException", AC.Fr(e2), new object[0]);
		}
		finally
		{
			client.u();
		}

		r = handler.N(charset);
		if (AC.OJ(r))
		{
			throw IMv.H("CoreException", "Data could not be obtained from {0}", new object[] { url });
		}

		return r;
	}

	/// <summary>
	/// Posts body and returns the handler.N() text; unlike g, it takes any Hb, builds an IDv when
	/// handler is null, and catches every exception type.
	/// </summary>
	public static string h(MwY settings, string url, string body, string contentType, Hb handler, string logFile, int verbosity, Cj context)
	{
		string r = "";

		settings.bt("url", url);
		settings.bt("charset", "utf-8");

		// OAuth connections are pooled by access token; others are pooled by user and forced to
		// basic auth.
		string authScheme = settings.tq("");
		if (!AC.OJ(authScheme) && AC.tx(authScheme, "OAuth"))
		{
			settings.bt("connectionpoolkey", settings.tq("oauthaccesstoken"));
		}
		else
		{
			settings.bt("connectionpoolkey", settings.tq("user"));
			settings.bt("authscheme", "basic");
		}

		if (AC.OJ(contentType))
		{
			settings.bt("contenttype", "application/soap+xml");
		}
		else
		{
			settings.bt("contenttype", contentType);
		}

		// Index 0 points at the OrganizationServiceFault detail and index 1 at the SOAP fault
		// subcode and reason.
		settings.Ot("errorcodepath", "/Envelope/Body/Fault/Detail/OrganizationServiceFault/ErrorCode", 0);
		settings.Ot("errorcodepath", "/Envelope/Body/Fault/Code/Subcode/Value", 1);
		settings.Ot("errormessagepath", "/Envelope/Body/Fault/Detail/OrganizationServiceFault/Message", 0);
		settings.Ot("errormessagepath", "/Envelope/Body/Fault/Reason/Text", 1);

		Hv request = new Hv(settings);
		request.Na(contentType);
		request.NT(true);
		request.ae("o:Password");

		AddCookies(context, request);


		if (handler == null)
		{
			handler = new IDv(null);
		}

		HN client = new HN(request);
		client.K(body);
		client.U((Ht)handler);
		try
		{
			client.e();
		}
		catch (Exception e2)
		{
			r = handler.N();
			if (!AC.OJ(r))
			{
				// a returns an empty string only when parsing throws, and in that case the raw
				// response becomes the message.
				string message = a(r);
				string faultCode = Q(r);
				if (AC.OJ(message))
				{
					message = r;
				}

				if (!AC.OJ(logFile))
				{
					if (verbosity >= 3)
					{
						DA.f(logFile).x(3, AC.kL("Post Envelope [Response Error]{0}", new string[] { r }));
					}
				}
				// A BadContextToken subcode is reported under its own title instead of
				// CoreException.
				if (AC.tx(faultCode, "a:BadContextToken"))
				{
					throw IMv.H("The security context token is expired or is not valid", message, new object[0]);
				}
				throw IMv.H("CoreException", message, new object[0]);
			}

			throw IMv.H("CoreException", AC.Fr(e2), new object[0]);
		}
		finally
		{
			client.u();
		}

		// Reached only on success: client.x() goes to ItA.w with the context before the response
		// is read.
		ItA.w(context, client.x());
		r = handler.N();
		return r;
	}

	/// <summary>
	/// Like h, but returns nothing and needs an IDK; only DY is caught, and other exceptions pass
	/// through after client.u().
	/// </summary>
	public static void g(MwY settings, string url, string body, string contentType, IDK handler, Cj context)
	{
		settings.bt("url", url);

		string authScheme = settings.tq("");
		if (!AC.OJ(authScheme) && AC.tx(authScheme, "OAuth"))
		{
			settings.bt("connectionpoolkey", settings.tq("oauthaccesstoken"));
		}
		else
		{
			settings.bt("connectionpoolkey", settings.tq("user"));
			settings.bt("authscheme", "basic");
		}
		settings.bt("charset", "utf-8");
		if (AC.OJ(contentType))
		{
			settings.bt("contenttype", "application/soap+xml");
		}
		else
		{
			settings.bt("contenttype", contentType);
		}

		settings.Ot("errorcodepath", "/Envelope/Body/Fault/Detail/OrganizationServiceFault/ErrorCode", 0);
		settings.Ot("errorcodepath", "/Envelope/Body/Fault/Code/Subcode/Value", 1);
		settings.Ot("errormessagepath", "/Envelope/Body/Fault/Detail/OrganizationServiceFault/Message", 0);
		settings.Ot("errormessagepath", "/Envelope/Body/Fault/Reason/Text", 1);

		Hv request = new Hv(settings);

		AddCookies(context, request);

		HN client = new HN(request);
		client.K(body);
		client.U(handler);
		try
		{
			client.e();
		}
		catch (DY e2)
		{
			// The handler gets the first chance to raise a fault-derived error; IDv.rz throws on
			// its own when it holds response text, so a null here means no text was captured.
			DY rex = handler.rz();
			if (rex != null)
			{
				throw rex;
			}

			throw new DY("CoreException", AC.Fr(e2), e2);
		}
		finally
		{
			client.u();
		}

		ItA.w(context, client.x());
	}

	/// <summary>
	/// Variant of g for the OAuth endpoint: it uses text/xml content, a SOAPAction header, and
	/// Bearer plus the access token passed to request.S; with OAuth, an empty token fails before
	/// any request is made.
	/// </summary>
	public static void Q(MwY settings, string url, string soapAction, string body, IDK handler, Cj context)
	{
		settings.bt("url", url);

		string authScheme = settings.tq("");
		if (!AC.OJ(authScheme) && AC.tx(authScheme, "OAuth"))
		{
			string accessToken = settings.tq("oauthaccesstoken");
			if (AC.OJ(accessToken))
			{
				throw IMv.H("CoreException", "The Access Token has been missed for connection.", new object[0]);
			}
			settings.bt("connectionpoolkey", settings.tq("oauthaccesstoken"));
		}
		else
		{
			settings.bt("connectionpoolkey", settings.tq("user"));
			settings.bt("authscheme", "basic");
		}
		settings.bt("charset", "utf-8");
		settings.bt("contenttype", "text/xml; charset=utf-8");

		settings.Ot("errorcodepath", "/Envelope/Body/Fault/Detail/OrganizationServiceFault/ErrorCode", 0);
		settings.Ot("errorcodepath", "/Envelope/Body/Fault/Code/Subcode/Value", 1);
		settings.Ot("errormessagepath", "/Envelope/Body/Fault/Detail/OrganizationServiceFault/Message", 0);
		settings.Ot("errormessagepath", "/Envelope/Body/Fault/Reason/Text", 1);

		Hv request = new Hv(settings);
		request.d("SOAPAction", soapAction);
		request.S("Bearer " + settings.tq("oauthaccesstoken"));
		request.Tc(url);

		AddCookies(context, request);

		HN client = new HN(request);
		client.K(body);
		client.U(handler);
		try
		{
			client.e();
		}
		catch (DY e2)
		{
			DY rex = handler.rz();
			if (rex != null)
			{
				throw rex;
			}

			throw new DY("CoreException", AC.Fr(e2), e2);
		}
		finally
		{
			client.u();
		}

		ItA.w(context, client.x());
	}

	/// <summary>
	/// Null counts as not https; lowercasing and trimming first let leading spaces and an uppercase
	/// scheme still match.
	/// </summary>
	protected internal static bool N(string url)
	{
		url = url == null ? "" : url.ToLower();
		return url.Trim().StartsWith("https://");
	}


	private static void AddCookies(Cj context, Hv request)
	{
		if (context == null)
		{
			return;
		}

		zq session = context.Vb();
		if (session == null)
		{
			return;
		}

		Itu cookieStore = (Itu)session.yI("cookie");
		if (cookieStore != null)
		{
			MsK cookies = cookieStore.q;
			MsR keys = cookies.B();
			while (keys.kA())
			{
				string key = (string)keys.kG();
				object entry = cookies.i(key);
				// A string entry adds one cookie, an MsC adds one cookie per element under the
				// same key, and other entry types are skipped.
				if (entry is string)
				{
					request.N(key, (string)entry);
				}
				else if (entry is MsC)
				{
					MsC values = (MsC)entry;
					for (int index = 0; index < values.a(); index++)
					{
						string value = (string)values.L(index);
						request.N(key, value);
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the SOAP fault reason prefixed with Server reported error, the whole response when
	/// no reason exists, or empty if loading throws; the document is disposed in every case.
	/// </summary>
	public static string a(string response)
	{
		DFC document = new DFC();
		try
		{
			document.Gd("ResolveXPathOnSet=true");
			document.GQ(response);
			if (document.GV("/Envelope/Body/Fault/Reason/Text"))
			{
				document.Y("/Envelope/Body/Fault/Reason/Text");
				return "Server reported error: " + document.H();
			}
			else
			{
				return response;
			}
		}
		catch (Exception)
		{
			return "";
		}
		finally
		{
			document.Dispose();
		}
	}

	/// <summary>
	/// Same pattern as a, but for the fault subcode, which is returned without a prefix.
	/// </summary>
	public static string Q(string response)
	{
		DFC document = new DFC();
		try
		{
			document.Gd("ResolveXPathOnSet=true");
			document.GQ(response);
			if (document.GV("/Envelope/Body/Fault/Code/Subcode/Value"))
			{
				document.Y("/Envelope/Body/Fault/Code/Subcode/Value");
				return document.H();
			}
			else
			{
				return response;
			}
		}
		catch (Exception)
		{
			return "";
		}
		finally
		{
			document.Dispose();
		}
	}
}

}
