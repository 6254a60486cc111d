using System;

namespace jaltaRen.Routing.Multimedia.Models
{
   /// <summary>
   /// Data contract that is used to communicate  service status.
   /// </summary>
   public class ServiceStatusModel
   {
      /// <summary>
      /// Gets or sets the current time on the service machine.
      /// </summary>
      public DateTimeOffset ServerTime { get; set; }

      /// <summary>
      /// Gets or sets the period of time the service machine has been up and running.
      /// </summary>
      public TimeSpan ServerUpTime { get; set; }

      /// <summary>
      /// Gets or sets the period of time that the service app has been running.
      /// </summary>
      public TimeSpan ApplicationUpTime { get; set; }

      /// <summary>
      /// Gets or sets whether ACD is connected.
      /// </summary>
      public bool IsRealtimeConnected { get; set; }

      /// <summary>
      /// Gets or sets whether the data access connection is connected.
      /// </summary>
      public bool IsDataAccessConnected { get; set; }
      /// <summary>
      /// Gets or sets whether the Elasticsearch connection is connected. Together with the other
      /// connection flags, it lets a status caller tell which dependency is down when the service
      /// does not report ready.
      /// </summary>
      public bool IsElasticsearchConnected { get; set; }

      /// <summary>
      /// Gets or sets whether the service is fully initialized.
      /// </summary>
      public bool IsReady { get; set; }
   }
}
