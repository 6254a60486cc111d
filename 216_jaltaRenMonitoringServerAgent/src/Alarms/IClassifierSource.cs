/*
 * Supplies the set of classifier names a source currently knows.
 */
using System.Collections.Generic;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    public interface IClassifierSource
    {
        IEnumerable<string> GetKnownClassifiers();
    }
}
