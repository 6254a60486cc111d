/*
 * Pairs a name with a source DataTable, and a factory that builds one from a table, reporting
 * success by bool.
 */
using System.Data;

namespace jaltaRen.Configuration.BusinessObjects.ProviderInfo {
	public interface IProviderInfo {
		string Name{ get; }
		DataTable SourceTable{ get; set; }
	}

  public interface IProviderInfoFactory {
	  bool CreateProviderInfoFromTable(DataTable table, out IProviderInfo providerInfo);
  }
}
