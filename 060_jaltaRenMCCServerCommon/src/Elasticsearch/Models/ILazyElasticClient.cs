using System;
using System.Threading;
using System.Threading.Tasks;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models
{
    /// <summary>
    /// Defers the decision to connect or not, and wait or not based on a preferred connection mode.
    /// 
    /// We don't know the status of the connection when being initialized, but some applications
    /// rely on a valid elastic search connection to function. Therefore, we lazily throw an 
    /// exception when trying to access the client and it's not initialized. Although not ideal,
    /// this afforded us the best of both worlds: 
    /// 
    /// 1) Accomadate faster application loading 
    /// 2) Inform derived applications of connection / class relationship problems (i.e., by asking developers to check class relationships when this exception is thrown)
    /// </summary>
    public interface ILazyElasticClient
   {
      /// <summary>
      /// Access is lazy, so a failure to connect only shows up when this property is first used,
      /// not when the object is built.
      /// </summary>
      IDralelioElasticClient DralelioElasticClient { get; }

      /// <summary>
      /// Issue a call to the Elasticsearch server to connect a connection.
      /// </summary>
      /// <returns>True if connection is successful. Otherwise, false.</returns>
      Task<bool> ConnectAsync(CancellationToken cancellationToken = default);

      /// <summary>
      /// Fires when a call to <see cref="ConnectAsync"/> is successful and the client is initialized.
      /// </summary>
      event EventHandler ClientConnected;

      /// <summary>
      /// Check the connection to the server. If the connection is closed, this call will attempt to
      /// re-establish it. If unable to re-establish, an exception is thrown.
      /// </summary>
      void CheckConnection();
   }
}
