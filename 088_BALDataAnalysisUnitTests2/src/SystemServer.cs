namespace BAL.DataAnalysis.UnitTests2
{
    /// <summary>
    /// Node ids of the test site's system servers: OffboardTesterBase.Init configures the
    /// Freeswitch (SIP) node as node 2, the site's single node.
    /// </summary>
    public static class SystemServer
    {
        public const int FreeSWICH = 2;
    }
}
