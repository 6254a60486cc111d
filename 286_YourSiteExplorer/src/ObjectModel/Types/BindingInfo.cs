using System.Collections.Generic;

namespace YourSiteExplorer.ObjectModel.Types
{
    /// <summary>
    /// Class to hold binding information.
    /// </summary>
    public class BindingInfo
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="aControl"></param>
        /// <param name="aPropertyInfo"></param>
        public BindingInfo(System.Windows.Forms.Control aControl, Csla.Core.IPropertyInfo aPropertyInfo)
            : this(aControl, aPropertyInfo.Name, true)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="propertyName"></param>
        public BindingInfo(System.Windows.Forms.Control control, string propertyName)
            : this(control, propertyName, true)
        {
        }

        /// <summary>
        /// Defaults originalEnabledState to true, which assumes the control starts enabled.
        /// </summary>
        public BindingInfo(System.Windows.Forms.Control control, string propertyName, bool supportsMultiSelectEditing)
            : this(control, propertyName, supportsMultiSelectEditing, true)
        {
        }

        /// <summary>
        /// With no related controls, an empty array is passed so RelatedControls is never null.
        /// </summary>
        public BindingInfo(System.Windows.Forms.Control control, string propertyName, bool supportsMultiSelectEditing,
                           bool originalEnabledState)
            : this(control, propertyName, supportsMultiSelectEditing, originalEnabledState, true,
                   new System.Windows.Forms.Control[] {})
        {
        }

        /// <summary>
        /// relatedControl is wrapped as is, so a null control becomes a one-element list holding
        /// null.
        /// </summary>
        public BindingInfo(System.Windows.Forms.Control control, string propertyName, bool supportsMultiSelectEditing, bool originalEnabledState, System.Windows.Forms.Control relatedControl)
            : this(control, propertyName, supportsMultiSelectEditing, originalEnabledState, true, new System.Windows.Forms.Control[] { relatedControl })
        {
        }

        public BindingInfo(System.Windows.Forms.Control control, string propertyName, bool supportsMultiSelectEditing,
                           bool originalEnabledState, IEnumerable<System.Windows.Forms.Control> relatedControls)
            : this(control, propertyName, supportsMultiSelectEditing, originalEnabledState, true, relatedControls)
        {
        }

        public BindingInfo(System.Windows.Forms.Control control, string propertyName, bool supportsMultiSelectEditing,
                           bool originalEnabledState, bool autoLoadControlData)
            : this(control, propertyName, supportsMultiSelectEditing, originalEnabledState, autoLoadControlData,
                   new System.Windows.Forms.Control[] {})
        {
        }

        public BindingInfo(System.Windows.Forms.Control control, string propertyName, bool supportsMultiSelectEditing,
                           bool originalEnabledState, bool autoLoadControlData, System.Windows.Forms.Control relatedControl)
            : this(control, propertyName, supportsMultiSelectEditing, originalEnabledState, autoLoadControlData,
                   new System.Windows.Forms.Control[] { relatedControl })
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="control">The control being databound.</param>
        public BindingInfo(System.Windows.Forms.Control control)
            : this(control, control.Tag == null ? string.Empty : control.Tag.ToString(), true)
        {}

        /// <summary>
        /// The property name comes from control.Tag; a null Tag gives an empty name. For example, a
        /// Tag of "Name" binds the Name property. A null control throws when Tag is read.
        /// </summary>
        public BindingInfo(System.Windows.Forms.Control control, bool supportsMultiSelectEditing)
            : this(control, control.Tag == null ? string.Empty : control.Tag.ToString(), supportsMultiSelectEditing)
        {}

        public BindingInfo(System.Windows.Forms.Control control, bool supportsMultiSelectEditing,
                           bool originalEnabledState)
            : this(control, control.Tag == null ? string.Empty : control.Tag.ToString(), supportsMultiSelectEditing,
                   originalEnabledState)
        {}

