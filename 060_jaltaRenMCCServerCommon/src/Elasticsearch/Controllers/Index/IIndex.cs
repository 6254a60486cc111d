/*
 * Runs delegates against a named index, handing each one an index name string; the record-exists
 * form can cap roll attempts.
 */
using System;
using System.Threading;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Controllers.Index
{
    public interface IIndex
    {
        string Name { get; }

        T ExecuteRead<T>(Func<string, T> operation);

        void Execute(Action<string> operation, CancellationToken token = default);

        bool ExecuteRecordExists(Func<string, bool> recordExistsOperation, CancellationToken token = default, int? maxRollAttempts = null);
    }
}
