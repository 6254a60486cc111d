/*
 * Provides an attached boolean that, when set to true on an ItemsControl, subscribes to change
 * notifications from its source collection. On each change it makes the last item current and
 * brings that item's generated container into view. The handler for each control is kept in a
 * weakly keyed table, so setting the property back to false can find and unsubscribe the same
 * delegate. The extension methods do the scrolling by asking the control's container generator for
 * the item's element.
 */
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
namespace Ignite.Extensibility.Behaviours
{
	public class ScrollToNewItemBehavior:DependencyObject
	{
		/// <summary>
		/// Keys are held weakly, so an entry does not keep its ItemsControl alive; the stored
		/// delegate is the instance needed later to unsubscribe.
		/// </summary>
		private static readonly ConditionalWeakTable<ItemsControl,NotifyCollectionChangedEventHandler> _handlers=
			new ConditionalWeakTable<ItemsControl,NotifyCollectionChangedEventHandler>();

		/// <summary>
		/// Gets/Sets the scroll behaviour.
		/// </summary>
		public static bool GetAutoScrollToEnd(DependencyObject obj)
		{
			return (bool)obj.GetValue(AutoScrollToEndProperty);
		}

		public static void SetAutoScrollToEnd(DependencyObject obj,bool value)
		{
			obj.SetValue(AutoScrollToEndProperty,value);
		}

		/// <summary>
		/// Register the behaviour.
		/// </summary>
		public static readonly DependencyProperty AutoScrollToEndProperty=
			DependencyProperty.RegisterAttached("AutoScrollToEnd",
                                                typeof(bool),
                                                typeof(ScrollToNewItemBehavior),
                                                new UIPropertyMetadata(false,OnAutoScrollToEndChanged));

		/// <summary>
		/// Handle changes in the behaviour
		/// </summary>
		/// <param name="s"></param>
		/// <param name="e"></param>
		public static void OnAutoScrollToEndChanged(DependencyObject s,DependencyPropertyChangedEventArgs e)
		{
			// Assumes the property is set on an ItemsControl whose source collection raises change
			// notifications; other targets are ignored.
			var items=s as ItemsControl;
			if(items==null) return;
			var view=items.Items;
			var collectionChanged=view.SourceCollection as INotifyCollectionChanged;
			if(collectionChanged==null) return;
			// Runs on every change, including removals and resets; for example, with six items
			// after an add, the item at index 5 is made current in the view and then scrolled to.
			NotifyCollectionChangedEventHandler itemsChanged=(s1,e1)=>
			                                                 {
				                                                 // After a clear the count is zero, so there is no
				                                                 // last item to move to and the handler does nothing.
				                                                 if(items.Items.Count>0)
				                                                 {
					                                                 var item=items.Items[items.Items.Count-1];
					                                                 view.MoveCurrentTo(item);
					                                                 items.ScrollIntoView(item);
				                                                 }
			                                                 };
			if((bool)e.NewValue)
			{
				// ConditionalWeakTable.Add throws when the key is already present, so any earlier
				// entry for this control is dropped first.
				_handlers.Remove(items);
				_handlers.Add(items,itemsChanged);
				collectionChanged.CollectionChanged+=itemsChanged;
			}
			else
			{
				NotifyCollectionChangedEventHandler previous;
				// Only a delegate recorded when the property was turned on can be unsubscribed;
				// with no entry the call does nothing.
				if(_handlers.TryGetValue(items,out previous))
				{
					collectionChanged.CollectionChanged-=previous;
					_handlers.Remove(items);
				}
			}
		}
	}

	public static class Extensions
	{
		public static void ScrollIntoView(this ItemsControl control,object item)
		{
			// ContainerFromItem gives null when no container exists for the item, and the cast
			// gives null for a container that is not a FrameworkElement; in either case nothing
			// scrolls.
			var element=control.ItemContainerGenerator.ContainerFromItem(item) as FrameworkElement;
			if(element==null) return;
			element.BringIntoView();
		}

		public static void ScrollIntoView(this ItemsControl control)
		{
			int count=control.Items.Count;
			// An empty control has no last item, so the method returns without scrolling.
			if(count==0)
			{
				return;
			}
			var item=control.Items[count-1];
			control.ScrollIntoView(item);
		}


	}
}
