/*
 * Provides the abstract base for persisted configuration entities built on CSLA BusinessBase: each
 * has a Guid ID, a name and audit fields (created and modified time and user), and is created,
 * fetched, inserted, updated and deleted through the CSLA DataPortal. Commands come from an
 * IDbWrapper, and queries go through a data provider. Save stamps the audit fields and clears
 * IsChild so CSLA will save the object. DataPortal_Insert/Update then run ExecuteInsertUpdate,
 * which can reject a stale copy by comparing LastModified with the row, runs subclass hooks around
 * the command and raises a change notification. Property writes go through SetPropertyValue, which
 * records upper-cased changed names. CanWriteProperty consults per-property and global can-write
 * rules, and broken validation rules surface through the ValidationError event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Xml.Serialization;
using Newtonsoft.Json;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Interfaces;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Framework.Common.Utils;
using jaltaRen.Lookup;
using Csla;
using Csla.Core;
using Csla.Validation;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;
using Helper = jaltaRen.Configuration.BusinessObjects.Util.Helper;

namespace jaltaRen.Configuration.BusinessObjects {
    using jaltaRen.Configuration.BusinessObjects.Properties;
    [Serializable]
    public abstract partial class Entity<T> : BusinessBase<T>, IEntity, INotifyPropertyChanged, INotifyDataChanged, IUniqueID where T : Entity<T> {
        /// <summary>
        /// Shared defaults handed to every instance built through the parameterless constructor;
        /// only the (IDbWrapper, ISecurityUser) constructor lets a caller supply others.
        /// </summary>
        private static readonly IDbWrapper mDefaultDbWrapper = new DbWrapper();
        private static readonly ISecurityUser mDefaultSecurityUser = new SecurityUser();
        /// <summary>
        /// Used only by DataPortal_Create to name the creator and first modifier of a new entity.
        /// </summary>
        private readonly ISecurityUser mSecurityUser;

        /// <summary>
        /// Backing field for ID, changed only through SetId or the Guid constructor; it is also the
        /// hash code, so changing it while the entity sits in a hash set or dictionary key loses it
        /// there.
        /// </summary>
        private Guid mId;
        #region Event Wiring

        /// <summary>
        /// Filled by OnPropertyChanged and cleared by MarkClean and MarkOld; NotUndoable keeps it
        /// out of CSLA undo snapshots, so CancelEdit does not roll it back.
        /// </summary>
        [NotUndoable]
        private List<string> mChangedProperties;
        /// <summary>
        /// Not serialized, so handlers do not survive serialization or cloning; OnDeserialized
        /// resets ListWired so the next subscription hooks the broken-rules list again.
        /// </summary>
        [field: NonSerialized]
        [NotUndoable]
        private EventHandler<ValidationErrorEventArgs> mValidationError;
        /// <summary>
        /// Adding a handler hooks BrokenRulesCollection.ListChanged and removing the last one
        /// unhooks it; ListWired makes sure it is hooked at most once.
        /// </summary>
        public event EventHandler<ValidationErrorEventArgs> ValidationError {
            // Synchronized locks the instance, so concurrent add and remove keep the handler list
            // and ListWired consistent with each other.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { WireListChangedEvent(); mValidationError += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { mValidationError -= value; if( mValidationError == null ) UnWireListChangedEvent(); }
        }
        /// <summary>
        /// Not serialized; OnDeserialized creates a fresh one with the same null arguments.
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        private FilteredEntityChangeHandler mFilteredEntityChangeHandler = FilteredEntityChangeHandler.Create(null, null);
        /// <summary>
        /// The filter is shared by all subscribers and rewritten on every add, so it follows the ID
        /// current at the latest subscription, not at the time a change arrives.
        /// </summary>
        public event EventHandler<EntityDataChangedEventArgs> DataChanged {
            add {
                // For an entity whose ID is some Guid g, the filter text becomes [ID] = "g" with g
                // in its default hyphenated form.
                mFilteredEntityChangeHandler.EventFilter = string.Format("[ID] = \"{0}\"", ID);
                mFilteredEntityChangeHandler.DataChanged += value;
            }
            remove {
                mFilteredEntityChangeHandler.DataChanged -= value;
            }
        }
        #endregion

        /// <value>The ID.</value>
        [Indexable(IndexModeEnum.IndexModeOnDemand), PropertyMetadata("Pkey", "ID"),
            DataObjectField(true, true)]
        public virtual Guid ID
        {
            get { return mId; }
        }
        /// <value>The name.</value>
        [Indexable(IndexModeEnum.IndexModeOnDemand), PropertyMetadata("Name")]
        public virtual string Name {
            get { return mName; }
            // SetPropertyValue returns without any notification when the new name equals the old
            // one.
            set { SetPropertyValue( ref mName, value, Properties.Name); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is copy.
        /// </summary>
        /// <value><c>true</c> if this instance is copy; otherwise, <c>false</c>.</value>
        [Browsable(false), XmlIgnore]
        public bool IsCopy { get; set; }
        /// <summary>
        /// Gets a value indicating whether this instance is new group member.
        /// </summary>
        /// <value><c>true</c> if this instance is new group member; otherwise, <c>false</c>.</value>
        [Browsable(false), XmlIgnore]
        public bool IsNewGroupMember { get; private set; }
        /// <summary>
        /// Builds a fresh sorted copy on every read, so callers may change the list freely;
        /// BrokenRulesCollectionListChanged reports its first element.
        /// </summary>
        [Browsable(false)]
        public List<BrokenRule> PrioritizedBrokenRules {
            get {
                var result = new List<BrokenRule>(BrokenRulesCollection);
                result.Sort(BySeverityAndPriority);
                return result;
            }
        }
        /// <summary>
        /// Gets or sets a value indicating whether [raise property changed events].
        /// </summary>
        /// <value>
        /// <c>true</c> if [raise property changed events]; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        public bool RaisePropertyChangedEvents { get; set; }
        /// <summary>
        /// mDeviceType is a static of the generic class, so each closed Entity&lt;T&gt; keeps its
        /// own value, Miscellaneous unless assigned.
        /// </summary>
        public static DeviceTypes EntityType {
            get { return mDeviceType; }
        }
        /// <value>The parent.</value>
        [XmlIgnore, JsonIgnore]
        public IEntityCollection Parent {
            get { return base.Parent as IEntityCollection; }
            // SetParent is not public, so it is found by reflection with signature (IParent) and
            // invoked on this instance with the given collection.
            set { GetType().GetMethod( "SetParent", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.FlattenHierarchy, null, new[] { typeof(IParent) }, null).Invoke(this, new object[] { value }); }
        }
        /// <value>The created.</value>
        [PropertyMetadata("CreatedOn")]
        public virtual DateTime Created {
            get { return mCreated; }
            set { SetPropertyValue( ref mCreated, value, Properties.Created); }
        }
        /// <value>The last modified.</value>
        [PropertyMetadata("ModifiedOn")]
        public virtual DateTime LastModified {
            get { return mLastModified; }
            // Unlike the other audit properties, the setter writes the field directly: no change
            // notification, no ChangedProperties entry and no dirty marking.
            set { mLastModified = value; }
        }
        /// <value>The created by.</value>
        [PropertyMetadata("CreatedBy")]
        public virtual string CreatedBy {
            get { return mCreatedBy; }
            set { SetPropertyValue( ref mCreatedBy, value, Properties.CreatedBy); }
        }
        /// <value>The last modified by.</value>
        [PropertyMetadata("ModifiedBy")]
        public virtual string LastModifiedBy {
            get { return mLastModifiedBy; }
            set { SetPropertyValue( ref mLastModifiedBy, value, Properties.LastModifiedBy); }
        }
        #region private variables

        /// <summary>
        /// Audit dates start at 1 January 1900 and user names at empty until DataPortal_Create,
        /// Save, Copy or LoadFromResult fill them.
        /// </summary>
        private string mName = string.Empty;
        private DateTime mCreated = new DateTime(1900, 1, 1);
        private DateTime mLastModified = new DateTime(1900, 1, 1);
        private string mCreatedBy = string.Empty;
        private string mLastModifiedBy = string.Empty;
        /// <summary>
        /// Returned by the base GetSiteId; a subclass that overrides GetSiteId can report something
        /// else while the SiteRefId setter still writes here.
        /// </summary>
        private Guid mSiteRefId = Guid.Empty;
        #endregion

        /// <summary>
        /// Gets or sets a value indicating whether [list wired].
        /// </summary>
        /// <value><c>true</c> if [list wired]; otherwise, <c>false</c>.</value>
        [Browsable(false)]
        public bool ListWired {
            // Set by WireListChangedEvent and UnWireListChangedEvent, and reset to false in
            // OnDeserialized so the next ValidationError subscription attaches again.
            get; set;
        }
        /// <summary>
        /// Gets the undo level - the current number of outstanding BeginEdits and Undos you can do.
        /// </summary>
        /// <value>The undo redo level.</value>
        [Browsable(false)]
        public int UndoRedoLevel {
            // Mirrors CSLA's EditLevel: each BeginEdit raises it by one, and CancelEdit or
            // ApplyEdit lowers it.
            get { return EditLevel; }
        }
        /// <value>The changed properties.</value>
        [Browsable(false)]
        public List<string> ChangedProperties {
            get {
                // Created on first use, so callers never see null.
                return mChangedProperties ?? (mChangedProperties = new List<string>());
            }
        }

        /// <value>The site ref id.</value>
        [Browsable(false)]
        [PropertyMetadata("", ResourceName = "SiteRefId")]
        public virtual Guid SiteRefId {
            // Reads through the virtual GetSiteId, so a subclass can derive the site elsewhere
            // while the setter still stores into mSiteRefId.
            get { return GetSiteId(); }
            set { mSiteRefId = value; }
        }
        public virtual void Validate() {
            // Re-evaluates all CSLA validation rules; any resulting change to the broken-rule list
            // raises ValidationError when handlers are attached.
            ValidationRules.CheckRules();
        }
        public virtual void Fix() {
            // The broken rules are copied into a list first because setting a property can re-run
            // rules and change the collection mid-loop; only rules carrying a SuggestedValue are
            // applied, by property name through reflection, so the property's setter logic runs.
            ValidationRules.GetBrokenRules().ToList().ForEach(br => {
                if( br.SuggestedValue != null ) {
                    TypeUtil.SetPropertyValue( GetType(), this, br.Property, br.SuggestedValue );
                }
            });
        }
        /// <summary>
        /// Makes CSLA's protected MarkAsChild callable from outside, e.g. by collections, and is
        /// used by the Guid constructor.
        /// </summary>
        public virtual void MarkAsChild() {
             base.MarkAsChild();
        }

        /// <summary>
        /// When an override returns false, ExecuteInsertUpdate skips the stale-copy check for that
        /// type even with the overwrite prevention setting on.
        /// </summary>
        protected virtual bool VerifyOverwriteForEntity {
            get { return true; }
        }
        /// <summary>
        /// Forces saving the specified new object.
        /// </summary>
        public void ForceSave() {
            base.Save(true);
        }
        /// <summary>
        /// Routes interface callers to the typed Save override, so they get the same audit stamping
        /// and IsChild handling.
        /// </summary>
        object IEntity.Save() {
            return Save();
        }
        public List<RuleArgs> GetRuleArgs() {
            return ValidationRules.GetRuleArgs();
        }
        /// <param name="id">The id.</param>
        public static T GetByID( Guid id ) {
            // A fresh instance starts with an empty ID, so when no row matches, the ID stays
            // Guid.Empty and null is returned; mFetchWithNoResults gives a second way to report a
            // miss.
            var entity = DataPortal.Fetch<T>( new EntityCriteria( id ) );
            return !entity.mFetchWithNoResults
                       && entity.ID != Guid.Empty
                       ? entity
                       : default(T);
        }

        /// <param name="value">The value.</param>
        public static void Delete( T value )
        {
            // Stamps the modifier and time on the entity before building criteria. The batch
            // branch sends the criteria straight to the data portal. The other branch goes through
            // Delete(EntityCriteria), which also stamps the criteria's audit fields and unwraps
            // ConfigException.
            MarkModifiedBy(value);
            value.mLastModified = DateTime.UtcNow;
            var deleteCriteria = value.GetDeleteCriteria();
            if ( deleteCriteria.SupportsBatchDelete )
            {
                DataPortal.Delete( deleteCriteria );
            }
            else
            {
                Delete( deleteCriteria );
            }

        }

        /// <summary>
        /// Stamps the criteria with the current auditing name and UTC time so the server side can
        /// record who deleted.
        /// </summary>
        public static void Delete( EntityCriteria criteria ) {
            criteria.LastModifiedBy = ClientContext.AuditingName;
            criteria.LastModified = DateTime.UtcNow;
            try {
                DataPortal.Delete( criteria );
            } catch( DataPortalException dpe ) {
                // A ConfigException raised during the portal call arrives wrapped in
                // DataPortalException; rethrowing the base exception hands callers the
                // ConfigException itself, while anything else is rethrown with the wrapper intact.
                if (dpe.GetBaseException() is ConfigException)
                {
                    throw dpe.GetBaseException();
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Marks as existing group member.
        /// </summary>
        public void MarkAsExistingGroupMember() {
            // MarkOld calls this after every successful load or save.
            IsNewGroupMember = false;
        }
        /// <summary>
        /// Gets the value of the specified strongly typed property info.
        /// </summary>
        /// <typeparam name="K"></typeparam>
        /// <param name="propertyInfo"></param>
        /// <returns></returns>
        public K GetPropertyValue<K>( PropertyInfo<K> propertyInfo ) {
            // Reads the CLR property of the same name by reflection, not CSLA's field manager, and
            // unboxes the result; a value that is not a K throws InvalidCastException.
            return (K)GetPropertyValue( (IPropertyInfo)propertyInfo );
        }
        /// <summary>
        /// Registers a property of T named by a lambda, with the column it maps to when fieldName
        /// ("" for no column) or fieldType is given. A system property is one the program sets,
        /// not the user; nothing reads the flag.
        /// </summary>
        protected static PropertyInfo<P> RegisterProperty<P>( System.Linq.Expressions.Expression<Func<T, object>> property, string friendlyName = null, P defaultValue = default( P ), string fieldName = null, Type fieldType = null, bool system = false ) {
            // The default is forwarded to CSLA only when it differs from default(P); for P = int,
            // a defaultValue of 0 takes the one-argument path, so 0 and no default behave the
            // same.
            var info = EqualityComparer<P>.Default.Equals( defaultValue, default( P ) )
                ? Csla.BusinessBase<T>.RegisterProperty<P>( property, friendlyName )
                : Csla.BusinessBase<T>.RegisterProperty( property, friendlyName, defaultValue );
            // null keeps whatever FieldName CSLA assigned, while an empty string makes
            // IsDbProperty false and makes AddParamTo skip the property.
            if ( fieldName != null ) info.FieldName = fieldName;
            if ( fieldType != null ) info.FieldType = fieldType;
            return info;
        }

        /// <summary>
        /// Sets the value of the specified strongly typed property info.
        /// </summary>
        /// <param name="propertyInfo"></param>
        /// <param name="value"></param>
        public void SetPropertyValue<K>( PropertyInfo<K> propertyInfo, K value ) {
            SetPropertyValue( (IPropertyInfo)propertyInfo, (object)value );
        }
        public void SetPropertyValue( IPropertyInfo propertyInfo, object value ) {
            // Writes the CLR property named propertyInfo.Name on the runtime type, so the setter's
            // own logic and change tracking run.
            TypeUtil.SetPropertyValue( GetType(), this, propertyInfo.Name, value );
        }



        public virtual void MarkDirty() {
            // The argument is CSLA's suppressEvent flag, so the object turns dirty without raising
            // a property-changed notification.
            MarkDirty( true );
        }

        /// <summary>
        /// //DON't REMOVE...important so they derived classes can reset field value that csla resets during save!
        /// </summary>
        public override T Save() {
            // Every save sets LastModifiedBy to the auditing name; a new entity also copies it to
            // CreatedBy and gets Created and LastModified set to the same UTC instant.
            MarkModifiedBy( this as T );
            if( IsNew ) {
                CreatedBy = LastModifiedBy;
                Created = DateTime.UtcNow;
                LastModified = Created;
            }
            // Captured before the try so the finally block can restore the original flag even when
            // base.Save throws.
            var isChild = IsChild;
            try
            {

                OnBeforeSave();
                // IsChild is cleared through reflection for the length of base.Save(), because
                // CSLA refuses to save a child object directly, and it is put back afterwards. If
                // the save throws, the flag is restored as well.
                IsChild = false;
                // updatedItem is the object the data portal returns, which may be a different
                // instance from this one.
                var updatedItem = base.Save();
                // Keeps the later timestamp. For example, if this copy says 10:00:00 and the
                // returned object says 10:00:02 (read back from the database in
                // ExecuteInsertUpdate), this copy ends at 10:00:02. A later save of this instance
                // then passes the stale check.
                mLastModified = ( updatedItem.LastModified > LastModified )
                           ? updatedItem.LastModified
                           : LastModified;
                // Marks this instance old as well as the returned one: not new, not dirty, IsCopy
                // off, change list cleared. It runs through Invoke so it happens on the client
                // synchronization context when one is set.
                Invoke( MarkOld );
                IsChild = isChild;
                // Runs after IsChild is restored; the default passes the returned object to
                // SyncCollection.
                OnAfterSave( updatedItem );
                return updatedItem;
            }
            catch ( DataPortalException dpe )
            {
                // Only DataPortalException reaches OnSaveFailed, and the exception is always
                // rethrown afterwards; other exception types pass straight through the finally
                // block.
                OnSaveFailed( this as T, dpe );
                if ( dpe.GetBaseException() is ConfigException)
                {
                    throw dpe.GetBaseException();
                }
                else
                {
                    throw;
                }
            }
            finally
            {
                IsChild = isChild;
            }
        }
        /// <summary>
        /// Called inside Save's try after the audit stamping and before the data portal call; an
        /// exception thrown here aborts the save.
        /// </summary>
        public virtual void OnBeforeSave(){
        }
        public virtual void OnAfterSave( T updatedItem ) {
            SyncCollection(updatedItem);
        }

        /// <summary>
        /// Receives this instance, not a returned copy; the exception is rethrown after it returns,
        /// so an override cannot swallow it.
        /// </summary>
        protected virtual void OnSaveFailed( T failedItem, Exception e ) {
        }
        public void MarkModifiedLast() {
            // ExecuteInsertUpdate calls this just before running the command, then replaces the
            // value with the database's one when it can be read.
            mLastModified = DateTime.UtcNow;
        }

        /// <summary>
        /// Makes two entity objects agree on the later LastModified: old 09:00 and new 09:05 both
        /// end at 09:05. Nothing happens when either is null or the times already match.
        /// </summary>
        internal static void SyncEntity(IEntity oldEntity, IEntity newEntity)
        {
            if (oldEntity != null &&
                newEntity != null &&
                oldEntity.LastModified != newEntity.LastModified)
            {
                oldEntity.LastModified = newEntity.LastModified =
                    oldEntity.LastModified < newEntity.LastModified ? newEntity.LastModified : oldEntity.LastModified;
            }
        }
        /// <summary>
        /// Determines whether [has property changed] [the specified property name].
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <returns>
        /// 	<c>true</c> if [has property changed] [the specified property name]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasPropertyChanged(string propertyName) {
            // OnPropertyChanged stores names upper-cased, so this check ignores case; a null name
            // throws NullReferenceException.
            return ChangedProperties.Contains(propertyName.ToUpper());
        }

        internal void MarkAsNewGroupMember()
        {
            IsNewGroupMember = true;
        }

        /// <summary>
        /// Also clears the change list, so HasPropertyChanged reports nothing until the next edit.
        /// </summary>
        internal virtual void MarkClean() {
            base.MarkClean();
            ChangedProperties.Clear();
        }

        /// <summary>
        /// Called after every load and every successful insert, update or Save, resetting the copy,
        /// change-tracking and group-member flags together with CSLA's new and dirty state.
        /// </summary>
        internal virtual void MarkOld()
        {
            base.MarkOld();
            IsCopy = false;
            ChangedProperties.Clear();
            MarkAsExistingGroupMember();
        }
        /// <summary>
        /// The clone gets a new ID, is marked new and IsCopy, and its name gets a suffix. The
        /// source is not changed; the clone's CreatedBy is the current auditing name, and the
        /// clone's LastModified is set to now and used as its Created.
        /// </summary>
        public virtual IEntity Copy() {
            // CSLA clones through serialization, so event subscribers are not carried over, and
            // OnDeserialized rebuilds the can-write rules and the change-event handler on the
            // clone.
            var clone = Clone();
            // A name such as Main becomes Main, then " - ", then the localized Copy text; the
            // setter records the change.
            clone.Name += " - " + Resources.Copy;
            // A fresh ID keeps the clone distinct from the source in Equals, GetHashCode and the
            // database key, and MarkNew makes its next Save an insert.
            clone.SetId( Guid.NewGuid() );
            clone.MarkNew();
            clone.IsCopy = true;
            MarkModifiedBy( clone );
            clone.mLastModified = DateTime.UtcNow;
            clone.CreatedBy = clone.LastModifiedBy;
            clone.Created = clone.LastModified;
            return clone;
        }

        internal void Load() {
            DataPortal.Fetch<T>( new EntityCriteria(ID) );
        }

        internal void LoadExtendedAttributes() {
            // Does nothing unless a subclass supplies criteria; every returned record goes in turn
            // to LoadExtendedAttributesFromResult, and the result is disposed even if loading
            // throws.
            var criteria = GetExtendedAttributesCriteria();
            if( criteria != null ) {
                using( IQueryResult result = DataProviderManager.GetProvider().GetResultFor( criteria ) ) {
                    while( result.NextRecord() ) {
                        LoadExtendedAttributesFromResult( result );
                    }
                }
            }
        }

        public override bool CanReadProperty( string propertyName ) {
            // Every property is readable; no read rules are consulted.
            return true;
        }
        
        public override bool CanWriteProperty( string propertyName ) {
            // A write is allowed only if every global rule and every rule registered under this
            // property's name return true; a name with no rules is writable, and the four audit
            // properties are denied by AddCanWriteRules.
            return CheckRuleFor( true, propertyName ) && CheckRuleFor(propertyName);
        }
        
        public virtual T Reload() {
            // Returns a newly fetched object, or null if the row is gone; this instance is left
            // unchanged.
            return GetByID( ID );
        }

        public override string ToString() {
            return Name;
        }

        public virtual EntityCriteria GetDeleteCriteria() {
            // Carries the ID, IsNew, the static table name, a delete change record and the entity
            // itself; SupportsBatchDelete starts true, so Delete(T) sends it straight to the data
            // portal unless a subclass turns it off.
            return new EntityCriteria( (T)this, EntityDataChangeType.Delete ) { Entity = (T)this };
        }

        public IPropertyInfo GetPropertyInfoByName( string propertyName ) {
            // Compares names ignoring case and returns the first match among distinct names, or
            // null when nothing matches.
            return GetRegisteredProperties().FirstOrDefault( propertyInfo => StringUtil.EqualsIgnoreCase( propertyInfo.Name, propertyName ) );
        }

        public IDictionary<string, IPropertyInfo> GetAllPropertyInfos() {
            // Duplicate names are removed first, so ToDictionary does not throw; the resulting
            // keys are case-sensitive.
            return GetRegisteredProperties().ToDictionary( pi => pi.Name );
        }

        /// <summary>
        /// Equality rests on the ID alone: a stale copy equals the fresh one, two unsaved entities
        /// with Guid.Empty IDs are equal, and any object that is not an Entity&lt;T&gt; of the same
        /// T is unequal.
        /// </summary>
        public override bool Equals( object other ) {
            var entity = other as Entity<T>;
            if( ReferenceEquals( entity, null ) ) {
                return false;
            }
            if( ReferenceEquals( this, entity ) ) {
                return true;
            }
            return entity.ID.Equals( ID );
        }

        public override int GetHashCode() {
            // Follows the same ID that Equals compares, so equal entities hash alike.
            return mId.GetHashCode();
        }

        #region Constructors
        /// <summary>
        /// Every constructor ends in the two-argument one, so the default wrapper, security user,
        /// change events and can-write rules are always set.
        /// </summary>
        protected Entity() : this( mDefaultDbWrapper, mDefaultSecurityUser ) {
        }
        /// <summary>
        /// Sets a known ID and marks the entity as a child without reading any data.
        /// </summary>
        protected Entity( Guid id ) : this() {
            mId = id;
            MarkAsChild();
        }
        protected Entity( IQueryResult result, bool isChild, CultureInfo cultureInfo ) : this() {
            // Sets the current thread's UI culture before loading; the change stays in effect on
            // that thread after the constructor returns.
            Thread.CurrentThread.CurrentUICulture = cultureInfo;
            LoadFromResult( result, isChild );
        }
        protected Entity( IQueryResult result, bool isChild ) : this() {
            LoadFromResult(result, isChild);
        }
        /// <summary>
        /// Overrides of AddCanWriteRules run here, before any subclass constructor body, so they
        /// must not rely on subclass fields set in that body.
        /// </summary>
        protected Entity( IDbWrapper dbWrapper, ISecurityUser securityUser ) {
            // Turning this off later also stops OnPropertyChanged from recording changed names.
            RaisePropertyChangedEvents = true;
            mDbWrapper = dbWrapper;
            mSecurityUser = securityUser;
            mCanWriteRules = new Dictionary<string, List<Rule>>();
            AddCanWriteRules();
        }
        #endregion
        protected virtual Guid GetSiteId() {
            // The base version returns whatever was last stored through SiteRefId's setter,
            // Guid.Empty by default.
            return mSiteRefId;
        }


        protected bool IsChild {
            get { return base.IsChild; }
            // CSLA exposes no setter for the child flag, so its private _isChild field is written
            // by reflection; Save uses this to turn the flag off around the portal call.
            set { TypeUtil.SetFieldValue( typeof( BusinessBase ), this, "_isChild", value ); }
        }

        /// <summary>
        /// Adds the current UTC time under three date column names and false under Auto_Programmed;
        /// AddParamTo prefixes '@', and a key already in the dictionary makes Add throw.
        /// </summary>
        protected virtual void AddRedundantParams( IDictionary<string, object> parameters ) {
            AddParamTo( parameters, "Last_Modified", DateTime.UtcNow );
            AddParamTo( parameters, "Created", DateTime.UtcNow );
            AddParamTo( parameters, "LastModified", DateTime.UtcNow );
            AddParamTo( parameters, "Auto_Programmed", false );
        }

        /// <summary>
        /// Runs after the ID parameter is bound and before the delete command executes; empty by
        /// default.
        /// </summary>
        protected virtual void DeleteCommandPreOp( EntityCriteria aCriteria, IDbCommand aCommand ) {
        }
        /// <summary>
        /// Runs on the open connection after the command and InsertUpdateQueryTryOp, before
        /// LastModified is read back; empty by default.
        /// </summary>
        protected virtual void InsertUpdateQueryPostOp( IDbConnection aConnection ) {
        }

        protected virtual void InsertUpdateQueryPreOp( IDbCommand aCommand, IDbConnection aConnection ) {
            // An override that does not call the base version loses the conversion of null and
            // empty-Guid values to database nulls.
            SetupNullParameters( aCommand );
        }
        protected void SetupNullParameters(IDbCommand command)
        {
            // Guid.Empty counts as null here, so an unset Guid parameter is sent as a database
            // null, not as a Guid value.
            command.Parameters.Cast<IDbDataParameter>()
                .Where(aParam => aParam.Value == null || Guid.Empty.Equals(aParam.Value))
                .ForEach(aParameter => mDbWrapper.SetParamNull(command, aParameter.ParameterName));
        }
        protected virtual void AddCanWriteRules() {
            // CanWriteProperty returns false for these four; the class's own stamping writes them
            // through fields and setters that do not consult CanWriteProperty.
            AddCanWriteRule( Properties.LastModified, CommonRules.Deny );
            AddCanWriteRule( Properties.LastModifiedBy, CommonRules.Deny );
            AddCanWriteRule( Properties.Created, CommonRules.Deny );
            AddCanWriteRule( Properties.CreatedBy, CommonRules.Deny );
        }
        protected void InsertUpdate() {
            // DataPortal_Insert also comes through here, so a new object that is not dirty is
            // marked old without any row being written.
            if (!IsDirty)
            {
                return;
            }
            ExecuteInsertUpdate();
        }
        /// <summary>
        /// Used to override default behavior i.e. command based on Procedureaname 
        /// incase a table doesn't have tje conventional naming.
        /// </summary>
        protected virtual void InsertUpdateQueryTryOp() {
        }

        protected virtual void InsertUpdateCommandSetup(IDbCommand command)
        {
            // The default fills values only for parameters the command already has; an override
            // can add or adjust parameters around the call.
            AddParams(command);
        }
        protected void AddParams(IDbCommand command)
        {
            // Keys are '@' plus the column name and match parameter names ignoring case. A
            // parameter such as @Name gets the entity's Name. A parameter with no entry gets
            // DBNull.
            Dictionary<string, object> paramValueMap = GetParamValueMap();
            foreach (IDbDataParameter lParam in command.Parameters)
            {
                object param;
                lParam.Value = paramValueMap.TryGetValue(lParam.ParameterName, out param) ? param : DBNull.Value;
            }

            // A null user name is stored in the map as null, which would leave the parameter value
            // null rather than DBNull, so these two are set to a database null explicitly when
            // they map to a column.
            if (CreatedBy == null && IsDbProperty(Properties.CreatedBy))
            {
                mDbWrapper.SetParamNull(command, Properties.CreatedBy);
            }
            if (LastModifiedBy == null && IsDbProperty(Properties.LastModifiedBy))
            {
                mDbWrapper.SetParamNull(command, Properties.LastModifiedBy);
            }
        }
        protected virtual IDbCommand InsertUpdateCommand(IDbConnection connection) {
            // One command serves both inserts and updates; the wrapper derives it from the runtime
            // type and the Insert kind.
            return mDbWrapper.CommandFrom(connection, GetType(), CommandTypes.Insert);
        }
        /// <summary>
        /// Lets a subclass add entries to the table that GenerateUniquenessException wraps.
        /// </summary>
        protected virtual void AdditionalConstraintValues(IDictionary constraints) {}
        /// <summary>
        /// Called once per fetched row, right after LoadFromResult, with the original criteria
        /// object.
        /// </summary>
        protected virtual void AdditionalFetches(object criteria) {
        }

        protected void LoadFromResult( IQueryResult queryResult, bool isChild ) {
            // A false isChild leaves the current child flag as it is rather than clearing it.
            if( isChild )     MarkAsChild();
            LoadFromResult( queryResult );
        }

        /// <summary>
        /// Delivers ValidationError, marshalling to another thread when needed; handlers always
        /// receive this entity as sender, whatever sender was passed in.
        /// </summary>
        protected void OnValidationError( object sender, ValidationErrorEventArgs e )
        {
            // Copied to a local so a concurrent remove cannot null the field between the check and
            // the call.
            var handler = mValidationError;
            if (handler != null)
            {
                // ensure synchronized delivery
                var synch = handler.Target as ISynchronizeInvoke;
                // On a multicast delegate, Target is the target of the last subscriber; when it
                // needs marshalling, this method queues itself asynchronously to that thread and
                // returns, and the second run there invokes the whole list.
                if (synch != null && synch.InvokeRequired)
                {
                    // this runs on some other thread (!?!)
                    synch.BeginInvoke(
                        new EventHandler<ValidationErrorEventArgs>(OnValidationError),
                        new object[] { sender, e });
                }
                else
                {
                    // this runs on the UI thread
                    handler.Invoke(this, e);
                }
            }
        }
        /// <summary>
        /// RunLocal makes CSLA run this create on the calling side; the argument must be a boxed
        /// Guid, for example Guid.Empty from Empty or a new Guid from New().
        /// </summary>
        [RunLocal]
        protected virtual void DataPortal_Create(object guid) {
            var newGuid = (Guid)guid;
            SetId( newGuid );
            var whoIsLoggedIn = mSecurityUser.WhoIsLoggedIn();
            CreatedBy = whoIsLoggedIn;
            Created = DateTime.UtcNow;
            LastModifiedBy = whoIsLoggedIn;
            mLastModified = DateTime.UtcNow;
            // Stops data binding's IEditableObject calls from opening CSLA edit levels on the new
            // object.
            DisableIEditableObject = true;
        }

        /// <summary>
        /// Each table named by ConstraintValues costs one stored-procedure call in
        /// GetConstraintValue; AdditionalConstraintValues can then add entries before the exception
        /// is built.
        /// </summary>
        protected virtual UniqueConstraintException GenerateUniquenessException() {
            var constraints = GetConstraintValue( ConstraintValues() );
            AdditionalConstraintValues( constraints );
            return new UniqueConstraintException( constraints );
        }


        protected void LoadFromResult( IQueryResult queryResult ) {
            // Fields are written directly, not through setters, so no change events or dirty
            // marking occur; columns are looked up through the registered property infos of
            // Properties.
            SetId( queryResult.GetField<Guid>( Properties.ID ) );
            mName = queryResult.GetField<string>( Properties.Name );
            mCreated = queryResult.GetField<DateTime>( Properties.Created );
            mCreatedBy = queryResult.GetField<string>( Properties.CreatedBy );
            mLastModified = queryResult.GetField<DateTime>( Properties.LastModified );
            mLastModifiedBy = queryResult.GetField<string>( Properties.LastModifiedBy );
            // Subclass fields are read before MarkOld, so anything they set through setters is
            // still left clean and not new.
            LoadFields( queryResult );
            MarkOld();
            DisableIEditableObject = true;
        }

        protected virtual IDbCommand GetDeleteCommand(IDbConnection connection, EntityCriteria criteria)
        {
            // With criteria, the command is chosen by criteria.ObjectType, which EntityCriteria
            // sets to typeof(T); without criteria, it is chosen by the runtime type.
            return criteria != null
                       ? mDbWrapper.CommandFrom(connection, criteria.ObjectType, CommandTypes.Delete)
                       : mDbWrapper.CommandFrom(connection, GetType(), CommandTypes.Delete);
        }
        protected virtual void SetupDeleteCommand(IDbCommand command, EntityCriteria criteria) {
            // Only the ID is bound by default; a type with a different key overrides this together
            // with CreateWheres.
            mDbWrapper.SetParamValue( command, Properties.ID, criteria.ID );
        }
        protected virtual IList<WhereInfo> CreateWheres( EntityCriteria criteria ) {
            // The default fetch filters on the ID column alone.
            return new List<WhereInfo> {
                                          new WhereInfo( Properties.ID, criteria.ID )
                                      };
        }
        protected override void DataPortal_Fetch(object criteria) {
            IDataProvider lProvider = DataProviderManager.GetProvider();
            // Uses the static TableName when SetTableName filled it, else the virtual
            // GetTableName; all registered properties are requested, and criteria that are not
            // EntityCriteria throw InvalidCastException.
            var dataProviderCriteria = new DataProviderCriteria(GetType(),TableName== string.Empty? GetTableName():TableName, GetAllProperties(), CreateWheres( (EntityCriteria) criteria));
            using (IQueryResult lResult = lProvider.GetResultFor(dataProviderCriteria))
            {
                // Every row is loaded into this same instance, so with several matches the last
                // row wins.
                while (lResult.NextRecord())
                {
                    LoadFromResult(lResult);
                    AdditionalFetches(criteria);
                }
            }
        }

        protected virtual IDictionary<string, IPropertyInfo> GetAllProperties() {
            return Properties.GetAll();
        }

        protected override void DataPortal_Insert() {
            InsertUpdate();
            MarkOld();
        }
        protected override void DataPortal_Update() {
            // Skips the database round trip and leaves the object's state untouched when nothing
            // changed.
            if (!IsDirty) {
                return;
            }
            InsertUpdate();
            MarkOld();
        }
        protected override void DataPortal_Delete(object criteria) {
            // The connection and command are disposed on every path, including when the delete
            // throws.
            using (var connection = mDbWrapper.CreateConnection())
            {
                connection.Open();
                var c = (EntityCriteria) criteria;
                using ( IDbCommand command = GetDeleteCommand( connection, c ) ) {
                    try
                    {
                        // The setting's TimeSpan is truncated to whole seconds, so 90.7 seconds
                        // becomes 90.
                        command.CommandTimeout = (int)Settings.Default.DataPortalDeleteCommandTimeout.TotalSeconds;
                        SetupDeleteCommand(command, c);
                        DeleteCommandPreOp(c, command);
                        var stopwatch = new Stopwatch();
                        stopwatch.Start();
                        command.ExecuteNonQuery();
                        DeleteCommandPostOp(connection);
                        // Notification and alarm evaluation happen only after the delete succeeds;
                        // criteria built from an ID alone carry a null EntityDataChange.
                        GenerateEntityDataChangedEvent(c.EntityDataChange);
                        AlarmingBusinessRules.Evaluate(this);
                    }
                    catch (SqlException e)
                    {
                        // SQL Server error 547 is reported as ForeignKeyException carrying the ID;
                        // any other SqlException is rethrown unchanged.
                        if (e.Number == 547)
                        {
                            throw new ForeignKeyException(c.ID.ToString());
                        }
                        throw;
                    }
                }
            }
        }

        protected virtual void DeleteCommandPostOp(IDbConnection connection)
        {
        }

        /// <summary>
        /// Goes through the static Delete(T), which stamps audit fields and issues a
        /// DataPortal.Delete with this entity's criteria.
        /// </summary>
        protected override void DataPortal_DeleteSelf() {
            Delete( (T)this );
        }

        protected override object GetIdValue()
        {
            // CSLA uses this as the object's identity, so it agrees with Equals.
            return ID;
        }

        protected override void DataPortal_OnDataPortalInvokeComplete( DataPortalEventArgs args ) {
            // When mFetchWithNoResults is set, the object is marked new after the portal call, so
            // a later Save inserts rather than updates.
            if( mFetchWithNoResults ) {
                MarkNew();
            }
            base.DataPortal_OnDataPortalInvokeComplete( args );
        }
        /// <summary>
        /// Tickses to timespan.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        protected static TimeSpan TicksToTimespan(long value) {
            // long.MinValue maps to TimeSpan.MinValue, and every other tick count converts
            // directly; for example, 600000000 ticks gives one minute.
            return value <= Int64.MinValue ? TimeSpan.MinValue : TimeSpan.FromTicks(value); 
        }

        /// <summary>
        /// Converts the date and hour to ticks.
        /// </summary>
        /// <param name="hours">The hours.</param>
        /// <param name="date">The date.</param>
        /// <returns></returns>
        protected static long ConvertDateAndHourToTicks(string hours, DateTime date) {
            // Hour 24 is not a valid time of day, so 24:00 is clamped to 23:59; 07:30 gives the
            // date at 07:30:00 with zero seconds and milliseconds.
            if (hours == "24:00") {
                hours = "23:59";
            }
            // Needs at least two colon-separated numeric parts; a missing colon throws
            // IndexOutOfRangeException and non-numbers throw FormatException.
            var timeLine = hours.Split(':');
            date = date.ChangeTime(Convert.ToInt32(timeLine[0]), Convert.ToInt32(timeLine[1]), 0, 0);
            return date.Ticks;
        }

        /// <summary>
        /// With RaisePropertyChangedEvents off, neither the notification nor the change record
        /// happens; empty names, the conventional signal that everything changed, are never
        /// recorded.
        /// </summary>
        protected override void OnPropertyChanged( string propertyName ) {
            if( RaisePropertyChangedEvents ) {
                base.OnPropertyChanged( propertyName );
                if( !string.IsNullOrEmpty( propertyName ) && !ChangedProperties.Contains( propertyName.ToUpper() ) ) {
                    ChangedProperties.Add( propertyName.ToUpper() );
                }
            }
        }

        /// <summary>
        /// Covers the six base properties with values converted by PropertyConverter.ToDb; a
        /// property without a column name is left out.
        /// </summary>
        protected void GetCommonParams( IDictionary<string, object> parameters ) {
            AddParamTo( parameters, Properties.ID, ID );
            AddParamTo( parameters, Properties.Name, Name );
            AddParamTo( parameters, Properties.Created, Created );
            AddParamTo( parameters, Properties.CreatedBy, CreatedBy );
            AddParamTo( parameters, Properties.LastModified, LastModified );
            AddParamTo( parameters, Properties.LastModifiedBy, LastModifiedBy );
        }

        /// <summary>
        /// Rebuilds the state serialization drops: a fresh change-event handler, the can-write rule
        /// table refilled by AddCanWriteRules, and ListWired false since no ValidationError
        /// handlers remain.
        /// </summary>
        protected override void OnDeserialized( StreamingContext context ) {
            mFilteredEntityChangeHandler = FilteredEntityChangeHandler.Create( null, null );
            ListWired = false;
            mCanWriteRules = new Dictionary<string, List<Rule>>();
            AddCanWriteRules();
        }

        /// <summary>
        /// null means the type has no extended attributes, and LoadExtendedAttributes then does
        /// nothing.
        /// </summary>
        protected virtual DataProviderCriteria GetExtendedAttributesCriteria() {
            return null;
        }

        protected virtual void LoadExtendedAttributesFromResult( IQueryResult queryResult ) {
        }

        /// <summary>
        /// Called from OnAfterSave with the object the data portal returned; empty by default.
        /// </summary>
        protected virtual void SyncCollection( T updatedEnity ) {
        }

        protected bool SetPropertyValue<K>( ref K property, K newValue, params IPropertyInfo[] propertyInfos ) {
            // Maps each property info to its Name and forwards, so Properties.Name becomes "Name".
            return SetPropertyValue( ref property, newValue, propertyInfos.Select( aInfo => aInfo.Name ).ToArray() );
        }

        /// <summary>Sets the field and raises a change for each named property; false when the value is unchanged.</summary>
        protected bool SetPropertyValue<K>( ref K property, K newValue, params string[] propertyNames ) {
            // Uses object.Equals, so value types are boxed and null replaced by null counts as
            // unchanged.
            if ( Equals( property, newValue ) ) {
                return false;
            }
            property = newValue;
            foreach ( var name in propertyNames ) {
                // CSLA's PropertyHasChanged checks rules, marks the object dirty and raises
                // PropertyChanged, which lands in OnPropertyChanged; Invoke runs it on the client
                // synchronization context when one is set.
                Invoke( () => base.PropertyHasChanged( name ) );
            }
            return true;
        }

        protected void PropertyHasChanged( IPropertyInfo propertyInfo ) {
            Invoke( () => base.PropertyHasChanged( propertyInfo.Name ) );
        }

        /// <summary>
        /// Serializable so it can travel through the data portal; every constructor passes
        /// typeof(T) to CriteriaBase, which GetDeleteCommand uses to pick the command.
        /// </summary>
        [Serializable]
        public class EntityCriteria : CriteriaBase 
        {
            /// <summary>
            /// True by default, so Delete(T) sends these criteria directly to DataPortal.Delete.
            /// </summary>
            private bool mSupportsBatchDelete = true;
            public EntityCriteria() : base( typeof( T ) ) {
            }
            /// <param name="id"></param>
            public EntityCriteria(Guid id) : base( typeof( T ) ) {
                ID = id;
            }
            /// <param name="entity"></param>
            /// <param name="changeType"></param>
            public EntityCriteria( T entity, EntityDataChangeType changeType ) : base( typeof( T ) ) {
                // Snapshots the entity's state when the criteria are built; later changes to the
                // entity are not reflected here.
                IsNew = entity.IsNew;
                ID = entity.ID;
                EntityDataChange = Helper.CreateChangeData( entity, changeType, null );
                // Copies the static table name, which is empty unless SetTableName was called for
                // this T.
                TableName = Entity<T>.TableName;
            }
            /// <value>The created by.</value>
            public string CreatedBy { get; set; }
            /// <value>The created on.</value>
            public DateTime CreatedOn { get; set; }
            /// <value>The last modified.</value>
            public DateTime LastModified { get; set; }
            /// <value>The last modified by.</value>
            public string LastModifiedBy { get; set; }
            /// <value>The entity data change.</value>
            public EntityDataChange EntityDataChange { get; set; }
            /// <value>The name of the table.</value>
            public string TableName { get; set; }
            /// <value>The entity.</value>
            public T Entity { get; set; }
            /// <value>The ID.</value>
            public Guid ID { get; set; }
            /// <value>The is new.</value>
            public bool IsNew { get; set; }
            /// <value>The supports batch delete.</value>
            public bool SupportsBatchDelete {
                get { return mSupportsBatchDelete; }
                set { mSupportsBatchDelete = value; }
            }
        }
        /// <summary>
        /// Subclasses read their own columns here; LoadFromResult calls it after the base fields
        /// and before MarkOld.
        /// </summary>
        protected abstract void LoadFields( IQueryResult aQueryResult );
        /// <summary>
        /// Subclasses add their own values; keys already added by GetCommonParams must not be
        /// repeated, because AddParamTo uses Add.
        /// </summary>
        protected abstract void AdditionalParams( IDictionary<string, object> aParams );
        #region Statics
        /// <summary>
        /// Runs once per closed Entity&lt;T&gt;; calling Properties.Initialize forces Properties'
        /// static constructor, so the base properties are registered for this T early.
        /// </summary>
        static Entity() {
            DummySiteId = new Guid( "22222222-2222-2222-2222-222222222222" );
            TableName = string.Empty;
            mDeviceType = DeviceTypes.Miscellaneous;
            Properties.Initialize();
        }

        protected static readonly Guid DummySiteId;

        /// <summary>
        /// Column read by LoadSiteFieldFromResults, written by AddFkSiteFieldParam and matched by
        /// HasSiteAssociation.
        /// </summary>
        internal const string SiteRefIdPropertyFieldName = "FKSite";
        /// <param name="aTableName"></param>
        protected static void SetTableName(string aTableName)
        {
            // TableName is static readonly, so it is written by reflection; the value is shared by
            // every instance of this closed Entity<T> and does not affect Entity<T> of another T.
            SetPublicStaticFieldName("TableName", aTableName);
        }
        public static readonly string TableName;

        /// <summary>
        /// The table of an entity that sets no static TableName; entities that do not call
        /// SetTableName override it.
        /// </summary>
        protected virtual string GetTableName()
        {
            return TableName;
        }
        /// <value>The empty.</value>
        public static T Empty {
            // Runs DataPortal_Create with Guid.Empty, giving an unsaved object with an empty ID;
            // unlike New, no site is assigned, and Properties uses it as its template instance.
            get { return DataPortal.Create<T>( Guid.Empty ); }
        }
        /// <param name="id"></param>
        public static T New( Guid id ) {
            // Runs DataPortal_Create with the given ID and then fills the site when site-based
            // security applies.
            T entity = DataPortal.Create<T>( id );
            AssignSiteIfTenanting( entity );
            return entity;
        }
        /// <param name="entity"></param>
        protected static void AssignSiteIfTenanting( T entity ) {
            // Fills only an empty site, never for Enterprise, and only when the enterprise lookup
            // exists and uses site-based security; any exception is logged and the site stays as
            // it was.
            try {
                if( entity.SiteRefId == Guid.Empty && !( entity is Enterprise ) && LookUpManager.Enterprise != null && LookUpManager.Enterprise.UseSiteBasedSecurity ) {
                    entity.SiteRefId = ClientContext.AssociatedSite;
                }
            } catch( Exception e ) {
                Logger.Log( e, e );
            }
        }

        internal static bool HasSiteAssociation() {
            // True only when a property named exactly SiteRefId (case-sensitive key) is registered
            // and its column is FKSite or the column Employee uses for SiteRefId, compared
            // ignoring case.
            bool lResult = false;
            const string lSiteRefIdPropertyName = "SiteRefId";
            if (Properties.GetAll().ContainsKey(lSiteRefIdPropertyName))
            {
                IPropertyInfo lPropertyInfo = Properties.GetBy(lSiteRefIdPropertyName);
                lResult = lPropertyInfo.FieldName.Equals(SiteRefIdPropertyFieldName,
                                                         StringComparison.
                                                             OrdinalIgnoreCase)
                          || lPropertyInfo.FieldName.Equals(
                              Employee.Properties.SiteRefId.FieldName, StringComparison.OrdinalIgnoreCase);
            }
            return lResult;
        }

        public static T New()
        {
            return New( Guid.NewGuid() );
        }

        /// <param name="fieldName"></param>
        /// <param name="fieldValue"></param>
        private static void SetPublicStaticFieldName(string fieldName, string fieldValue) {
           // A null target addresses the static field.
           TypeUtil.SetFieldValue(typeof(Entity<T>), null, fieldName, fieldValue);
        }
        /// <summary>
        /// Static per closed generic type; the static constructor sets Miscellaneous and subclasses
        /// can assign their own.
        /// </summary>
        protected static DeviceTypes mDeviceType;

        /// <summary>
        /// values[0] lists tables separated by '|', values[1] one field list per table separated by
        /// ':', and an optional values[2] replaces AND. For example, {"A|B", "f1:f2"} calls the
        /// procedure for A with f1 and for B with f2.
        /// </summary>
        private static Hashtable GetConstraintValue(IList<string> values) {
            var exclusiveOperator = "AND";
            var constraints = new Hashtable();
            // There must be at least as many field lists as tables and at least two entries in
            // values; otherwise the indexing throws.
            var tables = values[0].Split('|');
            var fieldNames = values[1].Split(':');
            var count =0;
            foreach (var tableName in tables) {
                if (values.Count == 3) { exclusiveOperator = values[2]; }

                using (var result = SqlDataProvider.GetResultFor(delegate(SqlCommand command) {
                    command.CommandType = CommandType.StoredProcedure;
                    command.CommandText = "proc_GetConstraintError";
                    command.Parameters.AddWithValue("@tableName", tableName);
                    command.Parameters.AddWithValue("@valueList", fieldNames[count++]);
                    command.Parameters.AddWithValue("@exclusive", exclusiveOperator);
                })) {
                    // Only the first record is read; column 12 of each schema row is compared with
                    // the CLR type name to choose GetGuid, GetInt32 or GetString, and a database
                    // null in the column makes that getter throw.
                    var tableSchema = result.GetReader().GetSchemaTable();
                    if (result.NextRecord()) {
                        for (var i = 0; i < tableSchema.Rows.Count; i++) {
                            object value;
                            if (tableSchema.Rows[i].ItemArray[12].ToString() == typeof (Guid).ToString()) { value = result.GetReader().GetGuid(i); }
                            else if (tableSchema.Rows[i].ItemArray[12].ToString() == typeof(Int32).ToString()) 
                            { value = result.GetReader().GetInt32(i); }
                            else { value = result.GetReader().GetString(i); }
                            // A column name reported by more than one table keeps the last value read.
                            constraints[tableSchema.Rows[i].ItemArray[0]] = value;
                        }
                    }
                }
            }
            return constraints;
        }
        private static void MarkModifiedBy(T entity) {
            // Goes through the LastModifiedBy setter, so a different name is recorded as a change
            // and marks the entity dirty.
            var whoIsLogged = ClientContext.AuditingName;
            entity.LastModifiedBy = whoIsLogged;
        }
        #endregion

        #region Property Info
        /// <summary>
        /// Registers the six base properties for this T and caches a name-to-info map of every
        /// property CSLA reports for the type, built from a template instance.
        /// </summary>
        public static class Properties {
            private static Entity<T> local;
            /// <summary>
            /// Created on first use through Empty, which runs a DataPortal create of T, and then
            /// kept for the life of the type.
            /// </summary>
            private static Entity<T> Local {
                get
                {
                    if( local == null ) {
                        lock( sync ) {
                            local = (Entity<T>)Empty;
                        }
                    }
                    return local;
                }
            }
            public static PropertyInfo<DateTime> Created;
            public static PropertyInfo<DateTime> LastModified;
            public static PropertyInfo<string> CreatedBy;
            public static PropertyInfo<string> LastModifiedBy;
            public static PropertyInfo<Guid> ID;
            public static PropertyInfo<string> Name;
            static Properties() {
                // Each base property is registered against typeof(Entity<T>) with a localized
                // label and its column, such as Created to CreatedOn and LastModifiedBy to
                // ModifiedBy; ID has the fixed label ID.
                Created = RegisterProperty<DateTime>(typeof(Entity<T>), new PropertyInfo<DateTime>("Created", Resources.Created, RelationshipTypes.PrivateField) { FieldName = "CreatedOn", FieldType = typeof( DateTime ) });
                LastModified = RegisterProperty<DateTime>(typeof(Entity<T>), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, RelationshipTypes.PrivateField) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
                CreatedBy = RegisterProperty<string>(typeof(Entity<T>), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, RelationshipTypes.PrivateField) { FieldName = "CreatedBy", FieldType = typeof(string) });
                LastModifiedBy = RegisterProperty<string>(typeof(Entity<T>), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, RelationshipTypes.PrivateField) { FieldName = "ModifiedBy", FieldType = typeof(string) });
                ID = RegisterProperty<Guid>(typeof(Entity<T>), new PropertyInfo<Guid>("ID", "ID", RelationshipTypes.PrivateField) { FieldName = "Pkey",     FieldType=typeof(Guid)});
                Name = RegisterProperty<string>(typeof(Entity<T>), new PropertyInfo<string>("Name", Resources.Name, RelationshipTypes.PrivateField) { FieldName = "Name", FieldType = typeof(string) });
            }
            /// <summary>
            /// Gets the by.
            /// </summary>
            /// <param name="propertyName">Name of the property.</param>
            /// <returns></returns>
            public static IPropertyInfo GetBy(string propertyName) {
                // Case-sensitive lookup; an unregistered name throws KeyNotFoundException.
                return GetAll()[propertyName];
            }

            private static IDictionary<string, IPropertyInfo> mPropertyMap;
            /// <summary>
            /// sync guards creation of the template instance, and mLocker guards building the
            /// property map.
            /// </summary>
            private static readonly object sync = new object();
            private static readonly object mLocker = new object();

            /// <summary>
            /// Built once under mLocker and then returned as the same shared dictionary; if a name
            /// is registered twice, the later entry wins. The first call can trigger a DataPortal
            /// create through Local.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll() {
                lock (mLocker)
                {
                    if (mPropertyMap == null)
                    {
                        mPropertyMap = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                                                                                 {
                                                                                         mPropertyMap[
                                                                                             aInfo.Name] =
                                                                                             aInfo;
                                                                                 });
                    }
                    return mPropertyMap;
                }
            }

            /// <summary>
            /// Its body is empty; calling it makes the runtime run Properties' static constructor
            /// first.
            /// </summary>
            internal static void Initialize() { }
        }
        #endregion

        #region Rules

        /// <summary>
        /// Keyed by property name, plus the GlobalCanWriteRules key for rules that apply to every
        /// property; not serialized, so the constructor and OnDeserialized rebuild it.
        /// </summary>
        [NonSerialized]
        [NotUndoable]
        private Dictionary<string, List<Rule>> mCanWriteRules;

        private const string mGlobaCanWriteRules = "GlobalCanWriteRules";


        /// <param name="propertyName"></param>
        /// <param name="rule"></param>
        private void AddCanWriteRule(string propertyName, Rule rule) {
            // Rules only accumulate; adding the same handler twice makes it run twice, and nothing
            // removes rules.
            if (!mCanWriteRules.ContainsKey(propertyName)) {
                mCanWriteRules.Add(propertyName, new List<Rule>());
            }
            mCanWriteRules[propertyName].Add(rule);
        }
        /// <param name="ruleHandler"></param>
        public void AddCanWriteRule( RuleHandler<T,RuleArgs> ruleHandler ) {
            // Stored under the global key, so CanWriteProperty checks it for every property.
            AddCanWriteRule( mGlobaCanWriteRules, ruleHandler );
        }
        /// <param name="property"></param>
        /// <param name="ruleHandler"></param>
        public void AddCanWriteRule(IPropertyInfo property, RuleHandler<T,RuleArgs> ruleHandler ) {
            // The rule binds this instance as its target, so the handler receives the entity
            // itself.
            AddCanWriteRule( property.Name, new Rule( ruleHandler , (T)this ) );
        }

        /// <param name="propertyName"></param>
        /// <param name="ruleHandler"></param>
        public void AddCanWriteRule( string propertyName, RuleHandler<T,RuleArgs> ruleHandler ) {
            AddCanWriteRule(propertyName, new Rule(ruleHandler, (T)this));
        }
        /// <param name="propertyName"></param>
        /// <param name="ruleHandler"></param>
        /// <param name="args"></param>
        public void AddCanWriteRule( string propertyName, RuleHandler<T,RuleArgs> ruleHandler,RuleArgs args ) {
            AddCanWriteRule( propertyName, new Rule( ruleHandler, (T)this ) );
        }
        /// <param name="globalProperty"></param>
        /// <param name="property"></param>
        private bool CheckRuleFor(bool globalProperty, string property) {
            // Picks the global list or the property's list. A missing list allows the write;
            // otherwise All stops at the first rule returning false. Global rules also get
            // RuleArgs naming the property being checked, so checking Name runs them with
            // RuleArgs("Name").
            string rulesKey = globalProperty ? mGlobaCanWriteRules : property;
            return !mCanWriteRules.ContainsKey(rulesKey) || mCanWriteRules[rulesKey].All(lRule => lRule.Evaluate(new RuleArgs(property)));
        }

        /// <summary>
        /// Pairs a handler with the entity it was registered on, so Evaluate needs only the
        /// RuleArgs.
        /// </summary>
        private class Rule {
            private readonly RuleHandler<T,RuleArgs> mHandler;
            private readonly T mTarget;
            public Rule(RuleHandler<T,RuleArgs> ruleHandler, T target) {
                mHandler = ruleHandler;
                mTarget = target;
            }
            public bool Evaluate(RuleArgs args) {
                return mHandler(mTarget, args);
            }
        }
        /// <param name="propertyName"></param>
        private bool CheckRuleFor(string propertyName) {
            return CheckRuleFor(false, propertyName);
        }

        #endregion

        #region EntityUtils

        #region Enumeration Check
        /// <value>The constraint values.</value>
        protected abstract string[] ConstraintValues();
        #endregion

        /// <param name="connection"></param>
        private void VerifyEntityIsRecent(IDbConnection connection)
        {
            // If the row's time is later than this copy's (row 10:05, copy 10:00), another save
            // happened since this copy was loaded, so a system message is logged and
            // StaleBusinessObjectException is thrown. Equal times pass. When no value can be read,
            // only a warning is logged and the save goes ahead.
            var lastModifiedByEntityDB = GetCurrentSqlLastModified(connection);
            if (lastModifiedByEntityDB.HasValue)
            {
                var entityLastModifiedFromDB = lastModifiedByEntityDB.Value;
                if (LastModified < entityLastModifiedFromDB)
                {
                    var systemMessage = new ZenvafenSystemMessage(Resources.CFG0050Title,
                                                             Resources.CFG0050Message,
                                                             string.Format("{0} {1} Client Time {2} < Server Time: {3}", GetType().Name,
                                                                             Resources
                                                                                 .
                                                                                 CFG0050Details,
                                                                             LastModified,
                                                                             entityLastModifiedFromDB), Level.Error);
                    systemMessage.Log();
                    var exception = new StaleBusinessObjectException(systemMessage.ToString());
                    exception.SetFriendlyErrorMessage(exception.ToString());
                    throw exception;
                }
            }
            else
            {
                Logger.Log(Level.Warning, string.Format("{0} does not have a LastModified to compare or it's null", GetType()));
            }
        }

        /// <summary>
        /// The connection is opened here and shared by the stale check, the command, the hooks and
        /// the LastModified read-back, then disposed on every path.
        /// </summary>
        private void ExecuteInsertUpdate() {
            using (var connection = mDbWrapper.CreateConnection())
            {
                connection.Open();
                // The stale check runs only for existing rows, never for Enterprise, and only when
                // both the EnforceOverwritePreventionPolicy setting and VerifyOverwriteForEntity
                // allow it.
                if (!IsNew && !(this is Enterprise) && Settings.Default.EnforceOverwritePreventionPolicy && VerifyOverwriteForEntity)
                {
                    VerifyEntityIsRecent(connection); //Checking If Time on DB is More Recent than Local TIME=> Another Client has UPdated this.
                }

                using (var lCommand = InsertUpdateCommand(connection))
                {
                    try
                    {
                        // The setting's TimeSpan is truncated to whole seconds before being used
                        // as the command timeout.
                        lCommand.CommandTimeout = (int)Settings.Default.DataPortalInsertUpdateCommandTimeout.TotalSeconds;
                        // Parameters are filled, then null and empty-Guid values become database
                        // nulls, then LastModified is stamped, and only then does the post-stamp
                        // hook run. The command therefore still carries the LastModified from
                        // before MarkModifiedLast unless that hook updates it.
                        InsertUpdateCommandSetup(lCommand);
                        InsertUpdateQueryPreOp(lCommand, connection);
                        MarkModifiedLast();
                        InsertUpdateQueryPreOpPostMarkModified(lCommand, connection);
                        lCommand.ExecuteNonQuery();
                        InsertUpdateQueryTryOp();
                        InsertUpdateQueryPostOp(connection);
                        // Reading the stored value back keeps this object's time equal to the
                        // database's, so later stale checks compare like with like; local UTC now
                        // is used when nothing can be read.
                        var sqlServerGeneratedLastModifiedDate = GetCurrentSqlLastModified(connection);
                        mLastModified = sqlServerGeneratedLastModifiedDate.HasValue ? sqlServerGeneratedLastModifiedDate.Value : DateTime.UtcNow;
                        // Raised while IsNew still shows the state before the write, so inserts
                        // report Add and updates report Edit; MarkOld runs afterwards in
                        // DataPortal_Insert/Update.
                        GeneratedEntityChangedEvent();
                        AlarmingBusinessRules.Evaluate(this);
                    }
                    catch (SqlException valE)
                    {
                        // SQL errors that FromSqlException recognises become ConfigException; when
                        // it returns null, the SqlException is rethrown unchanged.
                        var configException = ConfigException.FromSqlException(valE, this);
                        if (configException != null)
                        {
                            throw configException;
                        }
                        throw;
                    }
                }
            }
        }

        /// <param name="connection"></param>
        private DateTime? GetCurrentSqlLastModified(IDbConnection connection)
        {
            // Returns null when the LastModified property has no column, or when the query yields
            // no row, a database null or a non-DateTime value.
            if (!SupportsLastModified())
            {
                return null;
            }
            using (var command = connection.CreateCommand())
            {
                command.CommandType = CommandType.Text;
                command.CommandText = string.Format("select {0} from {1} where {2}", Properties.LastModified.FieldName,
                                                    (TableName == string.Empty) ? GetTableName() : TableName, GetSqlWhereEntityMatch());
                var commandExecuted = command.ExecuteScalar();
                return commandExecuted is DateTime ? (DateTime?)commandExecuted : null;
            }
        }

        /// <param name="rule1"></param>
        /// <param name="rule2"></param>
        private static int BySeverityAndPriority( BrokenRule rule1, BrokenRule rule2 ) {
            // Sorts ascending by Severity, then by Priority, so with CSLA's RuleSeverity order,
            // errors come before warnings and information, and within one severity the lower
            // Priority comes first.
            return rule1.Severity == rule2.Severity ? rule1.Priority.CompareTo( rule2.Priority ) : rule1.Severity.CompareTo( rule2.Severity );
        }
        private Dictionary<string, object> GetParamValueMap() {
            // Keys compare ignoring case under the current culture, so @name and @Name find the
            // same value in AddParams.
            var result = new Dictionary<string, object>( StringComparer.CurrentCultureIgnoreCase );
            GetCommonParams( result );
            AdditionalParams(result);
            return result;
        }

        /// <summary>
        /// Reset notifications are ignored; any other change reports the first prioritized broken
        /// rule, or null once the list is empty, and exceptions from handlers are caught and
        /// dropped here.
        /// </summary>
        private void BrokenRulesCollectionListChanged( object sender, ListChangedEventArgs args ) {
            try {
                if( args.ListChangedType != ListChangedType.Reset ) {
                    OnValidationError( this, new ValidationErrorEventArgs( this, PrioritizedBrokenRules.FirstOrDefault() ) );
                }
            } catch( Exception ) {
            }
        }

        /// <summary>
        /// Subscribes at most once, however many ValidationError handlers are added.
        /// </summary>
        private void WireListChangedEvent() {
            if( !ListWired ) {
                BrokenRulesCollection.ListChanged += BrokenRulesCollectionListChanged;
            }
            ListWired = true;
        }

        /// <summary>
        /// Called when the last ValidationError handler is removed; detaches only if attached.
        /// </summary>
        private void UnWireListChangedEvent() {
            if( ListWired ) {
                BrokenRulesCollection.ListChanged -= BrokenRulesCollectionListChanged;
            }
            ListWired = false;
        }

        private bool IsDbProperty( IPropertyInfo propertyInfo ) {
            // True when the property's column name is non-empty; a name missing from
            // GetAllProperties throws KeyNotFoundException.
            return !string.IsNullOrEmpty( GetAllProperties()[propertyInfo.Name].FieldName );
        }

        /// <param name="parameters"></param>
        protected static void AddParamTo( IDictionary<string, object> parameters, IPropertyInfo propertyInfo, object value ) {
            // Converts the value with PropertyConverter.ToDb and keys it by the property's column
            // name, not its CLR name.
            AddParamTo( parameters, propertyInfo.FieldName, PropertyConverter.GetInstance().ToDb( propertyInfo , value));
        }
        /// <param name="parameters"></param>
        /// <param name="fieldName"></param>
        /// <param name="value"></param>
        protected static void AddParamTo( IDictionary<string, object> parameters, string fieldName, object value ) {
            // Null or empty field names are skipped, so ("Name", x) adds @Name while ("", x) adds
            // nothing; a repeated name makes Add throw.
            if( !string.IsNullOrEmpty( fieldName ) ) {
                parameters.Add( "@" + fieldName, value );
            }
        }
        #endregion

        #region Events for DataChanged

        protected virtual void GeneratedEntityChangedEvent() {
            // Reports this entity as added or edited according to IsNew at the time of the call.
            Enterprise.NotifyEntityChanged( this as T, IsNew ? EntityDataChangeType.Add : EntityDataChangeType.Edit );
        }

        /// <param name="entityDataChange"></param>
        protected virtual void GenerateEntityDataChangedEvent(EntityDataChange entityDataChange){
            // The delete path passes the change record built into the criteria, which may be null
            // for criteria built from an ID alone.
            Enterprise.NotifyEntityChanged( entityDataChange );
        }
        #endregion

        /// <param name="action"></param>
        protected void Invoke(Action action) {
            // With a client context, Send runs the action synchronously on that context and the
            // caller waits for it; without one, the action runs inline on the current thread.
            if (ClientContext.Context != null) {
                ClientContext.Context.Send(delegate { action.Invoke(); }, this);
            }
            else {
                action.Invoke();
            }
        }

        /// <param name="command"></param>
        /// <param name="connection"></param>
        protected virtual void InsertUpdateQueryPreOpPostMarkModified(IDbCommand command, IDbConnection connection) {
            //Just A Placeholder!
        }
        /// <summary>
        /// Overridable so a type whose table has no modified-time column can opt out of the stale
        /// check and the read-back.
        /// </summary>
        protected virtual bool SupportsLastModified() {
            return !string.IsNullOrEmpty(Properties.LastModified.FieldName);
        }

        protected virtual string GetSqlWhereEntityMatch()
        {
            // Produces text such as Pkey = '<ID in hyphenated form>' for
            // GetCurrentSqlLastModified; a type whose ID property has no column throws
            // InvalidOperationException.
            var fieldName = Properties.ID.FieldName;
            if (string.IsNullOrEmpty(fieldName))
            {
                throw new InvalidOperationException(string.Format("No ID field for entities of type {0}", GetType()));
            }
            return string.Format("{0} = '{1}'", fieldName, ID);
        }

        /// <summary>
        /// Loads the site field from results.
        /// </summary>
        /// <param name="queryResult">The query result.</param>
        protected void LoadSiteFieldFromResults(IQueryResult queryResult)
        {
            // Reads the FKSite column and writes through the SiteRefId setter, which stores
            // mSiteRefId directly without notification.
            SiteRefId = queryResult.GetField<Guid>(SiteRefIdPropertyFieldName);
        }
        #region IEntity Members



        UniqueConstraintException IEntity.GenerateUniquenessException()
        {
            return GenerateUniquenessException();
        }

        IEntity IEntity.Reload()
        {
            return Reload();
        }
        #endregion

        #region MetaInfo
        private IEnumerable<IPropertyInfo> GetRegisteredProperties() {
            // Keeps one entry per property name, so types registering a name at more than one
            // level appear once.
            return FieldManager.GetRegisteredProperties().Distinct(info => info.Name);
        }
        /// <param name="propertyInfo"></param>
        public object GetPropertyValue( IPropertyInfo propertyInfo ) {
            // Reads the CLR property by name through reflection, so getters that derive their
            // value, such as SiteRefId, run.
            return TypeUtil.GetPropertyValue( GetType(), this, propertyInfo.Name );
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Sets the id.
        /// </summary>
        /// <param name="id">The id.</param>
        protected internal void SetId( Guid id ) {
            // Writes the ID without notification or dirty marking; Equals and GetHashCode follow
            // the new value at once.
            mId = id;
        }

        /// <summary>
        /// Set once by the constructor; all connections and commands for insert, update and delete
        /// come from it.
        /// </summary>
        protected readonly IDbWrapper mDbWrapper;

        [NonSerialized]
        protected bool mFetchWithNoResults;


        #endregion

        /// <param name="parameters"></param>
        protected void AddFkSiteFieldParam( IDictionary<string, object> parameters ) {
            // Adds @FKSite with the value from the virtual GetSiteId, unconverted by
            // PropertyConverter.
            AddParamTo( parameters, SiteRefIdPropertyFieldName, SiteRefId );
        }
    }
}
