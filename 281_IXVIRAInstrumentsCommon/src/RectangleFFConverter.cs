/*
 * Converts RectangleFF values for design-time use. It can produce an InstanceDescriptor, which
 * lets designer code rebuild a value through its six-argument constructor. It also converts to and
 * from a comma-separated string of X, Y, Width and Height. Any other conversion goes to the
 * ExpandableObjectConverter base, which lets a property grid expand the value into its members.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace IXVIRA.Instruments.Common
{
    public class RectangleFFConverter : ExpandableObjectConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            // Reporting InstanceDescriptor support is what lets designer serialization ask
            // ConvertTo for constructor code.
            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if ((destinationType == typeof(InstanceDescriptor)) && (value is RectangleFF))
            {
                RectangleFF ff = (RectangleFF)value;
                // Looks up the constructor that takes four floats and two bools. If there is no
                // such constructor, the request falls through to the string check and then to the
                // base converter.
                ConstructorInfo constructor = typeof(RectangleFF).GetConstructor(new Type[] { typeof(float), typeof(float), typeof(float), typeof(float), typeof(bool), typeof(bool) });
                if (constructor != null)
                {
                    // The two flags come from the signs of X and Y: an X of -1 gives true and an X
                    // of 0 gives false.
                    return new InstanceDescriptor(constructor, new object[] { ff.X, ff.Y, ff.Width, ff.Height, ff.X < 0f, ff.Y < 0f });
                }
            }
            if (destinationType == typeof(string))
            {
                // Each part uses G3 with the invariant culture, so only three significant digits
                // are kept: an X of 12.345 is written as 12.3 and reads back as 12.3.
                return (((((((RectangleFF)value).X.ToString("G3", CultureInfo.InvariantCulture) + ", ") + ((RectangleFF)value).Y.ToString("G3", CultureInfo.InvariantCulture)) + ", ") + ((RectangleFF)value).Width.ToString("G3", CultureInfo.InvariantCulture)) + ", " + ((RectangleFF)value).Height.ToString("G3", CultureInfo.InvariantCulture));
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Parts are read by index with the invariant culture, matching ConvertTo. Any
                // parts after the fourth are ignored, and float.Parse accepts the spaces that
                // follow each comma.
                string[] strArray = ((string)value).Split(new char[] { ',' });
                return new RectangleFF(float.Parse(strArray[0], CultureInfo.InvariantCulture), float.Parse(strArray[1], CultureInfo.InvariantCulture), float.Parse(strArray[2], CultureInfo.InvariantCulture), float.Parse(strArray[3], CultureInfo.InvariantCulture));
            }
            return base.ConvertFrom(context, culture, value);
        }

    }

}
