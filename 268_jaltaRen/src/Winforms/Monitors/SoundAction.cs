using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Timers;
using jaltaRen.Alarms.Common;
using static jaltaRen.Application.Data.Configuration.ApplicationData;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.SerializationServices;
using System.Collections.Generic;
using System.Linq;
using System.Data.Common;
using Xceed.Grid;
using DataRow = System.Data.DataRow;
// ReSharper disable UnusedParameter.Local

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Sound action
    /// </summary>
    [Serializable]
    public class SoundAction : BaseAction
    {
        #region Unmanaged Methods and API Definitions
        /// <summary>
        /// Values passed straight to winmm PlaySound, so they must match the native SND_*
        /// constants.
        /// </summary>
        [FlagsAttribute]
        public enum SoundFlags : int
        {
            SND_SYNC = 0,                       // Play synchronously (default) 
            SND_ASYNC = 1,                      // Play asynchronously 
            SND_NODEFAULT = 2,                  // Silence (!default) if sound not found 
            SND_MEMORY = 4,                     // The sound param points to RIFF file loaded in memory 
            SND_LOOP = 8,                       // Loop the sound until next sndPlaySound 
            SND_NOSTOP = 16,                    // Don’t stop any currently playing sound 
            SND_NOWAIT = 8192,                  // Don’t wait if the driver is busy 
            SND_ALIAS = 65536,                  // Name is a Registry alias 
            SND_ALIAS_ID = 1114112,             // Alias is a pre-defined ID 
            SND_FILENAME = 131072,              // Name is file name 
            SND_RESOURCE = 262148               // Name is resource name or atom 
        }

        /// <summary>
        /// Imports the Unmanaged Windows MessageBeep function to allow for beeping.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool MessageBeep(uint type);

        /// <summary>
        /// Imports the PlaySound function of the winmm.dll
        /// </summary>
        [DllImport("winmm.dll", SetLastError = true)]
        private static extern bool PlaySound(
            string pszSound,
            // Name of sound or resource 
            IntPtr hMod,
            // Function instance address 
            SoundFlags sf
            );

        #endregion
        /// <summary>
        /// Not serialized; it is used only for its table name and queue-id column name to recognise
        /// visual-queue views.
        /// </summary>
        [NonSerialized]
        private readonly VisualQueueDataTable mVisualQueueTable = new VisualQueueDataTable();

        /// <summary>
        /// Keys are a row's first key Guid paired with a hash of all its key values; they suppress
        /// replays for period rows.
        /// </summary>
        private readonly Dictionary<Pair<Guid, object>, bool> mAlarmTriggered =
            new Dictionary<Pair<Guid, object>, bool>();

        private const string mSoundBeep = "SoundBeep";
        private const string mSoundFilename = "SoundFileName";
        private const string mSoundOnEnterOnly = "SoundOnEnterOnly";
        private const string mSoundPlayOnce = "SoundPlayOnce";
        private const string mSoundTimerInterval = "SoundTimerInterval";

        private const int mDefaultTimerInterval = 10;

        /// <summary>
        /// Triggered flag for calls with no resolvable key; per-row flags are kept in
        /// mHasBeenTriggeredTable.
        /// </summary>
        private bool mHasBeenTriggered;
        private readonly Hashtable mHasBeenTriggeredTable;

        private readonly Timer mContinuousTimer;

        public SoundAction(bool beep, string soundFileName, bool triggerOnEnterOnly,
            bool playOnce) : this(beep, soundFileName, triggerOnEnterOnly, playOnce, mDefaultTimerInterval)
        {

        }

        public SoundAction(bool beep, string soundFileName, bool triggerOnEnterOnly, bool playOnce, int timerIntervalInSeconds)
        {
            IsBeep = beep;
            SoundFileName = soundFileName;
            TriggerOnEnterOnly = triggerOnEnterOnly;
            PlayOnce = playOnce;

            mHasBeenTriggered = false;
            mHasBeenTriggeredTable = new Hashtable();

            // The interval is in seconds but Timer takes milliseconds, e.g. 10 s becomes 10000 ms.
            mContinuousTimer = new Timer(timerIntervalInSeconds * 1000);
            mContinuousTimer.Elapsed += OnContinuousTimerElapsed;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SoundAction"/> class.
        /// </summary>
        /// <param name="serializationInfo">The serialization info.</param>
        /// <param name="context">The context.</param>
        public SoundAction(SerializationInfo serializationInfo, StreamingContext context)
        {
            var info = new SerializationInfoHelper(serializationInfo);
            this.IsBeep = info.GetObject<bool>(mSoundBeep);
            this.SoundFileName = info.GetObject<string>(mSoundFilename);
            this.TriggerOnEnterOnly = info.GetObject<bool>(mSoundOnEnterOnly);
            this.PlayOnce = info.GetObject<bool>(mSoundPlayOnce);

            this.mHasBeenTriggered = false;
            this.mHasBeenTriggeredTable = new Hashtable();

            // The stored value is in milliseconds; older data without it falls back to 10000 ms.
            this.mContinuousTimer = new Timer(info.GetObject<double>(mSoundTimerInterval, mDefaultTimerInterval*1000));
            this.mContinuousTimer.Elapsed += OnContinuousTimerElapsed;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [beep].
        /// </summary>
        /// <value><c>true</c> if [beep]; otherwise, <c>false</c>.</value>
        public bool IsBeep { get; set; }

        /// <summary>
        /// Gets or sets the name of the sound file.
        /// </summary>
        /// <value>The name of the sound file.</value>
        public string SoundFileName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [trigger on enter only].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [trigger on enter only]; otherwise, <c>false</c>.
        /// </value>
        public bool TriggerOnEnterOnly { get; set; }

        public bool PlayOnce { get; set; }

        /// <summary>
        /// Gets or sets the sound interval.
        /// </summary>
        /// <value>The sound interval.</value>
        public int SoundInterval
        {
            // Integer division drops fractions, e.g. 1500 ms reads back as 1 s.
            get { return (int)mContinuousTimer.Interval / 1000; }
            set { mContinuousTimer.Interval = value * 1000; }
        }

        /// <summary>
        /// SoundActions can always be unperformed to allow them to be
        /// played each time on an Enter
        /// </summary>
        public override bool AlwaysUnperform
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Initializes this action with the given targets.
        /// </summary>
        /// <param name="actionTargets">The action targets.</param>
        public override void Initialize(Hashtable actionTargets)
        {
            /* We don't have to do anything here */
        }

        /// <summary>
        /// Performs the action.
        /// </summary>
        public override void Perform()
        {
            this.Perform(null);
        }

        /// <summary>
        /// Performs the action with the given action target.
        /// </summary>
        /// <param name="actionTarget">The action target.</param>
        public override void Perform(object actionTarget)
        {
            // Starts from the shared flag, which is replaced by the per-key flag whenever a key is
            // found.
            var hasBeenTriggered = mHasBeenTriggered;
            object overrideKeyValue = null;

            if (actionTarget is Cell)
            {
                var tempCell = actionTarget as Cell;
                if (tempCell.Value != null)
                {
                    // Uses only the first value of the primary key.
                    overrideKeyValue = ((object[])DataSetUtil.GetPrimaryKey((DataRow)tempCell.Value))[0];
                }
            }
            else if (actionTarget is Xceed.Grid.DataRow)
            {
                var tempRow = actionTarget as Xceed.Grid.DataRow;
                if (tempRow.ParentGrid.DataSource is DataTable)
                {
                    var tempTable = tempRow.ParentGrid.DataSource as DataTable;
                    overrideKeyValue = tempRow.Cells[tempTable.PrimaryKey[0].ColumnName].Value;
                }
                else if (tempRow.ParentGrid.DataSource is DataSet)
                {
                    var tempSet = tempRow.ParentGrid.DataSource as DataSet;
                    overrideKeyValue = tempRow.Cells[tempSet.Tables[tempRow.ParentGrid.DataMember].PrimaryKey[0].ColumnName].Value;
                }
                else
                {
                    // Falls back to a "Pkey" column unless the grid shows the visual queue table,
                    // which is keyed by its queue-id column.
                    var keyName = "Pkey";
                    var dataView = tempRow.ParentGrid.DataSource as DataView;
                    if (dataView != null && dataView.Table.TableName == ((DataTable)mVisualQueueTable).TableName)
                    {
                        keyName = mVisualQueueTable.QueueIdColumn.ColumnName;
                    }
                    overrideKeyValue = tempRow.Cells[keyName].Value;
                }

            }
            else if (actionTarget is DataRow)
            {
                var sourceRow = actionTarget as DataRow;
                overrideKeyValue = sourceRow[sourceRow.Table.PrimaryKey[0]];
            }
            else if (actionTarget != null)
            {
                overrideKeyValue = actionTarget;
            }


            if (overrideKeyValue != null)
                if (mHasBeenTriggeredTable.ContainsKey(overrideKeyValue))
                {
                    hasBeenTriggered = (bool)mHasBeenTriggeredTable[overrideKeyValue];
                }
                else
                {
                    // Unseen keys count as not triggered, so a new row sounds on its first entry.
                    hasBeenTriggered = false;
                }

            // Period rows also go through the Guid/hash lookup so the same alarm is not replayed
            // while it stays raised.
            if (actionTarget is QueueByPeriodRow || actionTarget is QueueGroupByPeriodRow)
            {
                ///to supress alarm when time bar moves.
                //QueueByPeriod temporarily supress multiple alarm
                var triggeredKey = GetTriggeredLookup(actionTarget);
                if (mAlarmTriggered.ContainsKey(triggeredKey) && mAlarmTriggered[triggeredKey])
                {
                    hasBeenTriggered = true;
                }
                else
                {
                    mAlarmTriggered[triggeredKey] = true;
                    hasBeenTriggered = false;

                }
                //End
            }

            // Without enter-only, every call plays; with it, only the first call since the last
            // Unperform plays.
            if ((TriggerOnEnterOnly && !hasBeenTriggered) ||
                !TriggerOnEnterOnly)
            {
                this.PlaySound();

                if (overrideKeyValue != null)
                {
                    mHasBeenTriggeredTable[overrideKeyValue] = true;
                }
                else
                {
                    mHasBeenTriggered = true;
                }

                // With enter-only and not play-once, the sound repeats on the timer until every
                // item is cleared.
                if (TriggerOnEnterOnly && !PlayOnce)
                {
                    this.mContinuousTimer.Start();
                }
            }
        }

        /// <summary>
        /// Unperforms the action.
        /// </summary>
        public override void Unperform()
        {
            this.Unperform(null);
        }

        /// <summary>
        /// Unperforms the action with the given action target.
        /// </summary>
        /// <param name="actionTarget">The action target.</param>
        public override void Unperform(object actionTarget)
        {
            if (actionTarget is Cell)
            {
                var tempCell = actionTarget as Cell;
                if (tempCell.Value != null)
                {
                    var currentRow = ((DataRow)tempCell.Value);
                    var key = currentRow[currentRow.Table.PrimaryKey[0]];
                    mHasBeenTriggeredTable[key] = false;
                }
            }
            else if (actionTarget is Xceed.Grid.DataRow)
            {
                var currentRow = (Xceed.Grid.DataRow)actionTarget;
                if (currentRow.ParentGrid.DataSource is DataTable)
                {
                    var tempTable = currentRow.ParentGrid.DataSource as DataTable;
                    var key =
                        currentRow.Cells[tempTable.PrimaryKey[0].ColumnName].Value;
                    mHasBeenTriggeredTable[key] = false;
                }
                else if (currentRow.ParentGrid.DataSource is DataSet)
                {
                    var tempSet = currentRow.ParentGrid.DataSource as DataSet;
                    var key =
                        currentRow.Cells[tempSet.Tables[currentRow.ParentGrid.DataMember].
                            PrimaryKey[0].ColumnName].Value;
                    mHasBeenTriggeredTable[key] = false;
                }
                else
                {
                    object key = null;
                    var dataView = currentRow.ParentGrid.DataSource as DataView;
                    if (dataView != null && dataView.Table.TableName == ((DataTable)mVisualQueueTable).TableName)
                    {
                        var sourceRow = ((DataRowView)currentRow.SourceObject).Row;
                        // Rows that cannot be read fall back to their Original version, so the key
                        // can still be read to clear the flag.
                        key = DataSetUtil.GetFieldOrDefault<Guid>(sourceRow, mVisualQueueTable.QueueIdColumn.ColumnName, DataSetUtil.IsAccessible(sourceRow) ? DataRowVersion.Current : DataRowVersion.Original);
                    }
                    else if (currentRow.Cells["Pkey"] != null)
                    {
                        key = currentRow.Cells["Pkey"].Value;
                    }
                    if (key != null)
                    {
                        mHasBeenTriggeredTable[key] = false;
                    }
                }
            }
            else if (actionTarget is DataRow)
            {
                var sourceRow = actionTarget as DataRow;
                var key = sourceRow[sourceRow.Table.PrimaryKey[0]];
                mHasBeenTriggeredTable[key] = false;
            }
            else if (actionTarget != null)
            {
                this.mHasBeenTriggeredTable[actionTarget] = false;
            }
            else
            {
                mHasBeenTriggered = false;
            }

            // The timer stops only when no key or shared flag is still set, so one active alarm
            // keeps the repeat going.
            if (!mHasBeenTriggered && !mHasBeenTriggeredTable.ContainsValue(true))
            {
                if (this.mContinuousTimer.Enabled)
                {
                    this.mContinuousTimer.Stop();
                }
            }

            if (actionTarget is QueueByPeriodRow || actionTarget is QueueGroupByPeriodRow)
            {
                var triggeredKey = GetTriggeredLookup(actionTarget);
                if (triggeredKey != null)
                {
                    mAlarmTriggered[triggeredKey] = false;
                }

            }
        }

        /// <summary>
        /// Gets the object data from the alarm action to make it serializable.
        /// </summary>
        /// <param name="info">The info.</param>
        /// <param name="context">The context.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(mSoundBeep, this.IsBeep);
            info.AddValue(mSoundFilename, this.SoundFileName);
            info.AddValue(mSoundOnEnterOnly, this.TriggerOnEnterOnly);
            info.AddValue(mSoundPlayOnce, this.PlayOnce);
            // Written in milliseconds, which matches what the deserializing constructor reads.
            info.AddValue(mSoundTimerInterval, this.mContinuousTimer.Interval);
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public override object Clone()
        {
            // The copy gets this action's interval; the trigger state and timer are new.
            return new SoundAction(this.IsBeep, this.SoundFileName,
                                   this.TriggerOnEnterOnly, this.PlayOnce, this.SoundInterval) { Disabled = this.Disabled };
        }

        /// <summary>
        /// Determines whether the specified <see cref="System.Object"/> is equal to this instance.
        /// </summary>
        /// <param name="object">The <see cref="System.Object"/> to compare with this instance.</param>
        /// <returns>
        /// 	<c>true</c> if the specified <see cref="System.Object"/> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(object @object)
        {
            if (@object is SoundAction)
            {
                var otherAction = (SoundAction)@object;
                // Equality ignores the interval and trigger state.
                return this.IsBeep == otherAction.IsBeep &&
                       string.Equals(this.SoundFileName, otherAction.SoundFileName) &&
                       this.TriggerOnEnterOnly == otherAction.TriggerOnEnterOnly &&
                       this.PlayOnce == otherAction.PlayOnce;
            }
            return false;
        } // public override bool Equals(object object)

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        /// <returns>
        /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
        /// </returns>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Plays the sound configured for this action.
        /// </summary>
        public void PlaySound()
        {
            if (this.IsBeep)
            {
                // 0xFFFFFFFF requests the simple speaker beep, not a system sound.
                MessageBeep(0xFFFFFFFF);    // The sound of the standard sound beep!
            }
            else
            {
                this.PlaySound(this.SoundFileName);
            }
        }

        /// <summary>
        /// Plays the sound for the given sound file name.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void PlaySound(string fileName)
        {
            try
            {
                // SND_ASYNC returns at once so a timer or UI thread is not held while the file
                // plays.
                PlaySound(fileName, IntPtr.Zero, SoundFlags.SND_ASYNC | SoundFlags.SND_FILENAME);
            }
            catch
            {
                Logger.Log(this, Level.Warning, "Unmanaged play sound failed with error code {0}", Marshal.GetLastWin32Error());
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread because System.Timers.Timer raises Elapsed there.
        /// </summary>
        private void OnContinuousTimerElapsed(object sender, ElapsedEventArgs args)
        {
            this.PlaySound();
        }

        private static Pair<Guid, object> GetTriggeredLookup(object actionTarget)
        {
            Pair<Guid, object> result = null;
            if (actionTarget is Cell)
            {
                var sourceRow = ((Cell)actionTarget).Value;
                if (sourceRow != null)
                {
                    result = GetLookupFrom(((DataRow)sourceRow));
                }
            }
            else if (actionTarget is Xceed.Grid.DataRow)
            {
                var targetRow = (Xceed.Grid.DataRow)actionTarget;
                var dataSource = targetRow.ParentGrid.DataSource;
                if (dataSource is DataView || dataSource is DataTable || dataSource is DataSet)
                {
                    result = GetLookupFrom(targetRow);
                }
            }
            else if (actionTarget is DataRow)
            {
                result = GetLookupFrom((DataRow)actionTarget);
            }
            else if (actionTarget is Guid)
            {
                // A Guid target is its own lookup key.
                result = new Pair<Guid, object>((Guid)actionTarget, actionTarget);
            }
            return result;
        }

        private static Pair<Guid, object> GetLookupFrom(DataRow dataRow)
        {
            // The cast to Guid throws if the first key column is not a Guid. The XOR of key hashes
            // does not depend on key order, e.g. keys (a, b) and (b, a) give the same value.
            return new Pair<Guid, object>((Guid)dataRow[GetFirstPkeyColumn(dataRow.Table)],
                            ((object[])DataSetUtil.GetPrimaryKey(dataRow)).Aggregate(0, (aCurrentHash, aValue) => aCurrentHash ^ aValue.GetHashCode()));
        }

        private static Pair<Guid, object> GetLookupFrom(Xceed.Grid.DataRow row)
        {
            var source = row.SourceObject;
            var dataRow = source is DataRowView ? ((DataRowView)source).Row : (DataRow)source;
            // Returns null for rows that cannot be read, such as deleted or detached ones.
            return DataSetUtil.IsAccessible(dataRow) ? GetLookupFrom(dataRow) : null;
        }

        private static string GetFirstPkeyColumn(DataTable table)
        {
            return table.PrimaryKey[0].ColumnName;
        }
    }

}
