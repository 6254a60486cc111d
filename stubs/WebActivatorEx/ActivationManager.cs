// Stand-in for WebActivatorEx (and, built with WEBACTIVATOR, WebActivator 1.x): ASP.NET calls
// ActivationManager.Run before the application starts; it runs every PreApplicationStartMethod
// that the loaded assemblies name, registers a module that runs the PostApplicationStartMethods
// with the first request's application, and the ApplicationShutdownMethods when the application
// ends.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Compilation;

#if WEBACTIVATOR
[assembly: PreApplicationStartMethod(typeof(WebActivator.ActivationManager), "Run")]
namespace WebActivator
#else
[assembly: PreApplicationStartMethod(typeof(WebActivatorEx.ActivationManager), "Run")]
namespace WebActivatorEx
#endif
{
    public abstract class BaseActivationMethodAttribute : Attribute
    {
        protected BaseActivationMethodAttribute(Type type, string methodName)
        {
            Type = type;
            MethodName = methodName;
        }

        public Type Type { get; }
        public string MethodName { get; }
        public int Order { get; set; }

        public void InvokeMethod()
        {
            var method = Type.GetMethod(MethodName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                throw new ArgumentException("The type " + Type.FullName + " has no static method named " + MethodName);
            method.Invoke(null, null);
        }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class PreApplicationStartMethodAttribute : BaseActivationMethodAttribute
    {
        public PreApplicationStartMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class PostApplicationStartMethodAttribute : BaseActivationMethodAttribute
    {
        public PostApplicationStartMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ApplicationShutdownMethodAttribute : BaseActivationMethodAttribute
    {
        public ApplicationShutdownMethodAttribute(Type type, string methodName) : base(type, methodName) { }
    }

    public static class ActivationManager
    {
        static bool sPreStarted, sPostStarted, sShutDown;

        public static void Run()
        {
            if (sPreStarted) return;
            sPreStarted = true;
            RunActivationMethods<PreApplicationStartMethodAttribute>();
            HttpApplication.RegisterModule(typeof(StartMethodCallingModule));
        }

        public static void RunPostStartMethods()
        {
            if (sPostStarted) return;
            sPostStarted = true;
            RunActivationMethods<PostApplicationStartMethodAttribute>();
        }

        public static void RunShutdownMethods()
        {
            if (sShutDown) return;
            sShutDown = true;
            RunActivationMethods<ApplicationShutdownMethodAttribute>();
        }

        static void RunActivationMethods<T>() where T : BaseActivationMethodAttribute
        {
            foreach (var attribute in Assemblies().SelectMany(a => a.GetCustomAttributes(typeof(T), false).Cast<T>()).OrderBy(a => a.Order))
                attribute.InvokeMethod();
        }

        static IEnumerable<Assembly> Assemblies()
        {
            IEnumerable<Assembly> assemblies;
            try
            {
                assemblies = BuildManager.GetReferencedAssemblies().Cast<Assembly>();
            }
            catch (Exception)
            {
                assemblies = AppDomain.CurrentDomain.GetAssemblies();
            }
            return assemblies.Where(a => !a.IsDynamic).Distinct();
        }

        /// <summary>Runs the post-start methods on the first module Init, the shutdown ones when the last goes.</summary>
        class StartMethodCallingModule : IHttpModule
        {
            static readonly object sLock = new object();
            static int sInstances;

            public void Init(HttpApplication context)
            {
                lock (sLock)
                {
                    if (sInstances++ == 0) RunPostStartMethods();
                }
            }

            public void Dispose()
            {
                lock (sLock)
                {
                    if (--sInstances == 0) RunShutdownMethods();
                }
            }
        }
    }
}
