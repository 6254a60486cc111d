/*
 * Client messages for controlling a replay: load a day, play from a time at a speed, jump forward,
 * stop and pause. Each constructor sets its own ClientMsgType tag, and each class has a shorter
 * constructor that chains with INVALID_SEQ_NUMBER when no sequence number is supplied.
 */
using System;

namespace jaltaRen.RTStream
{
    public class ReplayLoadDayMsg : ClientMsg
    {
        protected DateTime m_day;

        public ReplayLoadDayMsg(Int16 seqNumber, DateTime day) : 
            base(seqNumber)
        {
            this.m_type = (byte)ClientMsgType.ReplayLoadDay;
            // The whole DateTime is kept, including any time-of-day part; nothing here trims it to
            // a date.
            this.m_day = day;
        }

        public ReplayLoadDayMsg(DateTime day) : 
            this( INVALID_SEQ_NUMBER, day)
        {
        }

        public DateTime Day
        {
            get { return m_day; }
        }        
    }

    public class ReplayPlayMsg : ClientMsg
    {
        protected TimeSpan m_start;
        /// <summary>
        /// The speed is an int taken unchecked, so zero or negative values reach the message
        /// unchanged.
        /// </summary>
        protected int m_speed;

        public ReplayPlayMsg(Int16 seqNumber, TimeSpan startTime, int speed)
            : base(seqNumber)
        {
            this.m_type = (byte)ClientMsgType.ReplayPlay;
            this.m_start = startTime;
            this.m_speed = speed;
        }

        public ReplayPlayMsg(TimeSpan startTime, int speed) :
            this( INVALID_SEQ_NUMBER, startTime, speed)
        {
        }

        public TimeSpan StartTime
        {
            get { return m_start; }
        }

        public int Speed
        {
            get { return m_speed;  }
        }
    }
    public class ReplayForwardMsg : ClientMsg
    {
        protected TimeSpan m_start;
        /// <summary>
        /// The start point and the forward amount are kept as separate TimeSpans; nothing here adds
        /// them or rejects a negative amount.
        /// </summary>
        protected TimeSpan m_fwdAmount;

        public ReplayForwardMsg(Int16 seqNumber, TimeSpan startTime, TimeSpan fwdAmount)
            : base(seqNumber)
        {
            this.m_type = (byte)ClientMsgType.ReplayForward;
            this.m_start = startTime;
            this.m_fwdAmount = fwdAmount;
        }

        public ReplayForwardMsg(TimeSpan startTime, TimeSpan fwdAmount) :
            this( INVALID_SEQ_NUMBER, startTime, fwdAmount)
        {
        }

        public TimeSpan StartTime
        {
            get { return m_start; }
        }

        public TimeSpan FwdAmount
        {
            get { return m_fwdAmount;  }
        }
    }

    /// <summary>
    /// Stop and pause carry no data beyond the inherited sequence number and their type tag.
    /// </summary>
    public class ReplayStopMsg : ClientMsg
    {
        public ReplayStopMsg(Int16 seqNumber) : 
            base(seqNumber)
        {
            this.m_type = (byte)ClientMsgType.ReplayStop;
        }

        public ReplayStopMsg() :
            this( INVALID_SEQ_NUMBER )
        {
        }
    }

    public class ReplayPauseMsg : ClientMsg
    {
        public ReplayPauseMsg(Int16 seqNumber) :
            base(seqNumber)
        {
            this.m_type = (byte)ClientMsgType.ReplayPause;
        }

        public ReplayPauseMsg() :
            this( INVALID_SEQ_NUMBER )
        {
        }
    }
}
