using System;
using System.Collections.Generic;
using System.Drawing;
using jaltaRen.Ivr.Workflow.Activities.Designers;
using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Design;
using jaltaRen.Ivr.Workflow;
using jaltaRen.Ivr.Workflow.Activities.Properties;
using System.Collections;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Ivr.Workflow.Activities.Interfaces;

namespace jaltaRen.Ivr.Workflow.Activities
{
	/// <summary>
	/// Queue Callback Plan Designer
	/// </summary>
	[ActivityDesignerTheme(typeof(ActivityIncomingCallbackWorkflowDesignerTheme))]
	public class ActivityIncomingCallbackWorkflowDesigner : ActivityBaseDesigner, ISupportedPropertyPage
	{
		#region ActivityIncomingCallbackWorkflowDesigner Members
		/// <summary>
		/// The icon is set after base initialisation so it replaces the default image.
		/// </summary>
		protected override void Initialize(Activity activity)
		{
			base.Initialize(activity);
			SetImage(Resource.CallbackRequest32x32);
		}

		protected override void PreFilterProperties(IDictionary properties)
		{
			base.PreFilterProperties(properties);

			//	Master Custom Designer keep a list of nonbrowsable properties to prevent them from displaying in the property pane.
			string[] ReadOnlyPropertiesToSKipUpdating = new string[] { "Timeout" };
			// Timeout is hidden from the property pane; the toolbox item sets it to 0 when
			// creating the activity.
			ActivityDesignerHelper.HidePropertiesInDesigner(ReadOnlyPropertiesToSKipUpdating, properties, this.GetType());

			// Translate and sort the property categories.
			ActivityDesignerHelper.TranslateAndSortCategories(properties,
				new List<KeyValuePair<string, string>>
						{
							new KeyValuePair<string, string>("Activity", Resource.CategoryIncomingCallback),
                            new KeyValuePair<string, string>("Auditing", Resource.CategoryAuditing)
						}
				);
		}
		#endregion

		#region Create custom verbs for this customized designer
		public override void CreateActivityVerbs()
		{
			base.CreateActivityVerbs();
			// Both verbs open selection dialogs through ShowPropertyPage instead of free text
			// editing.
			ActivityDesignerVerb CallbackPlanVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Resource.Text_AddCallbackPlan, OnCallbackPlanClick);
			ActivityDesignerVerb DestinationVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, Resource.Text_AddCallbackDestination, OnCallbackDestinationClick);
			Verbs.Add(CallbackPlanVerb);
			Verbs.Add(DestinationVerb);
		}

		/// <summary>
		/// What to do when this verb is clicked. I'm hooking it up here to the event broker
		/// </summary>
		protected void OnCallbackPlanClick(object sender, EventArgs e)
		{
            ShowPropertyPage(string.Empty, "CallbackPlanName", new Point());
		}

		/// <summary>
		/// What to do when this verb is clicked. I'm hooking it up here to the event broker
		/// </summary>
		protected void OnCallbackDestinationClick(object sender, EventArgs e)
		{
            ShowPropertyPage(string.Empty, "Destination", new Point());
		} 
		#endregion

        #region ISupportedPropertyPage Members
        /// <summary>
        /// Present user with Show Property Page when new/edit destination/callback plan is clicked
        /// </summary>
        /// <param name="value"></param>
        /// <param name="type">Destination or callbackPlanName</param>
        /// <param name="pageLocation"></param>
        public void ShowPropertyPage(string value, string type, Point pageLocation)
        {
            // The type string must match the verb handlers exactly, "Destination" or
            // "CallbackPlanName"; any other value does nothing.
            if (type == "Destination")
            {
                //set back call back destination refid before opening dialog
                GlobalEventEventArgs GEEA = new GlobalEventEventArgs((((ActivityDesigner)this).Activity as ActivityIncomingCallback).DestinationRefId);
                // The current reference id goes in so the selection dialog can preselect it; a
                // null Data result means the user cancelled and nothing changes.
                EventBroker.Execute("event://EventBrokerTests/DestinationSelectFromMutlipleDevices", null, GEEA);

                if (GEEA.Data != null)
                {
                    (((ActivityDesigner)this).Activity as ActivityIncomingCallback).PropertyDescriptorCollection["DestinationRefId"].SetValue(((ActivityDesigner)this).Activity, (GEEA.Data as IEntity).ID);
                    (((ActivityDesigner)this).Activity as ActivityIncomingCallback).PropertyDescriptorCollection["DestinationEntityChange"].SetValue(((ActivityDesigner)this).Activity, (GEEA.Data as IEntity).Name);
                    (this.Activity as ActivityIncomingCallback).SetDestinationType(GEEA.Data as IEntity);
                }
            }
            else if (type == "CallbackPlanName")
            {
                GlobalEventEventArgs GEEA = new GlobalEventEventArgs();
                EventBroker.Execute("event://EventBrokerTests/SelectCallbackPlan", null, GEEA);

                if (GEEA.Data != null)
                {
                    (((ActivityDesigner)this).Activity as ActivityIncomingCallback).PropertyDescriptorCollection["CallbackPlanId"].SetValue(((ActivityDesigner)this).Activity, (GEEA.Data as IEntity).ID);
                    (((ActivityDesigner)this).Activity as ActivityIncomingCallback).PropertyDescriptorCollection["CallbackPlanName"].SetValue(((ActivityDesigner)this).Activity, (GEEA.Data as IEntity).Name);
                }
            }
        }

        /// <summary>
        /// Disable editable sub menu when on a custom control.
        /// </summary>
        public bool CanShowEditSubMenu
        {
            get { return false; }
        }
        #endregion
	}
}
