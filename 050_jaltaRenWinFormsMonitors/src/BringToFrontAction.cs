/*
 * Serializable alarm action whose only stored setting is a device identifier, written and read
 * under one key. It also declares the Win32 ShowWindow call together with its standard
 * show-command constants. The action is marked to always be unperformed, and its unperform
 * overloads do nothing.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using jaltaRen.Alarms.Common;

namespace jaltaRen.WinForms.Monitors
{
    [Serializable()]
    public class BringToFrontAction : BaseAction
    {
        /// <summary>
        /// Win32 call that changes a window's show state. The hWnd argument is a native window
        /// handle, and swCommand takes one of the ShowWindowConstants values.
        /// </summary>
        [DllImport("User32.dll")] 
        public static extern Int32 ShowWindow(IntPtr hWnd, int swCommand); 

        /// <summary>
        /// Standard Win32 show-command values. Some names are aliases for the same number:
        /// SW_NORMAL equals SW_SHOWNORMAL (1), SW_MAXIMIZE equals SW_SHOWMAXIMIZED (3), and SW_MAX
        /// equals SW_FORCEMINIMIZE (11).
        /// </summary>
        public enum ShowWindowConstants
        {
            SW_HIDE = 0,
            SW_SHOWNORMAL = 1,
            SW_NORMAL = 1,
            SW_SHOWMINIMIZED = 2,
            SW_SHOWMAXIMIZED = 3,
            SW_MAXIMIZE = 3,
            SW_SHOWNOACTIVATE = 4,
            SW_SHOW = 5,
            SW_MINIMIZE = 6,
            SW_SHOWMINNOACTIVE = 7,
            SW_SHOWNA = 8,
            SW_RESTORE = 9,
            SW_SHOWDEFAULT = 10,
            SW_FORCEMINIMIZE = 11,
            SW_MAX = 11
        }

        /// <summary>
        /// Serialization key for m_deviceID; GetObjectData and the serialization constructor must
        /// use the same string.
        /// </summary>
        private const string BRINGTOFRONT_DEVICEID = "bringToFrontDeviceID";
        public const string BRING_TO_FRONT_TARGET = "bringToFrontTarget";
        public const string BRING_TO_FRONT_MONITOR = "bringToFrontMonitor";

        private object m_deviceID;
        
        public object DeviceID
        {
            get
            {
                return m_deviceID;
            }
            set
            {
                m_deviceID = value;
            }
        }

        public override bool AlwaysUnperform
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// This is the only constructor, so instances are created only through deserialization. The
        /// device ID comes back as a plain object of whatever type was stored.
        /// </summary>
        public BringToFrontAction(SerializationInfo serializationInfo, StreamingContext context)
        {
            m_deviceID = serializationInfo.GetValue(BRINGTOFRONT_DEVICEID,typeof(object));            
        }
		
        public override void Initialize(Hashtable actionTargets)
        {
            
        }

        public override void Unperform()
        {
            // No get back action
        }

        public override void Unperform(object actionTarget)
        {
            // No get back action
        }
		
        public override void Perform()
        {
        }

        public override void Perform(object actionTarget)
        {
        }
        
        /// <summary>
        /// Writes only the device ID, under the same key the serialization constructor reads.
        /// </summary>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue(BRINGTOFRONT_DEVICEID,m_deviceID);
        }

        public override object Clone()
        {
            return null;
        }
    }
}
