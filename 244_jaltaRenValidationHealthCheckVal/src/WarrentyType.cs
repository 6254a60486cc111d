/*
 * Lists warranty levels as an XML-serializable enum; None is explicitly zero, so a default value
 * means no warranty.
 */
using System.Xml.Serialization;

namespace jaltaRen.Validation.HealthCheckValidator.Engine
{
    [XmlType(TypeName = "WarrentyType", Namespace = "http://www.jaltaren.com/es/2005/07/management/types/")]
    public enum WarrentyType
    {
        None = 0,
        Standard,
        Premium,
        TwentyFourSeven,
        UpgradesOnly
    }
}
