/*
 * Reads and changes a Windows service's start mode through its Start value under the local
 * machine's Services registry key. The service name comes from the wrapped controller held in
 * m_Service, not from the base class, so Service must be set before ServiceStart is used.
 */
using System;
using Microsoft.Win32;

namespace jaltaRen.Tools
{
    public enum ServiceStart
    {
        Boot = 0,
        System = 1,
        Automatic = 2,
        Manual = 3,
        Disabled = 4,
        Unknown= 5,
    }

    public class ServiceController2 : System.ServiceProcess.ServiceController
    {
        /// <summary>
        /// Set by the second constructor or by the Service property; the parameterless constructor
        /// leaves it null.
        /// </summary>
        private System.ServiceProcess.ServiceController m_Service;

        public ServiceController2()
        {
        }

        public ServiceController2(System.ServiceProcess.ServiceController Service)
        {
            m_Service = Service;
        }

        public System.ServiceProcess.ServiceController Service
        {
            get { return m_Service; }
            set { m_Service = value; }
        }

        public ServiceStart ServiceStart
        {
            get
            {
                try
                {
                    RegistryKey ck = Registry.LocalMachine.OpenSubKey("SYSTEM\\\\CurrentControlSet\\\\Services\\\\" + m_Service.ServiceName, false);

                    // The stored integer is cast without a range check. Any failure here or while
                    // opening the key, including a missing key or an unset Service, yields
                    // Unknown.
                    ServiceStart start = (ServiceStart) Convert.ToInt32(ck.GetValue("Start"));
                    ck.Close();
                    return start;
                }
                catch (Exception)
                {
                    return ServiceStart.Unknown;
                }
            }
            set
            {
                try
                {

                    // Writable open needs rights to HKLM; any failure, including a missing key, is
                    // passed on to the caller and nothing is written.
                    RegistryKey ck = Registry.LocalMachine.OpenSubKey("SYSTEM\\\\CurrentControlSet\\\\Services\\\\" + m_Service.ServiceName, true);

                    ck.SetValue("Start", (int) value);
                    ck.Close();
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }
    }
}
