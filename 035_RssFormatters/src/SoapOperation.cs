/*
 * Sends a SOAP request and extracts values from the reply, or only does the extraction when a
 * ready response is supplied. Exec either takes SoapMessage as the body or assembles one in a
 * SoapEnvelopeBuilder from envelope namespace, header and body inputs. It then sends the body
 * through an HttpSender created from the same context and hands the response text, along with the
 * xPath:* mappings, back to the builder. The only validation Exec performs is that each XPath list
 * and its value list have equal counts.
 */
using System;
using MelmeTro;

namespace RssFormatters
{
	/// <summary>
	/// Builds a soap message.
	/// </summary>
	internal class SoapOperation : MelmeTro.RSBOperation
	{
		/// <summary>
		/// Returns descriptive markup only. Its precedence notes match Exec: SoapResponse overrides
		/// SoapMessage, which overrides the envelope, header and body XPath/value inputs.
		/// </summary>
		public string Info()
		{
			TextBuilder sb = new TextBuilder();
			sb.vf("<rsb:info desc='Builds a soap message and parses the response.'>");
			sb.vf("<ns prefix=soap name=http://www.rssbus.com/ns?SoapOps/v1/>");
			sb.vf("<input name='envelopeNamespaceAttribute#' desc='Adds a SOAP envelope namespace attribute to the request.' />");
			sb.vf("<input name='envelopeNamespaceValue#'     desc='Adds a SOAP envelope namespace value to the request.' />");
			sb.vf("<input name='headerXPath#'                desc='Adds a SOAP header element to the request. Note, to add attributes use XPath@Attribute syntax. Note, headerXPath and HeaderValue must contian the same number of values.' />");
			sb.vf("<input name='headerValue#'                desc='Adds a SOAP header element to the request. Note, to add attributes use XPath@Attribute syntax. Note, headerXPath and HeaderValue must contian the same number of values.' />");
			sb.vf("<input name='bodyXPath#'                  desc='Adds a SOAP body element to the request. Note, to add attributes use XPath@Attribute syntax. Note, bodyXPath and bodyValue must contian the same number of values.' />");
			sb.vf("<input name='bodyValue#'                  desc='Adds a SOAP body element to the request. Note, to add attributes use XPath@Attribute syntax. Note, bodyXPath and bodyValue must contian the same number of values.' />");
			sb.vf("<input name='SoapMessage' desc='SOAP message body to send in the HTTP message.  Envelope, Header, and Body XPath/Values will be ignored.'/>");
			sb.vf("<input name='SoapResponse' desc='SOAP message body received from a SOAP service. SoapMessage, Envelope, Header, and Body XPath/Values will be ignored.' />");
			sb.vf("<input name='xPath:*'              desc='XPath of items you wish to return, and the name you wish to assign to that xpath. (Note, if GetAllRepeatedElements is true, you do not need to set xPath for those elements.)' />");
			sb.vf("<input name=getAllRepeatedElements desc='Returns all the elements under the repeated element.' values='TRUE,FALSE' default='TRUE' />");
			sb.vf("<input name=repeatedxPath          desc='The root of the repeated xpath element.' />");
			sb.vf("<input name=URL                    desc='URL to send the soap message to.'  req=true/>");
			sb.vf("<input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");
			sb.vf("<input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' />");
			sb.vf("<input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />");
			sb.vf("<input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' />");
			sb.vf("<input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' />");
			sb.vf("<input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' />");
			sb.vf("<input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />");
			sb.vf("<input name='proxy_authtoken'   desc='The proxy authentication token.' />");
			sb.vf("<input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");
			sb.vf("<input name='firewall_server'   desc='IP Address or host name of the firewall.' source='firewall_host' />");
			sb.vf("<input name='firewall_port'     desc='Port number of the firewall.' source='firewall_port' />");
			sb.vf("<input name='firewall_user'     desc='User ID used to authenticate with the firewall.' source='firewall_user' />");
			sb.vf("<input name='firewall_password' desc='Password used to authenticate with the firewall.' source='firewall_password' />");
			sb.vf("<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
			sb.vf("<input name=header:name#            desc='The name for each custom header to pass with the request.' />");
			sb.vf("<input name=header:value#           desc='The value for each custom header to pass with the request.' />");
			sb.vf("<input name=sslcert             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thunbprint or the SHA1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>");
			sb.vf("<input name=method       desc='Sets the type of method to use for HTTP.' values='GET,POST,PUT,PATCH,DELETE,UPLOAD' default='POST' />");
			sb.vf("<input name=contenttype  desc='HTTP header Content-Type of the message.' default='text/xml;charset=UTF-8' />");
			sb.vf("<input name=RecordToFile desc='Records the HTTP data transfered to and from the server.' />");
			sb.vf("<input name='ShowRequest'  desc='Outputs the Soap Request' default='FALSE' />");
			sb.vf("<input name='ShowResponse' desc='Outputs the Soap Response' default='FALSE' />");
			sb.vf("</rsb:info>");
			String info = sb.ToString();
			return info;
		}

		/// <summary>
		/// The builder is created before branching because it is used to produce the request body
		/// through x and also receives the final call to i in both branches.
		/// </summary>
		public void Exec(MelmeTro.RSBContext rsbContext)
		{
			SoapEnvelopeBuilder soapClient = new SoapEnvelopeBuilder(rsbContext);
			String response = "";

			HashAccumulator hParams;
			// A supplied SoapResponse skips the whole HTTP exchange, including creation of the
			// HttpSender and the count checks.
			if (FormatterHelpers.Ve(rsbContext.GetInput("SoapResponse")))
			{
				// Created from the operation's context; the body, URL and content type are then
				// set on it explicitly below.
				var httpClient = new HttpSender(rsbContext);
				if (FormatterHelpers.Ve(rsbContext.GetInput("SoapMessage")))
				{
					// Counts are compared before anything is added to the builder, so a mismatch
					// throws RSBException before the builder receives any header or body pair.
					// Each XPath is paired with the value at the same index.
					if (rsbContext.GetInputCount("headerXPath") != rsbContext.GetInputCount("headerValue"))
					{
						throw new RSBException("Invalid input", "You must specify an equal number of 'headerXPath' and 'headerValue'.");
					}

					if (rsbContext.GetInputCount("bodyXPath") != rsbContext.GetInputCount("bodyValue"))
					{
						throw new RSBException("Invalid input", "You must specify an equal number of 'bodyXPath' and 'bodyValue'.");
					}

					// Each envelopeNamespace:name attribute contributes the text after the colon
					// as a prefix; for example, envelopeNamespace:ns1 passes ns1 and that input's
					// value to soapClient.y.
					System.String[] attrs = rsbContext.GetInputItem().ListAttrs("envelopeNamespace:*");

					foreach (var attr in attrs)
					{
						String prefix = attr.Substring("envelopeNamespace:".Length);
						soapClient.y(prefix, rsbContext.GetInput(attr));
					}

					if (rsbContext.GetInputCount("headerXPath") > 0)
					{
						for (int i = 0; i < rsbContext.GetInputCount("headerXPath"); i++)
						{
							soapClient.T(rsbContext.GetInput("headerXPath", i), rsbContext.GetInput("headerValue", i));
						}
					}

					if (rsbContext.GetInputCount("bodyXPath") > 0)
					{
						for (int i = 0; i < rsbContext.GetInputCount("bodyXPath"); i++)
						{
							soapClient.F(rsbContext.GetInput("bodyXPath", i), rsbContext.GetInput("bodyValue", i));
						}
					}

					// soapClient.x() is called once for this output and again for the body.
					// Soap_Request is set only when FormatterHelpers.B, given ShowRequest and
					// false, returns true.
					if (FormatterHelpers.B(rsbContext.GetInput("ShowRequest"), false) == true)
					{
						rsbContext.SetOutput("Soap_Request", soapClient.x());
					}
					httpClient.SetBody(soapClient.x());
				}
				else
				{
					if (FormatterHelpers.B(rsbContext.GetInput("ShowRequest"), false) == true)
					{
						rsbContext.SetOutput("Soap_Request", rsbContext.GetInput("SoapMessage"));
					}
					httpClient.SetBody(rsbContext.GetInput("SoapMessage"));
				}
				// The URL input is set on the sender explicitly, after the body.
				httpClient.SetUrl(rsbContext.GetInput("URL"));


				// FormatterHelpers.l receives the contenttype input and text/xml;charset=UTF-8,
				// the same default that Info declares.
				String cType = FormatterHelpers.l(rsbContext.GetInput("contenttype"), "text/xml;charset=UTF-8");
				httpClient.SetContentType(cType);

				// Send is called without choosing a verb here, so the request uses whatever method
				// the sender already holds.
				httpClient.Send();

				if (FormatterHelpers.B(rsbContext.GetInput("ShowResponse"), false) == true)
				{
					rsbContext.SetOutput("Soap_Response", httpClient.GetResponseText());
				}

				// GetResponseText is read again after the optional Soap_Response output; both
				// reads happen after Send has returned.
				response = httpClient.GetResponseText();
			}
			else
			{
				// The supplied response is passed through FormatterHelpers.l with an empty string
				// as the second argument.
				response = FormatterHelpers.l(rsbContext.GetInput("SoapResponse"), "");
			}

			// repeatedxPath goes through l with an empty string, and getAllRepeatedElements
			// through B with true, matching the TRUE default in Info.
			String repeatedElements = FormatterHelpers.l(rsbContext.GetInput("repeatedxPath"), "");
			bool getAllRepeatedElements = FormatterHelpers.B(rsbContext.GetInput("getAllRepeatedElements"), true);
			System.String[] paraAttrs = rsbContext.GetInputItem().ListAttrs("xPath:*");
			hParams = new HashAccumulator();
			// The mapping is inverted relative to the input name: the XPath value is passed first
			// and the name after xPath: second. For example, xPath:title=/a/b passes /a/b and then
			// title to hParams.j.
			foreach (var attr in paraAttrs)
			{
				hParams.j(rsbContext.GetInput(attr), attr.Substring("xPath:".Length));
			}

			// Runs in both branches, with the response text, the mappings, the repeated root and
			// the flag passed to soapClient.i.
			soapClient.i(response, hParams, repeatedElements, getAllRepeatedElements);
		}
	}
}
