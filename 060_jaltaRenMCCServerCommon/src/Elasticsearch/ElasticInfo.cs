/*
 * Holds totals of documents, index count and byte sizes gathered from a legacy Elasticsearch node.
 */
namespace jaltaRen.MCC.Server.Common.Elasticsearch
{
	public class ElasticInfo
	{
		public long totalDocuments { get; set; }
		public long totalIndexes { get; set; }
		public double totalIndexSize { get; set; }
		public double largestIndexSize { get; set; } 
	}
}
