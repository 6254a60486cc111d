/*
 * Lets code open the standard CollectionEditor dialog outside a designer. It does this by passing
 * a small private host object as both the type-descriptor context and the service provider.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Resources;

 namespace jaltaRen.WinForms.Monitors.Charts
{
    public class ChartFXCollectionEditor : CollectionEditor
    {
        public ChartFXCollectionEditor(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// A new one-argument overload, not an override: it passes the same AuxClass instance as
        /// context and provider to base.EditValue and returns whatever the base editor returns.
        /// </summary>
        public virtual object EditValue(object value)
        {
            return base.EditValue(aux, aux, value);
        }

        private class AuxClass : IServiceProvider, IWindowsFormsEditorService, ITypeDescriptorContext
        {
            public object GetService(Type serviceType)
            {
                // Only IWindowsFormsEditorService is offered, and its ShowDialog shows the editor
                // form as a plain modal dialog. The drop-down calls do nothing, and the context
                // reports no instance, container or descriptor while always allowing a change.
                if (serviceType != null && serviceType == typeof(IWindowsFormsEditorService))
                    return this;                

                return null;
            }

            #region Implementation of IWindowsFormsEditorService

            public void DropDownControl(Control control)
            {
            }

            public void CloseDropDown()
            {
            }

            public DialogResult ShowDialog(Form dialog)
            {
                return dialog.ShowDialog();
            }

            #endregion

            #region ITypeDescriptorContext Members

            public void OnComponentChanged()
            {
            }

            public System.ComponentModel.IContainer Container
            {
                get { return null; }
            }

            public bool OnComponentChanging()
            {
                return true;
            }

            public object Instance
            {
                get { return null; }
            }

            public System.ComponentModel.PropertyDescriptor PropertyDescriptor
            {
                get { return null; }
            }

            #endregion
        }

        private AuxClass aux = new AuxClass();
    }
}
