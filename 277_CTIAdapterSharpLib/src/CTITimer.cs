/*
 * Measures the time elapsed since Start with the Windows GetTickCount millisecond counter from
 * kernel32, and splits it into Minutes and Seconds, which are also written as attributes. A start
 * tick of zero marks the timer as stopped. Update and GetTotalSeconds recompute from the current
 * tick count, and Reset zeroes everything.
 */
using System;
using System.Runtime.InteropServices;

namespace CTIAdapterSharpLib
{
    public class CTITimer : CTIIdLabelObject
    {
        [DllImport("kernel32.dll")]
        public static extern Int32 GetTickCount();

        protected int m_nMinutes;
        protected int m_nSeconds;
        /// <summary>
        /// Tick count at Start, read as unsigned and widened to 64 bits; zero means not running.
        /// </summary>
        protected Int64 m_nStartTicks;

        public virtual int Minutes
        {
            get { return m_nMinutes; }
            set
            {
                m_nMinutes = value;
                SetAttribute( CTIAdapterSharpLib.Key.MINUTES, value);
            }
        }
        
        public virtual int Seconds
        {
            get { return m_nSeconds; }
            set
            {
                m_nSeconds = value;
                SetAttribute( CTIAdapterSharpLib.Key.SECONDS, value);
            }
        }

        public override string Tag
        {
            get { return "CTITimer"; }
        }

        /// <summary>
        /// Uses the base parameterless constructor and then sets Id and Label; the timer starts
        /// hidden.
        /// </summary>
        public CTITimer(String Id, String Label = "")
        {
            m_bVisible = false;
            this.Id = Id;
            this.Label = Label;
        }
 
        ~CTITimer()
        {
        }

        /// <summary>
        /// Refreshes from the clock first, so the total reflects the current moment while the timer
        /// runs.
        /// </summary>
        public virtual int GetTotalSeconds()
        {
            this.Update();
            return this.m_nMinutes * 60 + this.m_nSeconds;
        }
        
        public virtual void Reset()
        {
            this.Seconds = 0;
            this.Minutes = 0;
            this.m_nStartTicks = 0;
        }

        public virtual void Start()
        {
            this.m_nStartTicks = (uint)CTITimer.GetTickCount();
        }
        
        public virtual bool IsStopped()
        {
            var result = this.m_nStartTicks == 0;
            return result;
        }
        
        public virtual void Update()
        {
            if (m_nStartTicks > 0)
            {
                // The difference is taken in 32 bits and read as unsigned, so it stays correct
                // across one wrap of the counter. Example: start 1000 and now 135000 give 134000
                // ms, so Minutes is 2 and Seconds is 14.
                Int64 nElapsedTime = unchecked((uint)(GetTickCount() - (int)this.m_nStartTicks));
                this.Minutes = (int)Math.Floor(nElapsedTime / (double)60000);
                this.Seconds = (int)(nElapsedTime / 1000) % 60;
            }
        }
    }
}
