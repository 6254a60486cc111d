namespace SummarizeForm
{
using System;
    using System.Data.EntityClient;
    using System.Data.Objects;
    using System.Data.Objects.DataClasses;
    using System.Runtime.Serialization;

[EdmEntityTypeAttribute(NamespaceName="AdvancedSettings", Name="ApplicationConfigurationSetting")]
[Serializable()]
[DataContractAttribute(IsReference=true)]
public partial class ApplicationConfigurationSetting : EntityObject
{

    public static ApplicationConfigurationSetting CreateApplicationConfigurationSetting(global::System.Guid pkey, global::System.String application, global::System.String sectionGroup, global::System.String name, global::System.String value, global::System.String description, global::System.DateTime createdOn, global::System.DateTime modifiedOn)
    {
        ApplicationConfigurationSetting applicationConfigurationSetting = new ApplicationConfigurationSetting();
        applicationConfigurationSetting.Pkey = pkey;
        applicationConfigurationSetting.Application = application;
        applicationConfigurationSetting.SectionGroup = sectionGroup;
        applicationConfigurationSetting.Name = name;
        applicationConfigurationSetting.Value = value;
        applicationConfigurationSetting.Description = description;
        applicationConfigurationSetting.CreatedOn = createdOn;
        applicationConfigurationSetting.ModifiedOn = modifiedOn;
        return applicationConfigurationSetting;
    }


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
            if (_Pkey != value)
            {
                this.ReportPropertyChanging("Pkey");
                _Pkey = StructuralObject.SetValidValue(value, "Pkey");
                this.ReportPropertyChanged("Pkey");
            }
        }
    }
    private global::System.Guid _Pkey;


    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.String Application
    {
        get
        {
            return _Application;
        }
        set
        {
            this.ReportPropertyChanging("Application");
            _Application = StructuralObject.SetValidValue(value, false, "Application");
            this.ReportPropertyChanged("Application");
        }
    }
    private global::System.String _Application;


    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.String SectionGroup
    {
        get
        {
            return _SectionGroup;
        }
        set
        {
            this.ReportPropertyChanging("SectionGroup");
            _SectionGroup = StructuralObject.SetValidValue(value, false, "SectionGroup");
            this.ReportPropertyChanged("SectionGroup");
        }
    }
    private global::System.String _SectionGroup;


    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.String Name
    {
        get
        {
            return _Name;
        }
        set
        {
            this.ReportPropertyChanging("Name");
            _Name = StructuralObject.SetValidValue(value, false, "Name");
            this.ReportPropertyChanged("Name");
        }
    }
    private global::System.String _Name;


    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.String Value
    {
        get
        {
            return _Value;
        }
        set
        {
            this.ReportPropertyChanging("Value");
            _Value = StructuralObject.SetValidValue(value, false, "Value");
            this.ReportPropertyChanged("Value");
        }
    }
    private global::System.String _Value;


    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
    [DataMemberAttribute()]
    public global::System.String Description
    {
        get
        {
            return _Description;
        }
        set
        {
            this.ReportPropertyChanging("Description");
            _Description = StructuralObject.SetValidValue(value, false, "Description");
            this.ReportPropertyChanged("Description");
        }
    }
    private global::System.String _Description;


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
            this.ReportPropertyChanging("CreatedOn");
            _CreatedOn = StructuralObject.SetValidValue(value, "CreatedOn");
            this.ReportPropertyChanged("CreatedOn");
        }
    }
    private global::System.DateTime _CreatedOn;


    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public global::System.String CreatedBy
    {
        get
        {
            return _CreatedBy;
        }
        set
        {
            this.ReportPropertyChanging("CreatedBy");
            _CreatedBy = StructuralObject.SetValidValue(value, true, "CreatedBy");
            this.ReportPropertyChanged("CreatedBy");
        }
    }
    private global::System.String _CreatedBy;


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
            this.ReportPropertyChanging("ModifiedOn");
            _ModifiedOn = StructuralObject.SetValidValue(value, "ModifiedOn");
            this.ReportPropertyChanged("ModifiedOn");
        }
    }
    private global::System.DateTime _ModifiedOn;


    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public global::System.String ModifiedBy
    {
        get
        {
            return _ModifiedBy;
        }
        set
        {
            this.ReportPropertyChanging("ModifiedBy");
            _ModifiedBy = StructuralObject.SetValidValue(value, true, "ModifiedBy");
            this.ReportPropertyChanged("ModifiedBy");
        }
    }
    private global::System.String _ModifiedBy;


    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public Nullable<global::System.Guid> CreatedByClientId
    {
        get
        {
            return _CreatedByClientId;
        }
        set
        {
            this.ReportPropertyChanging("CreatedByClientId");
            _CreatedByClientId = StructuralObject.SetValidValue(value, "CreatedByClientId");
            this.ReportPropertyChanged("CreatedByClientId");
        }
    }
    private Nullable<global::System.Guid> _CreatedByClientId;


    [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
    [DataMemberAttribute()]
    public Nullable<global::System.Guid> ModifiedByClientId
    {
        get
        {
            return _ModifiedByClientId;
        }
        set
        {
            this.ReportPropertyChanging("ModifiedByClientId");
            _ModifiedByClientId = StructuralObject.SetValidValue(value, "ModifiedByClientId");
            this.ReportPropertyChanged("ModifiedByClientId");
        }
    }
    private Nullable<global::System.Guid> _ModifiedByClientId;
}

}
