using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Resources;

namespace jaltaRen.Common
{
    /// <summary>
    /// Shows enum values by their localized text: the resource named "{EnumType}_{Value}" in the
    /// given ResourceManager, or the value's own name where no such resource exists. Text is read
    /// back to the value the same way.
    /// </summary>
    public class ResourceEnumConverter : EnumConverter
    {
        private readonly ResourceManager mResourceManager;

        public ResourceEnumConverter(Type aType, ResourceManager aResourceManager)
            : base(aType)
        {
            mResourceManager = aResourceManager;
        }

        /// <summary>
        /// The text of a value through the converter its enum type names, or its name.
        /// </summary>
        public static string ConvertToString(Enum aValue)
        {
            TypeConverter lConverter = TypeDescriptor.GetConverter(aValue.GetType());
            return lConverter is ResourceEnumConverter ? lConverter.ConvertToString(aValue) : aValue.ToString();
        }

        /// <summary>
        /// Every value of the enum with its text, in the order the enum declares them.
        /// </summary>
        public static List<KeyValuePair<Enum, string>> GetValues(Type aEnumType)
        {
            return Enum.GetValues(aEnumType).Cast<Enum>()
                .Select(aValue => new KeyValuePair<Enum, string>(aValue, ConvertToString(aValue)))
                .ToList();
        }

        public override object ConvertTo(ITypeDescriptorContext aContext, CultureInfo aCulture, object aValue, Type aDestinationType)
        {
            if (aDestinationType == typeof(string) && aValue != null && Enum.IsDefined(EnumType, aValue))
            {
                return GetText(Enum.GetName(EnumType, aValue), aCulture);
            }

            return base.ConvertTo(aContext, aCulture, aValue, aDestinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext aContext, CultureInfo aCulture, object aValue)
        {
            var lText = aValue as string;
            if (lText != null)
            {
                foreach (string lName in Enum.GetNames(EnumType))
                {
                    if (GetText(lName, aCulture) == lText)
                    {
                        return Enum.Parse(EnumType, lName);
                    }
                }
            }

            return base.ConvertFrom(aContext, aCulture, aValue);
        }

        private string GetText(string aName, CultureInfo aCulture)
        {
            string lText = null;
            if (mResourceManager != null)
            {
                try
                {
                    lText = mResourceManager.GetString(EnumType.Name + "_" + aName, aCulture);
                }
                catch (MissingManifestResourceException)
                {
                }
            }

            return string.IsNullOrEmpty(lText) ? aName : lText;
        }
    }

    /// <summary>
    /// The text of an enum value as ResourceEnumConverter.ConvertToString gives it.
    /// </summary>
    public static class ResourceEnumConverterExtensions
    {
        public static string ConvertToString(this Enum aValue)
        {
            return ResourceEnumConverter.ConvertToString(aValue);
        }
    }
}
