/*
 * Designer for a container control that removes BackgroundImage from the property list shown at
 * design time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace jaltaRen.CCS.Client.CustomControls.WizardControl 
{
    public class InfoContainerDesigner : ParentControlDesigner
    {
        protected override void PreFilterProperties(IDictionary properties)
        {
            base.PreFilterProperties(properties);
            // The check stops Remove from running when the property is absent.
            if (properties.Contains("BackgroundImage"))
            {
                properties.Remove("BackgroundImage");
            }
        }
    }
}
