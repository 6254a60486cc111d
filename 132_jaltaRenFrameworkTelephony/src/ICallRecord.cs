/*
 * Declares a tag-keyed store of string call data that can be set, merged from another record or
 * call info, and cleared.
 */
namespace jaltaRen.Framework.Telephony
{
    public interface ICallRecord
    {
        string GetVariableData(string tag);
        void    SetVariableData(string tag, string data);
        void    UpdateVariableData(ICallRecord callrecord);
        void    UpdateVariableData(ICallInfo callInfo);
        void    ClearVariableData();
    }
}