        /// <summary>
        /// Tag supplies the property name, autoLoadControlData defaults to true, and the single
        /// related control is wrapped in an array.
        /// </summary>
        public BindingInfo(System.Windows.Forms.Control control, bool supportsMultiSelectEditing,
                           bool originalEnabledState, System.Windows.Forms.Control relatedControl)
            : this(control, control.Tag == null ? string.Empty : control.Tag.ToString(), supportsMultiSelectEditing, originalEnabledState, true, new System.Windows.Forms.Control[] { relatedControl })
        {}

        public BindingInfo(System.Windows.Forms.Control control, bool supportsMultiSelectEditing,
                           bool originalEnabledState, IEnumerable<System.Windows.Forms.Control> relatedControls)
            : this(control, control.Tag == null ? string.Empty : control.Tag.ToString(), supportsMultiSelectEditing, originalEnabledState, true, relatedControls)
        {
        }

        public BindingInfo(System.Windows.Forms.Control control, bool supportsMultiSelectEditing,
                           bool originalEnabledState, bool autoLoadControlData)
            : this(control, control.Tag == null ? string.Empty : control.Tag.ToString(), supportsMultiSelectEditing,
                   originalEnabledState, autoLoadControlData)
        {}

        public BindingInfo(System.Windows.Forms.Control control, bool supportsMultiSelectEditing,
                           bool originalEnabledState, bool autoLoadControlData, System.Windows.Forms.Control relatedControl)
            : this(control, control.Tag == null ? string.Empty : control.Tag.ToString(), supportsMultiSelectEditing,
                   originalEnabledState, autoLoadControlData, new System.Windows.Forms.Control[] { relatedControl })
        {}


        /// <summary>
        /// Like the other Tag-based overloads, the Tag is turned into a string once, when the
        /// object is built; later Tag changes do not affect PropertyName.
        /// </summary>
        public BindingInfo(System.Windows.Forms.Control control, bool supportsMultiSelectEditing,
                           bool originalEnabledState, bool autoLoadControlData, IEnumerable<System.Windows.Forms.Control> relatedControls)
            : this(control, control.Tag == null ? string.Empty : control.Tag.ToString(), supportsMultiSelectEditing,
                   originalEnabledState, autoLoadControlData, relatedControls)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="control">The control databound.</param>
        /// <param name="propertyName">Property on business object the is databound.</param>
        /// <param name="supportsMultiSelectEditing">Indicates in the control will support changing a related data attribute (such as OfferingType)
        /// if multiple objects are being concurrently data bound. The default is true.</param>
        /// <param name="originalEnabledState">Saves the original state of the control, which is used
        /// when binding objects. If a change in a data value causes a state change in a control, the 
        /// original state is used when all bindings are turned off.
        /// </param>
        public BindingInfo(System.Windows.Forms.Control control, string propertyName, bool supportsMultiSelectEditing,
                           bool originalEnabledState, bool autoLoadControlData, IEnumerable<System.Windows.Forms.Control> relatedControls)
        {
            Control = control;
            PropertyName = propertyName;
            SupportsMultiSelectEditing = supportsMultiSelectEditing;
            OriginalEnabledState = originalEnabledState;
            AutoLoadControlData = autoLoadControlData;
            // Copies the sequence into a new list, so later changes to the caller's collection are
            // not seen here; a null sequence throws.
            RelatedControls = new List<System.Windows.Forms.Control>(relatedControls);
        }

        /// <summary>
        /// When false, the control is not loaded automatically. This is true by default through
        /// every overload that omits it.
        /// </summary>
        public bool AutoLoadControlData { get; set; }
        public bool OriginalEnabledState { get; set; }
        public List<System.Windows.Forms.Control> RelatedControls { get; set; }

        /// <summary>
        /// Control that is databound.
        /// </summary>
        public System.Windows.Forms.Control Control { get; set; }

        /// <summary>
        /// Name of the property being bound.
        /// </summary>
        public string PropertyName { get; set; }

        /// <summary>
        /// Indicated whether changes in related controls should be applied to all concurrently bound
        /// objects when a multi-select editing environment is being utilized.
        /// </summary>
        public bool SupportsMultiSelectEditing { get; set; }

       
    }
}
