using System;
using System.Collections.Generic;
using jaltaRen.MitaiProxyServer;
using Xunit;

namespace jaltaRen.Tests.MiTAI
{
    /// <summary>
    /// 304's MiTAI proxy keeps the nodes downloaded from the configuration service in
    /// ConfigDataSerialalizer, which it writes to its cache file and hands to the controller.
    /// </summary>
    public class MitaiProxyConfigCacheTests
    {
        [Fact]
        public void Saved_node_keeps_a_password_with_a_bar()
        {
            var cache = new ConfigDataSerialalizer();
            var node = new PbxInfo(Guid.NewGuid().ToString(), 3, "3300 ICP", "10.0.0.3", "admin", "pa|ss");
            try
            {
                cache.SaveConfigDataToXMLFile("ES1", "10.0.0.1", 7001, new List<PbxInfo> { node });

                PbxInfo saved = Assert.Single(cache.MediaServersList);
                Assert.Equal("3300 ICP", saved.Name);
                Assert.Equal("10.0.0.3", saved.PbxIpAddress);
                Assert.Equal("pa|ss", saved.Password);
            }
            finally
            {
                cache.DeleteDBCache();
            }
        }
    }
}
