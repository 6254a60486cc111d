/*
 * Holds helpers for enums and type converters. They convert an int to an enum member with a
 * fallback, pick the first member that passes a test, and render an object through its
 * TypeConverter. They also read a member's DescriptionAttribute text, falling back to the member
 * name. Invalid input throws ArgumentException rather than returning a silent default, except in
 * GetEnumValueFor.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace jaltaRen.Framework.Common.Utils
{
    public static class EnumUtil
    {
        public static T EnumFrom<T>(int aValue, int aDefaultValue)
        {
            var returnType = typeof(T);

            if (!returnType.IsEnum)
            {
                throw new ArgumentException("T must be an enum");
            }

            // The fallback is validated even when aValue is defined, so a bad default always
            // throws. Passing an int to Enum.IsDefined throws for enums whose underlying type is
            // not int.
            if (!Enum.IsDefined(returnType, aDefaultValue))
            {
                throw new ArgumentException("Default value must be in the enum set");
            }

            // For an enum whose members are 1, 2 and 3, calling EnumFrom with aValue 7 and
            // aDefaultValue 2 gives the member 2, while aValue 3 gives the member 3.
            return (T)Enum.ToObject(returnType, Enum.IsDefined(returnType, aValue) ? aValue : aDefaultValue);
        }

        /// <summary>
        /// The first value of the enum, in value order, that the test accepts; the enum's default
        /// (0) when none does.
        /// </summary>
        public static T GetEnumValueFor<T>(Func<T, bool> aTest)
        {
            return Enum.GetValues(typeof(T)).Cast<T>().FirstOrDefault(aTest);
        }

        public static string TypeConverterToString(this Object aObject)
        {
            var converter = TypeDescriptor.GetConverter(aObject);
            if (converter == null)
            {
                throw new ArgumentException("No type converter found for type " + aObject.GetType(), "aObject");
            }
            return converter.ConvertToString(aObject);
        }

        public static String GetDescription(this Enum value)
        {
            var returnString = new String(string.Empty.ToCharArray());
            var type = value.GetType();

            // GetName returns null for a value with no single matching member, such as a
            // combination of flags. That case throws here.
            var enumMemberName = Enum.GetName(type, value);
            if(enumMemberName == null)
            {
                throw new ArgumentException("enum value must be in the enum set");
            }

            // The member name is the result unless a DescriptionAttribute on the field replaces it
            // below.
            returnString += enumMemberName;
            var fieldInfo = type.GetField(enumMemberName);
            if (fieldInfo != null)
            {
                //Using Getcustom instead of IsDefined because of inheritance...
                var attr = Attribute.GetCustomAttribute(fieldInfo, typeof(DescriptionAttribute)) as DescriptionAttribute;
                if (attr != null)
                {
                    returnString = attr.Description;
                }
            }
            return returnString;
        }
    }
}
