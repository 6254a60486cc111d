/*
 * Holds one queue's nine time thresholds for one spectrum type and maps them to and from a table
 * row. The static constructor names the table, copies the Name and ID field names onto the base
 * entity's descriptors, and registers a converter per threshold. Each threshold is exposed as a
 * TimeSpan but stored as whole seconds in an int column. New builds an instance through the data
 * portal, stamps the queue and type, and seeds default thresholds for the type. LoadFields reads a
 * row back into the backing fields, and AdditionalParams supplies the values to write.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Framework.Common;
using Csla;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Lookup;
using jaltaRen.Framework.Common.Utils;

namespace jaltaRen.Configuration.BusinessObjects
{
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

    [Serializable]
    public class QueueSpectrum : Entity<QueueSpectrum>
    {
        #region static 

        static QueueSpectrum()
        {
            // The table name is set before Properties.Initialize runs; touching
            // QueueSpectrum.Properties here also runs that class's static field registrations.
            Entity<QueueSpectrum>.SetTableName("tblConfig_QueueSpectrums");
            QueueSpectrum.Properties.Initialize();

            PropertyConverter converter = PropertyConverter.GetInstance();

            // The first delegate turns a TimeSpan into whole seconds, and the (int) cast
            // truncates, so 90.7 s becomes 90. The second rebuilds a TimeSpan from stored seconds,
            // so fractions of a second do not survive a round trip.
            converter.Register(Properties.ThreshHold1, (timeSpan) => { return (int)timeSpan.TotalSeconds; }, (timeInSeconds) => { return TimeSpan.FromSeconds(timeInSeconds); });
            converter.Register(Properties.ThreshHold2, (timeSpan) => { return (int)timeSpan.TotalSeconds; }, (timeInSeconds) => { return TimeSpan.FromSeconds(timeInSeconds); });
            converter.Register(Properties.ThreshHold3, (timeSpan) => { return (int)timeSpan.TotalSeconds; }, (timeInSeconds) => { return TimeSpan.FromSeconds(timeInSeconds); });
            converter.Register(Properties.ThreshHold4, (timeSpan) => { return (int)timeSpan.TotalSeconds; }, (timeInSeconds) => { return TimeSpan.FromSeconds(timeInSeconds); });
            converter.Register(Properties.ThreshHold5, (timeSpan) => { return (int)timeSpan.TotalSeconds; }, (timeInSeconds) => { return TimeSpan.FromSeconds(timeInSeconds); });
            converter.Register(Properties.ThreshHold6, (timeSpan) => { return (int)timeSpan.TotalSeconds; }, (timeInSeconds) => { return TimeSpan.FromSeconds(timeInSeconds); });
            converter.Register(Properties.ThreshHold7, (timeSpan) => { return (int)timeSpan.TotalSeconds; }, (timeInSeconds) => { return TimeSpan.FromSeconds(timeInSeconds); });
            converter.Register(Properties.ThreshHold8, (timeSpan) => { return (int)timeSpan.TotalSeconds; }, (timeInSeconds) => { return TimeSpan.FromSeconds(timeInSeconds); });
            // ThreshHold2 to ThreshHold9 repeat the same pair. A threshold added later needs a
            // registration here as well as entries in Properties, LoadFields and AdditionalParams
            // to be handled the same way.
            converter.Register(Properties.ThreshHold9, (timeSpan) => { return (int)timeSpan.TotalSeconds; }, (timeInSeconds) => { return TimeSpan.FromSeconds(timeInSeconds); }); 
        }

        /// <summary>
        /// Registers the class's property descriptors, each carrying its column in FieldName, and
        /// offers a lookup of the registered set keyed by property name.
        /// </summary>
        public static class Properties
        {
            #region Property Helper

            static object sync = new object();
            static QueueSpectrum local;
            /// <summary>
            /// A single instance, created on first use, that exists only so GetAll can reach an
            /// instance's FieldManager.
            /// </summary>
            private static QueueSpectrum Local 
            {
                get 
                {
                    if (local == null)
                        lock (sync)
                            local = new QueueSpectrum();
                    return local;
                }
            }

            /// <summary>
            /// Called once from the static constructor, so the base entity's Name and ID
            /// descriptors use the FieldName values set on this class's Name and ID below.
            /// </summary>
            internal static void Initialize()
            {
                Entity<QueueSpectrum>.Properties.Name.FieldName = QueueSpectrum.Properties.Name.FieldName;
                Entity<QueueSpectrum>.Properties.ID.FieldName = QueueSpectrum.Properties.ID.FieldName;
            }

            static object lLookupSync = new object();
            /// <summary>
            /// Built once by GetAll and then shared by every caller; lLookupSync guards its
            /// creation.
            /// </summary>
            static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            /// <summary>
            /// Indexes the dictionary directly, so an unknown name throws KeyNotFoundException.
            /// Keys are case-sensitive: "ThreshHold1" matches, but "Threshold1" does not.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                IDictionary<string, IPropertyInfo> allProps = GetAll();
                return allProps[propertyName];
            }

            /// <summary>
            /// On the first call the dictionary is filled from the registered properties, keyed by
            /// each descriptor's Name; a repeated name keeps the last entry. Later calls return the
            /// same dictionary object.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();

                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo =>
                        {
                            mPropInfoLookup[aInfo.Name] = aInfo;
                        });
                    }
                }

                return mPropInfoLookup;
            }

            #endregion

            /// <summary>
            /// The type is stored as an int in the FKSpectrumType column and read back as a
            /// SpectrumTypeFromDB value by New and LoadFields.
            /// </summary>
            public static readonly PropertyInfo<int> SpectrumTypeRefID = RegisterProperty<int>(typeof(QueueSpectrum), new PropertyInfo<int>("SpectrumTypeRefID", "SpectrumTypeRefID", 0, RelationshipTypes.Child) { FieldName = "FKSpectrumType", FieldType = typeof(int) });
            public static readonly PropertyInfo<Guid> QueueRefID = RegisterProperty<Guid>(typeof(QueueSpectrum), new PropertyInfo<Guid>("QueueRefID", "QueueRefID", Guid.Empty, RelationshipTypes.Child) { FieldName = "FKQueue", FieldType = typeof(Guid) });
            /// <summary>
            /// Threshold descriptors pair a TimeSpan property with FieldType int, which matches the
            /// seconds converters registered in the static constructor. Their names must stay
            /// "ThreshHold" plus 1 to 9, because SetThresholds looks them up by that pattern.
            /// </summary>
            public static readonly PropertyInfo<TimeSpan> ThreshHold1 = RegisterProperty<TimeSpan>(typeof(QueueSpectrum), new PropertyInfo<TimeSpan>("ThreshHold1", "ThreshHold1", TimeSpan.Zero, RelationshipTypes.Child) { FieldName = "ThreshHold1", FieldType = typeof(int) });
            public static readonly PropertyInfo<TimeSpan> ThreshHold2 = RegisterProperty<TimeSpan>(typeof(QueueSpectrum), new PropertyInfo<TimeSpan>("ThreshHold2", "ThreshHold2", TimeSpan.Zero, RelationshipTypes.Child) { FieldName = "ThreshHold2", FieldType = typeof(int) });
            public static readonly PropertyInfo<TimeSpan> ThreshHold3 = RegisterProperty<TimeSpan>(typeof(QueueSpectrum), new PropertyInfo<TimeSpan>("ThreshHold3", "ThreshHold3", TimeSpan.Zero, RelationshipTypes.Child) { FieldName = "ThreshHold3", FieldType = typeof(int) });
            public static readonly PropertyInfo<TimeSpan> ThreshHold4 = RegisterProperty<TimeSpan>(typeof(QueueSpectrum), new PropertyInfo<TimeSpan>("ThreshHold4", "ThreshHold4", TimeSpan.Zero, RelationshipTypes.Child) { FieldName = "ThreshHold4", FieldType = typeof(int) });
            public static readonly PropertyInfo<TimeSpan> ThreshHold5 = RegisterProperty<TimeSpan>(typeof(QueueSpectrum), new PropertyInfo<TimeSpan>("ThreshHold5", "ThreshHold5", TimeSpan.Zero, RelationshipTypes.Child) { FieldName = "ThreshHold5", FieldType = typeof(int) });
            public static readonly PropertyInfo<TimeSpan> ThreshHold6 = RegisterProperty<TimeSpan>(typeof(QueueSpectrum), new PropertyInfo<TimeSpan>("ThreshHold6", "ThreshHold6", TimeSpan.Zero, RelationshipTypes.Child) { FieldName = "ThreshHold6", FieldType = typeof(int) });
            public static readonly PropertyInfo<TimeSpan> ThreshHold7 = RegisterProperty<TimeSpan>(typeof(QueueSpectrum), new PropertyInfo<TimeSpan>("ThreshHold7", "ThreshHold7", TimeSpan.Zero, RelationshipTypes.Child) { FieldName = "ThreshHold7", FieldType = typeof(int) });
            public static readonly PropertyInfo<TimeSpan> ThreshHold8 = RegisterProperty<TimeSpan>(typeof(QueueSpectrum), new PropertyInfo<TimeSpan>("ThreshHold8", "ThreshHold8", TimeSpan.Zero, RelationshipTypes.Child) { FieldName = "ThreshHold8", FieldType = typeof(int) });
            public static readonly PropertyInfo<TimeSpan> ThreshHold9 = RegisterProperty<TimeSpan>(typeof(QueueSpectrum), new PropertyInfo<TimeSpan>("ThreshHold9", "ThreshHold9", TimeSpan.Zero, RelationshipTypes.Child) { FieldName = "ThreshHold9", FieldType = typeof(int) });
            /// <summary>
            /// Name, ID and SiteRefId carry an empty FieldName; Initialize passes the Name and ID
            /// values on to the base descriptors.
            /// </summary>
            public static readonly PropertyInfo<string> Name = RegisterProperty<string>(typeof(QueueSpectrum), new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(string) });
            public static readonly PropertyInfo<Guid> ID = RegisterProperty<Guid>(typeof(QueueSpectrum), new PropertyInfo<Guid>("ID", "", Guid.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });
            /// <summary>
            /// The audit properties use column names that differ from the property names, such as
            /// CreatedOn for Created and ModifiedBy for LastModifiedBy.
            /// </summary>
            public static readonly PropertyInfo<DateTime> Created = RegisterProperty<DateTime>(typeof(QueueSpectrum), new PropertyInfo<DateTime>("Created", Resources.Created, DateTime.MinValue, RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static readonly PropertyInfo<DateTime> LastModified = RegisterProperty<DateTime>(typeof(QueueSpectrum), new PropertyInfo<DateTime>("LastModified", Resources.LastModified, DateTime.MinValue, RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static readonly PropertyInfo<string> CreatedBy = RegisterProperty<string>(typeof(QueueSpectrum), new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static readonly PropertyInfo<string> LastModifiedBy = RegisterProperty<string>(typeof(QueueSpectrum), new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            public static readonly PropertyInfo<Guid> SiteRefId = RegisterProperty<Guid>(typeof(QueueSpectrum), new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, Guid.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });
        }

        #endregion

        #region Constructors

        public QueueSpectrum()
        { }

        internal QueueSpectrum(Guid id)
            : base(id)
        { }

        public QueueSpectrum(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        { }

        #endregion

        /// <summary>
        /// Returns a new instance on every read, not a shared one, so changes to one result never
        /// show up in another.
        /// </summary>
        public static QueueSpectrum EmptyQueueSpectrum { get { return new QueueSpectrum(); } }

        /// <summary>
        /// The data portal creates the object with a fresh Guid, and then the queue, type and
        /// display name are set. Only the five types listed in the switch get thresholds here; any
        /// other type keeps whatever values creation left.
        /// </summary>
        public static QueueSpectrum New(Guid queueId, SpectrumTypeFromDB spectrumType)
        {
            QueueSpectrum newSpec = DataPortal.Create<QueueSpectrum>(Guid.NewGuid());

            newSpec.QueueRefID = queueId;
            newSpec.SpectrumTypeRefID = (int)spectrumType;
            newSpec.Spectrum = GetSpectrumName(spectrumType);
            //set intial thresholds values
            switch (spectrumType)
            {
                case SpectrumTypeFromDB.Entered:
                case SpectrumTypeFromDB.Coallesced:
                case SpectrumTypeFromDB.Offered:
                    // For Offered this sets ThreshHold1 to 5 s, ThreshHold5 to 30 s and
                    // ThreshHold9 to 120 s. Each list has exactly nine values, as SetThresholds
                    // demands.
                    newSpec.SetThresholdsAs(TimeSpan.FromSeconds, 5, 10, 15, 20, 30, 40, 60, 80, 120);
                    break;
                case SpectrumTypeFromDB.Abandon:
                    // Abandon thresholds run from 10 s up to 540 s, which is nine minutes.
                    newSpec.SetThresholdsAs(TimeSpan.FromSeconds, 10, 60, 180, 240, 300, 360, 420, 480, 540);
                    break;
                case SpectrumTypeFromDB.ServiceLevel:
                    // ServiceLevel thresholds are the tightest, from 1 s to 20 s.
                    newSpec.SetThresholdsAs(TimeSpan.FromSeconds, 1, 3, 5, 8, 10, 12, 15, 18, 20);
                    break;
            }
            return newSpec;
        }

        #region Business Properties

        [PropertyMetadata("FKSpectrumType")]
        public int SpectrumTypeRefID
        {
            get { return mSpectrumTypeRefId; }
            set 
            {
                // Setters go through SetPropertyValue with the registered descriptor. LoadFields,
                // by contrast, assigns the backing fields directly.
                SetPropertyValue(ref mSpectrumTypeRefId, value, Properties.SpectrumTypeRefID);
            }
        }
        private int mSpectrumTypeRefId;

        [PropertyMetadata("FKQueue")]
        public Guid QueueRefID
        {
            get { return mQueueRefId; }
            set
            {
                SetPropertyValue(ref mQueueRefId, value, Properties.QueueRefID);
            }
        }
        private Guid mQueueRefId;


        /// <summary>
        /// Every threshold property repeats this shape: TimeSpan in memory, an int column named
        /// after the property, and a backing field that LoadFields fills directly.
        /// </summary>
        [PropertyMetadata("ThreshHold1", "ThreshHold1", FieldType = typeof(int))]
        public TimeSpan ThreshHold1
        {
            get { return mThreshHold1; }
            set
            {
                SetPropertyValue(ref mThreshHold1, value, Properties.ThreshHold1);
            }
        }
        private TimeSpan mThreshHold1;

        [PropertyMetadata("ThreshHold2", "ThreshHold2", FieldType = typeof(int))]
        public TimeSpan ThreshHold2
        {
            get { return mThreshHold2; }
            set
            {
                SetPropertyValue(ref mThreshHold2, value, Properties.ThreshHold2);
            }
        }
        private TimeSpan mThreshHold2;

        [PropertyMetadata("ThreshHold3", "ThreshHold3", FieldType = typeof(int))]
        public TimeSpan ThreshHold3
        {
            get { return mThreshHold3; }
            set
            {
                SetPropertyValue(ref mThreshHold3, value, Properties.ThreshHold3);
            }
        }
        private TimeSpan mThreshHold3;

        [PropertyMetadata("ThreshHold4", "ThreshHold4", FieldType = typeof(int))]
        public TimeSpan ThreshHold4
        {
            get { return mThreshHold4; }
            set
            {
                SetPropertyValue(ref mThreshHold4, value, Properties.ThreshHold4);
            }
        }
        private TimeSpan mThreshHold4;


        [PropertyMetadata("ThreshHold5", "ThreshHold5", FieldType = typeof(int))]
        public TimeSpan ThreshHold5
        {
            get { return mThreshHold5; }
            set
            {
                SetPropertyValue(ref mThreshHold5, value, Properties.ThreshHold5);
            }
        }
        private TimeSpan mThreshHold5;


        [PropertyMetadata("ThreshHold6", "ThreshHold6", FieldType = typeof(int))]
        public TimeSpan ThreshHold6
        {
            get { return mThreshHold6; }
            set
            {
                SetPropertyValue(ref mThreshHold6, value, Properties.ThreshHold6);
            }
        }
        private TimeSpan mThreshHold6;


        [PropertyMetadata("ThreshHold7", "ThreshHold7", FieldType = typeof(int))]
        public TimeSpan ThreshHold7
        {
            get { return mThreshHold7; }
            set
            {
                SetPropertyValue(ref mThreshHold7, value, Properties.ThreshHold7);
            }
        }
        private TimeSpan mThreshHold7;

        [PropertyMetadata("ThreshHold8", "ThreshHold8", FieldType = typeof(int))]
        public TimeSpan ThreshHold8
        {
            get { return mThreshHold8; }
            set
            {
                SetPropertyValue(ref mThreshHold8, value, Properties.ThreshHold8);
            }
        }
        private TimeSpan mThreshHold8;

        [PropertyMetadata("ThreshHold9", "ThreshHold9", FieldType = typeof(int))]
        public TimeSpan ThreshHold9
        {
            get { return mThreshHold9; }
            set
            {
                SetPropertyValue(ref mThreshHold9, value, Properties.ThreshHold9);
            }
        }
        private TimeSpan mThreshHold9;

        /// <summary>
        /// Name is a plain auto-property that does not go through SetPropertyValue;
        /// ConstraintValues reads it.
        /// </summary>
        [PropertyMetadata("")]
        public override string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Spectrum is keyed by the string "Spectrum" rather than a registered descriptor, and
        /// AdditionalParams does not write it. It is derived from the spectrum type in New and
        /// again in LoadFields.
        /// </summary>
        public string Spectrum
        {
            get { return mSpectrumName; }
            set { SetPropertyValue(ref mSpectrumName, value, "Spectrum"); }
        }
        private string mSpectrumName;

        /// <summary>
        /// The override only exposes the base ID for reading; it is set through the constructor or
        /// SetId.
        /// </summary>
        [PropertyMetadata("")]
        public override Guid ID
        {
            get { return base.ID; }
        }

        /// <summary>
        /// Converts each int with the given function and passes the results on. For example,
        /// (TimeSpan.FromSeconds, 5, 10, …) gives TimeSpans of 5 s, 10 s and so on. The count is
        /// checked only in SetThresholds.
        /// </summary>
        public void SetThresholdsAs(Func<double, TimeSpan> timeSpanConverter, params int[] thresholdsValues)
        {
            SetThresholds(thresholdsValues.Select(thresholdValue => timeSpanConverter(thresholdValue)).ToArray());

        }

        /// <summary>
        /// A null array, an empty one, or one of any length other than nine throws before any
        /// threshold changes. Index i maps to the descriptor named "ThreshHold" + (i + 1), so index
        /// 0 sets ThreshHold1 and index 8 sets ThreshHold9.
        /// </summary>
        public void SetThresholds(params TimeSpan[] thresholdTimes)
        {
            //validation
            if(CollectionUtil.IsNullOrEmpty(thresholdTimes) || thresholdTimes.Length != 9)
                throw new ArgumentException("Array size must be exactly " + 9, "thresholdTimes");

            for (int i = 0; i < thresholdTimes.Length; i++)
            {
                SetPropertyValue(Properties.GetBy("ThreshHold" + (i + 1)), thresholdTimes[i]);
            }

        }

        #endregion


        /// <summary>
        /// Matches the row by queue and type instead of by ID, because ID is not loaded from the
        /// row. With type 3 the result reads FKQueue='&lt;queue guid&gt;' AND FKSpectrumType=3,
        /// with the Guid quoted and the int not.
        /// </summary>
        protected override string GetSqlWhereEntityMatch()
        {
            return string.Format("{0}='{1}' AND {2}={3}", Properties.QueueRefID.FieldName, this.QueueRefID, Properties.SpectrumTypeRefID.FieldName, SpectrumTypeRefID);
        }

        /// <summary>
        /// Supplies the table name and Name as the values used for this entity's constraint.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { TableName, Name };
        }

        /// <summary>
        /// Fills the backing fields directly from the row, reading each threshold as a TimeSpan by
        /// its descriptor.
        /// </summary>
        protected override void LoadFields(IQueryResult queryResult)
        {
            mSpectrumTypeRefId = queryResult.GetField<int>(Properties.SpectrumTypeRefID);
            mQueueRefId = queryResult.GetField<Guid>(Properties.QueueRefID);
            mThreshHold1 = queryResult.GetField<TimeSpan>(Properties.ThreshHold1);
            mThreshHold2 = queryResult.GetField<TimeSpan>(Properties.ThreshHold2);
            mThreshHold3 = queryResult.GetField<TimeSpan>(Properties.ThreshHold3);
            mThreshHold4 = queryResult.GetField<TimeSpan>(Properties.ThreshHold4);
            mThreshHold5 = queryResult.GetField<TimeSpan>(Properties.ThreshHold5);
            mThreshHold6 = queryResult.GetField<TimeSpan>(Properties.ThreshHold6);
            mThreshHold7 = queryResult.GetField<TimeSpan>(Properties.ThreshHold7);
            mThreshHold8 = queryResult.GetField<TimeSpan>(Properties.ThreshHold8);
            mThreshHold9 = queryResult.GetField<TimeSpan>(Properties.ThreshHold9);

            // The display name is not a column; it is rebuilt from the stored type id, cast back
            // to SpectrumTypeFromDB.
            mSpectrumName = GetSpectrumName((SpectrumTypeFromDB)SpectrumTypeRefID);

            // Each load assigns a brand-new ID, so loading the same row twice yields two different
            // IDs.
            SetId(Guid.NewGuid());
        }

        /// <summary>
        /// Adds the type, the queue and the nine thresholds, keyed by their descriptors. Name,
        /// Spectrum and the audit properties are not added here.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            AddParamTo(aParams, QueueSpectrum.Properties.SpectrumTypeRefID, SpectrumTypeRefID);
            AddParamTo(aParams, QueueSpectrum.Properties.QueueRefID, QueueRefID);
            AddParamTo(aParams, QueueSpectrum.Properties.ThreshHold1, ThreshHold1);
            AddParamTo(aParams, QueueSpectrum.Properties.ThreshHold2, ThreshHold2);
            AddParamTo(aParams, QueueSpectrum.Properties.ThreshHold3, ThreshHold3);
            AddParamTo(aParams, QueueSpectrum.Properties.ThreshHold4, ThreshHold4);
            AddParamTo(aParams, QueueSpectrum.Properties.ThreshHold5, ThreshHold5);
            AddParamTo(aParams, QueueSpectrum.Properties.ThreshHold6, ThreshHold6);
            AddParamTo(aParams, QueueSpectrum.Properties.ThreshHold7, ThreshHold7);
            AddParamTo(aParams, QueueSpectrum.Properties.ThreshHold8, ThreshHold8);
            AddParamTo(aParams, QueueSpectrum.Properties.ThreshHold9, ThreshHold9);

        }
        /// <summary>
        /// Turns the enum value into its display string through EnumUtil; both New and LoadFields
        /// use it to fill Spectrum.
        /// </summary>
        private static string GetSpectrumName(SpectrumTypeFromDB spectrumType)
        {
            return EnumUtil.TypeConverterToString(spectrumType);
        }
    }
}
