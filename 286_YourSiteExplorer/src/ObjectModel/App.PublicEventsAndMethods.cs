using Csla;
using Csla.Core;
using jaltaRen.Common;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common.ExtensionMethods;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.CallAccounting;
using jaltaRen.Configuration.BusinessObjects.DataProviders;
using jaltaRen.Configuration.EnterpriseServices.Client;
using jaltaRen.Configuration.EnterpriseServices.Client.Communications;
using jaltaRen.Configuration.EnterpriseServices.Communications.Types;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using YourSiteExplorer.Configuration;
using YourSiteExplorer.ObjectModel.Base;
using YourSiteExplorer.ObjectModel.Types;
using YourSiteExplorer.Properties;

namespace YourSiteExplorer.ObjectModel
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class App
    {
        #region Public Events

        //JIRA 9588
        public static void OnIvrFileSyncEventReceived(object sender, FileSyncStatusEventArgs e)
        {
            // The lock is needed because the tracked lists are plain List<T> values inside
            // RemoteFileSynStatus. The concurrent dictionary only guards its own slots, not the
            // lists it holds, so every read and change of a computer's list has to happen inside
            // this lock.
            lock (fileSyncLock)
            {
                // With site-based security on, only NotStarted events for another site are dropped
                // here. Events in any other state from other sites still go through the tracking
                // below.
                if (e.State == ProgressState.Started && LookUpManager.Enterprise.UseSiteBasedSecurity == true && e.SiteRefId != ClientContext.AssociatedSite)
                {
                    Logger.Log(Level.Debug, "Received FileSyncStatusEvent: Due to multi-tenant, changes came from other tenannt");
                    return;
                }
                if (sender is EndPoint)
                {
                    Logger.Log(Level.Debug, "Received FileSyncStatusEvent from [{0}]. Args: [{1}]", ((EndPoint)sender).Identifier, e);
                }
                if (e.State == ProgressState.Completed)
                {//Sync completed, restart tracking for the computer
                    // A Completed event resets the computer's tracking. The whole list is replaced
                    // by a single entry holding this event, so earlier pending entries for that
                    // computer are discarded.
                    RemoteFileSynStatus.TryRemove(e.RemoteIvrComputerName, out List<FileSyncStatusEventArgs> tempValues);
                    RemoteFileSynStatus.TryAdd(e.RemoteIvrComputerName, new List<FileSyncStatusEventArgs>() { e });
                }
                else
                {//Update tracking

                    // A computer with no list yet is handled in the else branch, which starts its
                    // list with this event.
                    if (RemoteFileSynStatus.ContainsKey(e.RemoteIvrComputerName))
                    {
                        //If older version then no remote computer name passed
                        if (RemoteFileSynStatus[e.RemoteIvrComputerName].Count == 1)
                        {//Some rules should applied in terms of checking for completion when the collection has only one value indicating the computer order files all
                            // These rules apply only while the list holds exactly one entry, which
                            // after a Completed reset is that Completed event.
                            if (e.State == ProgressState.Started)
                            {//Check if file is present in it's already completed if so pass back to caller
                                // If the lone entry is Completed, a NotStarted event is forwarded
                                // to listeners and then the method returns. It is not stored, and
                                // the TimeToCompleteDownload reset further down is skipped.
                                FileSyncStatusEventArgs status = RemoteFileSynStatus[e.RemoteIvrComputerName].Find(c => c.State == ProgressState.Completed);
                                if (status != null)
                                {//Sync already completed, so pass this update back to the caller
                                    EventsHelper.Fire(RemoteFileSyncUpdated, sender, e);
                                    return;
                                }
                            }
                            else
                            {//This is not a not started status, so try to remove lingering completed status 
                                // Any state other than NotStarted clears the lone Completed entry,
                                // so tracking restarts from this event.
                                FileSyncStatusEventArgs status = RemoteFileSynStatus[e.RemoteIvrComputerName].Find(c => c.State == ProgressState.Completed);
                                if (status != null)
                                {
                                    RemoteFileSynStatus[e.RemoteIvrComputerName].Remove(status);

                                }
                            }
                        }
                        List<FileSyncStatusEventArgs> serverStatusList = RemoteFileSynStatus[e.RemoteIvrComputerName];
                        // This lookup runs before the removals below. If a RemoveAll later drops
                        // the same entry, the Remove further down finds nothing and changes
                        // nothing.
                        FileSyncStatusEventArgs status1 = serverStatusList.Find(t => t.ID == e.ID);

                        if (e.DownloadSuccessful)
                        {
                            // For MusicOnHold and VoiceFiles, only the entries whose names appear
                            // in e.DownloadedFileNames are closed. Other content types are handled
                            // by the next block or not at all.
                            if (e.DownloadContentType == DownloadContentType.MusicOnHold || e.DownloadContentType == DownloadContentType.VoiceFiles)
                            {
                                serverStatusList.RemoveAll(t =>
                                {
                                    // Entries without a name can never match a downloaded file
                                    // name, so they are always kept.
                                    if (string.IsNullOrEmpty(t.EntityName))
                                    { 
                                        Logger.Log(Level.Debug, "Entity name is null or empty not removing from list");
                                        return false;
                                    }
                                    // This changes the stored entry itself, not a copy. The last
                                    // four characters are cut off so the name can match the
                                    // downloaded file names, for example "greeting.wav" becomes
                                    // "greeting".
                                    if (t.EntityName.IsMusicFile())
                                    {
                                        //Only to keep the record i.e not remove the .wav extension of the description.
                                        t.EntityName = t.EntityName.Remove(t.EntityName.Length - 4, 4);
                                    }
                                    // An entry is removed only when all three hold: its content
                                    // type matches this event, it has not already succeeded, and
                                    // its name is among the downloaded files.
                                    bool val = (t.DownloadContentType == e.DownloadContentType) && (!t.DownloadSuccessful) && (e.DownloadedFileNames.Contains(t.EntityName));
                                    if (val)
                                    {
                                        Logger.Log(Level.Debug, "Ivr Sync Removing Name {0} State {1} from list since it was found and downloaded successfully",
                                            t.EntityName, t.State);
                                    }
                                    return val;
                                });

                            }
                        }

                        if (e.DownloadSuccessful)
                        {//This closes the loop for VXML_FILES and SOUND_FILES i.e. once IVR has downloaded remove all these files

                            if (e.DownloadContentType == DownloadContentType.SoundAndAVFiles || e.DownloadContentType == DownloadContentType.VxmlFilesNSoundFilesWithAVFiles)
                            {
                                Logger.Log(Level.Debug, "DownloadContentType is {0}, the downloaded filenames are {1}", e.DownloadContentType, e.ToString());
                                // For sound and AV bundles, every entry that has not succeeded and
                                // is still NotStarted or InProgress is removed, whatever its
                                // content type or name. One successful bundle event therefore
                                // clears all pending work for the computer.
                                serverStatusList.RemoveAll(t =>
                                {//May 19 2014 Ignore removing SOUND_FILE and SOUND_AV_FILES when ever status updated as IVR Receiver is passing file name and not description
                                    //This will hold the locks on the files even after they are completed, and IVR_Syncs back saying unable to overwrite or delete files.
                                    bool val = (!t.DownloadSuccessful) && (t.State == ProgressState.Downloading || t.State == ProgressState.Started);
                                    Logger.Log(Level.Debug, "Removing: {0} - Entity Name is {1}, Content Type is {2}, State is {3}",
                                      val, t.EntityName, t.DownloadContentType, t.State);
                                    return val;
                                });
                            }
                        }
                        if (status1 != null)
                        {//Basically Ignore logging this status message 
                            bool ignore = false;
                            // An InProgress event that arrives after the entry has already moved
                            // past NotStarted is out of order. The old entry is kept and the late
                            // event is not added.
                            if (e.State == ProgressState.Downloading && status1.State != ProgressState.Started)
                            {
                                Logger.Log(Level.Debug, "Ignore record as it was not in the correct order file has already been downloaded");
                                ignore = true;
                            }
                            if (!ignore)
                            {
                                Logger.Log(Level.Debug, string.Format("Removing {0} from {1} App.RemoteFileSynStatus", status1, e.RemoteIvrComputerName));
                                serverStatusList.Remove(status1);
                                Logger.Log(Level.Debug, string.Format("Adding {0} from {1} App.RemoteFileSynStatus", e, e.RemoteIvrComputerName));
                                // New or updated entries always go to the end, so list order
                                // follows arrival order, not ID.
                                serverStatusList.Add(e);//Now add newly to end of list
                            }

                        }
                        else
                        {
                            serverStatusList.Add(e);//Now add newly to end of list
                        }

                        // Once the list holds more than one entry, the entry described as
                        // SyncCompleted is removed. Only the first such entry is removed, because
                        // newer activity means the computer is no longer fully synced.
                        if (RemoteFileSynStatus[e.RemoteIvrComputerName].Count > 1)
                        {//Basically If Downloaded Sound Files / Vxml Sound Files should be the last in processing/downloading hence any former status should be marked for completion
                            FileSyncStatusEventArgs SynStatus = RemoteFileSynStatus[e.RemoteIvrComputerName].FirstOrDefault(filesync => filesync.Description == Resources.SyncCompleted);
                            if (SynStatus != null)
                            {
                                serverStatusList.Remove(SynStatus);
                            }
                        }
                        // This writes back the same list reference that was changed above.
                        RemoteFileSynStatus[e.RemoteIvrComputerName] = serverStatusList;
                    }
                    else
                    {
                        RemoteFileSynStatus.TryAdd(e.RemoteIvrComputerName, new List<FileSyncStatusEventArgs>() { e });
                    }
                }

                // JIRA 9588



                if (e.State == ProgressState.Started) // Start Tracking
                {
                    // A NotStarted event resets the download timing on every computer for entries
                    // with the same ID that are already marked successful. DownloadSuccessful
                    // itself stays true.
                    foreach (string remote in RemoteFileSynStatus.Keys)
                    {
                        RemoteFileSynStatus[remote].ForEach((c) =>
                        {
                            if (c.ID == e.ID && c.DownloadSuccessful == true)
                            {
                                Logger.Log(Level.Debug, "Resetting download to be false for record {0}", c);
                                c.TimeToCompleteDownload = 0;
                            }
                            //To Track Percentage of Completed Download We need to check if how long IVR Took to Download it and estimate the percentage completion.
                        });
                    }
                }

                // Listeners run while fileSyncLock is still held. A handler that blocks, or waits
                // on another thread that raises a sync event, stalls all file sync tracking.
                EventsHelper.Fire(RemoteFileSyncUpdated, sender, e);
            }

        }


        /// <summary>
        /// The order of steps is: refresh the license, notify listeners, sync the lookups, then
        /// drop tracking for deleted computers.
        /// </summary>
        private static void OnEnterpriseEntityDataChanged(object sender, EntityDataChangedEventArgs e)
        {
            if (e != null)
            {
                RefreshLicenseInformation(Application, EventArgs.Empty);
                EventsHelper.Fire(EntityDataChanged, sender, e);
                LookUpManager.SyncChanges(e.ChangeList);

                //JIRA 9588
                List<EntityDataChange> values = e.ChangeList.FindAll(
                    c => c.ChangeType == EntityDataChangeType.Delete &&
                    c.DeviceType.ToLower() == typeof(Computer).Name.ToLower());
                // The purge uses the change's Name as the key. It only works when that name equals
                // the RemoteIvrComputerName the sync events used. The device type is compared
                // case-insensitively.
                values.ForEach((c) =>
                {
                    RemoteFileSynStatus.TryRemove(c.Name, out List<FileSyncStatusEventArgs> tempValues);
                });
                //=================
            }
        }
        #endregion

        #region Public Methods
        public static bool CheckApplicationAccess()
        {
            // The "application" parameter is written onto the shared current principal before the
            // check, so the check is made for this application.
            Authentication.Instance.CurrentPrincipal.AuthorizationParameters["application"] = "YSE";
            return Authentication.Instance.CurrentPrincipal.CheckAccess();
        }

        public static void NotifyCallflowLoaded(object sender, CallflowLoadedEventArgs e)
        {
            OnCallflowLoaded(sender, e);
        }

        public static void NotifyCallflowSelectionChanged(object sender, CallflowSelectionChangedEventArgs e)
        {
            OnCallflowSelectionChanged(sender, e);
        }

        public static void NotifyCallflowSelectedChanged(object sender, CallflowSelectionChangedEventArgs e)
        {
            OnCallflowSelectedChanged(sender, e);
        }

        public static Category GetCategoryForType(Type t)
        {
            if (t == null)
            {
                return null;
            }

			ObjectMapping om;
			Category retVal = null;

			// A null type returns null above, and an unmapped type also returns null.
			if (Application.m_objectMappingLookup.TryGetValue(t, out om))
			{
				retVal = Application.m_categories.FindByID(om.CategoryID);
			}
            return retVal;
        }

        public static Section GetSectionForType(Type t)
        {
            ObjectMapping objectMapping;
            Section retVal = null;
            if (Application.m_objectMappingLookup.TryGetValue(t, out objectMapping))
            {
                retVal = Application.m_sections.FindByID(objectMapping.SectionID);
            }
            return retVal;
        }

        public static void SetDefaultSectionForType(Type t, Guid aSectionId)
        {
            if (t == null)
            {
                return;
            }

			ObjectMapping om;

			if (Application.m_objectMappingLookup.TryGetValue(t, out om))
			{
				// This changes the shared mapping object, so every later GetSectionForType for
				// this type returns the new section. An unmapped type is left unchanged without
				// any error.
				om.SectionID = aSectionId;
			}
        }

        public static Guid GetCategoryIDForType(Type t)
        {
            ObjectMapping om;
            Guid categoryID = Guid.Empty;

            if (Application.m_objectMappingLookup.TryGetValue(t, out om))
            {
                categoryID = om.CategoryID;
            }
            return categoryID;
        }

        public static Guid GetCategoryIDForDatasource(object dataSource)
        {
            // A null dataSource throws NullReferenceException here.
            return GetCategoryIDForType(dataSource.GetType());
        }

        public static Type[] GetAllUIEditorTypesFor(Type t)
        {
            ObjectMapping om;
            Type[] uiTypes = null;

            if (Application.m_objectMappingLookup.TryGetValue(t, out om))
            {
                uiTypes = om.UITypes;
            }
            return uiTypes;
        }

        public static Type GetDefaultUIEditorTypeFor(Type t)
        {
            Type[] uiTypes = GetAllUIEditorTypesFor(t);
            Type retVal = null;
            if (uiTypes != null)
            {
                // The first registered editor is the default. An empty array would throw
                // IndexOutOfRangeException here.
                retVal = uiTypes[0];
            }
            return retVal;
        }

        public static Control CreateDefaultUIEditorFor(Type t)
        {
            Type typeToCreate = GetDefaultUIEditorTypeFor(t);
            if (typeToCreate == null)
            {
                throw new ArgumentException("UI Editor is not defined for type");
            }

            // If the editor type is not a Control, this returns null instead of throwing.
            Control retVal = Activator.CreateInstance(typeToCreate) as Control;
            return retVal;
        }

        public static IEntityCollection BuildSearchWhereClause(IEntityCollection collection, PerformSearchEventArgs e)
        {
            return BuildSearchWhereClause(collection, e, true, true);
        }


        public static IEntityCollection BuildSearchWhereClause(IEntityCollection collection, PerformSearchEventArgs e, bool clearCollection, bool clearWhereClause = true)
        {
            // When the collection is erased, clearWhereClause has no effect. Otherwise the
            // order-by is always cleared, and existing where terms are kept when clearWhereClause
            // is false.
            if(clearCollection == true)
            {
                collection.EraseAll();
            }
            else 
            {
                if (clearWhereClause == true)
                {
                    collection.ClearWhere();
                }
                collection.ClearOrderBy();
            }

            // The Like terms are ORed together inside one group that is ANDed with any kept terms.
            // A row matches if any token matches any column. Single quotes are doubled before the
            // value is passed on.
            collection.BeginWhereGroup(CombinationOperator.And);
            foreach (string column in e.ColumNames)
            {
                foreach (var token in e.TokenizedSearchString)
                {
                    collection.Where(collection.GetChildPropertyInfoByName(column), token.Token.Replace("'", "''"), CriteriaOperator.Like,
                        CombinationOperator.Or);
                }
            }
            collection.EndWhereGroup();

            return collection;
        }

        public static IEntityCollection BuildSearchWithFilterWhereClause(IEntityCollection collection, PerformSearchEventArgs e, string filterString, string filterOnColumnName)
        {
            collection.ClearOrderBy();
            collection.ClearWhere();

            collection.Where(collection.GetChildPropertyInfoByName(filterOnColumnName), filterString, CriteriaOperator.StartsWith, CombinationOperator.And);

            foreach (string column in e.ColumNames)
            {
                foreach (var token in e.TokenizedSearchString)
                {
                    IPropertyInfo propInfo = collection.GetChildPropertyInfoByName(column);

                    // Every term here is ANDed. The filter column must start with filterString,
                    // and with two columns and two tokens, each column must match both tokens.

                    collection.Where(propInfo, token.Token.Replace("'", "''"), CriteriaOperator.Like,
                        CombinationOperator.And);
                }
            }

            return collection;
        }

        public static bool IsOutboundRootPattern(DigitPattern digitPattern)
        {
            bool pattern = false;

            // A pattern counts as a root only when its own ID equals the plan's root reference. A
            // pattern with no plan gives false.
            var plan = GetPlanForDigitPattern(digitPattern) as IDigitPatternPlan;

            if (plan != null)
            {
                pattern = digitPattern.ID == plan.OutboundPatternRootRefId;
            }
            return pattern;
        }

        public static bool IsInboundRootPattern(DigitPattern digitPattern)
        {
            bool pattern = false;

            var plan = GetPlanForDigitPattern(digitPattern) as IDigitPatternPlan;

            if (plan != null)
            {
                pattern = digitPattern.ID == plan.InboundPatternRootRefId;
            }
            return pattern;
        }

        public static bool IsInternalRootPattern(DigitPattern digitPattern)
        {
            bool pattern = false;

            var plan = GetPlanForDigitPattern(digitPattern) as IDigitPatternPlan;

            if (plan != null)
            {
                pattern = digitPattern.ID == plan.InternalPatternRootRefId;
            }
            return pattern;
        }

        public static bool IsCallDirection(DigitPattern digitPattern)
        {
            return IsOutboundRootPattern(digitPattern) || IsInboundRootPattern(digitPattern) || IsInternalRootPattern(digitPattern);
        }

        public static string GetDigitPatternName(DigitPattern digitPattern)
        {
            string name = string.Empty;
            if (digitPattern != null)
            {
                name = digitPattern.Pattern;
                // Root patterns usually have an empty Pattern, so they are shown by direction. An
                // empty pattern that is not a root keeps the empty string.
                if (name == string.Empty)
                {
                    if (IsOutboundRootPattern(digitPattern))
                    {
                        name = Resources.Outbound;
                    }
                    else if (IsInboundRootPattern(digitPattern))
                    {
                        name = Resources.Inbound;
                    }
                    else if (IsInternalRootPattern(digitPattern))
                    {
                        name = Resources.Internal;
                    }
                }
            }
            return name;
        }
        /// <summary>
        /// Gets the Plan associated with the specified digit pattern.
        /// </summary>
        /// <param name="digitPattern">The digit pattern for which to retrieve a plan.</param>
        /// <returns>An IENtity representing the plan that contains a digit pattern hierarchy that the digit pattern belongs to.</returns>
        public static IEntity GetPlanForDigitPattern(DigitPattern digitPattern)
        {
            // A null digitPattern throws here. The walk ends at the topmost ancestor, and that
            // ancestor's ID is what gets matched against plan roots.
            DigitPattern parentPattern = digitPattern;
            IEntity planEntity = null;

            //walk backwards until we find the root pattern.
            while (parentPattern.GetParent() != null)
            {
                parentPattern = parentPattern.GetParent();
            }

            // Carrier plans are searched before subscriber plans, and the first plan that matches
            // wins.
            var carrierPlans = Categories.FindByID(CarrierPlanCategoryIdentifier).DataSource as CarrierPlanCollection;

            foreach (CarrierPlan carrierPlan in carrierPlans.Cast<CarrierPlan>())
            {
                if (parentPattern.ID == carrierPlan.InternalPatternRootRefId ||
                    parentPattern.ID == carrierPlan.InboundPatternRootRefId ||
                    parentPattern.ID == carrierPlan.OutboundPatternRootRefId)
                {
                    planEntity = carrierPlan;
                    break;
                }
            }
            //no match was found in the carrier plans, so try the subscriber plans.
            if (planEntity == null)
            {
                var subscriberPlans = Categories.FindByID(SubscriberPlanCategoryIdentifier).DataSource as SubscriberPlanCollection;

                foreach (SubscriberPlan subscriberPlan in subscriberPlans.Cast<SubscriberPlan>())
                {
                    if (parentPattern.ID == subscriberPlan.InternalPatternRootRefId ||
                        parentPattern.ID == subscriberPlan.InboundPatternRootRefId ||
                        parentPattern.ID == subscriberPlan.OutboundPatternRootRefId)
                    {
                        planEntity = subscriberPlan;
                        break;
                    }
                }
            }
            // The database fallback runs only for roots that have been saved. An unsaved root with
            // no in-memory match returns null.
            if (!parentPattern.IsNew)
            {
                //this is an extra check to cover the case where this pattern has just been saved, but the pattern maps are not current.
                //so just fallback to manually inspecting the database schema for a direct match on the digit pattern.
                if (planEntity == null)
                {
                    var carrierPlanCol = (new CarrierPlanCollection())
                        .Where(CarrierPlan.Properties.OutboundPatternRootRefId, parentPattern.ID)
                        .Where(CarrierPlan.Properties.InternalPatternRootRefId, parentPattern.ID, CriteriaOperator.Equals, CombinationOperator.Or)
                        .Where(CarrierPlan.Properties.InboundPatternRootRefId, parentPattern.ID, CriteriaOperator.Equals,
                        CombinationOperator.Or).Load();
                    if (carrierPlanCol != null && carrierPlanCol.Count > 0)
                    {
                        planEntity = carrierPlanCol[0];
                    }
                }
                //repeat for subscriber plans.
                if (planEntity == null)
                {
                    var subscriberPlanCol = (new SubscriberPlanCollection())
                        .Where(SubscriberPlan.Properties.OutboundPatternRootRefId, parentPattern.ID)
                        .Where(SubscriberPlan.Properties.InternalPatternRootRefId, parentPattern.ID, CriteriaOperator.Equals, CombinationOperator.Or)
                        .Where(SubscriberPlan.Properties.InboundPatternRootRefId, parentPattern.ID, CriteriaOperator.Equals,
                        CombinationOperator.Or).Load();
                    if (subscriberPlanCol != null && subscriberPlanCol.Count > 0)
                    {
                        planEntity = subscriberPlanCol[0];
                    }
                }
            }
            return planEntity;
        }
        #endregion

        #region "Helper Methods"
        public static Category GetCategoryForContainer(IBusinessObjectContainer container)
        {
            // The container is resolved in this order: the container itself as a Category, then
            // the first item's entity type, then a Category item, and for an empty data source the
            // data source's own type.
            Category retVal = container as Category;
            if (retVal == null && container is BusinessObjectContainer && container.DataSource != null)
            {
                if (container.DataSource.Count > 0)
                {
                    IEntity entity = container.DataSource[0] as IEntity;

                    if (entity != null)
                    {
                        retVal = GetCategoryForType(entity.GetType());
                    }
                    else if (container.DataSource[0] is Category)
                    {
                        retVal = (Category)container.DataSource[0];

                    }
                }
                else
                {
                    retVal = GetCategoryForType(container.DataSource.GetType());
                }
            }
            return retVal;
        }

        /// <summary>
        /// Gets the Full Path for the specified <paramref name="pattern"/> as a dot (.) delimited string.
        /// This can MOST likely be used to display the number in a readable format afterwards
        /// </summary>
        /// <param name="pattern">Pattern that the caller wants the full number string for.</param>
        /// <returns>A dot delimited string containing the pattern numbers in a way that can be represented to the user</returns>
        public static string GetFullDigitPatternPathDelimitedString(DigitPattern pattern)
        {
            return getFullDigitPath(pattern, pattern, true);
        }

        /// <summary>
        /// Gets the Full Path for the specified <paramref name="pattern"/> as a string.
        /// This can MOST likely be used to Generate An Actual Physical Path Afterwards.  Things like Logging and Building
        /// </summary>
        /// <param name="pattern">Pattern that the caller wants the full number string for.</param>
        /// <returns>A string containing the pattern numbers, this string does NOT contain any spacing or delimiters</returns>
        public static string GetFullDigitPatternPathString(DigitPattern pattern)
        {
            return getFullDigitPath(pattern, pattern, false);
        }
        private static string getFullDigitPath(DigitPattern startingPattern, DigitPattern aDigitPattern, bool useDelimiter)
        {
            StringBuilder sb = new StringBuilder();
            // The topmost pattern returns null, and appending null adds nothing, so the root's
            // name never appears in the path. For root -> "9" -> "1", the plain form is "91" and
            // the delimited form is "9", then the delimiter, then "1".
            if (aDigitPattern == null || aDigitPattern.ParentRefId == Guid.Empty) 
            {
                // Because a root or null pattern returns null here, both public path methods
                // return null for them, not an empty string.
                return null;
            }
            sb.Append(getFullDigitPath(startingPattern, aDigitPattern.GetParent(), useDelimiter));
            sb.Append(GetDigitPatternName(aDigitPattern));
            // A delimiter follows every segment except the starting pattern, so the path never
            // ends with one.
            if (useDelimiter && !(object.Equals(aDigitPattern, startingPattern)))
            {
                sb.Append(DEFAULT_DIGIT_PATH_STRING_DELIMITER);
            }

            return sb.ToString();
        }
        #endregion
    }
}
