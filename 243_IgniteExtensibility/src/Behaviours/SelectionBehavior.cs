/*
 * Keeps a selection on a host object through four attached properties: a single selected item, a
 * list of selected items used when multiple selection is allowed, the flag that chooses between
 * the two modes, and the list of items that can be selected. Whenever the selection changes, the
 * attached behaviour walks the selectable items and, through SelectableBehavior.SelectionChanged,
 * sets each matching element's trigger to whether its item is selected. Elements report back
 * through SetSelectedItem and RemoveSelectedItem, so the two classes call each other in both
 * directions. The behaviour also listens to the selected-items list when that list raises
 * collection notifications, turning adds and removes into per-item updates.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;

namespace Ignite.Extensibility.Behaviours
{
	public class SelectionBehavior:SelfReferencingBehaviour<DependencyObject>
	{

		#region Dependency Properties

		#region Object.Selected Item

		/// <summary>
		/// Gets/Sets the current selected item 
		/// </summary>
		public static object GetSelectedItem(DependencyObject obj)
		{
			return (object)obj.GetValue(SelectedItemProperty);
		}

		/// <summary>
		/// Always replaces the single selected item. In multiple mode the value is also appended to
		/// SelectedItems if it is absent, and the selection is pushed again; a null value or a null
		/// list stops right after the single item is set.
		/// </summary>
		public static void SetSelectedItem(DependencyObject obj,object value)
		{
			// Setting the property raises OnSelectedItemChanged, which pushes the selection, only
			// when the new value differs from the current one.
			obj.SetValue(SelectedItemProperty,value);
			if(!GetAllowMultipleSelection(obj))return;
			var selected=GetSelectedItems(obj);
			if(selected==null||value==null) return;
			if(!selected.Contains(value))
			{
				selected.Add(value);
				var selectionBehavior=GetSourceBehavior<SelectionBehavior>(obj);
				selectionBehavior?.UpdateSelection();
			}
		}

		/// <summary>
		/// Clears the single item if it equals value. In multiple mode value is also taken out of
		/// SelectedItems; for example, with list [A, B, C] and single item B, removing B leaves [A,
		/// C] with no single item, so C, the last remaining entry, becomes the single item.
		/// </summary>
		public static void RemoveSelectedItem(DependencyObject obj,object value)
		{
			var selected=GetSelectedItem(obj);
			if(selected !=null && selected.Equals(value))
			{
				obj.SetValue(SelectedItemProperty,null);

			}

			if(!GetAllowMultipleSelection(obj))return;
			var collection=GetSelectedItems(obj);
			if(collection==null) return;
			var index=collection.IndexOf(value);
			if(!collection.Contains(value))return;
			collection.Remove(value);
			// Setting the single item here raises OnSelectedItemChanged, which pushes the
			// selection; in the other branch the push is made directly.
			if(collection.Count!=0&&GetSelectedItem(obj)==null)
			{
				obj.SetValue(SelectedItemProperty,collection[collection.Count-1]);
			}
			else
			{
				var behavior2=GetSourceBehavior<SelectionBehavior>(obj);
				behavior2 ?.UpdateSelection();
			}
		}
		/// <summary>
		/// Handle changes to the selected item property.
		/// </summary>
		/// <param name="d"></param>
		/// <param name="e"></param>
		private static void OnSelectedItemChanged(DependencyObject d,DependencyPropertyChangedEventArgs e)
		{
			// Reached only when the value actually changes, and it acts only when the host carries
			// a registered SelectionBehavior.
			var behavior=GetSourceBehavior<SelectionBehavior>(d);
			behavior ?.UpdateSelection();
		}

		public static readonly DependencyProperty SelectedItemProperty=DependencyProperty.RegisterAttached(
		                                                                                                   "SelectedItem",
		                                                                                                   typeof(object),
		                                                                                                   typeof(SelectionBehavior),
		                                                                                                   new UIPropertyMetadata(
		                                                                                                                          null,
		                                                                                                                          OnSelectedItemChanged));
		#endregion
		#region IList.Selected Items

		/// <summary>
		/// Gets/Sets the multiple selected items.
		/// </summary>
		public static IList GetSelectedItems(DependencyObject obj)
		{
			return (IList)obj.GetValue(SelectedItemsProperty);
		}

		public static void SetSelectedItems(DependencyObject obj,IList value)
		{
			obj.SetValue(SelectedItemsProperty,value);
		}

		/// <summary>
		/// Moves the collection-change subscription from the old list to the new one, so adds and
		/// removes on the bound list keep reaching the selectable elements.
		/// </summary>
		private static void OnSelectedItemsChanged(DependencyObject d,DependencyPropertyChangedEventArgs e)
		{
			var behavior=GetSourceBehavior<SelectionBehavior>(d);
			behavior?.UpdateSelectedItems(e.OldValue,e.NewValue);
		}

		public static readonly DependencyProperty SelectedItemsProperty=
			DependencyProperty.RegisterAttached("SelectedItems",
			                                    typeof(IList),
			                                    typeof(SelectionBehavior),
			                                    new UIPropertyMetadata(null,OnSelectedItemsChanged)
			                                   );


		#endregion

		#region Bool.Allow Multiple Selection

		public static bool GetAllowMultipleSelection(DependencyObject obj)
		{
			return (bool)obj.GetValue(AllowMultipleSelectionProperty);
		}

		public static void SetAllowMultipleSelection(DependencyObject obj,bool value)
		{
			obj.SetValue(AllowMultipleSelectionProperty,value);
		}

		/// <summary>
		/// Changing the mode discards the whole selection and marks every selectable item
		/// unselected.
		/// </summary>
		private static void OnAllowMultipleSelectionChanged(DependencyObject d,DependencyPropertyChangedEventArgs e)
		{
			var behavior=GetSourceBehavior<SelectionBehavior>(d);
			behavior?.UpdateSelectionMode();
		}

		public static readonly DependencyProperty AllowMultipleSelectionProperty=DependencyProperty.RegisterAttached(
		                                                                                                             "AllowMultipleSelection",
		                                                                                                             typeof(bool),
		                                                                                                             typeof(SelectionBehavior),
		                                                                                                             new UIPropertyMetadata(
		                                                                                                                                    false,
		                                                                                                                                    OnAllowMultipleSelectionChanged
		                                                                                                                                   )
		                                                                                                            );

		#endregion

		#region IList.Selectable Items

		/// <summary>
		/// Gets/Sets the selecable items.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static IList GetSelectableItems(DependencyObject obj)
		{
			return (IList)obj.GetValue(SelectableItemsProperty);
		}

		public static void SetSelectableItems(DependencyObject obj,IList value)
		{
			obj.SetValue(SelectableItemsProperty,value);
		}

		private static void OnSelectableItemsChanged(DependencyObject d,DependencyPropertyChangedEventArgs e)
		{
		}

		public static readonly DependencyProperty SelectableItemsProperty=
			DependencyProperty.RegisterAttached("SelectableItems",
			                                    typeof(IList),
			                                    typeof(SelectionBehavior),
			                                    new UIPropertyMetadata(null,OnSelectableItemsChanged)
			                                   );
		#endregion
		#endregion

		#region Overrides of SelfReferencingBehavior

		/// <summary>
		/// Called after the behavior is attached to an AssociatedObject.
		/// </summary>
		/// <remarks>Override this to hook up functionality to the AssociatedObject.</remarks>
		protected override void OnAttached()
		{
			// Starts from an empty selection, pushes that state to the selectable items, and then
			// subscribes to the current SelectedItems list.
			base.OnAttached();
			UpdateSelectionMode();
			UpdateSelection();
			var selectedItemsList=GetSelectedItems(AssociatedObject);
			// Passing the same list as both old and new unsubscribes before subscribing, so this
			// instance's handler is attached only once.
			UpdateSelectedItems(selectedItemsList,selectedItemsList);
		}
		#endregion
		#region Private Methods

		/// <summary>
		/// Push the current selection to the selectable items.
		/// </summary>
		private void UpdateSelection()
		{
			// In single mode the selected set is a one-element list holding the single item, which
			// may be null; in multiple mode it is SelectedItems, or an empty list when that is
			// null. Each selectable item is then reported as selected or not; for example, items
			// [a, b, c] with selected [b] produce the calls false, true, false.
			var collection=GetSelectableItems(AssociatedObject);

			if(collection==null)return;
			IList selected=null;
			if(!GetAllowMultipleSelection(AssociatedObject))
			{
				selected=new List<object>() {GetSelectedItem(AssociatedObject)};
			}
			else
			{
				selected=GetSelectedItems(AssociatedObject);
				if(selected==null)selected=new List<object>();
			}
			foreach(var item in collection)
			{
				// The host is passed as the lookup key under which SelectableBehavior registered
				// the elements found below it.
				SelectableBehavior.SelectionChanged(AssociatedObject as FrameworkElement,item,selected.Contains(item));
			}
		}
		
		/// <summary>
		/// Handle updates to the selection mode.
		/// </summary>
		private void UpdateSelectionMode()
		{
			var allowMultipleSelection=GetAllowMultipleSelection(AssociatedObject);
			// In multiple mode SetSelectedItem(null) stops after setting the single item, so no
			// null is added to SelectedItems.
			SetSelectedItem(AssociatedObject,null);
			var selectedItems=GetSelectedItems(AssociatedObject);
            // An ObservableCollection raises Reset on Clear; if this behaviour is subscribed to
            // it, the handler turns that into a full push.
            if (selectedItems != null)
                selectedItems.Clear();
			var selectableItems=GetSelectableItems(AssociatedObject);
			if(selectableItems!=null)
			{
				// Marks every selectable item unselected directly, so elements are cleared whether
				// or not the list raises notifications.
				foreach(var item in selectableItems)
				{
					SelectableBehavior.SelectionChanged(AssociatedObject,item,false);
				}
			}
		}

		/// <summary>
		/// Handle updates to the  selected items collection
		/// </summary>
		/// <param name="oldValue"></param>
		/// <param name="newValue"></param>
		private void UpdateSelectedItems(object oldValue,object newValue)
		{
			// Lists that do not implement INotifyCollectionChanged are accepted but get no
			// subscription.
			var collectionOld=oldValue as INotifyCollectionChanged;
			if(collectionOld !=null)
			{
				collectionOld.CollectionChanged-=OnSelectedItemsCollectionChanged;
			}
			var collectionNew=newValue as INotifyCollectionChanged;
			if(collectionNew !=null)
			{
				collectionNew.CollectionChanged+=OnSelectedItemsCollectionChanged;
			}
		}

		/// <summary>
		/// Reset recomputes everything from the current state, while Remove and Add report only the
		/// items in the change. Other actions, such as Replace or Move, lead to no update here.
		/// </summary>
		private void OnSelectedItemsCollectionChanged(object sender,NotifyCollectionChangedEventArgs e)
		{
			if(e.Action==NotifyCollectionChangedAction.Reset)
			{
				this.UpdateSelection();
				return;
			}
			if((e.Action==NotifyCollectionChangedAction.Remove) && e.OldItems !=null)
			{
				foreach(var oldItem in e.OldItems)
				{
					SelectableBehavior.SelectionChanged(AssociatedObject,oldItem,false);
				}
			}

			if((e.Action==NotifyCollectionChangedAction.Add) && e.NewItems !=null)
			{
				foreach(var newItem in e.NewItems)
				{
					SelectableBehavior.SelectionChanged(AssociatedObject,newItem,true);
				}
			}
		}


		private void UpdateSelectableContent(object OldValue,object NewValue)
		{
			var selectedDependency=(object)GetSelectedItem(AssociatedObject);
			var selectedItems=(GetSelectedItems(AssociatedObject)).OfType<object>().ToList();
			List<DependencyObject> newContent=null;
			if(NewValue !=null)
			{
				newContent=(NewValue as IList).OfType<DependencyObject>().ToList();
				if(newContent !=null)
				{
					newContent.ForEach((i)=>
					                   {
						                   var isSelected=selectedItems !=null?selectedItems.Contains(i):false;
                                           SelectableBehavior.SelectionChanged(AssociatedObject,i,isSelected);

					                   });

					 while(selectedItems !=null && selectedItems.Count !=0)
					 {
						 var firstOldItem=selectedItems.FirstOrDefault((i)=>!newContent.Contains(i));
						 if(firstOldItem==null) break;
						 SelectableBehavior.SelectionChanged(AssociatedObject,firstOldItem,false);
						 selectedItems.Remove(firstOldItem);
					 }

				}
			}

			if(newContent==null)
			{
                if(selectedItems!=null)
                    selectedItems.ForEach(i => SelectableBehavior.SelectionChanged(AssociatedObject, i, false));
				
                SetSelectedItem(AssociatedObject,null);
				var selectedCollection=GetSelectedItems(AssociatedObject);
				selectedCollection?.Clear();
			}
			else
			{
				if(!newContent.Contains(selectedDependency))
				{
					SetSelectedItem(AssociatedObject,null);
				}

				if(selectedItems !=null)
				{
					var currentSelectedItems=GetSelectedItems(AssociatedObject);
					if(currentSelectedItems!=null)
					{
						currentSelectedItems.Clear();
						selectedItems.ForEach(i=>currentSelectedItems.Add(i));
					}
				}
			}
		}

		/// <summary>
		/// Check whether the item is selected
		/// </summary>
		/// <param name="host"></param>
		/// <param name="item"></param>
		/// <returns></returns>
		public static bool IsItemSelected(DependencyObject host,object item)
		{
			// Checks the single item first, then SelectedItems regardless of the mode; with a null
			// list the result is false unless the single item matched.
			var selectedItem=GetSelectedItem(host);
			if(selectedItem !=null && selectedItem.Equals(item)) { return true;}
			var collection=GetSelectedItems(host);
			if(collection==null) return false;
			return collection.Contains(item);
		}
		#endregion
	}
}
