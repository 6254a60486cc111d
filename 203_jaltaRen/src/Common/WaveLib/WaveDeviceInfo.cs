using System;

namespace jaltaRen.Common.WaveLib
{
    /// <summary>
    /// Container struct for WAVE Device IDs and their string name. 
    /// </summary>
    public struct WaveDeviceInfo
    {
        /// <summary>
        /// Just a New method to set things up for us.
        /// </summary>
        /// <param name="deviceID">The Device ID associated with the device.</param>
        /// <param name="strDeviceName">The Name (as a string) of the specified device.</param>
        public WaveDeviceInfo(int deviceID, string strDeviceName)
            : this()
        {
            // Chaining to this() is required because a struct's auto-properties can only be
            // assigned once the whole struct is initialised.
            DeviceID = deviceID;
            DeviceName = strDeviceName;
        }


        /// <summary>
        /// Property for retrieving the Device ID. 
        /// </summary>
        public int DeviceID { get; private set; }

        /// <summary>
        /// Property for retrieving the Name of the device. 
        /// </summary>
        public string DeviceName { get; private set; }

        /// <summary>
        /// This devices string representation. Overridden here just to Return the <see cref="DeviceName"/> property
        /// value for this struct.
        /// </summary>
        /// <returns>A <code>System.String</code> containing the name of the device.</returns>
        public override string ToString()
        {
            // Returns null when the struct was built with a null name or is
            // default(WaveDeviceInfo).
            return DeviceName;
        }

        /// <summary>
        /// Static operator to test if the two Info structs are equal.
        /// </summary>
        public static bool operator ==(WaveDeviceInfo param1, WaveDeviceInfo param2)
        {
            // Both operators go through Equals, so the ID and the name must both match. Empty (-1,
            // "") is therefore not equal to default(WaveDeviceInfo), which is (0, null).
            return param1.Equals(param2);
        }

        /// <summary>
        /// Static operator to test for the not equal operator on two structs.
        /// </summary>
        public static bool operator !=(WaveDeviceInfo param1, WaveDeviceInfo param2)
        {
            return !param1.Equals(param2);
        }

        /// <summary>
        /// This is an empty member that can be used for comparisons, and assignments.
        /// </summary>
        public static WaveDeviceInfo Empty = new WaveDeviceInfo(-1, string.Empty);

        /// <summary>
        /// Does the actual comparison of objects to see if they are equal or not. 
        /// </summary>
        /// <param name="obj">THe other <see cref="WaveDeviceInfo"/> object we are comparing 
        /// ourselves to.</param>
        /// <returns>TRUE if the values are equal, otherwise false. NOte that the value of the 
        /// Name is taken into consideration whenever comparing objects as well as the Device ID.</returns>
        public bool Equals(WaveDeviceInfo obj)
        {
            // The static object.Equals accepts null names. Two nulls are equal, but null and ""
            // are not.
            return obj.DeviceID == DeviceID &&
                Equals(obj.DeviceName, DeviceName);
        }

        /// <summary>
        /// Compares this item to another object; only another <see cref="WaveDeviceInfo"/> with the
        /// same values is considered equal.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>TRUE if the values are equal, otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Requires the exact type, so a null or an object of any other type returns false
            // before the unboxing cast.
            if (obj == null || obj.GetType() != typeof(WaveDeviceInfo))
                return false;

            return Equals((WaveDeviceInfo)obj);
        }

        /// <summary>
        /// This is an overridden method so that we may create valid HashCodes.
        /// </summary>
        /// <returns>A HashCode can then be used to help identify the item within 
        /// WPF style lists and dictionaries.</returns>
        public override int GetHashCode()
        {
            // Multiplying by 397 spreads the ID before the name hash is mixed in. For example, ID
            // 2 with a null name gives 2 * 397 ^ 0 = 794.
            return (((DeviceID * 397) ^ (DeviceName != null ? DeviceName.GetHashCode() : 0)));
        }
    }
}
