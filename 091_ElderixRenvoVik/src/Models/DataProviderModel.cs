/*
 * Names a data provider through ModelBase fields plus its DatabaseType.
 */
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Databases;

namespace Elderix.RenvoVik.Models
{
    public class DataProviderModel : ModelBase
    {
        public DatabaseType Type { get; set; }
    }
}
