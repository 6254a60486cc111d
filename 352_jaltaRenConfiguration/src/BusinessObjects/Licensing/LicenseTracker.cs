/*
 * Keeps a running count of licenses in use by watching registered entities and adjusting the
 * allocation counters of a shared LicenseInformation. Get builds one instance from
 * ServerLicenseGetter; the constructor maps entity properties to LicenseConsumptionCriteria that
 * pick an allocation property name from property values. Register stores a baseline row per entity
 * in LicenseTrackingData and subscribes to its events; property changes decrement the allocation
 * chosen by the old values and increment the one chosen by the new values. Unregistering rolls
 * back unsaved changes, while saving makes the current values the new baseline. All state sits
 * behind one static lock, and LicenseInformationChanged fires only after an allocation changed and
 * while events are not suspended.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Threading;
using Csla;
using Csla.Core;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.Common.Reflection;
using jaltaRen.Framework.Common.Threading;
using jaltaRen.Configuration.EnterpriseServices.Client.Management;
using jaltaRen.Configuration.EnterpriseServices.Management.Messages;
using jaltaRen.Configuration.EnterpriseServices.Management.Types;
using jaltaRen.Lookup;

namespace jaltaRen.Configuration.BusinessObjects.Licensing
{
    /// <summary>
    /// Keeps track of license consumption
    /// </summary>
    public partial class LicenseTracker
    {
        /// <summary>
        /// Static, so every instance shares one lock; recursion is allowed so a thread already
        /// holding it can take it again.
        /// </summary>
        private static readonly ReaderWriterLockSlim mLocker = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        private static LicenseTracker mInstance;
        private LicenseInformation mLicenseInformation;
        /// <summary>
        /// Rebuilt after every allocation change and read by GetLicenseInformation without the
        /// lock, hence volatile.
        /// </summary>
        private volatile LicenseInformation mLicenseInformationCopy;
        /// <summary>
        /// Set by UpdateAllocation and cleared by RaiseLicenseInformationChanged only while events
        /// are not suspended, so changes made under suspension still raise one event later.
        /// </summary>
        private bool mLicenseInfoChanged;
        private bool mSuspendEvents;
        private readonly IList<IEntity> mRegisteredEntities = new List<IEntity>();
        private readonly LicenseTrackingData mLicenseTrackingData = new LicenseTrackingData();
        /// <summary>
        /// Keyed by entity property name; one criteria object can appear under several keys, one
        /// per property it inspects.
        /// </summary>
        private readonly IDictionary<string, LicenseConsumptionCriteria> mCriteriaMap = new Dictionary<string, LicenseConsumptionCriteria>();

        /// <summary>
        /// Used by Get and RefreshLicense; replacing it before the first Get supplies the license
        /// from elsewhere, and also changes what GetLicenseInformation returns.
        /// </summary>
        public static Func<LicenseInformation> ServerLicenseGetter = GetLicenseFromServer;

        internal LicenseTracker(LicenseInformation licenseInformation)
        {
            mLicenseInformation = licenseInformation;
            // Each MapCriteria call names the allocation property to count, the entity property,
            // and the value that makes it count; for example the softphone entry counts employees
            // whose TelephonyEndPoint equals Softphone.
            mLicenseInformationCopy = mLicenseInformation.Copy();

            MapCriteria("UsedCCPremiumSupervisorLicenses",
                        jaltaRen.Configuration.BusinessObjects.Employee.Properties.SupervisorLicense,
                        EmployeeSupervisorLicenseType.Premium);

            MapCriteria("UsedCCSoftphoneLicenses",
                        jaltaRen.Configuration.BusinessObjects.Employee.Properties.TelephonyEndPoint,
                        TelephonyEndPointType.Softphone);

            MapCriteria("UsedMCCEmployeeLicenses",
                        jaltaRen.Configuration.BusinessObjects.Employee.Properties.HasLicenseForMCC);

            MapCriteria("UsedVoiceEmployeeLicenses",
                        jaltaRen.Configuration.BusinessObjects.Employee.Properties.HasLicenseForVoice);

            MapCriteria("UsedContactCenterScreenPopLicenses",
                        jaltaRen.Configuration.BusinessObjects.Employee.Properties.HasLicenseForScreenPop);

            MapCriteria("UsedContactCentreSchedulingEmployeeLicenses",
                        jaltaRen.Configuration.BusinessObjects.Employee.Properties.IsScheduled);

            // Pairs two predicates in one criteria: a VWM extension type other than PreAnnounce,
            // and IsRealTime being true.
            MapCriteria("UsedIVRPortLicenses", new Dictionary<IPropertyInfo, Func<object, bool>>
            {
                {
                    jaltaRen.Configuration.BusinessObjects.Extension.Properties.ExtType,
                    extType => Extension.IsVWMExtensionType((ExtensionType) extType) && ((ExtensionType) extType != ExtensionType.PreAnnounce)
                },
                {
                    jaltaRen.Configuration.BusinessObjects.Extension.Properties.IsRealTime,
                    isRealTime => (bool) isRealTime
                }
            });

            MapCriteria("UsedCallAccountingExtensionLicenses", new Dictionary<IPropertyInfo, Func<object, bool>>
            {
                {
                    jaltaRen.Configuration.BusinessObjects.Extension.Properties.ExtType,
                    extType => !Extension.IsVWMExtensionType((ExtensionType) extType)
                },
                {
                    jaltaRen.Configuration.BusinessObjects.Extension.Properties.IsCosted,
                    isCosted => (bool) isCosted
                },
            });

            // One criteria holding four allocation names, each selected by a different
            // MediaServerFamilyType value, such as Email selecting UsedEmailNodeLicenses.
            MapCriteria(jaltaRen.Configuration.BusinessObjects.MediaServerBase.Properties.MediaServerFamilyType, new Dictionary<string, NodeFamilies>
            {
                { "UsedEmailNodeLicenses", NodeFamilies.Email },
                { "UsedChatNodeLicenses", NodeFamilies.Chat },
                { "UsedSMSNodeLicenses", NodeFamilies.SMS },
                { "UsedOpenMediaNodeLicenses", NodeFamilies.OpenMedia }
            });

            MapCriteria("UsedSIPCCNodeLicenses", jaltaRen.Configuration.BusinessObjects.MediaServerBase.Properties.MediaServerType, NodeTypes.SIPCC);

            MapCriteria("UsedVoiceEnterpriseNodeLicenses", jaltaRen.Configuration.BusinessObjects.MediaServerBase.Properties.IsLicensedForVoice);
        }

        /// <summary>
        /// Handles the <see cref="LicenseInformationChanged"/> event.
        /// </summary>
        public event Action LicenseInformationChanged;

        /// <summary>
        /// Gets an instance of <see cref="LicenseTracker"/>
        /// </summary>
        public static LicenseTracker Get()
        {
            // Double-checked creation: the unlocked test skips the lock once built, and the second
            // test stops two racing threads from both constructing.
            if (mInstance == null)
            {
                LockUtil.ActUnderWriteLock(mLocker, () =>
                {
                    if (mInstance == null)
                    {
                        mInstance = new LicenseTracker(ServerLicenseGetter());
                    }
                });
            }

            return mInstance;
        }

        /// <summary>
        /// Gets or sets a value determining whether event raising should be suspended.
        /// </summary>
        public bool SuspendEvents
        {
            get { return LockUtil.AcquireUnderReadLock(mLocker, () => mSuspendEvents); }
            set
            {
                // Only a real change of the flag raises, so turning suspension off delivers any
                // change recorded while it was on.
                var suspensionChanged = false;
                LockUtil.ActUnderWriteLock(mLocker, () =>
                {
                    if (mSuspendEvents != value)
                    {
                        mSuspendEvents = value;
                        suspensionChanged = true;
                    }
                });

                if (suspensionChanged)
                {
                    RaiseLicenseInformationChanged();
                }
            }
        }

        /// <summary>
        /// Gets a cached copy of the <see cref="LicenseInformation"/>
        /// </summary>
        public LicenseInformation GetLicenseInformation()
        {
            // With the default getter the same cached copy is returned until the next allocation
            // change; with any other getter each call makes a fresh copy.
            if (ServerLicenseGetter == GetLicenseFromServer)
            {
                return mLicenseInformationCopy;
            }

            return mLicenseInformation.Copy();
        }

        /// <summary>
        /// Indicates whether the License will track the <paramref name="entity"/>
        /// </summary>
        public bool IsSupported(IEntity entity)
        {
            return LicenseTrackingData.IsSupported(entity);
        }

        /// <summary>
        /// Registers the <paramref name="entity"/> for tracking. This <see cref="Entity"/> must be new and not dirty at the time of registration.
        /// </summary>
        public void Register(IEntity entity)
        {
            // A dirty entity that is not new is logged and left unregistered instead of throwing;
            // new entities pass even when dirty.
            if (entity.IsDirty && !entity.IsNew)
            {
                Logger.Log(this, new ArgumentException(string.Format("An Entity cannot be dirty during registration. Entity Type:{0}, ID:{1}", entity.GetType().Name, entity.ID)));
                return;
            }

            LockUtil.ActUnderWriteLock(mLocker, () =>
            {
                if (mRegisteredEntities.Contains(entity))
                {
                    throw new InvalidOperationException("This Entity is already registered.");
                }

                // Accepting the new row makes its values the original version, the baseline that
                // later change handling and RejectChanges compare against.
                mLicenseTrackingData.AddEntityRow(entity).AcceptChanges();
                
                mRegisteredEntities.Add(entity);
                entity.PropertyChanged += OnEntityChanged;
                entity.Saved += OnEntitySaved;
            });
        }

        /// <summary>
        /// Unregisters the <paramref name="entity"/> from tracking.
        /// </summary>
        public void Unregister(IEntity entity)
        {
            LockUtil.ActUnderWriteLock(mLocker, () =>
            {
                UnsafeUnregister(entity);
            });

            RaiseLicenseInformationChanged();
        }

        private void OnEntityChanged(object sender, PropertyChangedEventArgs changeArgs)
        {
            LockUtil.ActUnderWriteLock(mLocker, () =>
                            {
                                // The row's original and current values give the before and after
                                // maps for the allocation update.
                                var entityRow = mLicenseTrackingData.FindEntityRow((IEntity)sender);
                                
                                var oldValuesMap = LicenseTrackingData.GetPropertyValuesMap(entityRow, true);
                                var newValuesMap = LicenseTrackingData.GetPropertyValuesMap(entityRow);

                                switch (changeArgs.PropertyName)
                                {
                                    case "CritType":
                                        // Each case hands both maps to the criteria mapped under
                                        // that key, so one change can move a count from one
                                        // allocation property to another.
                                        UpdateAllocations(mCriteriaMap["CritType"], oldValuesMap, newValuesMap);
                                        break;
                                    case "mIsVoiceMail":
                                    case "mIsOutboundOnly":
                                        UpdateAllocations(mCriteriaMap["mIsVoiceMail"], oldValuesMap, newValuesMap);
                                        break;
                                    case "mAudioPath":
                                        UpdateAllocations(mCriteriaMap["mAudioPath"], oldValuesMap, newValuesMap);
                                        break;
                                    case "LicenseStatus":
                                        UpdateAllocations(mCriteriaMap["LicenseStatus"], oldValuesMap, newValuesMap);
                                        break;
                                    case "ExtType":
                                        UpdateAllocations(mCriteriaMap["ExtType"], oldValuesMap, newValuesMap);
                                        break;
                                    case "IsRealTime":
                                        UpdateAllocations(mCriteriaMap["IsRealTime"], oldValuesMap, newValuesMap);
                                        break;
                                    case "IsCosted":
                                        UpdateAllocations(mCriteriaMap["IsCosted"], oldValuesMap, newValuesMap);
                                        break;
                                    case "MediaServerFamilyType":
                                        UpdateAllocations(mCriteriaMap["MediaServerFamilyType"], oldValuesMap, newValuesMap);
                                        break;
                                    case "MediaServerType":
                                        UpdateAllocations(mCriteriaMap["MediaServerType"], oldValuesMap, newValuesMap);
                                        break;
                                    case "IsLicensedForVoice":
                                        UpdateAllocations(mCriteriaMap["IsLicensedForVoice"], oldValuesMap, newValuesMap);
                                        break;
                                    default:
                                        // There are column changes for which we do not have any criteria mapped, we do not
                                        // track changes in such columns
                                        return;
                                }
                            });

            // Runs even when the default branch returned early; without a pending change the flag
            // keeps the event from firing.
            RaiseLicenseInformationChanged();
        }

        /// <summary>
        /// Old values decrement first and new values increment second; if both pick the same
        /// allocation property the two steps cancel, and if neither picks one nothing changes.
        /// </summary>
        private void UpdateAllocations(LicenseConsumptionCriteria criteria, IDictionary<string, object> currentValuesMap, IDictionary<string, object> newValuesMap)
        {
            // Decrement allocation for current values
            CheckAndAct(criteria, currentValuesMap, DecrementAllocation);

            // Increment allocation for new values
            CheckAndAct(criteria, newValuesMap, IncrementAllocation);
        }

        /// <summary>
        /// A null allocation property means the values match no license, so no counter is touched.
        /// </summary>
        private static void CheckAndAct(LicenseConsumptionCriteria criteria, IDictionary<string, object> valuesMap, Action<string> action)
        {
            var allocationProperty = criteria.GetAllocationProperty(valuesMap);
            if (allocationProperty != null)
            {
                action(allocationProperty);
            }
        }

        /// <summary>
        /// Gets a list of registered entities.
        /// </summary>
        public IList<IEntity> GetRegistered()
        {
            // Returns a snapshot, so callers can enumerate it while registrations change.
            return LockUtil.AcquireUnderReadLock(mLocker, () => mRegisteredEntities.ToList());
        }

        /// <summary>
        /// Refreshes the License by requesting from the Server. This method cannot be called if any of the registered entities is dirty.
        /// </summary>
        public void RefreshLicense()
        {
            // Only the dirty check runs under the read lock; the returned null serves only to
            // satisfy the value-returning helper.
            LockUtil.AcquireUnderReadLock<string>(mLocker, () =>
            {
                if (mRegisteredEntities.Any(entity => entity.IsDirty))
                {
                    throw new InvalidOperationException("Cannot refresh while a registered entity is dirty");
                }
                return null;
            });

            // Accepting all rows makes the current values the baseline, so later unregistering
            // does not roll back counts the fresh license already reflects.
            mLicenseTrackingData.AcceptChanges();
            mLicenseInformation = ServerLicenseGetter();
            mLicenseInformationCopy = mLicenseInformation.Copy();
        }

        /// <summary>
        /// Clears all registrations.
        /// </summary>
        public void ClearRegistrations()
        {
            // The list is copied first because UnsafeUnregister removes each entity from
            // mRegisteredEntities, which would break enumeration of the live list.
            LockUtil.ActUnderWriteLock(mLocker, () =>
            {
                mRegisteredEntities.ToList().ForEach(UnsafeUnregister);
            });
            
            RaiseLicenseInformationChanged();
        }

        /// <summary>
        /// Removes all link between the <paramref name="entity"/> and license. 
        /// </summary>
        public void RemoveLicenses(IEntity entity)
        {
            // For each criteria keyed by a property the entity has, the allocation chosen by its
            // current values is found; Distinct makes a criteria reached through several keys
            // decrement only once. No change event is raised here.
            LockUtil.ActUnderWriteLock(mLocker, () =>
            {
                var propertyMap = entity.GetAllPropertyInfos();
                mCriteriaMap
                    .Where(pair => propertyMap.ContainsKey(pair.Key))
                    .Select(pair => pair.Value.GetAllocationProperty(pair.Value.GetPropertyMap(entity)))
                    .Distinct()
                    .Where(allocationProperty => allocationProperty != null)
                    .ForEach(DecrementAllocation);
            });
        }

        private void IncrementAllocation(string propertyName)
        {
            UpdateAllocation(propertyName, true);
        }

        private void DecrementAllocation(string propertyName)
        {
            UpdateAllocation(propertyName, false);
        }

        /// <summary>
        /// Reads the named int counter from the allocation by reflection and writes it back
        /// adjusted by one, e.g. UsedCCSoftphoneLicenses at 5 becomes 6 on increment or 4 on
        /// decrement, then refreshes the cached copy and marks the change.
        /// </summary>
        private void UpdateAllocation(string allocPropertyName, bool increment)
        {
            var allocation = mLicenseInformation.GetAllocation();
            var currentValue = (int) TypeUtil.GetPropertyValue(allocation, allocPropertyName);

            var value = increment ? 1 : -1;

            TypeUtil.SetPropertyValue(allocation, allocPropertyName, currentValue + value);
            mLicenseInformationCopy = mLicenseInformation.Copy();
            mLicenseInfoChanged = true;
        }

        private void RaiseLicenseInformationChanged()
        {
            // While suspended the flag is left set, so the change is still reported once
            // suspension ends.
            if (!SuspendEvents)
            {
                if (mLicenseInfoChanged && LicenseInformationChanged != null)
                {
                    LicenseInformationChanged();
                }
                mLicenseInfoChanged = false;
            }
        }

        private void OnEntitySaved(object sender, SavedEventArgs args)
        {
            // Accepting the row makes the saved values the baseline, so a later unregister no
            // longer rolls them back.
            LockUtil.ActUnderWriteLock(mLocker, () =>
            {
                mLicenseTrackingData.FindEntityRow((IEntity) sender).AcceptChanges();
            });
        }

        private void RevertAllocationChangesFor(DataRow entityRow)
        {
            // Values are taken before and after RejectChanges, and feeding them through
            // UpdateAllocations undoes the counts for unsaved edits; for example an unsaved switch
            // to Softphone takes one off UsedCCSoftphoneLicenses.
            var oldValuesMap = GetTrackedAllocationInfo(entityRow);
            entityRow.RejectChanges();
            var newValuesMap = GetTrackedAllocationInfo(entityRow);

            var columnNames = entityRow.Table.Columns.Cast<DataColumn>().Select(column => column.ColumnName).ToList();

            // Only criteria that read at least one of the row's columns are replayed.
            mCriteriaMap.Values.Where(value => value.PropertyNames.Any(columnNames.Contains)).ForEach(criteria => UpdateAllocations(criteria, oldValuesMap, newValuesMap));
        }

        /// <summary>
        /// Assumes the caller holds the write lock; Unregister and ClearRegistrations call it
        /// inside one.
        /// </summary>
        private void UnsafeUnregister(IEntity entity)
        {
            var entityDataRow = mLicenseTrackingData.FindEntityRow(entity);
            if (entityDataRow != null)
            {
                RevertAllocationChangesFor(entityDataRow);

                // Delete followed by AcceptChanges removes the row from its table, so the entity
                // can be registered again later.
                entityDataRow.Delete();
                entityDataRow.AcceptChanges();
            }

            mRegisteredEntities.Remove(entity);
            entity.PropertyChanged -= OnEntityChanged;
            entity.Saved -= OnEntitySaved;
        }

        private static LicenseInformation GetLicenseFromServer()
        {
            var service = new LicensingService();
            // Allocation data is requested because the tracker updates the allocation counters.
            var response = service.GetLicenseInformation(new GetLicenseInformationRequest() {IncludeAllocationInformation = true});
            // Errors reported by the service surface as an exception, which then reaches Get or
            // RefreshLicense.
            response.CheckErrorsAndThrow();

            var license = response.License;
            license.GetAllocation();

            return license;
        }

        private void MapCriteria(string allocationPropertyName, PropertyInfo<bool> propertyInfo)
        {
            // Counts an entity while the boolean property is true.
            MapCriteria(allocationPropertyName, new Dictionary<IPropertyInfo, Func<object, bool>> { { propertyInfo, aBool => (bool) aBool } });
        }

        private void MapCriteria<T>(string allocationPropertyName, PropertyInfo<T> propertyInfo, T matchCriteriaValue)
        {
            // Counts an entity while the property equals the given value.
            MapCriteria(allocationPropertyName, new Dictionary<IPropertyInfo, Func<object, bool>>
            {
                {
                    propertyInfo, @object => Equals((T) @object, matchCriteriaValue)
                }
            });
        }

        private void MapCriteria(string allocationPropertyName, IDictionary<IPropertyInfo, Func<object, bool>> criteria)
        {
            MapCriteria(new Dictionary<string, IDictionary<IPropertyInfo, Func<object, bool>>> {{allocationPropertyName, criteria}});
        }

        /// <summary>
        /// Builds one allocation name per value of a single property; all of them end up in one
        /// criteria object.
        /// </summary>
        private void MapCriteria<T>(PropertyInfo<T> property, IEnumerable<KeyValuePair<string, T>> criteria)
        {
            MapCriteria(criteria.ToDictionary(subCriteria => subCriteria.Key,
                                              subCriteria => new Dictionary<IPropertyInfo, Func<object, bool>>
                                                             {
                                                                 {
                                                                     property, @object => Equals((T) @object, subCriteria.Value)
                                                                 }
                                                             } as IDictionary<IPropertyInfo, Func<object, bool>>));
        }

        private void MapCriteria(IDictionary<string, IDictionary<IPropertyInfo, Func<object, bool>>> criteria)
        {
            // Each property the criteria reports points at the same object; a later mapping with
            // the same property name replaces the earlier entry.
            var consumtionCriteria = new LicenseConsumptionCriteria(criteria);
            foreach (string propertyName in consumtionCriteria.PropertyNames)
            {
                mCriteriaMap[propertyName] = consumtionCriteria;
            }
        }

        /// <summary>
        /// Clears the current instance.
        /// </summary>
        public static void Clear()
        {
            // The next Get builds a fresh tracker from ServerLicenseGetter; the old instance keeps
            // its registrations and event subscriptions.
            mInstance = null;
        }
    }
}
