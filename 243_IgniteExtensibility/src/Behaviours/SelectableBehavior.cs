/*
 * Ties a data-bound element to an ancestor host carrying SelectionBehavior, so that selection
 * flows in both directions. Each attached element is registered in a static lookup from host to
 * elements. The host pushes selection to an element by matching the element's DataContext against
 * an item and setting that element's SelectTriggerValue. A change to the trigger, whether from the
 * host or from a binding, calls back into SelectionBehavior to add or remove the cached data item
 * from the host's selection. Registration is dropped on unload and restored on load, and the
 * host's current selection is read again each time.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Ignite.Extensibility.Utilities;

namespace Ignite.Extensibility.Behaviours
{
	public class SelectableBehavior:SelfReferencingBehaviour<FrameworkElement>
	{
		private FrameworkElement _selectionHost;
		/// <summary>
		/// DataContext captured at attach time; this is the value written to or removed from the
		/// host's selection, and the value the host matches against.
		/// </summary>
		private object _cachedDataSource;
		#region Private fields
		/// <summary>
		/// Lookup collection.
		/// </summary>
		private static Dictionary<object,List<FrameworkElement>> _selectableLookup=new Dictionary<object,List<FrameworkElement>>();
		#endregion
		#region Dependency Properties
		public static bool GetSelectTriggerValue(DependencyObject obj)
		{
			return (bool)obj.GetValue(SelectTriggerValueProperty);
		}

		public static void SetSelectTriggerValue(DependencyObject obj,bool value)
		{
			obj.SetValue(SelectTriggerValueProperty,value);
		}

		private static void OnSelectTriggerValueChanged(DependencyObject d,DependencyPropertyChangedEventArgs e)
		{
			// Ignores callbacks where the value did not change, so an element is not reported to
			// its host twice.
			if(e.NewValue.Equals(e.OldValue))return;
			
			var target=d as FrameworkElement;
			var behavior=GetSourceBehavior<SelectableBehavior>(target);
			if(behavior==null)
			{
				return;
			}

			behavior.UpdateSelection();
		}

		public static readonly DependencyProperty SelectTriggerValueProperty=
			DependencyProperty.RegisterAttached("SelectTriggerValue",
			                                    typeof(bool),
			                                    typeof(SelectableBehavior),
			                                    new UIPropertyMetadata(false,OnSelectTriggerValueChanged));

		#endregion
		#region Overries
		protected override void OnAttached()
		{
			base.OnAttached();
			_cachedDataSource=AssociatedObject.DataContext;
			// May be null if no ancestor carries a SelectionBehavior; the element is then not
			// registered in the lookup.
			_selectionHost=AssociatedObject.FindParentImplementingBehavior<SelectionBehavior>() as FrameworkElement;
			AssociatedObject.Loaded+=OnLoad;
			AssociatedObject.Unloaded+=OnUnload;
			if(_selectionHost==null)return;
			// Registers the element and then sets its trigger from the host's current selection,
			// so the element starts in the matching state.
			AddLookup(_selectionHost,AssociatedObject);
			SelectionChanged(_selectionHost,_cachedDataSource,IsDataSelected());
		}

		/// <summary>
		/// Called when the behavior is being detached from its AssociatedObject, but before it has actually occurred.
		/// </summary>
		/// <remarks>Override this to unhook functionality from the AssociatedObject.</remarks>
		protected override void OnDetaching()
		{
			AssociatedObject.Loaded-=OnLoad;
			AssociatedObject.Unloaded-=OnUnload;
			RemoveLookup(_selectionHost,AssociatedObject);
			_cachedDataSource=null;
			base.OnDetaching();
		}
		#endregion
		#region Private Methods

		private void OnLoad(object sender,RoutedEventArgs e)
		{
			if(_selectionHost==null)return;
			// Removing first keeps the element from appearing twice in the host's list when it was
			// never unloaded, as on the first load right after attach.
			RemoveLookup(_selectionHost,AssociatedObject);
			AddLookup(_selectionHost,AssociatedObject);
			// Catches up on selection changes made while the element was unloaded.
			SelectionChanged(_selectionHost,_cachedDataSource,IsDataSelected());
		}

		private void OnUnload(object sender,RoutedEventArgs e)
		{
			RemoveLookup(_selectionHost,AssociatedObject);
		}

		/// <summary>
		/// Entry point for the host: with elements E1 (DataContext a) and E2 (DataContext b) under
		/// host H, SelectionChanged(H, b, true) finds E2 and sets its trigger to true. Nothing
		/// happens when the host has no registered elements or none of them matches.
		/// </summary>
		public static void SelectionChanged(object host,object item,bool isSelected)
		{
			var behaviour=GetSelectableFromData(host,item);
			if(behaviour==null)
			{
				return;
			}
			SetSelectTriggerValue(behaviour.AssociatedObject,isSelected);
		}

		private void UpdateSelection()
		{
			// Without a cached data item or a host, there is nothing to add to or remove from a
			// selection.
			if(AssociatedObject==null||_cachedDataSource==null)return;
			bool isSelected=GetSelectTriggerValue(AssociatedObject);
			if(_selectionHost==null) return;
			if(isSelected)
			{
				SelectionBehavior.SetSelectedItem(_selectionHost,_cachedDataSource);
			}
			else
			{
				SelectionBehavior.RemoveSelectedItem(_selectionHost,_cachedDataSource);
			}
		}

		private bool IsDataSelected()
		{
			return SelectionBehavior.IsItemSelected(_selectionHost,_cachedDataSource);
		}

		private void AddLookup(FrameworkElement host,FrameworkElement item)
		{
			if(!_selectableLookup.ContainsKey(host))
			{
				_selectableLookup[host]=new List<FrameworkElement>() {item};
			}
			else
			{
				_selectableLookup[host].Add(item);
			}
		}

		private static SelectableBehavior GetSelectableFromData(object host,object item)
		{
			if(!_selectableLookup.ContainsKey(host)) return null;
			// Only the first matching element is used, and elements whose DataContext is null
			// never match.
			FrameworkElement element=_selectableLookup[host].FirstOrDefault((l)=>l.DataContext ?.Equals(item)==true);
			if(element==null) return null;
			return GetSourceBehavior<SelectableBehavior>(element);
		}

		private void RemoveLookup(FrameworkElement host,FrameworkElement item)
		{
			if(host==null||!_selectableLookup.ContainsKey(host)) return;
			_selectableLookup[host].Remove(item);
			if(_selectableLookup[host].Count==0)
			{
				_selectableLookup.Remove(host);
			}
		}

		#endregion
	}
}
