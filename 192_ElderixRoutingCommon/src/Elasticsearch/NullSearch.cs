using jaltaRen.MCC.Server.Common.Elasticsearch.Search;

namespace Elderix.Routing.Common.Elasticsearch
{
    public partial class NullSearch : ISearch
    {
    }
}
