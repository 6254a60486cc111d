/*
 * Holds five on/off choices for RAI event delivery and converts them to and from a uint bit mask.
 * Create decodes a mask from a uint, GetSpcificEventMask encodes the current flags back, and the
 * internal setters raise EventMaskChanged whenever a flag actually changes so a listener can react
 * to the new mask. Create and the constructor write the backing fields directly, so building a
 * mask raises no event.
 */
using System;
using BrariTo.Extensions;

namespace BrariTo.RAI
{
    /// <summary>
    /// Bitmask for requesting RAI specific events
    /// </summary>
    public sealed class RaiEventMask
    {
        /// <summary>
        /// Backing flags; the constructor and Create assign these directly, bypassing the change
        /// notification in the property setters.
        /// </summary>
        private bool callStartRecording = false;
        private bool callStopRecording = false;
        private bool channelNameChange = false;
        private bool callSuppressionStart = false;
        private bool callSuppressionStop = false;

        #region Events

        /// <summary>
        /// Raised when the event mask changes internal state
        /// </summary>
        /// <remarks>This is an internal event and is not suitable for general use.</remarks>
        internal event EventHandler EventMaskChanged;

        #endregion

        /// <summary>
        /// Sets every flag to the same value, so true requests all five events and false requests
        /// none.
        /// </summary>
        public RaiEventMask(bool initialState)
        {
            this.callStartRecording = initialState;
            this.callStopRecording = initialState;
            this.channelNameChange = initialState;
            this.callSuppressionStart = initialState;
            this.callSuppressionStop = initialState;
        }

        public bool CallStartRecording
        {
            get
            {
                return this.callStartRecording;
            }
            internal set
            {
                // Comparing first means assigning the current value raises nothing; each real
                // change raises EventMaskChanged once, so switching three flags raises it three
                // times.
                if (this.callStartRecording != value)
                {
                    this.callStartRecording = value;
                    // Raised after the field is updated, so a handler reading the mask sees the
                    // new value.
                    this.EventMaskChanged.SafeInvoke(this, EventArgs.Empty);
                }
            }
        }

        public bool CallStopRecording
        {
            get
            {
                return this.callStopRecording;
            }
            internal set
            {
                if (this.callStopRecording != value)
                {
                    this.callStopRecording = value;
                    this.EventMaskChanged.SafeInvoke(this, EventArgs.Empty);
                }
            }
        }

        public bool ChannelNameChanage
        {
            get
            {
                return this.channelNameChange;
            }
            internal set
            {
                if (this.channelNameChange != value)
                {
                    this.channelNameChange = value;
                    this.EventMaskChanged.SafeInvoke(this, EventArgs.Empty);
                }
            }
        }

        public bool CallSuppressionStart
        {
            get
            {
                return this.callSuppressionStart;
            }
            internal set
            {
                if (this.callSuppressionStart != value)
                {
                    this.callSuppressionStart = value;
                    this.EventMaskChanged.SafeInvoke(this, EventArgs.Empty);
                }
            }
        }

        public bool CallSuppressionStop
        {
            get
            {
                return this.callSuppressionStop;
            }
            internal set
            {
                if (this.callSuppressionStop != value)
                {
                    this.callSuppressionStop = value;
                    this.EventMaskChanged.SafeInvoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Reads through the properties, so the text shows the same flags that GetSpcificEventMask
        /// would encode.
        /// </summary>
        public override string ToString()
        {
            return string.Format("RaiEventMask - (Call Start Recording: {0}, Call Stop Recording: {1}, Channel Name Change: {2}, " +
                "Call Suppression Start: {3}, Call Suppression Stop: {4})", CallStartRecording, CallStopRecording, ChannelNameChanage, CallSuppressionStart, CallSuppressionStop);
        }

        /// <summary>
        /// Decodes only bits 8, 32, 64, 512 and 1024, and any other bits are dropped; for example
        /// 96 (32 | 64) yields CallStartRecording and CallStopRecording true and the other three
        /// false.
        /// </summary>
        internal static RaiEventMask Create(uint specificEventMask)
        { 
            // Create base mask
            RaiEventMask mask = new RaiEventMask(false);

            // Update mask with flags from specific event mask
            if ((specificEventMask & 32) == 32) mask.callStartRecording = true;
            if ((specificEventMask & 64) == 64) mask.callStopRecording = true;
            if ((specificEventMask & 8) == 8) mask.channelNameChange = true;
            if ((specificEventMask & 512) == 512) mask.callSuppressionStart = true;
            if ((specificEventMask & 1024) == 1024) mask.callSuppressionStop = true;

            return mask;
        }

        /// <summary>
        /// Inverse of Create: ORs in one bit per true flag, so ChannelNameChanage plus
        /// CallSuppressionStop gives 8 | 1024 = 1032, and a mask with all flags false gives 0.
        /// </summary>
        internal uint GetSpcificEventMask()
        {
            uint specificEventMask = 0;
            if (CallStartRecording)
                specificEventMask = specificEventMask | 32;

            if (CallStopRecording)
                specificEventMask = specificEventMask | 64;

            if (ChannelNameChanage)
                specificEventMask = specificEventMask | 8;

            if (CallSuppressionStart)
                specificEventMask = specificEventMask | 512;

            if (CallSuppressionStop)
                specificEventMask = specificEventMask | 1024;

            return specificEventMask;
        }
    }

}
