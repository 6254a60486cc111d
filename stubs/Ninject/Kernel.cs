// Stand-in for Ninject 3: the kernel. Bindings map a service type to a type (built by
// constructor injection: the [Inject] constructor, else the one with the most parameters that can
// all be resolved), a method or a constant, in transient, singleton, thread or custom scope, with
// names, conditions and constructor arguments. Unbound concrete classes bind to themselves;
// IKernel and IResolutionRoot resolve to the kernel itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using Ninject.Activation;
using Ninject.Modules;
using Ninject.Parameters;
using Ninject.Planning.Bindings;
using Ninject.Planning.Targets;
using Ninject.Syntax;

namespace Ninject.Planning.Bindings
{
    public class BindingMetadata : IBindingMetadata
    {
        public string Name { get; set; }
    }

    /// <summary>What a Bind call sets up; several services of one Bind share it, and its instances.</summary>
    public class BindingConfiguration
    {
        public Func<IContext, object> Provider;
        public Type Implementation;
        public Func<IContext, object> Scope = c => null;
        public Func<IRequest, bool> Condition;
        public readonly BindingMetadata Metadata = new BindingMetadata();
        public readonly List<IParameter> Parameters = new List<IParameter>();
        public readonly List<Action<IContext, object>> ActivationActions = new List<Action<IContext, object>>();
        public readonly List<Action<object>> DeactivationActions = new List<Action<object>>();
        internal readonly ConditionalWeakTable<object, StrongBox<object>> Cache = new ConditionalWeakTable<object, StrongBox<object>>();
        internal readonly object Lock = new object();
    }

    public class Binding : IBinding
    {
        public Binding(Type service, BindingConfiguration configuration)
        {
            Service = service;
            Configuration = configuration;
        }

        public Type Service { get; }
        public BindingConfiguration Configuration { get; }
        public IBindingMetadata Metadata => Configuration.Metadata;
        public bool IsConditional => Configuration.Condition != null;
    }

    /// <summary>The fluent syntax over one binding configuration.</summary>
    public class BindingBuilder<T> : IBindingToSyntax<T>, IBindingWhenInNamedWithOrOnSyntax<T>
    {
        protected readonly BindingConfiguration Config;
        protected readonly IKernel Kernel;

