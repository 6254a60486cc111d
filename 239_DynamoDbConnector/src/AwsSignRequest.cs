/*
 * Builds a signed request URL for an Amazon web service from the context's inputs. Execute puts
 * the fixed fields and the caller's param_name/param_value pairs into one SortedList. The fixed
 * fields are the access key, signature version "1", a UTC timestamp and the API version. Both the
 * signed string and the query string follow that list's key order. The signed string is every key
 * followed at once by its value, with no separators. ComputeSignature takes an HMAC with SHA1 of
 * it, keyed by the secret key, and Base64-encodes the result. That result is appended as the last
 * query parameter, and the URL goes to the signedurl output.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.Common;

namespace DynamoDbConnector {
	/// <summary>
	/// Holds no fields, so each Execute call builds its own list and URL from scratch.
	/// </summary>
	internal class AwsSignRequest : ConnectorBase {

		/// <summary>
		/// Perform signature for string input data and Return
		/// </summary>
		/// <param name="data"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		private string ComputeSignature(string data, string key) {
			// The signer is set up only through these calls, in this order: the algorithm and key
			// strings first, then the data bytes, then E, and the bytes R returns are
			// Base64-encoded as the signature.
			HmacSigner signer = new HmacSigner();
			signer.N(10);
			signer.q("HMACAlgorithm=SHA1");
			signer.q((((("HMACKey=" + key) == null) ? ("HMACKey=") : ("HMACKey=" + key))));
			// Data is signed as UTF-8, so a non-ASCII value contributes its multibyte encoding to
			// the hash.
			byte[] bytes = System.Text.Encoding.UTF8.GetBytes(data);
			signer.I(bytes);
			signer.E();
			byte[] hash = signer.R();
			return System.Convert.ToBase64String(hash);
		}
		
		/// <summary>
		/// Concatenate the given container 
		/// </summary>
		/// <param name="parameters"></param>
		/// <returns></returns>
		private string BuildQueryString(System.Collections.SortedList parameters) {
			// Entries are joined in the list's sorted order with "&" only between them, so keys a
			// and b give "a=…&b=…"; keys are used as they are and only values go through yb.
			string query = "";
			int i;
			for (i = 0; (i < parameters.Count); i++) {
				if (!query.Equals("")) {
					query += "&";
				}
				string key = parameters.GetKey(i).ToString();
				string value = parameters[key].ToString();
				try {
					// If yb throws, the exception is dropped and the unprocessed value is used for
					// this entry.
					value = ConnectorUtils.yb(value);
				} 
				catch (System.Exception) {
				}
				query += key + "=" + value;
			}
			return query;
		}
		
		/// <summary>
		/// Aws signing function 
		/// </summary>
		public string GetDescriptor() {
			// The input names listed here (url, accesskey, secretkey, version, param_name#,
			// param_value#) are the ones Execute reads; timeout defaults to 60.
			string description = "<rsb:info desc='Signs and returns the signature necessary for accessing Amazon web services.'>" + AmazonItemSearch.NamespaceDeclaration + "<input name=url             desc='The service URL.' required=true /><input name=accesskey       desc='The access key for the amazon account.' required=true source='aws_accesskey' /><input name=secretkey       desc='The secret key for the amazon account.' required=true source='aws_secretkey' /><input name=version         desc='The API Version.' required=true /><input name=param_name#     desc='The parameter names to be passed.' required=true /><input name=param_value#    desc='The parameter values to be passed.' required=true /><input name='timeout'           desc='Timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' /><input name='proxy_server'      desc='IP Address or host name of the proxy server used for the request.' source='proxy_server' /><input name='proxy_auto'        desc='Whether or not Proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' /><input name='proxy_port'        desc='Port number of the proxy server.' source='proxy_port' /><input name='proxy_user'        desc='User ID used to authenticate with the proxy server.' source='proxy_user' /><input name='proxy_password'    desc='Password used to authenticate with the proxy server.' source='proxy_password' /><input name='proxy_authscheme'  desc='The proxy server's authentication scheme.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' /><input name='proxy_authtoken'   desc='The proxy authentication token.' /><input name='proxy_ssltype'     desc='The proxy server's SSL type.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/><output name=signedurl      desc='The complete URL, including the signature.' /></rsb:info>";

			return description;
		}
		
		/// <summary>
		/// Entry point of the component 
		/// </summary>
		public void Execute(RequestContext context) {
			if (ConnectorUtils.IsPlatformHttpClientUnsupported()) {
				ConnectorUtils.ApplyPlatformHttpClient(context,null);
				}

			// Both counts are compared before any pair is read, so the name at each index always
			// pairs with the value at the same index.
			int len_name = context.QJ("param_name");
			int len_val = context.QJ("param_value");

			if (len_name != len_val) {
				throw ErrorFactory.j("SignException", "The number of input parameter names (param_name) must match the number of parameter values (param_value)", new object[0]);
				
			}

			string s_url = context.Qc("url") + "?";
			SortedList parameters = new SortedList();
			// SortedList.Add throws ArgumentException on a duplicate key, so a param_name equal to
			// one of these four fixed keys, or a repeated name, fails the whole call.
			parameters.Add("AWSAccessKeyId", context.Qc("accesskey"));
			parameters.Add("SignatureVersion", "1");
			// Invariant culture keeps the digits and separators the same in every locale; the
			// pattern gives UTC time to milliseconds with a literal T and a trailing Z.
			parameters.Add("Timestamp", System.DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.fffZ", System.Globalization.CultureInfo.InvariantCulture));
			parameters.Add("Version", context.Qc("version"));

			for ( int i = 0; i < len_name; i++) {
				string n = context.QY("param_name", i);
				string v = context.QY("param_value", i);
				parameters.Add( n , v );
			}

			string signed_data = "";
						
			// Example: entries a=1 and b=2 add "a1b2"; the values here are raw, unlike those in
			// the query string built next.
			for ( int i = 0; i < parameters.Count ; i++ ) {
				string k = parameters.GetKey(i).ToString();
				string v = parameters[k].ToString();
				signed_data += (k+v);
			}

			s_url += BuildQueryString(parameters);

			// If computing or processing the signature throws, the URL is still written, but
			// without a Signature parameter.
			try {
				s_url += ("&Signature=" + ConnectorUtils.yb(ComputeSignature(signed_data , context.Qc("secretkey"))));
			} catch (System.Exception) {}
			
			context.QT("signedurl",s_url);
			context.Qh("Complete Url For Amazon", null);
		}


	}
}
