/*
 * Declares how call-accounting phone numbers are classified and typed, and how a rate recurs; only
 * ReOccuranceType is bound to a LocalizedEnumConverter.
 */
using System.ComponentModel;

namespace jaltaRen.Configuration.BusinessObjects.CallAccounting
{
    public enum PhoneNumberClassification
    {
        None,
        AreaCityCode,
        CityExchange,
        ContactName
    }

    public enum PhoneNumberType
    {
        /// <summary>
        /// Template is 0, so an unassigned PhoneNumberType reads as Template; Local is 2, right
        /// after UserDefined.
        /// </summary>
        Template,
        UserDefined,
        // The name the rules use for an unset (templated) type.
        Local = 2,
    }

    [TypeConverter(typeof(LocalizedEnumConverter<ReOccuranceType>))]
    public enum ReOccuranceType
    {
        Flat,
        Day,
        Week,
        Month,
        Year
    }
}
