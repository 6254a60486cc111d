/*
 * Maps rows of the dbo.tblConfig_Region table to a LINQ to SQL entity that can also be sent
 * through DataContract serialization. Each scalar setter compares the new value with the stored
 * one and, only when they differ, raises PropertyChanging before the write and PropertyChanged
 * after it, so a change tracker can record the old state first. The one-to-many country collection
 * is an EntitySet whose attach and detach callbacks set or clear each country's back-reference to
 * this region. Serialization callbacks toggle a flag so that a country set that was never loaded
 * is written as absent rather than loaded, and deserialization rebuilds the EntitySet because the
 * serializer does not run the constructor.
 */
namespace jaltaRen.Ivr.Common.DataContracts
{
    using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Runtime.Serialization;


    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConfig_Region")]
    [DataContract]
    public class tblConfig_Region : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// A single shared instance with an empty property name, reused by every
        /// SendPropertyChanging call, so a PropertyChanging handler cannot tell which property is
        /// about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private System.Guid _Pkey;
        
        private string _Name;

        private System.DateTime _CreatedOn;
        
        private string _CreatedBy;

        private System.DateTime _ModifiedOn;
        
        private string _ModifiedBy;
        
        private System.Nullable<System.Guid> _CreatedByClientId;

        private System.Nullable<System.Guid> _ModifiedByClientId;
        
        /// <summary>
        /// Per the association mapping below, this holds the countries whose FKRegion equals this
        /// region's Pkey; it is created in Initialize and is non-null after construction or
        /// deserialization.
        /// </summary>
        private EntitySet<tblConfig_Country> _tblConfig_Countries;

				/// <summary>
				/// True only between OnSerializing and OnSerialized; read solely by the
				/// tblConfig_Countries getter.
				/// </summary>
				private bool serializing;

