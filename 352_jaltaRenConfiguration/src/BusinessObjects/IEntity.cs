/*
 * Defines an editable business entity built on Csla types. It raises property-change, Saved and
 * ValidationError events and carries an ID, created and last-modified times and users, and a site
 * reference. It exposes new, dirty and valid state, validation through broken rules, and the edit,
 * delete, save, copy and reload lifecycle. Properties can be read or written by name or through
 * typed PropertyInfo<K> descriptors, with CanReadProperty and CanWriteProperty as guards.
 */
using Csla;
using Csla.Core;
using Csla.Validation;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace jaltaRen.Configuration.BusinessObjects
{
  public interface IEntity : INotifyPropertyChanged
  {
    event EventHandler<SavedEventArgs> Saved;

    event EventHandler<ValidationErrorEventArgs> ValidationError;

    string Name { get; set; }

    DateTime LastModified { get; set; }

    DateTime Created { get; set; }

    string CreatedBy { get; set; }

    string LastModifiedBy { get; set; }

    bool ListWired { get; set; }

    Guid ID { get; }

    bool IsValid { get; }

    bool IsNew { get; }

    bool IsDirty { get; }

    bool IsCopy { get; set; }

    bool IsNewGroupMember { get; }

    int UndoRedoLevel { get; }

    Guid SiteRefId { get; set; }

    BrokenRulesCollection BrokenRulesCollection { get; }

    List<BrokenRule> PrioritizedBrokenRules { get; }

    void ApplyEdit();

    void Validate();

    void MarkAsChild();

    void ForceSave();

    void MarkModifiedLast();

    List<RuleArgs> GetRuleArgs();

    void Delete();

    /// <summary>Saves the entity (a deleted one is removed from the store); returns the saved object.</summary>
    object Save();

    IEntity Copy();

    bool CanReadProperty(string propertyName);

    bool CanWriteProperty(string propertyName);

    IEntity Reload();

    UniqueConstraintException GenerateUniquenessException();

    IPropertyInfo GetPropertyInfoByName(string propertyName);

    IDictionary<string, IPropertyInfo> GetAllPropertyInfos();

    /// <summary>
    /// K ties the value type to the descriptor, so a mismatched value type fails at compile time
    /// rather than at run time.
    /// </summary>
    K GetPropertyValue<K>(PropertyInfo<K> propertyInfo);

    void SetPropertyValue<K>(PropertyInfo<K> propertyInfo, K value);

    List<string> ChangedProperties { get; }

    void Fix();

    void MarkDirty();
  }
}
