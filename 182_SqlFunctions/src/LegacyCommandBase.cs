/*
 * Declares an internal class that adds only an empty public constructor to TableColumnLoader.
 */
namespace SqlFunctions {
  class LegacyCommandBase : TableColumnLoader {
    public LegacyCommandBase() {
    }
  }
}
