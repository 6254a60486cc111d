/*
 * Builds the SOAP 1.2 WS-Addressing and WS-Security header used by IDo. i maps an operation to its
 * action URI, and R produces a creation and expiry timestamp pair. D fills the E template with the
 * timestamp, target url, security content, a fresh message GUID, the action and an optional caller
 * id. When a key and a key identifier are configured, SignTimestamp digests the timestamp and
 * embeds that digest in the F SignedInfo. It then signs the SignedInfo with the key and wraps both
 * in the x Signature element.
 */
using rms220i;namespace rms220i {

using System;


using System.Security.Cryptography;

 internal   sealed class IDR
{
	/// <summary>
	/// Millisecond precision with no zone; the K template appends the Z suffix to both times.
	/// </summary>
	private static string TimestampFormat = "yyyy-MM-dd'T'HH:mm:ss.fff";

	/// <summary>
	/// The SignedInfo section of the security header. {0} is the digest.
	/// </summary>
	 protected internal static String F = "<SignedInfo xmlns=\"http://www.w3.org/2000/09/xmldsig#\">" + "<CanonicalizationMethod Algorithm=\"http://www.w3.org/2001/10/xml-exc-c14n#\"></CanonicalizationMethod>" + "<SignatureMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#hmac-sha1\"></SignatureMethod>" + "<Reference URI=\"#_0\">" + "<Transforms>" + "<Transform Algorithm=\"http://www.w3.org/2001/10/xml-exc-c14n#\"></Transform>" + "</Transforms>" + "<DigestMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#sha1\"></DigestMethod>" + "<DigestValue>{0}</DigestValue>" + "</Reference>" + "</SignedInfo>";


	 /// <summary>
	 /// In this template, {0} is the SignedInfo, {1} the signature value, and {2} the SAML
	 /// assertion id used as the key identifier.
	 /// </summary>
	 protected internal static String x = "\n" + "<Signature xmlns=\"http://www.w3.org/2000/09/xmldsig#\">{0}\n" + "  <SignatureValue>{1}</SignatureValue>\n" + "  <KeyInfo>\n" + "    <o:SecurityTokenReference xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">\n" + "      <o:KeyIdentifier ValueType=\"http://docs.oasis-open.org/wss/oasis-wss-saml-token-profile-1.0#SAMLAssertionID\">{2}</o:KeyIdentifier>\n" + "    </o:SecurityTokenReference>\n" + "  </KeyInfo>\n" + "</Signature>";
	/// <summary>
	/// The <Envelope> element with the sequence defined as per-wsa sequence
	/// </summary>
	 protected internal static String E = "\n" + "<soap:Envelope xmlns:soap=\"http://www.w3.org/2003/05/soap-envelope\"\n" + "  xmlns:a=\"http://www.w3.org/2005/08/addressing\"\n" + "  xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" \n" + "  xmlns:wsse=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">\n" + "  <soap:Header>\n" + "    <a:Action soap:mustUnderstand=\"1\">\n" + "    {4}</a:Action>\n" + "    <SdkClientVersion xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts\">9.0.9002.0</SdkClientVersion>{5}\n" + "    <a:MessageID>\n" + "    urn:uuid:{3}</a:MessageID>\n" + "    <a:ReplyTo>\n" + "      <a:Address>\n" + "      http://www.w3.org/2005/08/addressing/anonymous</a:Address>\n" + "    </a:ReplyTo>\n" + "    <a:To soap:mustUnderstand=\"1\">\n" + "    {1}</a:To>\n" + "    <o:Security soap:mustUnderstand=\"1\"\n" + "    xmlns:o=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-secext-1.0.xsd\">{0}{2}\n" + "    </o:Security>\n" + "  </soap:Header>";


	/// <summary>
	/// The Timestamp element of soap header.
	/// </summary>
	 protected internal static String K = "<u:Timestamp xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\" u:Id=\"_0\">" + "<u:Created>{0}Z</u:Created>" + "<u:Expires>{1}Z</u:Expires>" + "</u:Timestamp>";


	 /// <summary>
	 /// Example: i("Create", false) yields an action ending in
	 /// Services/IOrganizationService/Create, while true switches the path to
	 /// Discovery/IDiscoveryService/.
	 /// </summary>
	 public static  string i(string operation, bool isDiscovery)
	{
		string r = "";
		if (isDiscovery)
		{
			r = "http://schemas.microsoft.com/xrm/" + "2011/Contracts/Discovery/IDiscoveryService/" + operation;
		}
		else
		{
			r = "http://schemas.microsoft.com/xrm/" + "2011/Contracts/Services/IOrganizationService/" + operation;
		}
		return r;
	}


	 public static  string D(MwY settings, string callerId, string operation, string url, bool isDiscovery)
	{
		string[] times = R();
		// A non-empty callerId is wrapped in a CallerId element on its own line; null becomes
		// empty, so placeholder {5} adds nothing.
		if (!AC.OJ(callerId))
		{
			callerId = "\n" + "    <CallerId xmlns=\"http://schemas.microsoft.com/xrm/2011/Contracts\">" + callerId + "</CallerId>";
		}

		if (callerId == null)
		{
			callerId = "";
		}

		string action = i(operation, isDiscovery);
		// Security content starts from the IHN.AP setting; the signature is appended only when
		// IHN.Vm does not match IHN.mh and both the IHN.AY key and the IHN.AW identifier settings
		// are present.
		string security = settings.tq(IHN.AP);

		string timestamp = string.Format(K, times[0], times[1]);

		if (!AC.tx(IHN.mh, settings.tq(IHN.Vm)))
		{
			if (!(AC.OJ(settings.tq(IHN.AY)) || AC.OJ(settings.tq(IHN.AW))))
			{
				security += SignTimestamp(timestamp, settings);
			}
		}
		// E closes only soap:Header, so the caller must append the body and the closing Envelope
		// tag.
		string envelope = string.Format(E, timestamp, url, security, Guid.NewGuid().ToString(), action, callerId);
		return envelope;
	}

	/// <summary>
	/// times[0] is the current moment and times[1] is the same DC after f(5), both formatted with
	/// TimestampFormat.
	/// </summary>
	public static string[] R()
	{
		string[] times = new string[2];

		DC now = DC.d();
		times[0] = now.L(TimestampFormat, true);
		now.f(5);
		times[1] = now.L(TimestampFormat, true);
		return times;
	}

	private static string SignTimestamp(string timestamp, MwY settings)
	{
		try
		{
			// The digest covers the exact timestamp text that is placed in the header, so both
			// must come from the same string.
			string digest = AC.Oz(Nt.i(AC.Ft(timestamp)));
			string signedInfo = string.Format(F, digest);
			string signature = AC.Oz(Nt.w(AC.Ft(signedInfo), AC.Fs(settings.tq(IHN.AY))));

			return string.Format(x, signedInfo, signature, settings.tq(IHN.AW));
		}
		catch (Exception e)
		{
			// Any failure while computing the digest or the signature surfaces as a CoreException
			// carrying the cause's text.
			throw IMv.H("CoreException", "A security token signature could not be generated. Error: {0}", new object[] { AC.Fr(e) });
		}
	}
}

}
