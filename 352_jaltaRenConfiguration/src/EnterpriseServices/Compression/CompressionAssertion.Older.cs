/*
 * Holds a compression mode, level and threshold from policy configuration and passes them
 * unchanged to a new CompressionOutputFilter for both the client and the service outgoing paths.
 */
using Microsoft.Web.Services3.Design;

namespace jaltaRen.Configuration.EnterpriseServices.Compression {
	/// <summary>
	/// Assertion for the CompressionOutputFilter
	/// </summary>
	public class CompressionAssertion : PolicyAssertion {
		private CompressionMode _compressionMode; 
		private CompressionLevel _compressionLevel;
		private int _threshold;
	
		public CompressionAssertion(CompressionMode compressionMode, CompressionLevel compressionLevel, int threshold) {
			_compressionMode = compressionMode;
			_compressionLevel = compressionLevel;
			_threshold = threshold;
		}
	
		public override SoapFilter CreateClientOutputFilter(FilterCreationContext context) {
			// Each call builds a fresh filter and stores it in the inherited Filter property, so
			// that property holds whichever filter was created last.
			this.Filter =  new CompressionOutputFilter(_compressionMode, _compressionLevel, _threshold);
			return this.Filter;
		}
	
		public override SoapFilter CreateServiceOutputFilter(FilterCreationContext context) {
			this.Filter =  new CompressionOutputFilter(_compressionMode, _compressionLevel, _threshold);
			return this.Filter;
		}
	}
}
