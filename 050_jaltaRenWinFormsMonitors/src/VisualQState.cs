/*
 * Holds the persisted view state of a queue monitor grid on top of GridMonitorState and adds a
 * title and two pairs of colours. The colours are used for invalid rows and for transferred calls.
 * GetObjectData writes these five values after the base state, and the protected deserialization
 * constructor reads them back under the same keys. The other instance fields are kept only in
 * memory. DeviceData and MonitorHelper are overridden to return null, and DeviceType returns a
 * fixed value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.Serialization;
using System.Drawing;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// StateObject for the VisualQMonitor
    /// </summary>
    [Serializable, System.ComponentModel.DesignTimeVisible(false)]
    public class VisualQState : GridMonitorState
    {

        #region Private Fields

        /// <summary>
        /// These keys are shared by GetObjectData and the deserialization constructor; changing one
        /// breaks reading of streams written with the old name.
        /// </summary>
        private  const string c_TITLE = "TITLE";
        private  const string c_INVALIDBACKCOLOR = "INVALIDBACKCOLOR";
        private  const string c_INVALIDFORECOLOR = "INVALIDFORECOLOR";
        private const string c_TRANSFEREDCALLBACKCOLOR = "TRANSFEREDCALLBACKCOLOR";
        private const string c_TRANSFEREDCALLFORECOLOR = "TRANSFEREDCALLFORECOLOR";

        /// <summary>
        /// These SystemColors defaults hold for newly constructed states; the deserialization
        /// constructor replaces all four with the stored values.
        /// </summary>
        private Color m_invalidBackColor = System.Drawing.SystemColors.InactiveBorder;
        private Color m_invalidForeColor = System.Drawing.SystemColors.InactiveCaptionText;
        private Color m_transferedCallBackColor = System.Drawing.SystemColors.Info;
        private Color m_transferedCallForeColor = System.Drawing.SystemColors.InfoText;

        /// <summary>
        /// Apart from m_title, neither this field nor those below it are written by GetObjectData,
        /// so after a serialize/deserialize round trip they come back at their initial values.
        /// </summary>
        private DataView m_currentDataView;

        private string m_title = string.Empty;
        private string m_dialable = string.Empty;

        private System.ComponentModel.ISynchronizeInvoke m_synchronizingObject;

        private bool m_interflow;
        private int m_interflowPriority;

        private string m_queueName;
        private string m_reporting;

        private DateTime m_switchTime;

        /// <summary>
        /// Static, so one dictionary is shared by every VisualQState instance rather than held per
        /// monitor.
        /// </summary>
        private static Dictionary<Guid, string> m_openMonitors;

        private Guid m_nodeUID;
        private int m_nodeID;
        #endregion


        #region Public Properties

        /// <summary>
        /// Always null here, so callers reading DeviceData from this state must handle a null
        /// DataSet.
        /// </summary>
        public override DataSet DeviceData
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Always null; code that asks this state for a helper gets nothing to check errors with.
        /// </summary>
        public override IMonitorHelper MonitorHelper
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// A fixed value independent of any field, so every instance reports the same device type.
        /// </summary>
        public override int DeviceType
        {
            get
            {
                return 11;
            }
        }
        #endregion
        #region Constructors

        /// <summary>
        /// Constructor passing in a <see cref="IStatePersistence">IStatePersistence</see> derived instance to handle persistence of state
        /// </summary>
        /// <param name="statePersistenceProvider"><see cref="IStatePersistence">IState Persistence</see></param>
        public VisualQState(IStatePersistence statePersistenceProvider)
            : base(statePersistenceProvider)
        {
        }
        /// <summary>
        /// Deserializes the <see cref="VisualQState"/> from the passed <see cref="SerializationInfo"/> object.
        /// </summary>
        /// <param name="si"></param>
        /// <param name="context"></param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
        protected VisualQState(SerializationInfo si, StreamingContext context)
            : base(si,context)
        {
            // Each key is read with GetValue and no fallback, so a stream missing any of these
            // five entries makes deserialization throw a SerializationException.
            m_title = (string)si.GetValue(c_TITLE,typeof(string));
            m_invalidBackColor = (Color)si.GetValue(c_INVALIDBACKCOLOR, typeof(Color));
            m_invalidForeColor = (Color)si.GetValue(c_INVALIDFORECOLOR, typeof(Color));
            m_transferedCallBackColor = (Color)si.GetValue(c_TRANSFEREDCALLBACKCOLOR, typeof(Color));
            m_transferedCallForeColor = (Color)si.GetValue(c_TRANSFEREDCALLFORECOLOR, typeof(Color));

        }

        /// <summary>
        /// Leaves the title empty and the colours at their SystemColors defaults.
        /// </summary>
        public VisualQState()
        {

        }

        public VisualQState(Guid taskId) : base(taskId)
        {
        }

        public VisualQState(Guid taskId, string navGraph) : base(taskId, navGraph)
        {

        }

        public VisualQState(Guid taskId, string navGraph, string currentView)
            : base(taskId, navGraph, currentView)
		{
		}
		
		/// <summary>
		/// Passes every argument straight to the base; no field of this class is set from them.
		/// </summary>
		public VisualQState (Guid taskId, string navigationGraph, string currentView, string navigateValue, IStatePersistence statePersistence) : base(taskId, navigationGraph, currentView, navigateValue, statePersistence)
		{
		}

        /// <summary>
        /// Serializes the <see cref="VisualQState"/> using the passed <see cref="SerializationInfo"/> object.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base state is written first so the grid and monitor data travel with the five
            // values added here.
            base.GetObjectData(info, context);
            info.AddValue(c_TITLE, m_title);
            info.AddValue(c_INVALIDBACKCOLOR, m_invalidBackColor);
            info.AddValue(c_INVALIDFORECOLOR, m_invalidForeColor);
            info.AddValue(c_TRANSFEREDCALLBACKCOLOR, m_transferedCallBackColor);
            info.AddValue(c_TRANSFEREDCALLFORECOLOR, m_transferedCallForeColor);
        }

        #endregion

        #region Private Delegates


        /// <summary>
        /// A delegate signature taking the key of a changed state value.
        /// </summary>
        private delegate void StateChangedDelegate(string key);
        #endregion
    }

}
