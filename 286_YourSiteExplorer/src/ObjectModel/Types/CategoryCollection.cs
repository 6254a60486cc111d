/*
 * A keyed collection of categories that passes on each member's Showing event through ItemShowing
 * when the event has not been cancelled. It hooks the event in Add and unhooks it when an item is
 * removed. FindCategoryDataSourceByID searches the categories' lists for an entity with a given
 * ID.
 */
using System;
using YourSiteExplorer.ObjectModel.Base;
using jaltaRen.Common;

namespace YourSiteExplorer.ObjectModel.Types
{
	public class CategoryCollection: BindingDictionary<Category>
	{
		public CategoryCollection()
			: base()
		{
		}

		public void Add(Category item)
		{
			hookEvents(item);
			base.Add(item);
		}

		public object FindCategoryDataSourceByID(Guid id)
		{
			object dataSource = null;

			// The first category in lookup-table order that holds a match wins, and null is
			// returned when none does; searching can run a category's creator to build its list.
			foreach (var category in m_lookupTable.Values)
			{
				dataSource = category.FindDataSourceItemByID(id);
				if (dataSource != null)
				{
					break;
				}
			}

			return dataSource;
		}

		#region Event handling

		protected virtual void categoryContainer_Showing(object sender, ContainerShowEventArgs e)
		{
			if (!e.Cancel)
			{
				OnItemShowing(sender, e);
			}
		}

		protected virtual void OnItemShowing(object sender, ContainerShowEventArgs e)
		{
			EventsHelper.Fire(ItemShowing, sender, e);
		}
		#endregion

		#region Private Methods

		private void hookEvents(Category categoryContainer)
		{
			categoryContainer.Showing += categoryContainer_Showing;
		}

		private void unhookEvents(Category categoryContainer)
		{
			categoryContainer.Showing -= categoryContainer_Showing;
		}
		#endregion

		#region Events

        public event EventHandler<ContainerShowEventArgs> ItemShowing;

		protected override void RemoveItem(int index)
		{
			// The event is unhooked before base removal, while the index still refers to the
			// category.
			unhookEvents(this[index]);
			base.RemoveItem(index);
		}
		#endregion
	}
}
