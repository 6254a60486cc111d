/*
 * Defines the Entity Framework entity for one application configuration setting, mapped to the
 * "ApplicationConfigurationSetting" type of the "DataModel" conceptual model and keyed by the Guid
 * in Pkey. Every property setter brackets its field assignment with ReportPropertyChanging and
 * ReportPropertyChanged, so the EntityObject base can track the old and new value of each change.
 * The DataContext class exposes these entities through its ApplicationConfigurationSettings object
 * set, which holds them for querying and saving.
 */
namespace GlobalAppSettingsEditor
{
    using System.ComponentModel;
    using System;
    using System.Data.EntityClient;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    /// <summary>
    /// EdmEntityTypeAttribute binds the class to its conceptual model type; IsReference=true makes
    /// data contract serialization keep an instance referenced twice in a graph as one object
    /// rather than two copies.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="DataModel", Name="ApplicationConfigurationSetting")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public class ApplicationConfigurationSetting : EntityObject
    {
        /// <summary>
        /// Sets only the three properties declared non-nullable; the string and nullable Guid
        /// properties stay null. The object initializer runs through the public setters, so change
        /// notifications fire even on the new instance.
        /// </summary>
        public static ApplicationConfigurationSetting CreateApplicationConfigurationSetting(global::System.Guid pkey, global::System.DateTime createdOn, global::System.DateTime modifiedOn)
        {
            return
                new ApplicationConfigurationSetting { Pkey = pkey, CreatedOn = createdOn, ModifiedOn = modifiedOn };
        }

        #region Primitive Properties
        
        /// <summary>
        /// EntityKeyProperty=true makes Pkey the entity's identity within the context, so two
        /// settings should never share a Guid.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Guid Pkey
        {
            get
            {
                return _Pkey;
            }
            set
            {
                // Only this setter checks for equality first: assigning the Guid it already holds
                // raises no notifications, while every other setter reports a change even when the
                // new value equals the old one.
                if (_Pkey != value)
                {
                    // Changing must come before the field is overwritten so the base class can
                    // still read the original value; Changed follows once the new value is stored.
                    ReportPropertyChanging("Pkey");
                    _Pkey = StructuralObject.SetValidValue(value, "Pkey");
                    ReportPropertyChanged("Pkey");
                }
            }
        }
        private global::System.Guid _Pkey;
        /// <summary>
        /// Backs Application. Like every other backing field, it is written only through its
        /// property setter, so a change is always reported.
        /// </summary>
        private string _Application;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Application
        {
            get
            {
                return _Application;
            }
            set
            {
                ReportPropertyChanging("Application");
                // The true argument allows null, which matches IsNullable=true on the attribute;
                // other arguments would reject a null string.
                _Application = StructuralObject.SetValidValue(value, true, "Application");
                ReportPropertyChanged("Application");
            }
        }

        private string _SectionGroup;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string SectionGroup
        {
            get
            {
                return _SectionGroup;
            }
            set
            {
                ReportPropertyChanging("SectionGroup");
                _SectionGroup = StructuralObject.SetValidValue(value, true, "SectionGroup");
                ReportPropertyChanged("SectionGroup");
            }
        }
        /// <summary>
        /// Name, together with Application and SectionGroup, is held as plain nullable text; the
        /// entity itself enforces no uniqueness on any of them.
        /// </summary>
        private string _Name;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                ReportPropertyChanging("Name");
                _Name = StructuralObject.SetValidValue(value, true, "Name");
                ReportPropertyChanged("Name");
            }
        }
        private string _Value;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Value
        {
            get
            {
                return _Value;
            }
            set
            {
                ReportPropertyChanging("Value");
                _Value = StructuralObject.SetValidValue(value, true, "Value");
                ReportPropertyChanged("Value");
            }
        }
        private string _Description;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                ReportPropertyChanging("Description");
                _Description = StructuralObject.SetValidValue(value, true, "Description");
                ReportPropertyChanged("Description");
            }
        }
        /// <summary>
        /// CreatedOn and ModifiedOn are value types, so they can never be null; without an explicit
        /// assignment they hold DateTime's default value.
        /// </summary>
        private global::System.DateTime _CreatedOn;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime CreatedOn
        {
            get
            {
                return _CreatedOn;
            }
            set
            {
                ReportPropertyChanging("CreatedOn");
                // This overload takes no nullability flag because a DateTime cannot be null.
                _CreatedOn = StructuralObject.SetValidValue(value, "CreatedOn");
                ReportPropertyChanged("CreatedOn");
            }
        }
        private string _CreatedBy;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string CreatedBy
        {
            get
            {
                return _CreatedBy;
            }
            set
            {
                ReportPropertyChanging("CreatedBy");
                _CreatedBy = StructuralObject.SetValidValue(value, true, "CreatedBy");
                ReportPropertyChanged("CreatedBy");
            }
        }
        private global::System.DateTime _ModifiedOn;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime ModifiedOn
        {
            get
            {
                return _ModifiedOn;
            }
            set
            {
                ReportPropertyChanging("ModifiedOn");
                // Nothing in this class updates ModifiedOn when another property changes; callers
                // must set it themselves.
                _ModifiedOn = StructuralObject.SetValidValue(value, "ModifiedOn");
                ReportPropertyChanged("ModifiedOn");
            }
        }
        private string _ModifiedBy;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public string ModifiedBy
        {
            get
            {
                return _ModifiedBy;
            }
            set
            {
                ReportPropertyChanging("ModifiedBy");
                _ModifiedBy = StructuralObject.SetValidValue(value, true, "ModifiedBy");
                ReportPropertyChanged("ModifiedBy");
            }
        }
        /// <summary>
        /// As a nullable Guid, null is a valid stored value here, matching IsNullable=true on the
        /// attribute.
        /// </summary>
        private global::System.Guid? _CreatedByClientId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Guid? CreatedByClientId
        {
            get
            {
                return _CreatedByClientId;
            }
            set
            {
                ReportPropertyChanging("CreatedByClientId");
                _CreatedByClientId = StructuralObject.SetValidValue(value, "CreatedByClientId");
                ReportPropertyChanged("CreatedByClientId");
            }
        }
        private global::System.Guid? _ModifiedByClientId;
        
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [DataMemberAttribute()]
        public global::System.Guid? ModifiedByClientId
        {
            get
            {
                return _ModifiedByClientId;
            }
            set
            {
                ReportPropertyChanging("ModifiedByClientId");
                _ModifiedByClientId = StructuralObject.SetValidValue(value, "ModifiedByClientId");
                ReportPropertyChanged("ModifiedByClientId");
            }
        }

        #endregion

        /// <summary>
        /// The factory method's object initializer calls this parameterless constructor, which
        /// leaves every field at its default.
        /// </summary>
        public ApplicationConfigurationSetting()
        {
        }
    }
}
