using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Controls.ExtenderProviders
{
    /// <summary>
    /// Provides form sticking functionality for form-to-form and form-to-screen sticking.
    /// <para>To use form-to-form sticking, define the container with which the extended forms in this container should try to stick.
    /// The container is a parent <seealso cref="Control"/> of the sticking forms. The containter is defined via <seealso cref="ContainerControl"/>.
    /// Use <seealso cref="StickyWindowProperties.Stickiness"/> to define how stickiness is perfomed (form-to-form/form-to-screen/both).</para>
    /// <para><b>Note</b>: Because of ane extender control, <see cref="Control"/>s extended with stciking functionality cannot be used concurrently
    /// by other extender controls.</para>
    /// </summary>
    [ProvideProperty("Properties", typeof(Form))]
    public class StickyWindowManager : Component, IExtenderProvider
    {
        /// <summary>
        /// The global message filter that sticks the windows.
        /// </summary>
        private readonly StickyWindowMessageFilter m_messageFilter;

        /// <summary>
        /// Initializes a new instance of the <see cref="StickyWindowManager"/> class.
        /// </summary>
        public StickyWindowManager()
        {
            m_messageFilter = new StickyWindowMessageFilter();
            // The filter is added to the message loop of the constructing thread and watches every
            // window on it.
            System.Windows.Forms.Application.AddMessageFilter(m_messageFilter);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StickyWindowManager"/> class.
        /// </summary>
        public StickyWindowManager(IContainer container)
            : this()
        {
            if (container != null)
            {
                // Joining the container lets the owner's Dispose dispose this manager and remove
                // the filter.
                container.Add(this);
            }
        }

        /// <summary>
        /// Cleans dalsalor the object.
        /// </summary>
        ~StickyWindowManager()
        {
            // Fallback when Dispose was never called.
            System.Windows.Forms.Application.RemoveMessageFilter(m_messageFilter);
        }

        /// <summary> 
        /// Cleans up any resources being used
        /// </summary>
        /// <param name="disposing">If it is disposing</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                System.Windows.Forms.Application.RemoveMessageFilter(m_messageFilter);
                // The filter is already removed, so the finalizer is not needed.
                GC.SuppressFinalize(this);
            }
            
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the properties of the control.
        /// </summary>
        /// <param name="control">The control to set properties for.</param>
        /// <param name="properties">The properites to set.</param>
        public void SetProperties(Control control, StickyWindowProperties properties)
        {
            // Non-form controls are silently ignored.
            if (control is Form)
            {
                var form = control as Form;
                // Settings are stored in the filter, keyed by the form's window handle; reading
                // Handle creates it if needed.
                m_messageFilter.SetWindowStickiness(form.Handle, properties);
            }
        }

        /// <summary>
        /// Gets the properties of the form.
        /// </summary>
        /// <param name="control">The form to get the properties for.</param>
        /// <returns>The properties for the form, or null if the control is not a form.</returns>
        public StickyWindowProperties GetProperties(Control control)
        {
            if (control is Form)
            {
                var form = control as Form;
                return m_messageFilter.GetWindowStickiness(form.Handle);
            }
            
            // Returns null both for non-forms and for forms without stored settings, if the filter
            // returns null for those.
            return null;
        }

        /// <summary>
        /// Removes the properties of the form.
        /// </summary>
        /// <param name="control">The form to remove the properties from.</param>
        public void RemoveProperties(Control control)
        {
            if (control is Form)
            {
                var form = control as Form;
                m_messageFilter.RemoveWindowStickiness(form.Handle);
            }
        }

        /// <summary>
        /// Gets or sets the container control the form should stick to.
        /// </summary>
        public Control ContainerControl
        {
            get { return m_messageFilter.Container; }
            // Container and gap live in the one filter, so they apply to every form this manager
            // extends.
            set { m_messageFilter.Container = value; }
        }

        /// <summary>
        /// Gets or sets the gap at which forms will stick
        /// </summary>
        public int StickGap
        {
            get { return m_messageFilter.StickGap; }
            set { m_messageFilter.StickGap = value; }
        }

        #region IExtenderProvider Members

        /// <summary>
        /// Returns true if this object can be extended and false if it can't.
        /// </summary>
        /// <param name="extendee">The object to be extended.</param>
        /// <returns>true if this object can be extended and false if it can't.</returns>
        public bool CanExtend(object extendee)
        {
            // Any form can be extended; other controls get no Properties entry.
            return extendee is Form;
        }

        #endregion

    }

}
