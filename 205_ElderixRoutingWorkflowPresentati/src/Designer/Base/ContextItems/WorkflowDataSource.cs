/*
 * Holds a workflow definition's XAML, read-only flag and dirty flag as an editing-context item.
 * Register attaches it to one EditingContext. While attached, Save and SyncSourceXamlFromContext
 * copy the designer's current XAML into SourceXaml, and UnRegister or Dispose do the same when
 * dirty before detaching. An optional source object is exposed by property name through the
 * indexer. Subclasses override ID, GenerateNewBuilder and the On* hooks.
 */
using System;
using System.Xaml;
using System.ComponentModel;
using System.Collections.Generic;
using System.Activities;
using System.Activities.Presentation;
using System.Activities.Presentation.Services;
using jaltaRen.Framework.Common;
using jaltaRen.Xml.Utilities.Workflow;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems
{
    /// <summary>
    /// A super class for the workflow designer data sources
    /// </summary>
    public class WorkflowDataSource : ContextItem, INotifyPropertyChanged, IDisposable
    {
        #region Members

        protected object mSource = null;

        /// <summary>
        /// Filled once by the object constructor and left null by the parameterless one; the
        /// indexer survives that only because it tests mSource first.
        /// </summary>
        private readonly Dictionary<string, PropertyDescriptor> mProperties = null;

        #endregion Members

        #region Events

        public event EventHandler<ModelChangedEventArgs> ModelChanged;

        #endregion Events

        #region Properties

        /// <summary>
        /// Reading ID on the base class throws NotSupportedException, so a subclass must override
        /// it.
        /// </summary>
        public virtual Guid ID
        { 
            get 
            {
                throw ( new NotSupportedException() );
            } 
        }

        public object this [string PropertyName]
        {
            get
            {
                // Null is returned both for an unknown name and when there is no source, so a
                // missing property looks the same as a null value.
                if (this.mSource != null && this.mProperties.ContainsKey(PropertyName))
                    return this.mProperties[PropertyName].GetValue(this.mSource);
                else
                    return null;
            }
        }

        /// <summary>
        /// Returns the full static design definition of the generating workflow
        /// </summary>
        public virtual string SourceXaml 
        { 
            get; 
            set;
        }

        public virtual bool IsReadOnly
        {
            get;
            set;
        }

        public virtual bool IsDirty
        {
            get;
            set;
        }

        public EditingContext Context
        {
            get;
            private set;
        }

        public bool IsRegistered
        {
            get { return (this.Context != null); }
        }

        #endregion Properties

        #region Constructor

        public WorkflowDataSource() { }

        public WorkflowDataSource(object sourceObject)
        {
            this.mSource                = sourceObject;

            Dictionary<string, PropertyDescriptor>  properties          = new Dictionary<string, PropertyDescriptor>();
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(this.mSource))
                properties.Add(p.Name, p);

            this.mProperties            = properties;
        }

        #endregion Constructor

        #region Methods

        public void Register(EditingContext context)
        {
            // A second Register while attached is ignored, even with a different context, so call
            // UnRegister before moving to another context.
            if (!this.IsRegistered)
            {
                this.Context            = context;

                OnRegister();
            }
        }

        protected virtual void OnRegister()
        {
        }

        public void UnRegister()
        {
            if (this.IsRegistered)
            {
                // OnUnRegister must run before Context is cleared, because its sync reads the XAML
                // through Context and skips the work once IsRegistered is false.
                this.OnUnRegister();
                this.Context            = null;
            }
        }

        protected virtual void OnUnRegister()
        {
            // Only dirty sources are synced, so an unchanged design keeps the SourceXaml it had.
            if (this.IsDirty)
                this.SyncSourceXamlFromContext();
        }

        protected void BubbleModelChanged(object sender, ModelChangedEventArgs args)
        {
            if (ModelChanged != null)
                ModelChanged(sender, args);
        }

        public void SyncSourceXamlFromContext()
        {
            if (this.IsRegistered)
                this.SourceXaml          = WorkflowDesignerBase.GetCurrentXaml(this.Context);
        }

        public void Save()
        {
            if (this.IsRegistered)
            {
                // XAML is pulled first so that OnSave sees the current text; when unregistered,
                // neither step runs.
                this.SyncSourceXamlFromContext();
                this.OnSave();
            }
        }

        protected virtual void OnSave()
        {
        }

        /// <summary>
        /// Generate a brand new ActivityBuilder which has no implimentation defined
        /// </summary>
        public virtual ActivityBuilder GenerateNewBuilder()
        {
            throw (new NotSupportedException());
        }

        public virtual Dictionary<string, string> GetPreviousVersions()
        {
            return new Dictionary<string, string>();
        }

        #endregion Methods

        #region ContextItem

        /// <summary>
        /// Returning the base type stores every subclass under WorkflowDataSource, which is the key
        /// GetValue&lt;WorkflowDataSource&gt;() looks up.
        /// </summary>
        public override Type ItemType
        {
            get { return typeof(WorkflowDataSource); }
        }

        #endregion ContextItem

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string PropertyName)
        {
            if ( PropertyChanged != null )
                PropertyChanged(this, new PropertyChangedEventArgs(PropertyName));
        }

        #endregion INotifyPropertyChanged

        #region IDisposable

        public virtual void Dispose()
        {
            // Unregisters first so dirty XAML is synced while the context still exists, then drops
            // the source object.
            if (this.IsRegistered)
                this.UnRegister();

            this.mSource                = null;
        }

        #endregion IDisposable
    }
}
