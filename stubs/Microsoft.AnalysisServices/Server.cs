// Stand-in for AMO (Microsoft.AnalysisServices: Server, Role, RoleMember). A plain stand-in for
// SQL Server Analysis Services, a server that is not on this host: Connect fails as it does when
// no server answers; roles and members hold their values.
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.AnalysisServices
{
    public class ConnectionException : Exception
    {
        public ConnectionException(string message) : base(message) { }
    }

    public class RoleMember
    {
        public RoleMember(string name) { Name = name; }
        public string Name { get; set; }
    }

    public class RoleMemberCollection : Collection<RoleMember> { }

    public class Role
    {
        public Role(string name) { Name = name; Members = new RoleMemberCollection(); }
        public string Name { get; set; }
        public RoleMemberCollection Members { get; private set; }
        public void Update() { throw new ConnectionException("No Analysis Services server is connected."); }
    }

    public class RoleCollection : Collection<Role>
    {
        public Role FindByName(string name) { return this.FirstOrDefault(r => r.Name == name); }
    }

    public class Server : IDisposable
    {
        public Server() { Roles = new RoleCollection(); }

        public RoleCollection Roles { get; private set; }
        public bool Connected { get { return false; } }

        public void Connect(string connectionString)
        {
            throw new ConnectionException("No Analysis Services server is reachable on this host.");
        }

        public void Disconnect() { }
        public void Dispose() { }
    }
}
