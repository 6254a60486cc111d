using System.Linq;
using jaltaRen.Common;

namespace jaltaRen.Configuration.EnterpriseServices
{
    using jaltaRen.Configuration.EnterpriseServices.Properties;
    /// <summary>  
    /// Localized enum converter is a type converter that allows localization of enumeration   
    /// values. To use this converter the enum values need to have Description attributes   
    /// corresponding to a constant in the resources file. The converter provides methods   
    /// to convert the values back and for between description localized strings and the   
    /// enum values.	
    /// </summary>  
    public class LocalizedEnumConverter<T> : ResourceEnumConverter
    {
        /// <summary>  
        /// Default constructor. Construct a converter instance for a type. By default   
        /// the resources will be drawn from the project's resource file.  
        /// </summary>  
        public LocalizedEnumConverter() : base(typeof(T), Properties.Resources.ResourceManager) {}
    }
}
