#region Using Directives

using System;
using System.Windows.Forms;

#endregion

namespace jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime
{
	#region Public Delegates

	/// <summary>
	/// Update Progress Handler for the progress bar which appears on the form, when it
	/// has been assigned with the flag.
	/// </summary>
	/// <param name="progress">Progress Value</param>
	public delegate void UpdateProgressHandler(int progress);

	#endregion

    #region Enum

    /// <summary>
    /// eDeviceType used to describe a device type.
    /// </summary>
    public enum eDeviceType
    {
        /// <summary>
        /// eEmployee device type describes an employee.
        /// </summary>
        eEmployee = 7,
        /// <summary>
        /// eEmployeeGroup device type describes an employee group.
        /// </summary>
        eEmployeeGroup = 8,
        /// <summary>
        /// eVoiceExtension device type describes a voice extension.
        /// </summary>
        eVoiceExtension = 9,
        /// <summary>
        /// eVoiceExtensionGroup device type describes a voice extension group.
        /// </summary>
        eVoiceExtensionGroup = 10,
        /// <summary>
        /// eQueue device type describes a queue.
        /// </summary>
        eQueue = 11,
        /// <summary>
        /// eQueueGroup device type describes a queue group.
        /// </summary>
        eQueueGroup = 12,
        /// <summary>
        /// eAgent device type describes an agent.
        /// </summary>
        eAgent = 2,
        /// <summary>
        /// eAgentGroup device type describes an agent group.
        /// </summary>
        eAgentGroup = 3
    }
    #endregion
}
