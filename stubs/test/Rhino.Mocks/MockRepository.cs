// Stand-in for Rhino Mocks (MockRepository, Arg<T>, the Stub/Return extension): mocks and stubs
// are Castle DynamicProxy proxies whose interceptor answers each call by the set-ups recorded.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Castle.DynamicProxy;
using Rhino.Mocks.Interfaces;

namespace Rhino.Mocks
{
    public delegate R Function<T, R>(T arg);

    public class MockRepository
    {
        static readonly ProxyGenerator generator = new ProxyGenerator();
        static readonly ConditionalWeakTable<object, MockState> states = new ConditionalWeakTable<object, MockState>();

        /// <summary>A stub: properties keep what is set, calls answer by Stub(...).Return(...).</summary>
        public static T GenerateStub<T>(params object[] argumentsForConstructor) where T : class
        {
            return Create<T>(true, argumentsForConstructor);
        }

        /// <summary>A dynamic mock: calls answer by Stub/Expect set-ups, else the default value.</summary>
        public static T GenerateMock<T>(params object[] argumentsForConstructor) where T : class
        {
            return Create<T>(false, argumentsForConstructor);
        }

        static T Create<T>(bool propertyBehavior, object[] args) where T : class
        {
            var state = new MockState(propertyBehavior);
            object proxy = typeof(T).IsInterface
                ? generator.CreateInterfaceProxyWithoutTarget(typeof(T), state)
                : generator.CreateClassProxy(typeof(T), args ?? new object[0], state);
            states.Add(proxy, state);
            return (T)proxy;
        }

        internal static MockState StateOf(object mock)
        {
            MockState state;
            if (mock == null || !states.TryGetValue(mock, out state))
                throw new InvalidOperationException("The object is not a mock object that belongs to this repository.");
            return state;
        }
    }

    public static class RhinoMocksExtensions
    {
        public static IMethodOptions<R> Stub<T, R>(this T mock, Function<T, R> action) where T : class
        {
            MockState state = MockRepository.StateOf(mock);
            return new MethodOptions<R>(state.Record(() => action(mock)));
        }

        public static IMethodOptions<object> Stub<T>(this T mock, Action<T> action) where T : class
        {
            MockState state = MockRepository.StateOf(mock);
            return new MethodOptions<object>(state.Record(() => action(mock)));
        }

        public static IMethodOptions<R> Expect<T, R>(this T mock, Function<T, R> action) where T : class
        {
            return Stub(mock, action);
        }

        public static IMethodOptions<object> Expect<T>(this T mock, Action<T> action) where T : class
        {
            return Stub(mock, action);
        }
    }

    /// <summary>Argument constraints used inside a Stub/Expect expression.</summary>
    public static class Arg<T>
    {
        public static IsArg<T> Is { get { return new IsArg<T>(); } }
    }

    public class IsArg<T>
    {
        public T Anything { get { return Push(a => true); } }

        public T Null { get { return Push(a => a == null); } }

        public T NotNull { get { return Push(a => a != null); } }

        public T Equal(object value) { return Push(a => Equals(a, value)); }

        public T NotEqual(object value) { return Push(a => !Equals(a, value)); }

        public T Same(object value) { return Push(a => ReferenceEquals(a, value)); }

        static T Push(Predicate<object> matcher)
        {
            MockState.PendingMatchers.Add(matcher);
            return default(T);
        }
    }

    internal class Expectation
    {
        public MethodInfo Method;
        public object[] Arguments;
        public Predicate<object>[] Matchers;
        public object ReturnValue;
        public bool HasReturn;
        public Exception Exception;
        public Delegate Action;

        public bool Matches(MethodInfo method, object[] args)
        {
            if (method != Method && method.GetBaseDefinition() != Method.GetBaseDefinition())
                return false;
            ParameterInfo[] ps = method.GetParameters();
            for (int i = 0; i < args.Length; i++)
            {
                if (Matchers != null)
                {
                    if (!Matchers[i](args[i])) return false;
                }
                else if (!ps[i].IsOut && !Equals(Arguments[i], args[i]))
                    return false;
            }
            return true;
        }
    }

    internal class MockState : IInterceptor
    {
        [ThreadStatic] static List<Predicate<object>> pending;
        internal static List<Predicate<object>> PendingMatchers
        {
            get { return pending ?? (pending = new List<Predicate<object>>()); }
        }

