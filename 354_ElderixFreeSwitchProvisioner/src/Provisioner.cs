/*
 * Declares the provisioner's action kinds, Unknown at -1 and Add through Reload as 0 to 3, and the
 * two logger targets.
 */
using System;
using System.Resources;
using FreeSWITCH;
using Elderix.FreeSwitch_Provisioner.Configuration;
using Elderix.FreeSwitch_Provisioner.CustomException;

namespace Elderix.FreeSwitch_Provisioner
{
    public enum ActionType
    {
        Unknown = (-1),
        Add = 0,
        Update = 1,
        Delete = 2,
        Reload = 3,
    }

    public enum LoggerType
    {
        FS = 0,
        Console,
    }
}
