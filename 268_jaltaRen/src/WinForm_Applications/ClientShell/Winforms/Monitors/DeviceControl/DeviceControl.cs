/*
 * Holds shared helpers and a deferred command for the device control monitors. DeviceUtil supplies
 * the real-time device control client, a Yes/No confirmation before an action applies to a whole
 * grid, and a check for whether an agent still owes a classification code. CommandInvoker keeps a
 * list of device ids and a per-device call, and runs that call only when Execute is invoked.
 * CommandInvokerFactory builds invokers whose call is the client's queued set or remove DND.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using jaltaRen.Application.Data.Configuration;
using jaltaRen.Application.Data.RealTime;
using jaltaRen.RTClient;
using jaltaRen.RTStream;
using static jaltaRen.WinForm_Applications.ClientShell.Configuration.App;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Collections;
using jaltaRen.WinForm_Applications.ClientShell.ApplicationBlockExtensions.UIProcess;

namespace jaltaRen.WinForm_Applications.ClientShell.Winforms.Monitors.DeviceControl
{
    static class DeviceUtil
    {
        public static DeviceCtrlHandler GetClient()
        {
            return RealTimeFactory.GetDeviceControlClient();
        }

        public static bool ConfirmMonitorWideAction()
        {
            return MessageBox.Show(Configuration.App.ApplicationContext.MainForm,
                                    Strings.ApplyDeviceActionToGridConfirmation,
                                    Strings.CCC_TITLE,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// Returns true only when all of these hold: the agent's queue exists; wrap-up is enabled
        /// or the class of service has a positive work timer; the code is mandatory; and an agent
        /// state row shows no code entered, neither in the row nor in CccObjectModel. For example,
        /// wrap-up off, WorkTimerSeconds 30, mandatory code and nothing entered gives true. A
        /// missing state row gives false.
        /// </summary>
        internal static bool RequiresClassificationCode(ApplicationData.tblConfig_AgentRow agent, IDictionary<Guid, Guid> agentPathQueueAssociation)
        {
            // The agent's key must be in the association dictionary, because the indexer throws
            // KeyNotFoundException otherwise.
            var joinedQueue = Configuration.App.Configuration.GetApplicationData().tblConfig_Queue.FindByPkey(agentPathQueueAssociation[agent.Pkey]);

            if (joinedQueue != null)
            {
                ApplicationData.tblConfig_COSRow cos = agent.tblConfig_COSRow;

                if (joinedQueue.IsWrapUpTimeEnabled || (cos != null && cos.WorkTimerSeconds > 0))
                {
                    if (joinedQueue.IsClassificationCodeMandatory)
                    {
                        ApplicationData.AgentStateRow agentState = Configuration.App.Configuration.GetApplicationData().AgentState.FindByPkey(agent.Pkey);

                        if (agentState != null && !agentState.ClassificationCodeEntered && !CccObjectModel.IsClassificationCodeEntered)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }
    }

	#region Command with delayed execution

	class CommandInvoker : IDeviceControlCommand
	{
		readonly bool mAskForConfirmation;
		/// <summary>
		/// The returned DeviceCtrlMsg is discarded by Execute.
		/// </summary>
		readonly Func<Guid, DeviceCtrlMsg> mInvokeAction;
		readonly IList<Guid> mDeviceIds;

		public CommandInvoker(IList<Guid> aDeviceIds, bool aAskForConfirmation,
		                      Func<Guid, DeviceCtrlMsg> aInvokeAction)
		{
			mAskForConfirmation = aAskForConfirmation;
			mInvokeAction = aInvokeAction;

			//if aDeviceIds is null, it will do nothing.
			mDeviceIds = aDeviceIds ?? new List<Guid>();
		}

		public void Execute()
		{
			// The prompt is shown once for the whole list, and answering No skips every device.
			if (mAskForConfirmation && !DeviceUtil.ConfirmMonitorWideAction())
				return;

			var lClient = DeviceUtil.GetClient();

			// Only invoke device control commands for devices that are not currently awaiting a response from a prior device control command
			mDeviceIds.Where(deviceId => !lClient.IsRequestPendingForDevice(deviceId))
			          .ForEach(deviceId => mInvokeAction(deviceId));
		}
	};

	static class CommandInvokerFactory
	{
		/// <summary>
		/// Single-device overloads never ask for confirmation.
		/// </summary>
		public static CommandInvoker QueueSetDnd(Guid aDeviceId)
		{
			return QueueSetDnd(false, new List<Guid> { aDeviceId });
		}

		public static CommandInvoker QueueSetDnd(bool aAskForConfirmation, IList<Guid> aDeviceIds)
		{
			// The method group is bound to the client instance returned at creation, not to the
			// one Execute fetches.
			return new CommandInvoker(aDeviceIds, aAskForConfirmation, DeviceUtil.GetClient().QueueSetDND);
		}

		public static CommandInvoker QueueRemoveDnd(Guid aDeviceId)
		{
			return QueueRemoveDnd(false, new List<Guid> { aDeviceId });
		}

		public static CommandInvoker QueueRemoveDnd(bool aAskForConfirmation, IList<Guid> aDeviceIds)
		{
			return new CommandInvoker(aDeviceIds, aAskForConfirmation, DeviceUtil.GetClient().QueueRemDND);
		}
	}

	#endregion
}
