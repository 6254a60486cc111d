/*
 * A fixed 16-pixel image placed among the items of a MiWorkflowItemsPresenter acts as a drop
 * target for inserting or reordering workflow items. On drag enter it checks the dragged data
 * against the presenter's AllowedItemType and stores the verdict in State. Each State change swaps
 * the image Source among three icons, which ApplyTheme loads from a WorkflowTheme. On drop, State
 * and the designer's read-only flag decide whether OnItemDropped inserts the item at this spacer's
 * index or moves it within the same presenter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Activities.Presentation;
using System.Activities.Presentation.Hosting;
using System.Activities.Presentation.Model;
using Elderix.Routing.Workflow.Presentation.Designer.Base.ContextItems;
using Elderix.Routing.Workflow.Presentation.Designer.Base.Theme;
using Elderix.Routing.Workflow.Presentation.Attributes;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Activities;

namespace Elderix.Routing.Workflow.Presentation.BaseActivityDesigner.Components
{
	public class MiWorkflowItemSpacer : Image, IThemedObject
	{
		/// <summary>
		/// Each value selects one icon: None shows NormalIcon, DragOverAllowed shows AllowedIcon
		/// and DragOverForbidden shows NotAllowedIcon.
		/// </summary>
		public enum BranchDragState
		{
			None,
			DragOverAllowed,
			DragOverForbidden
		}
		/// <summary>
		/// The default is None, so a new spacer shows NormalIcon once icons are assigned.
		/// </summary>
		public static DependencyProperty StateProperty = DependencyProperty.Register("State", typeof(BranchDragState), typeof(MiWorkflowItemSpacer), new PropertyMetadata(BranchDragState.None, StatePropertyPropertyChanged));

		public BranchDragState State
		{
			get { return (BranchDragState)GetValue(StateProperty); }
			set { SetValue(StateProperty, value); }
		}

		/// <summary>
		/// All three icon properties share one callback that picks the icon again from the current
		/// State, so replacing the icon of the active state updates the image at once.
		/// </summary>
		public static DependencyProperty NormalIconProperty = DependencyProperty.Register("NormalIcon", typeof(ImageSource), typeof(MiWorkflowItemSpacer), new PropertyMetadata( IconPropertyPropertyChanged));

		public ImageSource NormalIcon
		{
			get { return (ImageSource)GetValue(NormalIconProperty); }
			set { SetValue(NormalIconProperty, value); }
		}

		public static DependencyProperty AllowedIconProperty = DependencyProperty.Register("AllowedIcon", typeof(ImageSource), typeof(MiWorkflowItemSpacer), new PropertyMetadata( IconPropertyPropertyChanged));

		public ImageSource AllowedIcon
		{
			get { return (ImageSource)GetValue(AllowedIconProperty); }
			set { SetValue(AllowedIconProperty, value); }
		}

		public static DependencyProperty NotAllowedIconProperty = DependencyProperty.Register("NotAllowedIcon", typeof(ImageSource), typeof(MiWorkflowItemSpacer), new PropertyMetadata( IconPropertyPropertyChanged));

		public ImageSource NotAllowedIcon
		{
			get { return (ImageSource)GetValue(NotAllowedIconProperty); }
			set { SetValue(NotAllowedIconProperty, value); }
		}

		/// <summary>
		/// Walks the logical Parent chain first and, if no presenter is found there, walks the
		/// visual tree. It returns null when neither chain contains a presenter, and it searches
		/// again on every access.
		/// </summary>
		private MiWorkflowItemsPresenter ParentPresenter
		{
			get
			{
				FrameworkElement _ParentElement = (FrameworkElement)this.Parent;
				while (_ParentElement != null && !(_ParentElement is MiWorkflowItemsPresenter))
					_ParentElement = _ParentElement.Parent as FrameworkElement;

				MiWorkflowItemsPresenter _Presenter = _ParentElement as MiWorkflowItemsPresenter;
				if (_Presenter == null)
				{
					_ParentElement = System.Windows.Media.VisualTreeHelper.GetParent(this) as FrameworkElement;
					while (_ParentElement != null && !(_ParentElement is MiWorkflowItemsPresenter))
						_ParentElement = System.Windows.Media.VisualTreeHelper.GetParent(_ParentElement) as FrameworkElement;
					_Presenter = _ParentElement as MiWorkflowItemsPresenter;
				}

				return _Presenter;
			}
		}

		/// <summary>
		/// Equal minimum and maximum sizes pin the spacer to 16x16. AllowDrop is required for the
		/// drag and drop overrides to receive events.
		/// </summary>
		public MiWorkflowItemSpacer()
		{
			this.AllowDrop = true;
			this.IsHitTestVisible = true;
			this.MinHeight = 16;
			this.MinWidth = 16;
			this.MaxHeight = 16;
			this.MaxWidth = 16;
			this.Margin = new Thickness(2);
		}

		/// <summary>
		/// This flag is true only during the deferred Keyboard.Focus call in OnMouseDown, so only
		/// that focus change is marked handled.
		/// </summary>
		private bool handleSpacerGotKeyboardFocus = false;

		protected override void OnLostFocus(RoutedEventArgs e)
		{
			base.OnLostFocus(e);
		}

		protected override void OnGotFocus(RoutedEventArgs e)
		{
			base.OnGotFocus(e);
		}

		/// <summary>
		/// Marking the event handled keeps ancestors' ordinary handlers from reacting to focus that
		/// a click on the spacer moved.
		/// </summary>
		protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
		{
			base.OnGotKeyboardFocus(e);
			if (handleSpacerGotKeyboardFocus)
			{
				e.Handled = true;
			}
		}

		protected override void OnMouseDown(MouseButtonEventArgs e)
		{
			base.OnMouseDown(e);
			// Focus is deferred through the dispatcher so it runs after the current mouse-down
			// routing. The flag is set only around the focus call.
			Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal,
				new Action(() =>
				{
					handleSpacerGotKeyboardFocus = true;
					Keyboard.Focus((IInputElement)e.Source);
					handleSpacerGotKeyboardFocus = false;
				}));
		}

		#region Drop Behaviors

		/// <summary>
		/// The verdict depends on the data format. A read-only designer refuses the drag and leaves
		/// State at None. A type name is checked through its DefinitionAttribute when it names an
		/// activity template factory, and directly otherwise. Dragged model items are refused if
		/// any item sits under an ActivityAction or if any item's type is not allowed. Any other
		/// format is forbidden.
		/// </summary>
		protected override void OnDragEnter(DragEventArgs e)
		{
			base.OnDragEnter(e);

			if (ParentPresenter.Context.Items.GetValue<ReadOnlyState>().IsReadOnly)
			{
				e.Effects = DragDropEffects.None;
				State = BranchDragState.None;
			}
			else if (e.Data.GetFormats().Contains(DragDropHelper.WorkflowItemTypeNameFormat))
			{
				// If the name does not resolve, the result is null, IsAssignableFrom returns
				// false, and the drag ends up forbidden.
				Type _DroppedType = Type.GetType((e.Data as DataObject).GetData(DragDropHelper.WorkflowItemTypeNameFormat).ToString());
				if (typeof(IActivityTemplateFactory).IsAssignableFrom(_DroppedType))
				{
					DefinitionAttribute _Definition = _DroppedType.GetCustomAttributes<DefinitionAttribute>().SingleOrDefault();
					// A factory without a DefinitionAttribute is forbidden. Otherwise the Activity
					// type it declares is what must fit AllowedItemType.
					if (_Definition != null && ParentPresenter.AllowedItemType.IsAssignableFrom(_Definition.Activity))
					{
						State = BranchDragState.DragOverAllowed;
						e.Effects = DragDropEffects.All;
						DragDropHelper.AllowDrop(e.Data, ParentPresenter.Context, new[] { ParentPresenter.AllowedItemType });
					}
					else
					{
						State = BranchDragState.DragOverForbidden;
						e.Effects = DragDropEffects.None;
					}
				}
				else if (ParentPresenter.AllowedItemType.IsAssignableFrom(_DroppedType))
				{
					State = BranchDragState.DragOverAllowed;
					e.Effects = DragDropEffects.All;
				}
				else
				{
					State = BranchDragState.DragOverForbidden;
					e.Effects = DragDropEffects.None;
				}
			}
			else if (e.Data.GetFormats().Contains(DragDropHelper.ModelItemDataFormat))
			{
				IEnumerable<ModelItem> _DroppedItems = DragDropHelper.GetDraggedModelItems(e);
				// Refuses items whose parent is ActivityAction or a generic ActivityAction`N from
				// the same assembly, such as the handler of a delegate.
				if (_DroppedItems.Any(mi => mi.Parent.ItemType == typeof(ActivityAction) || (mi.Parent.ItemType.IsGenericType && mi.Parent.ItemType.Assembly == typeof(ActivityAction).Assembly && mi.Parent.ItemType.Name.StartsWith("ActivityAction`"))))
				{
					State = BranchDragState.DragOverForbidden;
					e.Effects = DragDropEffects.None;
				}
				else if (_DroppedItems.Any(mi => (!(e.Source as MiWorkflowItemSpacer).ParentPresenter.AllowedItemType.IsAssignableFrom(mi.ItemType))))
				{
					State = BranchDragState.DragOverForbidden;
					e.Effects = DragDropEffects.None;
				}
				else
				{
					State = BranchDragState.DragOverAllowed;
					e.Effects = DragDropEffects.All;
				}
			}
			else
			{
				State = BranchDragState.DragOverForbidden;
				e.Effects = DragDropEffects.None;
			}
			e.Handled = true;
		}

		/// <summary>
		/// Compares the pointer with the spacer's bounds in screen coordinates and returns to the
		/// normal icon only when the pointer is really outside. For example, a spacer at screen
		/// (100,100) spans to (116,116), so a leave reported at (110,108) keeps the state and one
		/// at (120,108) clears it.
		/// </summary>
		protected override void OnDragLeave(DragEventArgs e)
		{
			base.OnDragLeave(e);

			e.Effects = DragDropEffects.All;

			Point _TopLeft = PointToScreen(new Point(0, 0));
			Point _MousePosition = PointToScreen(e.GetPosition(this));
			Rect _Bounds = new Rect(_TopLeft, this.RenderSize);
			if (!_Bounds.Contains(_MousePosition)) State = BranchDragState.None;
			e.Handled = true;
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			DragDropKeyStates _KeyStates = e.KeyStates;
			e.Handled = true;
		}

		protected override void OnDrop(DragEventArgs e)
		{
			base.OnDrop(e);
			// The State set during drag enter and the read-only state decide whether the drop goes
			// through. The State is reset afterwards in either case, so the icon goes back to normal.
			if (State == BranchDragState.DragOverForbidden || (ParentPresenter != null && ParentPresenter.Context.Items.GetValue<ReadOnlyState>().IsReadOnly))
			{
				e.Handled = true;
			}
			else
			{
				OnItemDropped(e);
				e.Handled = true;
			}
			// Reset after every drop, accepted or not, so the icon returns to normal.
			State = BranchDragState.None;
		}

		/// <summary>
		/// Completed effects start as None and become Move only when an item from another view is
		/// inserted. A drop within the same presenter is a reorder and does not count as a move out
		/// of another view.
		/// </summary>
		private void OnItemDropped(DragEventArgs e)
		{
			if (ParentPresenter != null)
			{
				int _SpacerIndex = ParentPresenter.GetSpacerCollectionIndex(this);
				DragDropHelper.SetDragDropCompletedEffects(e, DragDropEffects.None);
				object _Droppped = DragDropHelper.GetDroppedObject(this, e, ParentPresenter.Context);
				ICompositeView _CompositeView = DragDropHelper.GetCompositeView(e);
				if (_Droppped != null)
				{
					if (_CompositeView == ParentPresenter)
					{
						int _DroppedIndex;
						if (_Droppped is ModelItem)
						{
							_DroppedIndex = ParentPresenter.Items.IndexOf((ModelItem)_Droppped);
						}
						else
						{
							_DroppedIndex = ((IList)ParentPresenter.Items.GetCurrentValue()).IndexOf(_Droppped);
						}
						// When the spacer index equals the item's index or that index plus one,
						// the drop leaves the order unchanged, so nothing is done.
						if (_SpacerIndex != _DroppedIndex && _SpacerIndex != _DroppedIndex + 1)
						{
							// Removing the item shifts every later position down by one. With
							// _DroppedIndex 0 and _SpacerIndex 3, the index becomes 2, the item is
							// removed, and it is reinserted at 2.
							if (_DroppedIndex < _SpacerIndex) _SpacerIndex--;

							ParentPresenter.Items.Remove(_Droppped);
							ParentPresenter.InsertItem(_SpacerIndex, _Droppped);
						}
					}
					else if (ParentPresenter.IsDropAllowed(_Droppped))
					{
						ParentPresenter.InsertItem(_SpacerIndex, _Droppped);
						DragDropHelper.SetDragDropCompletedEffects(e, DragDropEffects.Move);
					}
					e.Handled = true;
				}
			}
		}
		#endregion Drop Behaviors

		private static void StatePropertyPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			MiWorkflowItemSpacer _This = sender as MiWorkflowItemSpacer;
			if ((BranchDragState)args.NewValue == BranchDragState.None)
			{
				_This.Source = _This.NormalIcon;
			}
			else if ((BranchDragState)args.NewValue == BranchDragState.DragOverAllowed)
			{
				_This.Source = _This.AllowedIcon;
			}
			else
			{
				_This.Source = _This.NotAllowedIcon;
			}
		}

		private static void IconPropertyPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
		{
			MiWorkflowItemSpacer _This = sender as MiWorkflowItemSpacer;
			if (_This.State == BranchDragState.None)
			{
				_This.Source = _This.NormalIcon;
			}
			else if (_This.State == BranchDragState.DragOverAllowed)
			{
				_This.Source = _This.AllowedIcon;
			}
			else
			{
				_This.Source = _This.NotAllowedIcon;
			}
		}

		#region IThemedObject

		/// <summary>
		/// The change callback is empty, so the value is only stored for readers of ThemeContext.
		/// </summary>
		public static DependencyProperty ThemeContextProperty = DependencyProperty.Register("ThemeContext", typeof(ThemeContext),
			typeof(MiWorkflowItemSpacer),
			new PropertyMetadata(ThemeContext.None, OnThemeContextPropertyChanged));

		/// <summary>
		/// Gets or sets the <see cref="ThemeContext"/> associated with this element.
		/// </summary>
		public ThemeContext ThemeContext
		{
			get { return (ThemeContext)GetValue(ThemeContextProperty); }
			set { SetValue(ThemeContextProperty, value); }
		}

		private static void OnThemeContextPropertyChanged(DependencyObject source, DependencyPropertyChangedEventArgs e)
		{
		}

		/// <summary>
		/// Loads the three spacer drawings from the theme and shows the one that matches the
		/// current State. A null theme clears all three icons and the Source, which leaves the
		/// spacer blank.
		/// </summary>
		public void ApplyTheme(WorkflowTheme theme, ThemeContext context)
 		{
 			if (theme != null)
 			{
 				SetValue(NormalIconProperty, theme[ThemeDrawing.DrawingImage_Activity_Spacer]);
 				SetValue(AllowedIconProperty, theme[ThemeDrawing.DrawingImage_Activity_Spacer_Allowed]);
 				SetValue(NotAllowedIconProperty, theme[ThemeDrawing.DrawingImage_Activity_Spacer_NotAllowed]);
 				if (State == BranchDragState.None)
 				{
 					Source = NormalIcon;
 				}
 				else if (State == BranchDragState.DragOverAllowed)
 				{
 					Source = AllowedIcon;
 				}
 				else
 				{
 					Source = NotAllowedIcon;
 				}
 			}
 			else
 			{
 				SetValue(NormalIconProperty, null);
 				SetValue(AllowedIconProperty, null);
 				SetValue(NotAllowedIconProperty, null);
 				Source = null;
 			}
 		}
 		#endregion
 	}
 }