        public tblConfig_Region()
        {
            // Without this the EntitySet field stays null and both accessors of
            // tblConfig_Countries would throw.
            this.Initialize();
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pkey", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
        [DataMember(Order = 1)]
        public System.Guid Pkey
        {
            get
            {
                return this._Pkey;
            }
            set
            {
                // Assigning the current value raises no events; for example, setting Pkey to the
                // Guid it already holds leaves listeners untouched.
                if ((this._Pkey != value))
                {
                    // Raised before the field changes so a listener still observes the old value.
                    this.SendPropertyChanging();
                    this._Pkey = value;
                    this.SendPropertyChanged("Pkey");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
        [DataMember(Order = 2)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                if ((this._Name != value))
                {
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedOn", DbType="DateTime NOT NULL")]
        [DataMember(Order = 3)]
        public System.DateTime CreatedOn
        {
            get
            {
                return this._CreatedOn;
            }
            set
            {
                if ((this._CreatedOn != value))
                {
                    this.SendPropertyChanging();
                    this._CreatedOn = value;
                    this.SendPropertyChanged("CreatedOn");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="NVarChar(50)")]
        [DataMember(Order = 4)]
        public string CreatedBy
        {
            get
            {
                return this._CreatedBy;
            }
            set
            {
                if ((this._CreatedBy != value))
                {
                    this.SendPropertyChanging();
                    this._CreatedBy = value;
                    this.SendPropertyChanged("CreatedBy");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedOn", DbType="DateTime NOT NULL")]
        [DataMember(Order = 5)]
        public System.DateTime ModifiedOn
        {
            get
            {
                return this._ModifiedOn;
            }
            set
            {
                if ((this._ModifiedOn != value))
                {
                    this.SendPropertyChanging();
                    this._ModifiedOn = value;
                    this.SendPropertyChanged("ModifiedOn");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedBy", DbType="NVarChar(50)")]
        [DataMember(Order = 6)]
        public string ModifiedBy
        {
            get
            {
                return this._ModifiedBy;
            }
            set
            {
                if ((this._ModifiedBy != value))
                {
                    this.SendPropertyChanging();
                    this._ModifiedBy = value;
                    this.SendPropertyChanged("ModifiedBy");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedByClientId", DbType="UniqueIdentifier")]
        [DataMember(Order = 7)]
        public System.Nullable<System.Guid> CreatedByClientId
        {
            get
            {
                return this._CreatedByClientId;
            }
            set
            {
                // The lifted != treats two nulls as equal and null versus any Guid as different,
                // so changing from null to a value, or back, raises both events.
                if ((this._CreatedByClientId != value))
                {
                    this.SendPropertyChanging();
                    this._CreatedByClientId = value;
                    this.SendPropertyChanged("CreatedByClientId");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedByClientId", DbType="UniqueIdentifier")]
        [DataMember(Order = 8)]
        public System.Nullable<System.Guid> ModifiedByClientId
        {
            get
            {
                return this._ModifiedByClientId;
            }
            set
            {
                if ((this._ModifiedByClientId != value))
                {
                    this.SendPropertyChanging();
                    this._ModifiedByClientId = value;
                    this.SendPropertyChanged("ModifiedByClientId");
                }
            }
        }
        
        /// <summary>
        /// EmitDefaultValue=false works with the getter: when it returns null during serialization,
        /// the member is omitted from the output instead of written as an empty list.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConfig_Region_tblConfig_Country", Storage="_tblConfig_Countries", ThisKey="Pkey", OtherKey="FKRegion")]
        [DataMember(Order = 9, EmitDefaultValue = false)]
        public EntitySet<tblConfig_Country> tblConfig_Countries
        {
            get
            {
				// While serializing, a set that has neither been loaded nor assigned yields null,
				// so the serializer does not enumerate it and trigger a deferred database load;
				// outside serialization the set itself is returned.
				if (this.serializing && !this._tblConfig_Countries.HasLoadedOrAssignedValues)             
                	return null;
                return this._tblConfig_Countries;
            }
            set
            {
                // Copies the given entities into the existing set instead of replacing the field,
                // so the attach and detach callbacks wired in Initialize stay in effect.
                this._tblConfig_Countries.Assign(value);
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // The null check means no event args are touched when nobody has subscribed.
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        
        /// <summary>
        /// Invoked by the EntitySet when a country is added; signals a pending change on this
        /// region, then points the country's tblConfig_Region at this instance so both sides of the
        /// association agree.
        /// </summary>
        private void attach_tblConfig_Countries(tblConfig_Country entity)
        {
            this.SendPropertyChanging();
            entity.tblConfig_Region = this;
        }
        
        /// <summary>
        /// Invoked when a country is removed from the set; clears the country's back-reference so
        /// it no longer points at this region.
        /// </summary>
        private void detach_tblConfig_Countries(tblConfig_Country entity)
        {
            this.SendPropertyChanging();
            entity.tblConfig_Region = null;
        }



        private void Initialize()
        {
        // Called from both the constructor and OnDeserializing, so any setup needed before the
        // collection is used must live here.
        this._tblConfig_Countries = new EntitySet<tblConfig_Country>(new Action<tblConfig_Country>(this.attach_tblConfig_Countries), new Action<tblConfig_Country>(this.detach_tblConfig_Countries));
        }

        [OnDeserializing, EditorBrowsable(EditorBrowsableState.Never)]
        public void OnDeserializing(StreamingContext context)
        {
            // DataContract deserialization creates the object without running its constructor, so
            // the EntitySet must be built here before the collection member is populated.
            this.Initialize();
        }

        [OnSerializing, EditorBrowsable(EditorBrowsableState.Never)]
        public void OnSerializing(StreamingContext context)
        {
            // Makes the tblConfig_Countries getter suppress unloaded sets for the duration of this
            // serialization.
            this.serializing = true;
        }

        [OnSerialized, EditorBrowsable(EditorBrowsableState.Never)]
        public void OnSerialized(StreamingContext context)
        {
            // Resets the flag so normal access to tblConfig_Countries returns the set again after
            // serialization completes.
            this.serializing = false;
        }

    }

}
