/*
 * Static helpers wrap thread monitors, DNS lookups, dictionary access and socket endpoint queries,
 * returning 0 or an empty string for a null or unbound socket instead of throwing. RegexPattern
 * turns an integer flag set into RegexOptions and runs the pattern over an input, handing the
 * MatchCollection to RegexMatcher. RegexMatcher walks those matches in order and tracks where the
 * previous match ended, so replacement can rebuild the text piece by piece. ProxySettings holds
 * proxy host, port, credentials and a scheme number, and recomputes its Basic authorization header
 * whenever user or password changes. It reads the current user's Internet Settings registry values
 * through RegistryUtils, which falls back to an empty string when a key or value is absent.
 */
using duo150U;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Serialization;

namespace duo150U
{
	internal sealed class SystemUtils
	{
		public static void CopyBytes(byte[] source, int sourceIndex, byte[] destination, int destinationIndex, int length)
		{
			Array.Copy(source, sourceIndex, destination, destinationIndex, length);
		}

		// ThreadUtils
		public static Thread CurrentThread()
		{
			Thread currentThread = Thread.CurrentThread;
			return currentThread;
		}

		/// <summary>
		/// Monitor rules apply: the caller must hold the lock on target, or the call throws
		/// SynchronizationLockException.
		/// </summary>
		public static void PulseAll(object target)
		{
			Monitor.PulseAll(target);
		}

		/// <summary>
		/// The caller must hold target's lock, which is released while waiting and reacquired
		/// before returning. The bool from Monitor.Wait is dropped, so callers cannot tell a pulse
		/// from a timeout.
		/// </summary>
		public static void Wait(object target, int timeout)
		{
			Monitor.Wait(target, timeout);
		}

		// DNSUtils
		public static string GetHostName()
		{
			string hostName = Dns.GetHostName();
			return hostName;
		}

		public static bool IsIPv6(IPAddress address)
		{
			bool flag = address.AddressFamily == AddressFamily.InterNetworkV6;
			return flag;
		}

		public static IPAddress ResolveAddress(string hostName, bool ipv6)
		{
			IPAddress[] array = null;
			try
			{
				array = Dns.GetHostAddresses(hostName);
			}
			catch (Exception ex)
			{
				// Any lookup failure is rethrown wrapped in IdU, so callers only need to catch
				// that one type.
				throw new IdU(ex);
			}
			int i = 0;
			while (i < array.Length)
			{
				bool flag = ipv6 && SystemUtils.IsIPv6(array[i]);
				IPAddress result;
				if (flag)
				{
					result = array[i];
				}
				else
				{
					flag = (!ipv6 && !SystemUtils.IsIPv6(array[i]));
					if (flag)
					{
						result = array[i];
					}
					else
					{
						i++;
						continue;
					}
				}
				return result;
			}
			// Reached when no address of the wanted family exists, including an empty result; the
			// message names the family, such as IPv4.
			throw new IdU(0, string.Concat(new string[]
			{
				"Could not detect an IPv",
				ipv6 ? "6" : "4",
				" address for hostname \"",
				hostName,
				"\"."
			}));
		}

		public static string ResolveAddressString(string hostName, bool ipv6)
		{
			string text = SystemUtils.ResolveAddress(hostName, ipv6).ToString();
			return text;
		}

		// DictionaryUtils
		public static object GetValue(IDictionary dictionary, object key)
		{
			object result = dictionary[key];
			return result;
		}

		public static void SetValue(IDictionary dictionary, object key, object value)
		{
			dictionary[key] = value;
		}

		/// <summary>
		/// A Hashtable is cloned first, so enumerating its keys is not invalidated if the original
		/// changes during enumeration; other IDictionary types are enumerated live.
		/// </summary>
		public static IEnumerator GetKeys(IDictionary dictionary)
		{
			bool flag = dictionary is Hashtable;
			if (flag)
			{
				dictionary = (IDictionary)((Hashtable)dictionary).Clone();
			}
			return SystemUtils.GetEnumerator(dictionary.Keys);
		}

		public static IEnumerator GetEnumerator(ICollection collection)
		{
			IEnumerator result = collection.GetEnumerator();
			return result;
		}

		public static int Count(IDictionary dictionary)
		{
			int count = dictionary.Count;
			return count;
		}

		// SocketUtils
		public static int GetLocalPort(Socket socket)
		{
			// A null socket, or one with no local endpoint yet, yields port 0 rather than an
			// exception; otherwise the endpoint is cast to IPEndPoint.
			bool flag = socket == null;
			int result;
			if (flag)
			{
				result = 0;
			}
			else
			{
				flag = (socket.LocalEndPoint == null);
				if (flag)
				{
					result = 0;
				}
				else
				{
					result = ((IPEndPoint)socket.LocalEndPoint).Port;
				}
			}
			return result;
		}

