// Stand-in for NUnit 2.x's NUnit.Mocks (IMock, Mock, DynamicMock): the mock instance is a Castle
// DynamicProxy proxy; expected calls are checked in order of setting, answered with their return
// values, and Verify fails the test for an expected call that was never made.
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.DynamicProxy;
using NUnit.Framework;

namespace NUnit.Mocks
{
    public interface IMock
    {
        string Name { get; }
        bool Strict { get; set; }
        void Expect(string methodName, params object[] args);
        void ExpectAndReturn(string methodName, object returnVal, params object[] args);
        void ExpectAndThrow(string methodName, Exception exception, params object[] args);
        void ExpectNoCall(string methodName);
        void SetReturnValue(string methodName, object returnVal);
        void Verify();
    }

    public class Mock : IMock
    {
        class Expected
        {
            public object[] Args;
            public object ReturnValue;
            public Exception Exception;
        }

        readonly string name;
        readonly Dictionary<string, Queue<Expected>> expected = new Dictionary<string, Queue<Expected>>();
        readonly Dictionary<string, object> returnValues = new Dictionary<string, object>();
        readonly HashSet<string> forbidden = new HashSet<string>();

        public Mock() : this("Mock") { }

        public Mock(string name) { this.name = name; }

        public string Name { get { return name; } }

        public bool Strict { get; set; }

        public void Expect(string methodName, params object[] args)
        {
            Add(methodName, new Expected { Args = args });
        }

        public void Expect(string methodName)
        {
            Add(methodName, new Expected());
        }

        public void ExpectAndReturn(string methodName, object returnVal, params object[] args)
        {
            Add(methodName, new Expected { Args = args, ReturnValue = returnVal });
        }

        public void ExpectAndThrow(string methodName, Exception exception, params object[] args)
        {
            Add(methodName, new Expected { Args = args, Exception = exception });
        }

        public void ExpectNoCall(string methodName)
        {
            forbidden.Add(methodName);
        }

        public void SetReturnValue(string methodName, object returnVal)
        {
            returnValues[methodName] = returnVal;
        }

        public virtual object Call(string methodName, params object[] args)
        {
            if (forbidden.Contains(methodName))
                Assert.Fail("Unexpected call to method {0} of {1}", methodName, name);
            Queue<Expected> queue;
            if (expected.TryGetValue(methodName, out queue) && queue.Count > 0)
            {
                Expected e = queue.Dequeue();
                if (e.Args != null)
                {
                    Assert.AreEqual(e.Args.Length, args.Length, "Invalid argument count in call to {0}", methodName);
                    for (int i = 0; i < args.Length; i++)
                        Assert.AreEqual(e.Args[i], args[i], "Argument {0} of call to {1}", i, methodName);
                }
                if (e.Exception != null) throw e.Exception;
                return e.ReturnValue;
            }
            object value;
            if (returnValues.TryGetValue(methodName, out value))
                return value;
            if (Strict)
                Assert.Fail("Unexpected call to method {0} of {1}", methodName, name);
            return null;
        }

        public virtual void Verify()
        {
            foreach (KeyValuePair<string, Queue<Expected>> pair in expected)
                if (pair.Value.Count > 0)
                    Assert.Fail("Expected call to {0} of {1} was not made", pair.Key, name);
        }

        void Add(string methodName, Expected e)
        {
            Queue<Expected> queue;
            if (!expected.TryGetValue(methodName, out queue))
                expected[methodName] = queue = new Queue<Expected>();
            queue.Enqueue(e);
        }
    }

    public class DynamicMock : Mock
    {
        static readonly ProxyGenerator generator = new ProxyGenerator();
        readonly Type type;
        object instance;

        public DynamicMock(Type type) : this(type, "Mock" + type.Name) { }

        public DynamicMock(Type type, string name) : base(name)
        {
            this.type = type;
        }

        public object MockInstance
        {
            get
            {
                if (instance == null)
                {
                    var interceptor = new CallInterceptor(this);
                    instance = type.IsInterface
                        ? generator.CreateInterfaceProxyWithoutTarget(type, interceptor)
                        : generator.CreateClassProxy(type, interceptor);
                }
                return instance;
            }
        }

        class CallInterceptor : IInterceptor
        {
            readonly DynamicMock mock;
            public CallInterceptor(DynamicMock mock) { this.mock = mock; }

            public void Intercept(IInvocation invocation)
            {
                string methodName = invocation.Method.Name;
                if (invocation.Method.IsSpecialName && (methodName.StartsWith("get_") || methodName.StartsWith("set_")))
                    methodName = methodName.Substring(4);
                object result = mock.Call(methodName, invocation.Arguments);
                Type rt = invocation.Method.ReturnType;
                if (rt != typeof(void))
                    invocation.ReturnValue = result ?? (rt.IsValueType ? Activator.CreateInstance(rt) : null);
            }
        }
    }
}
