/*
 * Applies one ModeOfOperation to every device of the platform rather than to a chosen device.
 * Execute reads the "<<PlatformType>>" variable. For Elderix, it passes all extensions that pass
 * IsVWMExtensionType, together with all hunt groups from the entity cache, to SetPortState. For
 * SIP, it passes every SIPMediaServer to SetMediaState. Success schedules SuccessBranch, and any
 * exception schedules FailureBranch. Bookmark handling follows the same rules as the device-level
 * activity.
 */
using System;
using System.Activities;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Common.Reporting;
using Elderix.Routing.Workflow.Activities.Base;
using Elderix.Routing.Workflow.Activities.Extensions;
using Elderix.Routing.Workflow.Common;
using Elderix.Routing.Workflow.Common.Media;
using Elderix.Routing.Workflow.Common.Telephony;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.BusinessObjects.Notifications;
using jaltaRen.Configuration.BusinessObjects.SIP;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;

namespace Elderix.Routing.Workflow.Activities.Inbound.StaticBranch
{
    public class SetSystemModeOfOperationActivity : ReportableActivity, IBookmarkIndex
    {
        /// <summary>
        /// The target state applied to every selected device. It is set in the designer under the
        /// Activity category.
        /// </summary>
        private PortState mModeOfOperation;

        public SetSystemModeOfOperationActivity()
        {
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction SuccessBranch { get; set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override ActivityAction FailureBranch { get; set; }

        [Browsable(true)]
        [GlobalizedProperty("ModeOfOperation", Description = "Desc_ModeOfOperation",
            Table = "Elderix.Routing.Workflow.Activities.Properties.Resources")]
        [Category("Activity")]
        public PortState ModeOfOperation
        {
            get => mModeOfOperation;
            set => Set(ref mModeOfOperation, value, "ModeOfOperation");
        }

        protected override void Execute(NativeActivityContext context)
        {
            // ALWAYS execute base class implementation first.
            base.Execute(context);

            var mediaRecord = MediaRecord.Get(context);
            var loggerToken = LoggingTokens.GetRedirectToken(mediaRecord);
            // Both platform branches draw their devices from this one entity cache taken from the
            // IConfigProvider extension.
            var entityCache = context.GetExtension<IConfigProvider>().EntityCache;
            var reportingService = context.GetExtension<IReportingProvider>();

            Logger.Log(Level.Information, loggerToken, $"{this} - Executing...");
            try
            {
                Logger.Log(Level.Information, loggerToken,
                    "{0} - Attempting to change system mode of operation to [{1}]...", this, ModeOfOperation.ToString());

                mediaRecord.GetVariableData<WorkflowType>("<<WorkflowType>>");
                var platformType = mediaRecord.GetVariableData<PlatformType>("<<PlatformType>>");

                // A platform other than Elderix or SIP changes nothing and still continues to the
                // success branch.
                switch (platformType)
                {
                    case PlatformType.Elderix:
                        SetModeOfOperationHelper.SetPortState(reportingService, GetDevices(entityCache), ModeOfOperation,
                            loggerToken);
                        break;

                    case PlatformType.SIP:
                        SetModeOfOperationHelper.SetMediaState(reportingService,
                            entityCache.GetMediaServersOfType<SIPMediaServer>().ToList<MediaServerBase>(), ModeOfOperation, loggerToken);
                        break;
                }

                Logger.Log(Level.Information, loggerToken,
                    "{0} - Successfully changed system mode of operation to [{1}] - Scheduling Success Branch.", this,
                    ModeOfOperation.ToString());
                ScheduleNextAction(SuccessBranch, context);
            }
            catch (Exception ex)
            {
                // The failure branch is scheduled first, and then the message and the exception
                // are logged.
                ScheduleNextAction(FailureBranch, context);

                Logger.Log(Level.Error, loggerToken,
                    "{0} - Error attempting to change system mode of operation to [{1}] - Scheduling Failure Branch:", this,
                    ModeOfOperation);
                Log(context, ex);
            }
        }

        /// <summary>
        /// Extensions come first and hunt groups after. For example, 3 extensions of which 2 pass
        /// IsVWMExtensionType, plus 4 hunt groups, give a list of 6 devices.
        /// </summary>
        private static List<IModeOfOperation> GetDevices(IObservableEntityCache entityCache)
        {
            return entityCache.GetDevices<Extension>(@extension => @extension.IsVWMExtensionType())
                .Concat<IModeOfOperation>(entityCache.GetDevices<HuntGroup>()).ToList();
        }

        #region IBookmarkable branch implementation

        /// <summary>
        /// Returns the bookmarkable child branches plus the success and failure handlers when those
        /// are IBookmarkable.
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
        /// This activity's own bookmark re-runs Execute. Other bookmarks schedule the matching
        /// child or branch handler, and an unknown bookmark throws an InvalidOperationException.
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
