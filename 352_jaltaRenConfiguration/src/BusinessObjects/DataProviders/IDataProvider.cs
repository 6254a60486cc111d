using System;
using System.Collections.Specialized;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects.DataProviders
{
    /// <summary>
    /// Disposable, so each provider instance should be disposed after use.
    /// </summary>
    public interface IDataProvider : IDisposable
    {
        IQueryResult GetResultFor(DataProviderCriteria criteria);

        /// <summary>
        /// Uses the same criteria as GetResultFor, so the count agrees with the result set.
        /// </summary>
        int GetResultCountFor(DataProviderCriteria criteria);

        /// <summary>
        /// Using a <see cref="NameValueCollection"/>, initializes this provider with required data.
        /// </summary>
        /// <param name="parameters">The provided parameters.</param>
        void Initialize(NameValueCollection parameters);
    }
}
