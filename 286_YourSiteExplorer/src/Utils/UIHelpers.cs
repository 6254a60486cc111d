using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Framework.Common.Logging;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Pages;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Utils
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
	/// <summary>
	/// Various helper methods related to Locations.
	/// </summary>
	static class LocationHelper
	{
		/// <summary>
		///  Launch the select dialog to allow the user to select a Country
		/// </summary>
		/// <param name="aBoundEntity">The entity object containing the GUID of the country</param>
		/// <param name="aBoundProperty">The property name in that entity object containing the GUID</param>
		public static void LaunchCountrySelectionDialog(IEntity aBoundEntity, Csla.PropertyInfo<Guid> aBoundProperty)
		{
			// Country has no parent, so the list is unfiltered (null filter); the code column is
			// shown next to the name.
			LaunchSelectionDialog<CountryCollection, Country>(aBoundEntity,
				aBoundProperty,
				Resources.SelectCountryTitle,
				null,
				new string[] { Country.Properties.CountryCode.Name, Country.Properties.Name.Name });
		}

		/// <summary>
		///  Launch the select dialog to allow the user to select a Area
		/// </summary>
		/// <param name="aBoundEntity">The entity object containing the GUID of the Area</param>
		/// <param name="aBoundProperty">The property name in that entity object containing the GUID</param>
		/// <param name="aFilterByCountryId">Filters only the areas found in this country</param>
		public static void LaunchAreaSelectionDialog(IEntity aBoundEntity, Csla.PropertyInfo<Guid> aBoundProperty, Guid aFilterByCountryId)
		{
			// Only areas that belong to the given country are offered. The filter collection is
			// built fresh on each launch.
			LaunchSelectionDialog<AreaCityCodeCollection, AreaCityCode>(aBoundEntity,
				aBoundProperty,
				Resources.SelectAreaTitle,
				new AreaCityCodeCollection().WhereBelongsToCountry(aFilterByCountryId),
				new string[] { AreaCityCode.Properties.Code.Name, AreaCityCode.Properties.Name.Name });
		}

		/// <summary>
		///  Launch the select dialog to allow the user to select a City
		/// </summary>
		/// <param name="aBoundEntity">The entity object containing the GUID of the City</param>
		/// <param name="aBoundProperty">The property name in that entity object containing the GUID</param>
		/// <param name="aFilterByAreaId">Filters only the cities found in this area</param>
		public static void LaunchCitySelectionDialog(IEntity aBoundEntity, Csla.PropertyInfo<Guid> aBoundProperty, Guid aFilterByAreaId)
		{
			// Only cities that belong to the given area are offered, so the area should be chosen
			// before the city.
			LaunchSelectionDialog<CityExchangeCollection, CityExchange>(aBoundEntity,
				aBoundProperty,
				Resources.SelectCityTitle,
				new CityExchangeCollection().WhereBelongsToArea(aFilterByAreaId),
				new string[] { CityExchange.Properties.Code.Name, CityExchange.Properties.Name.Name });
		}

		/// <summary>
		///  Launch the select dialog to allow the user to select a DND Reason Code
		/// </summary>
		/// <param name="aBoundEntity">The entity object containing the GUID of the DND Reason Code</param>
		/// <param name="aBoundProperty">The property name in that entity object containing the GUID</param>
		public static void LaunchDNDSelectionDialog(IEntity aBoundEntity, Csla.PropertyInfo<Guid> aBoundProperty)
		{
			// DND codes have no parent, so the list is unfiltered; the Reporting column is shown
			// next to the name.
			LaunchSelectionDialog<DNDReasonCodeCollection, DNDReasonCode>(aBoundEntity,
				aBoundProperty,
				Resources.SelectDNDCode,
				null,
				new string[] { DNDReasonCode.Properties.Reporting.Name, DNDReasonCode.Properties.Name.Name });
		}

		/// <summary>
		///  Launch the select dialog to allow the user to select a MKB Reason Code
		/// </summary>
		/// <param name="aBoundEntity">The entity object containing the GUID of the MKB Reason Code</param>
		/// <param name="aBoundProperty">The property name in that entity object containing the GUID</param>
		public static void LaunchMKBSelectionDialog(IEntity aBoundEntity, Csla.PropertyInfo<Guid> aBoundProperty)
		{
			// Make Busy reasons are listed unfiltered, with the Reporting column shown next to the
			// name.
			LaunchSelectionDialog<MakeBusyReasonCollection, MakeBusyReason>(aBoundEntity,
				aBoundProperty,
				Resources.SelectMKBCode,
				null,
				new string[] { MakeBusyReason.Properties.Reporting.Name, MakeBusyReason.Properties.Name.Name });
		}

		/// <summary>
		/// Creates a binding object with the equivalent of <paramref name="aCountrySelector"/> given bindings and <paramref name="aAllowChanging"/>
		/// </summary>
		/// <param name="aPage">The current page</param>
		/// <param name="aCountrySelector">The country selector control</param>
		/// <param name="aRelatedControl">Which control to move when the selector enlarges when in dropdown mode</param>
		/// <param name="aPropertyToBind">The property in the current page's datasource to be bound to</param>
		/// <param name="aAllowChanging">Whether or not the user will be able to change the country after creation</param>
		public static void BindCountrySelector(DataPageBase aPage, EntityCollectionControl aCountrySelector, Control aRelatedControl, Csla.PropertyInfo<Guid> aPropertyToBind, bool aAllowChanging)
		{
			// All five Bind*Selector methods differ only in the collection type. That type drives
			// the name lookup used to display the bound ID.
			BindToEntityControlTo<CountryCollection>(aPage, aCountrySelector, aRelatedControl, aPropertyToBind, aAllowChanging);
		}

		/// <summary>
		/// Creates a binding object with the equivalent of <paramref name="aSelector"/> given bindings and <paramref name="aAllowChanging"/>
		/// </summary>
		/// <param name="aPage">The current page</param>
		/// <param name="aSelector">The area selector control</param>
		/// <param name="aRelatedControl">Which control to move when the selector enlarges when in dropdown mode</param>
		/// <param name="aPropertyToBind">The property in the current page's datasource to be bound to</param>
		/// <param name="aAllowChanging">Whether or not the user will be able to change the country after creation</param>
		public static void BindAreaSelector(DataPageBase aPage, EntityCollectionControl aSelector, Control aRelatedControl, Csla.PropertyInfo<Guid> aPropertyToBind, bool aAllowChanging)
		{
			BindToEntityControlTo<AreaCityCodeCollection>(aPage, aSelector, aRelatedControl, aPropertyToBind, aAllowChanging);
		}

		/// <summary>
		/// Creates a binding object with the equivalent of <paramref name="aSelector"/> given bindings and <paramref name="aAllowChanging"/>
		/// </summary>
		/// <param name="aPage">The current page</param>
		/// <param name="aSelector">The city selector control</param>
		/// <param name="aRelatedControl">Which control to move when the selector enlarges when in dropdown mode</param>
		/// <param name="aPropertyToBind">The property in the current page's datasource to be bound to</param>
		/// <param name="aAllowChanging">Whether or not the user will be able to change the country after creation</param>
		public static void BindCitySelector(DataPageBase aPage, EntityCollectionControl aSelector, Control aRelatedControl, Csla.PropertyInfo<Guid> aPropertyToBind, bool aAllowChanging)
		{
			BindToEntityControlTo<CityExchangeCollection>(aPage, aSelector, aRelatedControl, aPropertyToBind, aAllowChanging);
		}

		/// <summary>
		/// Creates a binding object with the equivalent of <paramref name="aSelector"/> given bindings and <paramref name="aAllowChanging"/>
		/// </summary>
		/// <param name="aPage">The current page</param>
		/// <param name="aSelector">The DND selector control</param>
		/// <param name="aRelatedControl">Which control to move when the selector enlarges when in dropdown mode</param>
		/// <param name="aPropertyToBind">The property in the current page's datasource to be bound to</param>
		/// <param name="aAllowChanging">Whether or not the user will be able to change the country after creation</param>
		public static void BindDNDSelector(DataPageBase aPage, EntityCollectionControl aSelector, Control aRelatedControl, Csla.PropertyInfo<Guid> aPropertyToBind, bool aAllowChanging)
		{
			BindToEntityControlTo<DNDReasonCodeCollection>(aPage, aSelector, aRelatedControl, aPropertyToBind, aAllowChanging);
		}

		/// <summary>
		/// Creates a binding object with the equivalent of <paramref name="aSelector"/> given bindings and <paramref name="aAllowChanging"/>
		/// </summary>
		/// <param name="aPage">The current page</param>
		/// <param name="aSelector">The MKB selector control</param>
		/// <param name="aRelatedControl">Which control to move when the selector enlarges when in dropdown mode</param>
		/// <param name="aPropertyToBind">The property in the current page's datasource to be bound to</param>
		/// <param name="aAllowChanging">Whether or not the user will be able to change the country after creation</param>
		public static void BindMKBSelector(DataPageBase aPage, EntityCollectionControl aSelector, Control aRelatedControl, Csla.PropertyInfo<Guid> aPropertyToBind, bool aAllowChanging)
		{
			BindToEntityControlTo<MakeBusyReasonCollection>(aPage, aSelector, aRelatedControl, aPropertyToBind, aAllowChanging);
		}

		/// <summary>
		/// Creates a binding object with the equivalent of <paramref name="aSelector"/> given bindings and <paramref name="aAllowChanging"/>
		/// </summary>
		/// <typeparam name="T">The type of EntityCollection filtered</typeparam>
		/// <param name="aPage">The current page</param>
		/// <param name="aSelector">The city selector control</param>
		/// <param name="aRelatedControl">Which control to move when the selector enlarges when in dropdown mode</param>
		/// <param name="aProperty">The property in the current page's datasource to be bound to</param>
		/// <param name="aAllowChanging">Whether or not the user will be able to change the country after creation</param>
		static void BindToEntityControlTo<T>(DataPageBase aPage, EntityCollectionControl aSelector, Control aRelatedControl, Csla.Core.IPropertyInfo aProperty, bool aAllowChanging)
			where T : class, IEntityCollection, new()
		{
			aSelector.ShowLaunchButton = aAllowChanging || aPage.DataSource.IsNew;
			aSelector.DisplayMemberFunc = anID => LookupManagerEx.GetLookupValueList<T>().FindNameByID(anID);

			aPage.AddBoundControl(new BindingInfo(aSelector, aProperty.Name, false, false, aRelatedControl));
		}

		/// <summary>
		/// This represents the core logic of selecting a new source from a browse dialog
		/// </summary>
		/// <typeparam name="C">The derived Entity Collection class type to be shown</typeparam>
		/// <typeparam name="E">The entity class type contained in the collection</typeparam>
		/// <param name="aBoundEntity">The entity object that's outer property will be set with the selected objects ID</param>
		/// <param name="aPropertyToBind">The property to be set to the ID of the selected object</param>
		/// <param name="aTitle">The title of the Select source to be shown in the window</param>
		/// <param name="aFilterCollection">The optional filter to be applied to the collection (if null - no filter is applied)</param>
		/// <param name="aColumnNamesToDisplay">An array of property path, which will be displaed in an counter-ordered manner</param>
		private static void LaunchSelectionDialog<C, E>(IEntity aBoundEntity, Csla.PropertyInfo<Guid> aPropertyToBind, string aTitle,
			EntityCollection<C, E> aFilterCollection, string[] aColumnNamesToDisplay)
			where C : EntityCollection<C, E>, new()
			where E : Entity<E>
		{
			// The dialog is disposed on every path, including Cancel, so no state carries over
			// between launches.
			using ( BrowseEntityCollectionDialog selectorDialog = new BrowseEntityCollectionDialog(aTitle, aColumnNamesToDisplay, false, false, null) )
			{
				// An empty GUID means nothing is bound yet. In that case no row is pre-checked and
				// the list keeps its normal order.
				Guid ID = aBoundEntity.GetPropertyValue<Guid>(aPropertyToBind);
				if ( ID != Guid.Empty )
				{
					// Make true if an ID is already bound
					selectorDialog.GroupingFilteredpagedList.CheckEntity(ID);
					// Sorting by selection brings the currently bound row to the top, so the user
					// sees the existing choice first.
					selectorDialog.GroupingFilteredpagedList.SortBySelected = true;
				}

				// SetDataSource runs after the pre-check and sort flag are set. A null filter
				// collection shows every entity of type C.
				selectorDialog.SetDataSource<C, E>(Entity<E>.New(), aFilterCollection);
				selectorDialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
				// Only a single pick can be bound to one Guid property, so multi-select is turned
				// off.
				selectorDialog.GroupingFilteredpagedList.AllowMultiSelect = false;
				if ( selectorDialog.ShowDialog() == DialogResult.OK )
				{
					// The bound property is written only on OK. On Cancel or close the entity
					// keeps its old ID.
					E selectedEntity = (E)selectorDialog.GetSelectedRecord();
					aBoundEntity.SetPropertyValue<Guid>(aPropertyToBind, selectedEntity.ID);
				}
			}
		}
	}

	/// <summary>
	/// The StringToIntComparer class implements IComparer interface to compare strings that represent integer values
	/// </summary>
	class StringToIntComparer : IComparer
	{
		/// <summary>
		/// Returns -1 if x less than y; 1: if x greater then y; 0 if x equals y
		/// </summary>
		/// <param name="x">Object of type string</param>
		/// <param name="y">Object of type string</param>
		/// <returns>-1, 1, 0</returns>
		public int Compare(object x, object y)
		{
			// Convert to int and compare (we want this form as codes are hardocoded)
			int stringAsInt1;
			// TryParse leaves the result at 0 when it fails. Non-numeric or null strings therefore
			// sort as 0, e.g. "abc" equals "0" and comes before "5".
			Int32.TryParse((string)x, out stringAsInt1);

			// Convert to int and compare (we want this form as codes are hardocoded)
			int stringAsInt2;
			Int32.TryParse((string)y, out stringAsInt2);

			// The values are compared numerically, so "10" sorts after "9", unlike an ordinal
			// string compare where "10" < "9".
			return stringAsInt1 < stringAsInt2 ? -1 : (stringAsInt1 > stringAsInt2) ? 1 : 0;
		}
	}//end class StringToIntComparer
	/// <summary>
	/// This class defines some default conditions under which a control will be hidden.  Use Evaluate to
	/// test those conditions.
	/// </summary>
	public class ControlHidingCriteria
	{
		/// <summary>
		/// Whether the item should be visible only if Tenanting is turned on
		/// </summary>
		/// <returns></returns>
		public ControlHidingCriteria TenantedeOnly()
		{
			// Each criterion starts true and is replaced by the current setting only when its
			// method is called. An uncalled criterion never restricts anything.
			mTentingOnly = LookUpManager.Enterprise.UseSiteBasedSecurity; ;
			return this;
		}

		/// <summary>
		/// Whether or not the item should be visible only if the System is licensed for MCC
		/// </summary>
		/// <returns></returns>
		public ControlHidingCriteria MccLicenseOnly()
		{
			// The license state is read when this is called, not when Hide or Disable runs.
			mMccOnly = App.LicenseInfo.IsLicensedForMCC;
			return this;
		}

		/// <summary>
		/// Whether the item should be visible only if the identity in the current session has the
		/// <see cref="SecurityRole.EnterpriseAdmin">EnterpriseAdmin</see> role
		/// </summary>
		/// <returns></returns>
		public ControlHidingCriteria EnterpriseAdminOnly()
		{
			// The role is read from the current identity at call time. Non-user identities count
			// as not admin.
			mEnterpriseOnly = App.CurrentIdentity.IsCurrentUserEnterpriseAdmin();
			return this;
		}

		/// <summary>
		/// Hides the given control if the conditions set on this object are not met.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public ControlHidingCriteria Hide(Control control)
		{
			// Visible is set both ways: a control that meets every chosen criterion is made
			// visible again, not just left alone.
			control.Visible = Evaluate();
			return this;
		}

		/// <summary>
		/// Disables the given control if the conditions set on this object are not met.
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		public ControlHidingCriteria Disable(Control control)
		{
			// Enabled is also set both ways, so this can re-enable a control that was disabled
			// earlier.
			control.Enabled = Evaluate();
			return this;
		}

		/// <summary>
		/// Evaluate the criteria.
		/// </summary>
		/// <returns></returns>
		private bool Evaluate()
		{
			// All chosen criteria must hold. With none chosen this is true and the control is
			// shown or enabled.
			return mTentingOnly && mMccOnly && mEnterpriseOnly;
		}

		private bool mTentingOnly = true;
		private bool mMccOnly = true;
		private bool mEnterpriseOnly = true;
	}

	public static class UIComponentHelper
	{
		/// <summary>
		/// This method plugs into an Numeric up-down control so that the value is clamped to min value if less then min and clamped to max if exceeds max
		/// </summary>
		/// <param name="aNumericUpDown">The control that you want to apply this function too</param>
		public static void EnforceMinMaxOnTyping(NumericUpDown aNumericUpDown)
		{
			// NumericUpDown's Value stays within Minimum and Maximum. Copying Value back over any
			// differing Text replaces typed out-of-range input with the clamped value.
			aNumericUpDown.TextChanged += (aSender, aArgs) =>
			{
				// The comparison stops repeated rewrites: after Text is set to Value, the next
				// TextChanged finds them equal and does nothing.
				if ( aNumericUpDown.Value.ToString() != aNumericUpDown.Text )
				{
					aNumericUpDown.Text = aNumericUpDown.Value.ToString();
				}
			};
		}

		/// <summary>
		/// Sets the Enable attribute of each property to Enabled or Disabled based upon IsEnabled.
		/// </summary>
		/// <param name="aParentControl"></param>
		/// <param name="aIsEnabled"></param>
		public static void SetEnableOnAllControls(Control aParentControl, bool aIsEnabled)
		{
			// The parent is set as well as every descendant, so each child's own Enabled flag
			// matches aIsEnabled.
			aParentControl.Enabled = aIsEnabled;

			foreach (Control control in aParentControl.Controls)
			{
				// Recursively call this function to ensure all controls and their child controls get set
				SetEnableOnAllControls(control, aIsEnabled);
			}
		}

		/// <summary>
		/// Return a list of the control, and all child controls (to any depth)
		/// </summary>
		/// <param name="aParentControl"></param>
		/// <returns></returns>
		public static List<Control> GetAllChildControlsIncludingParent(Control aParentControl)
		{
			// The list is built depth-first in pre-order: the parent first, then each child
			// followed by its descendants.
			List<Control> Result = new List<Control>();

			Result.Add(aParentControl);
			foreach (Control aControl in aParentControl.Controls)
			{
				Result.AddRange(GetAllChildControlsIncludingParent(aControl));
			}

			return Result;
		}
	}

	public static class GridHelper
	{
		public static void InitializeCellModel(GridGroupingControl aGrid, string aCellTypeName, GridCellModelBase aCellModel)
		{
			// A cell model is registered once per type name. Later calls with the same name keep
			// the first model and ignore the new one.
			if (!aGrid.TableModel.CellModels.ContainsKey(aCellTypeName))
			{
				aGrid.TableModel.CellModels.Add(aCellTypeName, aCellModel);
			}
		}

		public static void InitializeCustomBrowseButtonCell(GridGroupingControl grid, string columnMappingName, string cellTypeName, GridCellModelBase cellModel)
		{
			InitializeCellModel(grid, cellTypeName, cellModel);

			// If no column has this mapping name, the cell model is still registered but no button
			// style is applied.
			GridColumnDescriptor column = grid.TableDescriptor.Columns.OfType<GridColumnDescriptor>().FirstOrDefault(cd => cd.MappingName == columnMappingName);
			if (column != null)
			{
				ButtonEditStyleProperties style = new ButtonEditStyleProperties(column.Appearance.AnyRecordFieldCell);
				style.ButtonEditInfo.ButtonEditType = ButtonType.Browse;
			}
		}

		public static void InitializeLookupBrowseButtonCell(GridGroupingControl grid, string columnMappingName, string cellTypeName, GridCellModelBase cellModel, BrowseEntityCollectionDialogInfo info)
		{
			InitializeCellModel(grid, cellTypeName, cellModel);
			GridColumnDescriptor column = grid.TableDescriptor.Columns.OfType<GridColumnDescriptor>().FirstOrDefault(cd => cd.MappingName == columnMappingName);
			if (column != null)
			{
				ButtonEditStyleProperties style = new ButtonEditStyleProperties(column.Appearance.AnyRecordFieldCell);
				style.ButtonEditInfo.ButtonEditType = ButtonType.Browse;
				// The dialog info is carried in the button Tag, where the cell model can read it
				// when the browse button is clicked.
				style.ButtonEditInfo.Tag = info;
			}
		}

		public static void InitializeLocalizedEnumCell(GridGroupingControl grid, string columnMappingName, string cellTypeName, GridCellModelBase cellModel)
		{
			InitializeCellModel(grid, cellTypeName, cellModel);

			GridColumnDescriptor column = grid.TableDescriptor.Columns.OfType<GridColumnDescriptor>().FirstOrDefault(cd => cd.MappingName == columnMappingName);
		}

		public static void InitializeDynamicLookupBrowseButtonCell(GridGroupingControl grid, string columnMappingName, string cellTypeName, GridCellModelBase cellModel, BrowseEntityCollectionDialogInfo info)
		{
			InitializeCellModel(grid, cellTypeName, cellModel);

			GridColumnDescriptor column = grid.TableDescriptor.Columns.OfType<GridColumnDescriptor>().FirstOrDefault(cd => cd.MappingName == columnMappingName);
			if (column != null)
			{
				ButtonEditStyleProperties style = new ButtonEditStyleProperties(column.Appearance.AnyRecordFieldCell);
				style.ButtonEditInfo.ButtonEditType = ButtonType.Browse;
				style.ButtonEditInfo.Tag = info;
			}
		}

		/// <summary>
		/// This method tracks down the collection from a GridTableControl.  This is necessary because it is following back
		/// from the ui node to the page that controls it.
		/// </summary>
		/// <param name="aGridTableControl"></param>
		/// <returns></returns>
		public static IEntityCollection FindEntityCollectionFrom(GridTableControl aGridTableControl)
		{
			// Walks up until it reaches one of the listed container types. If none is found,
			// parent becomes null and the loop throws.
			Control parent = aGridTableControl.Parent;
			// An exact type match is required, so subclasses of these pages do not stop the walk.
			while ( parent.GetType() != typeof(Tab) && parent.GetType() != typeof(ChargeBandCategoryPage) && parent.GetType() != typeof(EmployeePage) &&
						parent.GetType() != typeof(VariablesCategoryPage) && parent.GetType() != typeof(RoutingRulesCategoryPage) && parent.GetType() != typeof(VariableCompareControl) )
			{
				parent = parent.Parent;
			}

			ChargeBandCategoryPage page = parent as ChargeBandCategoryPage;
			// EmployeePage stops the walk but has no branch below. It falls through to the Tab
			// cast and will throw an invalid cast exception.
			EmployeePage employeePage = parent as EmployeePage;
			VariablesCategoryPage variablesCategoryPage = parent as VariablesCategoryPage;
			RoutingRulesCategoryPage routingRulesCategoryPage = parent as RoutingRulesCategoryPage;
			VariableCompareControl variableCompare = parent as VariableCompareControl;

			if ( page != null )
			{
				return page.DataSourceContainer.DataSource as IEntityCollection;
			}
			else if ( variablesCategoryPage != null )
			{
				return variablesCategoryPage.DataSourceContainer.DataSource as IEntityCollection;
			}
			else if ( routingRulesCategoryPage != null )
			{
				return routingRulesCategoryPage.DataSourceContainer.DataSource as IEntityCollection;
			}
			else if ( variableCompare != null )
			{
				return variableCompare.DataSourceContainer.DataSource as IEntityCollection;
			}
			else
			{
				// The cast to Tab is only valid when the walk stopped on a Tab.
				return (IEntityCollection)((Tab)parent).BusinessObjectContainer.DataSource;
			}
		}

		/// <summary>
		/// Go through each item in the collection and replace it with a copy that has references set to the copies in the application database.
		/// Yes - I know this isn't the best method.  But it was cheap and effective.
		/// </summary>
		/// <param name="collection"></param>
		public static IEntityCollection SynchronizeObjectReferences(IEntityCollection collection)
		{
			for ( int i = 0; i < collection.Count; i++ )
			{
				IEntity cacheEntry = collection.GetByIndex(i);
				// Container data sources are checked before category data sources. Items found in
				// neither are left as they are.
				IEntity appEntry = App.BusinessObjectContainers.FindContainerDataSourceByID(cacheEntry.ID) as IEntity ?? App.Categories.FindCategoryDataSourceByID(cacheEntry.ID) as IEntity;
				if ( appEntry != null )
				{
					// Erase and Insert keep the item at index i, so the loop index stays in step
					// with the collection.
					collection.Erase(appEntry.ID);
					collection.Insert(i, appEntry);
				}
			}

			return collection;
		}

		/// <summary>
		/// The Grid doesn't automatically resize the right most column, so this will force the column to be a certain size.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public static void Model_QueryColWidth(object sender, GridRowColSizeEventArgs e)
		{
			GridTableModel model = sender as GridTableModel;
			GridControlBase grid = model.ActiveGridView;

			// The null check comes after model.ActiveGridView is already read, so a sender that is
			// not a GridTableModel throws first.
			if ( model != null && grid != null )
			{
				// The right-most column index is ColCount - 2 here. With ColCount 5, column 3 is
				// stretched to fill whatever width columns 0 to 2 leave.
				int rightMostColumn = model.ColCount - 2;
				if ( e.Index == rightMostColumn )
				{
					int sizeOfPriorColumns = model.ColCount <= 0 ? 0 : model.ColWidths.GetTotal(0, rightMostColumn - 1);
					// If the earlier columns are wider than the client area, this size is
					// negative.
					e.Size = grid.ClientRectangle.Width - sizeOfPriorColumns;
					e.Handled = true;
				}
			}
		}

		public static void MoveGridItemUp(QueueMember agm, QueueMemberCollection queueMembers)
		{
			// Positions are 1-based. A member already at position 1 is not moved up.
			int newPosition = agm.AnswerByPosition - 1;
			if ( newPosition >= 1 && newPosition <= queueMembers.Count )
			{
				MoveGridItem(agm, newPosition, queueMembers);
			}
		}

		public static void MoveGridItemDown(QueueMember agm, QueueMemberCollection queueMembers)
		{
			// The upper bound is the member count, so the last member is not moved down.
			int newPosition = agm.AnswerByPosition + 1;
			if ( newPosition >= 1 && newPosition <= queueMembers.Count )
			{
				MoveGridItem(agm, newPosition, queueMembers);
			}
		}

		public static void MoveGridItem(QueueMember memberToMove, int newPosition, QueueMemberCollection queueMembers)
		{
			int oriPosition = memberToMove.AnswerByPosition;
			// Swaps positions: any other member already at newPosition takes the mover's old
			// position. Positions are assumed to be unique.
			memberToMove.AnswerByPosition = newPosition;
			foreach ( IEntity entity in queueMembers )
			{
				QueueMember agm = entity as QueueMember;
				if ( agm != null && !entity.Equals(memberToMove) && agm.AnswerByPosition == newPosition )
				{
					agm.AnswerByPosition = oriPosition;
				}
			}
			// Time-to-group values are recalculated after reordering, because they depend on the
			// new order.
			queueMembers.UpdateTimeToGroup();
		}
	}
}
