/*
 * Defines two wallboard enumerations, one naming the kind of message being played and one naming
 * the wallboard's running state.
 */
using System.Xml.Serialization;
using jaltaRen.ZENVAFEN;
using jaltaRen.BAL.DataAnalysis;

namespace jaltaRen.BAL
{
    /// <summary>
    /// Only the first member has an explicit value, so the rest count up from 0 in order. Inserting
    /// a member therefore shifts every later number.
    /// </summary>
    public enum eWALLBOARD_MSGPLAYING_TYPES
    {
        eWALLBOARD_MSGPLAYING_TYPE_UNKNOWN = 0,    // 0 = unknown 
        eWALLBOARD_MSGPLAYING_DIRECTED_MSG,        // 1 = directed 
        eWALLBOARD_MSGPLAYING_PRIORITY_MSG,        // 2 = priority
        eWALLBOARD_MSGPLAYING_OUTOFHOURS_MSG,      // 3 = ooh 
        eWALLBOARD_MSGPLAYING_INHOURS_MSG,         // 4 = in hours 
        eWALLBOARD_MSGPLAYING_VARTRIGGERED_MSG,    // 5 = var triggered 
        eWALLBOARD_MSGPLAYING_DEFAULT_MSG,         // 6 = default 
    };

    /// <summary>
    /// Every value is written out, 0 to 7, so reordering the members keeps their numbers.
    /// </summary>
    public enum eWALLBOARD_RUNNING_STATE
    {
        eWALLBOARD_RUNNING_STATE_UNKNOWN = 0,
        eWALLBOARD_RUNNING_STATE_RESETTING = 1,
        eWALLBOARD_RUNNING_STATE_SETCONFIG = 2,
        eWALLBOARD_RUNNING_STATE_INITIALIZING = 3,
        eWALLBOARD_RUNNING_STATE_CONNECTING = 4,
        eWALLBOARD_RUNNING_STATE_RUNNING = 5,
        eWALLBOARD_RUNNING_STATE_QUERYING = 6,
        eWALLBOARD_RUNNING_STATE_GETSTATUS = 7
    };
}
