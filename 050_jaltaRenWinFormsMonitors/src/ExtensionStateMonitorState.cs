/*
 * Card monitor state for extensions. It adds one persisted switch, the general business view flag,
 * and an extension data set created on first use. The data set is exposed as the monitor's device
 * data. When configuration data changes, the handler moves the work onto the main shell's UI
 * thread if needed, runs the base handling, and then drops the cached data set so the next read
 * builds a new one. Only the business view flag is serialized, after the card settings.
 */
using System;
using System.Data;
using Microsoft.ApplicationBlocks.UIProcess;
using jaltaRen.ApplicationBlockExtensions.UIProcess;
using jaltaRen.ApplicationBlocksExtensions.UIProcess.RealTime;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using System.Security.Permissions;
using System.Runtime.Serialization;

namespace jaltaRen.WinForms.Monitors
{
    /// <summary>
    /// Summary description for ExtensionStateMonitorState.
    /// </summary>
    [Serializable()]
    public class ExtensionStateMonitorState : CardMonitorState
    {
        /// <summary>
        /// Serialization key for m_bGeneralBusinessView, used by both GetObjectData and the
        /// deserialization constructor.
        /// </summary>
        private const string CARD_GENERAL_BUSINESS_VIEW = "GeneralBusinessView";

        /// <summary>
        /// Lazily created cache. It is never serialized, so after loading it is null until
        /// ExtensionData is first read.
        /// </summary>
        private DSExtension m_dsExtension = null;

        // Default to show the business view enabled, even if value has not been serialized
        private bool m_bGeneralBusinessView = true;

        public ExtensionStateMonitorState(IStatePersistence statePersistenceProvider) 
            :base( statePersistenceProvider)
        {
            m_bGeneralBusinessView = true;
        }

        /// <summary>
        /// After the card settings are restored by the base class, the flag is read here, with a
        /// fallback when it is absent.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        protected ExtensionStateMonitorState(SerializationInfo si, StreamingContext context)
    		: base(si,context)
		{
            try
            {
                m_bGeneralBusinessView = si.GetBoolean(CARD_GENERAL_BUSINESS_VIEW);
            }
            catch (Exception)
            {
                // Default to true if the GeneralBusinessView State not in the serialization information
                m_bGeneralBusinessView = true;
            }
		}

        public ExtensionStateMonitorState()
            :base()
        {
        }

		public ExtensionStateMonitorState(Guid taskId)
            :base(taskId)
        {
        }

        public ExtensionStateMonitorState(Guid taskId, string navGraph)
            :base(taskId,navGraph)
        {
        }

        public ExtensionStateMonitorState(Guid taskId, string navGraph, string currentView)
            :base(taskId,navGraph,currentView)
        {
        }

        public  ExtensionStateMonitorState(Guid taskId,
											string navigationGraph, 
											string currentView, 
											string navigateValue, 
											IStatePersistence statePersistence)
            :base(taskId,navigationGraph,currentView,navigateValue,statePersistence)
        {
            
        }

        /// <summary>
        /// Creates the data set on first access and returns the same instance until a configuration
        /// change clears it.
        /// </summary>
        public DSExtension ExtensionData
        {
            get
            {
                if(null == m_dsExtension)
                {
                    m_dsExtension = new DSExtension();
                    // With constraints off, rows can be loaded into the data set without key or
                    // relation checks failing the load.
                    m_dsExtension.EnforceConstraints = false;
                }

                return m_dsExtension;
            }
        }

        /// <summary>
        /// Exposes the extension data set through the base-class contract. Unlike the agent and
        /// employee states, this one is never null.
        /// </summary>
        public override DataSet DeviceData
        {
            get
            {
                return ExtensionData;
            }
        }

        public override IMonitorHelper MonitorHelper
        {
            get
            {
                return null;
            }
        }

        public override int DeviceType
        {
            get
            {
                return (int)jaltaRen.Framework.ContactCenterManagement.EnumDeviceType.eExtension;
            }
        }

        public bool GeneralBusinessViewEnabled
        {
            get
            {
                return m_bGeneralBusinessView;
            }
            set
            {
                m_bGeneralBusinessView = value;
            }
        }

        /// <summary>
        /// Runs the base configuration handling and resets the cached data set on the main shell's
        /// UI thread. Any exception thrown while checking or dispatching is swallowed.
        /// </summary>
        protected override void OnConfigurationDataChanged(object sender, EventArgs e)
        {
            //Just got kicked up in the air (thrown to another thread), if false is okay, otherwise
            // just call directly
            try
            {
                // When called from a thread other than the one owning the shell control, the work
                // must be marshalled back to that thread.
                if(CCCObjectModel.MainShellContainer.InvokeRequired)
                {
                    EventHandler<EventArgs> del = new EventHandler<EventArgs>(configurationDataChanged);
                    // BeginInvoke queues the call and returns at once, so the cache is reset later
                    // on the UI thread, not before this method returns.
                    CCCObjectModel.MainShellContainer.BeginInvoke(del,new object[]{sender,e});
                }
                else
                    configurationDataChanged(sender,e);
            }
            catch(Exception) // First off we shouldnt be getting this event as the configuration manager wont be alive, 
                            //but if we are we need to gulp the exception if we do not have a console??
            {
            }
        }

        /// <summary>
        /// Base handling runs first, then the cache is cleared. The next ExtensionData read
        /// therefore creates a new, empty data set that reflects the changed configuration.
        /// </summary>
        private void configurationDataChanged(object sender, EventArgs e)
        {
            base.OnConfigurationDataChanged(sender,e);
            m_dsExtension = null;
        }

        /// <summary>
        /// Adds only the business view flag after all the card settings; the cached data set is not
        /// written.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(CARD_GENERAL_BUSINESS_VIEW,m_bGeneralBusinessView);
        }
    }
}
