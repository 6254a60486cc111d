/*
 * Defines a CSLA-based entity stored in table tblConfig_COR, which adds a group string and a
 * parent node Guid to the base entity's ID and Name. The nested Properties class registers
 * metadata for each property, mapping property names to database column names, and lazily builds a
 * shared name-to-metadata lookup. The static constructor sets the table name and then copies the
 * Name and ID column names onto the base entity's metadata. LoadFields reads the two extra columns
 * from a query result, and AdditionalParams supplies them when parameters are built. The
 * validation rules reject an empty node and any non-empty group string that the numeric-set check
 * refuses.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.MediaSync;

namespace jaltaRen.Configuration.BusinessObjects
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
   /// <summary>
   /// User Object for a COR
   /// </summary>
   [Serializable]
   public class COR : Entity<COR>
   {
      #region Table Name, Properties

      private bool m_default;
      public static class Properties
      {
         #region Fields

         private static COR local;
         internal static void Initialize()
         {
            Entity<COR>.Properties.Name.FieldName = Name.FieldName;
            Entity<COR>.Properties.ID.FieldName = ID.FieldName;
         }

         /// <summary>
         /// This instance is created through the private constructor and is used only to reach
         /// FieldManager for the registered-property list in GetAll.
         /// </summary>
         private static COR Local
         {
            get
            {
               if (local == null)
               {
                  lock (sync)
                  {
                     local = new COR();
                  }
               }
               return local;
            }
         }

         private static IDictionary<string, IPropertyInfo> mPropInfoLookup;

         private static object sync = new object();

         private static object lLookupSync = new object();

         /// <summary>
         /// Default has an empty FieldName, so it maps to no column. Neither LoadFields nor
         /// AdditionalParams reads or writes it, so its value lives only in the object.
         /// </summary>
         public static PropertyInfo<bool> Default = RegisterProperty<bool>(
            typeof(COR), new PropertyInfo<bool>(
               "Default", "", false)
            {
               FieldName = "",
               FieldType = typeof(bool)});

         /// <summary>
         /// The property name CORGroup is stored in the column ClassRestrictionGroup, and
         /// LoadFields and AdditionalParams address the column through this metadata.
         /// </summary>
         public static PropertyInfo<string> CORGroup = RegisterProperty<string>(
            typeof(COR), new PropertyInfo<string>(
               "CORGroup", "CORGroup", String.Empty)
            {
               FieldName = "ClassRestrictionGroup",
               FieldType = typeof(string)
            });

         public static PropertyInfo<Guid> FKNode = RegisterProperty<Guid>(
            typeof(COR), new PropertyInfo<Guid>(
               "FKNode", "FKNode", Guid.Empty)
            {
               FieldName = "FKNode",
               FieldType = typeof(Guid)
            });

         /// <summary>
         /// ID is stored in the column Pkey. Initialize copies this column name onto the base
         /// entity's ID metadata so that base queries use it.
         /// </summary>
         public static PropertyInfo<Guid> ID = RegisterProperty<Guid>(
            typeof(COR), new PropertyInfo<Guid>(
               "ID", "ID", Guid.Empty)
            {
               FieldName = "Pkey",
               FieldType = typeof(Guid)
            });

         public static PropertyInfo<string> Name = RegisterProperty<string>(
         typeof(COR), new PropertyInfo<string>(
            "Name", Resources.Name, String.Empty)
         {
            FieldName = "Name",
            FieldType = typeof(string)
         });

         public static PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(
         typeof(COR), new PropertyInfo<DateTime>(
            "Created", Resources.Created, default(DateTime))
         {
            FieldName = "CreatedOn",
            FieldType = typeof(DateTime)
         });

         public static PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(
         typeof(COR), new PropertyInfo<DateTime>(
            "LastModified", Resources.LastModified, default(DateTime))
         {
            FieldName = "ModifiedOn",
            FieldType = typeof(DateTime)
         });

         public static PropertyInfo<string> CreatedBy = RegisterProperty<string>(
          typeof(COR), new PropertyInfo<string>(
             "CreatedBy", Resources.CreatedBy, String.Empty)
          {
             FieldName = "CreatedBy",
             FieldType = typeof(string)
          });

         public static PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(
         typeof(COR), new PropertyInfo<string>(
            "LastModifiedBy", Resources.LastModifiedBy, String.Empty)
         {
            FieldName = "ModifiedBy",
            FieldType = typeof(string)
         });

         public static PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(
         typeof(COR), new PropertyInfo<Guid>(
            "SiteRefId", Resources.SiteRefId, Guid.Empty)
         {
            FieldName = "",  // There is not a database field linked to this property
            FieldType = typeof(Guid)
         });
         #endregion

         /// <summary>
         /// Looks up the metadata by property name, such as "CORGroup" rather than the column name
         /// "ClassRestrictionGroup". An unknown name makes the dictionary indexer throw
         /// KeyNotFoundException.
         /// </summary>
         public static IPropertyInfo GetBy(string propertyName)
         {
            return GetAll()[propertyName];
         }

         public static IDictionary<string, IPropertyInfo> GetAll()
         {
            // The lock ensures the lookup is filled only once even when several threads call
            // GetAll. Every caller then receives the same dictionary instance.
            lock (lLookupSync)
            {
               if (mPropInfoLookup == null)
               {
                  mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                  // Keys are the registered property names, and a later duplicate name overwrites
                  // an earlier one instead of throwing.
                  Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
               }
            }

            return mPropInfoLookup;
         }
      }


      #endregion

      #region Private Methods

      static COR()
      {
         // The table name is set before Initialize runs. Initialize's access to Properties
         // triggers the static RegisterProperty calls that give the base metadata its column
         // names.
         SetTableName("tblConfig_COR");
         Properties.Initialize();
      }
      #endregion

      #region Business Properties and Methods

      private string m_CORGroup = string.Empty;
      private Guid m_fkNode = Guid.Empty;

      private COR()
      {
      }

      internal COR(Guid id)
         : base(id)
      {
      }

      public COR(IQueryResult aResult, bool aIsChild)
         : base(aResult, aIsChild)
      {
      }

      [PropertyMetadata("")]
      public bool Default
      {
         get { return m_default; }
         set
         {
            // PropertyHasChanged is raised only on a real change, so assigning the current value
            // leaves the object unmarked.
            if (!m_default.Equals(value))
            {
               m_default = value;
               PropertyHasChanged("Default");
            }
         }
      }

      [PropertyMetadata("ClassRestrictionGroup")]
      public string CORGroup
      {
         get { return m_CORGroup; }
         set
         {
            // Null is treated as empty. For example, setting null while the group is already ""
            // compares "" with "" and raises no change.
            if (!m_CORGroup.Equals(value ?? string.Empty))
            {
               m_CORGroup = value ?? string.Empty;
               PropertyHasChanged("CORGroup");
            }
         }
      }

      [PropertyMetadata("FKNode")]
      public Guid FKNode
      {
         get { return m_fkNode; }
         set
         {
            if (!m_fkNode.Equals(value))
            {
               m_fkNode = value;
               PropertyHasChanged("FKNode");
            }
         }
      }
      /// <summary>
      /// Returns the constraint values used to check if an entity already exists
      /// </summary>
      /// <returns>Constraint values</returns>
      protected override string[] ConstraintValues()
      {
         // The existence check uses the table name together with Name, so two records with the
         // same name in this table count as the same entity.
         return new string[] { TableName, Name };
      }

      /// <summary>
      /// Overridable method to load class members with the current query object's data
      /// </summary>
      /// <param name="aQueryResult">Data from most recent query</param>
      protected override void LoadFields(IQueryResult aQueryResult)
      {

         m_fkNode = aQueryResult.GetField<Guid>(Properties.FKNode);
         // A null column value becomes an empty string, which keeps the CORGroup setter's
         // comparison and ValidateCORGroup working on a non-null string.
         m_CORGroup = aQueryResult.GetField<string>(Properties.CORGroup) ?? string.Empty;
      }

      protected override void AdditionalParams(IDictionary<string, object> aParams)
      {
         AddParamTo(aParams, Properties.CORGroup, CORGroup);
         AddParamTo(aParams, Properties.FKNode, FKNode);
      }

      #endregion

      #region Business Rules

      protected override void AddBusinessRules()
      {
         // Both rules are added at priority 2 and carry error severity, so a failure marks the
         // object invalid and reports the message from resources.
         ValidationRules.AddRule<COR, RuleArgs>(ValidateCORGroup, new RuleArgs("CORGroup", RuleSeverity.Error, Resources.ErrorInvalidCorGroup), 2);

         ValidationRules.AddRule<COR, RuleArgs>(ValidateFKNode, new RuleArgs("FKNode", RuleSeverity.Error, Resources.ErrorMediaServerRefId), 2);

         //We feel nothing else needs to be validated here.  Also, we are not validating Default because validating that requires knowledge of other records
      }

      private static bool ValidateCORGroup(COR aCor, RuleArgs aArgs)
      {
         // An empty group always passes. Any other value must be accepted by
         // MediaSyncUtil.IsValidNumericSet with the bounds 1 and 110.
         return (aCor.CORGroup == string.Empty)
                || MediaSyncUtil.IsValidNumericSet(aCor.CORGroup, 1, 110);
      }

      private static bool ValidateFKNode(COR aCor, RuleArgs aArgs)
      {
         // A node is required, so a new COR whose FKNode is still Guid.Empty fails validation
         // until one is assigned.
         return aCor.FKNode != Guid.Empty;
      }
      #endregion
   }
}
