using System;
using System.Collections.Generic;
using System.Management;

namespace ClientSupportPackage
{
    /// <summary>
    /// Written from its caller (Task_SystemInfo): the operating system, service pack, memory and
    /// processors that WMI reports for this machine.
    /// </summary>
    internal class SystemInformationEx
    {
        private String m_OperatingSystem = String.Empty;
        private String m_ServicePackVersion = String.Empty;
        private long m_RAMInMegabytes;
        private List<Processor> m_Processors = new List<Processor>();

        /// <summary>
        /// Reads Win32_OperatingSystem and Win32_Processor.
        /// </summary>
        public void LoadInformation()
        {
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Caption, CSDVersion, TotalVisibleMemorySize FROM Win32_OperatingSystem"))
            {
                foreach (ManagementObject os in searcher.Get())
                {
                    m_OperatingSystem = Convert.ToString(os["Caption"]);
                    m_ServicePackVersion = Convert.ToString(os["CSDVersion"]);
                    // TotalVisibleMemorySize is in kilobytes.
                    m_RAMInMegabytes = Convert.ToInt64(os["TotalVisibleMemorySize"]) / 1024;
                }
            }

            m_Processors.Clear();
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT Name, MaxClockSpeed FROM Win32_Processor"))
            {
                foreach (ManagementObject cpu in searcher.Get())
                {
                    m_Processors.Add(new Processor(Convert.ToString(cpu["Name"]), Convert.ToInt32(cpu["MaxClockSpeed"])));
                }
            }
        }

        public String OperatingSystem
        {
            get { return m_OperatingSystem; }
        }

        public String ServicePackVersion
        {
            get { return m_ServicePackVersion; }
        }

        public long RAMInMegabytes
        {
            get { return m_RAMInMegabytes; }
        }

        public List<Processor> Processors
        {
            get { return m_Processors; }
        }

        public class Processor
        {
            private String m_Name;
            private int m_ClockSpeed;

            public Processor(String name, int clockSpeed)
            {
                m_Name = name;
                m_ClockSpeed = clockSpeed;
            }

            public override String ToString()
            {
                return m_Name.Trim() + " (" + m_ClockSpeed.ToString() + " MHz)";
            }
        }
    }
}
