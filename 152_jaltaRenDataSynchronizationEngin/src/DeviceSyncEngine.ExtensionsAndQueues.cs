/*
 * Copies PBX configuration rows for extensions, queues, ring groups and DND codes into the rows of
 * ZenvafenDataset. It either creates new typed rows or collects DataColumn-to-value pairs and
 * hands them to UpdateFields. On queue updates, UpdateFields' bool result decides whether
 * UpdateModified also stamps the parent queue row. GetCosId, GetCorId and
 * FindZenvafenMediaServerIdFor translate PBX numbers or media-server rows into Zenvafen primary
 * keys, returning Guid.Empty rather than null when nothing matches. CreateExtension shares the
 * mRemainingPortLicenses counter with the rest of the class and decrements it for each real-time
 * VWM-type extension it adds. Queue and ring-group creation both go through CreateBaseQueue, then
 * add an attribute row keyed by the new queue's Pkey, then the queue spectrums.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using static jaltaRen.Configuration.BusinessObjects.Country;
using jaltaRen.Configuration.BusinessObjects.MediaSync;
using jaltaRen.Configuration.BusinessObjects.MediaSync.Mixml.ServiceLayer.Facades;
using jaltaRen.Configuration.EnterpriseServices.Configuration;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.DataSynchronizationEngine.Properties;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Data;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Interfaces;
using jaltaRen.Monitoring.Client;

namespace jaltaRen.DataSynchronizationEngine
{
    public partial class DeviceSyncEngine
    {
        /// <summary>
        /// Only the Name column is synchronized for an existing DND reason code, so UpdateFields
        /// receives a single pair and every other column of the row keeps its current value.
        /// </summary>
        private void UpdateDndCode(PbxConfig.DndCodeRow aDndCode, DSYourSite.tblConfig_DNDReasonCodeRow aExistingDndReasonCodeRow)
        {
            DSYourSite.tblConfig_DNDReasonCodeDataTable dataTable = ZenvafenDataset.tblConfig_DNDReasonCode;
            var updateValues = new Dictionary<DataColumn, object>
            {
                {dataTable.NameColumn, aDndCode.Name}
            };

            UpdateFields(aExistingDndReasonCodeRow, updateValues);
        }
        
        /// <summary>
        /// Builds the fallback device name from a fixed label plus the PBX dialable through the
        /// two-argument DefaultNameFor; this overload and the trunk one differ only in the label
        /// they pass.
        /// </summary>
        private static string DefaultNameFor(PbxConfig.HuntGroupRow aHuntGroup)
        {
            return DefaultNameFor("Hunt group", aHuntGroup.Dialable);
        }

        private static string DefaultNameFor(PbxConfig.TrunkRow aTrunk)
        {
            return DefaultNameFor("Trunk", aTrunk.Dialable);
        }

        /// <summary>
        /// Matches COR rows whose Name equals the COR number as text and whose FKNode equals the
        /// media server id, via a DataTable.Select filter; for example, number 3 on node X gives
        /// "[Name] = '3' AND [FKNode] = 'X'". When several rows match, the first returned wins;
        /// when none match, Guid.Empty is returned, so callers must test for that rather than null.
        /// </summary>
        private Guid GetCorId(int aCorNumber, Guid aMediaServerId)
        {
            DSYourSite.tblConfig_CORRow[] corRows = (DSYourSite.tblConfig_CORRow[])ZenvafenDataset.tblConfig_COR.Select(String.Format("[Name] = '{0}' AND [FKNode] = '{1}'", aCorNumber, aMediaServerId));

            if (corRows.Length > 0)
            {
                return corRows[0].Pkey;
            }

            return Guid.Empty;
        }

        /// <summary>
        /// Same lookup over the COS table. Callers handle a Guid.Empty result differently:
        /// UpdateExtension turns it into DBNull, CreateExtension leaves FkCos unset, and the
        /// ring-group code stores it directly in FKCOS.
        /// </summary>
        private Guid GetCosId(int aCosNumber, Guid aMediaServerId)
        {
            DSYourSite.tblConfig_COSRow[] cosRows = (DSYourSite.tblConfig_COSRow[])ZenvafenDataset.tblConfig_COS.Select(String.Format("[Name] = '{0}' AND [FKNode] = '{1}'", aCosNumber, aMediaServerId));

            if (cosRows.Length > 0)
            {
                return cosRows[0].Pkey;
            }

            return Guid.Empty;
        }
        
        /// <summary>
        /// Rewrites an existing Zenvafen extension row from its PBX counterpart. ChooseDeviceName
        /// weighs the stored name, the PBX name and the dialable. Failover becomes DBNull when the
        /// PBX has no secondary media server; otherwise it is the mapped node id, which can be
        /// Guid.Empty when no node matches.
        /// </summary>
        private void UpdateExtension(PbxConfig.ExtensionRow extension, DSYourSite.tblConfig_ExtensionRow existingExtension)
        {
            var chosen = ChooseDeviceName(existingExtension.Name, extension.Name, extension.Dialable);
            string zenvafenExtensionName = chosen.ToString();
            object zenvafenIpAddressFailOver = extension.IsFkSecondaryMediaServerNull() ? DBNull.Value : (object)FindZenvafenMediaServerIdFor(extension.SecondaryMediaSever);
            DSYourSite.tblConfig_ExtensionDataTable extensionDataTable = ZenvafenDataset.tblConfig_Extension;
            Guid zenvafenCosId = GetCosId(extension.ClassOfService, existingExtension.FKNode); // Cos may be sync'd on the other side after this...  We may need to process this again later.
            // The type derived from the PBX only replaces the stored type when the two fall in
            // different extension classes. For example, if Extension.IsSameExtensionClass says
            // both are in one class, the stored FKExtensionType is written back unchanged, so a
            // type picked on the Zenvafen side within that class survives each sync.
            ExtensionType extensionType = GetExtensionTypeFrom(extension);
            ExtensionType existingType = (ExtensionType)existingExtension.FKExtensionType;
            if (Extension.IsSameExtensionClass(extensionType, existingType))
            {
                extensionType = existingType;
            }
            
            // FkCos is written as DBNull when GetCosId finds nothing, so a class of service stored
            // earlier is cleared rather than kept. Auto_Programmed and ExistsOnPBX are forced to
            // true on every update.
            var updateValues = new Dictionary<DataColumn, object>
            {
                {extensionDataTable.NameColumn, zenvafenExtensionName},
                {extensionDataTable.FKFailOverColumn, zenvafenIpAddressFailOver},
                {extensionDataTable.Auto_ProgrammedColumn, true},
                {extensionDataTable.ExistsOnPBXColumn, true},
                {extensionDataTable.FkCosColumn, zenvafenCosId == Guid.Empty ? (object)DBNull.Value : zenvafenCosId},
                {extensionDataTable.IsExternalHotDeskUserEnabledColumn, extension.ExternalHotDeskLicense},
                {extensionDataTable.HotDeskUserExternalNumberColumn, extension.ExternalHotDeskNumber},
                {extensionDataTable.HotDeskUserExternalDialingPrefixColumn, extension.ExternalHotDeskDialingPrefix},
                {extensionDataTable.ServiceLevelColumn, extension.ServiceLevel},
                {extensionDataTable.FKExtensionTypeColumn, (int)extensionType},
                {extensionDataTable.AcdEnabledColumn, extension.AcdEnabled},
            };
            // For simple message desk extensions, IsRealTime is forced to false here, matching the
            // rule CreateExtension applies to new rows. For every other type the IsRealTime column
            // is left out of updateValues and keeps its stored value.
            if (extensionType == ExtensionType.SimpleMessageDesk)    // TFS #1206190
            {
                updateValues.Add(extensionDataTable.IsRealTimeColumn, false);   // TFS #1206190
            }

            // Warns when Zenvafen holds a failover node but the PBX reports no secondary media
            // server. GetPbxIP reads existingExtension.FKFailOver before UpdateFields runs with
            // the DBNull failover value, so the logged IP is the one stored before this update.
            if (!existingExtension.IsFKFailOverNull() && extension.IsFkSecondaryMediaServerNull())
            {
                var message = string.Format("Extension:[{0}], Recommended Failover IP:[{1}] ", extension.Dialable, GetPbxIP(existingExtension.FKFailOver));
                Logger.Log(this, Level.Warn, message);
            }
            
            UpdateFields(existingExtension, updateValues);
        }

        /// <summary>
        /// Returns Guid.Empty instead of null when the PBX media server has no ZENVAFEN node.
        /// </summary>
        private Guid FindZenvafenMediaServerIdFor(PbxConfig.MediaServerRow aPbxMediaServer)
        {
            DSYourSite.tblEnterpriseConfig_NodeRow zenvafenMediaServer = FindZenvafenMediaServerFor(aPbxMediaServer);
            if (zenvafenMediaServer == null)
            {
                return Guid.Empty;
            }
            return zenvafenMediaServer.Pkey;
        }

        private void CreateExtension(DSYourSite.tblEnterpriseConfig_NodeRow zenvafenMediaServer, PbxConfig.ExtensionRow extension)
        {
            // When the secondary media server has the same IP address as the primary, the PBX row
            // describes a failover copy, so no ZENVAFEN extension is created for it.
            if (IsFailOver(extension.MediaServerRow, extension.SecondaryMediaSever) == false)
            {
                // The new row is filled in completely before it is added to the table. Its Pkey is
                // a fresh Guid, which the subscriber and employee membership rows created below
                // then reference.
                DSYourSite.tblConfig_ExtensionRow newRow = (DSYourSite.tblConfig_ExtensionRow)((DataTable)ZenvafenDataset.tblConfig_Extension).NewRow();

                newRow.Pkey = Guid.NewGuid();
                newRow.FKNode = zenvafenMediaServer.Pkey;
                // A new row chooses its name from the PBX name and dialable only, whereas
                // UpdateExtension also weighs an existing name. Reporting holds the dialable,
                // which FindSubscriberByReportingNumber later matches against.
                newRow.Name = ChooseDeviceName(extension.Name, extension.Dialable).ToString();
                newRow.Reporting = extension.Dialable;
                
                ExtensionType extensionType = GetExtensionTypeFrom(extension);
                newRow.FKExtensionType = (int)extensionType;

                // Just make a bunch of assumptions here (because for the moment we can't read them from the PBX)
                bool vwmExtensionType = Extension.IsVWMExtensionType(extensionType);
                newRow.IsCosted = false;
                // Worked cases: a non-VWM type gives true; a VWM type with 2 licenses remaining
                // gives true, and the counter drops to 1 further down; a VWM type with 0 remaining
                // gives false. A simple message desk is false in every case.
                newRow.IsRealTime = (!vwmExtensionType || mRemainingPortLicenses > 0) && extensionType != ExtensionType.SimpleMessageDesk;    // TFS #1206190
                newRow.Auto_Programmed = true;
                newRow.ExistsOnPBX = true;
                // Port types are created disabled for Mitai; every other type is enabled.
                newRow.IsEnabledForMitai = !Extension.IsPort(extensionType);

                // The COS lookup is scoped to the same node as the new extension. When it finds
                // nothing, FkCos is simply not assigned and keeps the new row's default.
                Guid zenvafenCosId = GetCosId(extension.ClassOfService, zenvafenMediaServer.Pkey); // We may need to handle this differently later.
                if (zenvafenCosId != Guid.Empty)
                {
                    newRow.FkCos = zenvafenCosId;
                }

                newRow.IsExternalHotDeskUserEnabled = extension.ExternalHotDeskLicense;
                newRow.HotDeskUserExternalNumber = extension.ExternalHotDeskNumber;
                newRow.HotDeskUserExternalDialingPrefix = extension.ExternalHotDeskDialingPrefix;

                newRow.ServiceLevel = extension.ServiceLevel;
                newRow.AcdEnabled = extension.AcdEnabled;

                // FKFailOver is only assigned when the PBX names a secondary media server;
                // otherwise it keeps the new row's default.
                if (extension.IsFkSecondaryMediaServerNull() == false)
                {
                    // FindZenvafenMediaServerIdFor yields Guid.Empty when no ZENVAFEN node matches, so
                    // FKFailOver can hold an empty Guid rather than staying null.
                    newRow.FKFailOver = FindZenvafenMediaServerIdFor(extension.SecondaryMediaSever);
                }

                // FKComputer is copied from the media server node only when UseSiteBasedSecurity
                // returns true.
                if (UseSiteBasedSecurity())
                {
                    newRow.FKComputer = zenvafenMediaServer.FKComputerName;
                }

                // Creation stamps are applied before the row joins the table.
                UpdateCreated(newRow);

                ZenvafenDataset.tblConfig_Extension.AddtblConfig_ExtensionRow(newRow);

                // A subscriber association takes precedence. Employee association is only
                // attempted when no subscriber matched, either by the extension's name or by its
                // reporting number.
                if (!MakeSubscriberAssociations(newRow))
                {
                    MakeEmployeeAssociations(newRow);
                }

                // The license counter drops only for VWM types that actually ended up real-time,
                // so licenses are used up in the order CreateExtension is called. Once the counter
                // reaches 0, later VWM extensions are created as non-real-time.
                if (vwmExtensionType && newRow.IsRealTime)
                {
                    mRemainingPortLicenses--;
                }
            }
        }

        /// <summary>
        /// Returns true whenever a subscriber is found, even if the membership row already existed;
        /// only a missing subscriber yields false. The FindByFKSubscriberFKExtension check on the
        /// key pair keeps a repeated sync from adding a duplicate membership.
        /// </summary>
        private bool MakeSubscriberAssociations(DSYourSite.tblConfig_ExtensionRow aExtensionRow)
        {
            bool successful = false;
            DSYourSite.tblConfig_CA_SubscriberRow subscriber = GetSubscriberFor(aExtensionRow);
            if (subscriber != null)
            {
                DSYourSite.tblConfig_CA_SubscriberExtensionMembersDataTable subscriberExtensionMembersDataTable = ZenvafenDataset.tblConfig_CA_SubscriberExtensionMembers;

                DSYourSite.tblConfig_CA_SubscriberExtensionMembersRow membershipRow = subscriberExtensionMembersDataTable.FindByFKSubscriberFKExtension(subscriber.Pkey, aExtensionRow.Pkey);

                if (membershipRow == null)
                {
                    membershipRow = subscriberExtensionMembersDataTable.NewtblConfig_CA_SubscriberExtensionMembersRow();
                    membershipRow.FKExtension = aExtensionRow.Pkey;
                    membershipRow.FKSubscriber = subscriber.Pkey;
                    UpdateCreated(membershipRow);
                    subscriberExtensionMembersDataTable.AddtblConfig_CA_SubscriberExtensionMembersRow(membershipRow);
                }

                successful = true;
            }

            return successful;
        }

        /// <summary>
        /// The employee comes from SynchronizeEmployeeAssociation, and nothing happens when that
        /// returns null. A membership row is added only when the employee/extension pair is not
        /// already present, so repeated calls add nothing new.
        /// </summary>
        private void MakeEmployeeAssociations(DSYourSite.tblConfig_ExtensionRow aExtensionRow)
        {
            DSYourSite.tblConfig_EmployeeRow employee = SynchronizeEmployeeAssociation(aExtensionRow);
            if (employee != null)
            {
                DSYourSite.tblConfig_EmployeeExtensionMembersDataTable extensionMembersDataTable = ZenvafenDataset.tblConfig_EmployeeExtensionMembers;
                DSYourSite.tblConfig_EmployeeExtensionMembersRow employeeExtensionMemberRow = extensionMembersDataTable.FindByFKEmployeeFKExtension(employee.Pkey, aExtensionRow.Pkey);
                if (employeeExtensionMemberRow == null)
                {
                    employeeExtensionMemberRow = extensionMembersDataTable.NewtblConfig_EmployeeExtensionMembersRow();
                    employeeExtensionMemberRow.FKEmployee = employee.Pkey;
                    employeeExtensionMemberRow.FKExtension = aExtensionRow.Pkey;
                    UpdateCreated(employeeExtensionMemberRow);
                    extensionMembersDataTable.AddtblConfig_EmployeeExtensionMembersRow(employeeExtensionMemberRow);
                }
            }
        }

        /// <summary>
        /// Tries a match on the extension's Name first and falls back to its Reporting number; the
        /// result is null when neither matches.
        /// </summary>
        private DSYourSite.tblConfig_CA_SubscriberRow GetSubscriberFor(DSYourSite.tblConfig_ExtensionRow aExtensionRow)
        {
            return FindSubscriberByName(aExtensionRow.Name) ?? FindSubscriberByReportingNumber(aExtensionRow.Reporting);
        }

        /// <summary>
        /// Casts the SelectByColumn result to the typed row array. FirstOrDefault returns null for
        /// no match and the first row when several subscribers share the reporting number.
        /// </summary>
        private DSYourSite.tblConfig_CA_SubscriberRow FindSubscriberByReportingNumber(string aReporting)
        {
            return ((DSYourSite.tblConfig_CA_SubscriberRow[])DataSetUtil.SelectByColumn(ZenvafenDataset.tblConfig_CA_Subscriber, ZenvafenDataset.tblConfig_CA_Subscriber.ReportingColumn, aReporting))
                    .FirstOrDefault();
        }

        /// <summary>
        /// Starts from Primary and refines the type from the PBX DeviceType. Non-numeric DeviceType
        /// text leaves the parsed value at 0, which is cast like any other number. Any exception is
        /// logged and swallowed, and whatever was assigned before it is returned: a port whose
        /// class-of-service checks throw comes back as UnknownTypePort, not Primary.
        /// </summary>
        private static ExtensionType GetExtensionTypeFrom(PbxConfig.ExtensionRow extension)
        {
            ExtensionType extensionType = ExtensionType.Primary;
            try
            {
                PbxConfig.ClassOfServiceRow cosRow = GetClassOfServiceFor(extension);

                int extensionTypeValue;
                int.TryParse(extension.DeviceType, out extensionTypeValue);
                PbxExtensionType pbxExtensionType = (PbxExtensionType) extensionTypeValue;

                if (pbxExtensionType == PbxExtensionType.MessageKiosk)
                {
                    extensionType = ExtensionType.SimpleMessageDesk; // TFS #1206190
                }
                else if (pbxExtensionType == PbxExtensionType.WindowsMessageDesk)
                {
                    extensionType = ExtensionType.AdvancedUserDeskConsole;
                }
                else if (pbxExtensionType == PbxExtensionType.Port && !extension.MacAddress.StartsWith("08:"))
                {
                    extensionType = ExtensionType.UnknownTypePort;

                    // Inside the port branch, precedence runs as follows. The COS
                    // RecordedAnnouncementDevice flag wins first. Next, a port clue found in the
                    // extension name or the COS comment gives MessageKiosk. Otherwise the type
                    // stays UnknownTypePort. For example, the clue "abc" with the name "xABCy"
                    // gives MessageKiosk.
                    var portClues = Settings.Default.PortClues.Cast<string>();
                    if (cosRow.RecordedAnnouncementDevice)
                    {
                        extensionType = ExtensionType.RecordedAnnouncementDevice;
                    }
                    else if (InnerContains(portClues, extension.Name) || InnerContains(portClues, cosRow.Comment))
                    {
                        extensionType = ExtensionType.MessageKiosk;
                    }
                }
            }
            catch (Exception e)
            {
                Logger.Log(e);
            }

            return extensionType;
        }

        /// <summary>
        /// Returns true when any clue appears anywhere in aString, ignoring case under the
        /// invariant culture. An empty clue list gives false, while an empty clue string matches
        /// every input because IndexOf returns 0 for it.
        /// </summary>
        private static bool InnerContains(IEnumerable<string> aInnerStringList, string aString)
        {
            return aInnerStringList.Any(
                aInnerString => aString.IndexOf(aInnerString, StringComparison.InvariantCultureIgnoreCase) >= 0);
        }

        /// <summary>
        /// Reaches the PbxConfig dataset through the extension row's own table, then selects the
        /// single ClassOfService row on the same media server whose Dialable equals the extension's
        /// ClassOfService value. The DataColumn objects format into the filter as their column
        /// names.
        /// </summary>
        private static PbxConfig.ClassOfServiceRow GetClassOfServiceFor(PbxConfig.ExtensionRow aExtensionRow)
        {
            PbxConfig.ClassOfServiceDataTable dataTable = ((PbxConfig)aExtensionRow.Table.DataSet).ClassOfService;
            return (PbxConfig.ClassOfServiceRow)DataSetUtil.SelectSingle(dataTable, string.Format("{0}='{1}' and {2}='{3}'",
                dataTable.FkMediaServerColumn, aExtensionRow.FkMediaServer,
                dataTable.DialableColumn, aExtensionRow.ClassOfService));
        }

        /// <summary>
        /// True only when a secondary media server exists and its IPAddress equals the primary's; a
        /// null secondary yields false.
        /// </summary>
        private static bool IsFailOver(PbxConfig.MediaServerRow aCurrentMedia, PbxConfig.MediaServerRow aSecondaryMedia)
        {
            return aSecondaryMedia != null && aSecondaryMedia.IPAddress == aCurrentMedia.IPAddress;
        }

        private void UpdateQueue(PbxConfig.QueueRow queue, DSYourSite.tblConfig_QueueRow matchingQueueRow)
        {
            // Chooses the queue name from the stored name, the PBX name and a dialable-based
            // default, the same way extensions are named.
            var chosen = ChooseDeviceName(matchingQueueRow.Name, queue.Name, DefaultNameFor(queue));
            string zenvafenQueueName = chosen.ToString();
            DSYourSite.tblConfig_QueueDataTable queueDataTable = ZenvafenDataset.tblConfig_Queue;
            // Regular queues always carry QueueType 0 and are forced real-time, Mitai-enabled,
            // auto-programmed and present on the PBX. The interflow time is cut to whole seconds,
            // so 90.7 seconds is stored as 90.
            var queueUpdateValues = new Dictionary<DataColumn, object>
            {
                { queueDataTable.NameColumn, zenvafenQueueName },
                { queueDataTable.ReportingColumn, ReportingNumberFrom(queue) },
                { queueDataTable.DialableColumn, queue.Dialable },
                { queueDataTable.PriorityColumn, queue.Priority },
                { queueDataTable.QueueTypeColumn, 0 },   // 0 - Queue, 1 - RingGroup
                { queueDataTable.InterflowColumn, queue.InterflowToThisQueueUsesThisQueuePriority },
                { queueDataTable.InterflowEnabledColumn, queue.InterflowEnabled },
                { queueDataTable.AllowOverflowToInterflowBeforeTimeOutColumn, queue.AllowOverflowToInterflowBeforeTimeOut },
                { queueDataTable.InterflowTimeSecondsColumn, (int)queue.InterflowTime.TotalSeconds },
                { queueDataTable.InterflowDirectoryNumberColumn, queue.InterflowNumber },
                { queueDataTable.UnavailableAnswerPointDirectoryNumberColumn, queue.UnavailableAnswerPointNumber },
                { queueDataTable.RealTimeEventsEnabledColumn, queue.RealTimeEventsEnabled },
                { queueDataTable.Auto_ProgrammedColumn, true },
                { queueDataTable.ExistsOnPBXColumn, true },
                { queueDataTable.IsRealTimeColumn, true },
                {queueDataTable.IsEnabledForMitaiColumn, true}
            };

            // The warning is logged on every sync while the option stays off; it does not stop the
            // update.
            if (queue.RealTimeEventsEnabled == false)
            {
                Logger.Log(
                    this,
                    Level.Warn,
                    "The path real time events option is not enabled for this queue [{0}] ",
                    queue.Dialable);
            }

            DSYourSite.tblConfig_Attributes_Mitai_QueueDataTable mitaiData = ZenvafenDataset.tblConfig_Attributes_Mitai_Queue;
            // Delay times and the repeat interval are stored as their ToString text rather than as
            // numbers. The four recording slots map column for column onto the PBX fields.
            var updateValues = new Dictionary<DataColumn, object>
            {
                {mitaiData.RepeatRecordingEnabledColumn, queue.RepeatRecordingEnabled},
                {mitaiData.RepeatRecordingIntervalColumn, queue.RepeatRecordingInterval.ToString()},
                {mitaiData.DtmfReceiverUnavailableActionColumn, queue.DtmfReceiverUnavailableAction},
                {
                    mitaiData.DtmfReceiverUnavailableAnswerPointDialableColumn,
                    queue.DtmfReceiverUnavailableAnswerPointDialable
                },
                {mitaiData.Recording1AlternativeDialableColumn, queue.Recording1AlternativeDialable},
                {mitaiData.Recording1DelayStartTimeColumn, queue.Recording1DelayStartTime.ToString()},
                {mitaiData.Recording1DialableNumberColumn, queue.Recording1DialableNumber},
                {mitaiData.Recording1EmbeddedMusicSourceColumn, queue.Recording1EmbeddedMusicSource},
                {mitaiData.Recording1InterflowDialingListColumn, queue.Recording1InterflowDialingList},
                {mitaiData.Recording1ReleaseDigitReceiverAfterRecordingColumn, queue.Recording1ReleaseDigitReceiverAfterRecording},
                {mitaiData.Recording2AlternativeDialableColumn, queue.Recording2AlternativeDialable},
                {mitaiData.Recording2DelayStartTimeColumn, queue.Recording2DelayStartTime.ToString()},
                {mitaiData.Recording2DialableNumberColumn, queue.Recording2DialableNumber},
                {mitaiData.Recording2EmbeddedMusicSourceColumn, queue.Recording2EmbeddedMusicSource},
                {mitaiData.Recording2InterflowDialingListColumn, queue.Recording2InterflowDialingList},
                {mitaiData.Recording2ReleaseDigitReceiverAfterRecordingColumn, queue.Recording2ReleaseDigitReceiverAfterRecording},
                {mitaiData.Recording3AlternativeDialableColumn, queue.Recording3AlternativeDialable},
                {mitaiData.Recording3DelayStartTimeColumn, queue.Recording3DelayStartTime.ToString()},
                {mitaiData.Recording3DialableNumberColumn, queue.Recording3DialableNumber},
                {mitaiData.Recording3EmbeddedMusicSourceColumn, queue.Recording3EmbeddedMusicSource},
                {mitaiData.Recording3InterflowDialingListColumn, queue.Recording3InterflowDialingList},
                {mitaiData.Recording3ReleaseDigitReceiverAfterRecordingColumn, queue.Recording3ReleaseDigitReceiverAfterRecording},
                {mitaiData.Recording4AlternativeDialableColumn, queue.Recording4AlternativeDialable},
                {mitaiData.Recording4DelayStartTimeColumn, queue.Recording4DelayStartTime.ToString()},
                {mitaiData.Recording4DialableNumberColumn, queue.Recording4DialableNumber},
                {mitaiData.Recording4EmbeddedMusicSourceColumn, queue.Recording4EmbeddedMusicSource},
                {mitaiData.Recording4InterflowDialingListColumn, queue.Recording4InterflowDialingList},
                {mitaiData.Recording4ReleaseDigitReceiverAfterRecordingColumn, queue.Recording4ReleaseDigitReceiverAfterRecording}
            };

            // GetMitaiRowFrom creates the attribute row when none exists. It is fetched before the
            // updates so UpdateFields always has a row to compare against.
            DSYourSite.tblConfig_Attributes_Mitai_QueueRow mitaiRow = GetMitaiRowFrom(matchingQueueRow, queue);

            // Update if changed.
            UpdateFields(matchingQueueRow, queueUpdateValues);
            // The queue row's own UpdateFields result is not used. Whether UpdateModified stamps
            // the queue row depends only on whether the Mitai attribute row changed.
            if (UpdateFields(mitaiRow, updateValues))
            {
                UpdateModified(matchingQueueRow);
            }
        }

        /// <summary>
        /// Throws ZenvafenSystemException with code DSS0008 when the stored queue's type differs
        /// from the target type. The detail text names the current type, the dialable, the node's
        /// IP address and the requested type, and the message is built at Level.Info.
        /// </summary>
        private static void AssertNoQueueConversion(DSYourSite.tblConfig_QueueRow queueRow, QueueType targetQueueType)
        {
            if (queueRow.GetQueueType() != targetQueueType)
            {
                throw new ZenvafenSystemException(new ZenvafenSystemMessage(
                    "DSS0008",
                    "Unable to convert between queue types.  Attempting to convert the type could cause reporting discrepancies with historical data.  To resolve this error, an administrator must either delete the queue in DraleLio config or use a different dialable for the new device on the PBX.",
                    string.Format("Unable to convert {0} with dialable {1} on media server {2} to new queue type {3}",
                        queueRow.GetQueueType(),
                        queueRow.Dialable,
                        queueRow.tblEnterpriseConfig_NodeRow.IPAddress,
                        targetQueueType),
                    Level.Info));
            }
        }

        private void UpdateQueue(PbxConfig.RingGroupRow ringGroup, DSYourSite.tblConfig_QueueRow matchingQueueRow)
        {
            // Ring groups are named the same way as queues, using a dialable-based default as the
            // fallback.
            var chosen = ChooseDeviceName(matchingQueueRow.Name, ringGroup.Name, DefaultNameFor(ringGroup));
            string zenvafenQueueName = chosen.ToString();
            DSYourSite.tblConfig_QueueDataTable queueDataTable = ZenvafenDataset.tblConfig_Queue;
            // Reporting and Dialable both take the ring group's dialable, and QueueType is fixed
            // at 1. No real-time or Mitai flags are set here, unlike the queue overload.
            var queueUpdateValues = new Dictionary<DataColumn, object>
            {
                { queueDataTable.NameColumn, zenvafenQueueName },
                { queueDataTable.ReportingColumn, ringGroup.Dialable },
                { queueDataTable.DialableColumn, ringGroup.Dialable },
                { queueDataTable.Auto_ProgrammedColumn, true},
                { queueDataTable.ExistsOnPBXColumn, true},
                { queueDataTable.QueueTypeColumn, 1},   // 0 - Queue, 1 - RingGroup
            };

            // Maps failover the same way as extensions: DBNull without a secondary media server,
            // otherwise the mapped node id, which may be Guid.Empty.
            object zenvafenIpFailOver = ringGroup.IsFkSecondaryMediaServerNull() ? DBNull.Value : (object)FindZenvafenMediaServerIdFor(ringGroup.SecondaryMediaServer);
            DSYourSite.tblConfig_RingGroupPropertiesDataTable ringGroupPropertiesDataTable = ZenvafenDataset.tblConfig_RingGroupProperties;
            // Timers are stored as whole seconds. FKCOS receives GetCosId's result directly, so an
            // unmatched class of service is written as Guid.Empty rather than DBNull.
            var updateValues = new Dictionary<DataColumn, object>
            {
                {ringGroupPropertiesDataTable.CallCoverageServiceNumberColumn, ringGroup.CallCoverageServiceNumber},
                {ringGroupPropertiesDataTable.CallQueuedTimerColumn, (int)ringGroup.CallQueueTimer.TotalSeconds},
                {ringGroupPropertiesDataTable.CallRingingTimerColumn, (int)ringGroup.CallRingingTimer.TotalSeconds},
                {ringGroupPropertiesDataTable.CascadeRingTimerColumn, (int)ringGroup.CascadeRingingTimer.TotalSeconds},
                {ringGroupPropertiesDataTable.FKCOSColumn, GetCosId(ringGroup.ClassOfService, matchingQueueRow.FKNode)},
                {ringGroupPropertiesDataTable.FailoverMediaServerRefIdColumn, zenvafenIpFailOver},
                {ringGroupPropertiesDataTable.RingAlgorithmColumn, ringGroup.Mode},
                {ringGroupPropertiesDataTable.OverflowPointColumn, ringGroup.OverflowPoint },
            };

            DSYourSite.tblConfig_RingGroupPropertiesRow ringGroupAttributes = GetRingGroupRowFrom(matchingQueueRow, ringGroup);

            // The queue comparison is stored before the || so both UpdateFields calls always run.
            // The queue row is stamped modified when either the queue row or its ring-group
            // properties row changed.
            bool queueChanged = UpdateFields(matchingQueueRow, queueUpdateValues);
            if (UpdateFields(ringGroupAttributes, updateValues) || queueChanged)
            {
                UpdateModified(matchingQueueRow);
            }
        }

        private DSYourSite.tblConfig_Attributes_Mitai_QueueRow GetMitaiRowFrom(DSYourSite.tblConfig_QueueRow aQueueRow, PbxConfig.QueueRow aQueue)
        {
            // Takes the first Mitai attribute row related to the queue. When there is none, it
            // creates one from the PBX queue keyed by the queue's Pkey.
            DSYourSite.tblConfig_Attributes_Mitai_QueueRow mitaiRow = (DSYourSite.tblConfig_Attributes_Mitai_QueueRow)aQueueRow.GettblConfig_Attributes_Mitai_QueueRows().FirstOrDefault();
            if (mitaiRow == null)
            {
                mitaiRow = CreateMitaiQueueRow(aQueueRow.Pkey, aQueue);
            }

            return mitaiRow;
        }

        private DSYourSite.tblConfig_RingGroupPropertiesRow GetRingGroupRowFrom(DSYourSite.tblConfig_QueueRow aQueueRow, PbxConfig.RingGroupRow ringGroupRow)
        {
            // Returns the first related ring-group properties row, or creates one from the PBX
            // ring group when the queue has none.
            return aQueueRow.GettblConfig_RingGroupPropertiesRows().FirstOrDefault() ?? CreateRingGroupAttributes(aQueueRow, ringGroupRow);
        }

        private void CreateQueue(PbxConfig.QueueRow queue, Guid zenvafenMediaServerId)
        {
         
            // Creation order matters: the base queue row supplies the Pkey that the Mitai
            // attribute row and the spectrum rows are created against.
            DSYourSite.tblConfig_QueueRow newQueue = CreateBaseQueue(queue, zenvafenMediaServerId);
            CreateMitaiQueueRow(newQueue.Pkey, queue);

            CreateQueueSpectrums(newQueue.Pkey);

            if (queue.RealTimeEventsEnabled == false)
            {
                string message = string.Format(
                    "The path real time events option is not enabled for this queue [{0}] ",
                    queue.Dialable);

                Logger.Log(
                    this, 
                    Level.Warn,
                    message);
            }
        }

        private void CreateQueue(PbxConfig.RingGroupRow ringGroup, Guid zenvafenMediaServerId)
        {
            // Ring groups reuse the general base-queue creator, passing the dialable twice
            // alongside the name and QueueType.RingGroup, with zero, false and null for the
            // remaining arguments. The ring-group settings go into a separate properties row
            // instead.
            DSYourSite.tblConfig_QueueRow newRingGroup = CreateBaseQueue(
                zenvafenMediaServerId, 
                ringGroup.Dialable, 
                ringGroup.Name,
                ringGroup.Dialable,
                QueueType.RingGroup, 
                TimeSpan.Zero,
                0, 
                false,
                false,
                false,
                null, 
                null,
                false);

            CreateRingGroupAttributes(newRingGroup, ringGroup);

            CreateQueueSpectrums(newRingGroup.Pkey);
        }

        private DSYourSite.tblConfig_RingGroupPropertiesRow CreateRingGroupAttributes(DSYourSite.tblConfig_QueueRow queueRow, PbxConfig.RingGroupRow ringGroup)
        {
            // Builds the properties row keyed to the queue's Pkey, with timers in whole seconds
            // and FKCOS possibly Guid.Empty. FailoverMediaServerRefId is not assigned here, unlike
            // in the ring-group UpdateQueue. The row is returned so GetRingGroupRowFrom can hand
            // it straight to UpdateFields.
            DSYourSite.tblConfig_RingGroupPropertiesRow ringGroupPropertiesRow = (DSYourSite.tblConfig_RingGroupPropertiesRow)((DataTable)ZenvafenDataset.tblConfig_RingGroupProperties).NewRow();
            ringGroupPropertiesRow.FKQueue = queueRow.Pkey;
            ringGroupPropertiesRow.RingAlgorithm = ringGroup.Mode;
            ringGroupPropertiesRow.CascadeRingTimer = (int) ringGroup.CascadeRingingTimer.TotalSeconds;
            ringGroupPropertiesRow.CallQueuedTimer = (int) ringGroup.CallQueueTimer.TotalSeconds;
            ringGroupPropertiesRow.CallRingingTimer = (int) ringGroup.CallRingingTimer.TotalSeconds;
            ringGroupPropertiesRow.FKCOS = GetCosId(ringGroup.ClassOfService, queueRow.FKNode);
            ringGroupPropertiesRow.CallCoverageServiceNumber = ringGroup.CallCoverageServiceNumber;
            ringGroupPropertiesRow.OverflowPoint = ringGroup.OverflowPoint;
            UpdateCreated(ringGroupPropertiesRow);
            ZenvafenDataset.tblConfig_RingGroupProperties.AddtblConfig_RingGroupPropertiesRow(ringGroupPropertiesRow);
            return ringGroupPropertiesRow;
        }
    }
}
