using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading.Tasks;

namespace jaltaRen.Tests.CloudLinkProxy
{
    /// <summary>
    /// Answers an interface's calls by name and keeps the names called; a call the answer leaves
    /// null gets a completed task or the return type's default.
    /// </summary>
    internal sealed class Fake<T> : RealProxy
    {
        public readonly ConcurrentQueue<string> Calls = new ConcurrentQueue<string>();
        private readonly Func<string, object[], object> mAnswer;
        public Fake(Func<string, object[], object> answer = null) : base(typeof(T)) { mAnswer = answer ?? ((name, args) => null); }
        public T Object => (T)GetTransparentProxy();

        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            Calls.Enqueue(call.MethodName);
            var type = ((MethodInfo)call.MethodBase).ReturnType;
            var result = mAnswer(call.MethodName, call.Args)
                ?? (type == typeof(Task) ? Task.CompletedTask
                : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Task<>) ? typeof(Task).GetMethod("FromResult").MakeGenericMethod(type.GetGenericArguments()[0]).Invoke(null, new object[] { null })
                : type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
