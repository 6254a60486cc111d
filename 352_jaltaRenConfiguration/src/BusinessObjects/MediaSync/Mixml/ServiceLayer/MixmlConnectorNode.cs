/*
 * Represents one PBX session made from an address and credentials, and hands each operation to a
 * parent MixmlServer. Each call passes the node itself, so the server can use its address,
 * credentials and SessionID. Login is a ping through the parent, and Dispose logs out, so a using
 * block ends the session. ChangeServerAddress logs out before changing the parent's address, and
 * ServerAddress always reads the current address from the parent. The row helpers turn DataRows
 * into SearchPair criteria through MixmlUtility before handing them on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.WebServiceProxies.ma;
using jaltaRen.Configuration.BusinessObjects.Properties;

namespace jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer
{
    /// <summary>
    /// Carries only a settable Cancel flag.
    /// </summary>
    public class BeforeCancellableOperation
    {
        public bool Cancel { get; set; }
    }

    public class MixmlConnectorNode : IDisposable
    {
        private readonly MixmlServer mParentServer;

        /// <summary>
        /// Internal setters keep session and credential changes within this assembly.
        /// </summary>
        internal int SessionID { get; set; }

        internal string Username { get; set; }

        internal string Password { get; set; }

        public string IcpAddress { get; set; }

        /// <summary>
        /// Not stored on the node, so a change made through ChangeServerAddress shows here at once.
        /// </summary>
        public string ServerAddress
        {
            get { return mParentServer.Address; }
        }


        /// <summary>
        /// Only stores the values; no connection or login happens until a server call is made.
        /// </summary>
        public MixmlConnectorNode(string aPbxAddress, string aUsername, string aPassword, MixmlServer aParentServer)
        {
            IcpAddress = aPbxAddress;
            Username = aUsername;
            Password = aPassword;
            mParentServer = aParentServer;
        }

        /// <summary>
        /// Logs out first so the session on the old address is closed before the parent switches to
        /// the new one.
        /// </summary>
        public void ChangeServerAddress(string aUrl)
        {
            Logout();
            mParentServer.ChangeServerAddresss(aUrl);
        }

        /// <summary>
        /// Login is carried out as a ping on this node.
        /// </summary>
        public void Login()
        {
            mParentServer.Ping(this);
        }

        public void Logout()
        {
            mParentServer.Logout(this);
        }

        public ViewDesc ReadViewDesc(string aTableName)
        {
            return mParentServer.ReadViewDesc(this, aTableName);
        }

        public DataTable ReadTableSchema(string aTableName)
        {
            return mParentServer.ReadTableSchema(this, aTableName);
        }

        public DataTable ReadTable(string aTableName)
        {
            return mParentServer.ReadTable(this, aTableName);
        }

        public DataTable ReadTableRowByRow(string aTableName)
        {
            return mParentServer.ReadTableRowByRow(this, aTableName);
        }

        public void InsertRow(string aTableName, DataRow aNewTuple)
        {
            mParentServer.InsertRow(this, aTableName, aNewTuple);
        }

        public void UpdateRow(string aTableName, DataRow aExistingTuple, DataRow aNewTuple)
        {
            mParentServer.UpdateRow(this, aTableName, aExistingTuple, aNewTuple);
        }

        public void DeleteRows(string aTableName, params SearchPair[] aCriteria)
        {
            mParentServer.DeleteRows(this, aTableName, aCriteria);
        }

        /// <summary>
        /// The row becomes search criteria for DeleteRows, so every row matching all of its values
        /// is deleted, which can be more than one.
        /// </summary>
        public void DeleteRow(string aTableName, DataRow aExistingTuple)
        {
            DeleteRows(aTableName, MixmlUtility.ToSearchPairs(aExistingTuple));
        }

        public IList<DataRow> FindRows(string aTableName, params SearchPair[] aPredicate)
        {
            // Uses the configured default block size from Settings.Default.MisyncSearchBlockSize.
            return FindRows(aTableName, Settings.Default.MisyncSearchBlockSize, aPredicate);
        }

        public IList<DataRow> FindRows(string aTableName, int aSearchBlockSize, params SearchPair[] aPredicate)
        {
            return mParentServer.FindRows(this, aTableName, aSearchBlockSize, aPredicate);
        }
        
        /// <summary>
        /// Same as the overload above, but takes SearchPredicate conditions instead of SearchPair.
        /// </summary>
        public IList<DataRow> FindRows(string aTableName, int aSearchBlockSize, params SearchPredicate[] aPredicate)
        {
            return mParentServer.FindRows(this, aTableName, aSearchBlockSize, aPredicate);
        }

        public DataRow GetRow(string aTableName, DataRow aCriteria)
        {
            // The criteria row is turned into search pairs, as in DeleteRow.
            return mParentServer.GetRow(this, aTableName, MixmlUtility.ToSearchPairs(aCriteria));
        }

        public DataRow GetRow(string aTableName, IEnumerable<SearchPair> aCriteria)
        {
            // The sequence is copied to an array for the params overload of the parent call.
            return mParentServer.GetRow(this, aTableName, aCriteria.ToArray());
        }

        public DataRow GetRow(string aTableName, params SearchPair[] aCriteria)
        {
            return mParentServer.GetRow(this, aTableName, aCriteria);
        }

        public string GetVersion()
        {
            return mParentServer.GetVersion(this);
        }

        public Boolean IsInGdmMode()
        {
            return mParentServer.IsInGdmMode(this);
        }

        public DialableType? QueryDialable(string aDialable)
        {
            return mParentServer.QueryDialable(this, aDialable);
        }

        /// <summary>
        /// Disposing is the same as logging out.
        /// </summary>
        public void Dispose()
        {
            Logout();
        }
    }
}
