/*
 * Immutable snapshot of one enterprise row from the site configuration. The name, server address,
 * version, three ports and the screen-pop flag are copied once and exposed as readonly fields.
 */
namespace jaltaRen.CallControl.Toolkit
{
    public class Enterprise
    {
        public readonly string Name;
        public readonly string ServerIPAddress;
        public readonly string Version;
        public readonly int SuperAdvisorPort;
        public readonly int SuperAuditorPort;
        public readonly int MiTAIProxyServerPort;
        public readonly bool IsScreenPopOn;
        
        /// <summary>
        /// The constructor is private, so outside code cannot create an instance without a
        /// configuration row.
        /// </summary>
        private Enterprise(): base()
        {
            
        }

        internal Enterprise(jaltaRen.Configuration.EnterpriseServices.Configuration.Types.DSYourSite.tblEnterpriseConfig_EnterpriseRow configEnterpriseRow)
        {
            Name = configEnterpriseRow.Name;
            ServerIPAddress = configEnterpriseRow.ServerIPAddress;            
            Version = configEnterpriseRow.Version;
            SuperAdvisorPort = configEnterpriseRow.SuperAdvisorPort;
            SuperAuditorPort = configEnterpriseRow.SuperAuditorPort;
            MiTAIProxyServerPort = configEnterpriseRow.MiTAIProxyServerPort;
            IsScreenPopOn = configEnterpriseRow.IsScreenPopOn;
        }
    }
}
