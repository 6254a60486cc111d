/*
 * Holds process-wide static settings for the Gmail provider and registers its parts once: a
 * GmailQueryItemFactory with ProviderRegistry, two option strings on Config, and a COUNT column
 * backed by CountColumn. All fields are public statics, so every caller shares the same values.
 */
using System;
using MelmeTro.GmailadoOps;

namespace App.Pairs {
#pragma warning disable 162
#pragma warning disable 1591
internal class GlobalSettings {
  public static bool Initialized = false;
  public static bool DebugMode = false;
  public static string ConnectionPrefix = "";
  /// <summary>
  /// COUNT here matches the column name the static constructor registers as a CountColumn.
  /// </summary>
  public static string[] PseudoColumns = new string[]{ "COUNT" };
  public static string[] ReservedNames = null;
  public static KeyedCache<string, System.Type> TypeCache = null;

  public static CacheOptions Config = new CacheOptions();
  /// <summary>
  /// A static constructor runs once, before the first use of any GlobalSettings member, and after
  /// the field initializers, so Config is already constructed when X is called on it.
  /// </summary>
  static GlobalSettings() {
    ProviderRegistry.j(new GmailQueryItemFactory());
Config.X("UseOAuth=*");
Config.X("XAuthProperties=Password");
ColumnRegistry.j(new CountColumn("COUNT", "int", 1, 1));
  }
}
#pragma warning restore 1591
#pragma warning restore 162
}
namespace App.Pairs {
#pragma warning disable 162
#pragma warning disable 1591
internal sealed class CountColumn : QueryParameter2 {
  public CountColumn(string name, string typeName, int size, int precision) : base (name, typeName, size, precision) {
  }

  /// <summary>
  /// Reads the item's count attribute, which MailMessages.FireItem fills for count requests; when
  /// ApiHelper.jI holds for it, "0" is returned instead.
  /// </summary>
  public override string GetValue(MelmeTro.RSBItem item, AggregateExpression expression, string[] columns, string[] values)
  {
    if (ApiHelper.jI(item.GetAttr("count"))) {
      return "0";
    }
    return item.GetAttr("count");
  }

  public override bool AllowsEmpty() {
    return true;
    
  }

  public override bool SupportsFiltering() {
    return true;
    
  }
}
#pragma warning restore 1591
#pragma warning restore 162
}
