using System;
using System.Linq;
using System.Management;

namespace DraleLio.Installer.Core.Utilities.SystemCheck
{
    public class CPUUtility : ICPUUtility
    {

        /// <summary>
        /// Returns MaxClockSpeed of the first Win32_Processor instance only. It throws if no
        /// instance exists.
        /// </summary>
        public double GetCPUMaxClockSpeed()
        {
            //Get the Max Clock Speed from Windows Management Information class to see if the system meets the minimum CPU requirments
            using (ManagementClass cpuManagementClass = new ManagementClass("Win32_Processor"))
            using (var cpuInformation = cpuManagementClass.GetInstances())
            if(cpuInformation.Count > 0)
            {
                foreach (ManagementObject cpuInformationObject in cpuInformation)
                {
                    return Convert.ToDouble(cpuInformationObject.Properties["MaxClockSpeed"].Value.ToString());
                }
            }

            throw new Exception("Could not locate Win32_Processor management class");
        }

        public int GetNumberOfCores()
        {
            //Get the number of cores from the information returned be the Management Class Win32_Processor
            int coreCount = 0;

            // Logical processors are summed across all sockets, so hyper-threads are counted too.
            using (var coreSearcher = new ManagementObjectSearcher("Select * from Win32_Processor"))
            using (var coreResults = coreSearcher.Get())
            foreach (var basicCoreInformation in coreResults)
            {
                coreCount += int.Parse(basicCoreInformation["NumberOfLogicalProcessors"].ToString());
            }
            return coreCount;
        }
    }
}
