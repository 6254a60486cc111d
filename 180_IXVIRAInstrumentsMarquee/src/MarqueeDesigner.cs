/*
 * Customizes design-time support for the Marquee by removing inherited properties, after the base
 * designer has filtered them.
 */
using System;
using System.Drawing;
using System.Collections;
using IXVIRA.Instruments.Common;
using System.Windows.Forms;
using System.ComponentModel.Design;
using IXVIRA.Instruments.Common;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;

namespace IXVIRA.Instruments.Marquee
{
    public class MarqueeDesigner : BaseDesigner
    {

		protected override void PostFilterProperties(IDictionary Properties)
		{
		    base.PostFilterProperties (Properties);
        
		    // These nine entries are removed from the property set, so the designer does not offer
		    // them for this control.
		    String[] strProps = {"BackgroundImage", "ForeColor", "Font", "RightToLeft", "Enabled", "AllowDrop", "TabIndex", "TabStop", "Text"};
		    foreach ( String strProp in strProps )
		    {
			    Properties.Remove(strProp); 
		    }
		}
    }
}
