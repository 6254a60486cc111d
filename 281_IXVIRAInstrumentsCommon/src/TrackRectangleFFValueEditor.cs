/*
 * A property-grid drop-down editor for RectangleFF properties on components that implement
 * ITrackRectangleFFInfo. EditValue creates a TrackRectangleFF, has the component configure it for
 * the edited property, and shows it with its value text turned on. After the drop-down closes, it
 * returns the bar's committed Value. A finished drag raises ValueChanged with a null sender, and
 * the handler writes the value through the property descriptor and closes the drop-down. The
 * handler relies on the context, bar and service that EditValue keeps in the fields.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Reflection;

using System.Runtime.CompilerServices;

namespace IXVIRA.Instruments.Common
{
    public class TrackRectangleFFValueEditor : UITypeEditor
    {
        protected ITypeDescriptorContext cont;

        protected UIConfigDialog uicd = null;

        private TrackRectangleFF trackBar;
    
        private IWindowsFormsEditorService edSvc = null;
        
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
        {
            if ((context != null) && (context.Instance is ITrackRectangleFFInfo) && (provider != null))
            {
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc != null)
                {
                    trackBar = new TrackRectangleFF();
                    cont = context;

                    ((ITrackRectangleFFInfo)context.Instance).Configure(context.PropertyDescriptor.Name, trackBar);

                    // Hooked up before Value is assigned; assigning Value raises no event, so only
                    // a released drag reaches ValueChanged.
                    trackBar.ValueChanged += new EventHandler(this.ValueChanged);
                    trackBar.ShowValue = true;
                    trackBar.Value = (RectangleFF)value;

                    // Blocks until the drop-down is closed, either by ValueChanged or by the
                    // editor service.
                    edSvc.DropDownControl(trackBar);

                    trackBar.ValueChanged -= new EventHandler(this.ValueChanged);
                    // The bar updates Value only at mouse up, so a drop-down closed without a
                    // finished drag returns the starting rectangle.
                    value = trackBar.Value;
                    trackBar.Dispose();
                }
            }
            // Returns the edited value; it is also written to the component through the
            // PropertyDescriptor in ValueChanged.
            return value;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if ((context != null) && (context.Instance != null))
            {
                return UITypeEditorEditStyle.DropDown;
            }
            return base.GetEditStyle(context);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        private void ValueChanged(object sender, EventArgs e)
        {
            // Writes through the PropertyDescriptor so change notification is sent through it.
            cont.PropertyDescriptor.SetValue(cont.Instance, trackBar.Value);

            // A null sender marks a finished drag, so a single release both commits the value and
            // closes the drop-down.
            if (edSvc != null && sender == null)
            {
                edSvc.CloseDropDown();
            }
        }          
    }

}
