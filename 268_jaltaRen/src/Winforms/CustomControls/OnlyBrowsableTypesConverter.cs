/*
 * Lets a property grid list only an object's browsable properties by filtering the descriptors
 * that TypeDescriptor returns.
 */
using System;
using System.ComponentModel;
using System.Collections;

namespace jaltaRen.WinForms.CustomControls
{
	/// <summary>
	/// Summary description for OnlyBrowsableTypesConverter.
	/// </summary>
	public class OnlyBrowsableTypesConverter : TypeConverter
	{
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] filter)
		{
			// For MainCard, this call goes through its ICustomTypeDescriptor.
			PropertyDescriptorCollection		props = TypeDescriptor.GetProperties(value, filter);
			ArrayList				list = new ArrayList();

			for (int i = 0; i < props.Count; i++)
			{
				if (props[i].IsBrowsable)
				{
					list.Add(props[i]);
				}
			}

			PropertyDescriptor[]		descriptors = new PropertyDescriptor[list.Count];

			list.CopyTo(descriptors);

			return new PropertyDescriptorCollection(descriptors);
		}

		/// <summary>
		/// Returning true makes property grids call GetProperties above.
		/// </summary>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

	}

}
