/*
 * Maps one row of the dbo.ApplicationConfigurationSettings table for LINQ to SQL and reports edits
 * through INotifyPropertyChanging and INotifyPropertyChanged. Each column has a private backing
 * field, named in its ColumnAttribute Storage, and a property. The setter ignores an unchanged
 * value; otherwise it runs a fixed sequence: the partial Changing hook, the PropertyChanging
 * event, the assignment, the PropertyChanged event, then the partial Changed hook. The partial
 * hooks let another part of this partial class react to edits. Where no part implements them, the
 * calls do nothing. DAL.ImportSettings builds instances with an object initializer and queues them
 * for insert.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace jaltaRen.ConfigHarvest
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ApplicationConfigurationSettings")]
	public partial class ApplicationConfigurationSetting : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// One shared args object with an empty property name serves every PropertyChanging event,
		/// so setters allocate nothing for it; listeners learn that the entity is about to change,
		/// not which column.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Primary key; the mapping does not mark it as database-generated, so the caller assigns
		/// it before insert, as DAL does with Guid.NewGuid().
		/// </summary>
		private System.Guid _Pkey;
		
		private string _Application;
		
		private string _SectionGroup;
		
		private string _Name;
		
		private string _Value;
		
		private string _Description;
		
		private System.DateTime _CreatedOn;
		
		private string _CreatedBy;
		
		private System.DateTime _ModifiedOn;
		
		private string _ModifiedBy;
		
		/// <summary>
		/// DAL.ImportSettings never sets the client ids, CreatedBy or ModifiedBy, so rows it
		/// inserts carry NULL in those nullable columns.
		/// </summary>
		private System.Nullable<System.Guid> _CreatedByClientId;
		
		private System.Nullable<System.Guid> _ModifiedByClientId;
		
		#region Extensibility Method Definitions
		/// <summary>
		/// The constructor and the setters call these hooks; a hook with no implementation in
		/// another part of the partial class is removed by the language and costs nothing.
		/// </summary>
		partial void OnCreated();
		partial void OnPkeyChanging(System.Guid value);
		partial void OnPkeyChanged();
		partial void OnApplicationChanging(string value);
		partial void OnApplicationChanged();
		partial void OnSectionGroupChanging(string value);
		partial void OnSectionGroupChanged();
		partial void OnNameChanging(string value);
		partial void OnNameChanged();
		partial void OnValueChanging(string value);
		partial void OnValueChanged();
		partial void OnDescriptionChanging(string value);
		partial void OnDescriptionChanged();
		partial void OnCreatedOnChanging(System.DateTime value);
		partial void OnCreatedOnChanged();
		partial void OnCreatedByChanging(string value);
		partial void OnCreatedByChanged();
		partial void OnModifiedOnChanging(System.DateTime value);
		partial void OnModifiedOnChanged();
		partial void OnModifiedByChanging(string value);
		partial void OnModifiedByChanged();
		partial void OnCreatedByClientIdChanging(System.Nullable<System.Guid> value);
		partial void OnCreatedByClientIdChanged();
		partial void OnModifiedByClientIdChanging(System.Nullable<System.Guid> value);
		partial void OnModifiedByClientIdChanged();
		#endregion
		
		/// <summary>
		/// Only runs the OnCreated hook; every field keeps its default, so the DateTime columns
		/// hold DateTime.MinValue until assigned.
		/// </summary>
		public ApplicationConfigurationSetting()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Storage points LINQ to SQL at the _Pkey field, so rows read from the database fill the
		/// field directly without going through this setter or raising events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pkey", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid Pkey
		{
			get
			{
				return this._Pkey;
			}
			set
			{
				// The inequality guard makes re-assigning the same value a no-op: no hooks, no
				// events, nothing for change tracking to record.
				if ((this._Pkey != value))
				{
					this.OnPkeyChanging(value);
					// PropertyChanging fires before the field changes, so a listener can still see
					// the old value; PropertyChanged fires only after the assignment.
					this.SendPropertyChanging();
					this._Pkey = value;
					this.SendPropertyChanged("Pkey");
					this.OnPkeyChanged();
				}
			}
		}
		
		/// <summary>
		/// Length limits come from the DbType: 100 characters for Application, SectionGroup, Name
		/// and Value, and 255 for Description. Longer strings are not trimmed here and reach the
		/// database as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Application", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Application
		{
			get
			{
				return this._Application;
			}
			set
			{
				if ((this._Application != value))
				{
					this.OnApplicationChanging(value);
					this.SendPropertyChanging();
					this._Application = value;
					this.SendPropertyChanged("Application");
					this.OnApplicationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SectionGroup", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string SectionGroup
		{
			get
			{
				return this._SectionGroup;
			}
			set
			{
				if ((this._SectionGroup != value))
				{
					this.OnSectionGroupChanging(value);
					this.SendPropertyChanging();
					this._SectionGroup = value;
					this.SendPropertyChanged("SectionGroup");
					this.OnSectionGroupChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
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
					this.OnNameChanging(value);
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
					this.OnNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				if ((this._Value != value))
				{
					this.OnValueChanging(value);
					this.SendPropertyChanging();
					this._Value = value;
					this.SendPropertyChanged("Value");
					this.OnValueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(255) NOT NULL", CanBeNull=false)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedOn", DbType="DateTime NOT NULL")]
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
					this.OnCreatedOnChanging(value);
					this.SendPropertyChanging();
					this._CreatedOn = value;
					this.SendPropertyChanged("CreatedOn");
					this.OnCreatedOnChanged();
				}
			}
		}
		
		/// <summary>
		/// CreatedBy and ModifiedBy map to nullable NVarChar(50) columns, unlike the NOT NULL text
		/// columns above.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedBy", DbType="NVarChar(50)")]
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
					this.OnCreatedByChanging(value);
					this.SendPropertyChanging();
					this._CreatedBy = value;
					this.SendPropertyChanged("CreatedBy");
					this.OnCreatedByChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedOn", DbType="DateTime NOT NULL")]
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
					this.OnModifiedOnChanging(value);
					this.SendPropertyChanging();
					this._ModifiedOn = value;
					this.SendPropertyChanged("ModifiedOn");
					this.OnModifiedOnChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedBy", DbType="NVarChar(50)")]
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
					this.OnModifiedByChanging(value);
					this.SendPropertyChanging();
					this._ModifiedBy = value;
					this.SendPropertyChanged("ModifiedBy");
					this.OnModifiedByChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CreatedByClientId", DbType="UniqueIdentifier")]
		public System.Nullable<System.Guid> CreatedByClientId
		{
			get
			{
				return this._CreatedByClientId;
			}
			set
			{
				// This is a lifted comparison on Guid?: null against null counts as equal and
				// skips the update, while null against a Guid, or two different Guids, counts as a
				// change.
				if ((this._CreatedByClientId != value))
				{
					this.OnCreatedByClientIdChanging(value);
					this.SendPropertyChanging();
					this._CreatedByClientId = value;
					this.SendPropertyChanged("CreatedByClientId");
					this.OnCreatedByClientIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ModifiedByClientId", DbType="UniqueIdentifier")]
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
					this.OnModifiedByClientIdChanging(value);
					this.SendPropertyChanging();
					this._ModifiedByClientId = value;
					this.SendPropertyChanged("ModifiedByClientId");
					this.OnModifiedByClientIdChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raises PropertyChanging with the shared empty-name args only when a handler is attached.
		/// It is virtual, so a derived class can change how the notice goes out.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, this builds fresh args that carry the property name, so
		/// handlers can tell which column changed.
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
