/*
 * Design-time editor for the About property: when the property grid asks to edit the value, it
 * hands the request to the base class's ShowEditor with index 0.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Drawing.Design;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using FacebookConnector;

namespace System.Data.RSSBus.Facebook {
  [ComVisible(false)]
  public class AboutFacebookConnectionTypeEditor : ValueEditorBase
  {
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      return ShowEditor(0, context, provider, value);
    }
  }
}