        public BindingBuilder(BindingConfiguration config, IKernel kernel)
        {
            Config = config;
            Kernel = kernel;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> ToSelf() => To(typeof(T));

        public IBindingWhenInNamedWithOrOnSyntax<TImplementation> To<TImplementation>() where TImplementation : T
        {
            To(typeof(TImplementation));
            return new BindingBuilder<TImplementation>(Config, Kernel);
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> To(Type implementation)
        {
            Config.Implementation = implementation;
            Config.Provider = null;
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> ToMethod(Func<IContext, T> method)
        {
            Config.Provider = c => method(c);
            return this;
        }

        public IBindingWhenInNamedWithOrOnSyntax<T> ToConstant(T value)
        {
            Config.Provider = c => value;
            Config.Scope = c => Config;
            return this;
        }

        public IBindingInNamedWithOrOnSyntax<T> When(Func<IRequest, bool> condition)
        {
            Config.Condition = condition;
            return this;
        }

        public IBindingInNamedWithOrOnSyntax<T> WhenInjectedInto<TParent>() => WhenInjectedInto(typeof(TParent));

        public IBindingInNamedWithOrOnSyntax<T> WhenInjectedInto(Type parent) =>
            When(r => r.Target != null && parent.IsAssignableFrom(r.Target.Member.DeclaringType));

        public IBindingNamedWithOrOnSyntax<T> InSingletonScope() => InScope(c => Config);
        public IBindingNamedWithOrOnSyntax<T> InTransientScope() => InScope(c => null);
        public IBindingNamedWithOrOnSyntax<T> InThreadScope() => InScope(c => Thread.CurrentThread);

        public IBindingNamedWithOrOnSyntax<T> InScope(Func<IContext, object> scope)
        {
            Config.Scope = scope;
            return this;
        }

        public IBindingWithOrOnSyntax<T> Named(string name)
        {
            Config.Metadata.Name = name;
            return this;
        }

        public IBindingWithOrOnSyntax<T> WithConstructorArgument(string name, object value) => WithParameter(new ConstructorArgument(name, value));
        public IBindingWithOrOnSyntax<T> WithConstructorArgument(string name, Func<IContext, object> callback) => WithParameter(new ConstructorArgument(name, callback));
        public IBindingWithOrOnSyntax<T> WithPropertyValue(string name, object value) => WithParameter(new PropertyValue(name, value));

        public IBindingWithOrOnSyntax<T> WithParameter(IParameter parameter)
        {
            Config.Parameters.Add(parameter);
            return this;
        }

        public IBindingOnSyntax<T> OnActivation(Action<T> action) => OnActivation((c, i) => action(i));

        public IBindingOnSyntax<T> OnActivation(Action<IContext, T> action)
        {
            Config.ActivationActions.Add((c, i) => action(c, (T)i));
            return this;
        }

        public IBindingOnSyntax<T> OnDeactivation(Action<T> action)
        {
            Config.DeactivationActions.Add(i => action((T)i));
            return this;
        }
    }

    public class BindingBuilder<T1, T2> : BindingBuilder<T1>, IBindingToSyntax<T1, T2>
    {
        public BindingBuilder(BindingConfiguration config, IKernel kernel) : base(config, kernel) { }

        public new IBindingWhenInNamedWithOrOnSyntax<TImplementation> To<TImplementation>() where TImplementation : T1, T2
        {
            To(typeof(TImplementation));
            return new BindingBuilder<TImplementation>(Config, Kernel);
        }

        IBindingWhenInNamedWithOrOnSyntax<object> IBindingToSyntax<T1, T2>.To(Type implementation)
        {
            To(implementation);
            return new BindingBuilder<object>(Config, Kernel);
        }

        public IBindingWhenInNamedWithOrOnSyntax<TImplementation> ToMethod<TImplementation>(Func<IContext, TImplementation> method) where TImplementation : T1, T2
        {
            Config.Provider = c => method(c);
            return new BindingBuilder<TImplementation>(Config, Kernel);
        }

        public IBindingWhenInNamedWithOrOnSyntax<TImplementation> ToConstant<TImplementation>(TImplementation value) where TImplementation : T1, T2
        {
            Config.Provider = c => value;
            Config.Scope = c => Config;
            return new BindingBuilder<TImplementation>(Config, Kernel);
        }
    }
}

namespace Ninject.Planning.Bindings
{
    public class BindingBuilder<T1, T2, T3> : BindingBuilder<T1>, IBindingToSyntax<T1, T2, T3>
    {
        public BindingBuilder(BindingConfiguration config, IKernel kernel) : base(config, kernel) { }

        public new IBindingWhenInNamedWithOrOnSyntax<TImplementation> To<TImplementation>() where TImplementation : T1, T2, T3
        {
            To(typeof(TImplementation));
            return new BindingBuilder<TImplementation>(Config, Kernel);
        }
    }
}

namespace Ninject.Activation
{
    public class Request : IRequest
    {
        public Type Service { get; set; }
        public IRequest ParentRequest { get; set; }
        public IContext ParentContext { get; set; }
        public ITarget Target { get; set; }
        public Func<IBindingMetadata, bool> Constraint { get; set; }
        public ICollection<IParameter> Parameters { get; set; } = new List<IParameter>();
        public bool IsOptional { get; set; }
        public bool IsUnique { get; set; }
        public int Depth { get; set; }
    }

    public class Context : IContext
    {
        public IKernel Kernel { get; set; }
        public IRequest Request { get; set; }
        public IBinding Binding { get; set; }
        public ICollection<IParameter> Parameters { get; set; }
    }
}

namespace Ninject.Planning.Targets
{
    public class Target : ITarget
    {
        public Target(string name, Type type, MemberInfo member)
        {
            Name = name;
            Type = type;
            Member = member;
        }

        public string Name { get; }
        public Type Type { get; }
        public MemberInfo Member { get; }
    }
}

namespace Ninject.Modules
{
    /// <summary>A set of bindings that a kernel loads; Bind and the rest go to that kernel.</summary>
    public abstract class NinjectModule : INinjectModule, IBindingRoot
    {
        public IKernel Kernel { get; private set; }
        public virtual string Name => GetType().FullName;

        public abstract void Load();
        public virtual void Unload() { }

        public void OnLoad(IKernel kernel)
        {
            Kernel = kernel;
            Load();
        }

        public void OnUnload(IKernel kernel)
        {
            Unload();
            Kernel = null;
        }

        public IBindingToSyntax<T> Bind<T>() => Kernel.Bind<T>();
        public IBindingToSyntax<T1, T2> Bind<T1, T2>() => Kernel.Bind<T1, T2>();
        public IBindingToSyntax<T1, T2, T3> Bind<T1, T2, T3>() => Kernel.Bind<T1, T2, T3>();
        public IBindingToSyntax<object> Bind(params Type[] services) => Kernel.Bind(services);
        public IBindingToSyntax<T> Rebind<T>() => Kernel.Rebind<T>();
        public void Unbind<T>() => Kernel.Unbind<T>();
        public void Unbind(Type service) => Kernel.Unbind(service);
    }
}

namespace Ninject
{
    public class StandardKernel : IKernel
    {
        static readonly List<WeakReference<StandardKernel>> sKernels = new List<WeakReference<StandardKernel>>();

        readonly List<Binding> mBindings = new List<Binding>();
        readonly Dictionary<string, INinjectModule> mModules = new Dictionary<string, INinjectModule>();
        readonly List<(BindingConfiguration config, object instance)> mActivated = new List<(BindingConfiguration, object)>();
        readonly ThreadLocal<Stack<Type>> mResolving = new ThreadLocal<Stack<Type>>(() => new Stack<Type>());

        public StandardKernel(params INinjectModule[] modules)
        {
            lock (sKernels) sKernels.Add(new WeakReference<StandardKernel>(this));
            Load(modules);
        }

        // ---- binding root ----

        IEnumerable<Binding> AddBindings(BindingConfiguration config, params Type[] services)
        {
            var added = services.Select(s => new Binding(s, config)).ToList();
            lock (mBindings) mBindings.AddRange(added);
            return added;
        }

        public IBindingToSyntax<T> Bind<T>()
        {
            var config = new BindingConfiguration();
            AddBindings(config, typeof(T));
            return new BindingBuilder<T>(config, this);
        }

        public IBindingToSyntax<T1, T2> Bind<T1, T2>()
        {
            var config = new BindingConfiguration();
            AddBindings(config, typeof(T1), typeof(T2));
            return new BindingBuilder<T1, T2>(config, this);
        }

        public IBindingToSyntax<T1, T2, T3> Bind<T1, T2, T3>()
        {
            var config = new BindingConfiguration();
            AddBindings(config, typeof(T1), typeof(T2), typeof(T3));
            return new BindingBuilder<T1, T2, T3>(config, this);
        }

        public IBindingToSyntax<object> Bind(params Type[] services)
        {
            var config = new BindingConfiguration();
            AddBindings(config, services);
            var builder = new BindingBuilder<object>(config, this);
            if (services.Length == 1) config.Implementation = services[0];
            return builder;
        }

        public IBindingToSyntax<T> Rebind<T>()
        {
            Unbind<T>();
            return Bind<T>();
        }

        public void Unbind<T>() => Unbind(typeof(T));

        public void Unbind(Type service)
        {
            lock (mBindings) mBindings.RemoveAll(b => b.Service == service);
        }

        public IEnumerable<IBinding> GetBindings(Type service)
        {
            lock (mBindings) return mBindings.Where(b => b.Service == service).ToList();
        }

        // ---- modules ----

        public void Load(params INinjectModule[] modules) => Load((IEnumerable<INinjectModule>)modules);

        public void Load(IEnumerable<INinjectModule> modules)
        {
            foreach (var module in modules)
            {
                if (mModules.ContainsKey(module.Name))
                    throw new NotSupportedException("A module named " + module.Name + " is already loaded");
                mModules[module.Name] = module;
                module.OnLoad(this);
            }
        }

        /// <summary>Loads every concrete module type of the assemblies that has a parameterless constructor.</summary>
        public void Load(IEnumerable<Assembly> assemblies)
        {
            Load(assemblies.SelectMany(LoadableTypes)
                .Where(IsLoadableModule)
                .Select(t => (INinjectModule)Activator.CreateInstance(t))
                .Where(m => !mModules.ContainsKey(m.Name)));
        }

        static bool IsLoadableModule(Type t)
        {
            try
            {
                return typeof(INinjectModule).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface && t.GetConstructor(Type.EmptyTypes) != null;
            }
            catch (TypeLoadException)
            {
                return false;
            }
            catch (System.IO.IOException)
            {
                return false;
            }
        }

        static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }

        public bool HasModule(string name) => mModules.ContainsKey(name);

        // ---- resolution ----

        public IRequest CreateRequest(Type service, Func<IBindingMetadata, bool> constraint, IEnumerable<IParameter> parameters, bool isOptional, bool isUnique)
        {
            return new Request
            {
                Service = service, Constraint = constraint, Parameters = (parameters ?? Enumerable.Empty<IParameter>()).ToList(),
                IsOptional = isOptional, IsUnique = isUnique
            };
        }

        public bool CanResolve(IRequest request) => Candidates(request).Any() || SelfBindable(request.Service);

        IList<Binding> Candidates(IRequest request)
        {
            List<Binding> all;
            lock (mBindings)
                all = mBindings.Where(b => b.Service == request.Service
                                           && (request.Constraint == null || request.Constraint(b.Metadata))).ToList();
            var conditional = all.Where(b => b.IsConditional && b.Configuration.Condition(request)).ToList();
            return conditional.Count > 0 ? conditional : all.Where(b => !b.IsConditional).ToList();
        }

        static bool SelfBindable(Type t) =>
            !t.IsInterface && !t.IsAbstract && !t.IsValueType && t != typeof(string) && !t.ContainsGenericParameters
            && !typeof(Delegate).IsAssignableFrom(t) && !t.IsArray;

        public IEnumerable<object> Resolve(IRequest request)
        {
            var service = request.Service;
            if (service == typeof(IKernel) || service == typeof(IResolutionRoot) || service == typeof(IBindingRoot) || service == typeof(StandardKernel))
                return new object[] { this };

            var candidates = Candidates(request);
            if (candidates.Count == 0)
            {
                var element = EnumerableElement(service);
                if (element != null)
                    return new[] { ResolveAll(request, element, service) };
                if (request.Constraint == null && SelfBindable(service))
                {
                    var config = new BindingConfiguration { Implementation = service };
                    candidates = AddBindings(config, service).ToList();
                }
                else if (request.IsOptional)
                    return Enumerable.Empty<object>();
                else
                    throw new ActivationException("Error activating " + service.Name + ": no matching bindings are available, and the type is not self-bindable." + Path(request));
            }
            if (request.IsUnique && candidates.Count > 1)
                throw new ActivationException("Error activating " + service.Name + ": more than one matching bindings are available." + Path(request));
            return candidates.Select(b => Activate(b, request)).Where(o => o != null || !request.IsOptional).ToList();
        }

        static Type EnumerableElement(Type t)
        {
            if (t.IsArray) return t.GetElementType();
            if (!t.IsGenericType) return null;
            var def = t.GetGenericTypeDefinition();
            return def == typeof(IEnumerable<>) || def == typeof(IList<>) || def == typeof(List<>) || def == typeof(ICollection<>)
                ? t.GetGenericArguments()[0] : null;
        }

        object ResolveAll(IRequest request, Type element, Type collectionType)
        {
            var items = Resolve(new Request
            {
                Service = element, ParentRequest = request.ParentRequest, ParentContext = request.ParentContext, Target = request.Target,
                Parameters = request.Parameters, IsOptional = true, Depth = request.Depth
            }).ToList();
            if (collectionType.IsArray)
            {
                var array = Array.CreateInstance(element, items.Count);
                for (var i = 0; i < items.Count; i++) array.SetValue(items[i], i);
                return array;
            }
            var list = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(element));
            foreach (var item in items) list.Add(item);
            return list;
        }

        static string Path(IRequest request)
        {
            var names = new List<string>();
            for (var r = request; r != null; r = r.ParentRequest)
                names.Add(r.Target != null ? r.Service.Name + " (" + r.Target.Name + " of " + r.Target.Member.DeclaringType?.Name + ")" : r.Service.Name);
            return " Path: " + string.Join(" <- ", names);
        }

        object Activate(Binding binding, IRequest request)
        {
            var config = binding.Configuration;
            var context = new Context
            {
                Kernel = this, Request = request, Binding = binding,
                Parameters = request.Parameters.Concat(config.Parameters).ToList()
            };
            var scope = config.Scope(context);
            if (scope == null) return Create(config, context);
            lock (config.Lock)
            {
                if (config.Cache.TryGetValue(scope, out var box)) return box.Value;
                var instance = Create(config, context);
                config.Cache.Add(scope, new StrongBox<object>(instance));
                return instance;
            }
        }

        object Create(BindingConfiguration config, Context context)
        {
            object instance;
            if (config.Provider != null)
                instance = config.Provider(context);
            else
            {
                var type = config.Implementation ?? context.Request.Service;
                var stack = mResolving.Value;
                if (stack.Contains(type))
                    throw new ActivationException("Error activating " + type.Name + ": a cyclical dependency was detected." + Path(context.Request));
                stack.Push(type);
                try
                {
                    instance = Construct(type, context);
                    InjectMembers(instance, context);
                }
                finally
                {
                    stack.Pop();
                }
            }
            if (instance == null) return null;
            foreach (var action in config.ActivationActions) action(context, instance);
            (instance as IInitializable)?.Initialize();
            (instance as IStartable)?.Start();
            if (instance is IDisposable || instance is IStartable || config.DeactivationActions.Count > 0)
                lock (mActivated) mActivated.Add((config, instance));
            return instance;
        }

        object Construct(Type type, Context context)
        {
            var constructors = type.GetConstructors(BindingFlags.Public | BindingFlags.Instance);
            var marked = constructors.Where(c => c.IsDefined(typeof(InjectAttribute), true)).ToArray();
            var ordered = (marked.Length > 0 ? marked : constructors).OrderByDescending(c => c.GetParameters().Length);
            ConstructorInfo chosen = null;
            foreach (var ctor in ordered)
            {
                if (ctor.GetParameters().All(p => CanSupply(p, context)))
                {
                    chosen = ctor;
                    break;
                }
            }
            if (chosen == null)
            {
                if (constructors.Length == 0)
                    throw new ActivationException("Error activating " + type.Name + ": it has no public constructor." + Path(context.Request));
                chosen = ordered.First();
            }
            var args = chosen.GetParameters().Select(p => Supply(p, chosen, context)).ToArray();
            return chosen.Invoke(args);
        }

        ConstructorArgument Argument(string name, Context context) =>
            context.Parameters.OfType<ConstructorArgument>().FirstOrDefault(a => a.Name == name);

        bool CanSupply(ParameterInfo p, Context context)
        {
            if (Argument(p.Name, context) != null || p.HasDefaultValue) return true;
            var t = p.ParameterType;
            if (t == typeof(IKernel) || t == typeof(IResolutionRoot) || EnumerableElement(t) != null) return true;
            var request = new Request { Service = t, Constraint = NameConstraint(p) };
            return Candidates(request).Count > 0 || SelfBindable(t) && !mResolving.Value.Contains(t) && ConstructibleLater(t);
        }

        /// <summary>A self-bound class counts only if it has a public constructor.</summary>
        static bool ConstructibleLater(Type t) => t.GetConstructors().Length > 0;

        static Func<IBindingMetadata, bool> NameConstraint(ICustomAttributeProvider member)
        {
            var named = (NamedAttribute)member.GetCustomAttributes(typeof(NamedAttribute), true).FirstOrDefault();
            if (named == null) return null;
            return m => m.Name == named.Name;
        }

        object Supply(ParameterInfo p, ConstructorInfo ctor, Context context)
        {
            var argument = Argument(p.Name, context);
            var target = new Target(p.Name, p.ParameterType, ctor);
            if (argument != null) return argument.GetValue(context, target);
            var request = ChildRequest(p.ParameterType, target, context, p.HasDefaultValue);
            request.Constraint = NameConstraint(p);
            var value = Resolve(request).FirstOrDefault();
            return value == null && p.HasDefaultValue ? p.DefaultValue : value;
        }

        Request ChildRequest(Type service, ITarget target, Context parent, bool optional) => new Request
        {
            Service = service, Target = target, ParentRequest = parent.Request, ParentContext = parent,
            Parameters = parent.Parameters.Where(x => x.ShouldInherit).ToList(), IsOptional = optional, IsUnique = true,
            Depth = parent.Request.Depth + 1
        };

        void InjectMembers(object instance, Context context)
        {
            const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            for (var t = instance.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                foreach (var p in t.GetProperties(all | BindingFlags.DeclaredOnly))
                {
                    var value = context.Parameters.OfType<PropertyValue>().FirstOrDefault(v => v.Name == p.Name);
                    if (value != null)
                        p.SetValue(instance, value.GetValue(context, new Target(p.Name, p.PropertyType, p)));
                    else if (p.IsDefined(typeof(InjectAttribute), true) && p.CanWrite)
                    {
                        var request = ChildRequest(p.PropertyType, new Target(p.Name, p.PropertyType, p), context, false);
                        request.Constraint = NameConstraint(p);
                        p.SetValue(instance, Resolve(request).FirstOrDefault());
                    }
                }
                foreach (var m in t.GetMethods(all | BindingFlags.DeclaredOnly).Where(m => m.IsDefined(typeof(InjectAttribute), true)))
                    m.Invoke(instance, m.GetParameters()
                        .Select(p => Resolve(ChildRequest(p.ParameterType, new Target(p.Name, p.ParameterType, m), context, p.HasDefaultValue)).FirstOrDefault())
                        .ToArray());
            }
        }

        public void Inject(object instance, params IParameter[] parameters)
        {
            var context = new Context
            {
                Kernel = this, Request = new Request { Service = instance.GetType() }, Parameters = parameters.ToList()
            };
            InjectMembers(instance, context);
        }

        /// <summary>Lets go of a scoped instance: it is stopped, disposed and dropped from its cache.</summary>
        public bool Release(object instance)
        {
            (BindingConfiguration config, object instance)[] found;
            lock (mActivated) found = mActivated.Where(a => ReferenceEquals(a.instance, instance)).ToArray();
            foreach (var a in found) Deactivate(a.config, a.instance);
            return found.Length > 0;
        }

        void Deactivate(BindingConfiguration config, object instance)
        {
            lock (mActivated) mActivated.RemoveAll(a => ReferenceEquals(a.instance, instance));
            foreach (var action in config.DeactivationActions) action(instance);
            (instance as IStartable)?.Stop();
            (instance as IDisposable)?.Dispose();
        }

        /// <summary>Lets go of every instance that was cached for the scope object (e.g. an ended web request).</summary>
        public void Clear(object scope)
        {
            List<Binding> bindings;
            lock (mBindings) bindings = mBindings.ToList();
            foreach (var config in bindings.Select(b => b.Configuration).Distinct())
            {
                StrongBox<object> box;
                lock (config.Lock)
                {
                    if (!config.Cache.TryGetValue(scope, out box)) continue;
                    config.Cache.Remove(scope);
                }
                if (box.Value != null && !ReferenceEquals(box.Value, this)) Deactivate(config, box.Value);
            }
        }

        /// <summary>Clears the scope in every live kernel of the process.</summary>
        public static void ClearScope(object scope)
        {
            StandardKernel[] kernels;
            lock (sKernels) kernels = sKernels.Select(w => w.TryGetTarget(out var k) ? k : null).Where(k => k != null).ToArray();
            foreach (var k in kernels) k.Clear(scope);
        }

        public bool IsDisposed { get; private set; }

        /// <summary>Deactivates what the kernel made (singletons included), newest first, and unloads the modules.</summary>
        public void Dispose()
        {
            if (IsDisposed) return;
            IsDisposed = true;
            (BindingConfiguration config, object instance)[] activated;
            lock (mActivated) activated = mActivated.AsEnumerable().Reverse().ToArray();
            foreach (var a in activated)
                if (!ReferenceEquals(a.instance, this)) Deactivate(a.config, a.instance);
            foreach (var m in mModules.Values) m.OnUnload(this);
            mModules.Clear();
            lock (sKernels) sKernels.RemoveAll(w => !w.TryGetTarget(out var k) || k == this);
        }
    }

