/*
 * Extends the Syncfusion DockingManager to track docked WindowsFormViews, give their floating
 * wrapper windows sticky behaviour, and store each view's layout in its controller's DockingState.
 * SetupDockingFor is where a view enters: it enables docking, then either restores a saved
 * DockingState through LoadFrom or places the view as an MDI child and seeds its state from the
 * wrapper bounds. SaveDockStateForActiveTasks writes state back in three passes: the auto-hide
 * strips, the docked controller tree, then the MDI children. Handlers hooked in Initialize and
 * unhooked in Dispose keep auto-hidden tab sizes, context-menu labels and chart monitor sizes in
 * step. Views are cast to WindowsFormView throughout, so any other control type throws
 * InvalidCastException.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.WinForms.Controls.ExtenderProviders;
using jaltaRen.WinForms.Monitors.Charts;
using Syncfusion.Windows.Forms.Tools;
using Syncfusion.Windows.Forms.Tools.XPMenus;
using System.Linq;

namespace jaltaRen.WinForm_Applications.ClientShell
{
	public class PFDockingManager : DockingManager
	{
		/// <summary>
		/// Forms whose Closing event is hooked; the Contains checks in MonitorControl and
		/// UnmonitorControl keep each form subscribed at most once.
		/// </summary>
		private List<Form> mMonitoredForms;
		/// <summary>
		/// Context-menu texts to hide. SetupBarItem checks them after translating through
		/// mDockItemText, and List.Contains compares case-sensitively.
		/// </summary>
		private List<string> mHiddenMenuItems;
		private StickyWindowManager mStickyWindowManager;
		/// <summary>
		/// Maps the base manager's context-menu labels to localized strings; the comparer makes
		/// lookups case-insensitive.
		/// </summary>
		private Dictionary<string, string> mDockItemText;
		/// <summary>
		/// Subtracted from a sizing controller's layout rectangle when the first child's DockSize
		/// is derived in SaveDockedState.
		/// </summary>
		private const int SPLITTER_SIZE = 4; //from syncfusion source.
		/// <summary>
		/// Subtracted from heights for top/bottom docks when saving sizes, and reused as the
		/// sticky-window StickGap.
		/// </summary>
		private const int HEADER_HEIGHT = 20;

		public PFDockingManager()
		{
			Initialize();
		}
		public PFDockingManager(IContainer container) : base(container)
		{
			Initialize();
		}

		/// <summary>
		/// Makes the control and every ancestor of aParent visible before the base docks it. The
		/// Closing hook is registered first, so a view that closes later is removed from docking.
		/// </summary>
		public override void DockControl(Control aControl, Control aParent, DockingStyle aDockstyle, int aSize) 
		{
			aControl.Visible = true;
			Control lParent = aParent;

			while(null != lParent) 
			{
				lParent.Visible = true;
				lParent = lParent.Parent;
			}
          
			WindowsFormView lWindowsFormView = (WindowsFormView)aControl;
			MonitorControl(lWindowsFormView);
			base.DockControl(lWindowsFormView, aParent, aDockstyle, aSize);
		}

		/// <summary>
		/// Registers the Closing hook, lets the base wrap the control, then hides the icon when the
		/// resulting parent is a DockingWrapperForm.
		/// </summary>
		public override void SetAsMDIChild(Control aControl, bool aSetMdi)
		{
			MonitorControl((WindowsFormView)aControl);
			base.SetAsMDIChild(aControl, aSetMdi);
			if(aControl.Parent is DockingWrapperForm)
			{
				((DockingWrapperForm)aControl.Parent).ShowIcon = false;
			}
		}

		/// <summary>
		/// Undoes MonitorControl and turns docking off for the control; OnDockedControlDisposed
		/// calls this when a monitored form closes.
		/// </summary>
		public void Remove(Control aControl)
		{
			UnmonitorControl((WindowsFormView)aControl);
			SetEnableDocking(aControl, false);
		}

		public void SetupDockingFor(WindowsFormView aFormView, Form aParent)
		{
			aFormView.Size = new Size(1,1);
			EnableDockingFor(aFormView);

			// Only views whose controller state is a DockingState get layout restore or seeding;
			// any other view just becomes an MDI child through the base overload.
			if(aFormView.Controller.State is DockingState)
			{
				var lDockingState = GetDockingStateForView(aFormView);
				// A saved state is replayed through LoadFrom. A new one is placed as an MDI child
				// under aParent and then filled from the wrapper, so a later save or
				// MakeStickyWindow finds real bounds.
				if (lDockingState.IsSavedState)
				{
					LoadFrom(lDockingState, aFormView, aParent);
					
					//Subscribe to dockingWrapper move event
					if(aFormView.Parent is DockingWrapperForm)
					{
				    	var lDockingWrapper = (DockingWrapperForm)aFormView.Parent;
				    	// The wrapper's Move event refreshes the hosting form, see
				    	// lDockingWrapper_Move.
				    	lDockingWrapper.Move += lDockingWrapper_Move;
					}
				}
				else
				{
					SetAsMDIChild(aFormView, aParent);
					
					//Subscribe to dockingWrapper move event
					if(aFormView.Parent is DockingWrapperForm)
					{
				    	var lDockingWrapper = (DockingWrapperForm)aFormView.Parent;
				    	lDockingWrapper.Move += lDockingWrapper_Move;
				    	
				    	lDockingState.IsMDI = true;
			            lDockingState.MDILocation = lDockingWrapper.Location;
			            lDockingState.MDISize = lDockingWrapper.Size;
			            lDockingState.MDIState = lDockingWrapper.WindowState;
					}
				}
			}
			else
			{
				SetAsMDIChild(aFormView, true);
			}

			// After placement, each known chart monitor turns its element host child back on; the
			// method name's casing differs by monitor type.
			if(aFormView is Monitor_CallCount)
			{
				var lMonitor = aFormView as Monitor_CallCount;
			    lMonitor.SetElementHostChild(true);
			}
			else if(aFormView is Monitor_ContactsByPeriod)
			{
				var lMonitor = aFormView as Monitor_ContactsByPeriod;
				lMonitor.setElementHostChild(true);
			}
			else if(aFormView is Monitor_CallGroupCount)
			{
				var lMonitor = aFormView as Monitor_CallGroupCount;
				lMonitor.setElementHostChild(true);
			}
			else if(aFormView is Monitor_ContactsGroupByPeriod)
			{
				var lMonitor = aFormView as Monitor_ContactsGroupByPeriod;
				lMonitor.SetElementHostChild(true);
			}
		}
		
		/// <summary>
		/// Repaints the form that owns the MDI area each time a wrapped view is moved.
		/// </summary>
		static void lDockingWrapper_Move(object sender, EventArgs e)
		{
			var lDockingWrapper = (DockingWrapperForm)sender;
			lDockingWrapper.ParentForm.Refresh();
		}

		/// <summary>
		/// Does nothing unless aControl is a DockingWrapperForm. Otherwise it registers sticky
		/// properties and, when the wrapped view carries a DockingState, restores the wrapper's MDI
		/// location, size and window state from it.
		/// </summary>
		public void MakeStickyWindow(Control aControl)
		{
			if(aControl is DockingWrapperForm)
			{
				var lWrapper = (DockingWrapperForm)aControl;
				mStickyWindowManager.SetProperties(aControl, new StickyWindowProperties());

				WindowsFormView lFormView = lWrapper.ctrlChildRef as WindowsFormView;
				if(null != lFormView)
				{
					var lState = lFormView.Controller.State as DockingState;
					if (null != lState)
					{
			            lWrapper.Location = lState.MDILocation;
			            lWrapper.Size = lState.MDISize;
			            lWrapper.WindowState = lState.MDIState;
					}
				}
			}
		}

		/// <summary>
		/// Sticky windows snap relative to this MDI client area.
		/// </summary>
		public void SetContainer(MdiClient aClient)
		{
			mStickyWindowManager.ContainerControl = aClient;
		}

		/// <summary>
		/// Passes run in this order: the left, top, right and bottom auto-hide strips, then each
		/// top-level docked controller, then MDI children. The result keeps that order. activeTasks
		/// filters the first two passes by TaskId, but SaveMDIState includes every MDI child. With
		/// saveToDatabase false, states change only in memory.
		/// </summary>
		public List<WindowsFormView> SaveDockStateForActiveTasks(List<Guid> activeTasks, bool saveToDatabase)
		{
			var lSavedTasks = new List<WindowsFormView>();
			var lMainController = dcHostForm;
			lSavedTasks.AddRange(SaveAutoHiddenState(activeTasks, lMainController.GetAHTabControl(DockingStyle.Left), DockingStyle.Left, saveToDatabase));
			lSavedTasks.AddRange(SaveAutoHiddenState(activeTasks, lMainController.GetAHTabControl(DockingStyle.Top), DockingStyle.Top, saveToDatabase));
			lSavedTasks.AddRange(SaveAutoHiddenState(activeTasks, lMainController.GetAHTabControl(DockingStyle.Right), DockingStyle.Right, saveToDatabase));
			lSavedTasks.AddRange(SaveAutoHiddenState(activeTasks, lMainController.GetAHTabControl(DockingStyle.Bottom), DockingStyle.Bottom, saveToDatabase));
			
			// Top-level controllers start with no parent task and DockingStyle.None, so their leaf
			// views take their absolute dock style.
			foreach (DockControllerBase lControllerChild in lMainController.ChildControllers)
				lSavedTasks.AddRange(SaveDockedState(activeTasks, lControllerChild, Guid.Empty, DockingStyle.None, saveToDatabase) as IEnumerable<WindowsFormView>);
			
			lSavedTasks.AddRange(SaveMDIState(saveToDatabase));

			return lSavedTasks;
		}

		#region Cleanup & other event handlers
		/// <summary>
		/// Handlers are detached before the base is disposed; the sticky manager is disposed last.
		/// </summary>
		protected override void Dispose(bool aIsDisposing)
		{
			base.DockStateChanged -= this.OnDockStateChanged;
			base.DragFeedbackStop -= OnDragFeedbackStop;
			base.AutoHideAnimationStart -= OnAutoHideAnimationStart;

			base.Dispose(aIsDisposing);
			mStickyWindowManager.Dispose();
		}

		/// <summary>
		/// Once the base has built the menu, its items are relabelled and filtered recursively.
		/// </summary>
		protected override void OnDockContextMenu(DockContextMenuEventArgs aArgs)
		{
			base.OnDockContextMenu(aArgs);
			SetupBarItemContainer(aArgs.ContextMenu.ParentBarItem);
		}
		#endregion

		#region Docking Manager Save Layout Private Methods
		/// <summary>
		/// Walks each tab group on one auto-hide strip from its last item to its first. The first
		/// active view found anchors the group, with the strip's side as its DockStyle and no
		/// parent; later active views are Tabbed under it. Example: items [A,B,C], all active, on
		/// Left: C is the anchor (Left, parent empty), and B and A become Tabbed with parent C.
		/// Inactive views are skipped and never become the anchor.
		/// </summary>
		private IEnumerable<WindowsFormView> SaveAutoHiddenState(List<Guid> activeTasks, AHTabControl tabControl, DockingStyle autoHideDockingStyle, bool saveToDatabase)
		{
			var lSavedTasks = new List<WindowsFormView>();
			foreach (TabGroupData lTabData in (tabControl as AHTabControlBase).TabsData)
			{
				var lParentTaskID = Guid.Empty;
				for (int i=(lTabData.Items as ArrayList).Count-1; i>=0; i--)
				{
					TabGroupItem lTabDataItem = lTabData.Items[i] as TabGroupItem;
					// Assumes each tab item's controller hosts a WindowsFormView as its first
					// control.
					WindowsFormView lFormView = (lTabDataItem.Tag as DockControllerBase).HostControl.Controls[0] as WindowsFormView;
					if (activeTasks.Contains(lFormView.TaskId))
					{
						lSavedTasks.Add(lFormView);
						
						DockingState lDockingState = GetDockingStateForView(lFormView);

			            lDockingState.IsMDI = false;
			            lDockingState.DockIsAutoHidden = true;
			            lDockingState.AbsoluteDockStyle = (int)autoHideDockingStyle;
			            
			            if (lParentTaskID == Guid.Empty)	//Is first dock in this autoHide group, so needs to set dock parent to Null
			            {
				            lDockingState.DockStyle = (int)autoHideDockingStyle;
				            lDockingState.DockParentTask = Guid.Empty;
				          			            
				            lParentTaskID = lFormView.TaskId;
			            }
			            else								//otherwise it is the child of the tabController
			            {
				            lDockingState.DockStyle = (int)DockingStyle.Tabbed;
				            lDockingState.DockParentTask = lParentTaskID;
			            }
			            
			            // Width is stored for left/right strips and height for top/bottom.
			            lDockingState.DockSize = IsLeftRightDocked(autoHideDockingStyle) ? GetControlSize(lFormView).Width : GetControlSize(lFormView).Height;

						if(saveToDatabase)
						{
							lDockingState.IsDirty = false;
							lDockingState.Save();
						}
					}
				}
			}

			return lSavedTasks;
		}

		/// <summary>
		/// Recursive walk of the docked controller tree that returns the active views in dependency
		/// order. A SizingController chains its children, a DockTabController makes its tabs one
		/// group, and a DockHostController is a leaf that writes one view's state. Other controller
		/// types return an empty list.
		/// </summary>
		private List<WindowsFormView> SaveDockedState(List<Guid> activeTasks, DockControllerBase controller, Guid parentTaskID, DockingStyle relativeDockStyle, bool saveToDatabase)
		{
			var lSavedTasks = new List<WindowsFormView>();
			if(controller is SizingController)
			{
				var lController = controller as SizingController;

				//Next Store the child dock states
				Guid lPreviousTaskID = parentTaskID;
				DockingStyle lPreviousRelativeDockStyle = relativeDockStyle;
				// Starting at -1 makes the first child's views go in at the front. After that,
				// each child's views go directly after the anchor saved by the previous non-empty
				// child. Example: child0 returns [A], so the list is [A] and the anchor is A at 0;
				// child1 returns [B,C] inserted at 1, giving [A,B,C] with anchor B at 1; child2
				// returns [D] inserted at 2, giving [A,B,D,C].
				int lDockInsertIndex = -1;
				for (int i=0; i<controller.ChildControllers.Count; i++)
				{
					DockControllerBase lChild = controller.ChildControllers[i] as DockControllerBase;
					List<WindowsFormView> lNewTasks = SaveDockedState(activeTasks, lChild, lPreviousTaskID, lPreviousRelativeDockStyle, saveToDatabase);
					lSavedTasks.InsertRange(lDockInsertIndex + 1, (IEnumerable<WindowsFormView>)lNewTasks);
						
					if(lNewTasks.Count > 0)
					{
						// Only the first child's size comes from the sizing controller's
						// rectangle. Example: a layout width of 304 for a left dock stores 300; a
						// height of 224 with a top AbsoluteDockStyle stores 224-(20+4)=200. The
						// state is saved again because the recursive call may already have saved
						// it.
						if(0 == i)	//Is first dock in group, so needs correct width
						{
							var lState = GetDockingStateForView(lNewTasks[0]);
							if(IsLeftRightDocked((DockingStyle)lState.DockStyle))
							{
								lState.DockSize = ((lController as DockControllerBase).LayoutRect.Width-SPLITTER_SIZE);
							}
							else if(IsTopBottomDocked((DockingStyle)lState.AbsoluteDockStyle))
							{
								lState.DockSize = ((lController as DockControllerBase).LayoutRect.Height-(HEADER_HEIGHT + SPLITTER_SIZE));
							}
							else
							{
								lState.DockSize = ((lController as DockControllerBase).LayoutRect.Height-SPLITTER_SIZE);
							}
							
							if(saveToDatabase)
							{
								lState.IsDirty = false;
								lState.Save();
							}
						}

						lPreviousTaskID = lNewTasks[0].TaskId;
						lDockInsertIndex = lSavedTasks.IndexOf(lNewTasks[0]);
					}

					//Next tab is going to be placed relative to this tab						
					if(DockPreference.LeftAboveRightBottom == lController.DockingOrder)
						lPreviousRelativeDockStyle = DockingStyle.Bottom;
					else if(DockPreference.RightBottomLeftAbove == lController.DockingOrder)
						lPreviousRelativeDockStyle = DockingStyle.Right;
				}
			}
			else if(controller is DockTabController)
			{
				// Tabs are saved last to first. The first non-empty result anchors the group: it
				// keeps the caller's parent and style, and if it has no parent, its DockStyle
				// becomes the tab controller's absolute style. Later tabs pass the anchor's TaskId
				// with Tabbed. Every tab stores the selected view's size and TaskId. Example: tabs
				// [A,B,C] with B selected: C anchors, then B and A are Tabbed under C, each with
				// SelectedTabInGroup B.
				var lController = controller as DockTabController;
				Guid lPreviousTaskID = parentTaskID;
				DockingStyle lPreviousRelativeDockStyle = relativeDockStyle;
				var lSelectedView = (WindowsFormView)lController.SelectedController.HostControl.Controls[0];

				//save in reverse order, selected tab saved last
				for (int i=(controller as DockControllerBase).ChildControllers.Count-1; i>=0; i--)
				{
					List<WindowsFormView> lNewTasks = SaveDockedState(activeTasks, (controller as DockControllerBase).ChildControllers[i] as DockControllerBase, lPreviousTaskID, lPreviousRelativeDockStyle, saveToDatabase);
					if (lNewTasks.Count == 0)
						continue;

					//Update the state by knowing what type of DockController this column is in the tabgroup
					DockingState lNewState = GetDockingStateForView(lNewTasks[0]);
					lNewState.AbsoluteDockStyle = (int)(controller as DockControllerBase).DICurrent.dStyle;
					// The first tab saved anchors the group, also when the last tab was skipped.
					if (lSavedTasks.Count == 0)
					{
						//Need to set dock Id of TabGroup transer to last item stored
						if (lNewState.DockParentTask == Guid.Empty)
						{
							lNewState.DockStyle = lNewState.AbsoluteDockStyle;
						}

						lPreviousTaskID = lNewTasks[0].TaskId;
						lPreviousRelativeDockStyle = DockingStyle.Tabbed;
					}

					//Update left/right dock widths/heights
					if(IsLeftRightDocked((DockingStyle)lNewState.DockStyle))
					{
						lNewState.DockSize = GetControlSize((Control)lSelectedView).Width;
					}
					else if(IsTopBottomDocked((DockingStyle)lNewState.DockStyle))
					{
						lNewState.DockSize = GetControlSize((Control)lSelectedView).Height - HEADER_HEIGHT;
					}
					
					lNewState.SelectedTabInGroup = lSelectedView.TaskId;
					
					if(saveToDatabase)
					{
						lNewState.IsDirty = false;
						lNewState.Save();
					}

					lSavedTasks.AddRange(lNewTasks);
				}
			}
			else if(controller is DockHostController)
			{
				// A leaf writes state only for an active task. With a parent task it takes the
				// relative style and the host parent's size; otherwise it uses its absolute style
				// and its own size, minus the header for top/bottom. For Tabbed or Fill styles
				// DockSize is left unchanged.
				var lController = controller as DockHostController;
				WindowsFormView lFormView = (WindowsFormView)(controller as DockHostController).HostControl.Controls[0];

				if (activeTasks.Contains(lFormView.TaskId))
				{
					lSavedTasks.Add(lFormView);
					DockingState lDockingState = GetDockingStateForView(lFormView);
					lDockingState.IsMDI = false;
		            lDockingState.DockIsAutoHidden = false;
		            lDockingState.AbsoluteDockStyle = (int)lController.DICurrent.dStyle;

		            if (parentTaskID != Guid.Empty)					//controlled by dockPSBController
		            {
			            lDockingState.DockStyle = (int)relativeDockStyle;
			            lDockingState.DockParentTask = parentTaskID;
			            
			            if (IsLeftRightDocked((DockingStyle)lDockingState.DockStyle))
						{
							lDockingState.DockSize = (lFormView.Parent as Control).Width;
						}
						else if(IsTopBottomDocked((DockingStyle)lDockingState.DockStyle))
						{
							lDockingState.DockSize = (lFormView.Parent as Control).Height;
						}
		            }
		            else											//controlled by mainHost dockController
		            {
			            lDockingState.DockStyle = lDockingState.AbsoluteDockStyle;
			            lDockingState.DockParentTask = Guid.Empty;

						if (IsLeftRightDocked((DockingStyle)lDockingState.DockStyle))
						{
							lDockingState.DockSize = GetControlSize((Control)lFormView).Width;
						}
						else if(IsTopBottomDocked((DockingStyle)lDockingState.DockStyle))
						{
							lDockingState.DockSize = GetControlSize((Control)lFormView).Height - HEADER_HEIGHT;
						}
		            }
					
					if(saveToDatabase)
					{
						lDockingState.IsDirty = false;
						lDockingState.Save();
					}
				}
			}
			return lSavedTasks;
		}

		/// <summary>
		/// Requires an MdiClient among the main form's controls, since First throws when none
		/// exists. Every MDI child is cast to DockingWrapperForm and saved, whatever activeTasks
		/// holds.
		/// </summary>
		private static IEnumerable<WindowsFormView> SaveMDIState(bool saveToDatabase)
		{
			var lSavedTasks = new List<WindowsFormView>();
			MdiClient lMdiParent = (from mdiClient in Configuration.App.ApplicationContext.MainForm.Controls.OfType<MdiClient>() select mdiClient).First();
			foreach(DockingWrapperForm lMDIChild in lMdiParent.MdiChildren)
			{
				WindowsFormView lFormView = (lMDIChild.Controls[0] as WindowsFormView);

				lSavedTasks.Add(lFormView);
				DockingState lDockingState = GetDockingStateForView(lFormView);

	            lDockingState.IsMDI = true;
	            lDockingState.MDIState = lMDIChild.WindowState;

				Rectangle storedLocation = lMDIChild.RestoreBounds;	// this is important because the restore bounds has the ring-fenced x and y when window was maximized

	            // Example: a maximized child stores its RestoreBounds location and size, so
	            // restoring to Normal later gets the pre-maximize rectangle back.
	            lDockingState.MDILocation = (lMDIChild.WindowState == FormWindowState.Normal) ? lMDIChild.Location : storedLocation.Location;
	            lDockingState.MDISize = (lMDIChild.WindowState == FormWindowState.Normal) ? lMDIChild.Size : storedLocation.Size;
	            
				if(saveToDatabase)
				{
					lDockingState.IsDirty = false;
					lDockingState.Save();
				}
			}

			return lSavedTasks;
		}

		#endregion

		#region Docking Manager Handlers

		private bool IsTabbedAutoHidden(Control aView)
		{
			return GetAutoHideMode(aView) && IsTabbed(aView);
		}

		/// <summary>
		/// After a splitter drag, the view found under the cursor, if tabbed and auto-hidden,
		/// stores its current width or height as DockSize. A Fill host inside a tab controller is
		/// measured by the tab controller's side.
		/// </summary>
		private void OnDragFeedbackStop(object sender, EventArgs args)
		{
			var lView = GetAssociatedTabbedAutoHiddenView();
			if(lView != null && IsTabbedAutoHidden(lView)) 
			{
				var lState = GetDockingStateForView(lView);
				DockControllerBase lController = GetControllerFor(lView);
				if(lController.DICurrent.dStyle == DockingStyle.Fill && lController.ParentController is DockTabController) 
				{
					lController = lController.ParentController;
				}
				if(IsLeftRightDocked(lController.DICurrent.dStyle)) {
					lState.DockSize = GetControlSize(lView).Width;
				}
				else if(IsTopBottomDocked(lController.DICurrent.dStyle)) {
					lState.DockSize = GetControlSize(lView).Height;
				}
			}			
		}

		/// <summary>
		/// Resizes the slide-out animation to the stored DockSize along the docked axis, so an
		/// auto-hidden tab opens at its saved size; a missing state or a DockSize of zero or less
		/// keeps the base bounds.
		/// </summary>
		private void OnAutoHideAnimationStart(object sender, AutoHideAnimationEventArgs args)
		{
			var lView = args.Control as WindowsFormView;
			if(IsTabbedAutoHidden(lView))
			{
				var lState = GetDockingStateForView(lView);
				DockControllerBase lController = GetControllerFor(lView);
				if(lController.DICurrent.dStyle == DockingStyle.Fill && lController.ParentController is DockTabController) 
				{
					lController = lController.ParentController;
				}
				if(lState != null && lState.DockSize > 0)
				{
					if(IsLeftRightDocked(lController.DICurrent.dStyle)) 
					{
						args.Bounds = new Rectangle(args.Bounds.X, args.Bounds.Y, lState.DockSize, args.Bounds.Height);
					}
					else if(IsTopBottomDocked(lController.DICurrent.dStyle)) 
					{
						args.Bounds = new Rectangle(args.Bounds.X, args.Bounds.Y, args.Bounds.Width, lState.DockSize);
					}
				}
			}
		}

		/// <summary>
		/// Reads SelectedTabInGroup from the group parent's state and, when that view and its tab
		/// controller are found, makes it the selected tab.
		/// </summary>
		private void SetSelectedTabForGroup(DockingState aDockingState)
		{
			WindowsFormView lParentView = Configuration.App.GetViewFor(aDockingState.DockParentTask);
			WindowsFormView lSelectedView = Configuration.App.GetViewFor(((DockingState)lParentView.Controller.State).SelectedTabInGroup);
			
			DockTabController lTabController = GetTabController(lSelectedView);
			
			if(null != lSelectedView && null != lTabController)
				lTabController.SelectedController = GetDockHostController(lSelectedView);
		}

		/// <summary>
		/// Keeps the dock label and the parent window caption equal to the view's text.
		/// </summary>
		private void OnFormTextChanged(object aSender, EventArgs aArgs)
		{
			var lControl = (Control)aSender;
			GetDockHostController(lControl).DockLabel = lControl.Text;
			lControl.Parent.Text = lControl.Text;
		}
		#endregion

		#region Private static utility methods

		/// <summary>
		/// Returns null when the control has no host controller, or when that host's parent is not
		/// a tab controller.
		/// </summary>
		private DockTabController GetTabController(Control aControl)
		{
			var lHostController = GetDockHostController(aControl);
			if(null == lHostController) 
			{
				return null;
			}
			return lHostController.ParentController as DockTabController;
		}

		/// <summary>
		/// Throws InvalidCastException if the view's state is not a DockingState.
		/// </summary>
		private static DockingState GetDockingStateForView(IView view)
		{
			return (DockingState)view.Controller.State;
		}

		/// <summary>
		/// Depth-first walk: each item is set up before any nested container's items.
		/// </summary>
		private void SetupBarItemContainer(IBarItemContainer aParentBarItem)
		{
			foreach (BarItem lBarItem in (aParentBarItem.Items as ArrayList)) 
			{
				SetupBarItem(lBarItem);
				if (lBarItem is IBarItemContainer)
				{
					SetupBarItemContainer(lBarItem as IBarItemContainer);
				}
			}
		}

		/// <summary>
		/// Translates the label first, then hides checked items and the items in mHiddenMenuItems.
		/// Example: "Left" becomes Strings.Left; "&amp;Hide" has no translation and is hidden.
		/// </summary>
		private void SetupBarItem(BarItem aBarItem)
		{
			if(mDockItemText.ContainsKey(aBarItem.Text)) 
			{
				aBarItem.Text = mDockItemText[aBarItem.Text];
			}
			aBarItem.Visible = !aBarItem.Checked && !mHiddenMenuItems.Contains(aBarItem.Text);
		}

		private static DockingStyle DockStyleFrom(DockingState aDockingState)
		{
			return (DockingStyle)aDockingState.DockStyle;
		}

		private static bool IsLeftRightDocked(DockingStyle aDockingStyle)
		{
			return aDockingStyle == DockingStyle.Left || aDockingStyle == DockingStyle.Right;
		}

		private static bool IsTopBottomDocked(DockingStyle aDockingStyle)
		{
			return aDockingStyle == DockingStyle.Top || aDockingStyle == DockingStyle.Bottom;
		}

		/// <summary>
		/// Requires the control's parent to be a DockHost; otherwise the member access throws
		/// NullReferenceException.
		/// </summary>
		private static DockHostController GetControllerFor(Control aControl)
		{
			return (DockHostController)((aControl.Parent as DockHost).InternalController);
		}
		#endregion

		#region Private Utilities

		/// <summary> Implements the logic for sticky dockable forms and control resizing. </summary>
		private void OnDockStateChanged(object aSender, DockStateChangeEventArgs aArgs)
		{
			// Wrapped (floating MDI) views gain sticky properties, and views docked elsewhere lose
			// them.
			foreach(WindowsFormView lFormView in aArgs.Controls) 
			{
				if(lFormView.Parent is DockingWrapperForm)
				{
					mStickyWindowManager.SetProperties(lFormView.Parent, new StickyWindowProperties());
				}
				else
				{
					mStickyWindowManager.RemoveProperties(lFormView.Parent);
				}

				//How elementhost autosizes traditional controls
				if(lFormView is ChartMonitorBase && lFormView.Parent is DockHost)
				{
					// Each chart monitor in a DockHost is grown by its extra height with the host
					// child on, switched off, shrunk back and switched on. Example: extra 30 on a
					// parent of 200 goes 230, then 200, so the net height is unchanged.
					if(lFormView is Monitor_CallCount)
					{
						var lMonitor = lFormView as Monitor_CallCount;
						int lExtraHeight = lMonitor.GetExtraHeight();
	
						//Set Element host child back on in case process was killed before form was redrawn
						lMonitor.SetElementHostChild(true);
					
						//have to do this to get resize of xamldataplot control
						lMonitor.Parent.Height += lExtraHeight;
						lMonitor.SetElementHostChild(false);
						lMonitor.Parent.Height -= lExtraHeight;
						lMonitor.SetElementHostChild(true);
					}
					else if(lFormView is Monitor_ContactsByPeriod)
					{
						var lMonitor = lFormView as Monitor_ContactsByPeriod;
						int lExtraHeight = lMonitor.GetExtraHeight();
	
						//Set Element host child back on in case process was killed before form was redrawn
						lMonitor.setElementHostChild(true);
					
						//have to do this to get resize of xamldataplot control
						lMonitor.Parent.Height += lExtraHeight;
						lMonitor.setElementHostChild(false);
						lMonitor.Parent.Height -= lExtraHeight;
						lMonitor.setElementHostChild(true);
					}
					else if(lFormView is Monitor_CallGroupCount)
					{
						var lMonitor = lFormView as Monitor_CallGroupCount;
						int lExtraHeight = lMonitor.GetExtraHeight();
	
						//Set Element host child back on in case process was killed before form was redrawn
						lMonitor.setElementHostChild(true);
					
						//have to do this to get resize of xamldataplot control
						lMonitor.Parent.Height += lExtraHeight;
						lMonitor.setElementHostChild(false);
						lMonitor.Parent.Height -= lExtraHeight;
						lMonitor.setElementHostChild(true);
					}
					else if(lFormView is Monitor_ContactsGroupByPeriod)
					{
						var lMonitor = lFormView as Monitor_ContactsGroupByPeriod;
						int lExtraHeight = lMonitor.GetExtraHeight();
	
						//Set Element host child back on in case process was killed before form was redrawn
						lMonitor.SetElementHostChild(true);
					
						//have to do this to get resize of xamldataplot control
						lMonitor.Parent.Height += lExtraHeight;
						lMonitor.SetElementHostChild(false);
						lMonitor.Parent.Height -= lExtraHeight;
						lMonitor.SetElementHostChild(true);
					}
				}
			}
		}

		private void MonitorControl(Form aView)
		{
			if (!mMonitoredForms.Contains(aView)) 
			{
				mMonitoredForms.Add(aView);
				aView.Closing += OnDockedControlDisposed;
			}
		}

		private void UnmonitorControl(Form aView) 
		{
			if (mMonitoredForms.Contains(aView)) 
			{
				mMonitoredForms.Remove(aView);
				aView.Closing -= OnDockedControlDisposed;
			}
		}

		/// <summary>
		/// Triggered by Closing, so the form leaves docking before it closes.
		/// </summary>
		private void OnDockedControlDisposed(object aSender, EventArgs aArgs)
		{
			Remove((Control)aSender);
		}

		/// <summary>
		/// Both constructors run this. It sets up the sticky manager, the menu tables and the event
		/// hooks that Dispose later detaches, and disables floating.
		/// </summary>
		private void Initialize()
		{
			mStickyWindowManager = new StickyWindowManager {
				StickGap = HEADER_HEIGHT
			};

			mMonitoredForms = new List<Form>();

			mHiddenMenuItems = new List<string> {
				"&Hide", "&Auto-Hide"
			};
			
			mDockItemText = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase) 
			{
				{"Doc&kable", Strings.Dock}, {"&MDI Child", Strings.Undock},
				{"Dock to", Strings.DockTo}, {"Top", Strings.Top}, {"Bottom", Strings.Bottom},
				{"Left",Strings.Left}, {"Right", Strings.Right}
			};
			
			DisallowFloating = true;

			//hook up docking manager events 
			base.DockStateChanged += this.OnDockStateChanged;
			base.DragFeedbackStop += OnDragFeedbackStop;
			base.AutoHideAnimationStart += OnAutoHideAnimationStart;
		}
		
		/// <summary>
		/// Returns a view only when the splitter under the cursor belongs to a sizing controller
		/// with exactly two children, one of them a tab controller; the result is the selected
		/// tab's view. Every tab child is cast to DockHostController.
		/// </summary>
		private WindowsFormView GetAssociatedTabbedAutoHiddenView()
		{
			WindowsFormView lView = null;
			DragSplitter lSplitter = DragProvider.GetUnderlyingControl(Cursor.Position) as DragSplitter;
			if(lSplitter != null && lSplitter.InternalController.ParentController is SizingController) 
			{
				var lSizingController = lSplitter.InternalController.ParentController as SizingController;
				if(2 == lSizingController.ChildControllers.Count) 
				{
					DockTabController lTabController = lSizingController.ChildControllers.OfType<DockTabController>().FirstOrDefault();
					if(lTabController != null) 
					{
						//Return first host control of children of tabbed controller
						lView = lTabController.ChildControllers.Cast<DockHostController>().Where(innerController => innerController.IsSelectedTabPage)
							.Select(innerController => (innerController as DockControllerBase).HostControl.Controls[0] as WindowsFormView).FirstOrDefault();
					}
				}
			}
			return lView;
		}

		/// <summary>
		/// A null saved title keeps the current text. MDI states are placed first and then given
		/// their saved bounds. Docked states dock under the resolved parent with the saved style
		/// and size, and a tabbed view then reselects the group's saved tab.
		/// </summary>
		private void LoadFrom(DockingState aState, Control aControl, Form aParent)
		{  
			aControl.Text = aState.Title ?? aControl.Text;

			if(aState.IsMDI)
            {
            	SetAsMDIChild(aControl, aParent);
            	var lMDIChild = (DockingWrapperForm)aControl.Parent;
            	lMDIChild.Location = aState.MDILocation;
            	lMDIChild.Size = aState.MDISize;
            	lMDIChild.WindowState = aState.MDIState;
            }
			else
			{
				DockControl(aControl, GetDockParentFor(aState.DockParentTask, aParent), DockStyleFrom(aState), aState.DockSize);
	            if (IsTabbed(aControl))
				{
	            	SetSelectedTabForGroup(aState);
				}
	            if (aState.DockIsAutoHidden)
	            {
		            // Only a non-Tabbed view sets auto-hide itself; HideAutoHiddenControl is
		            // called in both cases.
		            if ((DockingStyle)aState.DockStyle != DockingStyle.Tabbed)
					{
		            	SetAutoHideMode(aControl, true);
					}

	            	HideAutoHiddenControl();
	            }
			}
		}

		/// <summary>
		/// An empty id, a task with no views, or no docking-enabled view falls back to
		/// aDefaultParent; otherwise the first docking-enabled form among the task's views is used.
		/// </summary>
		private Form GetDockParentFor(Guid aDockParentId, Form aDefaultParent)
		{
			Form lDockParent = aDefaultParent;
			if(Guid.Empty != aDockParentId)
			{  
				Hashtable lViewList = WindowsFormViewManager.GetCurrentViews(aDockParentId);
				if(null != lViewList)
				{
					foreach(Form lView in lViewList.Values)
					{
						if(GetEnableDocking(lView))
						{
							lDockParent = lView;
							break;
						}  
					}
				}
			}
			return lDockParent;
		}
		
		/// <summary>
		/// Removes the border, enables docking, uses the current text as the dock label and follows
		/// later text changes through OnFormTextChanged.
		/// </summary>
		private void EnableDockingFor(Form aForm)
		{
			aForm.FormBorderStyle = FormBorderStyle.None;
			SetEnableDocking(aForm, true);
			SetDockLabel(aForm, aForm.Text);
			aForm.TextChanged += OnFormTextChanged;
		}

		/// <summary>
		/// Docks the control at Top with size 200 under aParent, then converts it to an MDI child
		/// through the bool overload.
		/// </summary>
		private void SetAsMDIChild(Control aControl, Control aParent)
		{
			DockControl(aControl, aParent, DockingStyle.Top, 200);
			SetAsMDIChild(aControl, true);
		}
		#endregion
	}
}
