/*
 * An extender component that gives any control except itself an AllowUserDrag property, letting
 * the user move that control with the left mouse button. SetAllowUserDrag records the control and
 * hooks focus, move and mouse handlers. MouseDown stores the grab offset and captures the mouse,
 * MouseMove repositions the control in its parent's client coordinates, and MouseUp releases the
 * capture and repaints every registered control. The drag state (activeControl, m_dragging,
 * mouse_offset) is one set of fields shared by all registered controls, so one drag runs at a
 * time.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace jaltaRen.WinForms.Controls
{
	[ProvideProperty("AllowUserDrag",typeof(Control))]
	/// <summary>
	/// DraggableControlEx.
	/// </summary>
	public class DraggableControlEx : Component, IExtenderProvider
	{
		/// <summary>
		/// Negated cursor position inside the control at mouse down; a press at (10,4) stores
		/// (-10,-4).
		/// </summary>
		private Point mouse_offset;
		private bool m_dragging = false;
		/// <summary>
		/// Gates the three mouse handlers; when false, a press still records activeControl but
		/// starts no drag.
		/// </summary>
		private bool m_allowuserdrag = true;
		/// <summary>
		/// Holds only controls registered with true; turning the property off removes the entry.
		/// </summary>
		private Hashtable m_controls;
		private System.ComponentModel.Container components;
		private Control activeControl;

		public DraggableControlEx()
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
		}
		#endregion

		#region IExtenderProvider Members

		bool IExtenderProvider.CanExtend(object target)
		{
			if(target is Control  && (!(target is DraggableControlEx)))
				return true;
			return false;
		}

		[DefaultValue("false")]
		public bool GetAllowUserDrag(Control control)
		{
			// Only controls registered with true have an entry; any other control reports false.
			object entry = m_controls[control];
			bool ret = entry != null && (bool) entry;
			return ret;
		}

		/// <summary>
		/// Removing handlers from a control that never had them has no effect in .NET, so false is
		/// fine for unregistered controls.
		/// </summary>
		public void SetAllowUserDrag(Control control, bool value)
		{
			if(!value)
			{
				m_controls.Remove(control);
				control.Enter -= new EventHandler(OnControlEnter);
				control.Leave -= new EventHandler(OnControlLeave);
				control.Move -= new EventHandler(control_Move);
				control.MouseDown -= new MouseEventHandler(OnMouseDown);
				control.MouseMove -= new MouseEventHandler(OnMouseMove);
				control.MouseUp -= new MouseEventHandler(OnMouseUp);
			}
			else if(!m_controls.Contains(control))
			{
				m_controls[control] = value;
				control.Enter += new EventHandler(OnControlEnter);
				control.Leave += new EventHandler(OnControlLeave);
				control.Move +=new EventHandler(control_Move);
				control.MouseDown += new MouseEventHandler(OnMouseDown);
				control.MouseMove += new MouseEventHandler(OnMouseMove);
				control.MouseUp += new MouseEventHandler(OnMouseUp);
			}
			if(control == activeControl)
				control.Invalidate();
		}

		private void OnMouseDown(object sender, MouseEventArgs me)
		{
			Control ctrl = (Control) sender;
			activeControl = ctrl;
			if(!m_allowuserdrag)
				return;
			if(me.Button == MouseButtons.Left)
			{
				mouse_offset = new Point(-me.X, -me.Y);
				// Capturing the mouse keeps MouseMove and MouseUp coming to this control even when
				// the pointer outruns it.
				activeControl.Capture = true;
				m_dragging = true;
			}
		}

		protected void OnMouseMove(object sender, MouseEventArgs me)
		{
			if(!m_allowuserdrag)
				return;
			if(m_dragging) 
			{
				// Cursor converted to parent client coordinates and shifted by the offset: cursor
				// at (100,50) with offset (-10,-4) puts the control at (90,46), keeping the
				// grabbed point under the pointer.
				Point mousePos = activeControl.Parent.PointToClient(Control.MousePosition);
				mousePos.Offset(mouse_offset.X, mouse_offset.Y);
				activeControl.Location = mousePos;
			}
		}

		protected void OnMouseUp(object sender, MouseEventArgs me)
		{
			if(!m_allowuserdrag)
				return;
			if(m_dragging) 
			{
				// Ends the drag, clears the shared state, then invalidates every registered
				// control so they repaint.
				activeControl.Capture = false;
				m_dragging = false;
				activeControl = null;
				IEnumerator e = m_controls.Keys.GetEnumerator();
				while (e.MoveNext())
				{
					Control ctrl = e.Current as Control;
					if(ctrl != null)
						ctrl.Invalidate();
				}
			}
		}

		private void OnControlEnter(object sender, EventArgs e)
		{
			activeControl = (Control) sender;
		}

		private void OnControlLeave(object sender, EventArgs e)
		{
			// Cleared only when the control losing focus is the active one, so a late Leave from
			// another control does not reset it.
			if(sender == activeControl)
				activeControl = null;
		}

		private void control_Move(object sender, EventArgs e)
		{
			activeControl = (Control) sender;
			// Repaints after a move only when the control does not hold mouse capture, i.e. when
			// it was not moved by a drag in progress.
			if(!activeControl.Capture)
			activeControl.Invalidate();
		}

		#endregion
	}
}
