/*
 * A telephone keypad control with twelve picture-box buttons. Left mouse presses on the buttons,
 * and key presses on the parent form when CatchKeyEvents is on, are turned into a digit string,
 * raised through DigitDialed, and shown by swapping that button to a pressed image. Mouse presses
 * are throttled by a delay read from settings when the control is built. The form whose key events
 * are subscribed is remembered, so they can be detached when the setting changes, the parent
 * changes or the control is disposed. Static helpers map typed letters to keypad digits and digits
 * to tone audio streams.
 */
using System;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.WinForms.SoftPhone
{
	/// <summary>
	/// A control class with a graphical representation of a telephone keypad.  When a button is pressed
	/// a DigitDialed event is thrown.
	/// </summary>
	public class DialPad : System.Windows.Forms.UserControl
	{
		// private variable to track where the last button down event occurred
		private long m_lastButtonDownTime;

		// private variable to keep track of delays to ignore to prevent buttons
		// from repeatly being clicked when a key is held down in keycatch mode.
		private long m_lbuttonDelay;

		// just assume a default of 0.2 seconds
		private const long DEFAULT_BUTTON_DELAY = 2000000L;

		/// <summary>
		/// Backing field for CatchKeyEvents; it starts false, so keyboard input is ignored until
		/// the property is set.
		/// </summary>
		private bool m_bCatchKeyEvents;

		// the form whose key events are currently attached, if any
		private Form m_keyEventForm;

		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.PictureBox btnDial1;
		private System.Windows.Forms.PictureBox btnDial2;
		private System.Windows.Forms.PictureBox btnDial3;
		private System.Windows.Forms.PictureBox btnDial4;
		private System.Windows.Forms.PictureBox btnDial5;
		private System.Windows.Forms.PictureBox btnDial6;
		private System.Windows.Forms.PictureBox btnDial7;
		private System.Windows.Forms.PictureBox btnDial8;
		private System.Windows.Forms.PictureBox btnDial9;
		private System.Windows.Forms.PictureBox btnDialStar;
		private System.Windows.Forms.PictureBox btnDial0;
		private System.Windows.Forms.PictureBox btnDialDash;

		// just need a reference to the one picture box that was clicked last.
		// This is so that the keypress event can put it back to normal when key is up.
		private System.Windows.Forms.PictureBox m_depressedButton;

		/// <summary>
		/// Raised once for each accepted digit, as "0" to "9", "*" or "#"; mouse and keyboard input
		/// both reach it through DialDigit.
		/// </summary>
		public event EventHandler<DialedDigitEventArgs> DigitDialed;

		public DialPad()
		{
			m_bCatchKeyEvents = false;
			InitializeComponent();
			m_depressedButton = null;
			// InitializeComponent has already created the buttons and wired their mouse handlers
			// before the delay is read.
			long delay = readButtonDelay();
            Logger.Log(Level.DEBUG, "DialPad::ctor - Setting button delay at " + delay.ToString());

            m_lbuttonDelay = delay;
		}


		// this will be (10,000 tick * ms delay)
		private long readButtonDelay()
		{
			string strKeyDelay = WinForm_Applications.ClientShell.Properties.Settings.Default.DialPadButtonDelayMS;
			int milliseconds;
			if (strKeyDelay != null && int.TryParse(strKeyDelay, out milliseconds))
			{
				// Converts milliseconds to DateTime ticks at 10,000 ticks per millisecond, so a
				// setting of "150" gives 1,500,000 ticks; a null or non-numeric setting falls back
				// to 2,000,000 ticks (0.2 s).
				return (long) milliseconds * 10000L;
			}
			else
			{
				return DialPad.DEFAULT_BUTTON_DELAY;
			}
		}

		/// <summary>
		/// Raise the event for DigitDialed
		/// </summary>
		/// <param name="e">An instance of DialedDigitEventArgs that contains the event data</param>
		protected void OnDigitDialed(DialedDigitEventArgs e)
		{
			if (DigitDialed != null)
				DigitDialed(this, e);
		}

		/// <summary>
		/// When turned on at run time with a parent form, KeyPreview lets the form see keys before
		/// its focused child, and the form's key events are subscribed; turning it off clears
		/// KeyPreview and unsubscribes. With no parent form yet, only the flag is stored, and
		/// OnLoad or OnParentChanged applies it later.
		/// </summary>
		[DefaultValue(false), Category("Behavior")]
		public bool CatchKeyEvents
		{
			get
			{
				return m_bCatchKeyEvents;
			}
			set
			{
				m_bCatchKeyEvents = value;
				if (!this.DesignMode && this.ParentForm != null)
				{
					if(m_bCatchKeyEvents)
					{
						this.ParentForm.KeyPreview = true;
						addKeyEvents();
					}
					else
					{
						this.ParentForm.KeyPreview = false;
						removeKeyEvents();
					}
				}
			}

		}

		/// <summary>
		/// Applies the stored flag once the control sits on a form; the else branch detaches an
		/// earlier subscription but leaves KeyPreview unchanged.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad (e);
			if (!this.DesignMode && this.ParentForm != null)
			{
				// add key catching if necessary
				if(m_bCatchKeyEvents)
				{
					this.ParentForm.KeyPreview = true;
					addKeyEvents();
				}
				else
				{
					removeKeyEvents();
				}
			}
		}

		/// <summary>
		/// Runs again whenever the control is moved to another container, so the subscription
		/// follows the current parent form.
		/// </summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			if (!this.DesignMode && this.ParentForm != null)
			{
				// add key catching if necessary
				if(m_bCatchKeyEvents)
				{
					this.ParentForm.KeyPreview = true;
					addKeyEvents();
				}
				else
				{
					removeKeyEvents();
				}
			}
		}

		private void addKeyEvents()
		{
			// Detaching first prevents double subscription when this runs repeatedly, and releases
			// a previous form after the parent has changed.
			removeKeyEvents();
			// Keeping the form, instead of reading ParentForm later, lets removeKeyEvents detach
			// from the form that was actually subscribed even after ParentForm has changed or
			// become null.
			m_keyEventForm = this.ParentForm;
			m_keyEventForm.KeyPress += new KeyPressEventHandler(ParentForm_KeyPress);
			m_keyEventForm.KeyUp += new KeyEventHandler(ParentForm_KeyUp);
		}

		private void removeKeyEvents()
		{
			if (m_keyEventForm != null)
			{
				// Removing with a new delegate works because delegates to the same method and
				// target compare equal.
				m_keyEventForm.KeyPress -= new KeyPressEventHandler(ParentForm_KeyPress);
				m_keyEventForm.KeyUp -= new KeyEventHandler(ParentForm_KeyUp);
				m_keyEventForm = null;
			}
		}
		
		/// <summary>
		/// Only characters that TranslateCharacter maps are marked handled, so other keys still
		/// reach the form's focused control.
		/// </summary>
		private void ParentForm_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			string strDigitDialed = TranslateCharacter(e.KeyChar);
			if(strDigitDialed != string.Empty)
			{
				e.Handled = true;
				DialDigit(strDigitDialed);
			}
		}

		/// <summary>
		/// Maps a typed character to its keypad digit: digits, * and # map to themselves, and
		/// letters in either case follow the phone keypad groups, for example 'K' gives "5" and 's'
		/// gives "7". Any other character returns string.Empty, which callers treat as no match.
		/// </summary>
		public static string TranslateCharacter(char digit)
		{
			string strDigitDialed = string.Empty;
			switch (digit)
			{
				case '0':
				case '1':
				case '*':
				case '#':
					strDigitDialed = digit.ToString();
					break;
				case '2':
				case 'a':
				case 'b':
				case 'c':
				case 'A':
				case 'B':
				case 'C':
					strDigitDialed = "2";
					break;
				case '3':
				case 'D':
				case 'E':
				case 'F':
				case 'd':
				case 'e':
				case 'f':
					strDigitDialed = "3";
					break;
				case '4':
				case 'G':
				case 'H':
				case 'I':
				case 'g':
				case 'h':
				case 'i':
					strDigitDialed = "4";
					break;
				case '5':
				case 'J':
				case 'K':
				case 'L':
				case 'j':
				case 'k':
				case 'l':
					strDigitDialed = "5";
					break;
				case '6':
				case 'M':
				case 'N':
				case 'O':
				case 'm':
				case 'n':
				case 'o':
					strDigitDialed = "6";
					break;
				case '7':
				case 'P':
				case 'Q':
				case 'R':
				case 'S':
				case 'p':
				case 'q':
				case 'r':
				case 's':
					strDigitDialed = "7";
					break;
				case '8':
				case 'T':
				case 'U':
				case 'V':
				case 't':
				case 'u':
				case 'v':
					strDigitDialed = "8";
					break;
				case '9':
				case 'W':
				case 'X':
				case 'Y':
				case 'Z':
				case 'w':
				case 'x':
				case 'y':
				case 'z':
					strDigitDialed = "9";
					break;
				default:
					break;
			}
			return strDigitDialed;
		}

		/// <summary>
		/// Returns the embedded tone stream for one digit string such as DialedDigitEventArgs
		/// carries; a null or any other string falls to the default case and throws
		/// ArgumentException.
		/// </summary>
		public static Stream GetDTMFAudio(string strDigit)
		{
			Stream stream = null;		// sound file to play with audio thread
			
			// figure out which digit was dialed.
			switch(strDigit)
			{
				case "0":
					stream = MyResources.DTMFZero;
					break;
				case "1":
					stream = MyResources.DTMFOne;
					break;
				case "2":
					stream = MyResources.DTMFTwo;
					break;
				case "3":
					stream = MyResources.DTMFThree;
					break;
				case "4":
					stream = MyResources.DTMFFour;
					break;
				case "5":
					stream = MyResources.DTMFFive;
					break;
				case "6":
					stream = MyResources.DTMFSix;
					break;
				case "7":
					stream = MyResources.DTMFSeven;
					break;
				case "8":
					stream = MyResources.DTMFEight;
					break;
				case "9":
					stream = MyResources.DTMFNine;
					break;
				case "*":
					stream = MyResources.DTMFStar;
					break;
				case "#":
					stream = MyResources.DTMFHash;
					break;
				default:
					throw new System.ArgumentException("value must be from 0-9 or * or #", "strDigit");
			}
			return stream;
		} // GetDTMFAudio

		/// <summary>
		/// Finds the button for the digit, raises DigitDialed, then shows that button pressed; an
		/// unknown string throws before any event is raised.
		/// </summary>
		private void DialDigit(string strDigit)
		{
			// initialized to true (will set to false if we're given an invalid digit below)
			bool bValidDigit = true;

			System.Windows.Forms.PictureBox button = null;

			// figure out which digit was dialed.
			switch(strDigit)
			{
				case "0":	
					button = this.btnDial0;
					break;
				case "1":
					button = this.btnDial1;
					break;
				case "2":
					button = this.btnDial2;
					break;
				case "3":
					button = this.btnDial3;
					break;
				case "4":
					button = this.btnDial4;
					break;
				case "5":
					button = this.btnDial5;
					break;
				case "6":
					button = this.btnDial6;
					break;
				case "7":
					button = this.btnDial7;
					break;
				case "8":
					button = this.btnDial8;
					break;
				case "9":
					button = this.btnDial9;
					break;
				case "*":  
					button = this.btnDialStar;
					break;
				case "#":  
					button = this.btnDialDash;
					break;
				default:
					bValidDigit = false;
					throw new System.ArgumentException("value must be from 0-9 or * or #", "strDigit");
			}

			if(bValidDigit == true)
			{
				// throw the digit in raw format.
				OnDigitDialed(new DialedDigitEventArgs(strDigit));
			}
			// depress the button
			if(button != null)
			{
				// For mouse input pressButton has already run for this button, so this call finds
				// it pressed and changes nothing.
				pressButton(button);
			}

		}


		/// <summary>
		/// Shows one button's pressed image, with at most one pressed at a time. A different
		/// pressed button is restored first, which clears m_depressedButton so the next check
		/// passes; if the same button is already pressed nothing changes. The resource name comes
		/// from Tag: "5" gives "pressed5", "*" gives "pressedstar", "#" gives "pressedhash".
		/// </summary>
		private void pressButton(System.Windows.Forms.PictureBox button)
		{
			// restore the last button
			if(m_depressedButton != null && m_depressedButton != button)
			{
				depressButton(m_depressedButton);
			}

			// set up the new button to be sent to the removed state
			if(m_depressedButton == null)
			{
				string resourcesID = button.Tag.ToString();
				// hack - need a mangling of the token for filenames involved with * and # in dialpad
				if(resourcesID == "*")
				{
					resourcesID = "star";
				}
				else if(resourcesID == "#")
				{
					resourcesID = "hash";
				}
				// The as cast leaves the image null if the resource is missing or is not an Image.
				button.Image = DialPadButtons.ResourceManager.GetObject(string.Format("pressed{0}", resourcesID)) as System.Drawing.Image;
				m_depressedButton = button;
			}
		}

		/// <summary>
		/// Restores the normal image, using the same name mangling as pressButton with the "normal"
		/// prefix, and forgets the tracked button only when it is this one.
		/// </summary>
		private void depressButton(System.Windows.Forms.PictureBox button)
		{
			string resourcesID = button.Tag.ToString();
			// hack - need a mangling of the token for filenames involved with * and # in dialpad
			if(resourcesID == "*")
			{
				resourcesID = "star";
			}
			else if(resourcesID == "#")
			{
				resourcesID = "hash";
			}
			button.Image = DialPadButtons.ResourceManager.GetObject(string.Format("normal{0}", resourcesID)) as System.Drawing.Image;
			if(button == m_depressedButton)
			{
				m_depressedButton = null;
			}
		}


		/// <summary>
		/// Any key release restores the pressed button, including keys that dialed nothing.
		/// </summary>
		private void ParentForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(m_depressedButton != null)
			{
				depressButton(m_depressedButton);
			}
		}

		/// <summary>
		/// Accepts only left presses at least m_lbuttonDelay ticks after the last accepted one;
		/// with the 0.2 s default, a second press 0.1 s later (1,000,000 ticks) is dropped.
		/// m_lastButtonDownTime starts at zero, so the first press passes.
		/// </summary>
		private void DialButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// check delay
				long now = DateTime.Now.Ticks;
				if((now - m_lastButtonDownTime) >= m_lbuttonDelay)
				{
					// This handler is wired only to the keypad picture boxes in
					// InitializeComponent, so the cast finds one of them.
					PictureBox senderCtrl = sender as System.Windows.Forms.PictureBox;
					pressButton(senderCtrl);
					m_lastButtonDownTime = now;
                    Logger.Log(Level.DEBUG, "DialPad::DialButton_MouseDown - dialing " + senderCtrl.Tag);

                    DialDigit(senderCtrl.Tag.ToString());
				}
			}
		}
		

		/// <summary>
		/// Restores the image even for a press the delay dropped; that button was not pressed then,
		/// so only its normal image is set again.
		/// </summary>
		private void DialButton_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				PictureBox senderCtrl = sender as System.Windows.Forms.PictureBox;

				depressButton(senderCtrl);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Detaches from the parent form so it no longer calls handlers on this disposed
				// control.
				removeKeyEvents();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialPad));
			this.btnDial1 = new System.Windows.Forms.PictureBox();
			this.btnDial2 = new System.Windows.Forms.PictureBox();
			this.btnDial3 = new System.Windows.Forms.PictureBox();
			this.btnDial4 = new System.Windows.Forms.PictureBox();
			this.btnDial5 = new System.Windows.Forms.PictureBox();
			this.btnDial6 = new System.Windows.Forms.PictureBox();
			this.btnDial7 = new System.Windows.Forms.PictureBox();
			this.btnDial8 = new System.Windows.Forms.PictureBox();
			this.btnDial9 = new System.Windows.Forms.PictureBox();
			this.btnDialStar = new System.Windows.Forms.PictureBox();
			this.btnDial0 = new System.Windows.Forms.PictureBox();
			this.btnDialDash = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// btnDial1
			// 
			this.btnDial1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnDial1, "btnDial1");
			this.btnDial1.Name = "btnDial1";
			this.btnDial1.TabStop = false;
			this.btnDial1.Tag = "1";
			this.btnDial1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseDown);
			this.btnDial1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseUp);
			// 
			// btnDial2
			// 
			this.btnDial2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnDial2, "btnDial2");
			this.btnDial2.Name = "btnDial2";
			this.btnDial2.TabStop = false;
			this.btnDial2.Tag = "2";
			this.btnDial2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseDown);
			this.btnDial2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseUp);
			// 
			// btnDial3
			// 
			this.btnDial3.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnDial3, "btnDial3");
			this.btnDial3.Name = "btnDial3";
			this.btnDial3.TabStop = false;
			this.btnDial3.Tag = "3";
			this.btnDial3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseDown);
			this.btnDial3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseUp);
			// 
			// btnDial4
			// 
			this.btnDial4.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnDial4, "btnDial4");
			this.btnDial4.Name = "btnDial4";
			this.btnDial4.TabStop = false;
			this.btnDial4.Tag = "4";
			this.btnDial4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseDown);
			this.btnDial4.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseUp);
			// 
			// btnDial5
			// 
			this.btnDial5.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnDial5, "btnDial5");
			this.btnDial5.Name = "btnDial5";
			this.btnDial5.TabStop = false;
			this.btnDial5.Tag = "5";
			this.btnDial5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseDown);
			this.btnDial5.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseUp);
			// 
			// btnDial6
			// 
			this.btnDial6.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnDial6, "btnDial6");
			this.btnDial6.Name = "btnDial6";
			this.btnDial6.TabStop = false;
			this.btnDial6.Tag = "6";
			this.btnDial6.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseDown);
			this.btnDial6.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseUp);
			// 
			// btnDial7
			// 
			this.btnDial7.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnDial7, "btnDial7");
			this.btnDial7.Name = "btnDial7";
			this.btnDial7.TabStop = false;
			this.btnDial7.Tag = "7";
			this.btnDial7.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseDown);
			this.btnDial7.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseUp);
			// 
			// btnDial8
			// 
			this.btnDial8.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnDial8, "btnDial8");
			this.btnDial8.Name = "btnDial8";
			this.btnDial8.TabStop = false;
			this.btnDial8.Tag = "8";
			this.btnDial8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseDown);
			this.btnDial8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseUp);
			// 
			// btnDial9
			// 
			this.btnDial9.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnDial9, "btnDial9");
			this.btnDial9.Name = "btnDial9";
			this.btnDial9.TabStop = false;
			this.btnDial9.Tag = "9";
			this.btnDial9.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseDown);
			this.btnDial9.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseUp);
			// 
			// btnDialStar
			// 
			this.btnDialStar.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnDialStar, "btnDialStar");
			this.btnDialStar.Name = "btnDialStar";
			this.btnDialStar.TabStop = false;
			this.btnDialStar.Tag = "*";
			this.btnDialStar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseDown);
			this.btnDialStar.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseUp);
			// 
			// btnDial0
			// 
			this.btnDial0.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnDial0, "btnDial0");
			this.btnDial0.Name = "btnDial0";
			this.btnDial0.TabStop = false;
			this.btnDial0.Tag = "0";
			this.btnDial0.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseDown);
			this.btnDial0.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseUp);
			// 
			// btnDialDash
			// 
			this.btnDialDash.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnDialDash, "btnDialDash");
			this.btnDialDash.Name = "btnDialDash";
			this.btnDialDash.TabStop = false;
			this.btnDialDash.Tag = "#";
			this.btnDialDash.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseDown);
			this.btnDialDash.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DialButton_MouseUp);
			// 
			// DialPad
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.btnDialDash);
			this.Controls.Add(this.btnDial0);
			this.Controls.Add(this.btnDialStar);
			this.Controls.Add(this.btnDial9);
			this.Controls.Add(this.btnDial8);
			this.Controls.Add(this.btnDial7);
			this.Controls.Add(this.btnDial6);
			this.Controls.Add(this.btnDial5);
			this.Controls.Add(this.btnDial4);
			this.Controls.Add(this.btnDial3);
			this.Controls.Add(this.btnDial2);
			this.Controls.Add(this.btnDial1);
			this.Name = "DialPad";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

	/// <summary>
	/// An event argurment that defines the dialed digit given to the DigitDialed event
	/// </summary>
	public class DialedDigitEventArgs : System.EventArgs
	{
		/// <summary>
		/// Digit string given at construction; it is read-only afterwards.
		/// </summary>
		private string m_strDigit;

		public DialedDigitEventArgs(string _strDigit)
		{
			m_strDigit = _strDigit;
		}

		/// <summary>
		/// Gets the digit dialed
		/// </summary>
		public string DialedDigit
		{
			get { return m_strDigit; }
		}
	}
}
