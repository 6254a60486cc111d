/*
 * A disposable source, identified by a path, that returns typed data and metadata for each
 * classifier.
 */
using System;
using System.Collections.Generic;

namespace jaltaRen.Monitoring.ServerAgent.Alarms
{
    public interface IDataSource<out T> : IDisposable
    {
        string Path { get; }
        IEnumerable<string> GetKnownClassifiers();
        T GetData(string aClassifier);
        string GetMetaData(string aClassifier);
    }
}
