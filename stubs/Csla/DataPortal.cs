// Stand-in for CSLA .NET: the client side of the data portal (Csla.DataPortal). It picks a proxy
// (in process unless the configuration names another) and turns server failures into
// DataPortalException; Server/DataPortal.cs does the work on the business objects.
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Csla.DataPortalClient;
using Csla.Server;

namespace Csla
{
    /// <summary>Criteria that only names the business object type.</summary>
    [Serializable]
    public abstract class CriteriaBase
    {
        private readonly string _typeName;
        protected CriteriaBase() { }
        protected CriteriaBase(Type type) { _typeName = type.AssemblyQualifiedName; }
        public Type ObjectType => _typeName == null ? null : Type.GetType(_typeName, true);
        public string TypeName => _typeName;
    }

    /// <summary>Stands for "no criteria": the parameterless DataPortal_XYZ method is called.</summary>
    [Serializable]
    public sealed class EmptyCriteria
    {
        public static readonly EmptyCriteria Instance = new EmptyCriteria();
        private EmptyCriteria() { }
    }

    /// <summary>Runs the marked DataPortal_XYZ method in the client's process.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RunLocalAttribute : Attribute { }

    /// <summary>
    /// Sends the marked DataPortal_XYZ method to the configured data portal server even while the
    /// program has fetches (and commands) running locally (ApplicationContext.ForceLocalOnFetchOnly).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ForceRunServerAttribute : Attribute { }

    public enum TransactionalTypes { Manual, EnterpriseServices, TransactionScope }

    /// <summary>Runs the marked DataPortal_XYZ method inside a transaction.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class TransactionalAttribute : Attribute
    {
        public TransactionalAttribute() : this(TransactionalTypes.TransactionScope) { }
        public TransactionalAttribute(TransactionalTypes transactionType) { TransactionType = transactionType; }
        public TransactionalTypes TransactionType { get; }
    }

    public enum DataPortalOperations { Create, Fetch, Update, Delete, Execute }

    /// <summary>Passed to DataPortal_OnDataPortalInvoke and its siblings.</summary>
    public class DataPortalEventArgs : EventArgs
    {
        public DataPortalEventArgs(DataPortalContext dataPortalContext, Type objectType, DataPortalOperations operation)
        {
            DataPortalContext = dataPortalContext;
            ObjectType = objectType;
            Operation = operation;
        }
        public DataPortalContext DataPortalContext { get; }
        public Type ObjectType { get; }
        public DataPortalOperations Operation { get; }
        public Exception Exception { get; internal set; }
    }

    /// <summary>A data portal call failed; the business object's own exception is the inner one.</summary>
    [Serializable]
    public class DataPortalException : Exception
    {
        [NonSerialized] private object _businessObject;

        public DataPortalException(string message, object businessObject) : base(message)
        {
            _businessObject = businessObject;
        }
        public DataPortalException(string message, Exception ex, object businessObject) : base(message, ex)
        {
            _businessObject = businessObject;
        }
        protected DataPortalException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>The object as it was when the failure happened.</summary>
        public object BusinessObject => _businessObject;

        /// <summary>The exception thrown by the business object's code.</summary>
        public Exception BusinessException
        {
            get
            {
                var ex = InnerException;
                while (ex is TargetInvocationException || ex is Server.DataPortalException) ex = ex.InnerException;
                return ex;
            }
        }
    }

    public static class DataPortal
    {
        private static Type _proxyType;

        public static T Create<T>() => (T)Create(typeof(T), EmptyCriteria.Instance);
        public static T Create<T>(object criteria) => (T)Create(typeof(T), criteria);
        public static object Create(Type objectType, object criteria)
        {
            var method = Server.DataPortal.FindMethod(objectType, "DataPortal_Create", criteria);
            var proxy = GetProxy(method, DataPortalOperations.Create);
            return Run(proxy, "Create", ctx => proxy.Create(objectType, criteria, ctx));
        }

        public static T Fetch<T>() => (T)Fetch(typeof(T), EmptyCriteria.Instance);
        public static T Fetch<T>(object criteria) => (T)Fetch(typeof(T), criteria);
        public static object Fetch(object criteria) => Fetch(ObjectTypeOf(criteria), criteria);
        public static object Fetch(Type objectType, object criteria)
        {
            var method = Server.DataPortal.FindMethod(objectType, "DataPortal_Fetch", criteria);
            var proxy = GetProxy(method, DataPortalOperations.Fetch);
            return Run(proxy, "Fetch", ctx => proxy.Fetch(objectType, criteria, ctx));
        }

