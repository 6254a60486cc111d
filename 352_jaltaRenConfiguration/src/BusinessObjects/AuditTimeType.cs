/*
 * Values run 0 to 12 in declaration order, not by duration, so Hour8 (7) sorts after Hour24 (6).
 */
using System.ComponentModel;

namespace jaltaRen.Configuration.BusinessObjects
{
  [TypeConverter(typeof (LocalizedEnumConverter<AuditTimeType>))]
  public enum AuditTimeType
  {
    None = 0,
    Min5 = 1,
    Min10 = 2,
    Min30 = 3,
    Hour1 = 4,
    Hour2 = 5,
    Hour24 = 6,
    Hour8 = 7,
    Minutes7 = 8,
    Seconds15 = 9,
    Seconds60 = 10,
    Licensed = 11,
    AllowAuditException = 12,
  }
}
