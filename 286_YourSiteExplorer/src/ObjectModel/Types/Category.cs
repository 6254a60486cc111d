/*
 * A named container over one list of entities or plugins that adds itself to App's category list,
 * and to a section when one is found, as soon as it is constructed. It takes part in the
 * application's before-save and save passes through App events. The list is either passed in
 * directly or built by a creator function the first time DataSource is read, and whenever a
 * binding list is attached its ListChanged is forwarded as DataSourceChanged. BeforeSave validates
 * entities and stops at the first one with errors. Save saves each entity through CSLA, swaps the
 * saved copies into the collection, raises DataSourceChanged and syncs lookups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Csla;
using Csla.Validation;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Utils;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Messages;
using YourSiteExplorer.Plugins;
using jaltaRen.Configuration.BusinessObjects.Licensing;
using System.Linq;

namespace YourSiteExplorer.ObjectModel.Types
{
    [System.Diagnostics.DebuggerDisplay("ID = {m_id}, Name = {m_name}, Datasource Count = {m_datasource.Count}")]
    public class Category : IBusinessObjectContainer, IUniqueID
    {
        /// <summary>
        /// Null until it is set or, for a category built with a creator, until DataSource is first
        /// read.
        /// </summary>
        private IList mDatasource;
        /// <summary>
        /// Set only by the constructor that takes a creator function; the other constructors leave
        /// it null.
        /// </summary>
        private readonly Func<IList> mCategorySourceCreator;
        private Guid mID = Guid.Empty;
        /// <summary>
        /// For the list constructors this is the list's runtime type; for the creator constructor
        /// it is the entity type passed in, so GetDataSourceType returns a different kind of type
        /// depending on which constructor was used.
        /// </summary>
        private readonly Type mCollectionType;

	    public Section Section
	    {
		    // Looked up by ID on every read; null when no section lists this category.
		    get { return App.Sections.FindByCategoryID(mID); }
	    }

	    public event EventHandler<RefreshEventArgs> Refreshed;
        public object FindDataSourceItemByID(Guid id)
        {
            object returnValue = null;

            if (DataSource != null)
            {
                // Reading DataSource may run the creator. The result is the first IEntity whose ID
                // matches; non-entity items are skipped, and null is returned when nothing matches
                // or there is no data source.
                returnValue = DataSource.Cast<object>()
                    .Select(lT => lT as IEntity)
                    .FirstOrDefault(entity => entity != null && entity.ID == id);
            }

            return returnValue;
        }

        public void Refresh(IEntity entity)
        {
            // The cast throws InvalidCastException when the data source is not an
            // IEntityCollection.
            var collection = (IEntityCollection) DataSource;
            int index = collection.IndexOf(entity);

            // A found entity keeps its position: found at index 3, it is erased by ID and the new
            // instance is inserted back at 3. An entity that is not found is appended.
            if (index != -1)
            {
                collection.Erase(entity.ID);
                collection.Insert(index, entity);
            }
            else
            {
                collection.Add(entity);
            }

            OnRefreshed(this, new RefreshEventArgs(RefreshType.Single, entity.ID));
        }

        public IEntity FirstEntity
        {
            get
            {
                // Reads the field, not DataSource, so it never runs the creator; it returns null
                // for a missing or empty list, or when the first item is not an IEntity.
                if (mDatasource != null && mDatasource.Count > 0)
                {
                    return mDatasource[0] as IEntity;
                }

                return null;
            }
        }

        #region Events

        protected virtual void OnRefreshed(object sender, RefreshEventArgs e)
        {
            EventsHelper.Fire(Refreshed, sender, e);
        }

		private void hookAppEvents()
        {
            App.BeforeSave += App_BeforeSave;

            // Child containers join only the before-save pass; they are not subscribed to
            // App.Save.
            if (!IsChildContainer)
            {
                App.Save += App_Save;
            }
        }
        #endregion

        #region Constructors

        public System.Drawing.Image Image { get; set; }

        public System.Drawing.Image LargeImage { get; set; }

        public Category(string name, Guid id, IList sourceList)
            : this(name, id, sourceList, null)
        {
        }

        /// <summary>
        /// The category is added to App.Categories before the section lookup, so it is listed even
        /// when no section matches its list's runtime type. A null sourceList throws at GetType.
        /// </summary>
        public Category(string name, Guid id, IList sourceList, Image image)
        {
            Name = name;
            mID = id;
            mDatasource = sourceList;
            Image = image;

            App.Categories.Add(this);
            var section = App.GetSectionForType(sourceList.GetType());

            if (section != null)
            {
                section.Categories.Add(this);
            }

            mCollectionType = sourceList.GetType();

            HookEvents();
        }

        public Category(string name, Guid id, IList sourceList, Image image, Guid sectionId)
        {
            Name = name;
            mID = id;
            mDatasource = sourceList;
            Image = image;

            App.Categories.Add(this);
            // The section comes from an explicit ID instead of the list type; an unknown ID leaves
            // the category in App.Categories only.
            Section section = App.Sections.FindByID(sectionId);
            if (section != null)
            {
                section.Categories.Add(this);
            }

            mCollectionType = sourceList.GetType();

            HookEvents();
        }

        /// <summary>
        /// Only App events are hooked here; data-source events are hooked when the getter first
        /// builds the list.
        /// </summary>
        public Category(string name, Guid id, Func<IList> aCategorySourceCreator, Image image, Type entityType)
        {
            Name = name;
            mID = id;

            mDatasource = null;
            mCategorySourceCreator = aCategorySourceCreator;
            Image = image;

            App.Categories.Add(this);
            Section section = App.GetSectionForType(entityType);

            if (section != null)
            {
                section.Categories.Add(this);
            }

            mCollectionType = entityType;

            hookAppEvents();
        }

        private void HookEvents()
        {
            hookAppEvents();
            HookDataSourceEvents();
        }

        private void HookDataSourceEvents()
        {
            // Reading DataSource here can run the creator. That is not recursive when called from
            // the getter, because mDatasource is already assigned by then.
            if (DataSource is IBindingList)
            {
                (DataSource as IBindingList).ListChanged += m_datasource_ListChanged;
            }
        }

        private void UnhookDataSourceEvents()
        {
            var list = DataSource as IBindingList;
            if (list != null)
            {
                list.ListChanged -= m_datasource_ListChanged;
            }
        }

        /// <summary>
        /// Forwards a binding-list change as a Changed notification, keeping the original
        /// ListChangedEventArgs so handlers can see the list change itself.
        /// </summary>
        protected virtual void m_datasource_ListChanged(object sender, ListChangedEventArgs e)
        {
            OnDataSourceChanged(sender,
                new ContainerDataSourceChangedEventArgs(sender, ItemChangeType.Changed)
                    {ListChangedArgs = e});
        }
        #endregion

        #region IBusinessObjectContainer Implementation

        #region IBaseEntityContainer Members

        public string Name { get; set; }

        public Guid ID
        {
            get { return mID; }
            set { mID = value; }
        }

        public bool IsChildContainer { get; set; }

        /// <summary>
        /// Reads the field directly, so a list the creator has not built yet, or one that is not an
        /// IEntityCollection, reports false.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                var isDirty = false;
                IEntityCollection collection = mDatasource as IEntityCollection;

                if (collection != null)
                {
                    isDirty = collection.IsDirty;
                }

                return isDirty;
            }
        }

        public bool IsDisposing { get; set; }

        /// <summary>
        /// Raises Disposing; a category stays registered, so a handler's Cancel only resets
        /// IsDisposing, and otherwise Disposed follows.
        /// </summary>
        public void Dispose(object sender)
        {
            // Set before Disposing is raised so handlers see the category as disposing.
            IsDisposing = true;
            var disposingArgs = new DisposingEventArgs { ObjectToDispose = this };
            OnDisposing(sender, disposingArgs);
            if (disposingArgs.Cancel)
            {
                IsDisposing = false;
                return;
            }
            OnDisposed(sender, disposingArgs);
        }

        public bool IsNew
        {
            // Always false for a category.
            get { return false; }
        }

        public IList DataSource
        {
            get
            {
                // If the creator returns null, mDatasource stays null and every later read calls
                // the creator again.
                if (mDatasource == null && mCategorySourceCreator != null)
                {
                    mDatasource = mCategorySourceCreator();
                    HookDataSourceEvents();
                }

                return mDatasource;
            }
            set
            {
                // Unhooking first stops the old list from forwarding changes and prevents a second
                // subscription when the same list is set again. Because the getter runs here,
                // setting a value on a category whose list has not been built yet runs the creator
                // first.
                UnhookDataSourceEvents();
                mDatasource = value;
                HookDataSourceEvents();
            }
        }

        public event EventHandler<DisposingEventArgs> Disposing;

        public event EventHandler<ContainerShowEventArgs> Showing;

        public event EventHandler<ContainerDataSourceChangedEventArgs> DataSourceChanged;

        public BeforeSaveResponse BeforeSave()
        {
            var response = new BeforeSaveResponse();
            var collection = DataSource as IEntityCollection;

            if (collection != null)
            {
                foreach (var entity in collection)
                {
                    // App is notified before each entity is validated, so its handlers run ahead
                    // of Validate.
                    BeforeSaveValidationEventArgs beforeSaveValidation = new BeforeSaveValidationEventArgs(entity);
                    App.NotifyBeforeSaveValidating(this, beforeSaveValidation);

                    entity.Validate();
                    var brokenRuleList = entity.PrioritizedBrokenRules;

                    // A stop needs both prioritized broken rules and at least one error, so an
                    // entity whose broken rules include no errors does not stop the loop; only the
                    // first entity that fails is reported.
                    if (brokenRuleList.Count > 0 && entity.BrokenRulesCollection.ErrorCount > 0)
                    {
                        foreach (BrokenRule rule in brokenRuleList)
                        {
                            response.BrokenRuleDescriptions.Add(rule.Description);
                        }

                        response.BrokenEntity = entity.ID;
                        response.BusinessObjectContainer = this;
                        break;
                    }
                }

                if (response.HasErrors || response.HasBrokenRules)
                {
                    // The description uses the runtime type of the list's first item, together
                    // with the container's name and IsNew.
                    response.BrokenEntityDescription = string.Format("Type : {0} Name : {1} IsNew {2} ",
                                                             response.BusinessObjectContainer.DataSource[0].GetType(),
                                                             response.BusinessObjectContainer.Name,
                                                             response.BusinessObjectContainer.IsNew);
                }
            }
            else
            {
                // If it is a category of plugins, call OnBeforeSave on each plugin..
                //
                if (DataSource.GetType() == typeof(List<IPlugin>))
                {
                    // Matches only when the runtime type is exactly List<IPlugin>.
                    foreach (IPlugin plugin in DataSource)
                    {
                        plugin.OnBeforeSave(this, EventArgs.Empty);
                    }
                }
            }

            return response;
        }

        public SaveResponse Save()
        {
            SaveResponse saveResponse = new SaveResponse();

            try
            {
                if (DataSource != null)
                {
                    if (DataSource is IEntityCollection)
                    {
                        IEntityCollection lCollection = (IEntityCollection)DataSource;

                        using (new DebugStopWatch(String.Format("Saving {0} page took",
                        lCollection.GetType()), jaltaRen.Framework.Common.Logging.Level.Info))
                        {

                            // The grouping is taken before any save, so each entity is classed by
                            // whether it was new before saving.
                            var lold = lCollection.ToLookup( 
                                e => e.IsNew ? EntityDataChangeType.Add : EntityDataChangeType.Edit);

                            Logger.Log(this, jaltaRen.Framework.Common.Logging.Level.Debug, "Saving collection type {0}", lCollection.GetType());

                            // The saves all run here, one entity at a time, before the loop
                            // below swaps the saved copies into the collection.
                            var lnews = lCollection.Select(entityToUpdate =>
                            {
                                // CSLA's ISavable.Save returns the saved object, which is the
                                // instance Swap puts into the collection; a cast failure or a save
                                // failure lands in the catch below.
                                return (IEntity)((Csla.Core.ISavable)entityToUpdate).Save();
                            }).ToList();

                            foreach (IEntity lNew in lnews)
                            {
                                lCollection.Swap(lNew);
                            }

                            saveResponse.EntityCollection = lCollection;
                            // Going through the setter detaches and reattaches ListChanged on the
                            // same collection; if the collection is not an IBindingList,
                            // DataSource becomes null.
                            DataSource = lCollection as IBindingList;

                            OnDataSourceChanged(this, new ContainerDataSourceChangedEventArgs(lCollection, ItemChangeType.Saved));

                            // Indexing an ILookup with a missing key gives an empty sequence, so a
                            // save with no new entities passes an empty insert list.
                            var lOldInserts = lold[EntityDataChangeType.Add].ToList();
                            var lOldUpdates = lold[EntityDataChangeType.Edit].ToList();

                            // Lookups are synced with the entities as they were before saving,
                            // taken from the earlier grouping, not with the saved copies.
                            LookUpManager.SyncChanges(lOldInserts, EntityDataChangeType.Add);
                            LookUpManager.SyncChanges(lOldUpdates, EntityDataChangeType.Edit);
                        }
                    }
                    else if (DataSource.GetType().GetGenericArguments().Length > 0 && typeof(IPlugin).IsAssignableFrom(DataSource.GetType().GetGenericArguments()[0]))
                    {
                        // The category contains plugins...
                        foreach (IPlugin plugin in DataSource)
                        {
                            plugin.OnSave(this, EventArgs.Empty);
                        }
                    }
                }
            }
            catch(Exception anEx)
            {
                // Not sure how to nicely combine the two items if both an exception 
                // and save errors occur. Hence we're defaulting to the exception.
                SaveExceptionHandlers.FormatSaveResponseFromException(saveResponse, anEx);
            }

            return saveResponse;
        }

        public void Show()
        {
            // Adds the category to the open containers only once, keyed by ID, while Showing is
            // raised on every call.
            if (App.BusinessObjectContainers.FindByID(ID) == null)
            {
                App.BusinessObjectContainers.Add(this);
            }
            OnShow(this, new ContainerShowEventArgs(this));
        }

        public void Refresh()
        {
            // Only entity collections reload; the reloaded list goes through the setter so change
            // forwarding moves to it, and Refreshed reports a full refresh.
            if (DataSource is IEntityCollection)
            {
                DataSource = ((IEntityCollection)DataSource).Reload() as IBindingList;
                OnRefreshed(this, new RefreshEventArgs(RefreshType.All));
            }
        }

        public Type GetDataSourceType()
        {
            return mCollectionType;
        }

        #endregion

        #region IReusableView Members

        public event EventHandler<DisposingEventArgs> Disposed;

        #endregion

        #endregion
        #region Events

        protected virtual void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            EventsHelper.Fire(DataSourceChanged, sender, e);
        }

        protected virtual void OnDisposing(object sender, DisposingEventArgs e)
        {
            EventsHelper.Fire(Disposing, sender, e);
        }

        protected virtual void OnDisposed(object sender, DisposingEventArgs e)
        {
            EventsHelper.Fire(Disposed, sender, e);
        }

        protected virtual void App_Save(object sender, SaveEventArgs e)
        {
            // Runs when the save targets no particular container, which is a save-all, or targets
            // this category.
            if (e.SaveResponse.Container == null || e.SaveResponse.Container == this)
            {
                SaveResponse response;

                // Special case for carrier plans in case the contain dirty call type entities...
                if (DataSource as CarrierPlanCollection != null)
                {
                    var categoryCallType = App.GetCategoryForType(typeof(CallType));
                    if (categoryCallType != null && categoryCallType.IsDirty)
                    {
                        var responseCallType = categoryCallType.Save();
                        e.Cancel = responseCallType.HasErrors || responseCallType.HasBrokenRules;

                        // Pass the response back.
                        responseCallType.Container = e.SaveResponse.Container;
                        e.SaveResponse.EntityCollection = responseCallType.EntityCollection;
                        e.SaveResponse = responseCallType;

                        if (e.Cancel == true)
                        {
                            // Just get out since something bad happened...
                            return;
                        }
                    }
                }

                response = Save();
                e.Cancel = response.HasErrors || response.HasBrokenRules;

                // Pass the response back.
                response.Container = e.SaveResponse.Container;
                // The outgoing response object also receives the collection, for any code still
                // holding a reference to it, before the event carries the new response.
                e.SaveResponse.EntityCollection = response.EntityCollection;
                e.SaveResponse = response;
            }
        }

        protected virtual void App_BeforeSave(object sender, BeforeSaveEventArgs e)
        {
            // Once an earlier handler has cancelled, this category skips its check, so the first
            // failing category's response is the one left in the event.
            if (!e.Cancel)
            {
                if (e.BeforeSaveResponse.BusinessObjectContainer == null ||
                    e.BeforeSaveResponse.BusinessObjectContainer == this)
                {
                    var response = BeforeSave();
                    e.Cancel = response.HasErrors || response.HasBrokenRules;

                    // Pass the response back.
                    response.BusinessObjectContainer = e.BeforeSaveResponse.BusinessObjectContainer;
                    e.BeforeSaveResponse = response;
                }
            }
        }

        protected virtual void OnShow(object sender, ContainerShowEventArgs e)
        {
            EventsHelper.Fire(Showing, sender, e);
        }

        #endregion
    }
}
