/*
 * Represents a do-not-disturb reason code as a device and classifies it by its ID string: "0" is
 * the default code, "1" or "SM" a system code and "-1" the external code.
 */
using System;
using Elderix.PlatformGateway.Messaging;
using jaltaRen.BAL.DataAnalysis.Statistics;

namespace jaltaRen.BAL.DataAnalysis.Devices
{
    public class DNDCode : Device
    {
        public const String
            mSystemDND = "1",
            mExternalDND = "-1";

        public DNDCode(Guid pKey, string iD, string name, StatisticMgr deviceMgr, Guid? sitepkey)
            : base(DeviceTypes.DNDReasonCode, pKey, null, iD, name, deviceMgr)
        {
            Site = sitepkey;
        }

        public bool IsDefaultDNDCode
        {
            get
            {
                return ("0" == ID);
            }
        }

        public bool IsSystemDNDCode
        {
            get
            {
                return ("1" == ID
                    || "SM" == ID);
            }
        }

        public bool IsExternalDNDCode
        {
            get
            {
                return (mExternalDND == ID);
            }
        }

        public static string ExternalDNDCode
        {
            get
            {
                return mExternalDND;
            }
        }
        /// <summary>
        /// Site key given to the constructor, which may be null; only this class and its subclasses
        /// can change it.
        /// </summary>
        public Guid? Site
        {
            get;
            protected set;
        }

    }
}
