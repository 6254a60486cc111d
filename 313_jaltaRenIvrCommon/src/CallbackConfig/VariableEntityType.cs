/*
 * Declares VariableEntityType with explicit values 0 to 6, so an unassigned value reads DNIS.
 */
using jaltaRen.Ivr.Common;
using jaltaRen.Framework.Common.DataBindingUtilities;
using jaltaRen.Ivr.Common.Properties;

namespace jaltaRen.Ivr.Common.CallbackConfig
{
    public enum VariableEntityType
    {
        DNIS = 0 ,
        ANI = 1,
        CUSTOM_INTEGER  = 2,
        CUSTOM_STRING  = 3,
        QUEUE = 4,
        HuntGroup = 5,
        Subroutine = 6
    }
}
