/*
 * Maps Windows IP Helper structures onto native buffers by fixed byte offsets and builds network
 * queries on them. Each NativeStructBase subclass chains static offsets from the field before it,
 * adding PTR_SIZE for pointer-sized fields, and reports its end offset as Size. Reader methods
 * return values at those offsets or wrap embedded pointers so that linked records can be walked.
 * AdapterAddressBlock, NetworkParamsBlock and InterfaceTable fill their own buffers in their
 * constructors, growing them once when the API asks for more room and throwing CSystemException on
 * other failures. NetworkHelper declares the IPHlpAPI.dll imports and uses these wrappers to list
 * adapters, read DNS and network settings, resolve MAC addresses and release or renew adapters.
 */
using System;
using System.Runtime.InteropServices;

namespace Sage50Connector
{
	/// <summary>
	/// Maps one adapter record of the buffer filled by GetAdaptersAddresses. The parameterless
	/// constructor fills the buffer for the whole adapter list, and each further record is reached
	/// through NextAdapter. Offsets are computed from PTR_SIZE, so the same code lays out records
	/// for either pointer width.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] internal sealed class AdapterAddressBlock : NativeStructBase
	{
		internal static int FlagsOffset = 0;
		/// <summary>
		/// C# runs these static initializers in textual order, so each offset builds on the one
		/// declared above it. Moving a line above its predecessor would make it read that field as
		/// 0 and shift every later offset.
		/// </summary>
		internal static int IndexOffset = FlagsOffset + 4;

		internal static int NextOffset = IndexOffset + 4;
		/// <summary>
		/// Pointer-sized fields advance by PTR_SIZE. With a PTR_SIZE of 8 this gives NextOffset 8,
		/// NameOffset 16 and FirstUnicastOffset 24; with 4 it gives 8, 12 and 16.
		/// </summary>
		internal static int NameOffset = NextOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int FirstUnicastOffset = NameOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		
		internal static int FirstAnycastOffset = FirstUnicastOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int FirstMulticastOffset = FirstAnycastOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int FirstDnsServerOffset = FirstMulticastOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int DnsSuffixOffset = FirstDnsServerOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;

		internal static int FriendlyNameOffset = DnsSuffixOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int DescriptionOffset = FriendlyNameOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;

		internal static int PhysicalAddressOffset = DescriptionOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;

		/// <summary>
		/// Continuing with a PTR_SIZE of 8, DescriptionOffset is 72 and PhysicalAddressOffset is
		/// 80, so the fixed 8-byte physical address puts MtuOffset at 88.
		/// </summary>
		internal static int MtuOffset = PhysicalAddressOffset + 8;
		internal static int IfTypeOffset = MtuOffset + 4;
		internal static int Reserved1Offset = IfTypeOffset + 4;
		internal static int OperStatusOffset = Reserved1Offset + 4;
		internal static int Reserved2Offset = OperStatusOffset + 4;
		internal static int ZoneIndicesOffset = Reserved2Offset + 4;
		internal static int PaddingOffset = ZoneIndicesOffset + 4;
		/// <summary>
		/// PaddingOffset reserves 64 bytes before Ipv6IfIndexOffset. ReadIndexArray reads 16
		/// four-byte values starting at ZoneIndicesOffset.
		/// </summary>
		internal static int Ipv6IfIndexOffset = PaddingOffset + 64;
		internal static int ZoneIdOffset = Ipv6IfIndexOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int Reserved3Offset = ZoneIdOffset + 8;
		internal static int DhcpServerOffset = Reserved3Offset + 8;
		internal static int WinsServerOffset = DhcpServerOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int Reserved4Offset = WinsServerOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int Reserved5Offset = Reserved4Offset + 4;
		internal static int ZoneIndexOffset = Reserved5Offset + 4;
		internal static int GatewayOffset = ZoneIndexOffset + 8;
		internal static int FirstPrefixOffset = GatewayOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int Reserved6Offset = FirstPrefixOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int TransmitOffset = Reserved6Offset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int Reserved7Offset = TransmitOffset + 4;
		internal static int Reserved8Offset = Reserved7Offset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int Reserved9Offset = Reserved8Offset + 4;
		internal static int Reserved10Offset = Reserved9Offset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE + 4;
		internal static int Reserved11Offset = Reserved10Offset + 130;
		internal static int Reserved12Offset = Reserved11Offset + 4;
		internal static int Reserved13Offset = Reserved12Offset + 4;
		/// <summary>
		/// The end of the last field serves both as Size and as the initial buffer length the
		/// constructor offers to GetAdaptersAddresses.
		/// </summary>
		internal static int SizeOffset = Reserved13Offset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;

		protected override int Size
		{
			get
			{
				int Size = SizeOffset;
				return Size;
			}
		}

		// Check if running on Vista or higher (the APIs we call are only available on Vista and higher)
		private bool m_max = (System.Environment.OSVersion.Version.Major > 5 &&
							  System.Environment.OSVersion.Platform != PlatformID.WinCE);

		/// <summary>
		/// Fills this object's buffer p with the adapter list. The first call offers SizeOffset
		/// bytes; on 111 the API has written the needed byte count back into size, so ReAlloc grows
		/// the buffer to that count and the call is repeated once. A nonzero result after that,
		/// including a second 111, throws CSystemException carrying the code, so a constructed
		/// block always holds a successful result.
		/// </summary>
		internal AdapterAddressBlock()
		{
			// Get memory requirements for adapter info
			uint size = (uint) AdapterAddressBlock.SizeOffset;
			// Family 0, flags 208 and a null reserved pointer are passed as they stand. size goes
			// by reference so the API can report the length it needs.
			int rc = (int)NetworkHelper.GetAdaptersAddresses(0, 208, IntPtr.Zero, this.p, ref size);

			// Not enough memory allocated (ERROR_BUFFER_OVERFLOW)
			if (rc == 111)
			{
				// size now holds the length the API reported, not the original SizeOffset.
				ReAlloc((int)size);
				rc = (int)NetworkHelper.GetAdaptersAddresses(0, 208, IntPtr.Zero, this.p, ref size);
			}

			// For some other reason the call failed
			// Throw a CSystemException
			if (rc != 0)
			{
				throw new nsoftware.Sys.Internal.Public.CSystemException(rc);
			}
		}

		/// <summary>
		/// Wraps a record that already sits at ptr inside an existing buffer, such as one reached
		/// through NextAdapter. It makes no API call and passes false to the base.
		/// </summary>
		internal AdapterAddressBlock(bool ExternalMemory, IntPtr ptr) : base(false, ptr)
		{
			// Nothing
		}

		[System.Runtime.CompilerServices.SpecialName] internal int ReadFlags() {
			int result = this.ReadInt32(AdapterAddressBlock.FlagsOffset);
			return result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal int ReadIndex() {
			int result = this.ReadInt32(AdapterAddressBlock.IndexOffset);
			return result;
		}

		/// <summary>
		/// Reads the pointer stored at NextOffset and passes it to GK. FillAdapterInfos loops on
		/// this result and stops only when it is null.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal AdapterAddressBlock NextAdapter() {
			AdapterAddressBlock Result = this.GK(this.ReadIntPtr(AdapterAddressBlock.NextOffset));
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal string ReadAdapterName() {
			string Result = this.ReadPCHARString(AdapterAddressBlock.NameOffset);
			return Result;
		}

		/// <summary>
		/// Follows the pointer at FirstUnicastOffset through Gq; NextEntry on the returned entry
		/// continues the same chain.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal UnicastAddressEntry FirstUnicastAddress() {
			UnicastAddressEntry Result = this.Gq(this.ReadIntPtr(AdapterAddressBlock.FirstUnicastOffset));
			return Result;
		}

		/// <summary>
		/// Follows the pointer stored at FirstDnsServerOffset and hands it to GO, the same path
		/// ReadDhcpServer and ReadWinsServer take for their own offsets.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal IpAddrStringEntry ReadDescription() {
			IpAddrStringEntry Result = this.GO(this.ReadIntPtr(AdapterAddressBlock.FirstDnsServerOffset));
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal string ReadFriendlyName() {
			string Result = this.ReadPWCHARString(AdapterAddressBlock.FriendlyNameOffset);
			return Result;
		}

		/// <summary>
		/// Returns exactly 8 bytes, the width reserved at PhysicalAddressOffset; no length field is
		/// consulted.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal byte[] ReadPhysicalAddress() {
			byte[] Result = this.ReadBString(AdapterAddressBlock.PhysicalAddressOffset, 8);
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal int ReadMtu() {
			int Result = this.ReadInt32(AdapterAddressBlock.MtuOffset);
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal int ReadIfType() {
			int Result = this.ReadInt32(AdapterAddressBlock.IfTypeOffset);
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal int ReadOperStatus() {
			int Result = this.ReadInt32(AdapterAddressBlock.OperStatusOffset);
			return Result;
		}

		/// <summary>
		/// Collects 16 consecutive 32-bit values, 64 bytes in all, beginning at ZoneIndicesOffset.
		/// Entry i comes from ZoneIndicesOffset + 4 * i, so entry 3 is 12 bytes in.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal int[] ReadIndexArray() {

			int[] Result = new int[16];
			for (int i = 0; i < 16; i++) {
				Result[i] = this.ReadInt32(AdapterAddressBlock.ZoneIndicesOffset + (i * 4));
			}
			return Result;
		}

		/// <summary>
		/// The DHCP, WINS, zone index and gateway readers check m_max first. When it is false they
		/// return null, or 0 for ReadZoneIndex, and do not read those offsets at all.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal IpAddrStringEntry ReadDhcpServer() {
			IpAddrStringEntry Result;
			if (this.m_max) {
				Result = this.GO(this.ReadIntPtr(AdapterAddressBlock.DhcpServerOffset));
			} else {
				Result = null;
			}
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal IpAddrStringEntry ReadWinsServer() {
			IpAddrStringEntry Result;
			if (this.m_max) {
				Result = this.GO(this.ReadIntPtr(AdapterAddressBlock.WinsServerOffset));
			} else {
				Result = null;
			}
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal int ReadZoneIndex() {
			int Result;
			if (this.m_max) {
				Result = this.ReadInt32(AdapterAddressBlock.ZoneIndexOffset);
			} else {
				Result = 0;
			}
			return Result;
		}

		/// <summary>
		/// Reads the address at GatewayOffset through Gz, the same reader that UnicastAddressEntry
		/// and IpAddrStringEntry use for their address fields.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal System.Net.IPAddress ReadGatewayAddress() {
			System.Net.IPAddress Result;
			if (this.m_max) {
				Result = this.Gz(AdapterAddressBlock.GatewayOffset);
			} else {
				Result = null;
			}
			return Result;
		}
	}

	/// <summary>
	/// Maps one node of the unicast address chain that starts at
	/// AdapterAddressBlock.FirstUnicastAddress. With a PTR_SIZE of 8 the address sits at 16,
	/// PrefixOriginOffset is 32 and the entry ends at 60.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] internal sealed class UnicastAddressEntry : NativeStructBase {
		internal static int LengthOffset = 0;
		internal static int FlagsOffset = LengthOffset + 4;
		internal static int NextOffset = FlagsOffset + 4;

		internal static int AddressOffset = NextOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;

		/// <summary>
		/// The address field spans two pointer-sized slots, so PrefixOriginOffset lies 2 * PTR_SIZE
		/// past AddressOffset.
		/// </summary>
		internal static int PrefixOriginOffset = (AddressOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE) + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int SuffixOriginOffset = PrefixOriginOffset + 4;
		internal static int PrefixOriginValueOffset = SuffixOriginOffset + 4;
		internal static int ValidLifetimeOffset = PrefixOriginValueOffset + 4;
		internal static int PreferredLifetimeOffset = ValidLifetimeOffset + 4;
		internal static int PreferredLifetimeValueOffset = PreferredLifetimeOffset + 4;
		internal static int PrefixLengthOffset = PreferredLifetimeValueOffset + 4;
		internal static int EndOffset = PrefixLengthOffset + 4;

		protected override int Size
		{
			get
			{
				int Size = UnicastAddressEntry.EndOffset;
				return Size;
			}
		}

		internal UnicastAddressEntry(bool ExternalMemory, IntPtr ptr) : base(ExternalMemory, ptr)
		{
			// Nothing
		}

		/// <summary>
		/// Reads the next pointer at NextOffset through Gq, as
		/// AdapterAddressBlock.FirstUnicastAddress does, so a caller walks the chain by repeating
		/// this call.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal UnicastAddressEntry NextEntry() {
			UnicastAddressEntry Result = this.Gq(this.ReadIntPtr(UnicastAddressEntry.NextOffset));
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal System.Net.IPAddress ReadIpAddress() {
			System.Net.IPAddress Result = this.Gz(UnicastAddressEntry.AddressOffset);
			return Result;
		}

		/// <summary>
		/// Reads the 32-bit value at PrefixOriginValueOffset and casts it to NetBiosNodeType. An
		/// enum cast does no range check, so values outside the enum's members pass through
		/// unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal NetBiosNodeType ReadPrefixOrigin() {
			NetBiosNodeType Result = (NetBiosNodeType) this.ReadInt32(UnicastAddressEntry.PrefixOriginValueOffset);
			return Result;
		}

