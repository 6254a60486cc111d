/*
 * Holds four on/off switches for sticky-window behaviour, each defaulting to true, and supplies a
 * designer type converter for them. In a property grid, the converter shows the object as an
 * expandable node with four sub-properties and rebuilds a new instance from the edited values
 * through CreateInstance. For code generation, it emits an InstanceDescriptor that names the
 * four-argument constructor, so generated code recreates the object with one constructor call. For
 * display text, it builds a summary of only the properties whose values differ from their
 * defaults.
 */
using System;
using System.Collections;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design.Serialization;

namespace jaltaRen.WinForms.Controls.ExtenderProviders
{
	#region Serializable
	[Serializable]
	#endregion
	#region TypeConverter
	[TypeConverter(typeof(StickyWindowPropertiesConverter))]
	#endregion
	public class StickyWindowProperties
	{
		/// <summary>
		/// Each field starts true to match the DefaultValue(true) on its property, so a freshly
		/// built instance has nothing the designer needs to serialize.
		/// </summary>
		private bool m_bStickToWindows = true;
		private bool m_bStickToContainer = true;
		private bool m_bStickOnMove = true;
		private bool m_bStickOnSize = true;

		public StickyWindowProperties()
		{

		}

		/// <summary>
		/// The parameter order must match the argument array built in ConvertTo, which finds this
		/// constructor by its four bool parameters.
		/// </summary>
		public StickyWindowProperties(bool stickToWindows, bool stickToContainer, bool stickOnMove, bool stickOnSize)
		{
			m_bStickToWindows = stickToWindows;
			m_bStickToContainer = stickToContainer;
			m_bStickOnMove = stickOnMove;
			m_bStickOnSize = stickOnSize;
		}

		#region ShouldSerialize Methods
		#region StickToWindows
		#region Attributes
		/// <summary>
		/// DefaultValue lets ShouldSerializeValue in ConvertTo skip this property while it still
		/// holds true.
		/// </summary>
		[DefaultValue(true), Description("Specifies whether this window should stick to other sticky windows.")]
		#endregion
		public bool StickToWindows
		{
			get
			{
				return m_bStickToWindows;
			}
			set
			{
				m_bStickToWindows = value;
			}
		}
		#endregion
		#region StickToContainer
		#region Attributes
		[DefaultValue(true), Description("Specifies whether this window should stick to the Container.")]
		#endregion
		public bool StickToContainer
		{
			get
			{
				return m_bStickToContainer;
			}
			set
			{
				m_bStickToContainer = value;
			}
		}
		#endregion
		#region StickOnMove
		#region Attributes
		[DefaultValue(true), Description("Specifies whether this window should stick on move.")]
		#endregion
		public bool StickOnMove
		{
			get
			{
				return m_bStickOnMove;
			}
			set
			{
				m_bStickOnMove = value;
			}
		}
		#endregion
		#region StickOnSize
		#region Attributes
		[DefaultValue(true), Description("Specifies whether this window should stick on size.")]
		#endregion
		public bool StickOnSize
		{
			get
			{
				return m_bStickOnSize;
			}
			set
			{
				m_bStickOnSize = value;
			}
		}
		#endregion
		#endregion

	}

	public class StickyWindowPropertiesConverter : TypeConverter
	{
		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			// The cast expects every one of the four names to be present in propertyValues with a
			// bool value.
			StickyWindowProperties stickyProps = new StickyWindowProperties();
			stickyProps.StickToWindows = (bool)propertyValues["StickToWindows"];
			stickyProps.StickToContainer = (bool)propertyValues["StickToContainer"];
			stickyProps.StickOnMove = (bool)propertyValues["StickOnMove"];
			stickyProps.StickOnSize = (bool)propertyValues["StickOnSize"];

			return stickyProps;
		}
		/// <summary>
		/// Returning true makes the grid call CreateInstance with all four current values whenever
		/// one sub-property is edited, rather than setting it on the existing object.
		/// </summary>
		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// The instance passed in is ignored; the type's own property list, filtered by the given
		/// attributes, supplies the four child rows.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			return TypeDescriptor.GetProperties(typeof(StickyWindowProperties), attributes);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// Accepting InstanceDescriptor is what lets designer serialization turn the object
			// into a constructor call in generated code.
			if (destinationType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor) && value is StickyWindowProperties)
			{
				StickyWindowProperties prop = (StickyWindowProperties)value;

				ConstructorInfo info = typeof(StickyWindowProperties).GetConstructor(new Type[] {typeof(bool), typeof(bool), typeof(bool), typeof(bool)});
				// If the constructor is not found, control falls through to base.ConvertTo.
				if (info != null)
				{
					return new InstanceDescriptor(info, new object[] {prop.StickToWindows, prop.StickToContainer, prop.StickOnMove, prop.StickOnSize});
				}
			}
			else if (destinationType == typeof(string) && value is StickyWindowProperties)
			{
				// For example, if StickOnMove is false and the rest are true, only StickOnMove
				// differs from its default, so the result is "StickOnMove False; ". With all four
				// at true, the result is an empty string.
				string StrOut = string.Empty;
				StickyWindowProperties prop = (StickyWindowProperties)value;
				PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(prop);
				PropertyDescriptor member = properties.Find("StickToWindows", false);
				if (member.ShouldSerializeValue(prop))
				{
					StrOut += "StickToWindows " + prop.StickToWindows.ToString() + "; ";
				}
				member = properties.Find("StickToContainer", false);
				if (member.ShouldSerializeValue(prop))
				{
					StrOut += "StickToContainer " + prop.StickToContainer.ToString() + "; ";
				}
				member = properties.Find("StickOnMove", false);
				if (member.ShouldSerializeValue(prop))
				{
					StrOut += "StickOnMove " + prop.StickOnMove.ToString() + "; ";
				}
				member = properties.Find("StickOnSize", false);
				if (member.ShouldSerializeValue(prop))
				{
					StrOut += "StickOnSize " + prop.StickOnSize.ToString() + "; ";
				}
				return StrOut;
			}

			// Any other destination type, or a value of another type, is handled by the base
			// TypeConverter.
			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
