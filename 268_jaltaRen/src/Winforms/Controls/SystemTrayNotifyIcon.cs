/*
 * Wraps a WinForms `NotifyIcon` for a main form. It sets the icon, tooltip and menu, animates the
 * tray icon by cycling an icon array on a `Timer`, and raises `OnStatusChanged` on show, hide,
 * animation start and stop, frame change and dispose. `LoadIcons` must run before `Animate`;
 * `Animate` starts the timer, and `TimerProc` advances frames until `keepAnimationAlive` is false,
 * then restores the icon captured by `LoadIcons`. Any icon larger than 16 pixels in either
 * dimension is replaced with the form's icon. Each constructor subscribes an empty handler first,
 * so raising the event never meets a null delegate. A separate dictionary records tooltip and
 * image indexes per `eSystemTrayIcon` for callers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using jaltaRen.Common;
namespace jaltaRen.WinForms.Controls
{
	public class SystemTrayNotifyIcon
	{
		private NotifyIcon notifyIcon = new NotifyIcon();
		private Form mainForm;
		/// <summary>
		/// Frames shown in order by `TimerProc`; `mainIcon` is the icon put back once animation
		/// stops.
		/// </summary>
		private Icon[] iconArray;
		private Icon mainIcon;
		private Timer iconTimer;
		/// <summary>
		/// `iconCounter` is the index of the next frame. `totalAnimations` is the number of full
		/// cycles to play, with -1 meaning endless. `animationCounter` counts finished cycles.
		/// </summary>
		private int iconCounter;
		private int totalAnimations;
		private int animationCounter;
        private bool iconsLoaded;
        private bool keepAnimationAlive;
		private jaltaRen.Common.eSystemTrayIcon m_iconType;

        /// <summary>
        /// Frees the `HICON` made by `Bitmap.GetHicon`, which `Icon.FromHandle` does not take
        /// ownership of.
        /// </summary>
        [DllImport("user32")]
        static extern bool DestroyIcon(IntPtr hIcon);

        #region System Tray Notification Event
        public delegate void StatusChanged(object sender, SystemTrayNotificationEventArgs e);
        public event StatusChanged OnStatusChanged;
        #endregion

        #region Event DoubleClick
        public event EventHandler DoubleClick {
            add {
                this.notifyIcon.DoubleClick += value;
            }
            remove {
                this.notifyIcon.DoubleClick -= value;
            }
        }

        /// <summary>
        /// Attaches to whichever `ContextMenuStrip` is set at subscribe time. A strip must be set
        /// first or this throws, and handlers stay on the old strip if it is later replaced.
        /// </summary>
        public event System.ComponentModel.CancelEventHandler OpeningContextMenu
        {
            add
            {
                this.notifyIcon.ContextMenuStrip.Opening += value;
            }

            remove
            {
                this.notifyIcon.ContextMenuStrip.Opening -= value;
            }
            
        }
        #endregion
        #region Event If Show in the SystemTray
        /// <summary>
        /// Raises `Showing` or `Hiding` only on a real change, and before `notifyIcon.Visible` is
        /// updated.
        /// </summary>
        public bool Visibility
        {
            get 
            {
                return notifyIcon.Visible;
            }
            set 
            {
                if (value == true)
                {
                    if (notifyIcon.Visible == false)
                    {
                        OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.Showing));
                    }
                }
                else
                {
                    if (notifyIcon.Visible == true)
                    {
                        OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.Hiding));
                    }
                }
                notifyIcon.Visible = value;
            }
        }
        #endregion
        #region Event If timer runs and icons are animated
        /// <summary>
        /// Raises the start or stop event only on a transition. Setting true does not start the
        /// timer; setting false makes the next tick stop it and restore `mainIcon`.
        /// </summary>
        public bool KeepAnimationAlive
        {
            get
            {
                return keepAnimationAlive;
            }
            set
            {
                if (value == true)
                {
                    if (keepAnimationAlive == false)
                    {
                        OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.StartingAnimation));
                    }
                }
                else
                {
                    if (keepAnimationAlive == true)
                    {
                        OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.StopingAnimation));
                    }
                }
                keepAnimationAlive = value;
            }
        }
        #endregion
        #region Property TimerInterval

        /// <summary>
        /// Parses the setting as milliseconds, with 1000 when it is not an int and a floor of 200:
        /// "abc" gives 1000, "50" gives 200 and "750" gives 750. Constructors read it once, so
        /// later setting changes do not reach an existing timer.
        /// </summary>
        public int TimerInterval
        {
            get
            {
                int nInterval;
                if (!int.TryParse(jaltaRen.WinForm_Applications.ClientShell.Properties.Settings.Default.TrayIconRefreshIntervalMilliseconds, out nInterval))
                {
                    nInterval = 1000;
                }

                if (nInterval < 200)
                {
                    return 200;
                }

                return nInterval;
            }
        }
      
        #endregion

		/// <summary>
		/// Per-type tooltip and frame indexes for callers; nothing in this class reads it to draw
		/// or animate.
		/// </summary>
		private Dictionary<eSystemTrayIcon,SystemTrayProperties> m_LoadedIcons = new Dictionary<eSystemTrayIcon,SystemTrayProperties>();
		
		public SystemTrayNotifyIcon(System.Windows.Forms.Form form, bool visible)
		{
            this.OnStatusChanged += new StatusChanged(this.SystemTrayNotificationHandler);
            mainForm = form;
            notifyIcon.Visible = visible;
			notifyIcon.Icon = mainForm.Icon;
			notifyIcon.Text = mainForm.Text;	
			iconTimer = new Timer();
            iconTimer.Interval = TimerInterval;
			iconTimer.Tick += new EventHandler(TimerProc);
		}

		public SystemTrayNotifyIcon(System.Windows.Forms.Form form, bool visible, string toolTip)
		{
            this.OnStatusChanged += new StatusChanged(this.SystemTrayNotificationHandler);
            mainForm = form;
            notifyIcon.Visible = visible;
			notifyIcon.Icon = mainForm.Icon;
			notifyIcon.Text = toolTip;
			iconTimer = new Timer();
            iconTimer.Interval = TimerInterval;
			iconTimer.Tick += new EventHandler(TimerProc);
		}

		/// <summary>
		/// An icon over 16 pixels either way, for example 32x32, is dropped in favour of the form's
		/// icon, while a 16x16 icon is used as given.
		/// </summary>
		public SystemTrayNotifyIcon(System.Windows.Forms.Form form, bool visible, string toolTip, Icon icon)
		{
            this.OnStatusChanged += new StatusChanged(this.SystemTrayNotificationHandler);
            mainForm = form;
            notifyIcon.Visible = visible;
			if(icon.Size.Height > 16 || icon.Size.Width > 16)
				notifyIcon.Icon = mainForm.Icon;
			else
				notifyIcon.Icon = icon;
			notifyIcon.Text = toolTip;
			iconTimer = new Timer();
            iconTimer.Interval = TimerInterval;
			iconTimer.Tick += new EventHandler(TimerProc);
		}

		public SystemTrayNotifyIcon(System.Windows.Forms.Form form, bool visible, string toolTip, ContextMenu contextMenu)
		{
            this.OnStatusChanged += new StatusChanged(this.SystemTrayNotificationHandler);
            mainForm = form;
            notifyIcon.Visible = visible;
			notifyIcon.Icon = mainForm.Icon;
			notifyIcon.Text = toolTip;
			notifyIcon.ContextMenu = contextMenu;
			iconTimer = new Timer();
            iconTimer.Interval = TimerInterval;
			iconTimer.Tick += new EventHandler(TimerProc);
		}

		public SystemTrayNotifyIcon(System.Windows.Forms.Form form, bool visible, string toolTip, Icon icon, ContextMenu contextMenu)
		{
            this.OnStatusChanged += new StatusChanged(this.SystemTrayNotificationHandler);
            mainForm = form;
            notifyIcon.Visible = visible;
			if(icon.Size.Height > 16 || icon.Size.Width > 16)
				notifyIcon.Icon = mainForm.Icon;
			else
				notifyIcon.Icon = icon;
			notifyIcon.Text = toolTip;
			notifyIcon.ContextMenu = contextMenu;
			iconTimer = new Timer();
            iconTimer.Interval = TimerInterval;
			iconTimer.Tick += new EventHandler(TimerProc);
		}

		public SystemTrayNotifyIcon(System.Windows.Forms.Form form, bool visible, string toolTip, Icon icon, ContextMenuStrip contextMenu)
		{
            this.OnStatusChanged += new StatusChanged(this.SystemTrayNotificationHandler);
            mainForm = form;
            notifyIcon.Visible = visible;
			if(icon.Size.Height > 16 || icon.Size.Width > 16)
				notifyIcon.Icon = mainForm.Icon;
			else
				notifyIcon.Icon = icon;
			notifyIcon.Text = toolTip;
			notifyIcon.ContextMenuStrip = contextMenu;
			iconTimer = new Timer();
            iconTimer.Interval = TimerInterval;
			iconTimer.Tick += new EventHandler(TimerProc);
		}

		public SystemTrayNotifyIcon(System.Windows.Forms.Form form, bool visible, string toolTip, ContextMenuStrip contextMenu)
		{
            this.OnStatusChanged += new StatusChanged(this.SystemTrayNotificationHandler);
            mainForm = form;
            notifyIcon.Visible = visible;
			notifyIcon.Icon = mainForm.Icon;
			notifyIcon.Text = toolTip;
			notifyIcon.ContextMenuStrip = contextMenu;
			iconTimer = new Timer();
            iconTimer.Interval = TimerInterval;
			iconTimer.Tick += new EventHandler(TimerProc);
		}
		/// <summary>
		/// The class does not declare `IDisposable`, so this must be called explicitly. `Disposing`
		/// is raised first, while the timer and icon still exist, and the tick handler is detached
		/// before the timer is stopped and freed.
		/// </summary>
		public void Dispose()
		{
			OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.Disposing));

			iconTimer.Tick -= new EventHandler(TimerProc);
			iconTimer.Stop();
			iconTimer.Dispose();

			notifyIcon.Dispose();

		}

		/// <summary>
		/// -1 loops until `KeepAnimationAlive` is set false, while 0 and other negative counts do
		/// nothing. With 3 frames and `nTimes` 2, six ticks show frames and the seventh stops the
		/// animation. `StartingAnimation` is raised even if an animation is already running.
		/// </summary>
		public void Animate(int nTimes)
		{
            // load icon check

			if(iconsLoaded == false)
				System.Windows.Forms.MessageBox.Show("LoadIcons() must be called before Animate().","Warning!", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			else
			{
				if(nTimes == -1 || nTimes > 0)
				{
					totalAnimations = nTimes;
					OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.StartingAnimation));
					keepAnimationAlive = true;
					iconTimer.Start();
				}
			}
		}

		/// <summary>
		/// Captures the current tray icon as `mainIcon`, so this should run while the base icon is
		/// showing. Oversized frames are replaced inside the caller's own array. A failing element,
		/// such as a null entry, shows an error box and the loop goes on.
		/// </summary>
		public void LoadIcons(Icon[] iconarray)
		{
			iconsLoaded = true;
			iconCounter = 0;
			totalAnimations = 0;
			mainIcon = notifyIcon.Icon;

            iconArray = iconarray;
			
			for(int i = 1; i < iconArray.Length + 1; i += 1)
			{
				try
				{
					if(iconArray[i-1].Size.Height > 16 || iconArray[i-1].Size.Width > 16)
						iconArray[i-1] = mainForm.Icon;
				}
				catch (System.Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}

                
			}
		}

        /// <summary>
        /// Converts every image in the list, in list order, into a frame; each image must be a
        /// `Bitmap` or the cast throws.
        /// </summary>
        public void LoadIcons(ImageList iconList)
        {
            // variables
            System.Drawing.Icon[] iconarray = new System.Drawing.Icon[iconList.Images.Count];
            // loads each individual icon and then put all icons in an array
            for (int i = 0; i < iconarray.Length; i++)
            {
                IntPtr iconHandle = new IntPtr();
                Bitmap bmp = (Bitmap)iconList.Images[i];
                iconHandle = bmp.GetHicon();
                System.Drawing.Icon test = System.Drawing.Icon.FromHandle(iconHandle);
                // The clone is kept so the temporary icon and its `HICON` can be released right
                // away.
                iconarray[i] = (Icon)test.Clone();
                test.Dispose();

                if (iconHandle != IntPtr.Zero)
                    DestroyIcon(iconHandle);
            }
            this.LoadIcons(iconarray);
        }

        /// <summary>
        /// Builds frames only from the given indexes, in that order, so repeats are allowed:
        /// indexes {0,2,0} give three frames.
        /// </summary>
        public void LoadIcons(ImageList iconList,int[] listIndexes)
        {
            // variables
            System.Drawing.Icon[] iconarray = new System.Drawing.Icon[listIndexes.Length];
            // loads each individual icon and then put all icons in an array
            for (int i = 0; i < listIndexes.Length; i++)
            {
                Bitmap bmp = (Bitmap)iconList.Images[listIndexes[i]] ;
                IntPtr iconHandle = new IntPtr();
                iconHandle = bmp.GetHicon();
                System.Drawing.Icon test = System.Drawing.Icon.FromHandle(iconHandle);
                iconarray[i] = (Icon)test.Clone();
                test.Dispose();

                if (iconHandle != IntPtr.Zero)
                    DestroyIcon(iconHandle);
            }
            this.LoadIcons(iconarray);
        }
		
		/// <summary>
		/// With 3 frames and `totalAnimations` 1, ticks show frames 0, 1 and 2. After the third,
		/// `iconCounter` reaches 3, resets to 0 and `animationCounter` becomes 1, which clears
		/// `keepAnimationAlive`. The fourth tick stops the timer and restores `mainIcon`. The field
		/// is cleared directly, so `StopingAnimation` is not raised.
		/// </summary>
		private void TimerProc(object sender, EventArgs e)
		{
			
			if (keepAnimationAlive == false)
			{
				iconTimer.Stop();
				iconCounter = 0;
				animationCounter = 0;
				notifyIcon.Icon = mainIcon;
			}
			else
			{
				OnStatusChanged(this, new SystemTrayNotificationEventArgs(SystemTrayNotificationEventType.IconChanged));
				notifyIcon.Icon = iconArray[iconCounter++];

				if (iconCounter == iconArray.Length)
				{
					iconCounter = 0;
					animationCounter += 1;
					if (totalAnimations != -1 && animationCounter >= totalAnimations)
						keepAnimationAlive = false;
				}
			}
			
		}

		/// <summary>
		/// For a type already present, only the tooltip changes and the first icon indexes are
		/// kept.
		/// </summary>
		public void addToSystemTray(eSystemTrayIcon iconType, string toolTip, int[] iconIndexes)
		{
			if (m_LoadedIcons.ContainsKey(iconType))
			{
				m_LoadedIcons[iconType].ToolTip = toolTip;
			}
			else
			{
				m_LoadedIcons.Add(iconType, new SystemTrayProperties(toolTip, iconIndexes));
			}
		}

		public void removeFromSystemTray(eSystemTrayIcon iconType)
		{
			if (m_LoadedIcons.ContainsKey(iconType))
			{
				m_LoadedIcons.Remove(iconType);
			}
		}

		public int countSystemTray()
		{
			return m_LoadedIcons.Count;
		}

		/// <summary>
		/// Returns the live dictionary, so caller edits change this object's state.
		/// </summary>
		public Dictionary<eSystemTrayIcon,SystemTrayProperties> GetLoadedSystemTray()
		{
			return m_LoadedIcons;
		}

		public bool ContainsSystemTray(eSystemTrayIcon key)
		{
			return m_LoadedIcons.ContainsKey(key);
		}

		#region Properties 

		public string Text
		{
			get
			{
				return this.notifyIcon.Text;
			}
			set
			{
				this.notifyIcon.Text = value;
			}
		}

		public ContextMenuStrip contextMenuStrip
		{
			get
			{
				return this.notifyIcon.ContextMenuStrip;
			}
			set
			{
				this.notifyIcon.ContextMenuStrip = value;
			}
		}

		public eSystemTrayIcon iconType
		{
			get
			{
				return this.m_iconType;
			}
			set
			{
				m_iconType = value;
			}
		}

		/// <summary>
		/// Reading during an animation gives the current frame, not `mainIcon`; setting applies the
		/// same 16-pixel rule as the constructors.
		/// </summary>
		public Icon iconImage
		{
			get
			{
				return notifyIcon.Icon;
			}
			set
			{
				if(value.Size.Height > 16 || value.Size.Width > 16)
				{
					notifyIcon.Icon = mainForm.Icon;
				}
				else
				{
					notifyIcon.Icon = value;				
				} 
			}
		}
		#endregion
		
		/// <summary>
		/// Subscribed by every constructor so `OnStatusChanged` is never null when raised.
		/// </summary>
		protected void SystemTrayNotificationHandler (object sender, SystemTrayNotificationEventArgs e)
		{
        }
    
	}
}
