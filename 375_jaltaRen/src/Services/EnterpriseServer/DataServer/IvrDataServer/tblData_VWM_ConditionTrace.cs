/*
 * LINQ to SQL entity in which each instance stands for one row of dbo.tblData_VWM_ConditionTrace,
 * with one property per column. Every setter follows the same pattern. If the new value differs
 * from the stored one, it raises PropertyChanging, writes the backing field and then raises
 * PropertyChanged with the property's name. Implementing INotifyPropertyChanging lets a
 * DataContext's change tracker learn that an entity is about to be edited, instead of keeping a
 * copy of every loaded entity to compare later. Assigning a value equal to the current one raises
 * nothing, so the row is not marked as changed.
 */
namespace jaltaRen.Services.EnterpriseServer.DataServer.IvrDataServer
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// The Table attribute binds the class to this table, so a DataContext can query, insert and
    /// update rows of it through this type.
    /// </summary>
    [Table(Name="dbo.tblData_VWM_ConditionTrace")]
    public class tblData_VWM_ConditionTrace : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name is reused for every PropertyChanging
        /// notification, so no allocation happens per change; listeners cannot tell from it which
        /// property is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Each backing field is named in a Column attribute's Storage, so LINQ to SQL reads and
        /// writes these fields directly when loading or saving, bypassing the setters and raising
        /// no change events.
        /// </summary>
        private long _Pkey;
        private int _DateKey;
        private int _TimeKey;
        private string _ConditionActivityFriendlyName;
        private string _ConditionActivitySystemName;
        private string _BranchSystemName;
        private string _BranchFriendlyName;
        private string _BranchResult;
        private int _Duration;
        private Guid _FKCallflow;
        private int _IsRepeat;
        private int _IsTerminatedInCondition;

        /// <summary>
        /// LINQ to SQL needs a public parameterless constructor to create instances when it
        /// materializes query results.
        /// </summary>
        public tblData_VWM_ConditionTrace()
        {
        }

        /// <summary>
        /// Pkey is an identity column generated by the database. IsDbGenerated keeps a client-set
        /// value out of the INSERT, and AutoSync.OnInsert reads the generated key back into _Pkey
        /// after the insert is submitted.
        /// </summary>
        [Column(Storage="_Pkey", AutoSync=AutoSync.OnInsert, DbType="BigInt NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public long Pkey
        {
            get
            {
                return this._Pkey;
            }
            set
            {
                // The equality check keeps a repeated assignment from raising events; without it,
                // every set would notify listeners and could mark an unchanged row as modified.
                if (this._Pkey != value)
                {
                    // Raising PropertyChanging before the field is written lets listeners capture
                    // the old value. PropertyChanged comes after the write, so its listeners read
                    // the new one.
                    this.SendPropertyChanging();
                    this._Pkey = value;
                    this.SendPropertyChanged("Pkey");
                }
            }
        }
        
        /// <summary>
        /// DateKey and TimeKey are mapped as Int NOT NULL, so they always hold a value, defaulting
        /// to 0 on a new instance until assigned.
        /// </summary>
        [Column(Storage="_DateKey", DbType="Int NOT NULL")]
        public int DateKey
        {
            get
            {
                return this._DateKey;
            }
            set
            {
                if (this._DateKey != value)
                {
                    this.SendPropertyChanging();
                    this._DateKey = value;
                    this.SendPropertyChanged("DateKey");
                }
            }
        }
        
        [Column(Storage="_TimeKey", DbType="Int NOT NULL")]
        public int TimeKey
        {
            get
            {
                return this._TimeKey;
            }
            set
            {
                if (this._TimeKey != value)
                {
                    this.SendPropertyChanging();
                    this._TimeKey = value;
                    this.SendPropertyChanged("TimeKey");
                }
            }
        }
        
        /// <summary>
        /// VarChar(255) without NOT NULL, so a null property value is stored as a database NULL;
        /// nothing here checks the 255-character length.
        /// </summary>
        [Column(Storage="_ConditionActivityFriendlyName", DbType="VarChar(255)")]
        public string ConditionActivityFriendlyName
        {
            get
            {
                return this._ConditionActivityFriendlyName;
            }
            set
            {
                // For strings, != compares contents rather than references, so assigning an equal
                // string from a different instance, or null over null, raises no events.
                if (this._ConditionActivityFriendlyName != value)
                {
                    this.SendPropertyChanging();
                    this._ConditionActivityFriendlyName = value;
                    this.SendPropertyChanged("ConditionActivityFriendlyName");
                }
            }
        }
        
        [Column(Storage="_ConditionActivitySystemName", DbType="VarChar(255)")]
        public string ConditionActivitySystemName
        {
            get
            {
                return this._ConditionActivitySystemName;
            }
            set
            {
                if (this._ConditionActivitySystemName != value)
                {
                    this.SendPropertyChanging();
                    this._ConditionActivitySystemName = value;
                    this.SendPropertyChanged("ConditionActivitySystemName");
                }
            }
        }
        
        [Column(Storage="_BranchSystemName", DbType="VarChar(255)")]
        public string BranchSystemName
        {
            get
            {
                return this._BranchSystemName;
            }
            set
            {
                if (this._BranchSystemName != value)
                {
                    this.SendPropertyChanging();
                    this._BranchSystemName = value;
                    this.SendPropertyChanged("BranchSystemName");
                }
            }
        }
        
        [Column(Storage="_BranchFriendlyName", DbType="VarChar(255)")]
        public string BranchFriendlyName
        {
            get
            {
                return this._BranchFriendlyName;
            }
            set
            {
                if (this._BranchFriendlyName != value)
                {
                    this.SendPropertyChanging();
                    this._BranchFriendlyName = value;
                    this.SendPropertyChanged("BranchFriendlyName");
                }
            }
        }
        
        [Column(Storage="_BranchResult", DbType="VarChar(255)")]
        public string BranchResult
        {
            get
            {
                return this._BranchResult;
            }
            set
            {
                if (this._BranchResult != value)
                {
                    this.SendPropertyChanging();
                    this._BranchResult = value;
                    this.SendPropertyChanged("BranchResult");
                }
            }
        }
        
        [Column(Storage="_Duration", DbType="Int NOT NULL")]
        public int Duration
        {
            get
            {
                return this._Duration;
            }
            set
            {
                if (this._Duration != value)
                {
                    this.SendPropertyChanging();
                    this._Duration = value;
                    this.SendPropertyChanged("Duration");
                }
            }
        }
        
        [Column(Storage="_FKCallflow", DbType="UniqueIdentifier NOT NULL")]
        public Guid FKCallflow
        {
            get
            {
                return this._FKCallflow;
            }
            set
            {
                if (this._FKCallflow != value)
                {
                    this.SendPropertyChanging();
                    this._FKCallflow = value;
                    this.SendPropertyChanged("FKCallflow");
                }
            }
        }
        
        /// <summary>
        /// IsRepeat and IsTerminatedInCondition are stored as Int columns and exposed as int, not
        /// bool, so any integer passes through unchanged.
        /// </summary>
        [Column(Storage="_IsRepeat", DbType="Int NOT NULL")]
        public int IsRepeat
        {
            get
            {
                return this._IsRepeat;
            }
            set
            {
                if (this._IsRepeat != value)
                {
                    this.SendPropertyChanging();
                    this._IsRepeat = value;
                    this.SendPropertyChanged("IsRepeat");
                }
            }
        }
        
        [Column(Storage="_IsTerminatedInCondition", DbType="Int NOT NULL")]
        public int IsTerminatedInCondition
        {
            get
            {
                return this._IsTerminatedInCondition;
            }
            set
            {
                if (this._IsTerminatedInCondition != value)
                {
                    this.SendPropertyChanging();
                    this._IsTerminatedInCondition = value;
                    this.SendPropertyChanged("IsTerminatedInCondition");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// The null check skips the call when nobody has subscribed; the method is virtual so a
        /// subclass can replace how notification is raised.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Unlike the changing notification, this creates new event arguments on each call so that
        /// they carry the name of the property that changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
