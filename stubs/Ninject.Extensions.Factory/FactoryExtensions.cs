// Stand-in for Ninject.Extensions.Factory: Bind<IFooFactory>().ToFactory() binds the interface
// to a proxy (Castle DynamicProxy) whose methods resolve their return type from the kernel. A
// method named GetXxx asks for the binding named Xxx; the method's arguments go to the
// constructor parameters of the same names; a collection return type gets all bindings.
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.DynamicProxy;
using Ninject.Parameters;
using Ninject.Syntax;

namespace Ninject.Extensions.Factory
{
    public static class BindingToSyntaxExtensions
    {
        static readonly ProxyGenerator sGenerator = new ProxyGenerator();

        public static IBindingWhenInNamedWithOrOnSyntax<TInterface> ToFactory<TInterface>(this IBindingToSyntax<TInterface> syntax)
            where TInterface : class
        {
            return syntax.ToMethod(ctx => (TInterface)sGenerator.CreateInterfaceProxyWithoutTarget(
                typeof(TInterface), new FactoryInterceptor(ctx.Kernel)));
        }
    }

    internal class FactoryInterceptor : IInterceptor
    {
        readonly IResolutionRoot mRoot;

        public FactoryInterceptor(IResolutionRoot root) { mRoot = root; }

        public void Intercept(IInvocation invocation)
        {
            var method = invocation.Method;
            if (method.Name == "ToString" && method.GetParameters().Length == 0)
            {
                invocation.ReturnValue = method.DeclaringType.Name + " factory";
                return;
            }
            var name = method.Name.StartsWith("Get", StringComparison.Ordinal) && method.Name.Length > 3 ? method.Name.Substring(3) : null;
            var parameters = method.GetParameters()
                .Select((p, i) => (IParameter)new ConstructorArgument(p.Name, invocation.Arguments[i]))
                .ToArray();
            var type = method.ReturnType;
            var element = ElementType(type);
            Func<Planning.Bindings.IBindingMetadata, bool> constraint = null;
            if (name != null) constraint = m => m.Name == name;
            if (element != null)
            {
                var items = mRoot.Resolve(mRoot.CreateRequest(element, constraint, parameters, true, false)).ToList();
                var list = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
                foreach (var item in items) list.Add(item);
                if (type.IsArray)
                {
                    var array = Array.CreateInstance(element, list.Count);
                    list.CopyTo(array, 0);
                    invocation.ReturnValue = array;
                }
                else invocation.ReturnValue = list;
                return;
            }
            invocation.ReturnValue = mRoot.Resolve(mRoot.CreateRequest(type, constraint, parameters, false, true)).Single();
        }

        static Type ElementType(Type t)
        {
            if (t.IsArray) return t.GetElementType();
            if (!t.IsGenericType) return null;
            var def = t.GetGenericTypeDefinition();
            return def == typeof(IEnumerable<>) || def == typeof(IList<>) || def == typeof(List<>) || def == typeof(ICollection<>)
                ? t.GetGenericArguments()[0] : null;
        }
    }
}
