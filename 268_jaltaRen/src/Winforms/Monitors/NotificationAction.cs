using System;
using System.Data;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections;

using Xceed.Grid;

using jaltaRen.Alarms.Common;
using jaltaRen.WinForms.Controls;
using jaltaRen.WinForms.Controls.MessageConfiguration;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.BAL.MessageDefinition;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.SerializationServices;

using System.Collections.Generic;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Implements an Alarm action that displays a notification window when triggered.
    /// </summary>
    [Serializable]
    public class NotificationAction : BaseAction
    {

        #region Private Key Definitions

        /// <summary>
        /// Serialization keys. Changing any of them makes previously saved actions unreadable.
        /// </summary>
        private const string NOTIFICATION_MESSAGE = "notificationMessage";
        private const string NOTIFICATION_DURATION = "notificationDuration";
        private const string NOTIFICATION_STAYOPENONMOUSEOVER = "notificationStayOpenOnMouseOver";
        private const string NOTIFICATION_DEVICEID = "notificationDeviceID";
        private const string NOTIFICATION_INTERVAL = "notificationInterval";

        #endregion Private Key Definitions

        #region Public Reveres Keys

        /// <summary>
        /// Specifies the key into a target hashtable that will upon reverse serialization return a reference to the notification owner.
        /// </summary>
        public const string NOTIFICATION_OWNER = "notificationOwner";

        /// <summary>
        /// Specifies the key into a target hashtable that will upon reverse serialization return a reference to the set of
        /// message variables.
        /// </summary>
        public const string NOTIFICATION_VARIABLES = "notificationVariables";

        #endregion Public Reveres Keys

        #region Private Instance Members

        // So as to not overload the framework, each performer maintains a set of lookups of all row IDs
        // that have triggered the attached alarm.  Unperform events are not fired for rows that have
        // come back into compliance with the alarm, but as a result of one or more rows going out of compliance
        // (either by returning to a normal state or by being deleted).  This hashset is used to record rows that
        // have been triggering the alarm.
        private readonly Dictionary<Pair<Guid, object>, bool> mAlarmTriggered = new Dictionary<Pair<Guid, object>, bool>();

        #endregion Private Instance Members

        #region Constructors

        /// <summary>
        /// Constructs a NotificationAction with the necessary configuration values.
        /// </summary>
        /// <param name="aNotificationOwner">The owner of the notification popup.</param>
        /// <param name="aNotificationMessage">The message configuration to display when the alarm is triggered.</param>
        /// <param name="aNotificationDuration">The duration to display the notification.</param>
        public NotificationAction(System.Windows.Forms.Form aNotificationOwner, MessageDefinition aNotificationMessage, int aNotificationDuration, bool notificationStayOpenOnMouseOver, Guid deviceID, VariableValueMappings variableMappings)
        {
            NotificationOwner = aNotificationOwner;
            NotificationMessage = aNotificationMessage;
            NotificationDuration = aNotificationDuration;
            NotificationStayOpenOnMouseOver = notificationStayOpenOnMouseOver;
            DeviceID = deviceID;
            // -1 means no interval. Variable values are then looked up without one.
            Interval = -1;
            VariableValueMappings = variableMappings;
        }

        /// <summary>
        /// Constructs a NotificationAction from the specified serialization data.
        /// </summary>
        /// <param name="aInfo">The data object containing the de-serialized data.</param>
        /// <param name="aContext">The streaming context of the serialization mechanism.</param>
        public NotificationAction(SerializationInfo aInfo, StreamingContext aContext)
        {
            SerializationInfoHelper serializationInfo = new SerializationInfoHelper(aInfo);
            // Owner and variable mappings are not serialized. They stay null until Initialize
            // supplies them, and Perform needs both.
            this.NotificationMessage = serializationInfo.GetObject<MessageDefinition>(NOTIFICATION_MESSAGE);
            NotificationMessage.MsgDefinition.Initialize();
            this.NotificationDuration = serializationInfo.GetObject<int>(NOTIFICATION_DURATION);
            this.NotificationStayOpenOnMouseOver = serializationInfo.GetObject<bool>(NOTIFICATION_STAYOPENONMOUSEOVER);
            this.DeviceID = serializationInfo.GetObject<Guid>(NOTIFICATION_DEVICEID);
            // Data saved without an interval reads back as -1.
            this.Interval = serializationInfo.GetObject<int>(NOTIFICATION_INTERVAL, -1);
        }

        #endregion Constructors

        #region Instance Property Accessors

        /// <summary>
        /// Determines the owner of the popup window when displayed.
        /// </summary>
        public System.Windows.Forms.Form NotificationOwner
        {
            get;
            set;
        }

        /// <summary>
        /// Configures the notification popup message itself.
        /// </summary>
        public MessageDefinition NotificationMessage
        {
            get;
            set;
        }

        /// <summary>
        /// The amount of time to display the popup, in milliseconds.
        /// </summary>
        public int NotificationDuration
        {
            get;
            set;
        }

        /// <summary>
        /// Specifies the behavior when a user holds the mouse over the displayed popup window.
        /// </summary>
        public bool NotificationStayOpenOnMouseOver
        {
            get;
            set;
        }

        /// <summary>
        /// Represents the underlying mapping between unique targets and the message variables used by them.
        /// </summary>
        public VariableValueMappings VariableValueMappings
        {
            get;
            set;
        }

        /// <summary>
        /// Indicates the ID of the Device that caused this Alarm to trigger.
        /// </summary>
        public Guid DeviceID
        {
            get;
            set;
        }

        public int Interval
        {
            get;
            set;
        }

        #endregion Instance Property Accessors

        #region properties


        /// <summary>
        /// Always returns <c>true</c>.  This will cause this action to be unperformed on each run of the alarm
        /// manager, that state to be reinitialized, and then a usually no-op perform to occur.
        /// </summary>
        public override bool AlwaysUnperform
        {
            get
            {
                return true;
            }
        }

        #endregion properties

        #region Reverse Serialization and Initialization

        /// <see cref="BaseAction.Initialize"/>
        public override void Initialize(Hashtable aTargets)
        {
            // A missing key or an entry of the wrong type sets the property to null without any
            // error.
            NotificationOwner = aTargets[NOTIFICATION_OWNER] as System.Windows.Forms.Form;
            VariableValueMappings = aTargets[NOTIFICATION_VARIABLES] as VariableValueMappings;
        }

        #endregion Reverse Serialization and Initialization

        #region Equality Determination Methods

        /// <see cref="BaseAction.Equals"/>
        public override bool Equals(object aObject)
        {
            NotificationAction action = aObject as NotificationAction;
            if (action != null)
            {
                // DeviceID, Interval and Disabled are left out of equality. A null
                // NotificationMessage throws here.
                if (this.NotificationMessage.Equals(action.NotificationMessage))
                {
                    if (this.NotificationDuration.Equals(action.NotificationDuration))
                    {
                        return (this.NotificationStayOpenOnMouseOver == action.NotificationStayOpenOnMouseOver);
                    }
                }

                return (false);
            }

            return (false);
        }

        /// <see cref="BaseAction.GetHashCode"/>
        public override int GetHashCode()
        {
            // Built from the duration and stay-open flag, which Equals also compares.
            return (this.NotificationDuration.GetHashCode() ^ this.NotificationStayOpenOnMouseOver.GetHashCode());
        }

        #endregion Equality Determination Methods

        #region Serialization Methods

        /// <see cref="BaseAction.GetObjectData"/>
        public override void GetObjectData(SerializationInfo aInfo, StreamingContext aContext)
        {
            aInfo.AddValue(NOTIFICATION_MESSAGE, this.NotificationMessage);
            aInfo.AddValue(NOTIFICATION_DURATION, this.NotificationDuration);
            aInfo.AddValue(NOTIFICATION_STAYOPENONMOUSEOVER, this.NotificationStayOpenOnMouseOver);
            aInfo.AddValue(NOTIFICATION_DEVICEID, this.DeviceID);
            aInfo.AddValue(NOTIFICATION_INTERVAL, this.Interval);
        }

        #endregion Serialization Methods

        #region ActionAction Implementation

        /// <see cref="BaseAction.Clone"/>
        public override object Clone()
        {
            return (new NotificationAction(NotificationOwner, NotificationMessage.Clone() as MessageDefinition, NotificationDuration, NotificationStayOpenOnMouseOver, DeviceID, VariableValueMappings)
            {
                Disabled = this.Disabled,
                Interval = this.Interval
            });
        }

        /// <see cref="BaseAction.Perform()"/>
        public override void Perform()
        {
            Perform(DeviceID);
        }

        /// <see cref="BaseAction.Perform(Object)"/>
        public override void Perform(object aTarget)
        {
            Pair<Guid, object> lookup = GetTriggeredLookup(aTarget);
            // A popup appears only when the target goes from not triggered to triggered. Repeated
            // performs while it stays triggered do nothing until Unperform clears the flag.
            if (lookup != null && (!mAlarmTriggered.ContainsKey(lookup) || !mAlarmTriggered[lookup]))
            {
                mAlarmTriggered[lookup] = true;
                // The message is copied so that filling in one target's values never changes the
                // shared template.
                var messageCopy = (MessageDefinition)NotificationMessage.Clone();

                foreach (VariableKey v in messageCopy.Variables)
                {
                    Guid lDeviceId = lookup.First;
                    // Values are always looked up under the device part of the lookup key, even
                    // when the target was a row.
                    messageCopy.VariableValues[v].Value = Interval > -1 ? VariableValueMappings.GetValueForVariable(lDeviceId, Interval, v.varName) : VariableValueMappings.GetValueForVariable(lDeviceId, v.varName);
                }

                // The popup is anchored at the system tray. The literal 20 is passed straight
                // through to ShowSplash.
                NotificationPopup.ShowSplash(NotificationOwner, messageCopy, Syncfusion.Windows.Forms.Tools.SplashAlignment.SystemTray, NotificationDuration, 20, NotificationStayOpenOnMouseOver);
            }
        }

        /// <see cref="BaseAction.Unperform"/>
        public override void Unperform()
        {
            Unperform(DeviceID);
        }

        /// <see cref="BaseAction.Unperform(Object)"/>
        public override void Unperform(object aTarget)
        {
            // Only clears the flag; nothing is closed. Because AlwaysUnperform is true, this runs
            // before every perform pass.
            Pair<Guid, object> lookup = GetTriggeredLookup(aTarget);
            if (lookup is Pair<Guid, object>)
            {
                mAlarmTriggered[lookup] = false;
            }
        }

        /// <summary>
        /// Returns null for any other kind of target, for a cell with a null value, and for a grid
        /// whose data source is not a table, view, set or binding source. Perform and Unperform
        /// then do nothing.
        /// </summary>
        private static Pair<Guid, object> GetTriggeredLookup(object aActionTarget)
        {
            Pair<Guid, object> lookup = null;
            if (aActionTarget is Cell)
            {
                object cellValue = ((Cell)aActionTarget).Value;

                if (cellValue is System.Data.DataRow)
                {
                    // Only a cell that holds a DataRow gives a lookup.
                    lookup = GetLookupFrom((System.Data.DataRow)cellValue);
                }
            }
            else if (aActionTarget is Xceed.Grid.DataRow)
            {
                Xceed.Grid.DataRow gridRow = (Xceed.Grid.DataRow)aActionTarget;
                object dataSource = gridRow.ParentGrid.DataSource;

                if (dataSource is DataView || dataSource is DataTable || dataSource is DataSet || dataSource is System.Windows.Forms.BindingSource)
                {
                    lookup = GetLookupFrom(gridRow);
                }
            }
            else if (aActionTarget is System.Data.DataRow)
            {
                lookup = GetLookupFrom((System.Data.DataRow)aActionTarget);
            }
            else if (aActionTarget is Guid)
            {
                // A bare device ID is keyed by itself, so a device has at most one popup at a
                // time.
                lookup = new Pair<Guid, object>((Guid)aActionTarget, aActionTarget);
            } return (lookup);
        }

        /// <summary>
        /// Computes a lookup Pair from the row's primary key values.
        /// </summary>
        /// <param name="aDataRow">The row from which to pull values.</param>
        /// <returns>A non-null Pair of value types.</returns>
        private static Pair<Guid, object> GetLookupFrom(System.Data.DataRow aDataRow)
        {
            // The first key column must hold a Guid. The key values are chained in column order
            // into nested pairs, so rows with different keys give different lookups.
            return (new Pair<Guid, object>(
                (Guid)aDataRow[GetFirstPkeyColumn(aDataRow.Table)],
                DataSetUtil.GetPrimaryKey(aDataRow).Aggregate((object)string.Empty, (aCurrentKey, aValue) => (object)new Pair<object, object>(aCurrentKey, aValue))));
        }
        private static Pair<Guid, object> GetLookupFrom(Xceed.Grid.DataRow aRow)
        {
            object src = aRow.SourceObject;
            System.Data.DataRow row = src is DataRowView ? ((DataRowView)src).Row : (System.Data.DataRow)src;

            // Rows that cannot be accessed, for example deleted ones, give no lookup, so no popup
            // is shown for them.
            return DataSetUtil.IsAccessible(row) ? GetLookupFrom(row) : null;
        }

        /// <summary>
        /// Fetches the name of the first column in the given tables primary key.
        /// </summary>
        /// <param name="aTable">The target mining table.</param>
        /// <returns>The name of the first key column.</returns>
        private static string GetFirstPkeyColumn(DataTable aTable)
        {
            // Throws IndexOutOfRangeException if the table has no primary key.
            return (aTable.PrimaryKey[0].ColumnName);
        }
        #endregion ActionAction Implementation
    }
}
