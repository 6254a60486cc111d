/*
 * Declares serializable, cloneable alarm actions that can be performed and undone, alone or on a
 * given target. A server-side variant adds schedule, debounce and firing mode settings.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization;


namespace jaltaRen.Alarms.Common
{
    public interface IAction : ISerializable, ICloneable
    {
        void Perform();
        void Perform(object actionTarget);
        void Unperform();
        void Unperform(object actionTarget);
        bool AlwaysUnperform { get; set; }
        void Initialize(Hashtable actionTargets);
        bool Disabled { get; set; }
    }

    public interface IServerAction : IAction
    {
        int ScheduleID { get; set; }
        void Initialize();
        int DebounceTimer { get;set; }
        eALARM_FIRE_MODE FireMode { get; set;}
        int FireInterval { get; set; }
        void StopAction();
    }

    public enum eALARM_FIRE_MODE : short
    {
        eFIRE_ONCE = 0,
        /// <summary>
        /// Takes the value 1, right after eFIRE_ONCE at 0, and the enum is stored as a short.
        /// </summary>
        eFIRE_INTERVAL
    }
}
