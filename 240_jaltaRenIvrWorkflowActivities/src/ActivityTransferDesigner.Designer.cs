using System;
using System.ComponentModel.Design;

using System.Drawing;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Resources;

using System.Windows.Forms;
using System.Drawing.Design;

using System.Workflow.ComponentModel;
using System.Workflow.ComponentModel.Compiler;
using System.Workflow.ComponentModel.Design;
using System.Workflow.ComponentModel.Serialization;
using System.Workflow.Runtime;

using jaltaRen.Ivr.Workflow.Activities.Designers;
using jaltaRen.Ivr.Common;
using jaltaRen.Framework.Common.EventBroker;
using jaltaRen.Configuration.BusinessObjects;


namespace jaltaRen.Ivr.Workflow.Activities
{
    [ActivityDesignerTheme(typeof(CompositeActivityCallControlTheme))]
    public class ActivityTransferDesigner : ActivityDecisionDesigner, jaltaRen.Ivr.Workflow.Activities.Interfaces.ISupportedPropertyPage
    {
        protected override void Dispose(bool disposing)
        {
            ((jaltaRen.Interfaces.Activities.IActivityBase)this.Activity as System.ComponentModel.INotifyPropertyChanged).PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(ActivityTransferDesigner_PropertyChanged);
            base.Dispose(disposing);
        }

