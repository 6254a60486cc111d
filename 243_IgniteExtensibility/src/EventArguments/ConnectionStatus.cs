namespace Ignite.Extensibility.EventArguments
{
   /// <summary>
   /// Describes the connection status of the presence service client
   /// </summary>
   public enum ConnectionStatus
   {
      /// <summary>
      /// The presence client has only two states; connecting is not a value here.
      /// </summary>
      Connected,
      Disconnected
   }
}
