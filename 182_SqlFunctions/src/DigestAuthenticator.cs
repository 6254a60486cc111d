/*
 * Builds HTTP Digest Authorization header values. SetCredentials and SetRequest supply the user,
 * password, method, URI and body; ParseChallenge reads realm, nonce, opaque, algorithm and qop
 * from a challenge string; BuildAuthorizationHeader formats them together with the response hash
 * from ComputeResponse. ParseChallenge must run before BuildAuthorizationHeader, which returns an
 * empty string until a nonce is known. The nonce count lives in the instance and rises with each
 * header built while a qop is in use; Reset, and therefore every new challenge, sets it back to
 * zero.
 */
using System;
namespace SqlFunctions
{
	internal sealed class DigestAuthenticator
	{
		private string realm;
		private string qop;
		private string nonce;
		private string opaque;
		private string algorithm;
		private string clientNonce;
		private int nonceCount;
		private string userName;
		private string password;
		private string uri;
		private string method;
		private byte[] body;
		/// <summary>
		/// Clears only challenge-derived state, so credentials and request data survive; this is
		/// why ParseChallenge can call it.
		/// </summary>
		public void Reset()
		{
			this.realm = "";
			this.qop = "";
			this.nonce = "";
			this.opaque = "";
			this.algorithm = "MD5";
			this.clientNonce = "";
			nonceCount = 0;
		}
		public void InitializeState()
		{
			this.Reset();
			userName = "";
			password = "";
			this.uri = "";
			this.method = "";
			body = new byte[0];
		}
		public DigestAuthenticator()
		{
			this.realm = "";
			this.qop = "";
			this.nonce = "";
			this.opaque = "";
			this.algorithm = "MD5";
			this.clientNonce = "";
			this.nonceCount = 0;
			this.userName = "";
			this.password = "";
			this.uri = "";
			this.method = "";
			this.body = new byte[0];
			this.InitializeState();
		}
		public void SetCredentials(string user, string secret)
		{
			userName = user;
			password = secret;
		}
		public void SetRequest(string requestMethod, string requestUri, byte[] requestBody)
		{
			this.method = requestMethod;
			this.uri = requestUri;
			body = requestBody;
			if (body == null)
			{
				body = new byte[0];
			}
		}
		public void ParseChallenge(string challenge)
		{
			this.Reset();
			this.qop = DigestAuthenticator.GetParameter(challenge, "qop");
			this.algorithm = DigestAuthenticator.GetParameter(challenge, "algorithm");
			if (this.algorithm.Length == 0)
			{
				this.algorithm = "MD5";
			}
			this.realm = DigestAuthenticator.GetParameter(challenge, "realm");
			this.nonce = DigestAuthenticator.GetParameter(challenge, "nonce");
			this.opaque = DigestAuthenticator.GetParameter(challenge, "opaque");
			// From a comma-separated qop list, the first auth or auth-int entry is kept. For a
			// list that has neither, such as auth-conf alone, qop ends up empty, and the header
			// and the response both use the form without nc and cnonce.
			if (this.qop.Length > 0)
			{
				string[] options = ByteArrayUtils.lX(this.qop, ",", true);
				this.qop = "";
				for (int index = 0; index < options.Length; index++)
				{
					if (options[index].Equals("auth") || options[index].Equals("auth-int"))
					{
						this.qop = options[index];
						break;
					}
				}
			}
			// When a usable qop is present, a client nonce is made by hashing the challenge fields
			// together with the current Unix time in milliseconds, so two parses of the same
			// challenge give different values.
			if (this.qop.Length > 0 && !this.clientNonce.StartsWith("*"))
			{
				this.clientNonce = string.Concat(new object[]
				{
					this.qop,
					this.algorithm,
					this.realm,
					this.nonce,
					this.opaque,
					SystemUtil.UnixTimeMillis()
				});
				this.clientNonce = DigestAuthenticator.ComputeHash(6, this.clientNonce);
				this.nonceCount = 0;
			}
		}
		/// <summary>
		/// Produces hash(hash(secretPart) + ":" + nonce + ":" + [nc:cnonce:qop:] +
		/// hash(requestPart)). Here secretPart is user:realm:password, which for MD5-sess is hashed
		/// again with the nonce and client nonce, and requestPart is method:uri, with the body hash
		/// added for auth-int.
		/// </summary>
		public string ComputeResponse()
		{
			int hashAlgorithm = -1;
			string cnonce = this.clientNonce;
			// A leading asterisk on the stored client nonce is dropped before use, both here and
			// in the header.
			if (cnonce.StartsWith("*"))
			{
				cnonce = ByteArrayUtils.sw(cnonce, 1);
			}
			string secretPart = "";
			if (this.algorithm.StartsWith("MD5"))
			{
				hashAlgorithm = 6;
				secretPart = this.userName + ":" + this.realm + ":" + this.password;
				if (this.algorithm.Equals("MD5-sess"))
				{
					secretPart = string.Concat(new string[]
					{
						DigestAuthenticator.ComputeHash(hashAlgorithm, secretPart),
						":",
						this.nonce,
						":",
						cnonce
					});
				}
			}
			string requestPart = this.method + ":" + this.uri;
			if (ByteArrayUtils.sa(this.qop, "auth-int"))
			{
				requestPart = requestPart + ":" + DigestAuthenticator.ComputeHash(hashAlgorithm, ByteArrayUtils.oH(this.body));
			}
			string response = this.nonce + ":";
			if (this.qop.Length > 0)
			{
				string count = ByteArrayUtils.oH(ByteArrayUtils.sl(8, ByteArrayUtils.sJ(this.nonceCount, 4)));
				string prefix = response;
				response = string.Concat(new string[]
				{
					prefix,
					count,
					":",
					cnonce,
					":",
					this.qop,
					":"
				});
			}
			response += DigestAuthenticator.ComputeHash(hashAlgorithm, requestPart);
			response = DigestAuthenticator.KeyedDigest(hashAlgorithm, DigestAuthenticator.ComputeHash(hashAlgorithm, secretPart), response);
			return response;
		}
		public string BuildAuthorizationHeader()
		{
			if (this.userName.Length == 0 || this.nonce.Length == 0)
			{
				return "";
			}
			BufferBuilder builder = new BufferBuilder("Digest username=\"" + this.userName + "\"");
			builder.Append(", realm=\"" + this.realm + "\"");
			if (this.qop.Length > 0)
			{
				builder.Append(", qop=\"" + this.qop + "\"");
			}
			builder.Append(", algorithm=\"" + this.algorithm + "\"");
			builder.Append(", uri=\"" + this.uri + "\"");
			builder.Append(", nonce=\"" + this.nonce + "\"");
			if (this.qop.Length > 0)
			{
				// The count is incremented before ComputeResponse runs below, so nc and the hashed
				// count agree; the first header after a challenge carries count 1.
				byte[] array = ByteArrayUtils.sl(8, ByteArrayUtils.sJ(this.nonceCount = this.nonceCount + 1, 4));
				builder.Append(", nc=" + ByteArrayUtils.oH(array));
				string cnonce = this.clientNonce;
				if (cnonce.StartsWith("*"))
				{
					cnonce = ByteArrayUtils.sw(cnonce, 1);
				}
				builder.Append(", cnonce=\"" + cnonce + "\"");
			}
			builder.Append(", response=\"" + this.ComputeResponse() + "\"");
			if (this.opaque.Length > 0)
			{
				builder.Append(", opaque=\"" + this.opaque + "\"");
			}
			return builder.GetText();
		}
		/// <summary>
		/// Returns the value after name= up to the next comma outside quotes, without the
		/// surrounding quotes. For realm="a,b", nonce="x", the opening quote sets quoteDepth to 1,
		/// the inner comma is skipped, the closing quote brings the depth back to 0, and the next
		/// comma ends the value, giving a,b. A missing parameter yields an empty string.
		/// </summary>
		private static string GetParameter(string header, string name)
		{
			int start = header.IndexOf(name + "=");
			if (start == -1)
			{
				return "";
			}
			start += name.Length + 1;
			int quoteDepth = 0;
			int end = -1;
			if (header[start] == '"')
			{
				start += (quoteDepth += 1);
			}
			for (int position = start; position < header.Length && end == -1; position++)
			{
				char current = header[position];
				if (current == ',')
				{
					if (quoteDepth == 0)
					{
						end = position;
						if (end > 0 && header[end - 1] == '"')
						{
							end--;
						}
					}
				}
				else if (current == '"')
				{
					quoteDepth--;
				}
			}
			if (end == -1)
			{
				// With no closing comma the value runs to the end of the header, less a trailing
				// quote if there is one.
				end = header.Length;
				if (end > start && header[end - 1] == '"')
				{
					end--;
				}
			}
			return ByteArrayUtils.lE(header, start, end);
		}
		private static string ComputeHash(int hashAlgorithm, string text)
		{
			byte[] array = ByteArrayUtils.ov(text);
			array = ByteArrayUtils.sl(hashAlgorithm, array);
			array = ByteArrayUtils.sl(8, array);
			string result = ByteArrayUtils.oH(array);
			return result;
		}
		private static string KeyedDigest(int hashAlgorithm, string secret, string data)
		{
			string result = DigestAuthenticator.ComputeHash(hashAlgorithm, secret + ":" + data);
			return result;
		}
	}
}
