using System;
using System.Linq;
using jaltaRen.Interfaces.MiTAI;

namespace jaltaRen.MiTAI.MiTAIEngineLib.Commands
{
	/// <summary>
	/// Provides support for the agent joining all their administrative Agent Groups.
	/// </summary>
	public class AgentJoinAllGroupsCommand : MitaiCommand
	{
        /// <summary>
        /// Create a command.
        /// </summary>
        /// <param name="completionCallback">A delegate object the MiTAI Engine will invoke when this command is complete. It should be adaptable
        /// to <see cref="CompleteMitaiCommand.EngineCommandCallback"/></param>
        /// <param name="clientCommandTag">An unique identifier assigned by originator of the command, used to distinguish this command instance
        /// from others sharing the same callback function.</param>
        public AgentJoinAllGroupsCommand(Delegate completionCallback, Guid clientCommandTag, MitaiDevice agent, string invokerDn, MiTAIEngine engine) :
			base(completionCallback, clientCommandTag, engine)
		{
			TargetDevice = agent;
			this.InvokerDN = invokerDn;
		}

		/// <summary>
		/// Returning null means validation passed; any non-null value is the failure that gets
		/// reported instead of running the command.
		/// </summary>
		protected override MiTAIEngine.MiTAIReturn PerformValidationInternal()
		{
			// Determine or choose the target device
			if (TargetDevice == null)
			{
				// Checked first, because the connection check below dereferences the device's PBX.
				return GenerateInvalidDeviceReturn();
			}

			// Verify if the PBX participating in this command is connected and commands can be sent to it
            if (IsDevicePbxDisconnected(TargetDevice))
            {
                // Refuses the command when the agent's PBX is disconnected, so the adapter is
                // never called for it.
                return GenerateUnconnectedPbxReturn(TargetDevice.Pbx);
            }

            return null;
		}

		/// <summary>
		/// Execute the command.
		/// </summary>
		protected override MITAI_RETURN_CODE ExecuteInternal()
		{
			// Passes InvokerDN, not the stored field, so an empty invoker becomes the agent's own
			// DN.
			return Adaptor.AgentJoinAllGroups(
				TargetDevice.Pbx.PbxHandle,
				TargetDevice.MonitorHandle,
				TargetDevice.DN,
				InvokerDN
			);
		}

		public override string ToString()
		{
			return string.Format("{0} for {1} (invoker {2})", base.ToString(), GetDeviceDescription(TargetDevice), InvokerDN);
		}

		/// <summary>
		/// The agent's DN on whose behalf we are adding the agent to Agent Groups.
		/// Typically this is just the agent or supervisor DN performing the action.
		/// </summary>
		public string InvokerDN
        {
			// Falls back to the target's DN when the invoker is null or empty; if there is no
			// target as well, the raw value is returned.
			get => String.IsNullOrEmpty(invokerDn) && this.TargetDevice != null
                ? this.TargetDevice.DN
                : this.invokerDn;
			set => this.invokerDn = value;
		} // InvokerDN

        private string invokerDn;
	}
}
