// Stand-in for Ninject 3: the contracts the program binds and resolves through (requests,
// contexts, parameters, the fluent binding syntax, modules, attributes).
using System;
using System.Collections.Generic;
using System.Reflection;
using Ninject.Activation;
using Ninject.Modules;
using Ninject.Parameters;
using Ninject.Planning.Bindings;
using Ninject.Planning.Targets;
using Ninject.Syntax;

namespace Ninject
{
    public interface IKernel : IResolutionRoot, IBindingRoot, IDisposable
    {
        void Load(IEnumerable<INinjectModule> modules);
        void Load(params INinjectModule[] modules);
        void Load(IEnumerable<Assembly> assemblies);
        void Inject(object instance, params IParameter[] parameters);
        IEnumerable<IBinding> GetBindings(Type service);
        bool HasModule(string name);
    }

    /// <summary>Marks the constructor, property or method that the kernel injects.</summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Property | AttributeTargets.Method | AttributeTargets.Field)]
    public class InjectAttribute : Attribute
    {
    }

    /// <summary>On a parameter or property: inject the binding of this name.</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field)]
    public class NamedAttribute : Attribute
    {
        public NamedAttribute(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>Marks an injection target as optional; the program only derives its own marker
    /// from it (324 ElderixAttribute) and puts that on no target, so the kernel reads neither.</summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field)]
    public class OptionalAttribute : Attribute
    {
    }

    /// <summary>Called once the kernel has injected an instance.</summary>
    public interface IInitializable
    {
        void Initialize();
    }

    /// <summary>Started after activation, stopped when the kernel lets the instance go.</summary>
    public interface IStartable
    {
        void Start();
        void Stop();
    }

    public class ActivationException : Exception
    {
        public ActivationException(string message) : base(message) { }
        public ActivationException(string message, Exception inner) : base(message, inner) { }
    }
}

namespace Ninject.Activation
{
    public interface IRequest
    {
        Type Service { get; }
        IRequest ParentRequest { get; }
        IContext ParentContext { get; }
        ITarget Target { get; }
        Func<IBindingMetadata, bool> Constraint { get; }
        ICollection<IParameter> Parameters { get; }
        bool IsOptional { get; }
        bool IsUnique { get; }
        int Depth { get; }
    }

    public interface IContext
    {
        IKernel Kernel { get; }
        IRequest Request { get; }
        IBinding Binding { get; }
        ICollection<IParameter> Parameters { get; }
    }
}

namespace Ninject.Planning.Targets
{
    /// <summary>The constructor parameter or property that a value goes to.</summary>
    public interface ITarget
    {
        string Name { get; }
        Type Type { get; }
        MemberInfo Member { get; }
    }
}

namespace Ninject.Planning.Bindings
{
    public interface IBindingMetadata
    {
        string Name { get; set; }
    }

    public interface IBinding
    {
        Type Service { get; }
        IBindingMetadata Metadata { get; }
        bool IsConditional { get; }
    }
}

namespace Ninject.Parameters
{
    public interface IParameter
    {
        string Name { get; }
        bool ShouldInherit { get; }
        object GetValue(IContext context, ITarget target);
    }

    public class Parameter : IParameter
    {
        readonly Func<IContext, ITarget, object> mValue;

        public Parameter(string name, object value, bool shouldInherit) : this(name, (c, t) => value, shouldInherit) { }
        public Parameter(string name, Func<IContext, object> valueCallback, bool shouldInherit) : this(name, (c, t) => valueCallback(c), shouldInherit) { }

        public Parameter(string name, Func<IContext, ITarget, object> valueCallback, bool shouldInherit)
        {
            Name = name;
            mValue = valueCallback;
            ShouldInherit = shouldInherit;
        }

        public string Name { get; }
        public bool ShouldInherit { get; }
        public object GetValue(IContext context, ITarget target) => mValue(context, target);
    }

    /// <summary>The value for the constructor parameter of this name.</summary>
    public class ConstructorArgument : Parameter
    {
        public ConstructorArgument(string name, object value) : base(name, value, false) { }
        public ConstructorArgument(string name, object value, bool shouldInherit) : base(name, value, shouldInherit) { }
        public ConstructorArgument(string name, Func<IContext, object> valueCallback) : base(name, valueCallback, false) { }
    }

    /// <summary>The value for the property of this name.</summary>
    public class PropertyValue : Parameter
    {
        public PropertyValue(string name, object value) : base(name, value, false) { }
        public PropertyValue(string name, Func<IContext, object> valueCallback) : base(name, valueCallback, false) { }
    }
}

namespace Ninject.Syntax
{
    public interface IFluentSyntax
    {
    }

