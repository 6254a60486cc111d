/*
 * Generates a device name and password, stores them and sends them to the login.live.com
 * DeviceAddCredential endpoint, then reports the result. h returns help XML that lists the
 * accepted inputs and the devicename, devicepassword and success outputs. J works in a fixed
 * order: it calls w, fills the two credential fields with fresh random strings and stores them
 * through WriteDeviceCredentials. It then builds the request from those same fields, passes it
 * with the endpoint URL to bnV.M and reads the success flag from the reply. J and
 * BuildDeviceAddRequest share state only through the two credential fields.
 */
namespace alreza {
    using System.IO;
    using System.Security.Cryptography;
    using System.Text;
    using EvdeFen.DynamicsCRM;

    internal class bDL : bpM, by
	{
		/// <summary>
		/// Builds the help XML by appending fixed fragments; the output names devicename,
		/// devicepassword and success match the names J passes to activity.Pi.
		/// </summary>
		public string h()
        {
			StringBuilder sb = new StringBuilder();
			sb.Append("<rsb:info                     ");
			sb.Append("desc='Generate the device name and password which are used for the Windows Live ID authentication on Dynamic CRM online.'>");
			sb.Append(bDu.y);

			sb.Append(bDu.G);

			sb.Append("<input name='devicecredentiallocation'       ");
			sb.Append("desc='The file path which is stored device name and device password. ");
			sb.Append("This attribute only use in the Windows Live ID authentication in Dynamic CRM online.' />");
			sb.Append("<input name='devicecredentialPassword'       ");
			sb.Append("desc='The password to encrypt device password. ");
			sb.Append("If the password is empty, the device password is not encrypted. ");
			sb.Append("This attribute only use in the Windows Live ID authentication in Dynamic CRM online.' />");

			sb.Append("<input name='sslcert'");
			sb.Append("             desc='The SSL certificate to be accepted from the server. Any other certificate will be rejected. This can take the form of a full PEM certificate, the path to a file containing the certificate, the public key, the MD5 thumbprint, or the SHA-1 thumbprint. If not specified any valid certificate will be accepted.' def='TRUSTED'/>");

			sb.Append("<input name='kerberoskdc'");
			sb.Append("       desc='The KDC setting of Kerberos, available when authscheme is Negotiate. '/>");

			sb.Append("<input name='kerberosrealm'");
			sb.Append("     desc='The Realm setting of Kerberos, available when authscheme is Negotiate. '/>");

			sb.Append("<input name='timeout'           ");
			sb.Append("desc='The timeout, in seconds, for the operation to complete. Zero (0) means no timeout.' default='60' />");

			sb.Append(
                "<input name='proxy_server'      desc='The IP address or host name of the proxy server used for the request.' source='proxy_server' />" +
                "<input name='proxy_auto'        desc='Whether or not the proxy should be detected from Windows system settings. This takes precedence over other proxy settings and is not available in Java.' source='proxy_auto' value='TRUE,FALSE' default='FALSE' />" +
                "<input name='proxy_port'        desc='The port number of the proxy server.' source='proxy_port' />" +
                "<input name='proxy_user'        desc='The user Id used to authenticate with the proxy server.' source='proxy_user' />" +
                "<input name='proxy_password'    desc='The password used to authenticate with the proxy server.' source='proxy_password' />" +
                "<input name='proxy_authscheme'  desc='The authentication scheme of the proxy server.'  values='BASIC, DIGEST, PROPRIETARY, NONE, NTLM' def='BASIC' />" +
                "<input name='proxy_authtoken'   desc='The proxy authentication token.' />" +
                "<input name='proxy_ssltype'     desc='The SSL type of the proxy server.'  values='AUTO, ALWAYS, NEVER, TUNNEL' def='AUTO'/>");

			sb.Append(
                "<input name='firewall_server'   desc='The IP address or host name of the firewall.' source='firewall_host' />" +
                "<input name='firewall_port'     desc='The port number of the firewall.' source='firewall_port' />" +
                "<input name='firewall_user'     desc='The user Id used to authenticate with the firewall.' source='firewall_user' />" +
                "<input name='firewall_password' desc='The password used to authenticate with the firewall.' source='firewall_password' />" +
                "<input name='firewall_type'     desc='The type of the firewall.' values='NONE,TUNNEL,SOCKS4,SOCKS5' source='firewall_type' default='NONE'/>");
			sb.Append("<input name='logfile'           desc='The file where exchanged/transferred data is logged.'/>");
			sb.Append("<input name='verbosity'         desc='The detail level to use when logging the exchanged/transferred data to the file specified by the logfile input.'/>");

			sb.Append("");

			sb.Append("<output name='devicename'     desc='The user-defined Windows Live Services Device ID.' />");
			sb.Append("<output name='devicepassword' desc='The user-defined Windows Live Services Device Password.' />");
			sb.Append("<output name='success'        desc='Whether or not registering is successful.' />");
			sb.Append("</rsb:info>");
			string helpstring = sb.ToString();
			return helpstring;
		}
		/// <summary>
		/// These fields hold the generated credentials between J and BuildDeviceAddRequest. While
		/// they are still empty, the request would carry just "11" as the member name and an empty
		/// password.
		/// </summary>
		private string deviceName = "";
		private string devicePassword = "";
		public void J(bau activity)
        {
			this.w(activity);
			// Both credentials are generated before anything is stored or sent, because
			// SaveDeviceCredentials and BuildDeviceAddRequest both read these values.
			this.deviceName = GenerateRandomString("", 24);
			devicePassword = GenerateRandomString("", 24);
			// Storing comes before the request, so an exception from WriteDeviceCredentials, such
			// as the file-exists case, stops J before anything goes to the endpoint.
			this.SaveDeviceCredentials(activity, this.deviceName, devicePassword);
            string retXml = bnV.M(e, null, "https://login.live.com/ppsecure/DeviceAddCredential.srf", this.BuildDeviceAddRequest(), null, null, e.oE(bDh.hP), Cr.I(e.oE(bDh.hW), 0));
			aMD xp = new aMD();
            xp.a(retXml);
            // Any exception from xp.H or xp.V is caught and turns into "false". "true" is passed
            // only when the text from xp.V, lowercased, equals "true", so "TRUE" also counts.
            try
            {
                xp.H("/DeviceAddResponse/success");
                string resultBool = xp.V();
                if (resultBool.ToLower().Equals("true"))
                {
                    activity.Pi("success", "true");
                }
                else
                {
                    activity.Pi("success", "false");
                }
            }
            catch (System.Exception)
            {
                activity.Pi("success", "false");
            }
			// The credentials are passed after the success flag whatever its value, so they are
			// reported even when success is "false".
			activity.Pi("devicename", this.deviceName);
			activity.Pi("devicepassword", devicePassword);
			activity.oA();
		}

