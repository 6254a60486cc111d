/*
 * Holds untyped start and end bounds, a name prefix and postfix, and a digit length.
 */
namespace jaltaRen.Configuration.BusinessObjects.QuickSetup {
  public interface IQuickSetupInfo {
	  object Start { get; set; }
	  object End { get; set; }
	  string PostfixName { get; set; }
	  string PrefixName { get; set; }
	  int DigitLength { get; set; }
  }
}