        public static T Update<T>(T obj) => (T)Update((object)obj);
        public static object Update(object obj)
        {
            var operation = obj is CommandBase ? DataPortalOperations.Execute : DataPortalOperations.Update;
            var method = Server.DataPortal.FindMethod(obj.GetType(), Server.DataPortal.UpdateMethodName(obj), EmptyCriteria.Instance);
            var proxy = GetProxy(method, operation);
            return Run(proxy, "Update", ctx => proxy.Update(obj, ctx));
        }

        public static T Execute<T>(T command) where T : CommandBase => (T)Update(command);
        public static CommandBase Execute(CommandBase command) => (CommandBase)Update(command);

        public static void Delete<T>(object criteria) => Delete(typeof(T), criteria);
        public static void Delete(object criteria) => Delete(ObjectTypeOf(criteria), criteria);
        public static void Delete(Type objectType, object criteria)
        {
            var method = Server.DataPortal.FindMethod(objectType, "DataPortal_Delete", criteria);
            var proxy = GetProxy(method, DataPortalOperations.Delete);
            Run(proxy, "Delete", ctx => proxy.Delete(objectType, criteria, ctx));
        }

        /// <summary>Forgets the proxy type read from the configuration, so the next call reads it again.</summary>
        public static void ResetProxyType() => _proxyType = null;

        private static Type ObjectTypeOf(object criteria)
        {
            if (criteria is CriteriaBase cb && cb.ObjectType != null) return cb.ObjectType;
            var declaring = criteria.GetType().DeclaringType;
            if (declaring != null) return declaring;
            throw new ArgumentException("The criteria does not name its business object type", nameof(criteria));
        }

        private static object Run(IDataPortalProxy proxy, string operation, Func<DataPortalContext, DataPortalResult> call)
        {
            var context = new DataPortalContext(Thread.CurrentPrincipal, proxy.IsServerRemote);
            try
            {
                var result = call(context);
                if (proxy.IsServerRemote && result.GlobalContext != null) ApplicationContext.SetGlobalContext(result.GlobalContext);
                return result.ReturnObject;
            }
            catch (Server.DataPortalException ex)
            {
                var inner = ex.BusinessException;
                throw new DataPortalException(string.Format("DataPortal.{0} failed ({1})", operation, inner?.Message), inner,
                                              ex.Result?.ReturnObject);
            }
        }

        private static IDataPortalProxy GetProxy(MethodInfo method, DataPortalOperations operation)
        {
            if (method != null && method.IsDefined(typeof(RunLocalAttribute), true)) return new LocalProxy();
            var forceServer = method != null && method.IsDefined(typeof(ForceRunServerAttribute), true);
            if (!forceServer && ApplicationContext.ForceLocalOnFetchOnly &&
                (operation == DataPortalOperations.Fetch || operation == DataPortalOperations.Execute))
                return new LocalProxy();
            var name = ApplicationContext.DataPortalProxy;
            if (string.IsNullOrEmpty(name) || name == "Local") return new LocalProxy();
            if (_proxyType == null || _proxyType.AssemblyQualifiedName != name && _proxyType.FullName != name)
                _proxyType = Type.GetType(name, true, true);
            return (IDataPortalProxy)Activator.CreateInstance(_proxyType);
        }
    }
}

namespace Csla.DataPortalClient
{
    public interface IDataPortalProxy : Server.IDataPortalServer
    {
        bool IsServerRemote { get; }
    }

    /// <summary>Runs the data portal in this process.</summary>
    public class LocalProxy : IDataPortalProxy
    {
        private readonly Server.IDataPortalServer _portal = new Server.DataPortal();
        public bool IsServerRemote => false;
        public DataPortalResult Create(Type objectType, object criteria, DataPortalContext context) => _portal.Create(objectType, criteria, context);
        public DataPortalResult Fetch(Type objectType, object criteria, DataPortalContext context) => _portal.Fetch(objectType, criteria, context);
        public DataPortalResult Update(object obj, DataPortalContext context) => _portal.Update(obj, context);
        public DataPortalResult Delete(Type objectType, object criteria, DataPortalContext context) => _portal.Delete(objectType, criteria, context);
    }
}
