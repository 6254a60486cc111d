using System;
using jaltaRen.Configuration.EnterpriseServices.Reporting.Types;

namespace jaltaRen.Configuration.EnterpriseServices.Reporting
{
    /// <summary>
    /// Marks a property for property-bag collection. Only one attribute is allowed on each
    /// property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple=false)]
    public class PropertyBagAttribute : Attribute 
    {
        private PropertyBagPropertyTypes m_PropertBagPropertyTypesFlag;
        public PropertyBagPropertyTypes SupportedPropertyBagProperties 
        {
            get{ return m_PropertBagPropertyTypesFlag; }
        }

        public PropertyBagAttribute(PropertyBagPropertyTypes typesToInclude) 
        {
            m_PropertBagPropertyTypesFlag = typesToInclude;
        }
    }
}
