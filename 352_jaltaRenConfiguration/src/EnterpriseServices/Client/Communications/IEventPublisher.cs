using System;

namespace jaltaRen.Configuration.EnterpriseServices.Client.Communications
{
  /// <summary>
  /// Interface for classes that publish events.
  /// </summary>
    public interface IEventPublisher
    {
      /// <summary>
      /// Fires the specified event, as the specified publisher.
      /// </summary>
      /// <param name="eventArgs">The event args.</param>
      void Fire<T>(T eventArgs) where T : EventArgs;
    }
}
