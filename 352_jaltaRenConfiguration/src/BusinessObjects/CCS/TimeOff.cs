/*
 * Models a time-off type stored in tblCCS_TimeOffType as a Csla business object: it loads columns
 * from a query result into backing fields and writes them back as insert or update parameters.
 * Unset limits and amounts are kept as sentinel values (TimeSpan.MinValue, short.MinValue,
 * int.MinValue, zero, or the NoInterval and NoXAccrual codes), and InsertUpdateQueryPreOp turns
 * these into database NULLs. Flag setters cascade resets into dependent values, and can-write
 * rules gate fields on those flags. Validation checks min/max ordering and a case-insensitive
 * unique name, and the default color comes from a per-employee preference read through a data
 * portal command.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Csla;
using Csla.Core;
using Csla.Validation;
using jaltaRen.Configuration.BusinessObjects.Reusable;
using jaltaRen.Configuration.BusinessObjects.Util;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;

namespace jaltaRen.Configuration.BusinessObjects.CCS
{
    /// <summary>
    /// Persisted time-off type. Each persisted property pairs a private backing field with a setter
    /// that assigns the value and raises PropertyHasChanged only when the new value differs, so
    /// assigning the current value again marks nothing dirty and starts no cascade.
    /// </summary>
    [Serializable()]
    public class TimeOff : Entity<TimeOff>
    {
        /// <summary>
        /// Runs once before the type is first used. It sets the table, then calls
        /// Properties.Initialize, which first runs the nested Properties static constructor so
        /// every property is registered before the field names are copied; the converter
        /// registrations below need those PropertyInfo objects to exist, so this order matters.
        /// </summary>
        static TimeOff()
        {
            SetTableName("tblCCS_TimeOffType");

            Properties.Initialize();

            // The four TimeSpan properties are registered with FieldType long. Each converter
            // writes a TimeSpan as its Ticks count and reads a long back through TicksToTimespan;
            // for example, one hour goes out as 36000000000.
            PropertyConverter loConverter = PropertyConverter.GetInstance();

            loConverter.Register<TimeSpan, long>(
                Properties.MinimumSchedulingLimit,
                aTimeSpan => aTimeSpan.Ticks,
                TicksToTimespan);

            loConverter.Register<TimeSpan, long>(
                Properties.MaximumSchedulingLimit,
                aTimeSpan => aTimeSpan.Ticks,
                TicksToTimespan);

            loConverter.Register<TimeSpan, long>(
                Properties.FixedAnnualAmount,
                aTimeSpan => aTimeSpan.Ticks,
                TicksToTimespan);

            loConverter.Register<TimeSpan, long>(
                Properties.FixedCarryOverAmount,
                aTimeSpan => aTimeSpan.Ticks,
                TicksToTimespan);
        }


        /// <summary>
        /// Kept private; Properties.Local uses it to get an instance whose FieldManager lists the
        /// registered properties.
        /// </summary>
        private TimeOff()
        {
        }

        /// <summary>
        /// Creates an entity for a known ID through the base constructor; being internal, only this
        /// assembly can create one this way.
        /// </summary>
        internal TimeOff(Guid Id) : base(Id)
        {
        }

        /// <summary>
        /// Builds the entity from a query result; aIsChild is passed on unchanged to the base
        /// constructor.
        /// </summary>
        public TimeOff(IQueryResult aResult, bool aIsChild)
            : base(aResult, aIsChild)
        {
        }

        
        #region Properties

        /// <summary>
        /// The audit properties are overridden only to attach metadata with an empty column name,
        /// so they map to no column of this table; SupportsLastModified depends on this for
        /// LastModified.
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
        /// Read-only here and mapped to the TimeOffTypeID column; Properties.Initialize copies the
        /// same column name into the base registration.
        /// </summary>
        [PropertyMetadata("TimeOffTypeID")]
        public override Guid ID
        {
            get { return base.ID; }
        }

        /// <summary>
        /// Maps to the DisplayName column and is the value that NameValidation checks for presence
        /// and uniqueness.
        /// </summary>
        [PropertyMetadata("DisplayName")]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        private bool m_isPaid;
        [PropertyMetadata("IsPaid")]
        public bool IsPaid
        {
            get { return m_isPaid; }
            set
            {
                if (m_isPaid != value)
                {
                    m_isPaid = value;
                    PropertyHasChanged("IsPaid");
                }
            }
        }

        /// <summary>
        /// Derived flag with no field of its own: a minimum limit counts as set whenever
        /// MinimumSchedulingLimit differs from the TimeSpan.MinValue sentinel. Setting it to false
        /// clears both the limit and its interval type. Setting it to true changes nothing, so the
        /// flag only reads true once a real limit value is assigned.
        /// </summary>
        public bool IsMinimumSchedulingLimitLimited
        {
            get { return (MinimumSchedulingLimit != TimeSpan.MinValue); }
            set
            {
                if (value == false)
                {
                    MinimumSchedulingLimit = TimeSpan.MinValue;
                    MinimumSchedulingLimitIntervalType = (Byte)(SchedulingIntervalTypes.NoInterval);
                }
            }
        }

        /// <summary>
        /// TimeSpan.MinValue in this field means no minimum; InsertUpdateQueryPreOp saves that case
        /// as NULL.
        /// </summary>
        private TimeSpan m_minimumSchedulingLimit;
        [PropertyMetadata("MinimumSchedulingLimit", FieldType = typeof(long))]
        public TimeSpan MinimumSchedulingLimit
        {
            get { return m_minimumSchedulingLimit; }
            set
            {
                if (m_minimumSchedulingLimit != value)
                {
                    m_minimumSchedulingLimit = value;
                    PropertyHasChanged("MinimumSchedulingLimit");
                }
            }
        }

        /// <summary>
        /// Holds a SchedulingIntervalTypes value as a byte; NoInterval is saved as NULL.
        /// </summary>
        private Byte m_minimumSchedulingLimitIntervalType;
        [PropertyMetadata("MinimumSchedulingLimitIntervalType")]
        public Byte MinimumSchedulingLimitIntervalType
        {
            get { return m_minimumSchedulingLimitIntervalType; }
            set
            {
                if (m_minimumSchedulingLimitIntervalType != value)
                {
                    m_minimumSchedulingLimitIntervalType = value;
                    PropertyHasChanged("MinimumSchedulingLimitIntervalType");
                }
            }
        }

        /// <summary>
        /// Same pattern as the minimum flag, applied to MaximumSchedulingLimit and its interval
        /// type.
        /// </summary>
        public bool IsMaximumSchedulingLimitLimited
        {
            get { return (MaximumSchedulingLimit != TimeSpan.MinValue); }
            set
            {
                if (value == false)
                {
                    MaximumSchedulingLimit = TimeSpan.MinValue;
                    MaximumSchedulingLimitIntervalType = (Byte)(SchedulingIntervalTypes.NoInterval);
                }
            }
        }

        private TimeSpan m_maximumSchedulingLimit;
        [PropertyMetadata("MaximumSchedulingLimit", FieldType = typeof(long))]
        public TimeSpan MaximumSchedulingLimit
        {
            get { return m_maximumSchedulingLimit; }
            set
            {
                if (m_maximumSchedulingLimit != value)
                {
                    m_maximumSchedulingLimit = value;
                    PropertyHasChanged("MaximumSchedulingLimit");
                }
            }
        }

        private Byte m_maximumSchedulingLimitIntervalType;
        [PropertyMetadata("MaximumSchedulingLimitIntervalType")]
        public Byte MaximumSchedulingLimitIntervalType
        {
            get { return m_maximumSchedulingLimitIntervalType; }
            set
            {
                if (m_maximumSchedulingLimitIntervalType != value)
                {
                    m_maximumSchedulingLimitIntervalType = value;
                    PropertyHasChanged("MaximumSchedulingLimitIntervalType");
                }
            }
        }

        /// <summary>
        /// A seniority bound counts as set unless it equals short.MinValue, so a stored 0 is a real
        /// bound. Setting this to false stores the sentinel, which InsertUpdateQueryPreOp saves as
        /// NULL; setting it to true does nothing.
        /// </summary>
        public bool IsMinimumSeniorityToQualifyLimited
        {
            get { return MinimumSeniorityToQualify != short.MinValue; }
            set
            {
                if (value == false)
                {
                    MinimumSeniorityToQualify = short.MinValue;
                }
            }
        }

        private short m_minimumSeniorityToQualify;
        [PropertyMetadata("MinimumSeniorityToQualify")]
        public short MinimumSeniorityToQualify
        {
            get { return m_minimumSeniorityToQualify; }
            set
            {
                if (m_minimumSeniorityToQualify != value)
                {
                    m_minimumSeniorityToQualify = value;
                    PropertyHasChanged("MinimumSeniorityToQualify");
                }
            }
        }

        /// <summary>
        /// Mirror of the minimum seniority flag, applied to MaximumSeniorityToQualify.
        /// </summary>
        public bool IsMaximumSeniorityToQualifyLimited
        {
            get { return MaximumSeniorityToQualify != short.MinValue; }
            set
            {
                if (value == false)
                {
                    MaximumSeniorityToQualify = short.MinValue;
                }
            }
        }

        private short m_maximumSeniorityToQualify;
        [PropertyMetadata("MaximumSeniorityToQualify")]
        public short MaximumSeniorityToQualify
        {
            get { return m_maximumSeniorityToQualify; }
            set
            {
                if (m_maximumSeniorityToQualify != value)
                {
                    m_maximumSeniorityToQualify = value;
                    PropertyHasChanged("MaximumSeniorityToQualify");
                }
            }
        }

        /// <summary>
        /// Master switch for the amount settings: the can-write rules for the fixed or percent
        /// choices and for their amounts all require it to be true.
        /// </summary>
        private bool m_isScheduleableAmountLimited;
        [PropertyMetadata("IsScheduleableAmountLimited")]
        public bool IsScheduleableAmountLimited
        {
            get { return m_isScheduleableAmountLimited; }
            set
            {
                if (m_isScheduleableAmountLimited != value)
                {
                    m_isScheduleableAmountLimited = value;

                    PropertyHasChanged("IsScheduleableAmountLimited");

                    if (!m_isScheduleableAmountLimited)
                    {
                        // Turning the amount limit off resets both fixed modes. Resetting
                        // IsFixedAnnualAmount runs its own setter, which clears the fixed amount
                        // and accrual; resetting IsFixedCarryOver likewise clears
                        // FixedCarryOverAmount.
                        IsFixedAnnualAmount = false;
                        IsFixedCarryOver = false;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses between a fixed annual amount and a worked-hours percentage. The two are kept
        /// exclusive because each change clears the other side.
        /// </summary>
        private bool m_isFixedAnnualAmount;
        [PropertyMetadata("IsFixedAnnualAmount")]
        public bool IsFixedAnnualAmount
        {
            get { return m_isFixedAnnualAmount; }
            set
            {
                if (m_isFixedAnnualAmount != value)
                {
                    m_isFixedAnnualAmount = value;
                    PropertyHasChanged("IsFixedAnnualAmount");

                    // Switching to fixed zeroes the percentage, and that zero is also what makes
                    // IsWorkedHoursPercentAmount read false.
                    if (m_isFixedAnnualAmount)
                    {
                        WorkedHoursPercentAmount = 0;
                    }
                    else
                    {
                        // Switching away from fixed stores the MinValue sentinel and clears
                        // accrual. The accrual setter would reset the method on its own only if
                        // accrual was on, so the method is also set here directly to reset it when
                        // accrual was already false.
                        FixedAnnualAmount = TimeSpan.MinValue;
                        IsFixedAnnualAmountAccrued = false;
                        FixedAnnualAmountAccrualMethod = (Byte)(TimeOffAccruals.NoXAccrual);
                    }
                }
            }
        }

        private TimeSpan m_fixedAnnualAmount;
        [PropertyMetadata("FixedAnnualAmount", FieldType = typeof(long))]
        public TimeSpan FixedAnnualAmount
        {
            get { return m_fixedAnnualAmount; }
            set
            {
                if (m_fixedAnnualAmount != value)
                {
                    m_fixedAnnualAmount = value;
                    PropertyHasChanged("FixedAnnualAmount");
                }
            }
        }

        private bool m_isFixedAnnualAmountAccrued;
        [PropertyMetadata("IsFixedAnnualAmountAccrued")]
        public bool IsFixedAnnualAmountAccrued
        {
            get { return m_isFixedAnnualAmountAccrued; }
            set
            {
                if (m_isFixedAnnualAmountAccrued != value)
                {
                    m_isFixedAnnualAmountAccrued = value;
                    PropertyHasChanged("IsFixedAnnualAmountAccrued");

                    // Turning accrual off resets the method to NoXAccrual, which is saved as NULL;
                    // turning it on leaves the method as it was.
                    if (!m_isFixedAnnualAmountAccrued)
                        FixedAnnualAmountAccrualMethod = (Byte)(TimeOffAccruals.NoXAccrual);
                }
            }
        }

        /// <summary>
        /// Holds a TimeOffAccruals value as a byte.
        /// </summary>
        private Byte m_fixedAnnualAmountAccrualMethod;
        [PropertyMetadata("FixedAnnualAmountAccrualMethod")]
        public Byte FixedAnnualAmountAccrualMethod
        {
            get { return m_fixedAnnualAmountAccrualMethod; }
            set
            {
                if (m_fixedAnnualAmountAccrualMethod != value)
                {
                    m_fixedAnnualAmountAccrualMethod = value;
                    PropertyHasChanged("FixedAnnualAmountAccrualMethod");
                }
            }
        }

        public bool IsWorkedHoursPercentAmount
        {
            // True only when fixed mode is off and a non-zero percentage is stored. For example,
            // with IsFixedAnnualAmount false and a 0 percentage this reads false, so both mode
            // flags can read false at once.
            get { return (!m_isFixedAnnualAmount && (m_workedHoursPercentAmount != 0.0F)); }
            set
            {
                // This goes through the IsFixedAnnualAmount setter, so the opposite amount is
                // cleared and a change is raised. The getter also stays
                // false until WorkedHoursPercentAmount is non-zero.
                if (IsFixedAnnualAmount == value)
                    IsFixedAnnualAmount = !value;
            }
        }

        /// <summary>
        /// Zero doubles as "no percentage": it is the value fixed mode writes here and the value
        /// InsertUpdateQueryPreOp saves as NULL.
        /// </summary>
        private float m_workedHoursPercentAmount;
        [PropertyMetadata("WorkedHoursPercentAmount")]
        public float WorkedHoursPercentAmount
        {
            get { return m_workedHoursPercentAmount; }
            set
            {
                if (m_workedHoursPercentAmount != value)
                {
                    m_workedHoursPercentAmount = value;
                    PropertyHasChanged("WorkedHoursPercentAmount");
                }
            }
        }

        /// <summary>
        /// Chooses between a fixed carry-over amount and a percentage, keeping the two exclusive
        /// the same way IsFixedAnnualAmount does.
        /// </summary>
        private bool m_isFixedCarryOver;
        [PropertyMetadata("IsFixedCarryOver")]
        public bool IsFixedCarryOver
        {
            get { return m_isFixedCarryOver; }
            set
            {
                if (m_isFixedCarryOver != value)
                {
                    m_isFixedCarryOver = value;
                    PropertyHasChanged("IsFixedCarryOver");

                    // Switching to fixed zeroes the carry-over percentage; switching off puts the
                    // MinValue sentinel in the fixed amount, which is saved as NULL.
                    if (m_isFixedCarryOver)
                    {
                        PercentCarryOverAmount = 0;
                    }
                    else
                    {
                        FixedCarryOverAmount = TimeSpan.MinValue;
                    }
                }
            }
        }

        private TimeSpan m_fixedCarryOverAmount;
        [PropertyMetadata("FixedCarryOverAmount", FieldType = typeof(long))]
        public TimeSpan FixedCarryOverAmount
        {
            get { return m_fixedCarryOverAmount; }
            set
            {
                if (m_fixedCarryOverAmount != value)
                {
                    m_fixedCarryOverAmount = value;
                    PropertyHasChanged("FixedCarryOverAmount");
                }
            }
        }

        public bool IsPercentCarryOver
        {
            // Reads true only when fixed carry-over is off and a non-zero percentage is stored.
            get { return (!IsFixedCarryOver && (PercentCarryOverAmount != 0.0F)); }
            set
            {
                // Like IsWorkedHoursPercentAmount, this goes through the IsFixedCarryOver
                // setter, so the opposite amount is cleared and a change is raised.
                if (IsFixedCarryOver == value)
                    IsFixedCarryOver = !value;
            }
        }

        /// <summary>
        /// As with WorkedHoursPercentAmount, zero means no percentage and is saved as NULL.
        /// </summary>
        private float m_percentCarryOverAmount;
        [PropertyMetadata("PercentCarryOverAmount")]
        public float PercentCarryOverAmount
        {
            get { return m_percentCarryOverAmount; }
            set
            {
                if (m_percentCarryOverAmount != value)
                {
                    m_percentCarryOverAmount = value;
                    PropertyHasChanged("PercentCarryOverAmount");
                }
            }
        }

        /// <summary>
        /// int.MinValue here means the color follows the current user's default; this value is
        /// saved as NULL.
        /// </summary>
        private int m_color;

        /// <summary>
        /// Gets or sets the color.  If the value is set to the DefaultColor for the current user, a null value is stored in the database.
        /// </summary>
        [PropertyMetadata("Color")]
        public int Color
        {
            get
            {
                int ret = m_color;

                // The sentinel is resolved on read: with a stored int.MinValue and a user default
                // of 255, this returns 255. The default-color query runs on this path only when
                // the field holds the sentinel.
                if (m_color == int.MinValue)
                {
                    ret = DefaultColor;
                }

                return ret;
            }
            set
            {
                // Every assignment reads DefaultColor, and so runs the preference query whenever a
                // user identity exists. A value equal to the default is stored as the sentinel:
                // when the default is 255, setting 255 keeps int.MinValue and saves NULL, while
                // setting 100 stores 100.
                int v = value == DefaultColor ? int.MinValue : value;

                if (m_color != v)
                {
                    m_color = v;
                    PropertyHasChanged("Color");
                }
            }
        }

        /// <summary>
        /// Not persisted, since its column name is empty. Each read queries the current user's
        /// preference. When the current identity is not a UserIdentity it returns 0. When the query
        /// result is not a string, the command yields int.MinValue, and the Color getter then
        /// returns int.MinValue as well.
        /// </summary>
        [PropertyMetadata("")]
        public int DefaultColor
        {
            get
            {
                int defaultColor = 0;

                UserIdentity loIdentity = Authentication.Instance.CurrentIdentity as UserIdentity;

                if(loIdentity != null)
                {
                    // DataPortal.Execute runs the command's DataPortal_Execute and hands back the
                    // command object that carries the result.
                    GetDefaultColorCommand loCommand = DataPortal.Execute(new GetDefaultColorCommand(loIdentity.EmployeeID));

                    defaultColor = loCommand.DefaultColor;
                }

                return defaultColor;
            }
        }

        private bool m_canRequest;
        [PropertyMetadata("CanRequest")]
        public bool CanRequest
        {
            get { return m_canRequest; }
            set
            {
                if (m_canRequest != value)
                {
                    m_canRequest = value;
                    PropertyHasChanged("CanRequest");
                }
            }
        }
        #endregion


        #region Instance Methods

        /// <summary>
        /// LastModified is registered under an empty field name in Properties, so this returns
        /// false and the entity reports no last-modified support.
        /// </summary>
        protected override bool SupportsLastModified()
        {
            return !string.IsNullOrEmpty(Properties.LastModified.FieldName);
        }

        /// <summary>
        /// Supplies insert and update parameter values from the public getters. Because Color goes
        /// through its getter, a stored sentinel is passed here as the resolved default color.
        /// InsertUpdateQueryPreOp therefore checks the backing field, not the getter, when it sets
        /// the NULL.
        /// </summary>
        protected override void AdditionalParams(IDictionary<string, object> aParams)
        {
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
        }

        /// <summary>
        /// Copies each column straight into the backing fields, bypassing the setters, so loading
        /// raises no PropertyHasChanged and triggers none of the cascading resets. For example, a
        /// row with IsFixedAnnualAmount false and a stored fixed amount keeps that amount.
        /// </summary>
        protected override void LoadFields(IQueryResult aQueryResult)
        {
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
            m_workedHoursPercentAmount = aQueryResult.GetField<float>(Properties.WorkedHoursPercentAmount);
            m_isFixedCarryOver = aQueryResult.GetField<bool>(Properties.IsFixedCarryOver);
            m_fixedCarryOverAmount = aQueryResult.GetField<TimeSpan>(Properties.FixedCarryOverAmount);
            m_percentCarryOverAmount = aQueryResult.GetField<float>(Properties.PercentCarryOverAmount);
            m_color = aQueryResult.GetField<int>(Properties.Color);
            m_canRequest = aQueryResult.GetField<bool>(Properties.CanRequest);
        }

        /// <summary>
        /// Runs the base step first, then sets to NULL every parameter whose backing field holds a
        /// sentinel, so these sentinels reach the database as NULL rather than as numbers.
        /// </summary>
        protected override void InsertUpdateQueryPreOp(IDbCommand aCommand, IDbConnection aConnection)
        {
            base.InsertUpdateQueryPreOp(aCommand, aConnection);
            if (m_minimumSeniorityToQualify == short.MinValue)
            {
                mDbWrapper.SetParamNull(aCommand, Properties.MinimumSeniorityToQualify);
            }
            if (m_maximumSeniorityToQualify == short.MinValue)
            {
                mDbWrapper.SetParamNull(aCommand, Properties.MaximumSeniorityToQualify);
            }
            // TimeSpan parameters are handled in both branches: NULL for the sentinel, and
            // otherwise the field value is written again with SetParamValue after the base step.
            if (m_minimumSchedulingLimit == TimeSpan.MinValue)
            {
                mDbWrapper.SetParamNull(aCommand, Properties.MinimumSchedulingLimit);
            }
            else
            {
                mDbWrapper.SetParamValue(aCommand, Properties.MinimumSchedulingLimit, m_minimumSchedulingLimit);
            }
            // For the byte codes and the seniority and percentage fields, only the sentinel case
            // is changed; any other value keeps what the base step gave the parameter.
            if (m_minimumSchedulingLimitIntervalType == (Byte)(SchedulingIntervalTypes.NoInterval))
            {
                mDbWrapper.SetParamNull(aCommand, Properties.MinimumSchedulingLimitIntervalType);
            }
            if (m_maximumSchedulingLimit == TimeSpan.MinValue)
            {
                mDbWrapper.SetParamNull(aCommand, Properties.MaximumSchedulingLimit);
            }
            else
            {
                mDbWrapper.SetParamValue(aCommand, Properties.MaximumSchedulingLimit, m_maximumSchedulingLimit);
            }
            if (m_maximumSchedulingLimitIntervalType == (Byte)(SchedulingIntervalTypes.NoInterval))
            {
                mDbWrapper.SetParamNull(aCommand, Properties.MaximumSchedulingLimitIntervalType);
            }
            if (m_fixedAnnualAmount == TimeSpan.MinValue)
            {
                mDbWrapper.SetParamNull(aCommand, Properties.FixedAnnualAmount);
            }
            else
            {
                mDbWrapper.SetParamValue(aCommand, Properties.FixedAnnualAmount, m_fixedAnnualAmount);
            }
            if (m_fixedAnnualAmountAccrualMethod == (Byte)(TimeOffAccruals.NoXAccrual))
            {
                mDbWrapper.SetParamNull(aCommand, Properties.FixedAnnualAmountAccrualMethod);
            }
            // A genuine 0 percent cannot be told apart from "no percentage", so it is also saved
            // as NULL.
            if (m_workedHoursPercentAmount == 0.0F)
            {
                mDbWrapper.SetParamNull(aCommand, Properties.WorkedHoursPercentAmount);
            }
            if (m_fixedCarryOverAmount == TimeSpan.MinValue)
            {
                mDbWrapper.SetParamNull(aCommand, Properties.FixedCarryOverAmount);
            }
            else
            {
                mDbWrapper.SetParamValue(aCommand, Properties.FixedCarryOverAmount, m_fixedCarryOverAmount);
            }
            if (m_percentCarryOverAmount == 0)
            {
                mDbWrapper.SetParamNull(aCommand, Properties.PercentCarryOverAmount);
            }
            // Checks the field rather than Color, because the getter would hide the sentinel
            // behind the default color.
            if (m_color == int.MinValue)
            {
                mDbWrapper.SetParamNull(aCommand, Properties.Color);
            }
        }

        /// <summary>
        /// Used for a uniqueness violation and carries the entity's Name.
        /// </summary>
        protected override UniqueConstraintException GenerateUniquenessException()
        {
            return new UniqueConstraintException(Name);
        }

        /// <summary>
        /// No extra constraint values are supplied here; name uniqueness is checked by
        /// NameValidation instead.
        /// </summary>
        protected override string[] ConstraintValues()
        {
            return new string[] { };
        }

        /// <summary>
        /// Both rules report errors. The ordering rule is registered under the name
        /// TimeOffValidations rather than under a real property, and the name rule is registered
        /// under Name.
        /// </summary>
        protected override void AddBusinessRules()
        {
            base.ValidationRules.AddRule(timeoffValidations, new RuleArgs("TimeOffValidations", RuleSeverity.Error));
            base.ValidationRules.AddRule(NameValidation, new RuleArgs(Properties.Name, RuleSeverity.Error));
        }

        /// <summary>
        /// Each rule makes a property writable only while its controlling flags allow it. The rules
        /// nest: a fixed annual amount needs the amount limit and fixed mode, and its accrual
        /// method also needs accrual switched on.
        /// </summary>
        protected override void AddCanWriteRules()
        {
            base.AddCanWriteRules();

            AddCanWriteRule("MinimumSeniorityToQualify", enableMinimumSeniorityControls);
            AddCanWriteRule("MaximumSeniorityToQualify", enableMaximumSeniorityControls);
            AddCanWriteRule("MinimumSchedulingLimit", enableMinimumSchedulingLimitControls);
            AddCanWriteRule("MinimumSchedulingLimitIntervalType", enableMinimumSchedulingLimitControls);
            AddCanWriteRule("MaximumSchedulingLimit", enableMaximumSchedulingLimitControls);
            AddCanWriteRule("MaximumSchedulingLimitIntervalType", enableMaximumSchedulingLimitControls);
            AddCanWriteRule("IsFixedAnnualAmount", enableScheduleableAmountControls);
            AddCanWriteRule("FixedAnnualAmount", enableFixedAnnualAmountControls);
            AddCanWriteRule("IsFixedAnnualAmountAccrued", enableFixedAnnualAmountControls);
            AddCanWriteRule("FixedAnnualAmountAccrualMethod", enableFixedAnnualAmountAccrualControls);
            AddCanWriteRule("IsWorkedHoursPercentAmount", enableScheduleableAmountControls);
            AddCanWriteRule("WorkedHoursPercentAmount", enableWorkedHoursPercentAnnualAmountControls);
            AddCanWriteRule("IsFixedCarryOver", enableScheduleableAmountControls);
            AddCanWriteRule("FixedCarryOverAmount", enableFixedCarryOverAmountControls);
            AddCanWriteRule("IsPercentCarryOver", enableScheduleableAmountControls);
            AddCanWriteRule("PercentCarryOverAmount", enablePercentCarryOverAmountControls);
        }

        #endregion

        #region Validation

        /// <summary>
        /// Reports at most one problem, because the seniority check runs only when the
        /// scheduling-limit check passes. Bounds left at their sentinels are skipped. Equal bounds
        /// pass, since only a strictly greater minimum fails: a minimum of 2 hours against a
        /// maximum of 1 hour fails, while 1 hour against 1 hour is valid.
        /// </summary>
        private static bool timeoffValidations(object target, RuleArgs e)
        {
            bool ret = true;
            TimeOff timeOff = (TimeOff)target;

            //If the min limit and max limit are both set, make sure min < max
            if ((timeOff.IsMinimumSchedulingLimitLimited)
                  && (timeOff.IsMaximumSchedulingLimitLimited)
                      && timeOff.MinimumSchedulingLimit > timeOff.MaximumSchedulingLimit)
            {
                ret = false;
                e.Description = BusinessObjects.Properties.Resources.ErrorTimeoffMinLimitGreaterThanMaxLimit;
            }
                //If the min qualify limit and max qualify limit are both set, make sure min < max
            else if((timeOff.IsMinimumSeniorityToQualifyLimited)
                  && (timeOff.IsMaximumSeniorityToQualifyLimited)
                      && timeOff.MinimumSeniorityToQualify > timeOff.MaximumSeniorityToQualify)
            {
                ret = false;
                e.Description = BusinessObjects.Properties.Resources.ErrorTimeoffMinQualifyGreaterThanMaxQualify;
            }

            return ret;
        }

        /// <summary>
        /// Can-write callbacks: each one returns the flag, or combination of flags, that unlocks
        /// its properties, evaluated against the instance's current state.
        /// </summary>
        private static bool enableMinimumSeniorityControls(TimeOff timeOff, RuleArgs ruleArgs)
        {
            return timeOff.IsMinimumSeniorityToQualifyLimited;
        }

        private static bool enableMaximumSeniorityControls(TimeOff timeOff, RuleArgs ruleArgs)
        {
            return timeOff.IsMaximumSeniorityToQualifyLimited;
        }

        private static bool enableMinimumSchedulingLimitControls(TimeOff timeOff, RuleArgs ruleArgs)
        {
            return timeOff.IsMinimumSchedulingLimitLimited;
        }

        private static bool enableMaximumSchedulingLimitControls(TimeOff timeOff, RuleArgs ruleArgs)
        {
            return timeOff.IsMaximumSchedulingLimitLimited;
        }

        private static bool enableScheduleableAmountControls(TimeOff timeOff, RuleArgs ruleArgs)
        {
            return timeOff.IsScheduleableAmountLimited;
        }

        private static bool enableFixedAnnualAmountControls(TimeOff timeOff, RuleArgs ruleArgs)
        {
            return timeOff.IsScheduleableAmountLimited && timeOff.IsFixedAnnualAmount;
        }

        private static bool enableFixedAnnualAmountAccrualControls(TimeOff timeOff, RuleArgs ruleArgs)
        {
            return timeOff.IsScheduleableAmountLimited && timeOff.IsFixedAnnualAmount && timeOff.IsFixedAnnualAmountAccrued;
        }

        /// <summary>
        /// IsWorkedHoursPercentAmount stays false until a non-zero percentage is stored, so this
        /// returns false while the percentage is 0.
        /// </summary>
        private static bool enableWorkedHoursPercentAnnualAmountControls(TimeOff timeOff, RuleArgs ruleArgs)
        {
            return timeOff.IsScheduleableAmountLimited && timeOff.IsWorkedHoursPercentAmount;
        }

        private static bool enableFixedCarryOverAmountControls(TimeOff timeOff, RuleArgs ruleArgs)
        {
            return timeOff.IsScheduleableAmountLimited && timeOff.IsFixedCarryOver;
        }

        private static bool enablePercentCarryOverAmountControls(TimeOff timeOff, RuleArgs ruleArgs)
        {
            // Same dependency as the worked-hours rule: this returns false while
            // PercentCarryOverAmount is 0.
            return timeOff.IsScheduleableAmountLimited && timeOff.IsPercentCarryOver;
        }

        /// <summary>
        /// Fails on an empty name. Otherwise it loads every time-off type and fails if one with a
        /// different ID has the same name, ignoring case under the current culture. The loop stops
        /// at the first match.
        /// </summary>
        private static bool NameValidation(object target, RuleArgs e)
        {
            bool ret = true;
            TimeOff timeOff = (TimeOff)target;

            if (timeOff.Name == string.Empty)
            {
                e.Description = BusinessObjects.Properties.Resources.ErrorNameRequired;
                ret = false;
            }
            else
            {
                // The whole collection is loaded again on each run of this rule.
                TimeOffCollection items = new TimeOffCollection();

                foreach (IEntity item in items.Load())
                {
                    // Skipping the same ID lets a saved record keep its own name when it is
                    // validated again.
                    if (timeOff.ID != item.ID
                        && string.Equals(timeOff.Name, item.Name, StringComparison.CurrentCultureIgnoreCase))
                    {
                        e.Description = BusinessObjects.Properties.Resources.ErrorNameMustBeUnique;
                        ret = false;
                        break;
                    }
                }
            }

            return ret;
        }

        #endregion

        #region Command Helper

        /// <summary>
        /// Serializable command that looks up the user's default color. The data portal runs
        /// DataPortal_Execute and returns the command with mDefaultColor set.
        /// </summary>
        [Serializable]
        private class GetDefaultColorCommand : CommandBase
        {
            int mDefaultColor;
            /// <summary>
            /// Employee whose preference is read; set once at construction.
            /// </summary>
            readonly Guid m_employeeID = Guid.Empty;

            public GetDefaultColorCommand(Guid employeeID)
            {
                m_employeeID = employeeID;
            }

            public int DefaultColor { get { return mDefaultColor; } }

            /// <summary>
            /// Opens its own SqlConnection from DBConnectionManager and reads one scalar preference
            /// value for the employee, passing the ID as a parameter.
            /// </summary>
            protected override void DataPortal_Execute()
            {
                using (var cn = new SqlConnection(DBConnectionManager.ConnectionString))
                {
                    cn.Open();

                    using(var cmd = cn.CreateCommand())
                    {
                        // The preference identifier is a literal in the query text; only the
                        // employee ID is bound as a parameter.
                        cmd.CommandText = "SELECT Value FROM tblCCS_Preference WHERE EmployeeID = @EmployeeID AND PreferenceID = 3";
                        cmd.Parameters.AddWithValue("@EmployeeID", m_employeeID);

                        object result = cmd.ExecuteScalar();
                        // ExecuteScalar returns null when there is no row and DBNull for a NULL
                        // value. Neither is a string, so both give the int.MinValue sentinel. A
                        // string result goes to int.Parse, which throws when the text is not an
                        // integer.
                        if (result is string)
                        {
                            mDefaultColor = int.Parse((string)result);
                        }
                        else
                        {
                            mDefaultColor = int.MinValue;
                        }
                    }
                }
            }
        }

        #endregion


        #region Members

        /// <summary>
        /// Hides the base Properties with registrations for this type. Its static constructor fills
        /// the public PropertyInfo fields, and GetAll builds a name lookup from the registered
        /// properties on first use.
        /// </summary>
        public static new class Properties
        {
            static TimeOff local;
            static IDictionary<string, IPropertyInfo> mPropInfoLookup;

            static object sync = new object();
            static object lLookupSync = new object();

            /// <summary>
            /// Lazily created instance, used only so that GetAll can ask its FieldManager for the
            /// registered properties.
            /// </summary>
            private static TimeOff Local
            {
                get
                {
                    if (local == null)
                    {
                        lock (sync)
                        {
                            local = new TimeOff();
                        }
                    }

                    return local;
                }
            }

            /// <summary>
            /// Copies this type's column names for Name and ID (DisplayName and TimeOffTypeID) into
            /// the generic Entity registrations, so those registrations carry this table's columns.
            /// </summary>
            internal static void Initialize()
            {
                Entity<TimeOff>.Properties.Name.FieldName = Name.FieldName;
                Entity<TimeOff>.Properties.ID.FieldName = ID.FieldName;
            }

            /// <summary>
            /// Registers each property with a display name from resources, a default value and a
            /// column name. An empty FieldName marks a property with no column here: the audit
            /// fields, DefaultColor and SiteRefId. The TimeSpan properties declare FieldType long
            /// to match the tick converters.
            /// </summary>
            static Properties()
            {
                Created = RegisterProperty<DateTime>(typeof(TimeOff), new PropertyInfo<DateTime>("Created", BusinessObjects.Properties.Resources.Created, default(DateTime), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(DateTime) });
                LastModified = RegisterProperty<DateTime>(typeof(TimeOff), new PropertyInfo<DateTime>("LastModified", BusinessObjects.Properties.Resources.LastModified, default(DateTime), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(DateTime) });
                CreatedBy = RegisterProperty<string>(typeof(TimeOff), new PropertyInfo<string>("CreatedBy", BusinessObjects.Properties.Resources.CreatedBy, string.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(string) });
                LastModifiedBy = RegisterProperty<string>(typeof(TimeOff), new PropertyInfo<string>("LastModifiedBy", BusinessObjects.Properties.Resources.LastModifiedBy, string.Empty, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(string) });
                ID = RegisterProperty<Guid>(typeof(TimeOff), new PropertyInfo<Guid>("ID", "ID", default(Guid), RelationshipTypes.Child) { FieldName = "TimeOffTypeID", FieldType = typeof(Guid) });
                Name = RegisterProperty<string>(typeof(TimeOff), new PropertyInfo<string>("Name", BusinessObjects.Properties.Resources.DisplayName, string.Empty, RelationshipTypes.Child) { FieldName = "DisplayName", FieldType = typeof(string) });
                IsPaid = RegisterProperty<bool>(typeof(TimeOff), new PropertyInfo<bool>("IsPaid", BusinessObjects.Properties.Resources.IsPaid, false, RelationshipTypes.Child) { FieldName = "IsPaid", FieldType = typeof(bool) });
                MinimumSchedulingLimit = RegisterProperty<TimeSpan>(typeof(TimeOff), new PropertyInfo<TimeSpan>("MinimumSchedulingLimit", BusinessObjects.Properties.Resources.MinimumSchedulingLimit, default(TimeSpan), RelationshipTypes.Child) { FieldName = "MinimumSchedulingLimit", FieldType = typeof(long) });
                MinimumSchedulingLimitIntervalType = RegisterProperty<Byte>(typeof(TimeOff), new PropertyInfo<Byte>("MinimumSchedulingLimitIntervalType", BusinessObjects.Properties.Resources.MinimumSchedulingLimitIntervalType, ((Byte)(0)), RelationshipTypes.Child) { FieldName = "MinimumSchedulingLimitIntervalType", FieldType = typeof(byte) });
                MaximumSchedulingLimit = RegisterProperty<TimeSpan>(typeof(TimeOff), new PropertyInfo<TimeSpan>("MaximumSchedulingLimit", BusinessObjects.Properties.Resources.MaximumSchedulingLimit, default(TimeSpan), RelationshipTypes.Child) { FieldName = "MaximumSchedulingLimit", FieldType = typeof(long) });
                MaximumSchedulingLimitIntervalType = RegisterProperty<Byte>(typeof(TimeOff), new PropertyInfo<Byte>("MaximumSchedulingLimitIntervalType", BusinessObjects.Properties.Resources.MaximumSchedulingLimitIntervalType, ((Byte)(0)), RelationshipTypes.Child) { FieldName = "MaximumSchedulingLimitIntervalType", FieldType = typeof(byte) });
                MinimumSeniorityToQualify = RegisterProperty<short>(typeof(TimeOff), new PropertyInfo<short>("MinimumSeniorityToQualify", BusinessObjects.Properties.Resources.MinimumSeniorityToQualify, ((short)(0)), RelationshipTypes.Child) { FieldName = "MinimumSeniorityToQualify", FieldType = typeof(short) });
                MaximumSeniorityToQualify = RegisterProperty<short>(typeof(TimeOff), new PropertyInfo<short>("MaximumSeniorityToQualify", BusinessObjects.Properties.Resources.MaximumSeniorityToQualify, ((short)(0)), RelationshipTypes.Child) { FieldName = "MaximumSeniorityToQualify", FieldType = typeof(short) });
                IsScheduleableAmountLimited = RegisterProperty<bool>(typeof(TimeOff), new PropertyInfo<bool>("IsScheduleableAmountLimited", BusinessObjects.Properties.Resources.IsScheduleableAmountLimited, false, RelationshipTypes.Child) { FieldName = "IsScheduleableAmountLimited", FieldType = typeof(bool) });
                IsFixedAnnualAmount = RegisterProperty<bool>(typeof(TimeOff), new PropertyInfo<bool>("IsFixedAnnualAmount", BusinessObjects.Properties.Resources.IsFixedAnnualAmount, false, RelationshipTypes.Child) { FieldName = "IsFixedAnnualAmount", FieldType = typeof(bool) });
                FixedAnnualAmount = RegisterProperty<TimeSpan>(typeof(TimeOff), new PropertyInfo<TimeSpan>("FixedAnnualAmount", BusinessObjects.Properties.Resources.FixedAnnualAmount, default(TimeSpan), RelationshipTypes.Child) { FieldName = "FixedAnnualAmount", FieldType = typeof(long) });
                IsFixedAnnualAmountAccrued = RegisterProperty<bool>(typeof(TimeOff), new PropertyInfo<bool>("IsFixedAnnualAmountAccrued", BusinessObjects.Properties.Resources.IsFixedAnnualAmountAccrued, false, RelationshipTypes.Child) { FieldName = "IsFixedAnnualAmountAccrued", FieldType = typeof(bool) });
                FixedAnnualAmountAccrualMethod = RegisterProperty<Byte>(typeof(TimeOff), new PropertyInfo<Byte>("FixedAnnualAmountAccrualMethod", BusinessObjects.Properties.Resources.FixedAnnualAmountAccrualMethod, ((Byte)(0)), RelationshipTypes.Child) { FieldName = "FixedAnnualAmountAccrualMethod", FieldType = typeof(byte) });
                WorkedHoursPercentAmount = RegisterProperty<float>(typeof(TimeOff), new PropertyInfo<float>("WorkedHoursPercentAmount", BusinessObjects.Properties.Resources.WorkedHoursPercentAmount, ((float)(0)), RelationshipTypes.Child) { FieldName = "WorkedHoursPercentAmount", FieldType = typeof(float) });
                IsFixedCarryOver = RegisterProperty<bool>(typeof(TimeOff), new PropertyInfo<bool>("IsFixedCarryOver", BusinessObjects.Properties.Resources.IsFixedCarryOver, false, RelationshipTypes.Child) { FieldName = "IsFixedCarryOver", FieldType = typeof(bool) });
                FixedCarryOverAmount = RegisterProperty<TimeSpan>(typeof(TimeOff), new PropertyInfo<TimeSpan>("FixedCarryOverAmount", BusinessObjects.Properties.Resources.FixedCarryOverAmount, default(TimeSpan), RelationshipTypes.Child) { FieldName = "FixedCarryOverAmount", FieldType = typeof(long) });
                PercentCarryOverAmount = RegisterProperty<float>(typeof(TimeOff), new PropertyInfo<float>("PercentCarryOverAmount", BusinessObjects.Properties.Resources.PercentCarryOverAmount, ((float)(0)), RelationshipTypes.Child) { FieldName = "PercentCarryOverAmount", FieldType = typeof(float) });
                Color = RegisterProperty<int>(typeof(TimeOff), new PropertyInfo<int>("Color", BusinessObjects.Properties.Resources.Color, 0, RelationshipTypes.Child) { FieldName = "Color", FieldType = typeof(int) });
                DefaultColor = RegisterProperty<int>(typeof(TimeOff), new PropertyInfo<int>("DefaultColor", "", 0, RelationshipTypes.Child) { FieldName = "", FieldType = typeof(int) });
                CanRequest = RegisterProperty<bool>(typeof(TimeOff), new PropertyInfo<bool>("CanRequest", "CanRequest", false, RelationshipTypes.Child) { FieldName = "CanRequest", FieldType = typeof(bool) });
                SiteRefId = RegisterProperty<Guid>(typeof(TimeOff), new PropertyInfo<Guid>("SiteRefId", BusinessObjects.Properties.Resources.SiteRefId, default(Guid), RelationshipTypes.Child) { FieldName = "", FieldType = typeof(Guid) });
            }

            /// <summary>
            /// Looks a property up by name; an unknown name throws KeyNotFoundException from the
            /// dictionary indexer.
            /// </summary>
            public static IPropertyInfo GetBy(string propertyName)
            {
                return GetAll()[propertyName];
            }
            /// <summary>
            /// Builds the name-to-PropertyInfo lookup once under lLookupSync and returns the same
            /// dictionary on later calls; if a name repeats, the later entry overwrites the earlier
            /// one.
            /// </summary>
            public static IDictionary<string, IPropertyInfo> GetAll()
            {
                lock (lLookupSync)
                {
                    if (mPropInfoLookup == null)
                    {
                        mPropInfoLookup = new Dictionary<string, IPropertyInfo>();
                        Local.FieldManager.GetRegisteredProperties().ForEach(delegate(IPropertyInfo aInfo)
                            {
                                mPropInfoLookup[aInfo.Name] = aInfo;
                            });
                    }
                }

                return mPropInfoLookup;
            }

            /// <summary>
            /// Set by the static constructor above; the entity uses them as keys for column names,
            /// parameters and field reads.
            /// </summary>
            public static PropertyInfo<DateTime> Created;
            public static PropertyInfo<DateTime> LastModified;
            public static PropertyInfo<string> CreatedBy;
            public static PropertyInfo<string> LastModifiedBy;
            public static PropertyInfo<Guid> ID;
            public static PropertyInfo<string> Name;
            public static PropertyInfo<bool> IsPaid;
            public static PropertyInfo<TimeSpan> MinimumSchedulingLimit;
            public static PropertyInfo<Byte> MinimumSchedulingLimitIntervalType;
            public static PropertyInfo<TimeSpan> MaximumSchedulingLimit;
            public static PropertyInfo<Byte> MaximumSchedulingLimitIntervalType;
            public static PropertyInfo<short> MinimumSeniorityToQualify;
            public static PropertyInfo<short> MaximumSeniorityToQualify;
            public static PropertyInfo<bool> IsScheduleableAmountLimited;
            public static PropertyInfo<bool> IsFixedAnnualAmount;
            public static PropertyInfo<TimeSpan> FixedAnnualAmount;
            public static PropertyInfo<bool> IsFixedAnnualAmountAccrued;
            public static PropertyInfo<Byte> FixedAnnualAmountAccrualMethod;
            public static PropertyInfo<float> WorkedHoursPercentAmount;
            public static PropertyInfo<bool> IsFixedCarryOver;
            public static PropertyInfo<TimeSpan> FixedCarryOverAmount;
            public static PropertyInfo<float> PercentCarryOverAmount;
            public static PropertyInfo<int> Color;
            public static PropertyInfo<int> DefaultColor;
            public static PropertyInfo<bool> CanRequest;
            public static PropertyInfo<Guid> SiteRefId;
        }
        #endregion
    }
}
