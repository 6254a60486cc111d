/*
 * Maps an employee's link to a time-off type onto the tblCCS_EmployeeTimeOffTypeRelation table as
 * a business entity, using CSLA validation and property-info types. The nested Properties class
 * holds the metadata. Most settings are described as columns joined from tblCCS_TimeOffType on
 * TimeOffTypeID; three override values have no join metadata. The static constructor sets the
 * table name, copies the Name and ID column names to the generic base, and registers converters
 * that store each TimeSpan as ticks. Rows load through LoadFields and save through
 * AdditionalParams, while equality and deletion are keyed by the EmployeeID and TimeOffTypeID
 * pair. The boolean setters clear dependent values, so an option that is switched off falls back
 * to a sentinel or zero.
 */
using System;
using System.Collections.Generic;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using CommonRules = jaltaRen.Configuration.BusinessObjects.Util.CommonRules;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    using Resources = jaltaRen.Configuration.BusinessObjects.Properties.Resources;

    /// <summary>
    /// Identity is the EmployeeID and TimeOffTypeID pair, not ID: LoadFields assigns a new random
    /// ID on every load, and Equals, GetHashCode and the delete path all use the pair. Because the
    /// class is [Serializable], any field added here has to be of a serializable type or be
    /// excluded from serialization.
    /// </summary>
    [Serializable]
    public class EmployeeTimeOff: Entity<EmployeeTimeOff>
    {
        /// <summary>
        /// Runs once, before the type is first used. It sets the table name, publishes the column
        /// names of Name and ID to the base, and then registers tick converters against
        /// PropertyInfo objects that already exist by that point.
        /// </summary>
        static EmployeeTimeOff()
        {
            //this has to come before Properties.Initialize() is called.
            SetTableName("tblCCS_EmployeeTimeOffTypeRelation");

            // Reading Properties.Name inside Initialize forces the nested class's static
            // initializers, and so every RegisterProperty call, to run before the converter
            // registrations below refer to those PropertyInfo fields.
            Properties.Initialize();

            // Each registration pairs a TimeSpan property with a lambda that stores its tick count
            // and with TicksToTimespan for the way back. One tick is 100 ns, so 7.5 hours (27,000
            // s) becomes 270,000,000,000, and the TimeSpan.MinValue sentinel becomes
            // Int64.MinValue. The six properties registered here are exactly the six whose
            // PropertyInfo declares FieldType Int64.
            var pc = PropertyConverter.GetInstance();

            // MinimumSchedulingLimit
            pc.Register(
                Properties.MinimumSchedulingLimit,
                aTimeSpan => aTimeSpan.Ticks,
                TicksToTimespan);

            // MaximumSchedulingLimit
            pc.Register(
                Properties.MaximumSchedulingLimit,
                aTimeSpan => aTimeSpan.Ticks,
                TicksToTimespan);

            // FixedAnnualAmount
            pc.Register(
                Properties.FixedAnnualAmount,
                aTimeSpan => aTimeSpan.Ticks,
                TicksToTimespan);

            // FixedCarryOverAmount
            pc.Register(
                Properties.FixedCarryOverAmount,
                aTimeSpan => aTimeSpan.Ticks,
                TicksToTimespan);

            // CarryOverAmountOverride
            pc.Register(
                Properties.CarryOverAmountOverride,
                aTimeSpan => aTimeSpan.Ticks,
                TicksToTimespan);

            // FixedAnnualAccrualAmountOverride
            pc.Register(
                Properties.FixedAnnualAccrualAmountOverride,
                aTimeSpan => aTimeSpan.Ticks,
                TicksToTimespan);
        }

        /// <summary>
        /// Backing fields. LoadFields writes them directly and bypasses every setter. The public
        /// setters go through SetPropertyValue, or through PropertyHasChanged for the four flags
        /// whose setters have side effects.
        /// </summary>
        private Guid m_employeeID;
        private Guid m_timeOffTypeID;
        private bool m_isPaid;
        /// <summary>
        /// TimeSpan.MinValue here means no minimum scheduling limit. A new instance starts at
        /// TimeSpan.Zero, which IsMinimumSchedulingLimitLimited counts as a limit.
        /// </summary>
        private TimeSpan m_minimumSchedulingLimit;
        /// <summary>
        /// Holds an EntityIntervalUnit value cast to byte. It is reset to Undefined whenever the
        /// minimum limit is switched off through IsMinimumSchedulingLimitLimited.
        /// </summary>
        private byte m_minimumSchedulingLimitIntervalType;
        private TimeSpan m_maximumSchedulingLimit;
        private byte m_maximumSchedulingLimitIntervalType;
        /// <summary>
        /// CoreConstants.cSeniorityUnlimitedQualifyingValue in this field means no minimum
        /// seniority. The type is short, so stored values range from -32768 to 32767.
        /// </summary>
        private short m_minimumSeniorityToQualify;
        private short m_maximumSeniorityToQualify;
        private bool m_isScheduleableAmountLimited;
        private bool m_isFixedAnnualAmount;
        private TimeSpan m_fixedAnnualAmount;
        private bool m_isFixedAnnualAmountAccrued;
        private byte m_fixedAnnualAmountAccrualMethod;
        /// <summary>
        /// Set to 0 when IsFixedAnnualAmount turns true; left as it is when that flag turns false.
        /// </summary>
        private double m_workedHoursPercentAmount;
        private bool m_isFixedCarryOver;
        private TimeSpan m_fixedCarryOverAmount;
        /// <summary>
        /// Set to 0 when IsFixedCarryOver turns true; left as it is when it turns false.
        /// </summary>
        private double m_percentCarryOverAmount;
        private int m_color;
        private bool m_canRequest;
        /// <summary>
        /// The three override fields have no join metadata. They are still read in LoadFields and
        /// saved in AdditionalParams like the other columns.
        /// </summary>
        private TimeSpan m_fixedAnnualAccrualAmountOverride;
        private double m_percentAccrualAmountOverride;
        private TimeSpan m_carryOverAmountOverride;

        /// <summary>
        /// Used by Properties.Local to obtain an instance through which the registered properties
        /// can be read from the field manager.
        /// </summary>
        private EmployeeTimeOff()
        {
        }

        /// <summary>
        /// Passes the given id to the base. If a row is later loaded into this instance, LoadFields
        /// replaces the ID with a new Guid.
        /// </summary>
        internal EmployeeTimeOff(Guid id)
            : base(id)
        {
        }
        /// <summary>
        /// Builds an instance from a query row, passing aIsChild on to the base. The columns this
        /// class owns are read by the LoadFields override.
        /// </summary>
        public EmployeeTimeOff(IQueryResult aResult, bool aIsChild) : base(aResult, aIsChild)
        {
        }



        #region Properties
        /// <summary>
        /// The four audit properties only delegate to the base; they are re-declared to attach
        /// PropertyMetadata with an empty column name, which matches their registrations in
        /// Properties.
        /// </summary>
        [PropertyMetadata("")]
        public override DateTime Created
        {
            get { return base.Created; }
            set { base.Created = value; }
        }

        [PropertyMetadata("")]
        public override DateTime LastModified
        {
            get { return base.LastModified; }
            set { base.LastModified = value; }
        }

        [PropertyMetadata("")]
        public override string CreatedBy
        {
            get { return base.CreatedBy; }
            set { base.CreatedBy = value; }
        }

        [PropertyMetadata("")]
        public override string LastModifiedBy
        {
            get { return base.LastModifiedBy; }
            set { base.LastModifiedBy = value; }
        }

        /// <summary>
        /// Name is described as the DisplayName column of tblCCS_TimeOffType, joined on
        /// TimeOffTypeID. Properties.Initialize copies this column name onto the base's Name
        /// property, and GenerateUniquenessException reports this value.
        /// </summary>
        [PropertyMetadata("DisplayName")]
        [LinkPropertyMetadata(
            "DisplayName",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        /// <summary>
        /// Read-only here. The value comes from the base and is replaced by a new Guid on each
        /// LoadFields, so it does not identify the stored row between loads.
        /// </summary>
        [PropertyMetadata("")]
        public override Guid ID
        {
            get { return base.ID; }
        }

        /// <summary>
        /// First half of the composite key used by Equals, GetHashCode and the delete parameters; a
        /// validation rule with Error severity is attached to it. Changing it while the instance
        /// sits in a hash-based collection changes its hash code.
        /// </summary>
        [PropertyMetadata("EmployeeID")]
        public Guid EmployeeID
        {
            get { return m_employeeID; }
            set { SetPropertyValue(ref m_employeeID, value, Properties.EmployeeID); }
        }

        /// <summary>
        /// Second half of the composite key. It is also the join column that every linked property
        /// in this class uses, on both sides, to reach tblCCS_TimeOffType.
        /// </summary>
        [PropertyMetadata("TimeOffTypeID")]
        public Guid TimeOffTypeID
        {
            get { return m_timeOffTypeID; }
            set { SetPropertyValue(ref m_timeOffTypeID, value, Properties.TimeOffTypeID); }
        }

        /// <summary>
        /// Like the other linked properties, the metadata names the same column in
        /// tblCCS_TimeOffType, matched on TimeOffTypeID in both tables.
        /// </summary>
        [PropertyMetadata("IsPaid")]
        [LinkPropertyMetadata(
            "IsPaid",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public bool IsPaid
        {
            get { return m_isPaid; }
            set { SetPropertyValue(ref m_isPaid, value, Properties.IsPaid); }
        }

        /// <summary>
        /// Derived flag with no storage of its own. It is true whenever MinimumSchedulingLimit
        /// differs from TimeSpan.MinValue, so TimeSpan.Zero also counts as limited. The setter acts
        /// only on false: it resets the limit and its unit through their normal setters. Assigning
        /// true changes nothing; the flag only turns true once a real limit is assigned to
        /// MinimumSchedulingLimit.
        /// </summary>
        public bool IsMinimumSchedulingLimitLimited
        {
            get
            {
                return MinimumSchedulingLimit != TimeSpan.MinValue;
            }
            set
            {
                if (false == value)
                {
                    MinimumSchedulingLimit = TimeSpan.MinValue;
                    // The unit is cleared together with the limit, so a sentinel limit is never
                    // saved next to a leftover unit.
                    MinimumSchedulingLimitIntervalType = (byte)EntityIntervalUnit.Undefined;
                }
            }
        }

        /// <summary>
        /// The column is Int64 while the property is TimeSpan. The converter registered for this
        /// property in the static constructor maps between them as ticks.
        /// </summary>
        [PropertyMetadata("MinimumSchedulingLimit", FieldType = typeof(Int64))]
        [LinkPropertyMetadata(
            "MinimumSchedulingLimit",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public TimeSpan MinimumSchedulingLimit
        {
            get { return m_minimumSchedulingLimit; }
            set { SetPropertyValue(ref m_minimumSchedulingLimit, value, Properties.MinimumSchedulingLimit); }
        }

        [PropertyMetadata("MinimumSchedulingLimitIntervalType")]
        [LinkPropertyMetadata(
            "MinimumSchedulingLimitIntervalType",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public byte MinimumSchedulingLimitIntervalType
        {
            get { return m_minimumSchedulingLimitIntervalType; }
            set { SetPropertyValue(ref m_minimumSchedulingLimitIntervalType, value, Properties.MinimumSchedulingLimitIntervalType); }
        }

        /// <summary>
        /// Same pattern as the minimum flag, with MinValue as the "no maximum" sentinel. Example:
        /// with a limit of 4 hours, assigning false stores TimeSpan.MinValue and Undefined, after
        /// which the getter returns false. Assigning true leaves the 4 hours unchanged.
        /// </summary>
        public bool IsMaximumSchedulingLimitLimited
        {
            get
            {
                return MaximumSchedulingLimit != TimeSpan.MinValue;
            }
            set
            {
                if (false == value)
                {
                    MaximumSchedulingLimit = TimeSpan.MinValue;
                    MaximumSchedulingLimitIntervalType = (byte)EntityIntervalUnit.Undefined;
                }
            }
        }

        [PropertyMetadata("MaximumSchedulingLimit", FieldType = typeof(Int64))]
        [LinkPropertyMetadata(
            "MaximumSchedulingLimit",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public TimeSpan MaximumSchedulingLimit
        {
            get { return m_maximumSchedulingLimit; }
            set { SetPropertyValue(ref m_maximumSchedulingLimit, value, Properties.MaximumSchedulingLimit); }
        }

        [PropertyMetadata("MaximumSchedulingLimitIntervalType")]
        [LinkPropertyMetadata(
            "MaximumSchedulingLimitIntervalType",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public byte MaximumSchedulingLimitIntervalType
        {
            get { return m_maximumSchedulingLimitIntervalType; }
            set { SetPropertyValue(ref m_maximumSchedulingLimitIntervalType, value, Properties.MaximumSchedulingLimitIntervalType); }
        }

        /// <summary>
        /// Seniority uses CoreConstants.cSeniorityUnlimitedQualifyingValue as its "no limit"
        /// sentinel instead of MinValue, and there is no interval unit to reset. Assigning true
        /// leaves the current value unchanged.
        /// </summary>
        public bool IsMinimumSeniorityToQualifyLimited
        {
            get
            {
                return MinimumSeniorityToQualify != CoreConstants.cSeniorityUnlimitedQualifyingValue;
            }
            set
            {
                if (false == value)
                {
                    MinimumSeniorityToQualify = CoreConstants.cSeniorityUnlimitedQualifyingValue;
                }
            }
        }

        [PropertyMetadata("MinimumSeniorityToQualify")]
        [LinkPropertyMetadata(
            "MinimumSeniorityToQualify",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public short MinimumSeniorityToQualify
        {
            get { return m_minimumSeniorityToQualify; }
            set { SetPropertyValue(ref m_minimumSeniorityToQualify, value, Properties.MinimumSeniorityToQualify); }
        }

        /// <summary>
        /// Mirror of IsMinimumSeniorityToQualifyLimited for MaximumSeniorityToQualify, using the
        /// same sentinel constant.
        /// </summary>
        public bool IsMaximumSeniorityToQualifyLimited
        {
            get
            {
                return MaximumSeniorityToQualify != CoreConstants.cSeniorityUnlimitedQualifyingValue;
            }
            set
            {
                if (false == value)
                {
                    MaximumSeniorityToQualify = CoreConstants.cSeniorityUnlimitedQualifyingValue;
                }
            }
        }

        [PropertyMetadata("MaximumSeniorityToQualify")]
        [LinkPropertyMetadata(
            "MaximumSeniorityToQualify",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public short MaximumSeniorityToQualify
        {
            get { return m_maximumSeniorityToQualify; }
            set { SetPropertyValue(ref m_maximumSeniorityToQualify, value, Properties.MaximumSeniorityToQualify); }
        }

        /// <summary>
        /// Master switch for the amount options. Turning it off sets IsFixedAnnualAmount and
        /// IsFixedCarryOver to false, and each of those setters, if its flag was true, clears its
        /// own dependent values in turn.
        /// </summary>
        [PropertyMetadata("IsScheduleableAmountLimited")]
        [LinkPropertyMetadata(
            "IsScheduleableAmountLimited",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public bool IsScheduleableAmountLimited
        {
            get { return m_isScheduleableAmountLimited; }
            set
            {
                // Because of this change guard, assigning the current value again raises no change
                // and does not repeat the cascade.
                if (m_isScheduleableAmountLimited != value)
                {
                    m_isScheduleableAmountLimited = value;
                    // The change is reported before the dependent flags are cleared, so a listener
                    // sees this flag already false while the dependent flags still hold their old
                    // values.
                    PropertyHasChanged(Properties.IsScheduleableAmountLimited);

                    // Turning the switch on clears nothing and turns no option on. Example: with
                    // IsFixedAnnualAmount and IsFixedAnnualAmountAccrued both true, assigning
                    // false here ends with FixedAnnualAmount at MinValue, the accrued flag false
                    // and the accrual method Undefined.
                    if (false == m_isScheduleableAmountLimited)
                    {
                        IsFixedAnnualAmount = false;
                        IsFixedCarryOver = false;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses between a fixed annual amount and WorkedHoursPercentAmount. True sets the
        /// percent to zero. False returns the fixed amount to MinValue and resets the accrual flag
        /// and method. Because of the change guard, a flag that is already false leaves
        /// FixedAnnualAmount untouched, including a value loaded from the database.
        /// </summary>
        [PropertyMetadata("IsFixedAnnualAmount")]
        [LinkPropertyMetadata(
            "IsFixedAnnualAmount",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public bool IsFixedAnnualAmount
        {
            get { return m_isFixedAnnualAmount; }
            set
            {
                if (m_isFixedAnnualAmount != value)
                {
                    m_isFixedAnnualAmount = value;
                    PropertyHasChanged(Properties.IsFixedAnnualAmount);

                    if (m_isFixedAnnualAmount)
                    {
                        this.WorkedHoursPercentAmount = 0;
                    }
                    else
                    {
                        this.FixedAnnualAmount = TimeSpan.MinValue;
                        // Assigning false to the accrued flag already resets the accrual method
                        // when that flag was true. The next line resets the method again, so it
                        // ends as Undefined even when the accrued flag was already false.
                        this.IsFixedAnnualAmountAccrued = false;
                        this.FixedAnnualAmountAccrualMethod = (byte)EntityIntervalUnit.Undefined;
                    }
                }
            }
        }

        /// <summary>
        /// IsFixedAnnualAmount writes TimeSpan.MinValue here when the fixed option is switched off;
        /// the value is saved as ticks in an Int64 column.
        /// </summary>
        [PropertyMetadata("FixedAnnualAmount", FieldType = typeof(Int64))]
        [LinkPropertyMetadata(
            "FixedAnnualAmount",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public TimeSpan FixedAnnualAmount
        {
            get { return m_fixedAnnualAmount; }
            set { SetPropertyValue(ref m_fixedAnnualAmount, value, Properties.FixedAnnualAmount); }
        }

        /// <summary>
        /// Turning accrual off resets FixedAnnualAmountAccrualMethod to Undefined. Turning it on
        /// leaves the method as it is for the caller to choose.
        /// </summary>
        [PropertyMetadata("IsFixedAnnualAmountAccrued")]
        [LinkPropertyMetadata(
            "IsFixedAnnualAmountAccrued",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public bool IsFixedAnnualAmountAccrued
        {
            get { return m_isFixedAnnualAmountAccrued; }
            set
            {
                if (m_isFixedAnnualAmountAccrued != value)
                {
                    m_isFixedAnnualAmountAccrued = value;

                    PropertyHasChanged(Properties.IsFixedAnnualAmountAccrued);

                    if (false == m_isFixedAnnualAmountAccrued)
                    {
                        FixedAnnualAmountAccrualMethod = (byte)EntityIntervalUnit.Undefined;
                    }
                }
            }
        }

        /// <summary>
        /// Holds an EntityIntervalUnit value as a byte. Undefined is the value written whenever
        /// accrual or the fixed annual amount is switched off.
        /// </summary>
        [PropertyMetadata("FixedAnnualAmountAccrualMethod")]
        [LinkPropertyMetadata(
            "FixedAnnualAmountAccrualMethod",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public byte FixedAnnualAmountAccrualMethod
        {
            get { return m_fixedAnnualAmountAccrualMethod; }
            set { SetPropertyValue(ref m_fixedAnnualAmountAccrualMethod, value, Properties.FixedAnnualAmountAccrualMethod); }
        }

        /// <summary>
        /// Set to 0 by IsFixedAnnualAmount when the fixed option is switched on. It is a double, so
        /// fractional percentages are kept.
        /// </summary>
        [PropertyMetadata("WorkedHoursPercentAmount")]
        [LinkPropertyMetadata(
            "WorkedHoursPercentAmount",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public double WorkedHoursPercentAmount
        {
            get { return m_workedHoursPercentAmount; }
            set { SetPropertyValue(ref m_workedHoursPercentAmount, value, Properties.WorkedHoursPercentAmount); }
        }

        /// <summary>
        /// Chooses between a fixed carry-over amount and PercentCarryOverAmount: true sets the
        /// percent to zero, and false sets FixedCarryOverAmount to TimeSpan.MinValue. There are no
        /// further flags to reset, and, as with the other flags, the change is reported before the
        /// dependent value is touched.
        /// </summary>
        [PropertyMetadata("IsFixedCarryOver")]
        [LinkPropertyMetadata(
            "IsFixedCarryOver",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public bool IsFixedCarryOver
        {
            get { return m_isFixedCarryOver; }
            set
            {
                if (m_isFixedCarryOver != value)
                {
                    m_isFixedCarryOver = value;

                    PropertyHasChanged(Properties.IsFixedCarryOver);

                    if (m_isFixedCarryOver)
                    {
                        this.PercentCarryOverAmount = 0;
                    }
                    else
                    {
                        this.FixedCarryOverAmount = TimeSpan.MinValue;
                    }
                }
            }
        }

        /// <summary>
        /// Holds TimeSpan.MinValue after IsFixedCarryOver is switched off; saved as ticks in an
        /// Int64 column.
        /// </summary>
        [PropertyMetadata("FixedCarryOverAmount", FieldType = typeof(Int64))]
        [LinkPropertyMetadata(
            "FixedCarryOverAmount",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public TimeSpan FixedCarryOverAmount
        {
            get { return m_fixedCarryOverAmount; }
            set { SetPropertyValue(ref m_fixedCarryOverAmount, value, Properties.FixedCarryOverAmount); }
        }

        [PropertyMetadata("PercentCarryOverAmount")]
        [LinkPropertyMetadata(
            "PercentCarryOverAmount",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public double PercentCarryOverAmount
        {
            get { return m_percentCarryOverAmount; }
            set { SetPropertyValue(ref m_percentCarryOverAmount, value, Properties.PercentCarryOverAmount); }
        }

        /// <summary>
        /// An int read through the join to tblCCS_TimeOffType. This class stores and passes it on
        /// without interpreting its bits.
        /// </summary>
        [PropertyMetadata("Color")]
        [LinkPropertyMetadata(
            "Color",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public int Color
        {
            get { return m_color; }
            set { SetPropertyValue(ref m_color, value, Properties.Color); }
        }

        [PropertyMetadata("CanRequest")]
        [LinkPropertyMetadata(
            "CanRequest",
            "tblCCS_TimeOffType",
            "TimeOffTypeID",
            "TimeOffTypeID"
            )]
        public bool CanRequest
        {
            get { return m_canRequest; }
            set { SetPropertyValue(ref m_canRequest, value, Properties.CanRequest); }
        }

        /// <summary>
        /// The three override properties carry PropertyMetadata but no LinkPropertyMetadata, and
        /// their registrations have no LinkedProperty, so no secondary table is named for them.
        /// This one and CarryOverAmountOverride are ticks-mapped like the other TimeSpan
        /// properties.
        /// </summary>
        [PropertyMetadata("FixedAnnualAccrualAmountOverride", FieldType = typeof (Int64))]
        public TimeSpan FixedAnnualAccrualAmountOverride
        {
            get { return m_fixedAnnualAccrualAmountOverride; }
            set
            {
                SetPropertyValue(ref m_fixedAnnualAccrualAmountOverride, value, Properties.FixedAnnualAccrualAmountOverride);
            }
        }

        [PropertyMetadata("PercentAccrualAmountOverride")]
        public double PercentAccrualAmountOverride
        {
            get { return m_percentAccrualAmountOverride; }
            set { SetPropertyValue(ref m_percentAccrualAmountOverride, value, Properties.PercentAccrualAmountOverride); }
        }

        [PropertyMetadata("CarryOverAmountOverride", FieldType = typeof (Int64))]
        public TimeSpan CarryOverAmountOverride
        {
            get { return m_carryOverAmountOverride; }
            set { SetPropertyValue(ref m_carryOverAmountOverride, value, Properties.CarryOverAmountOverride); }
        }
        #endregion

        #region Entity Properties

        /// <summary>
        /// Builds a Delete criteria that holds the two key values rather than ID, since ID is
        /// regenerated on every load. SetupDeleteCommand reads those same two fields back when it
        /// binds the command parameters.
        /// </summary>
        public override EntityCriteria GetDeleteCriteria()
        {
            return new EmployeeTimeOffCriteria(this, global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType.Delete)
                            {
                                EmployeeId = this.EmployeeID,
                                TimeOffTypeId = this.TimeOffTypeID
                            };
        }

        #endregion

        #region Common

        /// <summary>
        /// Criteria that carries the composite key for a delete. SetupDeleteCommand casts whatever
        /// criteria it receives to this type, so passing a criteria of another type there throws
        /// InvalidCastException.
        /// </summary>
        public class EmployeeTimeOffCriteria : EntityCriteria
        {
            public Guid EmployeeId;
            public Guid TimeOffTypeId;

            /// <summary>
            /// Leaves both key fields at Guid.Empty until a caller assigns them.
            /// </summary>
            public EmployeeTimeOffCriteria()
            {
            }

            /// <summary>
            /// Passes the entity and change type to the base. The key fields are filled afterwards,
            /// as in GetDeleteCriteria's object initializer.
            /// </summary>
            public EmployeeTimeOffCriteria(EmployeeTimeOff aEmployeeTimeOff, global::jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType aChangeType)
                : base(aEmployeeTimeOff, aChangeType)
            {
            }
        }

        /// <summary>
        /// Equality rests on the EmployeeID and TimeOffTypeID pair only; ID and every setting are
        /// ignored. Two instances loaded from the same row therefore compare equal even though
        /// LoadFields gave them different IDs. Null or an object of another type returns false.
        /// </summary>
        public override bool Equals(object other)
        {
            EmployeeTimeOff that = other as EmployeeTimeOff;

            if (that == null)
            {
                return false;
            }

            // Shortcut for the same reference; the pair comparison below would give the same
            // result.
            if (object.ReferenceEquals(this, that))
            {
                return true;
            }

            // Guid.Equals compares values, so separately created Guids with the same value match.
            return this.EmployeeID.Equals(that.EmployeeID) && this.TimeOffTypeID.Equals(that.TimeOffTypeID);
        }

        /// <summary>
        /// XOR of the two key hashes, which agrees with Equals because equal pairs give equal
        /// hashes. XOR is symmetric, so swapping the two Guid values gives the same hash; such
        /// pairs are still told apart by Equals.
        /// </summary>
        public override int GetHashCode()
        {
            return EmployeeID.GetHashCode() ^ TimeOffTypeID.GetHashCode();
        }

        /// <summary>
        /// Returns true only when the LastModified property registered in Properties has a
        /// non-empty column name. Otherwise the base is told that this entity has no last-modified
        /// stamp.
        /// </summary>
        protected override bool SupportsLastModified()
        {
            // Testing more for saving, as the timestamp on binary fields has
            // morphed over database drivers
            return false == String.IsNullOrEmpty(EmployeeTimeOff.Properties.LastModified.FieldName);
        }

        /// <summary>
        /// Binds the two key values from the criteria to the delete command, using the parameters
        /// named by the EmployeeID and TimeOffTypeID property infos. A null criteria casts to null
        /// and then fails with NullReferenceException when its fields are read.
        /// </summary>
        protected override void SetupDeleteCommand(System.Data.IDbCommand command, EntityCriteria criteria)
        {
            EmployeeTimeOffCriteria etoCriteria = (EmployeeTimeOffCriteria)criteria;
            mDbWrapper.SetParamValue(command, Properties.EmployeeID, etoCriteria.EmployeeId);
            mDbWrapper.SetParamValue(command, Properties.TimeOffTypeID, etoCriteria.TimeOffTypeId);
        }

        /// <summary>
        /// Attaches CommonRules.EmptyGuidValdation to each key property with Error severity and
        /// priority 1. Each description fills Resources.Invalid_NotSelected with the field's label.
        /// No rule is attached to the settings, so only the flag setters' cascades keep their
        /// combinations consistent.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.ValidationRules.AddRule(
                CommonRules.EmptyGuidValdation,
                new RuleArgs(EmployeeTimeOff.Properties.EmployeeID, RuleSeverity.Error)
                {
                    Description = String.Format(Resources.Invalid_NotSelected, Resources.Employee)
                },
                1);

            base.ValidationRules.AddRule(
                CommonRules.EmptyGuidValdation,
                new RuleArgs(EmployeeTimeOff.Properties.TimeOffTypeID, RuleSeverity.Error)
                {
                    Description = String.Format(Resources.Invalid_NotSelected, Resources.TimeOff)
                },
                1);
        }

        /// <summary>
        /// Adds one parameter per stored column, keyed by its PropertyInfo: 23 properties in all,
        /// excluding ID, Name and the audit properties. The set and order match LoadFields, so a
        /// new column has to be added here, in LoadFields and in Properties.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
            // Values are read through the public getters, so what is saved is the current state
            // after any cascades have run.
            AddParamTo(aParams, Properties.EmployeeID, EmployeeID);
            AddParamTo(aParams, Properties.TimeOffTypeID, TimeOffTypeID);
            AddParamTo(aParams, Properties.IsPaid, IsPaid);
            AddParamTo(aParams, Properties.MinimumSchedulingLimit, MinimumSchedulingLimit);
            AddParamTo(aParams, Properties.MinimumSchedulingLimitIntervalType, MinimumSchedulingLimitIntervalType);
            AddParamTo(aParams, Properties.MaximumSchedulingLimit, MaximumSchedulingLimit);
            AddParamTo(aParams, Properties.MaximumSchedulingLimitIntervalType, MaximumSchedulingLimitIntervalType);
            AddParamTo(aParams, Properties.MinimumSeniorityToQualify, MinimumSeniorityToQualify);
            AddParamTo(aParams, Properties.MaximumSeniorityToQualify, MaximumSeniorityToQualify);
            AddParamTo(aParams, Properties.IsScheduleableAmountLimited, IsScheduleableAmountLimited);
            AddParamTo(aParams, Properties.IsFixedAnnualAmount, IsFixedAnnualAmount);
            AddParamTo(aParams, Properties.FixedAnnualAmount, FixedAnnualAmount);
            AddParamTo(aParams, Properties.IsFixedAnnualAmountAccrued, IsFixedAnnualAmountAccrued);
            AddParamTo(aParams, Properties.FixedAnnualAmountAccrualMethod, FixedAnnualAmountAccrualMethod);
            AddParamTo(aParams, Properties.WorkedHoursPercentAmount, WorkedHoursPercentAmount);
            AddParamTo(aParams, Properties.IsFixedCarryOver, IsFixedCarryOver);
            AddParamTo(aParams, Properties.FixedCarryOverAmount, FixedCarryOverAmount);
            AddParamTo(aParams, Properties.PercentCarryOverAmount, PercentCarryOverAmount);
            AddParamTo(aParams, Properties.Color, Color);
            AddParamTo(aParams, Properties.CanRequest, CanRequest);
            // The override values are saved like every other column even though their metadata
            // names no secondary table.
            AddParamTo(aParams, Properties.FixedAnnualAccrualAmountOverride, FixedAnnualAccrualAmountOverride);
            AddParamTo(aParams, Properties.PercentAccrualAmountOverride, PercentAccrualAmountOverride);
            AddParamTo(aParams, Properties.CarryOverAmountOverride, CarryOverAmountOverride);
        }

        /// <summary>
        /// Copies each column straight into its backing field and bypasses the setters. No change
        /// is reported and none of the flag cascades run, so combinations are kept exactly as
        /// stored. Each GetField call names its column through the matching PropertyInfo.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
            // No ID column is read. Every load gets a random Guid, so two loads of the same row
            // have different IDs, and the pair key is what identifies the row.
            base.SetId(Guid.NewGuid());
            m_employeeID = aQueryResult.GetField<Guid>(Properties.EmployeeID);
            m_timeOffTypeID = aQueryResult.GetField<Guid>(Properties.TimeOffTypeID);
            m_isPaid = aQueryResult.GetField<bool>(Properties.IsPaid);
            m_minimumSchedulingLimit = aQueryResult.GetField<TimeSpan>(Properties.MinimumSchedulingLimit);
            m_minimumSchedulingLimitIntervalType = aQueryResult.GetField<byte>(Properties.MinimumSchedulingLimitIntervalType);
            m_maximumSchedulingLimit = aQueryResult.GetField<TimeSpan>(Properties.MaximumSchedulingLimit);
            m_maximumSchedulingLimitIntervalType = aQueryResult.GetField<byte>(Properties.MaximumSchedulingLimitIntervalType);
            m_minimumSeniorityToQualify = aQueryResult.GetField<short>(Properties.MinimumSeniorityToQualify);
            m_maximumSeniorityToQualify = aQueryResult.GetField<short>(Properties.MaximumSeniorityToQualify);
            m_isScheduleableAmountLimited = aQueryResult.GetField<bool>(Properties.IsScheduleableAmountLimited);
            m_isFixedAnnualAmount = aQueryResult.GetField<bool>(Properties.IsFixedAnnualAmount);
            m_fixedAnnualAmount = aQueryResult.GetField<TimeSpan>(Properties.FixedAnnualAmount);
            m_isFixedAnnualAmountAccrued = aQueryResult.GetField<bool>(Properties.IsFixedAnnualAmountAccrued);
            m_fixedAnnualAmountAccrualMethod = aQueryResult.GetField<byte>(Properties.FixedAnnualAmountAccrualMethod);
            m_workedHoursPercentAmount = aQueryResult.GetField<Double>(Properties.WorkedHoursPercentAmount);
            m_isFixedCarryOver = aQueryResult.GetField<bool>(Properties.IsFixedCarryOver);
            m_fixedCarryOverAmount = aQueryResult.GetField<TimeSpan>(Properties.FixedCarryOverAmount);
            m_percentCarryOverAmount = aQueryResult.GetField<Double>(Properties.PercentCarryOverAmount);
            m_color = aQueryResult.GetField<int>(Properties.Color);
            m_canRequest = aQueryResult.GetField<bool>(Properties.CanRequest);
            m_fixedAnnualAccrualAmountOverride = aQueryResult.GetField<TimeSpan>(Properties.FixedAnnualAccrualAmountOverride);
            m_percentAccrualAmountOverride = aQueryResult.GetField<Double>(Properties.PercentAccrualAmountOverride);
            m_carryOverAmountOverride = aQueryResult.GetField<TimeSpan>(Properties.CarryOverAmountOverride);
        }

        /// <summary>
        /// Passes Name, the time-off type's display name, to the exception when a uniqueness
        /// constraint fails.
        /// </summary>
        protected override UniqueConstraintException GenerateUniquenessException()
        {
            return new UniqueConstraintException(Name);
        }

        /// <summary>
        /// No values are supplied for uniqueness constraints; the array returned is empty.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { };
        }

        #endregion

        #region Properties
        /// <summary>
        /// Registry of property metadata for this entity. Each public static field registers a
        /// PropertyInfo with a property name, a label, a default and column metadata: FieldName
        /// names the column, FieldType its stored type, and LinkedProperty, where present,
        /// describes the same column in tblCCS_TimeOffType joined on TimeOffTypeID. The getters,
        /// setters, LoadFields, AdditionalParams and SetupDeleteCommand all pass these objects
        /// around.
        /// </summary>
        public static class Properties
        {
            #region Declarations

            /// <summary>
            /// The audit properties are registered with an empty column name. SupportsLastModified
            /// checks this one to decide whether a last-modified stamp exists.
            /// </summary>
            public static PropertyInfo<System.DateTime> Created =
                RegisterProperty(typeof(EmployeeTimeOff),
                                 new PropertyInfo<System.DateTime>(
                                     "Created",
                                     Resources.Created,
                                     default(System.DateTime),
                                     RelationshipTypes.PrivateField)
                                 {
                                     FieldName = "",
                                     FieldType = typeof(System.DateTime)
                                 }
                    );

            public static PropertyInfo<System.DateTime> LastModified =
                RegisterProperty(typeof(EmployeeTimeOff),
                                 new PropertyInfo<System.DateTime>(
                                     "LastModified",
                                     Resources.LastModified,
                                     default(System.DateTime),
                                     RelationshipTypes.PrivateField)
                                 {
                                     FieldName = "",
                                     FieldType = typeof(System.DateTime)
                                 }
                    );

            public static PropertyInfo<string> CreatedBy =
               RegisterProperty(typeof(EmployeeTimeOff),
                                new PropertyInfo<string>(
                                    "CreatedBy",
                                    Resources.CreatedBy,
                                    string.Empty,
                                    RelationshipTypes.PrivateField)
                                {
                                    FieldName = "",
                                    FieldType = typeof(string)
                                }
                   );

            public static PropertyInfo<string> LastModifiedBy =
                 RegisterProperty(typeof(EmployeeTimeOff),
                                  new PropertyInfo<string>(
                                      "LastModifiedBy",
                                      Resources.LastModifiedBy,
                                      string.Empty,
                                      RelationshipTypes.PrivateField)
                                  {
                                      FieldName = "",
                                      FieldType = typeof(string)
                                  }
                   );

            /// <summary>
            /// Name maps to the DisplayName column. Initialize copies that column name onto
            /// Entity&lt;EmployeeTimeOff&gt;.Properties.Name, so the base uses it as well.
            /// </summary>
            public static PropertyInfo<string> Name =
                RegisterProperty(typeof(EmployeeTimeOff),
                                 new PropertyInfo<string>(
                                     "Name",
                                     Resources.DisplayName,
                                     string.Empty,
                                     RelationshipTypes.PrivateField)
                                 {
                                     FieldName = "DisplayName",
                                     FieldType = typeof(string),
                                     LinkedProperty = new PropertyInfo<String>(
                                        "DisplayName",
                                        Resources.DisplayName,
                                        RelationshipTypes.PrivateField)
                                     {
                                         FieldName = "DisplayName",
                                         FieldType = typeof(string),
                                         SecondaryTableName = "tblCCS_TimeOffType",
                                         PrimaryJoinFieldName = "TimeOffTypeID",
                                         SecondaryJoinFieldName = "TimeOffTypeID"
                                     }
                                 }
                   );

            /// <summary>
            /// ID is registered with no label and an empty column name; Initialize copies this
            /// column name onto the base's ID property.
            /// </summary>
            public static PropertyInfo<Guid> ID =
                RegisterProperty(typeof(EmployeeTimeOff),
                                 new PropertyInfo<Guid>("ID", "", default(Guid), RelationshipTypes.PrivateField)
                                 {
                                     FieldName = "",
                                     FieldType = typeof(System.Guid)
                                 }
                   );

            /// <summary>
            /// A key column registered without a LinkedProperty, unlike the time-off type settings
            /// that follow.
            /// </summary>
            public static PropertyInfo<System.Guid> EmployeeID =
               RegisterProperty(typeof(EmployeeTimeOff),
                                new PropertyInfo<System.Guid>(
                                    "EmployeeID",
                                    Resources.EmployeeID,
                                    default(System.Guid),
                                    RelationshipTypes.PrivateField
                                    )
                                {
                                    FieldName = "EmployeeID",
                                    FieldType = typeof(System.Guid)
                                }
                   );

            /// <summary>
            /// Uses a literal label instead of a Resources entry, as do CanRequest and the three
            /// overrides.
            /// </summary>
            public static PropertyInfo<Guid> TimeOffTypeID =
                RegisterProperty(typeof(EmployeeTimeOff),
                                 new PropertyInfo<Guid>(
                                     "TimeOffTypeID",
                                     "TimeOffTypeID",
                                     default(Guid),
                                     RelationshipTypes.PrivateField)
                                 {
                                     FieldName = "TimeOffTypeID",
                                     FieldType = typeof(System.Guid)
                                 }
                   );

            public static PropertyInfo<bool> IsPaid =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<bool>(
                                   "IsPaid",
                                   Resources.IsPaid,
                                   false,
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "IsPaid",
                                   FieldType = typeof(bool),
                                   LinkedProperty = new PropertyInfo<bool>(
                                        "IsPaid",
                                        Resources.IsPaid,
                                        RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "IsPaid",
                                       FieldType = typeof(bool),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            /// <summary>
            /// For the TimeSpan properties the outer FieldType is Int64, which matches the tick
            /// converter, while the LinkedProperty's FieldType is TimeSpan. Only the outer
            /// description gives a default; the linked one is built with the constructor that takes
            /// no default value.
            /// </summary>
            public static PropertyInfo<TimeSpan> MinimumSchedulingLimit =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<TimeSpan>(
                                   "MinimumSchedulingLimit",
                                   Resources.MinimumSchedulingLimit,
                                   default(TimeSpan),
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "MinimumSchedulingLimit",
                                   FieldType = typeof(Int64),
                                   LinkedProperty = new PropertyInfo<TimeSpan>(
                                       "MinimumSchedulingLimit",
                                       Resources.MinimumSchedulingLimit,
                                       RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "MinimumSchedulingLimit",
                                       FieldType = typeof(TimeSpan),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            public static PropertyInfo<byte> MinimumSchedulingLimitIntervalType =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<byte>(
                                   "MinimumSchedulingLimitIntervalType",
                                   Resources.MinimumSchedulingLimitIntervalType,
                                   default(byte),
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "MinimumSchedulingLimitIntervalType",
                                   FieldType = typeof(byte),
                                   LinkedProperty = new PropertyInfo<byte>(
                                       "MinimumSchedulingLimitIntervalType",
                                       Resources.MinimumSchedulingLimitIntervalType,
                                       RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "MinimumSchedulingLimitIntervalType",
                                       FieldType = typeof(byte),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            public static PropertyInfo<TimeSpan> MaximumSchedulingLimit =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<TimeSpan>(
                                   "MaximumSchedulingLimit",
                                   Resources.MaximumSchedulingLimit,
                                   default(TimeSpan),
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "MaximumSchedulingLimit",
                                   FieldType = typeof(Int64),
                                   LinkedProperty = new PropertyInfo<TimeSpan>(
                                       "MaximumSchedulingLimit",
                                       Resources.MaximumSchedulingLimit,
                                       RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "MaximumSchedulingLimit",
                                       FieldType = typeof(TimeSpan),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            public static PropertyInfo<byte> MaximumSchedulingLimitIntervalType =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<byte>(
                                   "MaximumSchedulingLimitIntervalType",
                                   Resources.MaximumSchedulingLimitIntervalType,
                                   default(byte),
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "MaximumSchedulingLimitIntervalType",
                                   FieldType = typeof(byte),
                                   LinkedProperty = new PropertyInfo<byte>(
                                       "MaximumSchedulingLimitIntervalType",
                                       Resources.MaximumSchedulingLimitIntervalType,
                                       RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "MaximumSchedulingLimitIntervalType",
                                       FieldType = typeof(byte),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            public static PropertyInfo<short> MinimumSeniorityToQualify =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<short>(
                                   "MinimumSeniorityToQualify",
                                   Resources.MinimumSeniorityToQualify,
                                   default(short),
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "MinimumSeniorityToQualify",
                                   FieldType = typeof(short),
                                   LinkedProperty = new PropertyInfo<short>(
                                       "MinimumSeniorityToQualify",
                                       Resources.MinimumSeniorityToQualify,
                                       RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "MinimumSeniorityToQualify",
                                       FieldType = typeof(short),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            public static PropertyInfo<short> MaximumSeniorityToQualify =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<short>(
                                   "MaximumSeniorityToQualify",
                                   Resources.MaximumSeniorityToQualify,
                                   default(short),
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "MaximumSeniorityToQualify",
                                   FieldType = typeof(short),
                                   LinkedProperty = new PropertyInfo<short>(
                                       "MaximumSeniorityToQualify",
                                       Resources.MaximumSeniorityToQualify,
                                       RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "MaximumSeniorityToQualify",
                                       FieldType = typeof(short),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            public static PropertyInfo<bool> IsScheduleableAmountLimited =
             RegisterProperty(typeof(EmployeeTimeOff),
                              new PropertyInfo<bool>(
                                  "IsScheduleableAmountLimited",
                                  Resources.IsScheduleableAmountLimited,
                                  false,
                                  RelationshipTypes.PrivateField)
                              {
                                  FieldName = "IsScheduleableAmountLimited",
                                  FieldType = typeof(bool),
                                  LinkedProperty = new PropertyInfo<bool>(
                                      "IsScheduleableAmountLimited",
                                      Resources.IsScheduleableAmountLimited,
                                      RelationshipTypes.PrivateField)
                                  {
                                      FieldName = "IsScheduleableAmountLimited",
                                      FieldType = typeof(bool),
                                      SecondaryTableName = "tblCCS_TimeOffType",
                                      PrimaryJoinFieldName = "TimeOffTypeID",
                                      SecondaryJoinFieldName = "TimeOffTypeID"
                                  }
                              }
                   );

            public static PropertyInfo<bool> IsFixedAnnualAmount =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<bool>(
                                   "IsFixedAnnualAmount",
                                   Resources.IsFixedAnnualAmount,
                                   false,
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "IsFixedAnnualAmount",
                                   FieldType = typeof(bool),
                                   LinkedProperty = new PropertyInfo<bool>(
                                       "IsFixedAnnualAmount",
                                       Resources.IsFixedAnnualAmount,
                                       RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "IsFixedAnnualAmount",
                                       FieldType = typeof(bool),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            public static PropertyInfo<TimeSpan> FixedAnnualAmount =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<TimeSpan>(
                                   "FixedAnnualAmount",
                                   Resources.FixedAnnualAmount,
                                   default(TimeSpan),
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "FixedAnnualAmount",
                                   FieldType = typeof(Int64),
                                   LinkedProperty = new PropertyInfo<TimeSpan>(
                                       "FixedAnnualAmount",
                                       Resources.FixedAnnualAmount,
                                       RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "FixedAnnualAmount",
                                       FieldType = typeof(TimeSpan),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            public static PropertyInfo<bool> IsFixedAnnualAmountAccrued =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<bool>(
                                   "IsFixedAnnualAmountAccrued",
                                   Resources.IsFixedAnnualAmountAccrued,
                                   false,
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "IsFixedAnnualAmountAccrued",
                                   FieldType = typeof(bool),
                                   LinkedProperty = new PropertyInfo<bool>(
                                       "IsFixedAnnualAmountAccrued",
                                       Resources.IsFixedAnnualAmountAccrued,
                                       RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "IsFixedAnnualAmountAccrued",
                                       FieldType = typeof(bool),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            public static PropertyInfo<byte> FixedAnnualAmountAccrualMethod =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<byte>(
                                   "FixedAnnualAmountAccrualMethod",
                                   Resources.FixedAnnualAmountAccrualMethod,
                                   default(byte),
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "FixedAnnualAmountAccrualMethod",
                                   FieldType = typeof(byte),
                                   LinkedProperty = new PropertyInfo<byte>(
                                       "FixedAnnualAmountAccrualMethod",
                                       Resources.FixedAnnualAmountAccrualMethod,
                                       RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "FixedAnnualAmountAccrualMethod",
                                       FieldType = typeof(byte),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            public static PropertyInfo<Double> WorkedHoursPercentAmount =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<Double>(
                                    "WorkedHoursPercentAmount",
                                   Resources.WorkedHoursPercentAmount,
                                   default(Double),
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "WorkedHoursPercentAmount",
                                   FieldType = typeof(Double),
                                   LinkedProperty = new PropertyInfo<Double>(
                                       "WorkedHoursPercentAmount",
                                       Resources.WorkedHoursPercentAmount,
                                       RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "WorkedHoursPercentAmount",
                                       FieldType = typeof(Double),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            public static PropertyInfo<bool> IsFixedCarryOver =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<bool>(
                                   "IsFixedCarryOver",
                                   Resources.IsFixedCarryOver,
                                   false,
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "IsFixedCarryOver",
                                   FieldType = typeof(bool),
                                   LinkedProperty = new PropertyInfo<bool>(
                                       "IsFixedCarryOver",
                                       Resources.IsFixedCarryOver,
                                       RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "IsFixedCarryOver",
                                       FieldType = typeof(bool),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            public static PropertyInfo<TimeSpan> FixedCarryOverAmount =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<TimeSpan>(
                                   "FixedCarryOverAmount",
                                   Resources.FixedCarryOverAmount,
                                   default(TimeSpan),
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "FixedCarryOverAmount",
                                   FieldType = typeof(Int64),
                                   LinkedProperty = new PropertyInfo<TimeSpan>(
                                       "FixedCarryOverAmount",
                                       Resources.FixedCarryOverAmount,
                                       RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "FixedCarryOverAmount",
                                       FieldType = typeof(TimeSpan),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            public static PropertyInfo<Double> PercentCarryOverAmount =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<Double>(
                                    "PercentCarryOverAmount",
                                   Resources.PercentCarryOverAmount,
                                   default(Double),
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "PercentCarryOverAmount",
                                   FieldType = typeof(Double),
                                   LinkedProperty = new PropertyInfo<Double>(
                                       "PercentCarryOverAmount",
                                       Resources.PercentCarryOverAmount,
                                       RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "PercentCarryOverAmount",
                                       FieldType = typeof(Double),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            /// <summary>
            /// The default 0 is written as a literal rather than default(Int32); it is the same
            /// value.
            /// </summary>
            public static PropertyInfo<Int32> Color =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<Int32>(
                                   "Color",
                                   Resources.Color,
                                   0,
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "Color",
                                   FieldType = typeof(Int32),
                                   LinkedProperty = new PropertyInfo<Int32>(
                                       "Color",
                                       Resources.Color,
                                       RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "Color",
                                       FieldType = typeof(Int32),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            public static PropertyInfo<bool> CanRequest =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<bool>(
                                   "CanRequest",
                                   "CanRequest",
                                   false,
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "CanRequest",
                                   FieldType = typeof(bool),
                                   LinkedProperty = new PropertyInfo<bool>(
                                       "CanRequest",
                                       "CanRequest",
                                       RelationshipTypes.PrivateField)
                                   {
                                       FieldName = "CanRequest",
                                       FieldType = typeof(bool),
                                       SecondaryTableName = "tblCCS_TimeOffType",
                                       PrimaryJoinFieldName = "TimeOffTypeID",
                                       SecondaryJoinFieldName = "TimeOffTypeID"
                                   }
                               }
                   );

            /// <summary>
            /// The override registrations have no LinkedProperty. This one and
            /// CarryOverAmountOverride still declare Int64 columns for ticks.
            /// </summary>
            public static PropertyInfo<TimeSpan> FixedAnnualAccrualAmountOverride =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<TimeSpan>(
                                   "FixedAnnualAccrualAmountOverride",
                                   "FixedAnnualAccrualAmountOverride",
                                   default(TimeSpan),
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "FixedAnnualAccrualAmountOverride",
                                   FieldType = typeof(Int64)
                               }
                   );

            public static PropertyInfo<Double> PercentAccrualAmountOverride =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<Double>(
                                   "PercentAccrualAmountOverride",
                                   "PercentAccrualAmountOverride",
                                   default(Double),
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "PercentAccrualAmountOverride",
                                   FieldType = typeof(Double)
                               }
                   );

            public static PropertyInfo<TimeSpan> CarryOverAmountOverride =
              RegisterProperty(typeof(EmployeeTimeOff),
                               new PropertyInfo<TimeSpan>(
                                   "CarryOverAmountOverride",
                                   "CarryOverAmountOverride",
                                   default(TimeSpan),
                                   RelationshipTypes.PrivateField)
                               {
                                   FieldName = "CarryOverAmountOverride",
                                   FieldType = typeof(Int64)
                               }
                   );

            public static PropertyInfo<Guid> SiteRefId =
                RegisterProperty(typeof(EmployeeTimeOff),
                                 new PropertyInfo<Guid>(
                                     "SiteRefId",
                                     Resources.SiteRefId,
                                     default(Guid),
                                     RelationshipTypes.PrivateField)
                                 {
                                     FieldName = "",
                                     FieldType = typeof(System.Guid)
                                 }
                   );
            #endregion

            /// <summary>
            /// Lazily creates an instance with the private constructor and caches it in local.
            /// GetAll needs an instance because it reads the registered properties from that
            /// instance's FieldManager.
            /// </summary>
            private static EmployeeTimeOff Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new EmployeeTimeOff();
                        }
                    }

                    return local;
                }
            }

            /// <summary>
            /// Called from the static constructor. Copies the column names of Name and ID from
            /// these registrations onto the generic base's own property infos, so base code that
            /// reads Entity&lt;EmployeeTimeOff&gt;.Properties uses DisplayName for Name.
            /// </summary>
            internal static void Initialize()
            {
                Entity<EmployeeTimeOff>.Properties.Name.FieldName = Properties.Name.FieldName;
                Entity<EmployeeTimeOff>.Properties.ID.FieldName = Properties.ID.FieldName;
            }

            #region Common Properties

            /// <summary>
            /// Cached instance returned by Local.
            /// </summary>
            private static EmployeeTimeOff local;
            /// <summary>
            /// Map from property name to PropertyInfo. GetAll builds it once, and every caller then
            /// shares the same dictionary.
            /// </summary>
            private static IDictionary<string, IPropertyInfo> mPropInfoLookup;
            /// <summary>
            /// Lock taken by Local while it creates the cached instance.
            /// </summary>
            private static object sync = new object();
            /// <summary>
            /// A separate lock that guards the one-time build of mPropInfoLookup. GetAll holds it
            /// while it calls Local, which then takes sync.
            /// </summary>
            private static object lLookupSync = new object();

            #endregion

            /// <summary>
            /// Looks up an exact, case-sensitive property name through the dictionary indexer. An
            /// unknown name throws KeyNotFoundException and a null name throws
            /// ArgumentNullException. Example: GetBy("Color") returns the Color PropertyInfo from
            /// the map that GetAll builds.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }

            /// <summary>
            /// Builds the map on the first call, keying each registered property by its Name; if
            /// two properties share a name, the last one seen wins. Later calls return the same
            /// dictionary instance, so a caller that modifies it changes what every other caller
            /// and GetBy see.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        // Building the map creates the cached Local instance if it does not exist
                        // yet, which runs the private constructor.
                        Local.FieldManager.GetRegisteredProperties().ForEach(
                            aInfo => mPropInfoLookup[aInfo.Name] = aInfo);
                    }
                }

                // Every call takes the lock for the null check, but callers read the returned
                // dictionary afterwards without any lock.
                return mPropInfoLookup;
            }

          
        }
        #endregion

    }
}
