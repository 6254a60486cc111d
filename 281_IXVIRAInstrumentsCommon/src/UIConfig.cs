/*
 * A modal property-grid editor that opens a UIConfigDialog for a component implementing
 * IBaseControl and returns the property value unchanged. A static counter shared by all instances
 * lets only the outermost call open a dialog; a nested EditValue made while a dialog is open does
 * nothing.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;

using System.Runtime.CompilerServices;

namespace IXVIRA.Instruments.Common
{
    public class UIConfig : UITypeEditor
    {
        private IWindowsFormsEditorService edSvc = null;

        /// <summary>
        /// Count of EditValue calls in progress across all instances.
        /// </summary>
        private static int iCount = 0;

        public UIConfig()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
        {
            if ((context != null) && (context.Instance != null) && (provider != null))
            {
                ++iCount;

                // Only the first call opens the dialog; nested calls just add to the count and
                // take it off again.
                if (iCount == 1)
                {
                    try 
                    {
                        using (UIConfigDialog uiCfgDlg = new UIConfigDialog(this))
                        {
                            // The dialog receives the component first, and then the component
                            // configures the dialog.
                            IBaseControl baseCtl = (IBaseControl)context.Instance;
                            uiCfgDlg.Control = baseCtl;
                            baseCtl.ConfigureDialog(uiCfgDlg);

                            uiCfgDlg.ShowDialog();
                        }
                    }
                    catch {}
                }

                // Runs after the try block, whose catch swallows any exception, so the count drops
                // even when building or showing the dialog throws.
                --iCount;
            }

            return value;
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            if ((context != null) && (context.Instance != null))
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }

        [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.NoOptimization)]private void ValueChanged(object sender, EventArgs e)
        {
            if (edSvc != null)
            {
                edSvc.CloseDropDown();
            }
        }

    }

}