		/// <summary>
		/// Same fallbacks as GetLocalPort, but an empty string stands for a null socket or missing
		/// endpoint.
		/// </summary>
		public static string GetLocalAddress(Socket socket)
		{
			bool flag = socket == null;
			string result;
			if (flag)
			{
				result = "";
			}
			else
			{
				flag = (socket.LocalEndPoint == null);
				if (flag)
				{
					result = "";
				}
				else
				{
					result = ((IPEndPoint)socket.LocalEndPoint).Address.ToString();
				}
			}
			return result;
		}

		public static string GetRemoteAddress(Socket socket)
		{
			// The remote endpoint is null until the socket is connected, so an unconnected socket
			// gives an empty string here and port 0 in GetRemotePort.
			bool flag = socket == null || socket.RemoteEndPoint == null;
			string result;
			if (flag)
			{
				result = "";
			}
			else
			{
				result = ((IPEndPoint)socket.RemoteEndPoint).Address.ToString();
			}
			return result;
		}

		public static int GetRemotePort(Socket socket)
		{
			bool flag = socket == null || socket.RemoteEndPoint == null;
			int result;
			if (flag)
			{
				result = 0;
			}
			else
			{
				result = ((IPEndPoint)socket.RemoteEndPoint).Port;
			}
			return result;
		}
	}
}

namespace duo150U
{
	// RegexUtils1
	internal sealed class RegexPattern
	{
		public RegexPattern(string pattern) : this(pattern, 0)
		{
		}

		private RegexOptions options = RegexOptions.None;

		private string pattern = "";

		/// <summary>
		/// Bit 1 selects Singleline and bit 2 Multiline, but bit 2 is only checked when bit 1 is
		/// clear, so flags 3 gives Singleline alone. Bit 4 adds IgnoreCase. CultureInvariant is
		/// always added, so case-insensitive matching does not depend on the current culture.
		/// </summary>
		public RegexPattern(string pattern, int flags)
		{
			options = RegexOptions.None;
			bool flag = (flags & 1) == 1;
			if (flag)
			{
				options |= RegexOptions.Singleline;
			}
			else
			{
				flag = ((flags & 2) == 2);
				if (flag)
				{
					options |= RegexOptions.Multiline;
				}
			}
			flag = ((flags & 4) == 4);
			if (flag)
			{
				options |= RegexOptions.IgnoreCase;
			}
			options |= RegexOptions.CultureInvariant;
			this.pattern = pattern;
		}

		/// <summary>
		/// Runs the pattern over the whole input, and the matcher's constructor positions it on the
		/// first match at once.
		/// </summary>
		public RegexMatcher Match(string input)
		{
			RegexMatcher result = new RegexMatcher(input, Regex.Matches(input, this.pattern, options));
			return result;
		}

		/// <summary>
		/// Replaces every match of pattern in input. The replacement goes through Match.Result, so
		/// $1 and similar substitutions refer to groups. With no match the input is returned
		/// unchanged, which also keeps ReplaceAll from running without a current match.
		/// </summary>
		public static string Replace(string input, string pattern, string replacement)
		{
			RegexPattern regexPattern = new RegexPattern(pattern, 0);
			RegexMatcher matcher = regexPattern.Match(input);
			bool flag = !matcher.HasMatch();
			string result;
			if (flag)
			{
				result = input;
			}
			else
			{
				result = matcher.Replace(replacement);
			}
			return result;
		}
	}
}

namespace duo150U
{
	// RegexUtils2
	internal sealed class RegexMatcher
	{
		private MatchCollection matches = null;

		private int nextIndex = 0;

		private Match current = null;

		/// <summary>
		/// These offsets mark the unmatched gap before the current match and the end of that match.
		/// For input "a1b2c" and pattern \d, previousEnd, matchStart and matchEnd are 0, 1, 2 on
		/// the first match and 2, 3, 4 on the second.
		/// </summary>
		private int matchStart = 0;

		private int matchEnd = 0;

		private int previousEnd = 0;

		/// <summary>
		/// Set only by Reset: whether the input has at least one match.
		/// </summary>
		private bool hasMatch = false;

		private string input = "";

		public RegexMatcher(string input, MatchCollection matches)
		{
			this.input = input;
			this.matches = matches;
			// Reset loads the first match, so current is non-null right after construction
			// whenever HasMatch is true.
			Reset();
		}

		public bool HasMatch()
		{
			bool result = this.hasMatch;
			return result;
		}

