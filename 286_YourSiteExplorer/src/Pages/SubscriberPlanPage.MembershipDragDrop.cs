/*
 * Moves items between the member and non-member grids of the page's employee, billing period
 * option and subscriber membership controls, either through each control's add and remove events
 * or by drag and drop. Drop handlers read a List<object> from the drag data and pass it to the
 * matching adding or removing handler. For employees and billing period options, those handlers
 * update DataSource, reload an emptied page when more pages exist, reset both paging controls and
 * revalidate. DragOver handlers choose the drop effect, and every drag handler returns at once
 * unless App.SaveButtonEnabled is true. A search helper combines a membership collection's
 * existing filter with new search conditions and the grid's sort.
 */
namespace YourSiteExplorer.Pages {
	using System;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using jaltaRen.CustomControls;
	using jaltaRen.Configuration.BusinessObjects;
	using jaltaRen.Configuration.BusinessObjects.CallAccounting;
	using jaltaRen.Framework.Common;
	using jaltaRen.CustomControls.Types;
	using YourSiteExplorer.ObjectModel;

	public partial class SubscriberPlanPage : DataPageBase {

		/// <summary>
		/// Runs when employees move from the non-member grid to the member grid, whether raised by
		/// the dual grid control or called from EmployeeGridMembers_DragDrop. It assigns the
		/// employees in DataSource, fixes up the non-member page if that move emptied it, and then
		/// resets both paging controls so their counts match the new split.
		/// </summary>
		private void dualGridMembershipEmployee_AddingToSelectedList(object sender, GridItemsChangedEventArgs e) {
			try {
				// Both grids are put into update mode before any data changes; the finally block
				// always ends update mode and redraws them, even when an exception is thrown.
				dualGridMembershipEmployee.GridMembers.Grid.BeginUpdate();
				dualGridMembershipEmployee.GridNonMembers.Grid.BeginUpdate();
				List<Employee> items = new List<Employee>();
				// If e.Items is not a List<object>, the foreach gets null and throws, which the
				// catch below logs and reports; an item that is not an Employee is added to the
				// list as null.
				foreach (object obj in e.Items as List<object>) {
					Employee item = obj as Employee;
					items.Add(item);
				}
				DataSource.AssignEmployees(items.ToArray());
				// The current non-member page is now empty, so its selected-record count is reset
				// to 0 because nothing on that page can still be selected.
				if (DataSource.UnassignedEmployees.Count == 0) {
					this.dualGridMembershipEmployee.NonMembersPagingControl.SelectedRecordsCount = 0;
					// A page is reloaded only when the collection reports more pages; if the last
					// page was emptied, the grid stays bound to the empty collection.
					if (DataSource.UnassignedEmployees.HasMorePages) {
						// The grid is unbound while the collection's order and filter are cleared,
						// and then bound to the newly loaded result.
						dualGridMembershipEmployee.GridNonMembers.Grid.DataSource = null;
						DataSource.UnassignedEmployees.ClearOrderBy().ClearWhere();
						// Requests page CurrentPageIndex + 1 with the configured page size; for
						// example, with CurrentPageIndex 2 and PageSize 50 it asks for page 3
						// holding up to 50 unassigned employees.
						this.dualGridMembershipEmployee.GridNonMembers.Grid.DataSource = DataSource.LoadUnassignedEmployees(this.dualGridMembershipEmployee.NonMembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
					}
				}
				// Both paging controls are reset because one move changes the member count and the
				// non-member count; each keeps its current page index and takes the page count,
				// total and more-pages flag from DataSource.
				dualGridMembershipEmployee.MembersPagingControl.Initialize(dualGridMembershipEmployee.MembersPagingControl.CurrentPageIndex, DataSource.AssignedEmployees.Count, DataSource.TotalNumberOfAssignedEmployees(), DataSource.AssignedEmployees.HasMorePages);
				dualGridMembershipEmployee.NonMembersPagingControl.Initialize(dualGridMembershipEmployee.NonMembersPagingControl.CurrentPageIndex, DataSource.UnassignedEmployees.Count, DataSource.TotalNumberOfUnassignedEmployees(), DataSource.UnassignedEmployees.HasMorePages);
				// Validation runs after the paging state is updated, so it sees the membership as
				// it now stands.
				DataSource.Validate();
			} catch (Exception ex) {
				// Any failure from the steps above is logged with the exception and shown to the
				// user in a message box instead of being rethrown.
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "SubscriberPlanPage_EmployeeAddingToSelectedList. {0}", ex);
				MessageBox.Show(Properties.Resources.ErrorUnknown + Environment.NewLine + ex.Message, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			} finally {
				// EndUpdate(true), Reinitialize and Refresh are applied to each grid in turn to
				// leave the update mode started at the top and repaint it with its current data
				// source.
				dualGridMembershipEmployee.GridMembers.Grid.EndUpdate(true);
				dualGridMembershipEmployee.GridMembers.Grid.Reinitialize();
				dualGridMembershipEmployee.GridMembers.Grid.Refresh();
				dualGridMembershipEmployee.GridNonMembers.Grid.EndUpdate(true);
				dualGridMembershipEmployee.GridNonMembers.Grid.Reinitialize();
				dualGridMembershipEmployee.GridNonMembers.Grid.Refresh();
			}
		}

		/// <summary>
		/// Mirror of the employee adding handler for the opposite direction: employees move from
		/// the member grid to the non-member grid, are unassigned in DataSource, and the member
		/// page is the one checked for becoming empty.
		/// </summary>
		private void dualGridMembershipEmployee_RemovingFromSelectedList(object sender, GridItemsChangedEventArgs e) {
			try {
				dualGridMembershipEmployee.GridMembers.Grid.BeginUpdate();
				dualGridMembershipEmployee.GridNonMembers.Grid.BeginUpdate();
				List<Employee> items = new List<Employee>();
				foreach (object obj in e.Items as List<object>) {
					Employee item = obj as Employee;
					items.Add(item);
				}
				DataSource.UnassignEmployees(items.ToArray());
				// Here the assigned collection is the one that may have been emptied by the move,
				// so the member paging control's selected count is reset.
				if (DataSource.AssignedEmployees.Count == 0) {
					this.dualGridMembershipEmployee.MembersPagingControl.SelectedRecordsCount = 0;
					if (DataSource.AssignedEmployees.HasMorePages) {
						dualGridMembershipEmployee.GridMembers.Grid.DataSource = null;
						DataSource.AssignedEmployees.ClearOrderBy().ClearWhere();
						// For example, removing every employee shown on member page index 1 loads
						// page 2 of the assigned employees, provided
						// AssignedEmployees.HasMorePages is true.
						this.dualGridMembershipEmployee.GridMembers.Grid.DataSource = DataSource.LoadAssignedEmployees(this.dualGridMembershipEmployee.MembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
					}
				}
				dualGridMembershipEmployee.MembersPagingControl.Initialize(dualGridMembershipEmployee.MembersPagingControl.CurrentPageIndex, DataSource.AssignedEmployees.Count, DataSource.TotalNumberOfAssignedEmployees(), DataSource.AssignedEmployees.HasMorePages);
				dualGridMembershipEmployee.NonMembersPagingControl.Initialize(dualGridMembershipEmployee.NonMembersPagingControl.CurrentPageIndex, DataSource.UnassignedEmployees.Count, DataSource.TotalNumberOfUnassignedEmployees(), DataSource.UnassignedEmployees.HasMorePages);
				DataSource.Validate();
			} catch (Exception ex) {
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "SubscriberPlanPage_EmployeeRemovingFromSelectedList. {0}", ex);
				MessageBox.Show(Properties.Resources.ErrorUnknown + Environment.NewLine + ex.Message, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			} finally {
				dualGridMembershipEmployee.GridMembers.Grid.EndUpdate(true);
				dualGridMembershipEmployee.GridMembers.Grid.Reinitialize();
				dualGridMembershipEmployee.GridMembers.Grid.Refresh();
				dualGridMembershipEmployee.GridNonMembers.Grid.EndUpdate(true);
				dualGridMembershipEmployee.GridNonMembers.Grid.Reinitialize();
				dualGridMembershipEmployee.GridNonMembers.Grid.Refresh();
			}
		}
		
		/// <summary>
		/// Same flow as the employee adding handler, applied to billing period options: they are
		/// assigned in DataSource, the non-member page is reloaded if the move emptied it and more
		/// pages exist, and both paging controls are reset.
		/// </summary>
		private void dualGridMembershipBillingPeriodOptions_AddingToSelectedList(object sender, GridItemsChangedEventArgs e) {
			try {
				dualGridMembershipBillingPeriodOptions.GridMembers.Grid.BeginUpdate();
				dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.BeginUpdate();
				List<BillingPeriodOption> items = new List<BillingPeriodOption>();
				foreach (object obj in e.Items as List<object>) {
					BillingPeriodOption item = obj as BillingPeriodOption;
					items.Add(item);
				}
				DataSource.AssignBillingPeriodOptions(items.ToArray());
				// An emptied page of unassigned billing period options is handled exactly as for
				// employees.
				if (DataSource.UnassignedBillingPeriodOptions.Count == 0) {
					this.dualGridMembershipBillingPeriodOptions.NonMembersPagingControl.SelectedRecordsCount = 0;
					if (DataSource.UnassignedBillingPeriodOptions.HasMorePages) {
						dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.DataSource = null;
						DataSource.UnassignedBillingPeriodOptions.ClearOrderBy().ClearWhere();
						this.dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.DataSource = DataSource.LoadUnassignedBillingPeriodOptions(this.dualGridMembershipBillingPeriodOptions.NonMembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
					}
				}
				// Counts and totals come from the billing period option collections of DataSource,
				// not from the grids.
				dualGridMembershipBillingPeriodOptions.MembersPagingControl.Initialize(dualGridMembershipBillingPeriodOptions.MembersPagingControl.CurrentPageIndex, DataSource.AssignedBillingPeriodOptions.Count, DataSource.TotalNumberOfAssignedBillingPeriodOptions(), DataSource.AssignedBillingPeriodOptions.HasMorePages);
				dualGridMembershipBillingPeriodOptions.NonMembersPagingControl.Initialize(dualGridMembershipBillingPeriodOptions.NonMembersPagingControl.CurrentPageIndex, DataSource.UnassignedBillingPeriodOptions.Count, DataSource.TotalNumberOfUnassignedBillingPeriodOptions(), DataSource.UnassignedBillingPeriodOptions.HasMorePages);
				DataSource.Validate();
			} catch (Exception ex) {
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "SubscriberPlanPage_BillingPeriodOptionsAddingToSelectedList. {0}", ex);
				MessageBox.Show(Properties.Resources.ErrorUnknown + Environment.NewLine + ex.Message, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			} finally {
				dualGridMembershipBillingPeriodOptions.GridMembers.Grid.EndUpdate(true);
				dualGridMembershipBillingPeriodOptions.GridMembers.Grid.Reinitialize();
				dualGridMembershipBillingPeriodOptions.GridMembers.Grid.Refresh();
				dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.EndUpdate(true);
				dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.Reinitialize();
				dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.Refresh();
			}
		}

		/// <summary>
		/// Billing period options moved back to the non-member grid are unassigned, and the
		/// assigned side is checked for an emptied page.
		/// </summary>
		private void dualGridMembershipBillingPeriodOptions_RemovingFromSelectedList(object sender, GridItemsChangedEventArgs e) {
			try {
				dualGridMembershipBillingPeriodOptions.GridMembers.Grid.BeginUpdate();
				dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.BeginUpdate();
				List<BillingPeriodOption> items = new List<BillingPeriodOption>();
				foreach (object obj in e.Items as List<object>) {
					BillingPeriodOption item = obj as BillingPeriodOption;
					items.Add(item);
				}
				DataSource.UnassignBillingPeriodOptions(items.ToArray());
				// Only the member side can have been emptied by an unassign, so only its page is
				// reloaded.
				if (DataSource.AssignedBillingPeriodOptions.Count == 0) {
					this.dualGridMembershipBillingPeriodOptions.MembersPagingControl.SelectedRecordsCount = 0;
					if (DataSource.AssignedBillingPeriodOptions.HasMorePages) {
						dualGridMembershipBillingPeriodOptions.GridMembers.Grid.DataSource = null;
						DataSource.AssignedBillingPeriodOptions.ClearOrderBy().ClearWhere();
						this.dualGridMembershipBillingPeriodOptions.GridMembers.Grid.DataSource = DataSource.LoadAssignedBillingPeriodOptions(this.dualGridMembershipBillingPeriodOptions.MembersPagingControl.CurrentPageIndex + 1, App.Options.PageSize);
					}
				}
				dualGridMembershipBillingPeriodOptions.MembersPagingControl.Initialize(dualGridMembershipBillingPeriodOptions.MembersPagingControl.CurrentPageIndex, DataSource.AssignedBillingPeriodOptions.Count, DataSource.TotalNumberOfAssignedBillingPeriodOptions(), DataSource.AssignedBillingPeriodOptions.HasMorePages);
				dualGridMembershipBillingPeriodOptions.NonMembersPagingControl.Initialize(dualGridMembershipBillingPeriodOptions.NonMembersPagingControl.CurrentPageIndex, DataSource.UnassignedBillingPeriodOptions.Count, DataSource.TotalNumberOfUnassignedBillingPeriodOptions(), DataSource.UnassignedBillingPeriodOptions.HasMorePages);
				DataSource.Validate();
			} catch (Exception ex) {
				jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.Error, "SubscriberPlanPage_BillingPeriodOptionsRemovingFromSelectedList. {0}", ex);
				MessageBox.Show(Properties.Resources.ErrorUnknown + Environment.NewLine + ex.Message, Properties.Resources.ErrorMessageTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			} finally {
				dualGridMembershipBillingPeriodOptions.GridMembers.Grid.EndUpdate(true);
				dualGridMembershipBillingPeriodOptions.GridMembers.Grid.Reinitialize();
				dualGridMembershipBillingPeriodOptions.GridMembers.Grid.Refresh();
				dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.EndUpdate(true);
				dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.Reinitialize();
				dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid.Refresh();
			}
		}

		/// <summary>
		/// Handles a drop onto the employee member grid by treating the dragged objects as
		/// employees being added; nothing happens while saving is disabled.
		/// </summary>
		protected virtual void EmployeeGridMembers_DragDrop(object sender, DragEventArgs e) {
			// While App.SaveButtonEnabled is false the page is treated as read-only, so the drop
			// is ignored and membership is left unchanged.
			if (!App.SaveButtonEnabled) return;
			// The payload must have been stored as List<object>; any other format gives null and
			// the drop does nothing.
			object data = e.Data.GetData(typeof(List<object>));
			if (data != null && data is List<object>) {
				List<object> draggedObjects = data as List<object>;
				// An empty list is ignored, so the adding handler and its grid refresh never run
				// for a drop that carries no items.
				if (draggedObjects.Count == 0) return;
				// The event args name the non-member grid first and the member grid second, and
				// the page itself is passed as sender.
				dualGridMembershipEmployee_AddingToSelectedList(this, new GridItemsChangedEventArgs(draggedObjects, dualGridMembershipEmployee.GridNonMembers.Grid, dualGridMembershipEmployee.GridMembers.Grid));
			}
		}

		/// <summary>
		/// Decides the cursor effect while dragging over the employee member grid.
		/// </summary>
		protected virtual void EmployeeGridMembers_DragOver(object sender, DragEventArgs e) {
			if (!App.SaveButtonEnabled) return;
			// When the drag data carries no grid, sourceControl is null and the else branch
			// decides the effect.
			AccessibleGridGroupingControl sourceControl = (e.Data.GetData(typeof(AccessibleGridGroupingControl)) as AccessibleGridGroupingControl);
			// The sender is cast directly, so it must be an AccessibleGridGroupingControl; when
			// source and target are the same grid and that is allowed, the effect is left as it
			// already was.
			if (sourceControl == (AccessibleGridGroupingControl)sender) {
				if (!dualGridMembershipEmployee.AllowDragDropSourceToEqualDestination) {
					e.Effect = DragDropEffects.None;
				}
				// if not allowing drag drop source to the same destination, and the source is the same destination, allow no source
			} else if (e.AllowedEffect != DragDropEffects.None && (e.AllowedEffect & DragDropEffects.Move) != 0) {
				// Move is chosen only when the drag source offers the Move flag; otherwise the
				// effect is not changed here.
				e.Effect = DragDropEffects.Move;
				// if not the same source and destination, and the allowed effect is not none, and allowable drag effect is move, then allow move
			}
		}

		/// <summary>
		/// Drop onto the employee non-member grid: the dragged objects go to the removing handler,
		/// with the member grid named as the source.
		/// </summary>
		protected virtual void EmployeeGridNonMembers_DragDrop(object sender, DragEventArgs e) {
			if (!App.SaveButtonEnabled) return;
			object data = e.Data.GetData(typeof(List<object>));
			if (data != null && data is List<object>) {
				List<object> draggedObjects = data as List<object>;
				if (draggedObjects.Count == 0) return;
				dualGridMembershipEmployee_RemovingFromSelectedList(this, new GridItemsChangedEventArgs(draggedObjects, dualGridMembershipEmployee.GridMembers.Grid, dualGridMembershipEmployee.GridNonMembers.Grid));
			}
		}

		/// <summary>
		/// Same effect rules as the employee member grid, applied to the non-member grid.
		/// </summary>
		protected virtual void EmployeeGridNonMembers_DragOver(object sender, DragEventArgs e) {
			if (!App.SaveButtonEnabled) return;
			AccessibleGridGroupingControl sourceControl = (e.Data.GetData(typeof(AccessibleGridGroupingControl)) as AccessibleGridGroupingControl);
			if (sourceControl == (AccessibleGridGroupingControl)sender) {
				if (!dualGridMembershipEmployee.AllowDragDropSourceToEqualDestination) {
					e.Effect = DragDropEffects.None;
				}
				// if not allowing drag drop source to the same destination, and the source is the same destination, allow no source
			} else if (e.AllowedEffect != DragDropEffects.None && (e.AllowedEffect & DragDropEffects.Move) != 0) {
				e.Effect = DragDropEffects.Move;
				// if not the same source and destination, and the allowed effect is not none, and allowable drag effect is move, then allow move
			}
		}
		
		/// <summary>
		/// Drop onto the billing period option member grid, forwarded to that control's adding
		/// handler after the same save, format and empty-list checks.
		/// </summary>
		protected virtual void BillingPeriodOptionsGridMembers_DragDrop(object sender, DragEventArgs e) {
			if (!App.SaveButtonEnabled) return;
			object data = e.Data.GetData(typeof(List<object>));
			if (data != null && data is List<object>) {
				List<object> draggedObjects = data as List<object>;
				if (draggedObjects.Count == 0) return;
				dualGridMembershipBillingPeriodOptions_AddingToSelectedList(this, new GridItemsChangedEventArgs(draggedObjects, dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid, dualGridMembershipBillingPeriodOptions.GridMembers.Grid));
			}
		}

		/// <summary>
		/// Effect rules for the billing period option member grid, using that control's
		/// AllowDragDropSourceToEqualDestination setting.
		/// </summary>
		protected virtual void BillingPeriodOptionsGridMembers_DragOver(object sender, DragEventArgs e) {
			if (!App.SaveButtonEnabled) return;
			AccessibleGridGroupingControl sourceControl = (e.Data.GetData(typeof(AccessibleGridGroupingControl)) as AccessibleGridGroupingControl);
			if (sourceControl == (AccessibleGridGroupingControl)sender) {
				if (!dualGridMembershipBillingPeriodOptions.AllowDragDropSourceToEqualDestination) {
					e.Effect = DragDropEffects.None;
				}
				// if not allowing drag drop source to the same destination, and the source is the same destination, allow no source
			} else if (e.AllowedEffect != DragDropEffects.None && (e.AllowedEffect & DragDropEffects.Move) != 0) {
				e.Effect = DragDropEffects.Move;
				// if not the same source and destination, and the allowed effect is not none, and allowable drag effect is move, then allow move
			}
		}

		/// <summary>
		/// Drop onto the billing period option non-member grid, forwarded to the removing handler
		/// with the member grid as the source.
		/// </summary>
		protected virtual void BillingPeriodOptionsGridNonMembers_DragDrop(object sender, DragEventArgs e) {
			if (!App.SaveButtonEnabled) return;
			object data = e.Data.GetData(typeof(List<object>));
			if (data != null && data is List<object>) {
				List<object> draggedObjects = data as List<object>;
				if (draggedObjects.Count == 0) return;
				dualGridMembershipBillingPeriodOptions_RemovingFromSelectedList(this, new GridItemsChangedEventArgs(draggedObjects, dualGridMembershipBillingPeriodOptions.GridMembers.Grid, dualGridMembershipBillingPeriodOptions.GridNonMembers.Grid));
			}
		}

		/// <summary>
		/// Effect rules for the billing period option non-member grid.
		/// </summary>
		protected virtual void BillingPeriodOptionsGridNonMembers_DragOver(object sender, DragEventArgs e) {
			if (!App.SaveButtonEnabled) return;
			AccessibleGridGroupingControl sourceControl = (e.Data.GetData(typeof(AccessibleGridGroupingControl)) as AccessibleGridGroupingControl);
			if (sourceControl == (AccessibleGridGroupingControl)sender) {
				if (!dualGridMembershipBillingPeriodOptions.AllowDragDropSourceToEqualDestination) {
					e.Effect = DragDropEffects.None;
				}
				// if not allowing drag drop source to the same destination, and the source is the same destination, allow no source
			} else if (e.AllowedEffect != DragDropEffects.None && (e.AllowedEffect & DragDropEffects.Move) != 0) {
				e.Effect = DragDropEffects.Move;
				// if not the same source and destination, and the allowed effect is not none, and allowable drag effect is move, then allow move
			}
		}
		
		/// <summary>
		/// Drop onto the subscriber member grid, forwarded to
		/// dualGridMembershipSubscriber_AddingToSelectedList after the same checks as the other
		/// drop handlers.
		/// </summary>
		protected virtual void SubscriberGridMembers_DragDrop(object sender, DragEventArgs e) {
			if (!App.SaveButtonEnabled) return;
			object data = e.Data.GetData(typeof(List<object>));
			if (data != null && data is List<object>) {
				List<object> draggedObjects = data as List<object>;
				if (draggedObjects.Count == 0) return;
				dualGridMembershipSubscriber_AddingToSelectedList(this, new GridItemsChangedEventArgs(draggedObjects, dualGridMembershipSubscriber.GridNonMembers.Grid, dualGridMembershipSubscriber.GridMembers.Grid));
			}
		}

		/// <summary>
		/// Effect rules for the subscriber member grid, using the subscriber control's own setting.
		/// </summary>
		protected virtual void SubscriberGridMembers_DragOver(object sender, DragEventArgs e) {
			if (!App.SaveButtonEnabled) return;
			AccessibleGridGroupingControl sourceControl = (e.Data.GetData(typeof(AccessibleGridGroupingControl)) as AccessibleGridGroupingControl);
			if (sourceControl == (AccessibleGridGroupingControl)sender) {
				if (!dualGridMembershipSubscriber.AllowDragDropSourceToEqualDestination) {
					e.Effect = DragDropEffects.None;
				}
				// if not allowing drag drop source to the same destination, and the source is the same destination, allow no source
			} else if (e.AllowedEffect != DragDropEffects.None && (e.AllowedEffect & DragDropEffects.Move) != 0) {
				e.Effect = DragDropEffects.Move;
				// if not the same source and destination, and the allowed effect is not none, and allowable drag effect is move, then allow move
			}
		}

		/// <summary>
		/// Drop onto the subscriber non-member grid, forwarded to
		/// dualGridMembershipSubscriber_RemovingFromSelectedList.
		/// </summary>
		protected virtual void SubscriberGridNonMembers_DragDrop(object sender, DragEventArgs e) {
			if (!App.SaveButtonEnabled) return;
			object data = e.Data.GetData(typeof(List<object>));
			if (data != null && data is List<object>) {
				List<object> draggedObjects = data as List<object>;
				if (draggedObjects.Count == 0) return;
				dualGridMembershipSubscriber_RemovingFromSelectedList(this, new GridItemsChangedEventArgs(draggedObjects, dualGridMembershipSubscriber.GridMembers.Grid, dualGridMembershipSubscriber.GridNonMembers.Grid));
			}
		}

		/// <summary>
		/// Effect rules for the subscriber non-member grid.
		/// </summary>
		protected virtual void SubscriberGridNonMembers_DragOver(object sender, DragEventArgs e) {
			if (!App.SaveButtonEnabled) return;
			AccessibleGridGroupingControl sourceControl = (e.Data.GetData(typeof(AccessibleGridGroupingControl)) as AccessibleGridGroupingControl);
			if (sourceControl == (AccessibleGridGroupingControl)sender) {
				if (!dualGridMembershipSubscriber.AllowDragDropSourceToEqualDestination) {
					e.Effect = DragDropEffects.None;
				}
				// if not allowing drag drop source to the same destination, and the source is the same destination, allow no source
			} else if (e.AllowedEffect != DragDropEffects.None && (e.AllowedEffect & DragDropEffects.Move) != 0) {
				e.Effect = DragDropEffects.Move;
				// if not the same source and destination, and the allowed effect is not none, and allowable drag effect is move, then allow move
			}
		}
		
		/// <summary>
		/// Builds a search collection from a clone of membershipCollection and returns it through
		/// the ref parameter, so the caller's variable is replaced. The clone keeps the
		/// collection's current conditions, adds the search conditions inside a group after them,
		/// and takes its ordering from the grid's first sorted column when there is one.
		/// </summary>
		private void performMembershipSearch(PerformSearchEventArgs e, ref IEntityCollection searchResultsCollection, PagingControl pagingControl, jaltaRen.CustomControls.GroupingFilteredList groupingFilteredList, IEntityCollection membershipCollection) {
			// The existing conditions are read before anything is built, so they can be put back
			// ahead of the search conditions.
			IEnumerable<WhereInfo> prevWhereInfos = membershipCollection.GetWhereInfos();
			// App.BuildSearchWhereClause is given a clone, so membershipCollection itself is not
			// changed by the search.
			searchResultsCollection = App.BuildSearchWhereClause(membershipCollection.Clone(), e);
			IEnumerable<WhereInfo> searchResultsWhereInfos = searchResultsCollection.GetWhereInfos();
			// All conditions are cleared and then added back in a fixed order: first the saved
			// ones, then the search conditions wrapped in BeginWhereGroup and EndWhereGroup so
			// they stay together as one group.
			searchResultsCollection.ClearWhere();
			searchResultsCollection.Where(prevWhereInfos);
			searchResultsCollection.BeginWhereGroup();
			searchResultsCollection.Where(searchResultsWhereInfos);
			searchResultsCollection.EndWhereGroup();
			// Only the first sorted grid column is used; with no sorted column, the clone keeps
			// whatever order it already had.
			if (groupingFilteredList.Grid.TableDescriptor.SortedColumns.Count > 0) {
				Syncfusion.Grouping.SortColumnDescriptor sortInfo = groupingFilteredList.Grid.TableDescriptor.SortedColumns[0];
				searchResultsCollection.ClearOrderBy();
				// The column name is looked up as a property on DataSource, and any earlier
				// ordering is cleared first so this column becomes the only sort.
				searchResultsCollection.OrderBy(this.DataSource.GetPropertyInfoByName(sortInfo.Name), sortInfo.SortDirection);
			}
		}

	}
}
