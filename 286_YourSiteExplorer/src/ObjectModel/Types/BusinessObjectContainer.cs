/*
 * Wraps one or more data objects (entities, a category, or other objects) so the application can
 * show, validate, save, refresh and dispose them as one unit identified by a Guid. Construction
 * derives that ID from the first object. It subscribes to App save events, the owning category's
 * events and each item's change and validation events. It then registers the container in
 * App.BusinessObjectContainers and copies missing items into the category's data source.
 * App.BeforeSave and App.Save drive BeforeSave and Save, and item changes are re-raised as
 * DataSourceChanged. Every replacement of m_datasource is bracketed by unhooking handlers from the
 * old items and hooking them to the new ones.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using jaltaRen.Application.Data;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Framework.Common.Logging;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Messages;
using Csla;
using Csla.Validation;

namespace YourSiteExplorer.ObjectModel.Types
{
    [DebuggerDisplay("ID = {m_id}, Name = {Name}, Datasource Count = {m_datasource.Count}, Datasource type = {m_datasource[0].GetType()}")]
    public class BusinessObjectContainer
        : IBusinessObjectContainer,
        IUniqueID
    {
        /// <summary>
        /// Starts as a random value; initialize overwrites it from the first data object when it
        /// can.
        /// </summary>
        private Guid m_id = Guid.NewGuid();
        private IList m_datasource;
        /// <summary>
        /// Set at the start of Dispose and put back to false only when a Disposing handler cancels.
        /// </summary>
        private bool m_isDisposing;
        /// <summary>
        /// Returned by Name only when the first item is not an entity.
        /// </summary>
        private string mName = string.Empty;

        #region Constructors

        /// <summary>
        /// The cast selects the object overload, which wraps the entity in a one-item list.
        /// </summary>
        public BusinessObjectContainer(IEntity entity) : this((object)entity)
        {
        }

        public BusinessObjectContainer(List<IEntity> entities) : this(entities, false)
        {
        }

        /// <summary>
        /// IsChildContainer must be assigned before initialize, because hooking App events reads
        /// it.
        /// </summary>
        public BusinessObjectContainer(List<IEntity> entities, bool isChildContainer)
        {
            IsChildContainer = isChildContainer;
            initialize(entities);
        }

        public BusinessObjectContainer(object datasource) : this(datasource, false)
        {
        }

        public BusinessObjectContainer(object datasource, bool isChildContainer)
        {
            IsChildContainer = isChildContainer;
            // A null object is rejected here, before it would be wrapped into a one-item list that
            // initialize would otherwise accept.
            if (datasource == null)
                throw new Exception("Datasource cannot be null for an entity container");

            initialize(new List<object> { datasource });
        }

        public BusinessObjectContainer(IList datasources) : this(datasources, false)
        {
        }

        /// <summary>
        /// The list is stored by reference as the data source, so it is the caller's list that
        /// initialize may read and later code enumerates.
        /// </summary>
        public BusinessObjectContainer(IList datasources, bool isChildContainer)
        {
            IsChildContainer = isChildContainer;
            initialize(datasources);
        }

        public BusinessObjectContainer(Category category) : this(category, false)
        {
        }

        public BusinessObjectContainer(Category category, bool isChildContainer)
        {
            IsChildContainer = isChildContainer;
            // Wrapping a category makes the container's ID equal to the category's ID.
            initialize(new List<object> { category });
        }
        #endregion Constructors

        #region Methods
        /// <summary>
        /// Disposing handlers get the sender passed in and may cancel; on cancel nothing is
        /// unhooked and the disposing flag is reset. Otherwise all handlers are removed, and if the
        /// container is still registered its entities may be erased from the category's collection
        /// before it is removed from the registry. A container already gone from the registry only
        /// gets unhooked.
        /// </summary>
        public void Dispose(object sender)
        {
            m_isDisposing = true;
            var disposingArgs = new DisposingEventArgs { ObjectToDispose = this };
            OnDisposing(sender, disposingArgs);
            if (!disposingArgs.Cancel)
            {
                unhookEvents();

                // The category is looked up after unhooking; unhookEvents itself also looks it up
                // to detach category handlers.
                var category = App.GetCategoryForContainer(this);
                // if not already disposed -- may occur if deleting an entire category
                if (App.BusinessObjectContainers.FindByID(ID) != null)
                {
                    if (category != null)
                    {
                        // Clean up category, for any container that is no longer needed
                        foreach (var dataObject in m_datasource)
                        {
                            var entity = dataObject as IEntity;
                            if (entity != null)
                            {
                                if (category.DataSource is IEntityCollection)
                                {
                                    // An entity is erased when it is saved and unchanged in a
                                    // non-child container, or whenever no tab holds the category.
                                    // For example, a dirty entity in a category still shown in a
                                    // tab is kept, so its unsaved edits survive.
                                    if ((!entity.IsNew && !entity.IsDirty && !IsChildContainer) || !App.Tabs.FindAllTabsContainingBusinessObjectContainer(category).Any())
                                    {
                                        ((IEntityCollection)category.DataSource).Erase(entity);
                                    }
                                }
                            }
                        }
                    }

                    App.BusinessObjectContainers.Remove(this);
                    return;
                }
            }
            else
            {
                m_isDisposing = false;
            }
        }

        public bool IsDisposing
        {
            get
            {
                return m_isDisposing;
            }
            set
            {
                m_isDisposing = value;
            }
        }

        /// <summary>
        /// When the first item is an entity its name always wins, so setting Name has no visible
        /// effect until no entity is first.
        /// </summary>
        public string Name
        {
            get
            {
                if (FirstEntity == null)
                    return mName;
                return FirstEntity.Name;
            }
            set
            {
                mName = value;
            }
        }

        public IList DataSource
        {
            get
            {
                return m_datasource;
            }
            // Handlers move from the old items to the new list before the change is announced with
            // the property name "DataSource".
            set
            {
                unhookDataSourceEvents();
                m_datasource = value;
                hookDataSourceEvents();
                OnDataSourceChanged(this, new ContainerDataSourceChangedEventArgs(this, ItemChangeType.Changed, "DataSource"));
            }
        }

        /// <summary>
        /// Only position 0 is examined: a list whose first item is a Category or other object
        /// yields null even if later items are entities.
        /// </summary>
        public jaltaRen.Configuration.BusinessObjects.IEntity FirstEntity
        {
            get
            {
                if (m_datasource != null && m_datasource.Count > 0)
                {
                    return m_datasource[0] as jaltaRen.Configuration.BusinessObjects.IEntity;
                }
                return null;
            }
        }

        public Guid ID
        {
            get
            {
                return m_id;
            }
        }

        /// <summary>
        /// Equality rests on ID alone, so two containers built from the same single entity, or from
        /// the same category, compare equal.
        /// </summary>
        public bool Equals(BusinessObjectContainer aEntityContainer)
        {
            if (aEntityContainer == null)
                return false;
            if (ReferenceEquals(this, aEntityContainer))
                return true;
            return aEntityContainer.ID.Equals(ID);
        }

        public override bool Equals(object aObject)
        {
            if (aObject == null)
                return false;
            if (ReferenceEquals(this, aObject))
                return true;
            // The exact type is compared, so an instance of a derived class is never equal through
            // this overload.
            if (aObject.GetType() != typeof(BusinessObjectContainer))
                return false;
            return Equals((BusinessObjectContainer)aObject);
        }

        /// <summary>
        /// Matches Equals by hashing only the ID.
        /// </summary>
        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        /// <summary>
        /// Returns the first entity whose ID matches. For a category item the search stops once the
        /// category holds the ID.
        /// </summary>
        public object FindDataSourceByID(Guid id)
        {
            // Stays null when there is no data source, nothing matches, or items are neither
            // entities nor categories.
            object retVal = null;
            var dataSouce = DataSource;
            if (dataSouce != null)
            {
                foreach (var item in dataSouce)
                {
                    var entity = item as IEntity;
                    var category = item as Category;

                    if (entity != null)
                    {
                        if (entity.ID != id)
                            continue;
                        retVal = entity;
                        break;
                    }
                    else if (category != null)
                    {
                        // A category item delegates the search to its own data source; a null
                        // result lets the loop continue to later items.
                        retVal = category.FindDataSourceItemByID(id);
                        if (retVal != null)
                            break;
                    }
                }
            }
            return retVal;
        }

        public void Show()
        {
            // The container is both the sender and the subject of the Showing event.
            OnShow(this, new ContainerShowEventArgs(this));
        }

        /// <summary>
        /// Reloads each saved entity that belongs to a category and pushes the reloaded copy into
        /// that category. m_datasource itself is not reassigned here; Refreshed carries both the
        /// old and the reloaded entity.
        /// </summary>
        public void Refresh()
        {
            // If datasource is a child container
            if (m_datasource != null)
            {
                unhookDataSourceEvents();
                foreach (var item in m_datasource)
                {
                    var entity = item as IEntity;
                    var category = App.GetCategoryForContainer(this);
                    // only refresh ones that have been saved and part of an entity collection
                    if (entity != null
                        && !string.IsNullOrEmpty(entity.GetPropertyInfoByName("ID").FieldName)
                        && category != null
                        && !entity.IsNew)
                    {
                        var refreshedEntity = entity.Reload() as IEntity;
                        if (refreshedEntity != null)
                        {
                            category.Refresh(refreshedEntity);
                            OnRefreshed(this, new RefreshEventArgs(RefreshType.Single, ID, entity, refreshedEntity));
                        }
                    }
                }
            }
        }
        #endregion Methods

        #region Properties

        /// <summary>
        /// Uses the first entity's dirty flag; if the first item is a category whose source is an
        /// entity collection, the collection's flag is used instead. Anything else, including an
        /// empty list, reports false.
        /// </summary>
        public bool IsDirty
        {
            get
            {
                var retVal = false;
                if (FirstEntity != null)
                {
                    retVal = FirstEntity.IsDirty;
                }
                else if (m_datasource != null && m_datasource.Count > 0 && m_datasource[0] != null)
                {
                    var category = m_datasource[0] as Category;
                    if (category != null)
                    {
                        var entityCollection = category.DataSource as IEntityCollection;
                        if (entityCollection != null)
                            retVal = entityCollection.IsDirty;
                    }
                }
                return retVal;
            }
        }

        /// <summary>
        /// Only the first item counts; an empty list or a non-entity first item gives false.
        /// </summary>
        public bool IsNew
        {
            get
            {
                var retVal = false;
                if (m_datasource != null && m_datasource.Count > 0)
                {
                    var entity = m_datasource[0] as IEntity;
                    if (entity != null)
                        retVal = entity.IsNew;
                }
                return retVal;
            }
        }

        /// <summary>
        /// A child container listens to App.BeforeSave but not App.Save. unhookAppEvents reads this
        /// again, so it must keep its construction-time value for the Save handler to be removed.
        /// </summary>
        public bool IsChildContainer { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Reports the first item's type only, or null when there is no item.
        /// </summary>
        public Type GetDataSourceType()
        {
            Type retVal = null;
            if (m_datasource != null && m_datasource.Count > 0)
                retVal = m_datasource[0].GetType();
            return retVal;
        }

        /// <summary>
        /// Derives the ID and then wires events and registers the container. One entity gives the
        /// entity's ID; a first Category gives the category's ID. A non-entity with an ID property
        /// gives that value; an empty list, two or more entities, or anything else gets a new Guid.
        /// For example, [entityA] gets A's ID, while [entityA, entityB] gets a random one.
        /// </summary>
        private void initialize(IList datasources)
        {
            if (datasources == null)
                throw new Exception("Datasource cannot be null for an entity container");

            if (datasources.Count == 0)
            {
                m_id = Guid.NewGuid();
            }
            else
            {
                var firstObject = datasources[0];
                if (firstObject is IEntity && datasources.Count == 1)
                {
                    m_id = ((IEntity)firstObject).ID;
                }
                else if (firstObject is Category)
                {
                    m_id = ((Category)firstObject).ID;
                }
                else
                {
                    PropertyInfo pi;
                    if (!(firstObject is IEntity) && (pi = firstObject.GetType().GetProperty("ID")) != null)
                        m_id = (Guid)pi.GetValue(firstObject, null);
                    else
                        m_id = Guid.NewGuid();
                }
            }
            // The data source must be set before hooking, because hookDataSourceEvents walks
            // m_datasource.
            m_datasource = datasources;
            hookEvents();
            App.BusinessObjectContainers.Add(this);

            // Brings the owning category up to date with items it does not yet hold. Entities are
            // matched by ID, other objects by Contains, and categories are never added. An entity
            // is marked as a child before being added.
            var category = App.GetCategoryForContainer(this);
            if (category != null)
            {
                foreach (var item in m_datasource)
                {
                    bool contains;
                    var entity = item as IEntity;
                    if (entity != null)
                        contains = category.FindDataSourceItemByID(entity.ID) != null;
                    else
                        contains = category.DataSource.Contains(item);
                    if (!contains)
                    {
                        if (!(item is Category))
                        {
                            if (item is IEntity)
                                ((IEntity)item).MarkAsChild();

                            category.DataSource.Add(item);
                        }
                    }
                }
            }
        }

        private void hookEvents()
        {
            hookCategoryEvents();
            hookDataSourceEvents();
            hookAppEvents();
        }

        private void hookAppEvents()
        {
            // Every container joins the pre-save validation pass; only non-child containers save
            // themselves on App.Save.
            App.BeforeSave += App_BeforeSave;
            if (!IsChildContainer)
                App.Save += App_Save;
        }

        protected virtual void App_Save(object sender, SaveEventArgs e)
        {
            // A null target container means save everything; otherwise only the targeted container
            // responds.
            if (e.SaveResponse.Container == null || e.SaveResponse.Container == this)
            {
                var saveResponse = Save();
                // Errors or broken rules cancel the save for the remaining handlers.
                e.Cancel = saveResponse.HasErrors || saveResponse.HasBrokenRules;
                // The original target is carried onto the new response, so handlers later in the
                // chain still see the same target.
                saveResponse.Container = e.SaveResponse.Container;
                e.SaveResponse = saveResponse;
            }
        }

        protected virtual void App_BeforeSave(object sender, BeforeSaveEventArgs e)
        {
            // Once an earlier container has failed validation, later containers skip their own
            // check.
            if (!e.Cancel)
            {
                if (e.BeforeSaveResponse.BusinessObjectContainer == null || e.BeforeSaveResponse.BusinessObjectContainer == this)
                {
                    var beforeSaveResponse = BeforeSave();
                    e.Cancel = beforeSaveResponse.HasErrors || beforeSaveResponse.HasBrokenRules;
                    beforeSaveResponse.BusinessObjectContainer = e.BeforeSaveResponse.BusinessObjectContainer;
                    e.BeforeSaveResponse = beforeSaveResponse;
                }
            }
        }

        /// <summary>
        /// Saves each savable entity in the data source. Exceptions become part of the response,
        /// and the first entity's broken rules are attached even after a failure.
        /// </summary>
        public virtual Messages.SaveResponse Save()
        {
            // Allow an exception to be thrown (but hide it)
            // Otherwise error responses are not setup for UX
            var response = new Messages.SaveResponse();
            try
            {
                foreach (var entity in m_datasource.OfType<IEntity>())
                {
                    // New entities are validated first so that IsSavable reflects their current
                    // rules.
                    if (entity.IsNew)
                        entity.Validate();
                    if (((Csla.Core.ITrackStatus)entity).IsSavable)
                    {
                        // Computed before saving because the saved object is no longer new.
                        var OldOrNew = (entity.IsNew) ? EntityDataChangeType.Add : EntityDataChangeType.Edit;

                        Logger.Log(this, Level.Debug, "Saving collection type {0}", entity.GetType());
                        // The object returned by Save is what the category and the container
                        // switch to; the original entity is passed only to LookUpManager.
                        object obj = ((Csla.Core.ISavable)entity).Save();
                        // Handlers are removed from the current items before the field points at
                        // the saved result, then re-added to the new list.
                        unhookDataSourceEvents();
                        var result = (IEntity)obj;
                        var category = App.GetCategoryForContainer(this);
                        if (category != null && category.DataSource is IEntityCollection)
                        {
                            ((IEntityCollection)category.DataSource).Swap(result);
                        }

                        // ListWired is cleared on the saved result before it becomes the
                        // container's data source.
                        result.ListWired = false;
                        // Set new data source
                        m_datasource = new List<object> { result };
                        hookDataSourceEvents();

                        OnDataSourceChanged(this, new ContainerDataSourceChangedEventArgs(result, ItemChangeType.Saved));

                        LookUpManager.SyncChanges((IEntity)entity, OldOrNew);
                    }
                }
            }
            catch (Exception ex)
            {
                SaveExceptionHandlers.FormatSaveResponseFromException(response, ex);
            }
            if (FirstEntity != null)
            {
                var brokenRules = FirstEntity.BrokenRulesCollection;
                if (brokenRules.Count > 0)
                {
                    response.BrokenRules = brokenRules;
                }
            }
            return response;
        }

        /// <summary>
        /// Validates the first entity and reports its broken rules. A non-entity first item yields
        /// an empty response, and ArgumentException escapes while other exceptions are captured as
        /// errors.
        /// </summary>
        public virtual BeforeSaveResponse BeforeSave()
        {
            // Allow an exception to be thrown (but hide it)
            // Otherwise error responses are not setup for UX
            var response = new BeforeSaveResponse();
            try
            {
                if (FirstEntity != null)
                {
                    var validatingArgs = new BeforeSaveValidationEventArgs(FirstEntity);
                    // Listeners are notified before Validate runs, so work they do on the entity
                    // is seen by the validation that follows.
                    App.NotifyBeforeSaveValidating(this, validatingArgs);

                    FirstEntity.Validate();
                    var brokenRules = FirstEntity.PrioritizedBrokenRules;

                    // Descriptions are collected only when at least one broken rule has error
                    // severity; rules without errors leave the response clean.
                    if (brokenRules.Count > 0 && FirstEntity.BrokenRulesCollection.ErrorCount > 0)
                    {
                        foreach (var brokenRule in brokenRules)
                        {
                            response.BrokenRuleDescriptions.Add(brokenRule.Description);
                        }
                    }
                    if (response.HasErrors || response.HasBrokenRules)
                    {
                        response.BusinessObjectContainer = this;
                        response.BrokenEntity = ID;
                        // Identifies the failing entity by container ID, type, name and new state,
                        // so callers can locate it.
                        response.BrokenEntityDescription = string.Format("Type : {0} Name : {1} IsNew {2} ", FirstEntity.GetType(), Name, IsNew);
                    }
                }
            }
            catch (ArgumentException)
            {
                throw;
            }
            catch (Exception ex)
            {
                response.HasErrors = true;
                response.Error = SaveExceptionHandlers.FromException(ex);
            }
            return response;
        }

        private void hookCategoryEvents()
        {
            // Category handlers are hooked only when the container already resolves to a category.
            var category = App.GetCategoryForContainer(this);
            if (category != null)
            {
                category.Refreshed += Category_Refreshed;
                category.DataSourceChanged += Category_DataSourceChanged;
            }
        }

        /// <summary>
        /// When the category saves its collection, the container rebinds to the saved entity whose
        /// ID equals the current first entity's ID.
        /// </summary>
        protected virtual void Category_DataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            // If a collection is saved and the IDs match, then replace the datasource for the container with the new datasource from the collection                
            if (e.ChangeType == ItemChangeType.Saved && FirstEntity != null)
            {
                var collection = e.Item as IEntityCollection;
                if (collection != null)
                {
                    var firstEntityMatch = collection.FirstOrDefault(entity => entity.ID == FirstEntity.ID);
                    if (firstEntityMatch != null)
                    {
                        unhookDataSourceEvents();
                        m_datasource = new List<object> { firstEntityMatch };
                        hookDataSourceEvents();

                        OnDataSourceChanged(this, new ContainerDataSourceChangedEventArgs(firstEntityMatch, ItemChangeType.Saved));
                    }
                }
            }
        }

        /// <summary>
        /// A full refresh looks up each entity by ID in the category and drops non-entity items; a
        /// single refresh rebinds only when the refreshed ID is the first entity's ID.
        /// </summary>
        protected virtual void Category_Refreshed(object sender, RefreshEventArgs e)
        {
            if (e.RefreshType == RefreshType.All)
            {
                var entities = m_datasource.OfType<IEntity>().Select(entity => App.GetCategoryForContainer(this).FindDataSourceItemByID(entity.ID)).ToList();
                DataSource = entities;
            }
            else if (e.RefreshType == RefreshType.Single)
            {
                if (FirstEntity != null && e.RefreshedItemID == FirstEntity.ID)
                {
                    var entity = App.GetCategoryForContainer(this).FindDataSourceItemByID(FirstEntity.ID);
                    DataSource = new List<object> { entity };
                }
            }
        }

        /// <summary>
        /// Mirrors hookEvents; the category must still resolve for its handlers to be detached.
        /// </summary>
        private void unhookEvents()
        {
            unhookAppEvents();
            unhookCategoryEvents();
            unhookDataSourceEvents();
        }

        private void unhookAppEvents()
        {
            App.BeforeSave -= App_BeforeSave;
            if (!IsChildContainer)
                App.Save -= App_Save;
        }

        private void unhookCategoryEvents()
        {
            var category = App.GetCategoryForContainer(this);
            if (category != null)
            {
                category.Refreshed -= Category_Refreshed;
                category.DataSourceChanged -= Category_DataSourceChanged;
            }
        }

        /// <summary>
        /// An item can be both INotifyPropertyChanged and IEntity and then gets both handlers. Each
        /// call must be paired with unhookDataSourceEvents on the same list, or items would end up
        /// with handlers attached more than once.
        /// </summary>
        private void hookDataSourceEvents()
        {
            if (m_datasource != null)
            {
                foreach (var item in m_datasource)
                {
                    var propertyChanged = item as INotifyPropertyChanged;
                    if (propertyChanged != null)
                    {
                        propertyChanged.PropertyChanged += dataSourceItem_PropertyChanged;
                    }
                    var businessObject = item as IEntity;
                    if (businessObject != null)
                    {
                        // also subscribe to validation errors
                        businessObject.ValidationError += dataSourceItem_ValidationError;
                    }
                }
            }
        }

        private void unhookDataSourceEvents()
        {
            if (m_datasource != null)
            {
                foreach (var item in m_datasource)
                {
                    var propertyChanged = item as INotifyPropertyChanged;
                    if (propertyChanged != null)
                    {
                        propertyChanged.PropertyChanged -= dataSourceItem_PropertyChanged;
                    }
                    var entityObject = item as IEntity;
                    if (entityObject != null)
                    {
                        entityObject.ValidationError -= dataSourceItem_ValidationError;
                    }
                }
            }
        }

        protected virtual void dataSourceItem_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The changed item, not the container, becomes the sender, and the property name is
            // forwarded.
            var eventArgs = new ContainerDataSourceChangedEventArgs(sender, ItemChangeType.Changed, e.PropertyName);
            OnDataSourceChanged(sender, eventArgs);
        }

        protected virtual void dataSourceItem_ValidationError(object sender, ValidationErrorEventArgs e)
        {
            // Validation errors from any item are re-raised as ValidationErrorNotify with the item
            // as sender.
            OnValidationErrorNotify(sender, e);
        }
        // Events

        /// <summary>
        /// ContainerShowEventArgs
        /// </summary>
        public event EventHandler<ContainerShowEventArgs> Showing;

        /// <summary>
        /// Notification for validation errors.
        /// </summary>
        public event EventHandler<ValidationErrorEventArgs> ValidationErrorNotify;

        /// <summary>
        /// Handlers can set Cancel on the args to stop Dispose from unhooking and unregistering the
        /// container.
        /// </summary>
        public event EventHandler<DisposingEventArgs> Disposing;

        /// <summary>
        /// Raised for item property changes, for data source replacement, and after saves with the
        /// saved entity.
        /// </summary>
        public event EventHandler<ContainerDataSourceChangedEventArgs> DataSourceChanged;

        /// <summary>
        /// Raised by Refresh once per reloaded entity, carrying the old and reloaded entity.
        /// </summary>
        public event EventHandler<RefreshEventArgs> Refreshed;

        protected virtual void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            // All raisers forward the sender they receive rather than substituting the container.
            EventsHelper.Fire(DataSourceChanged, sender, e);
        }

        protected virtual void OnShow(object sender, ContainerShowEventArgs e)
        {
            EventsHelper.Fire(Showing, sender, e);
        }

        protected virtual void OnDisposing(object sender, DisposingEventArgs e)
        {
            EventsHelper.Fire(Disposing, sender, e);
        }

        protected virtual void OnValidationErrorNotify(object sender, ValidationErrorEventArgs e)
        {
            EventsHelper.Fire(ValidationErrorNotify, sender, e);
        }

        protected virtual void OnRefreshed(object sender, RefreshEventArgs e)
        {
            EventsHelper.Fire(Refreshed, sender, e);
        }

        #endregion Methods


    }
}
