/*
 * Five warranty levels with fixed values 0 to 4, marked serializable and mapped to the XML type
 * name WarrentyType.
 */
using System;
using System.Xml.Serialization;

namespace jaltaRen.Configuration.EnterpriseServices.Management.Types {
    [Serializable]
    [XmlType(Namespace = "http://www.vendor.example/es/2005/07/management/types/", TypeName = "WarrentyType")]
    public enum WarrentyType {
        None = 0,
        Standard = 1,
        Premium = 2,
        TwentyFourSeven = 3,
        UpgradesOnly = 4
    }
}
