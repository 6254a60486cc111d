/*
 * Defines the speech synthesis voice entity that belongs to a site: a site reference and a
 * language, plus the shared ID, name and audit fields. The nested Properties class registers each
 * property's metadata once in its static constructor: display text, default, column name and
 * column type. The entity's static constructor then copies the Name and ID column names onto the
 * base Entity metadata, sets the table name, and registers a conversion between the Languages enum
 * and its int column. LoadFields reads values from a query result and AdditionalParams writes them
 * as parameters, both keyed by that metadata. A validation rule requires a name.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;

using Csla;
using Csla.Core;
using Csla.Validation;

namespace jaltaRen.Configuration.BusinessObjects
{
    [Serializable]
    public class SpeechSynthesisVoice : Entity<SpeechSynthesisVoice>
    {
        public static class Properties
        {
            /// <summary>
            /// A private instance used only so GetAll can read the registered-property list from
            /// its FieldManager.
            /// </summary>
            static SpeechSynthesisVoice Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new SpeechSynthesisVoice();                                
                        }
                    }

                    return local;
                }
            }

            /// <summary>
            /// Runs before any static field of Properties is first read. Because of that,
            /// Initialize and GetAll always see the registered metadata.
            /// </summary>
            static Properties ()
            {
                SiteRefId = RegisterProperty(typeof(SpeechSynthesisVoice), new PropertyInfo<Guid>("SiteRefId", jaltaRen.Configuration.BusinessObjects.Properties.Resources.SiteRefId, default(Guid), RelationshipTypes.Child) { FieldName = "FKSite", FieldType = typeof(Guid) });
                // The property is typed as Languages, but its column type is int. The converter
                // registered in the entity's static constructor bridges the two.
                LanguageRefId = RegisterProperty(typeof(SpeechSynthesisVoice), new PropertyInfo<Languages>("LanguageRefId", "LanguageRefId", Languages.English_UnitedStates, RelationshipTypes.Child) { FieldName = "FKLanguage", FieldType = typeof(int) });

                ID = RegisterProperty(typeof(SpeechSynthesisVoice), new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });
                Name = RegisterProperty(typeof(SpeechSynthesisVoice), new PropertyInfo<string>("Name", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string) });
                Created = RegisterProperty(typeof(SpeechSynthesisVoice), new PropertyInfo<DateTime>("Created", jaltaRen.Configuration.BusinessObjects.Properties.Resources.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
                LastModified = RegisterProperty(typeof(SpeechSynthesisVoice), new PropertyInfo<DateTime>("LastModified", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
                CreatedBy = RegisterProperty(typeof(SpeechSynthesisVoice), new PropertyInfo<String>("CreatedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
                LastModifiedBy = RegisterProperty(typeof(SpeechSynthesisVoice), new PropertyInfo<String>("LastModifiedBy", jaltaRen.Configuration.BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            }

            internal static void Initialize()
            {
                // Points the base Entity's Name and ID metadata at this table's columns, so
                // base-level code reads "Name" and "Pkey" here.
                Entity<SpeechSynthesisVoice>.Properties.Name.FieldName = Name.FieldName;
                Entity<SpeechSynthesisVoice>.Properties.ID.FieldName = ID.FieldName;
            }

            public static IPropertyInfo GetBy ( string propertyName )
            {
                // The key is the property name, such as "SiteRefId", not the column name. The
                // dictionary indexer throws KeyNotFoundException for unknown names.
                return GetAll ()[propertyName];
            }
            
            public static IDictionary<string, IPropertyInfo> GetAll ()
            {
                lock ( lLookupSync )
                {
                    // The lookup is built once under the lock, and every later call returns the
                    // same dictionary. If two registered properties share a name, the later one
                    // replaces the earlier.
                    if ( mPropInfoLookup == null )
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo> ();
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }
                return mPropInfoLookup;
            }

            public static PropertyInfo<Guid> SiteRefId;
            public static PropertyInfo<Languages> LanguageRefId;

            public static PropertyInfo<Guid> ID;
            public static PropertyInfo<String> Name;           
            public static PropertyInfo<DateTime> Created;
            public static PropertyInfo<DateTime> LastModified;
            public static PropertyInfo<String> CreatedBy;
            public static PropertyInfo<string> LastModifiedBy;          

            #region Locals

            static SpeechSynthesisVoice local;
            static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            static object sync = new object();
            static object lLookupSync = new object();

            #endregion
        }

        static SpeechSynthesisVoice()
        {
            // Calling into Properties first forces its static constructor to run, so the metadata
            // exists before the column names are copied.
            Properties.Initialize();

            SetTableName("tblEnterpriseConfig_Site_TTSVoice");

            // Converts by plain casts in both directions, enum to int when writing and int to enum
            // when reading.
            PropertyConverter.GetInstance().Register<Languages, int>(Properties.LanguageRefId, aLanguage => (int)aLanguage,
                aInt => (Languages) aInt);
        }

        [PropertyMetadata("FKLanguage", FieldType = typeof(int), DefaultValue = "jaltaRen.Lookup.Languages.English_UnitedStates")]
        public Languages LanguageRefId
        {
            get { return mLanguageRefId; }
            // Goes through SetPropertyValue with the registered metadata instead of assigning the
            // field directly.
            set { this.SetPropertyValue(ref mLanguageRefId, value, Properties.LanguageRefId); }
        }

        #region Instantiation

        private SpeechSynthesisVoice()
        {
        }

        #region Overrides

        /// <summary>
        /// Builds the entity from a query result through the base constructor; the child flag is
        /// passed on unchanged.
        /// </summary>
        public SpeechSynthesisVoice(IQueryResult aQueryResult, bool aIsChild) : base(aQueryResult, aIsChild)
        {
        }

        #endregion

        [PropertyMetadata("FKSite")]
        public override Guid SiteRefId
        {
            get { return mSiteRefId; }
            set { this.SetPropertyValue(ref mSiteRefId, value, Properties.SiteRefId); }
        }

        #endregion

        #region Business Rules

        /// <summary>
        /// Fails only for a null or empty name. A name made of spaces passes.
        /// </summary>
        private static bool CheckVoiceName(SpeechSynthesisVoice aEntity, RuleArgs args)
        {
            //we do want a name
            return !string.IsNullOrEmpty(aEntity.Name);
        }

        #region Overrides

        protected override void AddBusinessRules()
        {
            // Attaches the check to the Name property with Error severity and an empty message.
            base.ValidationRules.AddRule<SpeechSynthesisVoice, RuleArgs>(CheckVoiceName, new RuleArgs(Properties.Name.Name, RuleSeverity.Error, string.Empty), 1);            
        }
        #endregion

        #endregion

        #region Overrides

        protected override string[] ConstraintValues()
        {
            return null;
        }

        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Reads only the two fields this class adds, using the registered metadata for both
            // column lookup and conversion.
            SiteRefId = aQueryResult.GetField<Guid>(Properties.SiteRefId);
            LanguageRefId = aQueryResult.GetField<Languages>(Properties.LanguageRefId);

        }

        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Adds the same two fields as parameters, keyed by the same metadata that LoadFields
            // reads.
            AddParamTo(aParams, Properties.SiteRefId, SiteRefId);
            AddParamTo(aParams, Properties.LanguageRefId, LanguageRefId);
        }

        #endregion

        #region Locals

        private Guid mSiteRefId;
        private Languages mLanguageRefId;
        #endregion
    }
}
