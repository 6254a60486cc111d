/*
 * Wraps IP Helper calls to release or renew an adapter's address, resolve a MAC address, and read
 * host-wide network parameters and per-adapter details. NetworkHelper holds the native entry
 * points and the operations built on them. FillAdapterList walks either the adapter-addresses
 * chain or the legacy adapter chain and hands each node to AdapterInfoFactory, which turns it into
 * an AdapterInfo of display strings. ResolveMacAddress uses FillAdapterList to choose the
 * interface to resolve on. The legacy factory path calls back into GetNetworkParameters when the
 * per-adapter DNS query throws, and JoinIpAddresses formats every address chain.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Net.NetworkInformation;
using System.ComponentModel;
using System.Security.Permissions;
using nsoftware.Sys.Internal.Public;
namespace SchannelInterop {
	[EditorBrowsable(EditorBrowsableState.Never)]	
	internal sealed class NetworkHelper {
		[DllImport("IPHlpAPI.dll", EntryPoint="GetNetworkParams", CharSet=CharSet.Auto)]
		internal static extern int GetNetworkParams(IntPtr ptr, ref int bufferSize);
		[DllImport("IPHlpAPI.dll", EntryPoint="GetAdaptersInfo", CharSet=CharSet.Auto)]
		internal static extern int GetAdaptersInfo(IntPtr ptr, ref int bufferSize);
		[DllImport("IPHlpAPI.dll", EntryPoint="GetAdaptersAddresses", CharSet=CharSet.Auto)]
		internal static extern uint GetAdaptersAddresses(uint family,uint flags,IntPtr reserved,IntPtr addresses,ref uint bufferSize);
		[DllImport("IPHlpAPI.dll", EntryPoint="IpReleaseAddress", CharSet=CharSet.Auto)]
		internal static extern int IpReleaseAddress(IntPtr ptr);
		[DllImport("IPHlpAPI.dll", EntryPoint="GetPerAdapterInfo", CharSet=CharSet.Auto)]
		internal static extern int GetPerAdapterInfo(int index, IntPtr pAdapterInfo, ref int outBufLen);
		[DllImport("IPHlpAPI.dll", EntryPoint="IpRenewAddress", CharSet=CharSet.Auto)]
		internal static extern int IpRenewAddress(IntPtr ptr);
		[DllImport("IPHlpAPI.dll", EntryPoint="SendARP", CharSet=CharSet.Auto)]
		internal static extern int SendARP(Int32 destIP, Int32 srcIP, byte[] macAddress, ref Int32 macAddressLength);
		[DllImport("IPHlpAPI.dll", EntryPoint="ResolveIpNetEntry2", CharSet=CharSet.Auto)]
		internal static extern int ResolveIpNetEntry2(IntPtr sourceAddress, IntPtr srcIP);
		[DllImport("IPHlpAPI.dll", EntryPoint="GetInterfaceInfo", CharSet=CharSet.Auto)]
		internal static extern int GetInterfaceInfo(IntPtr pIfTable, ref int pdwOutBufLen);
		/// <summary>
		/// Releases the address of the first matching adapter in an AdapterTable when release is
		/// true, and renews it otherwise. A nonzero native status becomes a CSystemException
		/// carrying that code, and a table with no match ends in a plain Exception.
		/// </summary>
		internal static void ReleaseOrRenewAdapter(string adapterName,bool release) {
			AdapterTable table=new AdapterTable();
			// A null name throws here, before any adapter is touched.
			adapterName=adapterName.ToUpper();
			for (int i=0; i<table.c(); i++) {
				AdapterHandle adapter=table.g()[i];
				// The match is a case-insensitive substring test, and a hit at any position,
				// including position 0, counts. The first adapter that matches is
				// the one used.
				if (adapter.c().ToUpper().IndexOf(adapterName)>=0) {
					int status;
					if (release) {
						status=NetworkHelper.IpReleaseAddress((IntPtr)table.g()[i]);
					} else {
						status=NetworkHelper.IpRenewAddress((IntPtr)table.g()[i]);
					}
					if (status!=0) {
						throw new CSystemException(status);
					}
					return;
				}
			}
			throw new Exception("Could not find an adapter matching the given name.");
		}
		/// <summary>
		/// Returns the MAC as uppercase two-digit hex pairs joined by dashes, so bytes 00 1A 2B 3C
		/// 4D 5E give "00-1A-2B-3C-4D-5E". A host name in ipAddress is resolved and its first
		/// address is used.
		/// </summary>
		internal static string ResolveMacAddress(string ipAddress, string sourceIp) {
			IPAddress addrIP,addrSIP;
			if (!IPAddress.TryParse(ipAddress,out addrIP))
				addrIP=null;
			// An empty or unparsable source leaves addrSIP null, which means no adapter filter
			// below and a zero source for SendARP.
			if (string.IsNullOrEmpty(sourceIp) || !IPAddress.TryParse(sourceIp,out addrSIP))
				addrSIP=null;
			if (addrIP==null) {
				// do a lookup
				IPHostEntry host=Dns.Resolve(ipAddress);
				if (host.AddressList.Length==0) {
					throw new Exception("Cannot resolve IP address \""+ipAddress+"\".");
				} else {
					addrIP=host.AddressList[0];
				}
			}
			// 32 is the capacity passed in. After a successful call, macAddressLength holds the
			// byte count that the formatting loop uses.
			int macAddressLength=32;
			byte[] macAddress=new byte[macAddressLength];
			int status=0;
			if (Environment.OSVersion.Version.Major>5) {
				// use ResolveIpNetEntry2 if in Windows Vista or higher
				AdapterQuery adapters=new AdapterQuery();
				ArrayList adapterInfoList=new ArrayList();
				NetworkHelper.FillAdapterList(adapterInfoList,false);
				// Takes the first adapter, or, when a source is given, the first whose IPv4 or
				// IPv6 string equals it. If none matches, no index is set on the query.
				foreach (AdapterInfo adapterInfo in adapterInfoList) {
					if (addrSIP!=null) {
						if (addrSIP.AddressFamily==AddressFamily.InterNetwork) {
							if (!adapterInfo.IpAddress.Equals(addrSIP.ToString())) {
								continue;
							}
						} else {
							if (!adapterInfo.IpV6Address.Equals(addrSIP.ToString())) {
								continue;
							}
						}
					}
					// The cast through short keeps only the low 16 bits of the index,
					// sign-extended back to int.
					adapters.g((int)(short)adapterInfo.Index);
					break;
				}
				adapters.c(addrIP);
				IntPtr sourceAddress=IntPtr.Zero;
				if (addrSIP!=null) {
					// The marshaled source lives in unmanaged memory and is freed right after the
					// native call, whatever status it returns.
					sourceAddress=IpAddressMarshaler.e(addrSIP);
				}
				status=NetworkHelper.ResolveIpNetEntry2(adapters.p,sourceAddress);
				if (sourceAddress!=IntPtr.Zero) {
					System.Runtime.InteropServices.Marshal.FreeHGlobal(sourceAddress);
				}
				// Length and bytes are copied out only on success; a nonzero status is thrown
				// below instead.
				if (status==0) {
					macAddressLength=adapters.j();
					System.Array.Copy(adapters.g(),macAddress,macAddressLength);
				}
			} else {
				if (addrIP.AddressFamily==AddressFamily.InterNetwork) { // check for IPv6 address
					// The int cast keeps the 32 address bits that IPAddress.Address holds for an
					// IPv4 address.
					Int32 dstIP=(int)((IPAddress)addrIP).Address;
					Int32 srcIP=0;
					if (addrSIP!=null)
						srcIP=(int)((IPAddress)addrSIP).Address;

					status=NetworkHelper.SendARP(dstIP,srcIP,macAddress,ref macAddressLength);
				} else {
					throw new Exception("IPv6 MAC address resolution is only supported in Windows 6 (Vista) and higher.");
				}
			}
			if (status!=0) {
				throw new CSystemException(status);
			}
			StringBuilder macString=new StringBuilder();
			// {1:X} drops leading zeros, so 0x0A would print "A"; prefixing "0" for bytes under 16
			// gives "0A".
			if (macAddressLength>0) {
				macString.Append(string.Format("{0}{1:X}",(macAddress[0] < 16 ? "0" : ""),macAddress[0]));
			}
			for (int i=1; i<macAddressLength; i++) {
				macString.Append(string.Format("-{0}{1:X}",(macAddress[i] < 16 ? "0" : ""),macAddress[i]));
			}
			return macString.ToString();
		}
		/// <summary>
		/// Uses the provider's j() node first, falls back to Q(), and returns null when both are
		/// null.
		/// </summary>
		internal static string GetDefaultAdapterName() {
			NetworkInfoProvider networkParams=new NetworkInfoProvider();
			if (networkParams.j()!=null) {
				return networkParams.j().g().c();
			} else {
				if (networkParams.Q()!=null) {
					return networkParams.Q().g().c();
				} else {
					return null;
				}
			}
		}
		/// <summary>
		/// Copies the provider's host values into a NetworkParameters. dnsServer takes the head of
		/// the first non-null node, and otherDNSServers takes the entries left over; when both
		/// nodes are null, otherDNSServers is "" and dnsServer stays unset.
		/// </summary>
		internal static NetworkParameters GetNetworkParameters() {
			NetworkInfoProvider networkParams=new NetworkInfoProvider();
			NetworkParameters info=new NetworkParameters();
			info.hostName=networkParams.c();
			info.domainName=networkParams.g();
			info.nodeType=networkParams.y();
			AdapterInfoNode server=networkParams.j();
			if (server!=null) {
				info.dnsServer=server.g().c();
				// When j() supplied the primary, all of Q(), head included, goes to
				// otherDNSServers. Otherwise Q()'s head becomes the primary and only the nodes
				// after it are joined.
				server=networkParams.Q();
			} else {
				server=networkParams.Q();
				if (server!=null) {
					info.dnsServer=server.g().c();
					server=server.c();
				}
			}
			info.otherDNSServers=NetworkHelper.IpAddressListString(server);
			info.scopeId=networkParams.t();
			info.routingEnabled=networkParams.f();
			info.proxyEnabled=networkParams.u();
			info.dnsEnabled=networkParams.V();
			return info;
		}
		/// <summary>
		/// Clears the list, then adds one AdapterInfo per node of the chosen chain until the next
		/// link is null. useLegacy forces the legacy chain even on newer systems.
		/// </summary>
		internal static void FillAdapterList(IList adapterList,bool useLegacy) {
			if (Environment.OSVersion.Version.Major>4 && !useLegacy) { // Use the adapter address list on Windows 2000 or higher
				AdapterAddressesInfo first=new AdapterAddressesInfo();
				adapterList.Clear();
				AdapterAddressesInfo current=first;
				while (current != null) {
					adapterList.Add(AdapterInfoFactory.ToAdapterInfo(current));
					current=current.j();
				}
			} else { // Use the legacy adapter information otherwise
				LegacyAdapterInfo first=new LegacyAdapterInfo();
				adapterList.Clear();
				LegacyAdapterInfo current=first;
				while (current != null) {
					adapterList.Add(AdapterInfoFactory.ToAdapterInfo(current));
					current=current.c();
				}
			}
		}
		internal static string IpAddressListString(AdapterInfoNode address) {
			return NetworkHelper.JoinIpAddresses(address,true);
		}
		/// <summary>
		/// Returns "" for a null node or one with a zero pointer. Otherwise joins each node's text
		/// with spaces, including the head only when includeHead is true. For a chain A-&gt;B-&gt;C
		/// with includeHead false, the result is "B C".
		/// </summary>
		internal static string JoinIpAddresses(AdapterInfoNode address, bool includeHead) {
			if (address == null || address.p == IntPtr.Zero) {
				return "";
			}
			System.Text.StringBuilder builder=new System.Text.StringBuilder();
			if (includeHead && address.g()!=null) {
				builder.Append(address.g().c());
			}
			// The walk also stops when the next node points to the same address as the current
			// one, so a self-link ends the loop.
			while (address.c()!=null && address.c().p != address.p) {
				address=address.c();
				if (address.g()!=null) {
					// Nodes with a null entry are skipped, and the separator goes in only once
					// text exists, so no leading space appears.
					if (builder.Length>0)
						builder.Append(" ");
					builder.Append(address.g().c());
				}
			}
			return builder.ToString();
		}
	}
}
namespace SchannelInterop {
	[EditorBrowsable(EditorBrowsableState.Never)]	
	internal sealed class AdapterInfoFactory {
		/// <summary>
		/// Dispatches on the runtime type. Any other object, null included, gives an empty
		/// AdapterInfo.
		/// </summary>
		internal static AdapterInfo ToAdapterInfo(object o) {
			if (o is LegacyAdapterInfo) return FromLegacyAdapter((LegacyAdapterInfo)o);
			if (o is AdapterAddressesInfo) return FromAdapterAddresses((AdapterAddressesInfo)o);
			return new AdapterInfo();
		}
		/// <summary>
		/// Unlisted type codes keep their decimal value, so 53 becomes "53". The unicast chain is
		/// split into the first IPv4 address, the first IPv6 address, and everything else.
		/// </summary>
		private static AdapterInfo FromAdapterAddresses(AdapterAddressesInfo e) {
			AdapterInfo temp=new AdapterInfo();
			temp.AdapterName=e.Q();

			switch (e.P()) 
			{
				case 1:
					temp.AdapterType="OTHER";
					break;
				case 6:
					temp.AdapterType="ETHERNET";
					break;
				case 9:
					temp.AdapterType="TOKENRING";
					break;
				case 23:
					temp.AdapterType="PPP";
					break;
				case 24:
					temp.AdapterType="LOOPBACK";
					break;
				case 37:
					temp.AdapterType="ATM";
					break;
				case 71:
					temp.AdapterType="WIRELESS";
					break;
				case 131:
					temp.AdapterType="TUNNEL";
					break;
				case 144:
					temp.AdapterType="FIREWIRE";
					break;
				default:
					temp.AdapterType=e.P().ToString();
					break;
			}
			temp.Description = e.f();

			byte[] physAddr=e.u();
			StringBuilder s=new StringBuilder();
			// Only the first e.V() bytes of the array are formatted. "-" precedes every byte but
			// the first.
			for (int h=0; h<e.V(); h++){
				s.Append(string.Format("{0}{1}{2:X}",(h>0 ? "-" : ""),(physAddr[h] < 16 ? "0" : ""),physAddr[h]));
			}
			temp.PhysicalAddress=s.ToString();
			temp.Index = e.g();
			temp.Luid=e.i();
			UnicastAddressInfo addr=e.y();
			while (addr != null) {
				// Only the first IPv4 address sets IpAddress, its DAD state, the lease times and
				// the mask. Later IPv4 addresses fall to the last branch, as later IPv6 ones do.
				if (temp.IpAddress.Length==0 && addr.g().AddressFamily==System.Net.Sockets.AddressFamily.InterNetwork) { 
					temp.IpAddress=addr.g().ToString();
					temp.DadState = DadStateString(addr.j());
					// Both lease times count from now. With addr.Q()=3600 and addr.y()=86400,
					// expiry is one hour ahead and obtained is 23 hours ago.
					DateTime dt=DateTime.Now.AddSeconds(addr.Q());
					temp.LeaseExpires=dt.ToString();
					temp.LeaseObtained=dt.Subtract(TimeSpan.FromSeconds(addr.y())).ToString();
					// A prefix of 24 gives ~(0xFFFFFFFF >> 24) = 0xFFFFFF00, written as
					// 255.255.255.0. The < 32 test matters because C# masks a uint shift count to
					// five bits, so 32 would shift by 0 and yield 0.0.0.0.
					if (temp.SubnetMask.Length==0 && addr.t()<32) {
						uint mask = ~(uint.MaxValue >> (int)addr.t());
						temp.SubnetMask+=((mask >> 24) & 0xff) + ".";
						temp.SubnetMask+=((mask >> 16) & 0xff) + ".";
						temp.SubnetMask+=((mask >> 8) & 0xff) + ".";
						temp.SubnetMask+=(mask & 0xff).ToString();
					}
				} else if (temp.IpV6Address.Length==0 && addr.g().AddressFamily==System.Net.Sockets.AddressFamily.InterNetworkV6) {
					temp.IpV6Address=addr.g().ToString();
					temp.IpV6DadState = DadStateString(addr.j());
				} else {
					if (temp.OtherIPAddresses.Length>0) {
						temp.OtherIPAddresses+=" ";
						temp.OtherDadStates+=" ";
					}
					temp.OtherIPAddresses+=addr.g().ToString();
					temp.OtherDadStates+=DadStateString(addr.j());
				}
				addr=addr.c();
			}
			// DhcpEnabled depends only on the bit with value 4, so a flags value of 0x1C sets it.
			temp.DhcpEnabled=((e.e() & 4) == 4);
			DnsServerInfo dnsServer=e.t();
			while (dnsServer!=null) {
				if (temp.DnsServers.Length>0) {
					temp.DnsServers+=" ";
				}
				temp.DnsServers+=dnsServer.g().ToString();
				dnsServer=dnsServer.c();
			}
			temp.ZoneId=e.b()[1];
			// These properties are vista or higher specific.
			if (e.c()>=AdapterAddressesInfo.gm) {
				if (e.W()!=null) {
					temp.DhcpServers=e.W().ToString();
				}
				temp.UsesWINS=(e.m() != null);
				if (temp.UsesWINS) {
					temp.PrimaryWINSServer=e.m().g().ToString();
					// Only the first two WINS nodes are read; any further nodes are ignored.
					if (e.m().c() != null) {
						temp.SecondaryWINSServer=e.m().c().g().ToString();
					}
				}
				DnsServerInfo gateway=e.r();
				while (gateway!=null) {
					if (temp.Gateways.Length>0) {
						temp.Gateways+=" ";
					}
					temp.Gateways+=gateway.g().ToString();
					gateway=gateway.c();
				}
			}
			return temp;
		}
		/// <summary>
		/// Uses its own type-code table, which adds FDDI and SLIP and lacks ATM, WIRELESS, TUNNEL
		/// and FIREWIRE. A single address-list node supplies IpAddress and SubnetMask from its
		/// head, and its remaining nodes become OtherIPAddresses.
		/// </summary>
		private static AdapterInfo FromLegacyAdapter(LegacyAdapterInfo e) {
			AdapterInfo temp=new AdapterInfo();
			temp.AdapterName= e.j();
			temp.ComboIndex=e.g();

			switch (e.u()) 
			{
				case 1:
					temp.AdapterType="OTHER";
					break;
				case 6:
					temp.AdapterType="ETHERNET";
					break;
				case 9:
					temp.AdapterType="TOKENRING";
					break;
				case 15:
					temp.AdapterType="FDDI";
					break;
				case 23:
					temp.AdapterType="PPP";
					break;
				case 24:
					temp.AdapterType="LOOPBACK";
					break;
				case 28:
					temp.AdapterType="SLIP";
					break;
				default:
					temp.AdapterType=e.u().ToString();
					break;
			}
			temp.Description=e.Q();
			byte[] physAddr=e.t();
			StringBuilder s=new StringBuilder();
			for (int h=0; h<e.y(); h++){
				s.Append(string.Format("{0}{1}{2:X}",(h > 0 ? "-" : ""),(physAddr[h] < 16 ? "0" : ""),physAddr[h]));
			}
			temp.PhysicalAddress=s.ToString();
			temp.Index=e.f();
			temp.DhcpEnabled=e.V();
			AdapterInfoNode ipAddress=e.e();
			if (ipAddress != null) {
				if (ipAddress.g() != null) {
					temp.IpAddress=ipAddress.g().c();
				}
				if (ipAddress.j() != null) {
					temp.SubnetMask=ipAddress.j().c();
				}
				temp.OtherIPAddresses=NetworkHelper.JoinIpAddresses(ipAddress,false);
			}
			temp.Gateways=NetworkHelper.IpAddressListString(e.P());
			temp.DhcpServers=NetworkHelper.IpAddressListString(e.b());
			// Read the adapter's own DNS servers, falling back to the machine-wide ones.
			try {
				DnsServerQuery adapterInfo=new DnsServerQuery(temp.Index);
				temp.DnsServers=NetworkHelper.IpAddressListString(adapterInfo.c());
			} catch (Exception) {
				NetworkParameters netInfo=NetworkHelper.GetNetworkParameters();
				temp.DnsServers=netInfo.dnsServer+ " " + netInfo.otherDNSServers;
				}
			temp.UsesWINS=e.m();
			// WINS servers are read only when e.m() is true, so both fields stay unset otherwise.
			if (e.m()) {
				if (e.r() != null) {
					temp.PrimaryWINSServer=e.r().g().c();
				}
				if (e.i() != null) {
					temp.SecondaryWINSServer=e.i().g().c();
				}
			} 
			temp.LeaseObtained=e.W().ToString();
			temp.LeaseExpires=e.aw().ToString();
			return temp;
		}
		/// <summary>
		/// Any state not listed maps to an empty string.
		/// </summary>
		private static string DadStateString(DadState state) {
			switch (state) 
			{
				case DadState.Invalid: return "Invalid";
				case DadState.Tentative: return "Tentative";
				case DadState.Duplicate: return "Duplicate";
				case DadState.Deprecated: return "Deprecated";
				case DadState.Preferred: return "Preferred";
				default: return "";
			}
		}
	}
}
