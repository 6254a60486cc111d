using System.Collections.Generic;

namespace jaltaRen.Validation.HealthCheckValidator.Engine
{
    /// <summary>
    /// Hands every ACD and SMDR record moving through the engine to each listener, in the order
    /// the listeners were added.
    /// </summary>
    public class RecordDistributor
    {
        private readonly List<Listener> listeners = new List<Listener>();

        public void AddListener(Listener listener)
        {
            listeners.Add(listener);
        }

        public void HandleSmdrRecord(int mediaId, SmdrRecord record)
        {
            foreach (var listener in listeners)
            {
                listener.HandleSmdrRecord(mediaId, record);
            }
        }

        public void HandleAcdRecord(int mediaId, AcdRecord record)
        {
            foreach (var listener in listeners)
            {
                listener.HandleAcdRecord(mediaId, record);
            }
        }
    }
}