		/// <summary>
		/// Fills the request template. The arguments after it are a new GUID string, "11",
		/// deviceName and devicePassword, in the order of placeholders {0} to {3}, so Membername
		/// becomes "11" directly followed by the device name. This must run after J assigns the
		/// fields.
		/// </summary>
		protected internal string BuildDeviceAddRequest()
        {
			string uuid, devicerequest;
			System.Guid guid = System.Guid.NewGuid();
			uuid = guid.ToString();
			string xmlrequest = "<DeviceAddRequest>" + 
								"  <ClientInfo name=\"{0}\" version=\"1.0\"/>" +
								"  <Authentication>"+
								"   <Membername>{1}{2}</Membername>"+
								"   <Password>{3}</Password>"+
								"  </Authentication>"+
								"</DeviceAddRequest>";
			devicerequest = Cr.Wo(xmlrequest, uuid, "11", this.deviceName, devicePassword);
			
			return devicerequest;
		}

		/// <summary>
		/// Builds a string of length i whose characters are picked from s at indices given by
		/// NextIndex. When s contains a space, the first and last positions draw from one fewer
		/// index and move any index at or past the space up by one, so the space cannot land there.
		/// Example: s = "ab c" gives spaceIndex 2; at x = 0 the draw is from 0..2 and a 2 becomes
		/// 3, so only a, b or c can be picked. If s has several spaces, only the last one's index
		/// is recorded.
		/// </summary>
		private static string GenerateRandomString(string s, int i) {
			char[] array = new char[i];
			char[] word = s.ToCharArray();
			var spaceIndex = -1;

			//Check to see if there is a space, we don't want
			//the pass generation to start or end with a space.
			for (int j = 0; j < word.Length; j++) {
				if (' ' == word[j]) {
					spaceIndex = j;
				}
			}

			// RandomNumberGenerator supplies cryptographic random bytes; the using block disposes
			// it once all i characters are drawn.
			using (RandomNumberGenerator random = RandomNumberGenerator.Create()) {

				//Get number of word to generate
				for (int x = 0; x < i; x++) {
					int word_length = word.Length;
					if (-1 != spaceIndex && (x == 0 || i == x + 1)) {
						word_length = word_length - 1;
					}

					//Get the index
					int index = NextIndex(random, word_length);

					//Index after space(if any), not including the last character
					if (word_length != word.Length && index >= spaceIndex) {
						index = index + 1;
					}

					array[x] = word[index];
				}
			}
			string s2 = new string(array);

			return s2;
		}

