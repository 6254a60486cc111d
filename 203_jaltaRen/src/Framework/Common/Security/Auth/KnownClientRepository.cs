using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using jaltaRen.BAL.Settings;

namespace jaltaRen.Framework.Common.Security.Auth
{
    /// <summary>
    /// The authorization server's known clients, kept in its Clients.config
    /// (&lt;clients&gt;&lt;client id="" secret="" /&gt;&lt;/clients&gt;). Changes are written back on Dispose.
    /// Written from its callers (043 RotateClientCredentialsTask): in no file.
    /// </summary>
    public class KnownClientRepository : IDisposable
    {
        private readonly string mPath;
        private readonly List<ClientModel> mKeys = new List<ClientModel>();
        private bool mChanged;

        public KnownClientRepository()
            : this(Path.Combine(SettingsCommonWrapper.InstallDir, @"WebSites\AuthorizationServer\Clients.config"))
        {
        }

        public KnownClientRepository(string path)
        {
            mPath = path;
            DralelioClientRepository = new List<ClientModel>();
        }

        /// <summary>
        /// The clients with the secrets the product ships with. The shipped secrets are in no file
        /// of the tree, so the list is empty and only a forced run rotates.
        /// </summary>
        public IList<ClientModel> DralelioClientRepository { get; private set; }

        /// <summary>A copy, so that keys can be deleted while it is walked.</summary>
        public IEnumerable<ClientModel> Keys
        {
            get { return mKeys.ToList(); }
        }

        public void Load()
        {
            mKeys.Clear();
            if (File.Exists(mPath))
            {
                mKeys.AddRange(XDocument.Load(mPath).Root.Elements("client")
                    .Select(e => new ClientModel((string)e.Attribute("id"), (string)e.Attribute("secret"))));
            }
        }

        public void DeleteKey(string id)
        {
            mChanged |= mKeys.RemoveAll(k => string.Equals(k.Id, id, StringComparison.OrdinalIgnoreCase)) > 0;
        }

        public void AddOrUpdateKey(ClientModel client)
        {
            DeleteKey(client.Id);
            mKeys.Add(client);
            mChanged = true;
        }

        public void Save()
        {
            new XDocument(new XElement("clients", mKeys.Select(k =>
                new XElement("client", new XAttribute("id", k.Id), new XAttribute("secret", k.Secret ?? string.Empty))))).Save(mPath);
            mChanged = false;
        }

        public void Dispose()
        {
            if (mChanged)
            {
                Save();
            }
        }
    }
}