        readonly bool propertyBehavior;
        readonly List<Expectation> expectations = new List<Expectation>();
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();
        bool recording;
        Expectation last;

        public MockState(bool propertyBehavior)
        {
            this.propertyBehavior = propertyBehavior;
        }

        internal Expectation Record(Action call)
        {
            PendingMatchers.Clear();
            recording = true;
            last = null;
            try { call(); }
            finally { recording = false; }
            if (last == null)
                throw new InvalidOperationException("The expression made no call on the mock; only virtual members can be stubbed.");
            expectations.Add(last);
            return last;
        }

        public void Intercept(IInvocation invocation)
        {
            MethodInfo method = invocation.Method;
            object[] args = invocation.Arguments;
            if (recording)
            {
                var e = new Expectation { Method = method, Arguments = (object[])args.Clone() };
                if (PendingMatchers.Count > 0)
                {
                    if (PendingMatchers.Count != args.Length)
                        throw new InvalidOperationException("When Arg<T> is used, all arguments must be given by Arg<T>.");
                    e.Matchers = PendingMatchers.ToArray();
                    PendingMatchers.Clear();
                }
                last = e;
                invocation.ReturnValue = DefaultOf(method.ReturnType);
                return;
            }
            foreach (Expectation e in expectations)
            {
                if (!e.Matches(method, args)) continue;
                ParameterInfo[] ps = method.GetParameters();
                for (int i = 0; i < ps.Length; i++)
                    if (ps[i].ParameterType.IsByRef)
                        invocation.SetArgumentValue(i, e.Arguments[i]);
                if (e.Exception != null) throw e.Exception;
                if (e.Action != null)
                {
                    object r = e.Action.DynamicInvoke(args);
                    invocation.ReturnValue = method.ReturnType == typeof(void) ? null : r;
                    return;
                }
                invocation.ReturnValue = e.HasReturn ? e.ReturnValue : DefaultOf(method.ReturnType);
                return;
            }
            if (propertyBehavior && method.IsSpecialName && (method.Name.StartsWith("get_") || method.Name.StartsWith("set_")))
            {
                string key = method.Name.Substring(4) + ParameterKey(method.Name.StartsWith("get_") ? args : Without(args));
                if (method.Name.StartsWith("set_"))
                {
                    properties[key] = args[args.Length - 1];
                    return;
                }
                object value;
                if (properties.TryGetValue(key, out value))
                {
                    invocation.ReturnValue = value;
                    return;
                }
            }
            if (method.GetBaseDefinition().DeclaringType == typeof(object) && !method.IsAbstract)
            {
                invocation.Proceed();
                return;
            }
            invocation.ReturnValue = DefaultOf(method.ReturnType);
        }

        static object[] Without(object[] args)
        {
            var r = new object[args.Length - 1];
            Array.Copy(args, r, r.Length);
            return r;
        }

        static string ParameterKey(object[] index)
        {
            return index.Length == 0 ? "" : "[" + string.Join(",", Array.ConvertAll(index, a => Convert.ToString(a))) + "]";
        }

        internal static object DefaultOf(Type t)
        {
            return t != typeof(void) && t.IsValueType ? Activator.CreateInstance(t) : null;
        }
    }

    internal class MethodOptions<T> : IMethodOptions<T>
    {
        readonly Expectation expectation;

        public MethodOptions(Expectation expectation)
        {
            this.expectation = expectation;
        }

        public IMethodOptions<T> Return(T objToReturn)
        {
            expectation.ReturnValue = objToReturn;
            expectation.HasReturn = true;
            return this;
        }

        public IMethodOptions<T> Throw(Exception exception)
        {
            expectation.Exception = exception;
            return this;
        }

        public IMethodOptions<T> Do(Delegate action)
        {
            expectation.Action = action;
            return this;
        }

        public IMethodOptions<T> IgnoreArguments()
        {
            expectation.Matchers = Array.ConvertAll(expectation.Arguments, a => (Predicate<object>)(x => true));
            return this;
        }
    }
}

namespace Rhino.Mocks.Interfaces
{
    /// <summary>What a Stub/Expect set-up answers with.</summary>
    public interface IMethodOptions<T>
    {
        IMethodOptions<T> Return(T objToReturn);
        IMethodOptions<T> Throw(Exception exception);
        IMethodOptions<T> Do(Delegate action);
        IMethodOptions<T> IgnoreArguments();
    }
}
