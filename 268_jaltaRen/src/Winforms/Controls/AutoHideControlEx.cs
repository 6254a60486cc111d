/*
 * An extender component that gives any control except itself an AutoHide property: a control with
 * AutoHide on that is docked to an edge shrinks to HiddenSize pixels across that edge. SetAutoHide
 * records the control's size the first time it is registered and hooks MouseEnter and MouseLeave.
 * Both handlers route through hideControl, which changes Height or Width and the per-control
 * hiding flag. Mouse enter toggles between shrunk and full size, and mouse leave shrinks. The
 * restore branch of hideControl reads activeControl rather than its argument, so activeControl
 * must point at the control before a restore is requested.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Timers;

namespace jaltaRen.WinForms.Controls
{
	[ProvideProperty("AutoHide",typeof(Control))]
	/// <summary>
	/// AutoHideControlEx.
	/// </summary>
	public class AutoHideControlEx : Component, IExtenderProvider
	{
		private System.Timers.Timer m_timer;
		/// <summary>
		/// Maps each registered control to its boxed AutoHide flag; a control with AutoHide off has
		/// no entry.
		/// </summary>
		private Hashtable m_controls;
		/// <summary>
		/// Size each control had when it was first registered, used by the restore branch of
		/// hideControl.
		/// </summary>
		private Hashtable m_controlsizes;
		/// <summary>
		/// True while the control is shrunk; MouseEnter reads this to decide whether to expand or
		/// shrink.
		/// </summary>
		private Hashtable m_controlhiding;	
		/// <summary>
		/// Thickness left visible when shrunk, e.g. a Top-docked control 200 pixels high becomes 5
		/// pixels high.
		/// </summary>
		private int m_hiddensize = 5;
		private System.ComponentModel.Container components;
		/// <summary>
		/// Control the most recent handler or SetAutoHide call acted on; hideControl's restore
		/// branch takes its size and dock from here.
		/// </summary>
		private Control activeControl;

		public int HiddenSize
		{
			get { return m_hiddensize; }
			set{ m_hiddensize = value; }
		}

		public AutoHideControlEx()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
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
			components = new System.ComponentModel.Container();
			m_controls = new Hashtable();
			m_controlsizes = new Hashtable();
			m_controlhiding = new Hashtable();

			m_timer = new System.Timers.Timer();
			m_timer.Interval = 1000;
			m_timer.Elapsed += new System.Timers.ElapsedEventHandler(m_timer_Elapsed);
		
		}
		#endregion

		#region IExtenderProvider Members

		bool IExtenderProvider.CanExtend(object target)
		{
			if(target is Control && (!(target is AutoHideControlEx)))
				return true;
			return false;
		}

		[DefaultValue("")]
		public bool GetAutoHide(Control control)
		{
			// Reads the stored flag; a control that was never registered reports false.
			bool ret = m_controls.Contains(control) && (bool) m_controls[control];
			return ret;
		}

		/// <summary>
		/// Turning off restores the recorded size and then drops every entry and handler; turning
		/// on registers the control and shrinks it at once.
		/// </summary>
		public void SetAutoHide(Control control, bool value)
		{
			if(!value)
			{
				if(m_controlsizes.Contains(control))
				{
					// Set before the restore call because hideControl's restore branch works on
					// activeControl, not on its argument.
					activeControl = control;
					hideControl(control, false);
				}
				m_controls.Remove(control);
				m_controlsizes.Remove(control);
				m_controlhiding.Remove(control);

				control.MouseLeave -= new EventHandler(control_MouseLeave);
				control.MouseEnter -= new EventHandler(control_MouseEnter);
			}
			else
			{
				// Size and handlers are taken only on first registration, so setting true again
				// neither records the shrunk size as the original nor subscribes the handlers
				// twice.
				if(!m_controls.Contains(control))
				{
					m_controlsizes[control] = control.Size;

					control.MouseLeave += new EventHandler(control_MouseLeave);
					control.MouseEnter += new EventHandler(control_MouseEnter);
				}
				m_controls[control] = value;
				m_controlhiding[control] = false;
				hideControl(control, true);
			}
		}

		private void control_MouseEnter(object sender, EventArgs e)
		{
			activeControl = (Control) sender;
			// Toggle: a shrunk control expands on entry, and one already at full size is shrunk.
			bool hiding = (bool) m_controlhiding[activeControl];
			hideControl(activeControl, (!hiding));

		}
		
		private void hideControl(Control control, bool hide)
		{
			if(hide)
			{
				// Controls docked None or Fill are left alone, and their hiding flag keeps its
				// previous value.
				if(control.Dock == DockStyle.None || control.Dock == DockStyle.Fill)
					return;
				else if(control.Dock == DockStyle.Top ||control.Dock == DockStyle.Bottom)
				{
					control.Height = m_hiddensize;
				}
				else if(control.Dock == DockStyle.Left || control.Dock == DockStyle.Right)
				{
					control.Width = m_hiddensize;
				}
				m_controlhiding[control] = true;

			}
			else
			{
				Size so = (Size) m_controlsizes[activeControl];

				if(activeControl.Dock == DockStyle.None ||activeControl.Dock == DockStyle.Fill)
					return;
				else if(activeControl.Dock == DockStyle.Top ||activeControl.Dock == DockStyle.Bottom)
				{
					activeControl.Height = so.Height;
				}
				else if(activeControl.Dock == DockStyle.Left || activeControl.Dock == DockStyle.Right)
				{
					activeControl.Width = so.Width;
				}
			
				 m_controlhiding[control] = false;

			}
		}

		/// <summary>
		/// Leaving always shrinks the control, whatever its hiding flag.
		/// </summary>
		private void control_MouseLeave(object sender, EventArgs e)
		{
			activeControl = (Control) sender;
			hideControl(activeControl, true);
		}
			
		private void m_timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
		}


		#endregion
	}
}