    public interface IResolutionRoot : IFluentSyntax
    {
        bool CanResolve(IRequest request);
        IRequest CreateRequest(Type service, Func<IBindingMetadata, bool> constraint, IEnumerable<IParameter> parameters, bool isOptional, bool isUnique);
        IEnumerable<object> Resolve(IRequest request);
        bool Release(object instance);
    }

    public interface IBindingRoot : IFluentSyntax
    {
        IBindingToSyntax<T> Bind<T>();
        IBindingToSyntax<T1, T2> Bind<T1, T2>();
        IBindingToSyntax<T1, T2, T3> Bind<T1, T2, T3>();
        IBindingToSyntax<object> Bind(params Type[] services);
        IBindingToSyntax<T> Rebind<T>();
        void Unbind<T>();
        void Unbind(Type service);
    }

    public interface IBindingToSyntax<T> : IFluentSyntax
    {
        IBindingWhenInNamedWithOrOnSyntax<T> ToSelf();
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> To<TImplementation>() where TImplementation : T;
        IBindingWhenInNamedWithOrOnSyntax<T> To(Type implementation);
        IBindingWhenInNamedWithOrOnSyntax<T> ToMethod(Func<IContext, T> method);
        IBindingWhenInNamedWithOrOnSyntax<T> ToConstant(T value);
    }

    public interface IBindingToSyntax<T1, T2> : IFluentSyntax
    {
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> To<TImplementation>() where TImplementation : T1, T2;
        IBindingWhenInNamedWithOrOnSyntax<object> To(Type implementation);
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> ToMethod<TImplementation>(Func<IContext, TImplementation> method) where TImplementation : T1, T2;
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> ToConstant<TImplementation>(TImplementation value) where TImplementation : T1, T2;
    }

    public interface IBindingToSyntax<T1, T2, T3> : IFluentSyntax
    {
        IBindingWhenInNamedWithOrOnSyntax<TImplementation> To<TImplementation>() where TImplementation : T1, T2, T3;
    }

    public interface IBindingWhenSyntax<T> : IFluentSyntax
    {
        IBindingInNamedWithOrOnSyntax<T> When(Func<IRequest, bool> condition);
        IBindingInNamedWithOrOnSyntax<T> WhenInjectedInto<TParent>();
        IBindingInNamedWithOrOnSyntax<T> WhenInjectedInto(Type parent);
    }

    public interface IBindingInSyntax<T> : IFluentSyntax
    {
        IBindingNamedWithOrOnSyntax<T> InSingletonScope();
        IBindingNamedWithOrOnSyntax<T> InTransientScope();
        IBindingNamedWithOrOnSyntax<T> InThreadScope();
        IBindingNamedWithOrOnSyntax<T> InScope(Func<IContext, object> scope);
    }

    public interface IBindingNamedSyntax<T> : IFluentSyntax
    {
        IBindingWithOrOnSyntax<T> Named(string name);
    }

    public interface IBindingWithSyntax<T> : IFluentSyntax
    {
        IBindingWithOrOnSyntax<T> WithConstructorArgument(string name, object value);
        IBindingWithOrOnSyntax<T> WithConstructorArgument(string name, Func<IContext, object> callback);
        IBindingWithOrOnSyntax<T> WithPropertyValue(string name, object value);
        IBindingWithOrOnSyntax<T> WithParameter(IParameter parameter);
    }

    public interface IBindingOnSyntax<T> : IFluentSyntax
    {
        IBindingOnSyntax<T> OnActivation(Action<T> action);
        IBindingOnSyntax<T> OnActivation(Action<IContext, T> action);
        IBindingOnSyntax<T> OnDeactivation(Action<T> action);
    }

    public interface IBindingWithOrOnSyntax<T> : IBindingWithSyntax<T>, IBindingOnSyntax<T> { }
    public interface IBindingNamedWithOrOnSyntax<T> : IBindingNamedSyntax<T>, IBindingWithOrOnSyntax<T> { }
    public interface IBindingInNamedWithOrOnSyntax<T> : IBindingInSyntax<T>, IBindingNamedWithOrOnSyntax<T> { }
    public interface IBindingWhenInNamedWithOrOnSyntax<T> : IBindingWhenSyntax<T>, IBindingInNamedWithOrOnSyntax<T> { }
}

namespace Ninject.Modules
{
    public interface INinjectModule
    {
        string Name { get; }
        void OnLoad(IKernel kernel);
        void OnUnload(IKernel kernel);
    }
}