    public static class ResolutionExtensions
    {
        static IEnumerable<object> Resolve(IResolutionRoot root, Type service, Func<IBindingMetadata, bool> constraint, IParameter[] parameters, bool optional, bool unique) =>
            root.Resolve(root.CreateRequest(service, constraint, parameters, optional, unique));

        public static T Get<T>(this IResolutionRoot root, params IParameter[] parameters) =>
            (T)Resolve(root, typeof(T), null, parameters, false, true).Single();

        public static T Get<T>(this IResolutionRoot root, string name, params IParameter[] parameters) =>
            (T)Resolve(root, typeof(T), m => m.Name == name, parameters, false, true).Single();

        public static object Get(this IResolutionRoot root, Type service, params IParameter[] parameters) =>
            Resolve(root, service, null, parameters, false, true).Single();

        public static object Get(this IResolutionRoot root, Type service, string name, params IParameter[] parameters) =>
            Resolve(root, service, m => m.Name == name, parameters, false, true).Single();

        public static T TryGet<T>(this IResolutionRoot root, params IParameter[] parameters)
        {
            try { return (T)Resolve(root, typeof(T), null, parameters, true, true).SingleOrDefault(); }
            catch (ActivationException) { return default(T); }
        }

        public static T TryGet<T>(this IResolutionRoot root, string name, params IParameter[] parameters)
        {
            try { return (T)Resolve(root, typeof(T), m => m.Name == name, parameters, true, true).SingleOrDefault(); }
            catch (ActivationException) { return default(T); }
        }