        protected override void Initialize(System.Workflow.ComponentModel.Activity activity)
        {
            base.Initialize(activity);

            base.SetImage(jaltaRen.Ivr.Workflow.Activities.Properties.Resource.transfer32x32);

            ((jaltaRen.Interfaces.Activities.IActivityBase)activity as System.ComponentModel.INotifyPropertyChanged).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(ActivityTransferDesigner_PropertyChanged);

            ActivityTransferDesigner_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("ExternalTransfer"));
            ActivityTransferDesigner_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("CampOnBusy"));
            ActivityTransferDesigner_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("TransferType"));
            
        }

        void ActivityTransferDesigner_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            string key = null;

            if (e.PropertyName == "ExternalTransfer")
            {
                bool b = (bool)(this.Activity as ActivityTransfer).ExternalTransfer;
                key = b.ToString();
            }
            else if (e.PropertyName == "CampOnBusy")
            {
                key = (this.Activity as ActivityTransfer).CampOnBusy.ToString();
            }
            else if (e.PropertyName == "TransferType")
            {
                key = (this.Activity as ActivityTransfer).TransferType.ToString();
            }

            if (key != null)
            {
                ShowPropertyPage(key, e.PropertyName, new Point(0,0));
            }

        }        


        public override bool CanExpandCollapse
        {
            get
            {
                return true;
            }
        }

        public override bool CanInsertActivities(HitTestInfo insertLocation, System.Collections.ObjectModel.ReadOnlyCollection<System.Workflow.ComponentModel.Activity> activitiesToInsert)
        {
            return false;
        }

        public override bool CanRemoveActivities(System.Collections.ObjectModel.ReadOnlyCollection<System.Workflow.ComponentModel.Activity> activitiesToRemove)
        {
            return false;
        }

        public override bool CanMoveActivities(HitTestInfo moveLocation, System.Collections.ObjectModel.ReadOnlyCollection<System.Workflow.ComponentModel.Activity> activitiesToMove)
        { 
            return false; 
        }

        protected override CompositeActivity OnCreateNewBranch()
        {
            return null;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {

        }

        public override void CreateActivityVerbs()
        {
            base.CreateActivityVerbs();

            // Hide AddBranch options, since this activity has no support for branches
            jaltaRen.Ivr.Workflow.Activities.Designers.ActivityDesignerHelper.HideVerb(this.Verbs, "&Add Branch");



            ActivityDesignerVerb campOnBusyVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.View, jaltaRen.Ivr.Workflow.Properties.Resources.Text_SelectCampOnBusy, new EventHandler(OnGeneralClick));


            List<string> booleanValues = new List<string> { "True", "False" };
            booleanValues.ForEach(c =>
            {
                campOnBusyVerb.Properties[c] = new SubMenuVerb(Properties.Resource.ResourceManager.GetString(c), this, "CampOnBusy", c);
            });

            this.Verbs.Add(campOnBusyVerb);


            ActivityDesignerVerb externalTransferVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.View, jaltaRen.Ivr.Workflow.Properties.Resources.Text_SelectExternalTransfer, new EventHandler(OnGeneralClick));


            booleanValues.ForEach(c =>
            {
                externalTransferVerb.Properties[c] = new SubMenuVerb(Properties.Resource.ResourceManager.GetString(c), this, "ExternalTransfer", c);
            });

            this.Verbs.Add(externalTransferVerb);


            ActivityDesignerVerb transferTypeVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.View, jaltaRen.Ivr.Workflow.Properties.Resources.Text_SelectTransferType, new EventHandler(OnGeneralClick));


            List<string> durationValues = Enum.GetNames(typeof(eTransferType)).ToList();
            durationValues.ForEach(c =>
            {
                transferTypeVerb.Properties[c] = new SubMenuVerb(Properties.Resource.ResourceManager.GetString("eTransferType_" + c), this, "TransferType", c);
            });

            this.Verbs.Add(transferTypeVerb);



            ActivityDesignerVerb destinationVerb = new ActivityDesignerVerb(this, DesignerVerbGroup.Edit, jaltaRen.Ivr.Workflow.Properties.Resources.Text_SelectDestination, new EventHandler(OnDestinationClick));

            this.Verbs.Add(destinationVerb);


        }

        public void OnDestinationClick(object sender, EventArgs args)
        {
            ShowPropertyPage(string.Empty, "Destination", new Point());
        }

        protected override string GenerateToolTip()
        {
            string tooltip = base.GenerateToolTip();

            if (this.Activity is ActivityTransfer)
                tooltip += "\r\n" + "Destination: " + (this.Activity as ActivityTransfer).Destination;


            return tooltip;
        }

        public override void ShowPropertyPage(string value, string type, System.Drawing.Point pageLocation)
        {
            if (type == "Destination")
            {
                GlobalEventEventArgs eventArgs = new GlobalEventEventArgs((this.Activity as ActivityTransfer).DestinationRefId);
                EventBroker.Execute("event://EventBrokerTests/DestinationSelectQueueOrVariable", null, eventArgs);

                if (eventArgs.Data != null)
                {
                    (this.Activity as ActivityTransfer).PropertyDescriptorCollection["DestinationRefId"].SetValue(this.Activity, (eventArgs.Data as IEntity).ID);
                    (this.Activity as ActivityTransfer).PropertyDescriptorCollection["DestinationEntityChange"].SetValue(this.Activity, (eventArgs.Data as IEntity).Name);
                    (this.Activity as ActivityTransfer).PropertyDescriptorCollection["ExternalTransfer"].SetValue(this.Activity, false);
                    (this.Activity as ActivityTransfer).SetDestinationType(eventArgs.Data as IEntity);
                }
            }
            else if (type == "ExternalTransfer" || type == "CampOnBusy" || type == "TransferType")
            {
                Type propType = null;
                if (type == "ExternalTransfer" || type == "CampOnBusy")
                    propType = typeof(bool);
                else if (type == "TransferType")
                    propType = typeof(eTransferType);

                ActivityDesignerHelper.SelectValueFromContextMenuCompositeActivity<ActivityTransfer>(jaltaRen.Ivr.Workflow.Properties.Resources.ResourceManager.GetString("Text_Select" + type), value, type, propType, this.Activity as ActivityTransfer, this.Verbs);
            }
            else
            {
                PromptTypes promptType = PromptTypes.Unknown;
                IEntity prompt = ActivityDesignerHelper.LaunchPromptOption(value, ref promptType);


                if (prompt != null)
                {
                    (this.Activity as ActivityTransfer).PropertyDescriptorCollection["TransferPromptRefID"].SetValue(this.Activity, prompt.ID);
                    (this.Activity as ActivityTransfer).TransferPromptName = prompt.Name;
                    (this.Activity as ActivityTransfer).SetDestinationType(null);
                }
            }
        }

        #region Property Table Display
        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);

            ActivityDesignerHelper.TranslateAndSortCategories(properties, new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("Activity", jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CategoryTransfer),
                new KeyValuePair<string, string>("Dialing", jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CategoryDialing),
                new KeyValuePair<string, string>("Misc", jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CategoryMisc),
                new KeyValuePair<string, string>("Auditing", jaltaRen.Ivr.Workflow.Activities.Properties.Resource.CategoryAuditing)
            });
        }
        #endregion


    }
}
