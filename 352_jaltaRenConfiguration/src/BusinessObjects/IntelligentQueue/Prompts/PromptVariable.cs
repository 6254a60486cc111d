/*
 * A prompt member that stands for a runtime variable. It holds the variable's Guid and a language,
 * both read from query result columns by LoadFields. At playback, ConvertToRecordings looks the
 * variable up in a media record and turns its data into a list of recordings. Wav paths become
 * PromptRecording objects directly, and dates, durations, amounts, numbers and other text go
 * through the assigned text-to-speech provider. The static constructor initializes the nested
 * Properties class and registers converters so the Guid is stored as a string and the language as
 * an int.
 */
using System;
using System.Collections.Generic;

using Csla;
using Csla.Core;

using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Lookup;

using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Prompt;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.TimeServices;
using Elderix.Routing.Workflow.Common.Variable;
using Elderix.Routing.Workflow.Common.TextToSpeech;
using paths = jaltaRen.BAL.Settings.Common;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts
{
    using jaltaRen.Configuration.BusinessObjects.Properties;
    using MaskTypes = global::Elderix.Routing.Workflow.Common.Telephony.VariableMaskType;
    /// <summary>
    /// Runtime prompt member that has a set identified with ID
    /// </summary>
    /// <source>ePF Template 5.2.0.19.tt</source>
    [Serializable]    
    public class PromptVariable : Entity<PromptVariable>, IPromptMemberVariable
    {
        private IMediaRecord m_mediaRecord;

        /// <summary>
        /// The <see cref="IMediaRecord"/> associated with this member
        /// </summary>
        public IMediaRecord MediaRecord
        {
            get { return m_mediaRecord; }
            set { m_mediaRecord = value; }
        }

        #region Properties

        /// <summary>
        /// Maps to the ValueMember column, stored as a string; the static constructor registers the
        /// Guid-to-string and string-to-Guid conversion for this property.
        /// </summary>
        [PropertyMetadata("ValueMember", FieldType = typeof(string))]
        public Guid VariableId { get; set; }
        /// <summary>
        /// Stored in the LanguageType column as an int through the enum converter registered in the
        /// static constructor; it defaults to English_UnitedStates.
        /// </summary>
        [PropertyMetadata("LanguageType", FieldType=typeof(int), DefaultValue="jaltaRen.Lookup.Languages.English_UnitedStates")]
        public Languages Language { get; set; }
        /// <summary>
        /// Fixed to Variable with no setter, so a loaded row can never change the prompt type.
        /// </summary>
        public PromptTypes PromptType { get { return PromptTypes.Variable; } }

        #endregion

        #region Constructors

        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="aResult">query result</param>
        /// <param name="aIsChild">if this object is a child object to another</param>
        public PromptVariable(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        { }

        #endregion

        /// <summary>
        /// constructor with guid to load
        /// </summary>
        /// <param name="aId">guid to load</param>
        public PromptVariable(Guid aId)
            : base(aId)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public PromptVariable()
            : base()
        { }

        #region Base Class Overrides

        /// <summary>
        /// Initialize any class-wide property Ids required for code generation
        /// </summary>
        static PromptVariable()
        {
           /// <remarks>this is an auto-generated ePF function, do not change</remarks>
            Properties.Initialize();
           /// <remarks>end auto-generated ePF code</remarks>
            PropertyConverter pc = PropertyConverter.GetInstance();
            //Add conversions
            pc.Register(Properties.VariableId, aGuid => aGuid.ToString(), aString => new Guid(aString));
            //Add enum conversions
            pc.Register(Properties.Language, aLanguage => (int)aLanguage, aInt => (Languages)aInt);
            
        }

        /// <summary>
        /// Method override to map each field name to query result member.
        /// </summary>
        /// <param name="aQueryResult">query result</param>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // Properties.VariableId and Properties.Language carry the field names ValueMember and
            // LanguageType, so those are the columns read here.
            VariableId = aQueryResult.GetField<Guid>(Properties.VariableId);
            Language = aQueryResult.GetField<Languages>(Properties.Language);
        }

        /// <summary>
        /// Method override to build constaint value array to indenity our current business object data.
        /// </summary>
        /// <returns>returns a string array of values describing our current business object.</returns>
        protected override string[] ConstraintValues()
        {
            // The object is identified by its table name plus its Name value.
            return new string[] { TableName, Name };
        }

        /// <summary>
        /// Additional parameters to insert
        /// </summary>
        /// <param name="aParams"></param>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
        }

        #endregion

        #region Implementation of IPromptMemberVariable

        /// <summary>
        /// Explicit interface implementation: this auto-property is reachable only through an
        /// IPromptMemberVariable reference, not on PromptVariable itself.
        /// </summary>
        string IPromptMemberVariable.Variable { get; set; }

        #endregion

        #region Implementation of IPromptMemberDynamic

        /// <summary>
        /// Must be assigned before ConvertToRecordings runs, because every branch except the
        /// wav-path ones calls into this provider.
        /// </summary>
        public ITextToSpeechProvider TextToSpeechProvider { get; set; }

        /// <summary>
        /// Returns an empty list when the media record has no variable for VariableId, and also
        /// when its data is null or cannot be parsed; otherwise the recordings come back in the
        /// order the provider or the wav path produces them.
        /// </summary>
        public List<IPromptMemberRecording> ConvertToRecordings(IMediaRecord mediaRecord)
        {
            var recordings = new List<IPromptMemberRecording>();
            var variable = mediaRecord.GetVariable(VariableId, false);

            if (variable != null)
            {
                //wav file
                switch (variable.VariableType)
                {
                    // Uploaded wav: the variable's data is read as a path string and wrapped as a
                    // single recording.
                    case VariableType.Wav_UploadedWav:
                    {
                        var value = mediaRecord.GetVariableData<string>(variable);
                        PromptTypes type = variable.VariableType == VariableType.Wav_UploadedWav  ? PromptTypes.UploadedWav : PromptTypes.Custom;

                        // The site reference passed to the recording comes from the media record's
                        // variable named "<<SiteId>>".
                        var recRef = mediaRecord.GetVariableData<Guid>("<<SiteId>>");
                        var recording = PromptRecording.New(value, Language, type, recRef);
                        recordings.Add(recording);
                        break;
                    }
                    case VariableType.DateTime:
                    {
                        // Null data logs a warning and adds nothing, so the caller gets an empty
                        // list for this variable.
                        if (variable.Data == null)
                        {
                            Logger.Log(Level.Warning, string.Format("{0} - Variable Data for {1} is null.", this, variable.Name));
                            break;
                        }

                        DateTime value;
                        // A boxed DateTime is used as is; anything else is converted from its
                        // string form using the variable's own date and time format types.
                        if (variable.Data is DateTime)
                            value = (DateTime)variable.Data;
                        else
                            value = TelephonyHelper.ConvertToDateTime(variable.Data.ToString(), variable.DateFormatType, variable.TimeFormatType);

                        Logger.Log(Level.Debug, "AdjustPromptsBySiteTimezone value is [{0}]", Settings.Default.AdjustPromptsBySiteTimezone);

                        // When the setting is on, the time is shifted by the site's time zone
                        // offset. For example, if the site's TimeZoneRefId converts to -05:00, a
                        // value of 14:00 becomes 09:00 before it is spoken.
                        if (Settings.Default.AdjustPromptsBySiteTimezone)
                        {
                            var siteId = mediaRecord.GetVariableData<Guid>("<<SiteId>>");
                            var cache = mediaRecord.EntityCache as ObservableEntityCache;

                            // The cache is obtained with an as cast, so a cache of any other type
                            // leaves the time unshifted and only logs a warning.
                            if (cache != null)
                            {
                                var site = cache.GetDevice<Sites>(siteId);
                                value = value.Add(site.TimeZoneRefId.ToTimeSpan());
                            }
                            else
                            {
                                Logger.Log(Level.Warning, "{0} - Failed to get entity cache from media record", this);
                            }
                        }

                        // Passing true as the last argument, when the mask type is FullMask, is
                        // how masking reaches the provider; the same pattern is used for the other
                        // spoken types below.
                        recordings.AddRange(TextToSpeechProvider.ConvertDateTime(value, variable.DateFormatType, variable.TimeFormatType, Language, variable.MaskType == MaskTypes.FullMask));

                        break;
                    }
                    case VariableType.Duration:
                    {
                        // Unlike the other cases, null duration data is skipped without a log
                        // entry.
                        if(variable.Data == null)
                        {
                            break;
                        }

                        TimeSpan value;
                        // Accepts a boxed TimeSpan or a string TimeSpan.TryParse understands, such
                        // as "01:30:00"; an unparseable string logs a warning and adds nothing.
                        if (variable.Data is TimeSpan)
                            value = (TimeSpan)variable.Data;
                        else if (!TimeSpan.TryParse(variable.Data.ToString(), out value))
                        {
                            Logger.Log(Level.Warning, "Could not convert {0} to a time length", variable.Data.ToString());
                            break;
                        }
                    
                        // The int cast drops fractional seconds, so 90.7 seconds is passed as 90.
                        // The rounding flag is read from the media record's
                        // "<<UpiqRoundToNearestMinute>>" variable.
                        recordings.AddRange(TextToSpeechProvider.ConvertTime((int) value.TotalSeconds, Language,
                            mediaRecord.GetVariableData<bool>("<<UpiqRoundToNearestMinute>>"), variable.MaskType == MaskTypes.FullMask));
                        
                        break;
                    }
                    // Dollar, decimal and euro variables share one path; the provider receives the
                    // whole variable along with the value.
                    case VariableType.Currency_Dollars:
                    case VariableType.Decimal:
                    case VariableType.Currency_Euros:
                    {
                        if (variable.Data == null)
                        {
                            Logger.Log(Level.Warning, string.Format("{0} - Variable Data for {1} is null.", this, variable.Name));
                            break;
                        }

                        double value = 0.0d;
                        // The TryParse result is not checked: on failure the value stays 0.0, so
                        // an unreadable amount is passed to the provider as zero. "12.50" would be
                        // passed as 12.5.
                        Double.TryParse(variable.Data.ToString(), out value);
                        recordings.AddRange(TextToSpeechProvider.ConvertCurrency(value, Language, variable));

                        break;
                    }
                    default:
                    {
                        // Tells the string-with-path case apart from spoken text.
                        var isWavFile = false;
                        if (variable.Data == null)
                        {
                            Logger.Log(Level.Warning, string.Format("{0} - Variable Data for {1} is null.", this, variable.Name));
                            break;
                        }
                        //if the variable is a string and has full path to Wave file, it's an Uploaded/User Record Wav, let it convert to wav type
                        if (variable.VariableType == VariableType.String &&
                            variable.Data.ToString().Contains(@"\"))
                        {
                            // A String variable whose data contains a backslash is taken to be a
                            // file path to a wav and played as an uploaded recording instead of
                            // being spoken.
                            isWavFile = true;
                        }

                        if (isWavFile)
                        {
                            var recording = PromptRecording.New(variable.Data.ToString(), Language,
                                PromptTypes.UploadedWav, new Guid());
                            recordings.Add(recording);
                        }
                        //if variable type is numeric (3)
                        else if (variable.VariableType == VariableType.Number)
                        {
                            // A decimal point chooses the parse. "3.5" is passed to ConvertNumber
                            // as a double, "42" as an int, and "5000000000" fails Int32.TryParse
                            // and only logs a warning.
                            if (variable.Data.ToString().Contains("."))
                            {
                                //convert as pfdouble
                                double value;
                                if (Double.TryParse(variable.Data.ToString(), out value))
                                {
                                    recordings.AddRange(TextToSpeechProvider.ConvertNumber(value, Language, ePFGender.Off, variable.MaskType == MaskTypes.FullMask));
                                }
                                else
                                {
                                    Logger.Log(Level.Warning, "Could not convert {0} to a number", variable.Data.ToString());
                                }
                            }
                            else
                            {
                                int value;
                                //convert as pfint
                                if (Int32.TryParse(variable.Data.ToString(), out value))
                                {
                                    recordings.AddRange(TextToSpeechProvider.ConvertNumber(value, Language, ePFGender.Off, variable.MaskType == MaskTypes.FullMask));
                                }
                                else
                                {
                                    Logger.Log(Level.Warning, "Could not convert {0} to a number", variable.Data.ToString());
                                }
                            }
                        }
                        else
                        {
                            // Every other variable type and non-path string goes to ConvertDigits
                            // as its string form.
                            recordings.AddRange(TextToSpeechProvider.ConvertDigits(variable.Data.ToString(), Language, variable.MaskType == MaskTypes.FullMask));
                        }
                        break;
                    }            
                }
            }

            return recordings;
        }

        public void CopyTo(ref IPromptMember promptCopy)
        {
            throw new NotImplementedException("Can't copy prompt member now.");
        }

        #endregion

        #region Property Info

        /// <summary>
        /// Registered property information of this business object
        /// </summary>
        public static class Properties
        {
            /// <summary>
            /// A single instance is kept only to reach its FieldManager when building the name
            /// lookup.
            /// </summary>
            private static PromptVariable local;
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            private static readonly object sync = new object();
            private static readonly object lLookupSync = new object();

            /// <summary>
            /// Each registration pairs the property name with its column name (FieldName) and
            /// stored type; ValueMember here matches the PropertyMetadata on VariableId.
            /// </summary>
            public static PropertyInfo<Guid> VariableId = BusinessBase.RegisterProperty(typeof(PromptVariable),
                new PropertyInfo<Guid>("VariableId", "VariableId", default(Guid), RelationshipTypes.Child) { FieldName = "ValueMember", FieldType = typeof(string) });
            public static PropertyInfo<Languages> Language = BusinessBase.RegisterProperty(typeof(PromptVariable),
                new PropertyInfo<Languages>("Language", "Language", Languages.English_UnitedStates, RelationshipTypes.Child) { FieldName = "LanguageType", FieldType = typeof(int) });
            /// <summary>
            /// ID maps to the Pkey column; Initialize copies this field name into the base entity's
            /// ID property.
            /// </summary>
            public static PropertyInfo<Guid> ID = BusinessBase.RegisterProperty(typeof(PromptVariable),
                new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child) { FieldName = "Pkey", FieldType = typeof(Guid) });
            public static PropertyInfo<string> Name = BusinessBase.RegisterProperty(typeof(PromptVariable),
                new PropertyInfo<string>("Name", Resources.Name, string.Empty, RelationshipTypes.Child) { FieldName = "Name", FieldType = typeof(string) });
            public static PropertyInfo<DateTime> Created = BusinessBase.RegisterProperty(typeof(PromptVariable),
                new PropertyInfo<DateTime>("Created", Resources.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "CreatedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<DateTime> LastModified = BusinessBase.RegisterProperty(typeof(PromptVariable),
                new PropertyInfo<DateTime>("LastModified", Resources.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "ModifiedOn", FieldType = typeof(DateTime) });
            public static PropertyInfo<string> CreatedBy = BusinessBase.RegisterProperty(typeof(PromptVariable),
                new PropertyInfo<string>("CreatedBy", Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "CreatedBy", FieldType = typeof(string) });
            public static PropertyInfo<string> LastModifiedBy = BusinessBase.RegisterProperty(typeof(PromptVariable),
                new PropertyInfo<string>("LastModifiedBy", Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "ModifiedBy", FieldType = typeof(string) });
            public static PropertyInfo<Guid> SiteRefId = BusinessBase.RegisterProperty(typeof(PromptVariable),
                new PropertyInfo<Guid>("SiteRefId", Resources.SiteRefId, default(Guid), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });

            /// <summary>
            /// Created lazily on first use by GetAll.
            /// </summary>
            private static PromptVariable Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new PromptVariable();
                        }
                    }
                    return local;
                }
            }

            internal static void Initialize()
            {
                // Called from the static constructor so the base Entity properties for Name and ID
                // use this class's column names, Name and Pkey, in base-class queries.
                Entity<PromptVariable>.Properties.Name.FieldName = Name.FieldName;
                Entity<PromptVariable>.Properties.ID.FieldName = ID.FieldName;
            }

            public static IPropertyInfo GetBy(string propertyName)
            {
                // Uses the dictionary indexer, so an unregistered name throws KeyNotFoundException
                // rather than returning null.
                return GetAll()[propertyName];
            }

            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                // The lock makes the dictionary get built once; every later call returns that same
                // instance.
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Keyed by property name through indexer assignment, so if two registered
                        // properties shared a name, the last one would win.
                        Local.FieldManager.GetRegisteredProperties().ForEach(aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }
                return mPropInfoLookup;
            }
        }

        #endregion
    }
}