		/// <summary>
		/// Reads four random bytes as an unsigned 32-bit integer and reduces it into 0..max-1 by
		/// remainder, so a value of 10 with max 3 gives 1. A max of zero or below returns 0 without
		/// drawing any bytes.
		/// </summary>
		private static int NextIndex(RandomNumberGenerator random, int max) {
			if (max <= 0) {
				return 0;
			}
			byte[] buffer = new byte[4];
			random.GetBytes(buffer);
			return (int)(System.BitConverter.ToUInt32(buffer, 0) % (uint)max);
		}

		/// <summary>
		/// Only forwards to WriteDeviceCredentials.
		/// </summary>
		private void SaveDeviceCredentials(bau activity, string name, string password) {
			this.WriteDeviceCredentials(activity, name, password);
		}
		/// <summary>
		/// Writes the credentials as a small XML file at the location read from the activity.
		/// Nothing is written when Cr.KY holds for the location. When Cr.V holds, an error is
		/// raised before the try block, so that message is not wrapped again. With an encryption
		/// password, Pwd holds bpK.e applied to Cr.wm(password) rather than the password itself.
		/// Any exception while writing is rethrown as a CoreException that carries Cr.wI's text.
		/// </summary>
		private void WriteDeviceCredentials(bau activity, string name, string password) {
			string location = activity.ov(bDh.hq);
			if (Cr.KY(location)) {
				return;
			}

			if (Cr.V(location)) {
				throw bgM.T("CoreException", "The device credentials could not be saved. The file already exists.");
			}

			string encryptionPassword = activity.ov(bDh.hA);
			try {
				if (Cr.KY(encryptionPassword)) {
					Cr.T(activity, string.Format("<?xml version=\"1.0\"?>\n<Data version=\"1\">\n  <User username=\"{0}\" type=\"Logical\">\n    <Pwd>{1}</Pwd>\n  </User>\n</Data>", name, password), location);
				} else {
					Cr.T(activity, string.Format("<?xml version=\"1.0\"?>\n<Data version=\"1\">\n  <User username=\"{0}\" type=\"Logical\">\n    <Pwd>{1}</Pwd>\n  </User>\n</Data>", name, bpK.e(encryptionPassword, Cr.wm(password))), location);
				}
			} catch (System.Exception ex) {
				throw bgM.T("CoreException", "The device name and password could not be saved: {0}", new object[] { Cr.wI(ex) });
			}
		}

	}
}
