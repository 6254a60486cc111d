/*
 * Serializable alarm action describing a sound: either a system beep or a file played by path
 * through the winmm PlaySound import. It carries enter-only and play-once flags, plus a
 * System.Timers.Timer whose Elapsed event plays the sound again. The interval lives only inside
 * the timer, in milliseconds; SoundInterval exposes it in whole seconds, and GetObjectData writes
 * it as a double. Both constructors build and wire a new timer. Clone copies the interval across
 * explicitly because the constructor it calls sets the default.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Timers;
using System.Threading;
using jaltaRen.Alarms.Common;

namespace jaltaRen.WinForms.Monitors
{
	[Serializable]
	public class SoundAction : BaseAction
	{
		#region Private Data Members

		private const string SOUND_BEEP = "SoundBeep";
		private const string SOUND_FILENAME = "SoundFileName";
		private const string SOUND_ONENTERONLY = "SoundOnEnterOnly";
		private const string SOUND_PLAYONCE = "SoundPlayOnce";
		private const string SOUND_TIMER_INTERVAL = "SoundTimerInterval";

		/// <summary>
		/// In seconds; the constructors multiply by 1000, so this default is 10000 ms, which
		/// matches the fallback used when deserializing.
		/// </summary>
		private const int DEFAULT_TIMER_INTERVAL = 10;

		private bool m_bBeep;
		private string m_strSoundFileName;
		private bool m_bTriggerOnEnterOnly;
		private bool m_bPlayOnce;
		private bool m_bHasBeenTriggered;
		private Hashtable m_HasBeenTriggeredTable;
		private System.Timers.Timer m_continuousTimer;
		
		[Flags]
		public enum SoundFlags : int 
		{
			SND_SYNC = 0x0000,  /* play synchronously (default) */ 
			SND_ASYNC = 0x0001,  /* play asynchronously */ 
			SND_NODEFAULT = 0x0002,  /* silence (!default) if sound not found */ 
			SND_MEMORY = 0x0004,  /* pszSound points to a memory file */ 
			SND_LOOP = 0x0008,  /* loop the sound until next sndPlaySound */ 
			SND_NOSTOP = 0x0010,  /* don't stop any currently playing sound */ 
			SND_NOWAIT = 0x00002000, /* don't wait if the driver is busy */ 
			SND_ALIAS = 0x00010000, /* name is a registry alias */ 
			SND_ALIAS_ID = 0x00110000, /* alias is a predefined ID */ 
			SND_FILENAME = 0x00020000, /* name is file name */ 
			SND_RESOURCE = 0x00040004, /* name is resource name or atom */
		}
		#endregion Private Data Members

		#region Constructors

		public SoundAction(bool beep, string soundFileName, bool triggerOnEnterOnly, bool playOnce)
			:this(beep, soundFileName, triggerOnEnterOnly, playOnce, DEFAULT_TIMER_INTERVAL)
		{}

		public SoundAction(bool beep, string soundFileName, bool triggerOnEnterOnly, bool playOnce, int timerIntervalInSeconds)
		{
			m_bBeep = beep;
			m_strSoundFileName = soundFileName;
			m_bTriggerOnEnterOnly = triggerOnEnterOnly;
			m_bPlayOnce = playOnce;
			m_bHasBeenTriggered = false;
			m_HasBeenTriggeredTable = new Hashtable();

			// Seconds become milliseconds here. A value of 0 or less makes the Timer constructor
			// throw ArgumentException, and values above 2,147,483 overflow int before the
			// conversion.
			m_continuousTimer = new System.Timers.Timer(timerIntervalInSeconds * 1000 /*convert to milliseconds*/);
			m_continuousTimer.Elapsed += new ElapsedEventHandler(m_continuousTimer_Elapsed);
		}

		#endregion Constructors

		#region DllImports

		[DllImport("user32.dll")]
		public static extern bool MessageBeep(uint type);

		[DllImport("winmm.dll", SetLastError=true)]
		private static extern bool PlaySound(string pszSound, IntPtr hMod, SoundFlags sf);

		#endregion DllImports

		#region Properties

		public bool IsBeep
		{
			get
			{
				return m_bBeep;
			}
			set
			{
				m_bBeep = value;
			}
		}

		public string SoundFileName
		{
			get
			{
				return m_strSoundFileName;
			}
			set
			{
				m_strSoundFileName = value;
			}
		}

		public bool TriggerOnEnterOnly
		{
			get
			{
				return m_bTriggerOnEnterOnly;
			}
			set
			{
				m_bTriggerOnEnterOnly = value;
			}
		}

		public bool PlayOnce
		{
			get
			{
				return m_bPlayOnce;
			}
			set
			{
				m_bPlayOnce = value;
			}
		}

		public override bool AlwaysUnperform
		{
			get
			{
				return true;
			}
		}

		public int SoundInterval
		{
			get
			{
				// The cast applies before the division, so whole seconds are returned and any
				// fraction is dropped: an interval of 2500 ms reads as 2.
				return (int)m_continuousTimer.Interval / 1000;
			}
			set
			{
				// The value must be positive, because Timer.Interval throws ArgumentException for
				// 0 or less.
				m_continuousTimer.Interval = value * 1000;
			}
		}

		#endregion Properties 
	
		#region ISerializable Members
		public SoundAction(SerializationInfo serializationInfo, StreamingContext context)
		{
			m_bBeep = (bool)serializationInfo.GetValue(SOUND_BEEP, typeof(bool));
			m_strSoundFileName = (string)serializationInfo.GetValue(SOUND_FILENAME, typeof(string));
			m_bTriggerOnEnterOnly = (bool)serializationInfo.GetValue(SOUND_ONENTERONLY, typeof(bool));
			m_bPlayOnce = (bool)serializationInfo.GetValue(SOUND_PLAYONCE, typeof(bool));

			// Stored in milliseconds; 10000 stands for the 10 s default when the stream has no
			// interval entry and GetValue throws.
			double interval = 10000;
			try
			{
				interval = (double)serializationInfo.GetValue(SOUND_TIMER_INTERVAL, typeof(double));
			}
			catch
			{
				interval = 10000;
			}
		
			// Trigger state is not serialized, so every deserialized action starts untriggered,
			// with a fresh table and a new timer.
			m_bHasBeenTriggered = false;
			m_HasBeenTriggeredTable = new Hashtable();		
			m_continuousTimer = new System.Timers.Timer(interval);
			m_continuousTimer.Elapsed += new ElapsedEventHandler(m_continuousTimer_Elapsed);
		}

		#region IAction Implementation

		public override void Initialize(Hashtable actionTargets)
		{}

		public override void Perform()
		{}

		public override void Perform(object actionTarget)
		{}

		public override void Unperform()
		{}

		public override void Unperform(object actionTarget)
		{}
	
		#endregion IAction Implementation

		#endregion ISerializable Members

		#region MemberFunctions
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue(SOUND_BEEP, m_bBeep);
			info.AddValue(SOUND_FILENAME, m_strSoundFileName);
			info.AddValue(SOUND_ONENTERONLY, m_bTriggerOnEnterOnly);
			info.AddValue(SOUND_PLAYONCE, m_bPlayOnce);
            // Timer.Interval is a double in milliseconds, matching the double the deserializing
            // constructor reads back.
            info.AddValue(SOUND_TIMER_INTERVAL, m_continuousTimer.Interval);
		}

		/// <summary>
		/// The copy gets this action's interval.
		/// </summary>
		public override object Clone()
		{
			// The four-argument constructor sets the 10 s default interval, so the source interval
			// is copied over afterwards. Disabled is copied too, and trigger state starts fresh.
			SoundAction newSoundAction = new SoundAction(m_bBeep, m_strSoundFileName, m_bTriggerOnEnterOnly, m_bPlayOnce);
			newSoundAction.m_continuousTimer.Interval = m_continuousTimer.Interval;
			newSoundAction.Disabled = this.Disabled;
			return newSoundAction;
		}

		/// <summary>
		/// Equality ignores the timer interval.
		/// </summary>
		public override bool Equals(object obj)
		{
			bool retVal = false;

			if(obj is SoundAction)
			{
				SoundAction action = obj as SoundAction;
				retVal = ( IsBeep == action.IsBeep 
					&& string.Equals(SoundFileName, action.SoundFileName)
					&& TriggerOnEnterOnly == action.TriggerOnEnterOnly
					&& PlayOnce == action.PlayOnce);
			}
			return retVal;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public void PlaySound()
		{
			// The beep flag takes precedence: when it is set, SoundFileName is ignored.
			if(m_bBeep)
			{
				MessageBeep(0xFFFFFFFF);
			}
			else
			{
				this.PlaySound(m_strSoundFileName);
			}
		}

		public void PlaySound(string fileName)
		{
			try
			{
				// Resolves to the three-argument winmm import. SND_FILENAME makes the string a
				// file path, and SND_ASYNC returns without waiting for playback to finish.
				PlaySound(fileName, IntPtr.Zero, SoundFlags.SND_FILENAME | SoundFlags.SND_ASYNC);
			}
			catch
			{
				Marshal.GetLastWin32Error();
			}
		}
		#endregion MemberFunctions
		/// <summary>
		/// No SynchronizingObject is set, so System.Timers.Timer raises Elapsed on a thread-pool
		/// thread, and each tick plays the sound from there.
		/// </summary>
		private void m_continuousTimer_Elapsed(object sender, ElapsedEventArgs e)
		{
			this.PlaySound();
		}
	}
}
