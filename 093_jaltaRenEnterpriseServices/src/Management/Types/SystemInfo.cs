/*
 * Holds a snapshot of one machine for XML or data-contract serialization: operating system
 * details, drives, memory totals and free amounts, processor attributes, database server names and
 * network adapter addresses. The class only stores values, so whatever fills it must set each
 * property. Unset members keep their defaults: strings and arrays stay null and memory counters
 * stay zero. Processor figures such as clock speed, cache size and load are kept as text, so
 * callers must parse them before doing any arithmetic.
 */
namespace jaltaRen.EnterpriseServices.Management.Types
{
	#region usings

	using System;
	using System.Xml.Serialization;
	using System.Runtime.Serialization;

	#endregion

	/// <summary>
	/// Version and PlatformID are registered because they are the types of the Version and Platform
	/// members of the OperatingSystem value held in OS. A data-contract serializer would not
	/// otherwise expect them.
	/// </summary>
	[KnownType(typeof(System.Version))]
	[KnownType(typeof(System.PlatformID))]
	[XmlType(Namespace = NamespaceConsts.ESMGMTTYPES, TypeName = "SystemInfo")]

	public class SystemInfo
	{
		#region members

		private OperatingSystem m_os;
		private DriveInfo[] m_driveInfo;
		/// <summary>
		/// Network is a lone flag with no link to the address array, so an empty or null
		/// ArrayofNICAddress does not clear it.
		/// </summary>
		private bool m_Network;
		private string m_ComputerName;
		private string m_osVersion;
		/// <summary>
		/// The memory counters are unsigned 64-bit values, so they never go negative. A caller that
		/// computes used memory as total minus available must keep available at or below total, or
		/// the subtraction wraps around to a huge number.
		/// </summary>
		private UInt64 m_availablePhysicalMemory;
		private UInt64 m_availableVirtualMemory;
		private string m_osFullName;
		private string m_osPlatform;
		private UInt64 m_totalPhysicalMemory;
		private UInt64 m_totalVirtualMemory;
		private string m_cpuID;
		private string m_cpuType;
		private string m_cpuStatus;
		private string m_cpuVersion;
		private string m_cpuUpgradeMethod;
		private string m_cpuMaxClockSpeed;
		private string m_cpuFamily;
		private string m_cpuL2Cache;
		private string m_cpuLoad;
		/// <summary>
		/// Both string arrays start null, so callers must check before iterating.
		/// </summary>
		private string[] m_sqlServers;
		private string[] m_arrayofNICAddress;

		#endregion

		#region properties

		public OperatingSystem OS
		{
			get
			{
				return m_os;
			}
			set
			{
				m_os = value;
			}
		}

		public DriveInfo[] DriveInfo
		{
			get
			{
				return m_driveInfo;
			}
			set
			{
				m_driveInfo = value;
			}
		}

		public string ComputerName
		{
			get
			{
				return m_ComputerName;
			}
			set
			{
				m_ComputerName = value;
			}
		}

		public bool Network
		{
			get
			{
				return m_Network;
			}
			set
			{
				m_Network = value;
			}
		}

		public ulong AvailablePhysicalMemory
		{
			get
			{
				return m_availablePhysicalMemory;
			}
			set
			{
				m_availablePhysicalMemory = value;
			}
		}

		public ulong AvailableVirtualMemory
		{
			get
			{
				return m_availableVirtualMemory;
			}
			set
			{
				m_availableVirtualMemory = value;
			}
		}

		public string OSFullName
		{
			get
			{
				return m_osFullName;
			}
			set
			{
				m_osFullName = value;
			}
		}

		public string[] ArrayofNICAddress
		{
			get
			{
				return m_arrayofNICAddress;
			}
			set
			{
				m_arrayofNICAddress = value;
			}
		}
	
		public string OSPlatform
		{
			get
			{
				return m_osPlatform;
			}
			set
			{
				m_osPlatform = value;
			}
		}

		public string OSVersion
		{
			get
			{
				return m_osVersion;
			}
			set
			{
				m_osVersion = value;
			}
		}

		public ulong TotalPhysicalMemory
		{
			get
			{
				return m_totalPhysicalMemory;
			}
			set
			{
				m_totalPhysicalMemory = value;
			}
		}

		public ulong TotalVirtualMemory
		{
			get
			{
				return m_totalVirtualMemory;
			}
			set
			{
				m_totalVirtualMemory = value;
			}
		}

		public string CpuID
		{
			get
			{
				return m_cpuID;
			}
			set
			{
				m_cpuID = value;
			}
		}

		public string CpuType
		{
			get
			{
				return m_cpuType;
			}
			set
			{
				m_cpuType = value;
			}
		}

		public string CpuStatus
		{
			get
			{
				return m_cpuStatus;
			}
			set
			{
				m_cpuStatus = value;
			}
		}

		public string CpuVersion
		{
			get
			{
				return m_cpuVersion;
			}
			set
			{
				m_cpuVersion = value;
			}
		}

		public string CpuUpgradeMethod
		{
			get
			{
				return m_cpuUpgradeMethod;
			}
			set
			{
				m_cpuUpgradeMethod = value;
			}
		}

		public string CpuMaxClockSpeed
		{
			get
			{
				return m_cpuMaxClockSpeed;
			}
			set
			{
				m_cpuMaxClockSpeed = value;
			}
		}

		public string CpuFamily
		{
			get
			{
				return m_cpuFamily;
			}
			set
			{
				m_cpuFamily = value;
			}
		}

		public string CpuL2Cache
		{
			get
			{
				return m_cpuL2Cache;
			}
			set
			{
				m_cpuL2Cache = value;
			}
		}

		public string CpuLoad
		{
			get
			{
				return m_cpuLoad;
			}
			set
			{
				m_cpuLoad = value;
			}
		}

		public string[] SqlServers
		{
			get
			{
				return m_sqlServers;
			}
			set
			{
				m_sqlServers = value;
			}
		}

		#endregion
	}
}
