/*
 * Exposes a custom grid style property named "ButtonEditInfo" that reads and writes a
 * ButtonEditInfo value on a wrapped GridStyleInfo. The static constructor registers the property
 * and builds a shared default instance over GridStyleInfo.Default.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Styles;
using jaltaRen.CustomControls.CellModel;
namespace YourSiteExplorer.Controls
{
	public class ButtonEditStyleProperties : GridStyleInfoCustomProperties
	{
		private static Type t;
		
		private static readonly StyleInfoProperty ButtonEditInfoProperty;

		static ButtonEditStyleProperties()
		{
			t = typeof(ButtonEditStyleProperties);
			// The property must be registered before the next two lines, because the
			// ButtonEditInfo setter on the default object uses it.
			ButtonEditInfoProperty = CreateStyleInfoProperty(t, "ButtonEditInfo");
            defaultObject = new ButtonEditStyleProperties(GridStyleInfo.Default);
            defaultObject.ButtonEditInfo = ButtonEditInfo.Default;
		}

        /// <summary>
        /// Gets the default object.
        /// </summary>
        /// <returns>The default.</returns>
		public static ButtonEditStyleProperties Default
		{
            get
            {
                return defaultObject;
            }
		}

		/// <summary>
		/// Calling any static member runs the static constructor first if it has not run yet, so
		/// this call registers the property.
		/// </summary>
		public static void Initialize()
		{}
        
		
		/// <summary>
		/// Each cast makes a new wrapper, and reads and writes go to the given style rather than to
		/// a copy.
		/// </summary>
		public static explicit operator ButtonEditStyleProperties(GridStyleInfo style) 
		{
			return new ButtonEditStyleProperties(style);
		}

		public ButtonEditStyleProperties(GridStyleInfo style):base(style) 
		{}

		public ButtonEditStyleProperties():base()
		{}

		private static ButtonEditStyleProperties defaultObject;

		[Description("Button Edit properties")]
		[Browsable(true)]
		[Category("Custom")]
		public ButtonEditInfo ButtonEditInfo 
		{
			get 
			{
				return (ButtonEditInfo)style.GetValue(ButtonEditInfoProperty);
			}
			set 
			{
				style.SetValue(ButtonEditInfoProperty, value);
			}
		}
	}
}