        public static object TryGet(this IResolutionRoot root, Type service, params IParameter[] parameters)
        {
            try { return Resolve(root, service, null, parameters, true, true).SingleOrDefault(); }
            catch (ActivationException) { return null; }
        }

        public static IEnumerable<T> GetAll<T>(this IResolutionRoot root, params IParameter[] parameters) =>
            Resolve(root, typeof(T), null, parameters, true, false).Cast<T>();

        public static IEnumerable<T> GetAll<T>(this IResolutionRoot root, string name, params IParameter[] parameters) =>
            Resolve(root, typeof(T), m => m.Name == name, parameters, true, false).Cast<T>();

        public static IEnumerable<object> GetAll(this IResolutionRoot root, Type service, params IParameter[] parameters) =>
            Resolve(root, service, null, parameters, true, false);

        public static bool CanResolve<T>(this IResolutionRoot root) =>
            root.CanResolve(root.CreateRequest(typeof(T), null, new IParameter[0], false, true));
    }

    public static class ModuleLoadExtensions
    {
        public static void Load(this IKernel kernel, params Assembly[] assemblies) => kernel.Load((IEnumerable<Assembly>)assemblies);
    }
}

namespace Ninject.Infrastructure.Language
{
    public static class ExtensionsForIEnumerable
    {
        /// <summary>The items again, behind a plain enumerable (not castable back to a list).</summary>
        public static IEnumerable<T> ToEnumerable<T>(this IEnumerable<T> series) => series.Select(x => x);

        public static void Map<T>(this IEnumerable<T> series, Action<T> action)
        {
            foreach (var item in series) action(item);
        }
    }
}
