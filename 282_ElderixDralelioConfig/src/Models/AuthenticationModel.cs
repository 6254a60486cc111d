/*
 * Two login enums: Windows or Sql, and Windows or Basic.
 */
namespace Elderix.DralelioConfig.Models
{
    public enum SqlAuthModel { Windows, Sql }

    public enum DralelioAuthModel { Windows, Basic }
}
