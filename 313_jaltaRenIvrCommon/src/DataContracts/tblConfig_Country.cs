namespace jaltaRen.Ivr.Common.DataContracts
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Runtime.Serialization;

    /// <summary>
    /// A country row (tblConfig_Country), the many side of tblConfig_Region.tblConfig_Countries:
    /// its key and the region it belongs to (FKRegion).
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblConfig_Country")]
    [DataContract]
    public class tblConfig_Country : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private System.Guid _Pkey;

        private System.Guid _FKRegion;

        private EntityRef<tblConfig_Region> _tblConfig_Region;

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
                if ((this._Pkey != value))
                {
                    this.SendPropertyChanging();
                    this._Pkey = value;
                    this.SendPropertyChanged("Pkey");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FKRegion", DbType="UniqueIdentifier NOT NULL")]
        [DataMember(Order = 2)]
        public System.Guid FKRegion
        {
            get
            {
                return this._FKRegion;
            }
            set
            {
                if ((this._FKRegion != value))
                {
                    // The key follows the region once one is loaded or assigned.
                    if (this._tblConfig_Region.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._FKRegion = value;
                    this.SendPropertyChanged("FKRegion");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="tblConfig_Region_tblConfig_Country", Storage="_tblConfig_Region", ThisKey="FKRegion", OtherKey="Pkey", IsForeignKey=true)]
        public tblConfig_Region tblConfig_Region
        {
            get
            {
                return this._tblConfig_Region.Entity;
            }
            set
            {
                tblConfig_Region previousValue = this._tblConfig_Region.Entity;
                if (((previousValue != value)
                            || (this._tblConfig_Region.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // Cleared before Remove, so the region's detach finds no change when it
                        // sets this property back to null.
                        this._tblConfig_Region.Entity = null;
                        previousValue.tblConfig_Countries.Remove(this);
                    }
                    this._tblConfig_Region.Entity = value;
                    if ((value != null))
                    {
                        value.tblConfig_Countries.Add(this);
                        this._FKRegion = value.Pkey;
                    }
                    else
                    {
                        this._FKRegion = default(System.Guid);
                    }
                    this.SendPropertyChanged("tblConfig_Region");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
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
    }
}