		/// <summary>
		/// Advances to the next match and shifts the old matchEnd into previousEnd. When matches
		/// run out, current becomes null while the offsets keep their last values, so GetTextAfter
		/// still points past the final match.
		/// </summary>
		public bool NextMatch()
		{
			bool flag = false;
			bool flag2 = this.matches != null;
			if (flag2)
			{
				flag = (this.nextIndex < this.matches.Count);
				if (flag)
				{
					RegexMatcher matcher = this;
					MatchCollection mm = this.matches;
					int num = this.nextIndex;
					this.nextIndex = num + 1;
					matcher.current = mm[num];
					this.previousEnd = this.matchEnd;
					this.matchStart = this.current.Index;
					this.matchEnd = this.matchStart + this.current.Length;
				}
				else
				{
					this.current = null;
				}
			}
			bool result = flag;
			return result;
		}

		/// <summary>
		/// Needs a current match; after NextMatch returns false, current is null.
		/// </summary>
		public string GetGroup(int index)
		{
			string value = this.current.Groups[index].Value;
			return value;
		}

		public void Reset()
		{
			this.nextIndex = 0;
			this.current = null;
			this.matchStart = 0;
			this.matchEnd = 0;
			this.previousEnd = 0;
			this.hasMatch = this.NextMatch();
		}

		public string GetTextBefore()
		{
			// The gap from the end of the previous match (or 0 for the first) to the start of the
			// current one is passed to IdI.k.
			string result = IdI.k(this.input, this.previousEnd, this.matchStart);
			return result;
		}

		public void AppendReplacement(IXk builder, string replacement)
		{
			builder.nr(this.current.Result(replacement));
		}

		public string GetTextAfter()
		{
			string result = IdI.iq(this.input, this.matchEnd);
			return result;
		}

		/// <summary>
		/// Writes gap, replacement, gap, replacement and so on into builder, then the tail after
		/// the last match. The opening Reset makes it always start at the first match, and it
		/// assumes at least one match exists, since AppendReplacement uses current. The final Reset
		/// puts the matcher back on the first match for reuse.
		/// </summary>
		public void ReplaceAll(IXk builder, string replacement)
		{
			this.Reset();
			builder.nr(this.GetTextBefore());
			bool flag;
			do
			{
				this.AppendReplacement(builder, replacement);
				flag = this.NextMatch();
				if (flag)
				{
					builder.nr(this.GetTextBefore());
				}
			}
			while (flag);
			builder.nr(this.GetTextAfter());
			this.Reset();
		}

		public string Replace(string replacement)
		{
			IXk builder = new IXk();
			this.ReplaceAll(builder, replacement);
			string result = builder.D();
			return result;
		}
	}
}

namespace duo150U
{
	internal sealed class ProxySettings : IJJ
	{
		/// <summary>
		/// Cached header value: cleared when the scheme changes or the credentials are incomplete,
		/// and set directly by SetAuthorization.
		/// </summary>
		public string Authorization = "";

		private string password = "";

		public ProxySettings()
		{
		}

		private int port = 80;

		private string host = "";

		private int proxyType = 0;

		private string user = "";

		private int authScheme = 0;

		private bool secure = false;

		/// <summary>
		/// Delegates with empty credentials, type 0 and secure off, so Authorization stays empty.
		/// </summary>
		public ProxySettings(string host, int port) : this(host, port, "", "", 0, false)
		{
		}

		/// <summary>
		/// Each credential setter calls UpdateAuthorization. Password is set before user, so the
		/// Basic header is built during the SetUser call once both are non-empty, while authScheme
		/// is still 0.
		/// </summary>
		public ProxySettings(string host, int port, string user, string password, int proxyType, bool secure)
		{
			this.SetHost(host);
			this.SetPassword(password);
			this.SetPort(port);
			this.SetProxyType(proxyType);
			this.SetUser(user);
			this.SetSecure(secure);
		}

		public int GetAuthScheme()
		{
			int result = this.authScheme;
			return result;
		}

		public string GetAuthorization()
		{
			string result = this.Authorization;
			return result;
		}

		public string GetPassword()
		{
			string result = this.password;
			return result;
		}

		public int GetPort()
		{
			int result = this.port;
			return result;
		}

		public string GetHost()
		{
			string result = this.host;
			return result;
		}

		public int GetProxyType()
		{
			int result = this.proxyType;
			return result;
		}

		/// <summary>
		/// With useDefault, an unset type of 0 is reported as 3; a nonzero type, or useDefault
		/// false, returns the stored value.
		/// </summary>
		public int GetProxyType(bool useDefault)
		{
			int result;
			bool flag = this.proxyType != 0 || !useDefault;
			if (flag)
			{
				result = this.proxyType;
			}
			else
			{
				result = 3;
			}
			return result;
		}

		public string GetUser()
		{
			string result = this.user;
			return result;
		}

