using System;
using Microsoft.JScript;
using Microsoft.JScript.Vsa;

public class JsEvaluate
{
    /// <summary>
    /// Evaluates a JScript expression string on a fresh engine and converts its result to a bool.
    /// </summary>
    [JSFunction(JSFunctionAttributeEnum.HasStackFrame)]
    public static bool Eval(string expression)
    {
        bool return_value = false;
        VsaEngine engine = VsaEngine.CreateEngineWithType(typeof(JsEvaluate).TypeHandle);
        StackFrame.PushStackFrameForStaticMethod(
            typeof(JsEvaluate).TypeHandle,
            new JSLocalField[]
            {
                new JSLocalField("expression", typeof(string).TypeHandle, 0),
                new JSLocalField("return value", typeof(bool).TypeHandle, 1)
            },
            engine);
        try
        {
            // The frame pushed just above is the top script object here.
            object[] frame = ((StackFrame)engine.ScriptObjectStackTop()).localVars;
            frame[0] = expression;
            frame[1] = return_value;
            return_value = Microsoft.JScript.Convert.ToBoolean(
                Microsoft.JScript.Eval.JScriptEvaluate(expression, null, engine), false);
        }
        finally
        {
            // Pops the pushed frame even when evaluation throws, keeping the engine's scope stack
            // balanced.
            engine.PopScriptObject();
        }
        return return_value;
    }
}
