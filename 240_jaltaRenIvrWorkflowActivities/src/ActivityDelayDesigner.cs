/*
 * Designer for ActivityDelay that shows the delay image and replaces the Options property category
 * name with its localized text from the resources. It implements the property page interface only
 * to refuse it: ShowPropertyPage throws and CanShowEditSubMenu reports false.
 */
using System;
using ComponentFactory.Krypton.Toolkit;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Collections.Generic;
using System.Collections;

using jaltaRen.Framework.Common.Logging;
using jaltaRen.CustomControls;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using resources = jaltaRen.Ivr.Workflow.Activities.Properties.Resource;

namespace jaltaRen.Ivr.Workflow.Activities
{
    /// <summary>
    /// Summary description for ActivityDelayDesigner.
    /// </summary>
    [ActivityDesignerTheme(typeof(ActivityCallControlTheme))]
    public class ActivityDelayDesigner : ActivityBaseDesigner, ISupportedPropertyPage
    {
        #region ISupportedPropertyPage Members

        public void ShowPropertyPage(string value, string type, Point pageLocation)
        {
            throw new NotSupportedException();
        }

        public bool CanShowEditSubMenu
        {
            get { return false; }
        }

        #endregion

        protected override void Initialize(Activity activity)
        {
            // Base initialization runs first so the designer is bound to its activity before the
            // image is set.
            base.Initialize(activity);

            SetImage(Resource.delay32x32);
        }

        protected override void PreFilterProperties(IDictionary properties)
        {
            // The base call fills the property dictionary first, so the category translation sees
            // every property, including Delay under Options. The pair maps the raw category name
            // Options to the display text in resources.CategoryOptions.
            base.PreFilterProperties(properties);

            ActivityDesignerHelper.TranslateAndSortCategories(properties, new List<KeyValuePair<string, string>>() {
                                                                                    new KeyValuePair<string, string>("Options", resources.CategoryOptions)});
        }
    }
}