		public bool IsSecure()
		{
			bool result = this.secure;
			return result;
		}

		/// <summary>
		/// Moving to a different scheme discards the cached header, and moving to scheme 3 also
		/// wipes user and password. Setting the same scheme changes nothing. The header is not
		/// rebuilt here, only on the next SetUser or SetPassword.
		/// </summary>
		public void SetAuthScheme(int scheme)
		{
			bool flag = this.authScheme != scheme;
			if (flag)
			{
				this.Authorization = "";
				flag = (scheme == 3);
				if (flag)
				{
					this.password = this.user = "";
				}
			}
			this.authScheme = scheme;
		}

		/// <summary>
		/// A supplied header forces scheme 2. UpdateAuthorization leaves it alone under that scheme
		/// unless user or password is empty, which still clears it.
		/// </summary>
		public void SetAuthorization(string value)
		{
			this.Authorization = ((value == null) ? "" : value);
			this.authScheme = 2;
		}

		public void SetPassword(string value)
		{
			this.password = IdI.C(value);
			this.UpdateAuthorization();
		}

		public void SetPort(int value)
		{
			this.port = value;
		}

		public void SetHost(string value)
		{
			this.host = ((value != null) ? value : "");
		}

		public void SetProxyType(int value)
		{
			this.proxyType = value;
		}

		public void SetUser(string value)
		{
			this.user = IdI.C(value);
			this.UpdateAuthorization();
		}

		public void SetSecure(bool value)
		{
			this.secure = value;
		}

		/// <summary>
		/// Reads the current user's ProxyEnable value and compares its text with "1", so a missing
		/// key or value gives an empty string and therefore false. Other failures are rethrown when
		/// throwOnError is set and reported as false otherwise.
		/// </summary>
		public static bool IsSystemProxyEnabled(bool throwOnError)
		{
			bool result;
			try
			{
				result = RegistryUtils.GetCurrentUserValue("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", "ProxyEnable").Equals("1");
			}
			catch
			{
				bool flag = throwOnError;
				if (flag)
				{
					throw;
				}
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Returns the raw ProxyServer text, or an empty string when it is absent; errors follow
		/// the same throwOnError rule as IsSystemProxyEnabled.
		/// </summary>
		public static string GetSystemProxyServer(bool throwOnError)
		{
			string result;
			try
			{
				result = RegistryUtils.GetCurrentUserValue("Software\\Microsoft\\Windows\\CurrentVersion\\Internet Settings", "ProxyServer");
			}
			catch
			{
				bool flag = throwOnError;
				if (flag)
				{
					throw;
				}
				result = "";
			}
			return result;
		}

		private void UpdateAuthorization()
		{
			bool flag = this.user.Length == 0 || this.password.Length == 0;
			// Clearing here is final: with scheme 0 the switch below builds the header only when
			// both user and password are set.
			if (flag)
			{
				this.Authorization = "";
			}
			// Only scheme 0 builds a header, joining user and password with a colon and passing
			// the result to IdI.V with 1. For example, user "u" and password "p" give "Basic "
			// followed by IdI.V(1, "u:p"). The other listed schemes leave Authorization as it is.
			switch (this.authScheme)
			{
			case 0:
				if (!flag)
				{
					this.Authorization = "Basic " + IdI.V(1, this.user + ":" + this.password);
				}
				break;
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			}
		}

		/// <summary>
		/// A shallow member copy. Every field is a string, an int or a bool, so the copy shares no
		/// mutable state with the original.
		/// </summary>
		public override object Clone()
		{
			object result = base.MemberwiseClone();
			return result;
		}
	}
}

namespace duo150U
{
	// WinRegUtils
	internal sealed class RegistryUtils
	{
		public static string GetCurrentUserValue(string subKey, string valueName)
		{
			string result = RegistryUtils.GetValue(Microsoft.Win32.Registry.CurrentUser, subKey, valueName);
			return result;
		}

		/// <summary>
		/// Returns string.Empty when the subkey does not exist or reading the value fails,
		/// including a missing value whose null result makes ToString throw. The key is closed in
		/// finally on both paths, but exceptions from OpenSubKey itself are not caught here.
		/// </summary>
		private static string GetValue(Microsoft.Win32.RegistryKey root, string subKey, string valueName)
		{
			string result;
			Microsoft.Win32.RegistryKey registryKey = root.OpenSubKey(subKey);
			bool flag = registryKey == null;
			if (flag)
			{
				result = string.Empty;
			}
			else
			{
				string text;
				try
				{
					text = registryKey.GetValue(valueName).ToString();
				}
				catch (Exception)
				{
					text = string.Empty;
				}
				finally
				{
					registryKey.Close();
				}
				result = text;
			}
			return result;
		}
	}
}
