/*
 * A design-time property editor whose edit action opens a web page in the default browser and
 * returns a fixed product description string. The edit style is modal only when there is a context
 * with a component instance.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Data.CData.Azure;

namespace AzureProvider.Internal {
	[ComVisible(false)]
	public class AboutAzureConnectionTypeEditor2 : System.Drawing.Design.UITypeEditor {
        public object OpenAboutPage(int val, System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value) {
            int c = 0;
            string s = null;
            // Any exception from this call is swallowed, so s can stay null and c stay 0, and the
            // link is still built and opened.
            try { s = sqi.v(val, null, ref c, ref s, false);} catch (System.Exception) { }
            // c is an offset from 'A', so c of 0 gives 'A' and c of 2 gives 'C'.
            char l = (char)((int)'A' + c);
            string link = "http://www.vendor.example/about/?prod=CAN15A&code=" + l + "&bld=5702&nodeid=" + vb.X() + "&sno=" + s;
            System.Diagnostics.Process.Start(link);
			return "CData ADO.NET Provider for Azure 2015 [Build 5702]";
		}
		/// <summary>
		/// With no context or no instance, the base class decides the style.
		/// </summary>
		public override UITypeEditorEditStyle  GetEditStyle(ITypeDescriptorContext context) {
			if(context != null && context.Instance != null) {
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle(context);    
		}
	}
}
