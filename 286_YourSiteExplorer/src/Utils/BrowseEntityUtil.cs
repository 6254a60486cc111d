/*
 * Lets data pages pick an entity through a modal browse dialog and bind selector controls to Guid
 * properties. Each Launch*SelectionDialog method supplies a collection type, an entity type, a
 * title, an optional filter collection and the columns to show. It hands these to
 * LaunchSelectionDialog, which builds the dialog through CreateSelectionDialog, pre-checks the
 * currently bound ID and shows the dialog. On OK it writes the picked entity's ID back into the
 * bound property. ShowBrowseDialogFor follows the same pattern for media servers but returns the
 * picked server instead of setting a property. Each Bind*Selector method goes through a
 * BindToEntityControlTo overload, which sets launch-button visibility and the ID-to-name function
 * and registers the binding with the page.
 */
using System;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using YourSiteExplorer.Controls;
using YourSiteExplorer.Dialogs;
using YourSiteExplorer.Pages;
using Csla;
using Csla.Core;
using jaltaRen.Configuration.BusinessObjects.MediaServers;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Lookup;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.Utils
{
    using Resources = YourSiteExplorer.Properties.Resources;
	public static class BrowseEntityUtil
	{
		#region Enums

		/// <summary>
		/// Chooses the extra narrowing that ShowBrowseDialogFor applies on top of its base filter
		/// of non-historical, programmable servers.
		/// </summary>
		public enum MediaServerFilterType
		{
			VoiceOnly,
			OnBoardVoiceOnly,
			None
		}

		#endregion

		#region Selection

		/// <summary>
		/// Returns null unless the dialog closes with OK; otherwise it returns the selected record
		/// cast with as, so a record that is not a MediaServerBase also yields null. aMediaServer
		/// may be null, in which case nothing is pre-checked and no cluster filter is applied.
		/// </summary>
		public static MediaServerBase ShowBrowseDialogFor(IMediaServer aMediaServer, MediaServerFilterType filerType)
		{
			// The using block disposes the dialog on both return paths, and only the Name column
			// is shown.
			using (BrowseEntityCollectionDialog dialog = new BrowseEntityCollectionDialog(Resources.SelectMediaServerTitle,
				new[] { MediaServerBase.Properties.Name.Name }))
			{
				// Each filter call returns a narrowed collection that is assigned back to list, so
				// the later filters stack on this base.
				MediaServerCollection list = new MediaServerCollection().
					Where(MediaServerBase.Properties.IsHistorical, false).
					WhereIsProgrammable();
				
				// None and any value not listed leave the base list unchanged.
				switch (filerType)
				{
					case MediaServerFilterType.VoiceOnly:
						list = list.WhereIsVoiceOnly();
						break;
					case MediaServerFilterType.OnBoardVoiceOnly:
						list = list.WhereIsOnBoardVoiceOnly();
						break;
					case MediaServerFilterType.None:
					default:
						break;
				}

				if(aMediaServer != null)
				{
					// Marks the current server as checked before the data source is set, and turns
					// on sorting by checked state.
					dialog.GroupingFilteredpagedList.CheckEntity(aMediaServer.ID);
					dialog.GroupingFilteredpagedList.SortByChecked = true;
					// This check runs after the filterType switch, so for a call access switch
					// both the type filter and the same-cluster filter apply.
					if (aMediaServer.MediaServerType == NodeTypes.CallAccessSwitch)
					{
						// The result of this chain is assigned back to list, so the list
						// handed to the dialog below holds only same-cluster switches.
						list = list.WhereIsCallator5000Only().Where(MediaServerBase.Properties.ClusterNameRefId, aMediaServer.ClusterNameRefId);
					}
				}

				// The dialog receives a new, empty MediaServerBase entity before the narrowed list
				// becomes its data source.
				dialog.Entity = MediaServerBase.New();
				dialog.GroupingFilteredpagedList.DataSource = list;
				dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
				// With multi-select off, GetSelectedRecord yields at most one record.
				dialog.GroupingFilteredpagedList.AllowMultiSelect = false;

				if(dialog.ShowDialog()  == System.Windows.Forms.DialogResult.OK)
				{
					return dialog.GetSelectedRecord() as MediaServerBase;
				}

				return null;
			}
		}

		/// <summary>
		/// Offers only subroutines whose Type is Outbound, with a single Name column.
		/// </summary>
		public static void LaunchOutboundSubroutineSelectionDialog(IEntity aBoundEntity, PropertyInfo<Guid> aBoundProperty)
		{
			LaunchSelectionDialog<SubroutineCollection, Subroutine>(aBoundEntity, aBoundProperty, Resources.SelectSubrotineTitle,
				new SubroutineCollection().Where(Subroutine.Properties.Type, WorkflowType.Outbound), Subroutine.Properties.Name.Name);
		}

		/// <summary>
		/// Passes no filter collection and shows the country code and name columns.
		/// </summary>
		public static void LaunchCountrySelectionDialog(IEntity aBoundEntity, PropertyInfo<Guid> aBoundProperty)
		{
			LaunchSelectionDialog<CountryCollection, Country>(aBoundEntity, aBoundProperty, Resources.SelectCountryTitle, null,
				Country.Properties.CountryCode.Name, Country.Properties.Name.Name);
		}

		/// <summary>
		/// Offers only areas that belong to aFilterByCountryId, so a country must be chosen first
		/// for the list to narrow.
		/// </summary>
		public static void LaunchAreaSelectionDialog(IEntity aBoundEntity, PropertyInfo<Guid> aBoundProperty, Guid aFilterByCountryId)
		{
			LaunchSelectionDialog<AreaCityCodeCollection, AreaCityCode>(aBoundEntity, aBoundProperty, Resources.SelectAreaTitle,
				new AreaCityCodeCollection().WhereBelongsToCountry(aFilterByCountryId),
				AreaCityCode.Properties.Code.Name, AreaCityCode.Properties.Name.Name);
		}

		/// <summary>
		/// Offers only cities that belong to aFilterByAreaId, the next step after the area
		/// selection.
		/// </summary>
		public static void LaunchCitySelectionDialog(IEntity aBoundEntity, PropertyInfo<Guid> aBoundProperty, Guid aFilterByAreaId)
		{
			LaunchSelectionDialog<CityExchangeCollection, CityExchange>(aBoundEntity, aBoundProperty, Resources.SelectCityTitle,
				new CityExchangeCollection().WhereBelongsToArea(aFilterByAreaId),
				CityExchange.Properties.Code.Name, CityExchange.Properties.Name.Name);
		}

		/// <summary>
		/// Do-not-disturb reason codes, shown with their Reporting value and Name and with no
		/// filter collection.
		/// </summary>
		public static void LaunchDNDSelectionDialog(IEntity aBoundEntity, PropertyInfo<Guid> aBoundProperty)
		{
			LaunchSelectionDialog<DNDReasonCodeCollection, DNDReasonCode>(aBoundEntity, aBoundProperty, Resources.SelectDNDCode, null,
				DNDReasonCode.Properties.Reporting.Name, DNDReasonCode.Properties.Name.Name);
		}

		/// <summary>
		/// Make-busy reasons, shown the same way as the DND codes.
		/// </summary>
		public static void LaunchMKBSelectionDialog(IEntity aBoundEntity, PropertyInfo<Guid> aBoundProperty)
		{
			LaunchSelectionDialog<MakeBusyReasonCollection, MakeBusyReason>(aBoundEntity, aBoundProperty, Resources.SelectMKBCode, null,
				MakeBusyReason.Properties.Reporting.Name, MakeBusyReason.Properties.Name.Name);
		}

		#endregion

		#region Binding

		/// <summary>
		/// Each Bind*Selector wrapper only fixes the collection type T, whose lookup list resolves
		/// the displayed name for the bound ID.
		/// </summary>
		public static void BindSubroutineSelector(DataPageBase aPage, EntityCollectionControl aSelector, System.Windows.Forms.Control aRelatedControl, PropertyInfo<Guid> aPropertyToBind, bool aAllowChanging)
		{
			BindToEntityControlTo<SubroutineCollection>(aPage, aSelector, aRelatedControl, aPropertyToBind, aAllowChanging);
		}

		public static void BindCountrySelector(DataPageBase aPage, EntityCollectionControl aCountrySelector, System.Windows.Forms.Control aRelatedControl, PropertyInfo<Guid> aPropertyToBind, bool aAllowChanging)
		{
			BindToEntityControlTo<CountryCollection>(aPage, aCountrySelector, aRelatedControl, aPropertyToBind, aAllowChanging);
		}

		/// <summary>
		/// Unlike the other wrappers, names are resolved through the area base lookup list rather
		/// than the generic lookup for AreaCityCodeCollection.
		/// </summary>
		public static void BindAreaSelector(DataPageBase aPage, EntityCollectionControl aSelector, System.Windows.Forms.Control aRelatedControl, PropertyInfo<Guid> aPropertyToBind, bool aAllowChanging)
		{
			Func<Guid, string> function = id => LookupManagerEx.GetAreaBaseLookupList().FindNameByID(id);	

			BindToEntityControlTo<AreaCityCodeCollection>(aPage, aSelector, aRelatedControl, aPropertyToBind, aAllowChanging, function);
		}		

		/// <summary>
		/// Does the same work as the five-parameter overload, except that the caller supplies the
		/// ID-to-name function. T is only constrained here and does not change the body.
		/// </summary>
		public static void BindToEntityControlTo<T>(DataPageBase aPage, EntityCollectionControl aSelector, System.Windows.Forms.Control aRelatedControl, IPropertyInfo aProperty, bool aAllowChanging, Func<Guid, string> function) where T : class, IEntityCollection, new()
		{
			// The launch button shows when changing is allowed or the page's entity is new. For
			// example, aAllowChanging false on an existing record hides it, while the same flag on
			// a new record still shows it.
			aSelector.ShowLaunchButton = aAllowChanging || aPage.DataSource.IsNew;

			aSelector.DisplayMemberFunc = function;

			// Without a related control the short BindingInfo constructor is used; with one, two
			// true flags and that control are passed as well.
			if (aRelatedControl == null)
			{
				aPage.AddBoundControl(new ObjectModel.Types.BindingInfo(aSelector, aProperty.Name));
			}
			else
			{
				aPage.AddBoundControl(new ObjectModel.Types.BindingInfo(aSelector, aProperty.Name, true, true, aRelatedControl));
			}
		}

		public static void BindCitySelector(DataPageBase aPage, EntityCollectionControl aSelector, System.Windows.Forms.Control aRelatedControl, PropertyInfo<Guid> aPropertyToBind, bool aAllowChanging)
		{
			BindToEntityControlTo<CityExchangeCollection>(aPage, aSelector, aRelatedControl, aPropertyToBind, aAllowChanging);
		}

		public static void BindDNDSelector(DataPageBase aPage, EntityCollectionControl aSelector, System.Windows.Forms.Control aRelatedControl, PropertyInfo<Guid> aPropertyToBind, bool aAllowChanging)
		{
			BindToEntityControlTo<DNDReasonCodeCollection>(aPage, aSelector, aRelatedControl, aPropertyToBind, aAllowChanging);
		}

		public static void BindMKBSelector(DataPageBase aPage, EntityCollectionControl aSelector, System.Windows.Forms.Control aRelatedControl, PropertyInfo<Guid> aPropertyToBind, bool aAllowChanging)
		{
			BindToEntityControlTo<MakeBusyReasonCollection>(aPage, aSelector, aRelatedControl, aPropertyToBind, aAllowChanging);
		}


		/// <summary>
		/// Prompts, shown with Name and Description and with no filter collection.
		/// </summary>
		public static void LaunchPromptSelectionDialog(IEntity aBoundEntity, PropertyInfo<Guid> aBoundProperty)
		{
			LaunchSelectionDialog<PromptCollection, Prompt>(aBoundEntity, aBoundProperty, Resources.SelectPromptTitle, null,
				Prompt.Properties.Name.Name, Prompt.Properties.Description.Name);
		}
		/// <summary>
		/// Business schedules, shown with the Name column only.
		/// </summary>
		public static void LaunchScheduleSelectionDialog(IEntity aBoundEntity, PropertyInfo<Guid> aBoundProperty)
		{
			LaunchSelectionDialog<BusinessScheduleCollection, BusinessSchedule>(aBoundEntity, aBoundProperty, Resources.SelectScheduleTitle, null, BusinessSchedule.Properties.Name.Name);
		}

		public static void LaunchVoiceQueueSelectionDialog(IEntity aBoundEntity, PropertyInfo<Guid> aBoundProperty)
		{
			// The filter is the lookup manager's voice-only queues narrowed to real-time ones,
			// shown with Name and Dialable.
			LaunchSelectionDialog<QueueCollection, QueueBase>(aBoundEntity, aBoundProperty, Resources.SelectVoiceQueueTitle, LookUpManager.QueueVoiceOnly.WhereIsRealTime(), 
				QueueBase.Properties.Name.Name, QueueBase.Properties.Dialable.Name);
		}

		public static void LaunchExtensionSelectionDialog(IEntity aBoundEntity, PropertyInfo<Guid> aBoundProperty)
		{
			// Extensions, shown with Name and Reporting and with no filter collection.
			LaunchSelectionDialog<ExtensionCollection, Extension>(aBoundEntity, aBoundProperty, Resources.SelectExtensionTitle, null, Extension.Properties.Name.Name, Extension.Properties.Reporting.Name);
		}

		#region Helper Functions

		public static void BindToEntityControlTo<T>(DataPageBase aPage, EntityCollectionControl aSelector, System.Windows.Forms.Control aRelatedControl, IPropertyInfo aProperty, bool aAllowChanging) where T : class, IEntityCollection, new()
		{
			aSelector.ShowLaunchButton = aAllowChanging || aPage.DataSource.IsNew;

			// The lambda looks up the lookup list for T each time a name is needed for an ID,
			// rather than capturing one list up front.
			aSelector.DisplayMemberFunc = id => LookupManagerEx.GetLookupValueList<T>().FindNameByID(id);

			if (aRelatedControl == null)
			{
				aPage.AddBoundControl(new ObjectModel.Types.BindingInfo(aSelector, aProperty.Name));
			}
			else
			{
				aPage.AddBoundControl(new ObjectModel.Types.BindingInfo(aSelector, aProperty.Name, true, true, aRelatedControl));
			}
		}

		/// <summary>
		/// Builds and configures the dialog but does not show it; the caller owns it and must
		/// dispose it.
		/// </summary>
		private static BrowseEntityCollectionDialog CreateSelectionDialog<C,E>(IEntity aBoundEntity, PropertyInfo<Guid> aPropertyToBind, string  aTitle,
			EntityCollection<C, E> aFilterCollection, string[] aColumnNamesToDisplay) where C: EntityCollection<C,E>, new() where E:Entity<E>
		{
			BrowseEntityCollectionDialog dialog = new BrowseEntityCollectionDialog(aTitle, aColumnNamesToDisplay);

			// Guid.Empty means nothing is bound yet, so no row is pre-checked and selection
			// sorting stays off.
			Guid selectedId = aBoundEntity.GetPropertyValue(aPropertyToBind);
			if (selectedId != Guid.Empty)
			{
				dialog.GroupingFilteredpagedList.CheckEntity(selectedId);
				dialog.GroupingFilteredpagedList.SortBySelected = true;
			}

			// The dialog gets a new empty entity of type E together with the filter collection,
			// which several callers pass as null.
			dialog.SetDataSource<C, E>(Entity<E>.New(), aFilterCollection);
			dialog.GroupingFilteredpagedList.GroupingFilteredList.ColumnAutoSize = true;
			dialog.GroupingFilteredpagedList.AllowMultiSelect = false;

			return dialog;
		}

		/// <summary>
		/// Only an OK result changes the bound property; any other result leaves it untouched. The
		/// params array lets callers list one or more columns inline.
		/// </summary>
		private static void LaunchSelectionDialog<C,E>(IEntity aBoundEntity, PropertyInfo<Guid> aPropertyToBind, string aTitle,
			EntityCollection<C, E> aFilterCollection, params string[] aColumnNamesToDisplay) where C: EntityCollection<C,E>, new() where E:Entity<E>
		{
			using(BrowseEntityCollectionDialog dialog = CreateSelectionDialog<C, E>(aBoundEntity, aPropertyToBind, aTitle, aFilterCollection, aColumnNamesToDisplay))
			{				
				if(dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
				{
					// The selected record is cast directly to E, and its ID is written into the
					// bound property.
					var item = (E) dialog.GetSelectedRecord();
					aBoundEntity.SetPropertyValue(aPropertyToBind, item.ID);
				}
			}
		}

		#endregion
		#endregion
	}
}
