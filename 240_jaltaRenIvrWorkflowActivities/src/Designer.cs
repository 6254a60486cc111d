/*
 * Design-time support for the set-variable activity. The designer draws it with a fixed icon and a
 * translucent theme, hides its Timeout property and the add-branch verb, and opens the variable
 * editor from a verb, a double-click or the property page. Editing hands the current container to
 * the SetVariable broker event. If a handler leaves data behind, the container's name becomes the
 * activity's FriendlyName and the container becomes Variables. A property-changed hook keeps the
 * container's Name following later FriendlyName changes.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Workflow.ComponentModel.Design;

using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Interfaces.Activities;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;
using jaltaRen.Ivr.Workflow.Activities.Themes;
using System.Workflow.ComponentModel;
using System.Collections.Generic;
using System.Collections;
using jaltaRen.Ivr.Workflow.Activities.Telephony;
using jaltaRen.Ivr.Workflow.Activities.Properties;


namespace jaltaRen.Ivr.Workflow.Activities
{
    [ActivityDesignerTheme(typeof(ActivitySetVariableDesignerTheme))]
    public class ActivitySetVariableDesigner : ActivityBaseDesigner, ISupportedPropertyPage
    {
        /// <summary>
        /// Subscribes to the activity's PropertyChanged; Dispose removes the same handler, so the
        /// two must stay paired.
        /// </summary>
        protected override void Initialize(Activity activity)
        {
            base.Initialize(activity);

            SetImage(Resource.SetVariables32x32);

            (activity as IActivityBase).PropertyChanged += new PropertyChangedEventHandler(ActivitySetVariableDesigner_PropertyChanged);
        }

        protected override void Dispose(bool disposing)
        {
            (this.Activity as IActivityBase).PropertyChanged -= new PropertyChangedEventHandler(ActivitySetVariableDesigner_PropertyChanged);

            base.Dispose(disposing);
        }

        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);

            // Timeout is hidden from the property grid, and the remaining categories are renamed
            // to localized set-variable, goto and auditing names.
            string[] propertiesToExclude = { "Timeout" };

            ActivityDesignerHelper.HidePropertiesInDesigner(propertiesToExclude, properties, this.GetType());

            List<KeyValuePair<string, string>> categoryReplacements = new List<KeyValuePair<string, string>>();
            categoryReplacements.Add(new KeyValuePair<string, string>("Activity", Resource.CategorySetVariable));
            categoryReplacements.Add(new KeyValuePair<string, string>("Goto", Resource.CategoryGoto));
            categoryReplacements.Add(new KeyValuePair<string, string>("Auditing", Resource.CategoryAuditing));

            ActivityDesignerHelper.TranslateAndSortCategories(properties, categoryReplacements);
        }

        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();

            // Removes the inherited verb labelled "&Add Branch" and adds the configure verb to the
            // Edit group.
            ActivityDesignerHelper.HideVerb(this.Verbs, "&Add Branch");

            this.Verbs.Add(new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Resource.Text_ConfigureSetVariables, new EventHandler(this.OnConfigureSetVariables)));
        }

        protected void OnConfigureSetVariables(Object sender, EventArgs e)
        {
            ConfigureSetVariables();
        }

        /// <summary>
        /// Shared by the verb, double-click and property page. The broker event receives the live
        /// container, and a null Data afterwards means nothing is applied. Otherwise both
        /// properties are set through their property descriptors, FriendlyName first.
        /// </summary>
        private void ConfigureSetVariables()
        {
            GlobalEventEventArgs eventArgs = new GlobalEventEventArgs();
            eventArgs.Data = (this.Activity as ActivitySetVariable).Variables;

            EventBroker.Execute("event://EventBrokerTests/SetVariable", null, eventArgs);

            if (eventArgs.Data != null)
            {
                (this.Activity as ActivitySetVariable).PropertyDescriptorCollection["FriendlyName"].SetValue(this.Activity, (eventArgs.Data as SetVariableContainer).Name);
                (this.Activity as ActivitySetVariable).PropertyDescriptorCollection["Variables"].SetValue(this.Activity, eventArgs.Data as SetVariableContainer);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);

            ConfigureSetVariables();
        }

        /// <summary>
        /// Mirrors FriendlyName into Variables.Name when a set-variable activity raises the change;
        /// the inequality check skips the write when the two already match.
        /// </summary>
        private void ActivitySetVariableDesigner_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FriendlyName")
            {
                if (sender is ActivitySetVariable)
                {
                    if ((this.Activity as ActivitySetVariable).Variables.Name != (sender as ActivitySetVariable).FriendlyName)
                    {
                        (this.Activity as ActivitySetVariable).Variables.Name = (sender as ActivitySetVariable).FriendlyName;
                    }
                }
            }
        }

        #region ISupportedPropertyPage Members

        /// <summary>
        /// The arguments are ignored, so any property-page request opens the variable editor.
        /// </summary>
        public void ShowPropertyPage(string value, string type, Point pageLocation)
        {
            ConfigureSetVariables();
        }

        public bool CanShowEditSubMenu
        {
            get { return false; }
        }

        #endregion
    }

    /// <summary>
    /// Colours are ARGB: a blue border at alpha 64 and a forward-diagonal gradient between two pale
    /// colours at alpha 128, which makes the shape semi-transparent.
    /// </summary>
    public class ActivitySetVariableDesignerTheme : ActivityBaseDesignerTheme
    {
        public ActivitySetVariableDesignerTheme(WorkflowTheme theme)
            : base(theme)
        {
            this.BorderColor = Color.FromArgb(64, Color.Blue);
            this.BackgroundStyle = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.BackColorStart = Color.FromArgb(128, 204, 255, 243);
            this.BackColorEnd = Color.FromArgb(128, 229, 255, 249);
        }
    }
}
