using System;
using jaltaRen.Services.EnterpriseServer.DataServer.IvrDataServer;
using Xunit;

namespace jaltaRen.Tests.EnterpriseServer
{
    /// <summary>
    /// The enterprise server's LINQ to SQL rows: setting an extension's node (or fail-over node)
    /// keeps its foreign key and the node's row sets in step, as the data context's change tracking
    /// relies on.
    /// </summary>
    public class IvrDataServerTests
    {
        [Fact]
        public void ExtensionMovesBetweenNodesAndKeysFollow()
        {
            var first = new tblEnterpriseConfig_Node { Pkey = Guid.NewGuid() };
            var second = new tblEnterpriseConfig_Node { Pkey = Guid.NewGuid() };
            var extension = new tblConfig_Extension { tblEnterpriseConfig_Node = first, tblEnterpriseConfig_Node1 = second };

            Assert.Equal(first.Pkey, extension.FKNode);
            Assert.Equal(second.Pkey, extension.FKFailOver);
            Assert.Contains(extension, first.tblConfig_Extensions);
            Assert.Contains(extension, second.tblConfig_Extensions1);

            second.tblConfig_Extensions.Add(extension);
            Assert.Same(second, extension.tblEnterpriseConfig_Node);
            Assert.Equal(second.Pkey, extension.FKNode);
            Assert.DoesNotContain(extension, first.tblConfig_Extensions);

            extension.tblEnterpriseConfig_Node1 = null;
            Assert.Null(extension.FKFailOver);
            Assert.Empty(second.tblConfig_Extensions1);
        }
    }
}
