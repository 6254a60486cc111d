using System;
using System.Drawing;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;

namespace jaltaRen.Ivr.Workflow.Activities.Designers
{
    /// <summary>
    /// One entry of a designer verb's submenu (kept in the verb's Properties): choosing it hands
    /// its value and the name of the property it sets to the designer's ShowPropertyPage.
    /// CheckedItem marks the entry that holds the activity's current value.
    /// </summary>
    public class SubMenuVerb : ActivityDesignerVerb
    {
        private readonly ActivityDesigner m_designer;
        private readonly string m_propertyName;
        private readonly string m_value;

        public SubMenuVerb(string text, ActivityDesigner designer, string propertyName, string value)
            : base(designer, DesignerVerbGroup.Misc, text, OnSubMenuClick)
        {
            m_designer = designer;
            m_propertyName = propertyName;
            m_value = value;
        }

        public bool CheckedItem
        {
            get { return Checked; }
            set { Checked = value; }
        }

        private static void OnSubMenuClick(object sender, EventArgs e)
        {
            SubMenuVerb verb = (SubMenuVerb)sender;
            ISupportedPropertyPage page = verb.m_designer as ISupportedPropertyPage;
            if (page != null)
            {
                page.ShowPropertyPage(verb.m_value, verb.m_propertyName, Point.Empty);
            }
        }
    }
}
