using System;
using System.Collections;
using System.Configuration;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using Csla;
using Csla.DataPortalClient;

namespace jaltaRen.Configuration.BusinessObjects
{
  /// <summary>
  /// Proxy class that can be used by the data portal client
  /// to communicate with the data portal server.
  /// </summary>
  public class ZENVAFENProxy : IDataPortalProxy, Csla.Server.IDataPortalServer
  {
    private static bool AlwaysImpersonate
    {
      // Only the exact string "true" switches this on; a missing key, "True" or "1" all count as
      // false.
      get { return ConfigurationManager.AppSettings["CslaAlwaysImpersonate"] == "true"; }
    }

    private static bool EncryptChannel
    {
      get { return ConfigurationManager.AppSettings["CslaEncryptRemoting"] == "true"; }
    }

    /// <summary>
    /// Runs once per AppDomain. A second registration of the channel named "TcpBinary" would throw,
    /// so it must stay in the static constructor.
    /// </summary>
    static ZENVAFENProxy()
    {
      // connect the channel
      Hashtable properties = new Hashtable();
      properties["name"] = "TcpBinary";
      // Windows authentication or the config override makes the TCP channel send the caller's
      // Windows credentials.
      if (ApplicationContext.AuthenticationType == "Windows" || AlwaysImpersonate)
        properties["useDefaultCredentials"] = true;
      BinaryClientFormatterSinkProvider formatter =
          new BinaryClientFormatterSinkProvider();

      // The second argument asks for an encrypted channel, which holds only when the server side
      // also uses a secure channel.
      ChannelServices.RegisterChannel(
      new TcpClientChannel(properties, formatter),
      EncryptChannel);
    }

    private Csla.Server.IDataPortalServer _portal;

    private Csla.Server.IDataPortalServer Portal
    {
      get
      {
        // Created lazily on first use; no locking, so concurrent first calls may each build a
        // WcfProxy.
        if (_portal == null)
          _portal = new WcfProxy(ClientContext.DataPortalUrl);
        return _portal;
      }
    }

    /// <summary>
    /// Called by the DataPortal_Create method of an
    /// business object to create a new instance
    /// of that business object.
    /// </summary>
    /// <param name="objectType">Type of business object.</param>
    /// <param name="criteria">Create criteria.</param>
    /// <param name="context">DataPortalContext object passed to the proxy.</param>
    /// <returns>A populated business object.</returns>
    public Csla.Server.DataPortalResult Create(
           Type objectType, object criteria, Csla.Server.DataPortalContext context)
    {
      // Each operation is forwarded unchanged to the WCF portal, and its result or exception
      // passes straight back.
      return Portal.Create(objectType, criteria, context);
    }

    /// <summary>
    /// Called by the DataPortal_Fetch method of an
    /// business object to retrieve an existing object
    /// with the specified criteria.
    /// </summary>
    /// <param name="criteria">Fetch criteria.</param>
    ///<param name="context">DataPortalContext object passed to the proxy.</param>
    /// <returns>A populated business object.</returns>
    public Csla.Server.DataPortalResult Fetch(
      Type objectType, object criteria, Csla.Server.DataPortalContext context)
    {
      return Portal.Fetch(objectType, criteria, context);
    }

    ///<summary>
    /// Called by the DataPortal_Update method of a 
    /// business object to update the state of the 
    /// object in persistent storage.
    /// </summary>
    /// <param name="obj">Current business object reference.</param>
    ///<param name="context">DataPortalContext object passed to the proxy.</param>
    /// <returns>
    /// A (possibly new) reference to the business object 
    /// updated within its current state.
    /// </returns>
    public Csla.Server.DataPortalResult Update(
      object obj, Csla.Server.DataPortalContext context)
    {
      return Portal.Update(obj, context);
    }

    /// <summary>
    /// Called by the DataPortal_Delete method of an 
    /// business object to delete the state of the object from
    /// persistent storage.
    /// </summary>
    /// <param name="criteria">Delete criteria.</param>
    ///<param name="context">DataPortalContext object passed to the proxy.</param>
    public Csla.Server.DataPortalResult Delete(
      Type objectType, object criteria, Csla.Server.DataPortalContext context)
    {
      return Portal.Delete(objectType, criteria, context);
    }

    public bool IsServerRemote
    {
      // Always true, so callers treat every call as crossing a process boundary.
      get { return true; }
    }
  }
}
