namespace Ignite.Extensibility.EventArguments
{  
   /// <summary>
   /// Denotes presence state types.
   /// </summary>
   public enum IMState 
   {
      /// <summary>
      /// The presence service return an available status enum.
      /// </summary>
      Available,

      /// <summary>
      /// The presence service return an offline status enum.
      /// </summary>
      Offline,

      /// <summary>
      /// The presence service return an away status enum.
      /// </summary>
      Away,

      /// <summary>
      /// The presence service return an busy status enum.
      /// </summary>
      Busy,

      /// <summary>
      /// The presence service return an appearoffline status enum.
      /// </summary>
      AppearOffline,

      /// <summary>
      /// The presence service return an unknown status enum.
      /// </summary>
      Unknown        
   }
}
