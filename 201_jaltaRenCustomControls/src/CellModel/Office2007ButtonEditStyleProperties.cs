using System;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Styles;

namespace jaltaRen.CustomControls.CellModel
{
    /// <summary>
    /// Defines a typed object interface for a GridStyleInfo.ButtonEditInfo property.
    /// </summary>
    public class Office2007ButtonEditStyleProperties : GridStyleInfoCustomProperties
    {
        #region Static Area

        /// <summary>
        /// Static field initializers run in textual order, so this must stay above
        /// ButtonEditInfoProperty, which needs it to register the property.
        /// </summary>
        static Type t = typeof(Office2007ButtonEditStyleProperties);

        static readonly StyleInfoProperty ButtonEditInfoProperty = CreateStyleInfoProperty(t, "ButtonEditInfo");
        static Office2007ButtonEditStyleProperties defaultObject;

        /// <summary>
        /// Runs after the static field initializers, so ButtonEditInfoProperty already exists when
        /// the default object's value is set.
        /// </summary>
        static Office2007ButtonEditStyleProperties()
        {
            defaultObject = new Office2007ButtonEditStyleProperties(GridStyleInfo.Default);
            defaultObject.ButtonEditInfo = jaltaRen.CustomControls.CellModel.ButtonEditInfo.Default;
        }

        /// <summary>
        /// Gets the Office2007ButtonEditStyleProperties Default object.
        /// </summary>
        public static Office2007ButtonEditStyleProperties Default
        {
            get { return defaultObject; }
        }

        /// <summary>
        /// Performs no initialization.
        /// </summary>
        public static void Initialize()
        {
        }

        #endregion

        /// <summary>
        /// Operator to convert GridStyleInfo objects to Office2007ButtonEditStyleProperties objects.
        /// </summary>
        public static explicit operator Office2007ButtonEditStyleProperties(GridStyleInfo style)
        {
            // Wraps the given style rather than copying it, so later property sets go to that
            // style.
            return new Office2007ButtonEditStyleProperties(style);
        }

        /// <summary>
        /// Constructor for Office2007ButtonEditStyleProperties which accepts a GridStyleInfo.
        /// </summary>
        public Office2007ButtonEditStyleProperties(GridStyleInfo style)
            : base(style)
        {
        }

        /// <summary>
        /// Default constructor for Office2007ButtonEditStyleProperties.
        /// </summary>
        public Office2007ButtonEditStyleProperties()
        {
        }

        /// <summary>
        /// Gets or sets the button edit information.
        /// </summary>
        [Description("Button Edit properties")]
        [Browsable(true)]
        [Category("Custom")]
        public ButtonEditInfo ButtonEditInfo
        {
            // Returns whatever the style holds for this property and casts it to ButtonEditInfo.
            get { return (ButtonEditInfo)style.GetValue(ButtonEditInfoProperty); }
            set { style.SetValue(ButtonEditInfoProperty, value); }
        }
    }
}
