/*
 * Presents a workflow designer ModelItem to a property grid as a component whose property list is
 * fixed at construction from the designer definition and filtered by data source and platform.
 * Reads and writes go through the string indexer, which finds properties on the ModelItem by name
 * and commits each write in its own editing scope. Assigning ModelItem moves the ModelService
 * subscription to the new item's context, after which ModelChanged events for that item are
 * re-raised as PropertyChanged.
 */
namespace Elderix.Routing.Workflow.Presentation.Designer.PropertyGrid {
    using System;
    using System.Linq;
    using System.Activities.Presentation;
    using System.Activities.Presentation.Model;
    using System.Activities.Presentation.Services;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Windows;

    using global::Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;

    public class ModelItemAdapter : INotifyPropertyChanged, ICustomTypeDescriptor, IDisposable {
        private ModelItem mModelItem;
        private PropertyDescriptorCollection mPropertyDescriptors;
        private EventDescriptorCollection mEventDescriptors;
        /// <summary>
        /// Kept so the same callback instance can be passed to Unsubscribe when the item is
        /// replaced or the adapter is disposed.
        /// </summary>
        private SubscribeServiceCallback<ModelService> mSubMs;

        #region Properties

        [Browsable(false)]
        public ModelItem ModelItem {
            get { return mModelItem; }
            set {
                if (mModelItem != null) {
                    // Both the handler and the pending subscription are removed from the old
                    // context, so a previous item stops raising notifications here.
                    mModelItem.GetEditingContext().Services.GetService<ModelService>().ModelChanged -= ModelChanged;
                    mModelItem.GetEditingContext().Services.Unsubscribe<ModelService>(mSubMs);
                }
                mModelItem = value;
                if (mModelItem != null) {
                    // Subscribe calls back at once if ModelService is already published, otherwise
                    // when it is published; the callback attaches ModelChanged.
                    mModelItem.GetEditingContext().Services.Subscribe<ModelService>(mSubMs);
                }
                // Raised even when the new value is null, so bound editors re-read every property,
                // which then all come back null.
                foreach (PropertyDescriptor pd in mPropertyDescriptors) {
                    NotifyPropertyChanged(pd.Name);
                }
            }
        }

        public bool IsAuditable {
            get { return ModelItem != null && ModelItem.ItemType.GetInterfaces().Contains(typeof(global::Elderix.Routing.Workflow.Activities.Interfaces.IAuditable)); }
        }
        #endregion

        public object this[string propertyName] {
            get {
                // A missing item or an unknown property name yields null rather than throwing, so
                // callers cannot tell it from a stored null.
                if (ModelItem != null && ModelItem.Properties.Find(propertyName) != null) {
                    return ModelItem.Properties[propertyName].ComputedValue;
                }
                return null;
            }
            set {
                if (ModelItem != null && ModelItem.Properties.Find(propertyName) != null) {
                    // The scope, named after the property, groups the change as one edit; leaving
                    // the block without Complete would revert it. Writes to unknown names are
                    // dropped without notice.
                    using (ModelEditingScope scope = ModelItem.BeginEdit(propertyName)) {
                        ModelItem.Properties[propertyName].SetValue(value);
                        scope.Complete();
                    }
                }
            }
        }

