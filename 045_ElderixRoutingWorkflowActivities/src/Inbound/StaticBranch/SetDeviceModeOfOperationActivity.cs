/*
 * Changes the mode of operation (a PortState) of devices chosen at run time from a call variable.
 * Execute branches on the "<<PlatformType>>" variable. For Elderix, it reads the input variable as
 * a reporting number, resolves hunt groups, extensions or extension-group members, and passes them
 * to SetPortState. For SIP, it parses the variable as an integer node ID and passes the media
 * servers with that NodeID to SetMediaState. Success schedules SuccessBranch, and any exception
 * schedules FailureBranch. Resume either re-runs Execute for this activity's own bookmark or
 * schedules the child or branch that the bookmark maps to.
 */
using Csla;
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Microsoft.Xrm.Sdk;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Activities.Properties;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using Newtonsoft.Json.Linq;
using jaltaRen.Configuration;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class SetDeviceModeOfOperationActivity : ReportableActivity, IBookmarkIndex
    {
        /// <summary>
        /// Holds the name of the call variable to read, not its value. Its empty default is
        /// rejected by CacheMetadata.
        /// </summary>
        private string mInputVariable = string.Empty;
        private Guid mInputVariableRefId = Guid.Empty;
        private PortState mModeOfOperation;
        /// <summary>
        /// Selects the lookup used in GetDevicesByReporting. A value other than the three handled
        /// types yields an empty device list.
        /// </summary>
        private eSetDeviceModeOfOperationType mDeviceType;
        private List<IModeOfOperation> mDevices;

        public SetDeviceModeOfOperationActivity()
        {
            mDevices = new List<IModeOfOperation>();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction SuccessBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }

        [Browsable(false)]
        public Guid InputVariableRefId
        {
            get => mInputVariableRefId;
            set => Set(ref mInputVariableRefId, value, "InputVariableRefId");
        }

        [Browsable(true)]
        [GlobalizedProperty("InputVariable", Name = "Text_InputVariable", Description = "Desc_InputVariable",
            Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Activity")]
        public string InputVariable
        {
            get => mInputVariable;
            set => Set(ref mInputVariable, value, "InputVariable");
        }

        [Browsable(true)]
        [GlobalizedProperty("DeviceType", Description = "Desc_DeviceType",
            Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Activity")]
        public eSetDeviceModeOfOperationType DeviceType
        {
            get => mDeviceType;
            set => Set(ref mDeviceType, value, "DeviceType");
        }

        [Browsable(true)]
        [GlobalizedProperty("ModeOfOperation", Description = "Desc_ModeOfOperation",
            Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Activity")]
        public PortState ModeOfOperation
        {
            get => mModeOfOperation;
            set => Set(ref mModeOfOperation, value, "ModeOfOperation");
        }

        [Browsable(false)]
        public List<IModeOfOperation> Devices
        {
            get => mDevices;
        }

        protected override void CacheMetadata(NativeActivityMetadata metadata)
        {
            base.CacheMetadata(metadata);
            // Null, empty and whitespace-only names such as "  " all cause a validation error
            // before the workflow runs.
            if (string.IsNullOrEmpty(InputVariable) || string.IsNullOrWhiteSpace(InputVariable))
            {
                CacheError(metadata, Resources.ErrorNoInputVariableProgrammed);
            }
        }

        protected override void Execute(NativeActivityContext context)
        {
            // ALWAYS execute base class implementation first.
            base.Execute(context);

            var mediaRecord = MediaRecord.Get(context);
            var token = LoggingTokens.GetRedirectToken(mediaRecord);
            var configProvider = context.GetExtension<IConfigProvider>();
            var reportingProvider = context.GetExtension<IReportingProvider>();
            Logger.Log(Level.Information, token, "{0} - Executing...", this);
            try
            {
                // A platform type other than Elderix or SIP matches neither case, so no device is
                // changed and the success branch is still scheduled.
                switch (mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>"))
                {
                    case PlatformType.Elderix:
                        // The device number is read first, which throws if the record or variable
                        // is missing, and then the lookup runs. A number that matches nothing
                        // produces an empty list, which is still handed to SetPortState.
                        SetModeOfOperationHelper.SetPortState(reportingProvider,
                                GetDevicesByReporting(configProvider, mDeviceType,
                                        GetDeviceNumberFromInputVariable(mediaRecord, token)), mModeOfOperation,
                                    token);
                        break;

                    case PlatformType.SIP:
                        // For example, the variable value "12" selects media servers with NodeID
                        // 12. A value of "abc" throws a FormatException, which leads to the
                        // failure branch.
                        SetModeOfOperationHelper.SetMediaState(reportingProvider,
                                GetMediaServerByNodeID(configProvider.EntityCache,
                                    GetNodeIDFromInputVariable(mediaRecord, token)), ModeOfOperation, token);
                        break;
                }

                Logger.Log(Level.Information, token,
                    "{0} - Successfully changed Device Mode of operation to [{1}] - Scheduling Success Branch.", this,
                    ModeOfOperation.ToString());
                ScheduleNextAction(SuccessBranch, context);
            }
            catch (Exception ex)
            {
                // The failure branch is scheduled before logging, and Log(context, ex) then
                // records the exception itself.
                ScheduleNextAction(FailureBranch, context);
                Logger.Log(Level.Error, token,
                    "{0} - Error attempting to change Device Mode of operation to [{1}] - Scheduling Failure Branch:",
                    this, ModeOfOperation);
                Log(context, ex);
            }
        }

        /// <summary>
        /// Builds the device list for a reporting number according to deviceType.
        /// HuntGroupOrExtension tries a hunt group first, then an extension, and finally the
        /// members of an extension group. For example, for number "200" with no hunt group but an
        /// extension 200, the result is that one extension. HuntGroup and Extension each try only
        /// their own lookup and return an empty list on a miss.
        /// </summary>
        private List<IModeOfOperation> GetDevicesByReporting(IConfigProvider configProvider,
            eSetDeviceModeOfOperationType deviceType, string reportingNumber)
        {
            var devices = new List<IModeOfOperation>();

            if (deviceType == eSetDeviceModeOfOperationType.HuntGroupOrExtension)
            {
                IModeOfOperation item = configProvider.GetHuntGroup(reportingNumber);

                if (item == null)
                {
                    item = configProvider.GetExtension(reportingNumber);
                }

                if (item != null)
                {
                    devices.Add(item);
                }
                else
                {
                    // Replaces the empty list with the group members, which may still be empty if
                    // no group has this reporting number.
                    devices = GetExtensionGroupDevices(reportingNumber);
                }
            }
            else if (deviceType == eSetDeviceModeOfOperationType.HuntGroup)
            {
                var hg = configProvider.GetHuntGroup(reportingNumber);

                if (hg != null)
                {
                    devices.Add(hg);
                }
            }
            else if (deviceType == eSetDeviceModeOfOperationType.Extension)
            {
                var ext = configProvider.GetExtension(reportingNumber);

                if (ext != null)
                {
                    devices.Add(ext);
                }
            }

            return devices;
        }

        /// <summary>
        /// Loads the extension group whose Reporting value equals the number. It then loads that
        /// group's member extensions by ID and keeps only those that pass IsVWMExtensionType. This
        /// query goes through the collection loaders directly rather than through IConfigProvider.
        /// </summary>
        private List<IModeOfOperation> GetExtensionGroupDevices(string number)
        {
            var devices = new List<IModeOfOperation>();
            // If several groups share the reporting number, only the first one loaded is used.
            var extensionGroup = new ExtensionGroupCollection()
                .Where(ExtensionGroup.Properties.Reporting, number)
                .Load().FirstOrDefault();

            if (extensionGroup != null)
            {
                // only AA ext types are allowed to be in extension groups
                var extensions = new ExtensionCollection().WhereIn(Extension.Properties.ID, extensionGroup.MemberIds)
                    .Load();
                devices.AddRange(extensions.Where(ext => ext.IsVWMExtensionType()));
            }

            return devices;
        }

        /// <summary>
        /// Returns the input variable's data as a string. A missing media record or a missing
        /// variable throws an ArgumentException, which Execute turns into the failure branch.
        /// </summary>
        private string GetDeviceNumberFromInputVariable(IMediaRecord mediaRecord, Token token)
        {
            var retVal = string.Empty;

            if (mediaRecord != null)
            {
                var variable = mediaRecord.GetVariable(mInputVariable);
                if (variable != null)
                {
                    retVal = variable.Data.ToString();
                }
                else
                {
                    throw new ArgumentException(string.Format("Invalid call variable {0} in media record",
                        mInputVariable));
                }
            }
            else
            {
                throw new ArgumentException(string.Format("Invalid media record"));
            }

            return retVal;
        }

        /// <summary>
        /// Returns the input variable's data parsed as an int. The start value of -1 is never
        /// returned, because every path that does not set retVal throws instead.
        /// </summary>
        private int GetNodeIDFromInputVariable(IMediaRecord mediaRecord, Token token)
        {
            var retVal = -1;

            if (mediaRecord != null)
            {
                var variable = mediaRecord.GetVariable(mInputVariable);
                if (variable != null)
                {
                    if (int.TryParse(variable.Data.ToString(), out var nodeId))
                    {
                        retVal = nodeId;
                    }
                    else
                    {
                        throw new FormatException(string.Format("Cannot get call variable {0}, type mismatch",
                            mInputVariable));
                    }
                }
                else
                {
                    throw new ArgumentException(string.Format("Invalid call variable {0} in media record",
                        mInputVariable));
                }
            }
            else
            {
                throw new ArgumentException(string.Format("Invalid media record"));
            }

            return retVal;
        }

        /// <summary>
        /// Matches servers by NodeID alone, so the result can be empty or hold several servers on
        /// the same node.
        /// </summary>
        private static List<MediaServerBase> GetMediaServerByNodeID(IObservableEntityCache entityCache, int nodeid)
        {
            return entityCache.GetDevices<MediaServerBase>().Where(m => m.NodeID == nodeid).ToList();
        }

        #region IBookmarkable branch implementation

        /// <summary>
        /// Collects the IBookmarkable items among ChildBranches, then adds the success and failure
        /// handlers when they are IBookmarkable, because those handlers are not child branches.
        /// </summary>
        public override IEnumerable<IBookmarkable> GetBookmarkableChildren()
        {
            var branches = new List<IBookmarkable>(ChildBranches.OfType<IBookmarkable>());

            // add any non-child activity (In/Else & CallVariableInitializer) IBookmarkable activities
            if (SuccessBranch.Handler is IBookmarkable)
            {
                branches.Add(SuccessBranch.Handler as IBookmarkable);
            }

            if (FailureBranch.Handler is IBookmarkable)
            {
                branches.Add(FailureBranch.Handler as IBookmarkable);
            }

            return branches;
        }

        /// <summary>
        /// This activity's own bookmark re-runs Execute in full, including base.Execute. Any other
        /// bookmark is looked up through the indexer: a child branch is scheduled directly, and the
        /// success and failure handlers are matched by reference. A bookmark that is found but
        /// matches none of these schedules nothing. An unknown bookmark throws an
        /// InvalidOperationException.
        /// </summary>
        public override void Resume(NativeActivityContext context, IBookmarkExtension bookmark)
        {
            if (bookmark.Equals(Bookmark))
            {
                Execute(context);
            }
            else if (this[bookmark] != null)
            {
                var foundItem = this[bookmark];
                if (ChildBranches.Contains(foundItem as Activity))
                {
                    ScheduleNextActivity(foundItem as Activity, context);
                }
                else if (this[bookmark] == SuccessBranch.Handler)
                {
                    ScheduleNextAction(SuccessBranch, context);
                }
                else if (this[bookmark] == FailureBranch.Handler)
                {
                    ScheduleNextAction(FailureBranch, context);
                }
            }
            else
            {
                throw new InvalidOperationException("Unable to Resume Bookmark");
            }
        }

        #endregion IBookmarkable branch implementation
    }
}
