/*
 * Holds one parsed naming rule: name pattern, schema pattern, rule kind.
 */
namespace CertificateValidation {
	internal class NameRule
	{
		public string Pattern;
		
		public string SchemaPattern;
		
		public HJ RuleKind;
	}
	
}