        public ModelItemAdapter (Type sourceType, EditingContext context) {
            List<string> PropertyNames = new List<string>();
            List<PropertyDescriptor> pdlist = new List<PropertyDescriptor>();
            IEnumerable<PropertyInfo> properties;

            // get the properties from the definition
            var definition = context.Items.GetValue<WorkflowDesignerDefinition>();
            // The cast throws if the data source is not a WorkflowEntityDataSource.
            var Source = (WorkflowEntityDataSource)context.Items.GetValue<WorkflowDataSource>();

            properties = definition.GetPropertyGridInfo(sourceType, context);

            // Remove Simultaneous Calls prop unless the form is an
            // entry callflow on the platform that supports it
            var PlatformType = context.Items.GetValue<WorkflowDesignerRequirement<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.PlatformType>>();
            // Subroutines never show ContinuouslyExecute or SimultaneousCalls; other sources keep
            // SimultaneousCalls only when the platform requirement equals the tested PlatformType
            // value and the workflow type is Voice. The Where filters are lazy and run in the loop
            // below.
            if (Source.Source is jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Subroutine) {
                properties = properties.Where(p =>
                    p.Name != jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Subroutine.Properties.ContinuouslyExecute.Name &&
                    p.Name != jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Subroutine.Properties.SimultaneousCalls.Name
                );
            }
            else if (!(PlatformType.DataSource == jaltaRen.Configuration.BusinessObjects.IntelligentQueue.PlatformType.CciscCcx && Source.Source.Type == jaltaRen.Configuration.BusinessObjects.IntelligentQueue.WorkflowType.Voice)) {
                properties = properties.Where(p => p.Name != jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Callflow.Properties.SimultaneousCalls.Name);
            }

            foreach (PropertyInfo info in properties) {
                PropertyNames.Add(info.Name);
                pdlist.Add(new DynamicPropertyDescriptor(info));
            }

            mPropertyDescriptors = new PropertyDescriptorCollection(pdlist.ToArray());
            mEventDescriptors = new EventDescriptorCollection(new EventDescriptor[] {
                TypeDescriptor.CreateEvent(typeof(ModelItemAdapter), "PropertyChanged", typeof(PropertyChangedEventHandler))
            });
            mSubMs = new SubscribeServiceCallback<ModelService>(SubscribeModelService);
        }

        private void SubscribeModelService(ModelService ms) {
            ms.ModelChanged += ModelChanged;
        }
        private void ModelChanged(object sender, ModelChangedEventArgs args)
        {
            // Only property changes whose subject is the current item are forwarded; other change
            // types and other items are ignored.
            if (args.ModelChangeInfo.ModelChangeType == ModelChangeType.PropertyChanged && args.ModelChangeInfo.Subject == ModelItem)
            {
                NotifyPropertyChanged(args.ModelChangeInfo.PropertyName);
            }
        }

        #region INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        protected void NotifyPropertyChanged(string propertyName) {
            if (PropertyChanged != null) {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

        #region ICustomTypeDescriptor
        public AttributeCollection GetAttributes() {
            return TypeDescriptor.GetAttributes(this, true);
        }

        public string GetClassName() {
            return ModelItem.ItemType.Name;
        }

        public string GetComponentName() {
            // Requires a DisplayName property with a non-null value; otherwise ToString is called
            // on null.
            return this["DisplayName"].ToString();
        }

        public TypeConverter GetConverter() {
            return null;
        }

        public EventDescriptor GetDefaultEvent() {
            return mEventDescriptors[0];
        }

        public PropertyDescriptor GetDefaultProperty() {
            // Assumes the filtering kept at least one property; an empty collection has no index
            // 0.
            return mPropertyDescriptors[0];
        }

        public object GetEditor(Type editorBaseType) {
            return null;
        }

        public EventDescriptorCollection GetEvents(Attribute[] attributes) {
            return mEventDescriptors;
        }

        public EventDescriptorCollection GetEvents() {
            return mEventDescriptors;
        }

        public PropertyDescriptorCollection GetProperties(Attribute[] attributes) {
            // Keeps descriptors carrying every given attribute and builds a new collection on each
            // call, whereas the parameterless overload returns the shared one.
            return new PropertyDescriptorCollection(mPropertyDescriptors.OfType<PropertyDescriptor>().Where((PropertyDescriptor pd) => pd.Attributes.Contains(attributes)).ToArray());
        }

        public PropertyDescriptorCollection GetProperties() {
            return mPropertyDescriptors;
        }

        public object GetPropertyOwner(PropertyDescriptor pd) {
            // Returning the adapter makes it the component handed to each
            // DynamicPropertyDescriptor, whose casts rely on this.
            return this;
        }
        #endregion

        #region IDisposable
        public void Dispose() {
            // Clearing the item first unsubscribes while mSubMs and the descriptor list still
            // exist, and notifies listeners one last time before the collections are emptied.
            this.ModelItem = null;
            this.mSubMs = null;
            mPropertyDescriptors.OfType<IDisposable>().ToList().ForEach((IDisposable descriptor) => { descriptor.Dispose(); });
            mPropertyDescriptors.Clear();
            this.mPropertyDescriptors = null;
            mEventDescriptors.Clear();
            this.mEventDescriptors = null;
        }
        #endregion
    }
}