		/// <summary>
		/// Reads 4 bytes at ValidLifetimeOffset through ReadLong and widens them to ulong.
		/// ReadPreferredLifetime does the same at PreferredLifetimeValueOffset.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal ulong ReadValidLifetime() {
			ulong Result = (ulong) this.ReadLong(UnicastAddressEntry.ValidLifetimeOffset, 4);
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal ulong ReadPreferredLifetime() {
			ulong Result = (ulong) this.ReadLong(UnicastAddressEntry.PreferredLifetimeValueOffset, 4);
			return Result;
		}

		/// <summary>
		/// Only the single byte at PrefixLengthOffset is read, so the result ranges from 0 to 255.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal uint ReadPrefixLength() {
			uint Result = (uint) this.ReadByte(UnicastAddressEntry.PrefixLengthOffset);
			return Result;
		}
	}

	/// <summary>
	/// Common node layout: length and flags of 4 bytes each, a next pointer, and an address
	/// spanning two pointer-sized slots. With a PTR_SIZE of 8 it spans 32 bytes. It declares no
	/// constructor or readers of its own.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] internal sealed class AddressEntryHeader : NativeStructBase {
		internal static int LengthOffset = 0;
		internal static int FlagsOffset = LengthOffset + 4;
		internal static int NextOffset = FlagsOffset + 4;
		internal static int AddressOffset = NextOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int EndOffset = (AddressOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE) + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;

		protected override int Size
		{
			get
			{
				int Size = AddressEntryHeader.EndOffset;
				return Size;
			}
		}
	}

	/// <summary>
	/// Same 4 + 4 + 3 * PTR_SIZE layout as AddressEntryHeader, with prefixed field names and only a
	/// Size.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] internal sealed class PrefixEntry : NativeStructBase {
		internal static int PrefixLengthOffset = 0;
		internal static int PrefixFlagsOffset = PrefixLengthOffset + 4;
		internal static int PrefixNextOffset = PrefixFlagsOffset + 4;
		internal static int PrefixAddressOffset = PrefixNextOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int PrefixEndOffset = (PrefixAddressOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE) + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;

		protected override int Size
		{
			get
			{
				int Size = PrefixEntry.PrefixEndOffset;
				return Size;
			}
		}
	}

	/// <summary>
	/// Same node layout as AddressEntryHeader. NextEntry and ReadAddress let a caller walk an
	/// address chain such as the one ReadDhcpServer returns.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] internal sealed class IpAddrStringEntry : NativeStructBase {
		internal static int LengthOffset = 0;
		internal static int ContextOffset = LengthOffset + 4;
		internal static int NextOffset = ContextOffset + 4;
		internal static int AddressOffset = NextOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int EndOffset = (AddressOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE) + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;

		protected override int Size
		{
			get
			{
				int Size = IpAddrStringEntry.EndOffset;
				return Size;
			}
		}

		internal IpAddrStringEntry(bool ExternalMemory, IntPtr ptr) : base(ExternalMemory, ptr)
		{
			// Nothing
		}

		/// <summary>
		/// Reads the pointer at NextOffset through GO, the same wrapper AdapterAddressBlock uses to
		/// start such a chain.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal IpAddrStringEntry NextEntry() {
			IpAddrStringEntry Result = this.GO(this.ReadIntPtr(IpAddrStringEntry.NextOffset));
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal System.Net.IPAddress ReadAddress() {
			System.Net.IPAddress Result = this.Gz(IpAddrStringEntry.AddressOffset);
			return Result;
		}
	}

	/// <summary>
	/// Extends the common node layout with a 4-byte mask after the address slots. With a PTR_SIZE
	/// of 8, MaskOffset is 32 and Size is 36.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] internal sealed class AddressMaskEntry : NativeStructBase {
		internal static int LengthOffset = 0;
		internal static int ContextOffset = LengthOffset + 4;
		internal static int NextOffset = ContextOffset + 4;
		internal static int AddressOffset = NextOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int MaskOffset = (AddressOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE) + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int SizeOffset = MaskOffset + 4;

		protected override int Size
		{
			get
			{
				int Size = AddressMaskEntry.SizeOffset;
				return Size;
			}
		}
	}

	/// <summary>
	/// A pointer-sized slot followed by a 256-byte suffix field, so Size is PTR_SIZE + 256.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] internal sealed class DnsSuffixEntry : NativeStructBase {
		internal static int LengthOffset = 0;
		internal static int SuffixOffset = LengthOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int EndOffset = SuffixOffset + 256;

		protected override int Size
		{
			get
			{
				int Size = DnsSuffixEntry.EndOffset;
				return Size;
			}
		}
	}

	/// <summary>
	/// Maps the buffer filled by GetNetworkParams. Host name and domain name each occupy 128 + 4
	/// bytes, so DomainNameOffset is 132 and CurrentDnsOffset is 264. The embedded DNS server list
	/// is IpAddrString.H bytes wide, and the scope id takes 256 + 4 bytes.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] internal sealed class NetworkParamsBlock : NativeStructBase {
		internal static int HostNameOffset = 0;
		internal static int DomainNameOffset = HostNameOffset + 128 + 4;
		internal static int CurrentDnsOffset = DomainNameOffset + 128 + 4;
		internal static int DnsServerListOffset = CurrentDnsOffset + nsoftware.Sys.Internal.Public.StructBase.PTR_SIZE;
		internal static int NodeTypeOffset = DnsServerListOffset + IpAddrString.H;
		internal static int ScopeIdOffset = NodeTypeOffset + 4;
		internal static int RoutingOffset = ScopeIdOffset + 256 + 4;
		internal static int ProxyOffset = RoutingOffset + 4;
		internal static int DnsEnabledOffset = ProxyOffset + 4;
		internal static int SizeOffset = DnsEnabledOffset + 4;

		/// <summary>
		/// Uses the same grow-once pattern as AdapterAddressBlock: it offers SizeOffset bytes, and
		/// on 111 it calls ReAlloc with the size the API wrote back and calls again. Any remaining
		/// nonzero code throws CSystemException. GetPrimaryDnsServer and GetNetworkParameters each
		/// build a fresh block, so every call queries the system again.
		/// </summary>
		internal NetworkParamsBlock()
		{
			int nSize = NetworkParamsBlock.SizeOffset;
			int rc = NetworkHelper.GetNetworkParams(this.p, ref nSize);
			if (rc == 111)
			{
				ReAlloc(nSize);
				rc = NetworkHelper.GetNetworkParams(this.p, ref nSize);
			}

			if (rc != 0)
			{
				throw new nsoftware.Sys.Internal.Public.CSystemException(rc);
			}

		}

		protected override int Size
		{
			get
			{
				int Size = NetworkParamsBlock.SizeOffset;
				return Size;
			}
		}

		[System.Runtime.CompilerServices.SpecialName] internal string ReadHostName() {
			// Passes the gap to the next field, 132 bytes, as the string's length bound.
			// ReadDomainName and ReadScopeId bound their strings the same way, with 132 and 260
			// bytes.
			string Result = this.ReadCString(NetworkParamsBlock.HostNameOffset, NetworkParamsBlock.DomainNameOffset - NetworkParamsBlock.HostNameOffset);
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal string ReadDomainName() {
			string Result = this.ReadCString(NetworkParamsBlock.DomainNameOffset, NetworkParamsBlock.CurrentDnsOffset - NetworkParamsBlock.DomainNameOffset);
			return Result;
		}

		/// <summary>
		/// CurrentDnsOffset holds a pointer, which goes to GW. The list at DnsServerListOffset is
		/// embedded in the block and is read by offset through Gs.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal IpAddrString ReadCurrentDnsServer() {
			IpAddrString Result = this.GW(this.ReadIntPtr(NetworkParamsBlock.CurrentDnsOffset));
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal IpAddrString ReadDnsServerList() {
			IpAddrString Result = this.Gs(NetworkParamsBlock.DnsServerListOffset);
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal int ReadNodeType() {
			int Result = this.ReadInt32(NetworkParamsBlock.NodeTypeOffset);
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal string ReadScopeId() {
			string Result = this.ReadCString(NetworkParamsBlock.ScopeIdOffset, NetworkParamsBlock.RoutingOffset - NetworkParamsBlock.ScopeIdOffset);
			return Result;
		}

		/// <summary>
		/// Each flag is a 32-bit field that counts as true for any nonzero value.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal bool ReadRoutingEnabled() {
			bool Result = this.ReadInt32(NetworkParamsBlock.RoutingOffset) != 0;
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal bool ReadProxyEnabled() {
			bool Result = this.ReadInt32(NetworkParamsBlock.ProxyOffset) != 0;
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal bool ReadDnsEnabled() {
			bool Result = this.ReadInt32(NetworkParamsBlock.DnsEnabledOffset) != 0;
			return Result;
		}

	}

	/// <summary>
	/// One 260-byte record of the interface table: a 4-byte index followed by a 256-byte name
	/// field.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] internal sealed class InterfaceEntry : NativeStructBase {
		internal static int IndexOffset = 0;
		internal static int NameOffset = IndexOffset + 4;
		internal static int EndOffset = NameOffset + 256;

		internal InterfaceEntry(bool ExternalMemory, IntPtr ptr) : base(ExternalMemory, ptr)
		{
			// Nothing
		}

		protected override int Size
		{
			get
			{
				int Size = InterfaceEntry.EndOffset;
				return Size;
			}
		}

		[System.Runtime.CompilerServices.SpecialName] internal string ReadName() {
			// The name is bounded by the 256 bytes between NameOffset and EndOffset. The third
			// argument, false, goes to ReadCString as it stands.
			string Result = this.ReadCString(InterfaceEntry.NameOffset, InterfaceEntry.EndOffset - InterfaceEntry.NameOffset, false);
			return Result;
		}
	}

	/// <summary>
	/// Holds the result of GetInterfaceInfo: a 4-byte count followed by that many 260-byte
	/// InterfaceEntry records. Its initial Size of 264 bytes fits exactly one entry.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] internal sealed class InterfaceTable : NativeStructBase
	{
		internal static int CountOffset = 0;
		internal static int EntriesOffset = CountOffset + 4;
		internal static int EndOffset = EntriesOffset + InterfaceEntry.EndOffset;

		private InterfaceEntry[] m_adapters = new InterfaceEntry[0];

		/// <summary>
		/// Queries the table and grows the buffer once when the API returns 122 with the required
		/// length in olen. Any other nonzero code throws CSystemException. Afterwards each record
		/// is wrapped from an address inside this object's own buffer.
		/// </summary>
		internal InterfaceTable()
		{
			int olen = InterfaceTable.EndOffset;
			int rc = NetworkHelper.GetInterfaceInfo(this.p, ref olen);
			if (rc == 122)
			{
				ReAlloc(olen);
				rc = NetworkHelper.GetInterfaceInfo(this.p, ref olen);
			}

			if (rc != 0)
			{
				throw new nsoftware.Sys.Internal.Public.CSystemException(rc);
			}

			// The count at offset 0 sizes the array; a count of 0 leaves Entries empty and Count
			// at 0.
			m_adapters = new InterfaceEntry[this.ReadInt32(InterfaceTable.CountOffset)];
			long pos = this.p.ToInt64() + InterfaceTable.EntriesOffset;
			for (int i = 0; i < m_adapters.Length; i++) {
				// Record i starts at EntriesOffset + i * 260 from the buffer start; the third
				// record (i = 2) lies at p + 4 + 520 = p + 524.
				IntPtr adapterPtr = new System.IntPtr(pos + (i * InterfaceEntry.EndOffset));
				m_adapters[i] = new InterfaceEntry(false, adapterPtr);
				string adName = m_adapters[i].ReadName();
			}
		}

		protected override int Size
		{
			get
			{
				int Size = InterfaceTable.EndOffset;
				return Size;
			}
		}

		[System.Runtime.CompilerServices.SpecialName] internal int Count() {
			int Result = this.m_adapters.Length;
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal InterfaceEntry[] Entries() {
			InterfaceEntry[] Result = m_adapters;
			return Result;
		}
	}

	/// <summary>
	/// Lays out a 16-byte IPv4 socket address: a 2-byte family, a 2-byte port, a 4-byte address and
	/// 8 trailing bytes.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] internal sealed class Ipv4SockAddress : NativeStructBase {
		internal static int FamilyOffset = 0;
		internal static int PortOffset = FamilyOffset + 2;
		internal static int AddressOffset = PortOffset + 2;
		internal static int ZeroOffset = AddressOffset + 4;
		internal static int EndOffset = ZeroOffset + 8;

		internal Ipv4SockAddress(IntPtr p) : base(false, p)
		{
			// Nothing
		}

		protected override int Size
		{
			get
			{
				int Size = Ipv4SockAddress.EndOffset;
				return Size;
			}
		}

		/// <summary>
		/// Copies at most 4 address bytes to AddressOffset and leaves family and port alone.
		/// SockAddressBlock.WriteAddress writes the family.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal void WriteAddress(System.Net.IPAddress value) {
			byte[] oA = value.GetAddressBytes();
			this.WriteBString(Ipv4SockAddress.AddressOffset, oA, Math.Min(oA.Length, 4));
		}
	}

	/// <summary>
	/// Lays out a 28-byte IPv6 socket address: family, port, 4-byte flow info, a 16-byte address
	/// and a 4-byte scope id.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] internal sealed class Ipv6SockAddress : NativeStructBase
	{
		internal static int FamilyOffset = 0;
		internal static int PortOffset = FamilyOffset + 2;
		internal static int FlowInfoOffset = PortOffset + 2;
		internal static int AddressOffset = FlowInfoOffset + 4;
		internal static int ScopeIdOffset = AddressOffset + 16;
		internal static int EndOffset = ScopeIdOffset + 4;

		internal Ipv6SockAddress(IntPtr p) : base(false, p)
		{
			// Nothing
		}

		protected override int Size
		{
			get
			{
				int Size = Ipv6SockAddress.EndOffset;
				return Size;
			}
		}

		/// <summary>
		/// Writes up to 16 address bytes, then the scope id, narrowed from IPAddress.ScopeId (a
		/// long) to a 32-bit int.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal void WriteAddress(System.Net.IPAddress value) {
			byte[] oA = value.GetAddressBytes();
			this.WriteBString(Ipv6SockAddress.AddressOffset, oA, Math.Min(oA.Length, 16));
			this.WriteInt32(Ipv6SockAddress.ScopeIdOffset, (int)value.ScopeId);
		}
	}

	/// <summary>
	/// Treats the same 28 bytes as either socket address form. The family, IPv4 and IPv6 views all
	/// start at offset 0, and Size is the larger IPv6 length.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] internal sealed class SockAddressBlock : NativeStructBase {
		internal static int FamilyOffset = 0;
		internal static int Ipv4Offset = 0;
		internal static int Ipv6Offset = 0;
		internal static int SizeOffset = Ipv6SockAddress.EndOffset;

		internal SockAddressBlock(IntPtr p) : base(false, p)
		{
			// Nothing
		}

		protected override int Size
		{
			get
			{
				int Size = SockAddressBlock.SizeOffset;
				return Size;
			}
		}

		/// <summary>
		/// Wraps the IntPtr that ReadStruct returns for offset 0 with the 16-byte IPv4 length;
		/// AsIpv6 does the same with the 28-byte IPv6 length.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal Ipv4SockAddress AsIpv4() {
			Ipv4SockAddress Result = new Ipv4SockAddress(this.ReadStruct(SockAddressBlock.Ipv4Offset, Ipv4SockAddress.EndOffset));
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal Ipv6SockAddress AsIpv6() {
			Ipv6SockAddress Result = new Ipv6SockAddress(this.ReadStruct(SockAddressBlock.Ipv6Offset, Ipv6SockAddress.EndOffset));
			return Result;
		}

		/// <summary>
		/// Writes the family first, then branches on it: InterNetwork addresses go through AsIpv4
		/// and InterNetworkV6 addresses through AsIpv6. Any other family gets only the family field
		/// written.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal void WriteAddress(System.Net.IPAddress value) {
			this.WriteInt16(SockAddressBlock.FamilyOffset, (short)value.AddressFamily);
			switch (value.AddressFamily) {
				case System.Net.Sockets.AddressFamily.InterNetwork:
					this.AsIpv4().WriteAddress(value);
					break;
				case System.Net.Sockets.AddressFamily.InterNetworkV6:
					this.AsIpv6().WriteAddress(value);
					break;
			}
		}
	}

	/// <summary>
	/// Layout handed to ResolveIpNetEntry2 in GetMacAddress: a 28-byte socket address, the index at
	/// 28, TypeOffset at 32, a 32-byte physical address at 40 and its length at 72, with further
	/// fields up to EndOffset 86.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] internal sealed class ArpTableEntry : NativeStructBase
	{
		internal static int SockAddressOffset = 0;
		internal static int IndexOffset = SockAddressOffset + SockAddressBlock.SizeOffset;
		internal static int TypeOffset = IndexOffset + 4;
		internal static int PhysicalAddressOffset = TypeOffset + 8;
		internal static int LengthOffset = PhysicalAddressOffset + 32;
		internal static int ReservedOffset = LengthOffset + 4;
		internal static int Reserved2Offset = ReservedOffset + 4;
		internal static int FlagsOffset = Reserved2Offset + 2;
		internal static int EndOffset = FlagsOffset + 4;

		protected override int Size
		{
			get
			{
				int Size = ArpTableEntry.EndOffset;
				return Size;
			}
		}

		/// <summary>
		/// Wraps the socket address at the start of this entry. SetAddress goes through it, so the
		/// family and address bytes land at offset 0.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal SockAddressBlock GetSockAddress() {
			SockAddressBlock Result = new SockAddressBlock(this.ReadStruct(ArpTableEntry.SockAddressOffset, SockAddressBlock.SizeOffset));
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal void SetAddress(System.Net.IPAddress value) {
			this.GetSockAddress().WriteAddress(value);
		}

		[System.Runtime.CompilerServices.SpecialName] internal void SetIndex(int value) {
			this.WriteInt32(ArpTableEntry.IndexOffset, value);
		}

		/// <summary>
		/// The byte count comes from GetPhysicalLength, so the result is as long as the stored
		/// length field says. GetMacAddress calls it only after ResolveIpNetEntry2 returns 0.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName] internal byte[] GetPhysicalAddress() {
			byte[] Result = this.ReadBString(ArpTableEntry.PhysicalAddressOffset, this.GetPhysicalLength());
			return Result;
		}

		[System.Runtime.CompilerServices.SpecialName] internal int GetPhysicalLength() {
			int Result = this.ReadInt32(ArpTableEntry.LengthOffset);
			return Result;
		}
	}

	/// <summary>
	/// Declares the IPHlpAPI.dll entry points and the static operations built on the wrappers
	/// above.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] internal sealed class NetworkHelper
	{
		[DllImport("IPHlpAPI.dll", EntryPoint = "GetNetworkParams", CharSet=CharSet.Auto)]
		internal static extern int GetNetworkParams(IntPtr pFixedInfo, ref int size);

		[DllImport("IPHlpAPI.dll", EntryPoint = "GetAdaptersInfo", CharSet=CharSet.Auto)]
		internal static extern int GetAdaptersInfo(IntPtr pAdapterInfo, ref int size);

		[DllImport("IPHlpAPI.dll", EntryPoint = "GetAdaptersAddresses", CharSet=CharSet.Auto)]
		internal static extern UInt32 GetAdaptersAddresses(UInt32 Family, UInt32 Flags, IntPtr reserved, IntPtr adapterAddresses, ref UInt32 size);

		[DllImport("IPHlpAPI.dll", EntryPoint = "IpReleaseAddress", CharSet=CharSet.Auto)]
		internal static extern int IpReleaseAddress(IntPtr AdapterInfo);

		[DllImport("IPHlpAPI.dll", EntryPoint = "GetPerAdapterInfo", CharSet=CharSet.Auto)]
		internal static extern int GetPerAdapterInfo(int index, IntPtr outbuf, ref int outbufsize);

		[DllImport("IPHlpAPI.dll", EntryPoint = "IpRenewAddress", CharSet=CharSet.Auto)]
		internal static extern int IpRenewAddress(IntPtr AdapterInfo);

		[DllImport("IPHlpAPI.dll", EntryPoint = "SendARP", CharSet=CharSet.Auto)]
		internal static extern int SendARP(int DestIP, int SrcIP, byte[] pMacAddr, ref int PhyAddrLen);

		[DllImport("IPHlpAPI.dll", EntryPoint = "ResolveIpNetEntry2", CharSet=CharSet.Auto)]
		internal static extern int ResolveIpNetEntry2(IntPtr first, IntPtr NetEntry2);

		[DllImport("IPHlpAPI.dll", EntryPoint = "GetInterfaceInfo", CharSet=CharSet.Auto)]
		internal static extern int GetInterfaceInfo(IntPtr ifTable, ref int size);

		/// <summary>
		/// Finds the first interface whose name contains adapterName and calls IpReleaseAddress or
		/// IpRenewAddress on that entry. Both sides are upper-cased first, so "net" matches a name
		/// containing "NET" anywhere. A nonzero API result throws CSystemException, and no match
		/// throws a plain Exception, so the method returns normally only after one successful call.
		/// A null adapterName fails at ToUpper.
		/// </summary>
		internal static void RenewOrReleaseAdapter(string adapterName, bool release)
		{

			InterfaceTable iInfo = new InterfaceTable();
			adapterName = adapterName.ToUpper();
			// Search for the first adapter whose name contains the provided string
			for (int i = 0; i < iInfo.Count(); i++) {
				if (iInfo.Entries()[i].ReadName().ToUpper().IndexOf(adapterName) >= 0) {
					int result = 0;
					if (release) {
						result = IpReleaseAddress((IntPtr)(nsoftware.Sys.Internal.Public.StructBase)iInfo.Entries()[i]);
					} else {
						result = IpRenewAddress((IntPtr)(nsoftware.Sys.Internal.Public.StructBase)iInfo.Entries()[i]);
					}
					if (result != 0) {
						throw new nsoftware.Sys.Internal.Public.CSystemException(result);
					}
					return;
				}
			}
			throw new System.Exception("Could not find an adapter matching the given name.");
		}

		// Resolves a given IP to a MAC address using SendArp from the IPHLPAPI Library
		internal static string GetMacAddress(string ip, string sourceIp)
		{
			// check to see if we need to perform an address lookup
			System.Net.IPAddress ipAddress;
			System.Net.IPAddress sourceIpAddress;

			// ip may be a literal address or a host name. If parsing fails, the name is resolved
			// with Dns.Resolve and its first address is used, and an empty address list throws.
			// sourceIp is optional: null, empty and unparsable values all become null.
			if (!System.Net.IPAddress.TryParse(ip, out ipAddress)) {
				ipAddress = null;
			}

			if (sourceIp == null || sourceIp.Length == 0 || !System.Net.IPAddress.TryParse(sourceIp, out sourceIpAddress)) {
				sourceIpAddress = null;
			}

			if (ipAddress == null) {
				System.Net.IPHostEntry localEntry = System.Net.Dns.Resolve(ip);
				if (localEntry.AddressList.Length == 0) {
					throw new System.Exception("Cannot resolve IP address \"" + ip + "\".");
				} else {
					ipAddress = localEntry.AddressList[0];
				}
			}
			// Starts with a 32-byte buffer. SendARP gets maxLength by reference, and the newer
			// path sets it from the entry's length field, so maxLength ends as the count of bytes
			// to format.
			int maxLength = 32;
			byte[] rMacAddr = new byte[maxLength];
			int result = 0;

			if (System.Environment.OSVersion.Version.Major > 5)
			{
				// Vista or higher, use the new API
				ArpTableEntry args = new ArpTableEntry();

				// Fill in the 'args' structure //
				System.Collections.ArrayList adapters = new System.Collections.ArrayList();
				// Collects adapters through the GetAdaptersAddresses path so that an adapter's
				// Index can be copied into the ARP entry.
				FillAdapterInfos(adapters, false);

				// Takes the first adapter whose IpAddress (for an IPv4 source) or IpV6Address
				// string equals the source address text, or the very first adapter when no source
				// was given. If a source is given and nothing matches, SetIndex is never called.
				foreach (nsoftware.Sys.Internal.Public.AdapterInfo adp in adapters)
				{
					if (sourceIpAddress != null)
					{
						if (sourceIpAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
						{
							if (!adp.IpAddress.Equals(sourceIpAddress.ToString()))
							{
								continue;
							}
						}
						else
						{
							if (!adp.IpV6Address.Equals(sourceIpAddress.ToString()))
							{
								continue;
							}
						}
					}
					// Session information was not specified, so use the first interface available
					args.SetIndex((short)adp.Index);
					break;
				}

				// Destination
				args.SetAddress(ipAddress);

				// A given source address is passed to Af, and the pointer it returns is released
				// with FreeHGlobal right after the call. With no source, IntPtr.Zero is passed.
				System.IntPtr ipSource = System.IntPtr.Zero;
				if (sourceIpAddress != null)
				{
					ipSource = NativeStructBase.Af(sourceIpAddress);
				}
				result = ResolveIpNetEntry2(args.p, ipSource);
				if (ipSource != System.IntPtr.Zero)
				{
					System.Runtime.InteropServices.Marshal.FreeHGlobal(ipSource);
				}
				// On success the entry's length field decides how many physical address bytes are
				// copied into rMacAddr and later formatted.
				if (result == 0)
				{
					// Success!
					maxLength = args.GetPhysicalLength();
					System.Array.Copy(args.GetPhysicalAddress(), rMacAddr, (int)maxLength);
				}
			}
			else
			{
				// Earlier versions, use the old API
				if (ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
				{
					// The 32-bit value from IPAddress.Address is what SendARP receives. A missing
					// source is passed as 0.
					int destIp = (int)ipAddress.Address;
					int sourceIp4 = 0;

					if (sourceIpAddress != null)
					{
						sourceIp4 = (int)sourceIpAddress.Address;
					}

					result = SendARP(destIp, sourceIp4, rMacAddr, ref maxLength);
				}
				else
				{
					throw new System.Exception("IPv6 MAC address resolution is only supported in Windows 6 (Vista) and higher.");
				}
			}

			// Both paths share this check, so a nonzero code from either ResolveIpNetEntry2 or
			// SendARP surfaces as CSystemException.
			if (result != 0)
			{
				throw new nsoftware.Sys.Internal.Public.CSystemException(result);
			}

			// Convert the bytes to a dash-delimited string
			System.Text.StringBuilder sBuilder = new System.Text.StringBuilder();
			// Each byte is printed as two uppercase hex digits, with a leading 0 below 16, and the
			// bytes are joined by dashes: 0x0A, 0x1B and 0xFF give "0A-1B-FF". A length of 0
			// yields an empty string.
			if (maxLength > 0)
			{
				sBuilder.Append(string.Format("{0}{1:X}", (rMacAddr[0] < 16)? "0" : "", rMacAddr[0]));
				for (int i = 1; i < maxLength; i++)
				{
					sBuilder.Append(string.Format("-{0}{1:X}", (rMacAddr[i] < 16)? "0" : "", rMacAddr[i]));
				}
			}

			return sBuilder.ToString();
		}

		/// <summary>
		/// Prefers the result read from CurrentDnsOffset, falls back to the embedded DNS server
		/// list, and returns null when both readers return null.
		/// </summary>
		internal static string GetPrimaryDnsServer()
		{
			NetworkParamsBlock ni = new NetworkParamsBlock();
			// Get the IP address out of the structure
			string myAddress;
			if (ni.ReadCurrentDnsServer() != null)
				myAddress = ni.ReadCurrentDnsServer().GK().GM();
			else if (ni.ReadDnsServerList() != null)
				myAddress = ni.ReadDnsServerList().GK().GM();
			else
				myAddress = null;
			return myAddress;
		}

		/// <summary>
		/// Copies host name, domain name and node type, splits the DNS servers into a primary
		/// server and the rest, then copies the scope id and the three flags.
		/// </summary>
		internal static nsoftware.Sys.Internal.Public.NetworkParameters GetNetworkParameters()
		{
			NetworkParamsBlock ni = new NetworkParamsBlock();
			// Fill in generic NetworkInfo fields
			nsoftware.Sys.Internal.Public.NetworkParameters res = new nsoftware.Sys.Internal.Public.NetworkParameters();
			res.hostName = ni.ReadHostName();
			res.domainName = ni.ReadDomainName();
			res.nodeType = ni.ReadNodeType();
			// When a current DNS pointer exists, it supplies dnsServer and the whole embedded list
			// becomes the remainder. Otherwise the first list entry is the primary, and only the
			// links after it, taken through GM, are joined into otherDNSServers.
			IpAddrString candidate = ni.ReadCurrentDnsServer();
			if (candidate != null)
			{
				// Use the first address as the DNS server, if it exists
				res.dnsServer = candidate.GK().GM();
				// Fill in the second address or the rest of the chain
				candidate = ni.ReadDnsServerList();
			} 
			else
			{
				candidate = ni.ReadDnsServerList();
				if (candidate != null)
				{
					res.dnsServer = candidate.GK().GM();
				}
				candidate = candidate.GM();
			}
			// Walk the link list, filling in the optional DNS information
			res.otherDNSServers = FormatIpAddressList(candidate);

			res.scopeId = ni.ReadScopeId();
			res.routingEnabled = ni.ReadRoutingEnabled();
			res.proxyEnabled = ni.ReadProxyEnabled();
			res.dnsEnabled = ni.ReadDnsEnabled();
			return res;
		}

		/// <summary>
		/// Replaces the contents of adapters with one AdapterInfo per native record. A major
		/// version above 4 with useOld false walks AdapterAddressBlock through NextAdapter;
		/// otherwise AdapterInfoIterator is walked through GM. The list is cleared only after the
		/// native query's constructor returns, so a query that throws leaves the caller's list
		/// untouched.
		/// </summary>
		internal static void FillAdapterInfos(System.Collections.IList adapters, bool useOld)
		{
			if (System.Environment.OSVersion.Version.Major > 4 && !useOld)
			{
				// New method for Windows 2000 and later
				AdapterAddressBlock iInfo = new AdapterAddressBlock();
				adapters.Clear();

				// Walk the structure, converting it to an AdapterInfo object
				AdapterAddressBlock curr = iInfo;
				while (curr != null)
				{
					// AdapterInfoConverter.Gp is applied to each record in turn, so adapters keeps
					// the order of the native list.
					adapters.Add(AdapterInfoConverter.Gp(curr));
					curr = curr.NextAdapter();
				}
			}
			else {
				// Old method (also used for Windows 95/98 Machines)
				AdapterInfoIterator iInfo = new AdapterInfoIterator();
				adapters.Clear();

				// Walk the structure, converting it to an AdapterInfo object
				AdapterInfoIterator curr = iInfo;
				while (curr != null)
				{
					adapters.Add(AdapterInfoConverter.Gp(curr));
					curr = curr.GM();
				}
			}
		}

		// Converts a linked list of IP addresses into a space-separated string
		internal static string FormatIpAddressList(IpAddrString dnsServerList)
		{
			// Passing true includes the starting node's address as well as the rest of the chain.
			return JoinIpAddresses(dnsServerList, true);
		}
		
		/// <summary>
		/// Joins the addresses along a GM chain with single spaces. A null list, or one whose p is
		/// IntPtr.Zero, gives an empty string. With first set to false the starting node is
		/// skipped, so a chain yielding A, B and C gives "A B C" with true and "B C" with false.
		/// </summary>
		internal static string JoinIpAddresses(IpAddrString dnsServerList, bool first)
		{
			// Check for empty input
			if (dnsServerList == null || dnsServerList.p == System.IntPtr.Zero) {
				return "";
			}

			System.Text.StringBuilder Result = new System.Text.StringBuilder();
			// Add the first entry
			if (first) {
				if (dnsServerList.GK() != null) {
					Result.Append(dnsServerList.GK().GM());
				}

			}
			
			// Add the rest
			while (dnsServerList.GM() != null && dnsServerList.GM().p != dnsServerList.p) {
				dnsServerList = dnsServerList.GM();
				if (dnsServerList.GK() != null) {
					// The space goes in only once the buffer holds something, so skipped entries
					// leave no leading or doubled spaces.
					if (Result.Length > 0) {
						Result.Append(" ");
					}
					Result.Append(dnsServerList.GK().GM());
				}
			}

			return Result.ToString();
		}

	}
}
