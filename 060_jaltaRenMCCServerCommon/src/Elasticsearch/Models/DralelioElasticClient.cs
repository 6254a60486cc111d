using Elasticsearch.Net;
using Nest;
using System;

namespace jaltaRen.MCC.Server.Common.Elasticsearch.Models
{
	/// <summary>
	/// Created this extension class of <see cref="IElasticClient"/>. Reason: The NEST API has may calls
	/// that we should never need to not make, and we want to be able to centralize calls that
	/// may need to be configured if the NEST API changes.
	/// </summary>
	public interface IDralelioElasticClient
		: IElasticClient
	{
		#region properties

		/// <summary>
		/// Exposes the settings the client was built with so callers can inspect them.
		/// </summary>
		ConnectionSettings ConnectionSettings { get; }

		#endregion properties

		#region methods

		/// <summary>
		/// Changes the request timeout for later calls made through this client.
		/// </summary>
		void SetTimeout(TimeSpan timeout);

		#endregion methods

		#region properties

		/// <summary>
		/// Wildcard index name patterns that match the indexes belonging to this product.
		/// </summary>
		string[] DralelioIndexNameWildCards { get; }

		#endregion properties
	}
}
