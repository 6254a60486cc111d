// Stand-in for CSLA .NET: the server side of the data portal (Csla.Server). It creates the business
// object and calls its own DataPortal_Create/_Fetch/_Insert/_Update/_DeleteSelf/_Delete/_Execute
// method, found by reflection by name and criteria type, and sets the object's new/old state.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Principal;
using System.Threading;
using System.Transactions;

namespace Csla.Server
{
    public interface IDataPortalServer
    {
        DataPortalResult Create(Type objectType, object criteria, DataPortalContext context);
        DataPortalResult Fetch(Type objectType, object criteria, DataPortalContext context);
        DataPortalResult Update(object obj, DataPortalContext context);
        DataPortalResult Delete(Type objectType, object criteria, DataPortalContext context);
    }

    /// <summary>What the client hands the server besides the object or criteria.</summary>
    [Serializable]
    public class DataPortalContext
    {
        [NonSerialized] private IPrincipal _principal;

        public DataPortalContext(IPrincipal principal, bool isRemotePortal)
        {
            _principal = principal;
            IsRemotePortal = isRemotePortal;
            ClientCulture = Thread.CurrentThread.CurrentCulture.Name;
            ClientUICulture = Thread.CurrentThread.CurrentUICulture.Name;
            ClientContext = ApplicationContext.ClientContext;
            GlobalContext = ApplicationContext.GlobalContext;
        }

        public IPrincipal Principal => _principal;
        public bool IsRemotePortal { get; }
        public string ClientCulture { get; }
        public string ClientUICulture { get; }
        public HybridDictionary ClientContext { get; }
        public HybridDictionary GlobalContext { get; }
    }

    /// <summary>What the server hands back: the object and the global context.</summary>
    [Serializable]
    public class DataPortalResult
    {
        public DataPortalResult() { GlobalContext = ApplicationContext.GlobalContext; }
        public DataPortalResult(object returnObject) : this() { ReturnObject = returnObject; }
        public object ReturnObject { get; }
        public HybridDictionary GlobalContext { get; }
    }

    /// <summary>Thrown by the server side; the client turns it into Csla.DataPortalException.</summary>
    [Serializable]
    public class DataPortalException : Exception
    {
        public DataPortalException(string message, Exception ex, DataPortalResult result) : base(message, ex) { Result = result; }
        protected DataPortalException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public DataPortalResult Result { get; }

        public Exception BusinessException
        {
            get
            {
                var ex = InnerException;
                while (ex is TargetInvocationException) ex = ex.InnerException;
                return ex;
            }
        }
    }

    /// <summary>Does the data access by calling the business object's own methods.</summary>
    public class DataPortal : IDataPortalServer
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        public DataPortalResult Create(Type objectType, object criteria, DataPortalContext context)
        {
            object obj = null;
            return Operation(context, DataPortalOperations.Create, objectType, () => obj, () =>
            {
                obj = NewObject(objectType);
                CallIfImplemented(obj, "MarkNew");
                Invoke(obj, "DataPortal_Create", criteria, context, DataPortalOperations.Create);
                return obj;
            });
        }

        public DataPortalResult Fetch(Type objectType, object criteria, DataPortalContext context)
        {
            object obj = null;
            return Operation(context, DataPortalOperations.Fetch, objectType, () => obj, () =>
            {
                obj = NewObject(objectType);
                Invoke(obj, "DataPortal_Fetch", criteria, context, DataPortalOperations.Fetch);
                CallIfImplemented(obj, "MarkOld");
                return obj;
            });
        }

        public DataPortalResult Update(object obj, DataPortalContext context)
        {
            var operation = obj is CommandBase ? DataPortalOperations.Execute : DataPortalOperations.Update;
            return Operation(context, operation, obj.GetType(), () => obj, () =>
            {
                var name = UpdateMethodName(obj);
                if (obj is Core.BusinessBase bb && bb.IsDeleted && bb.IsNew)
                {
                    // never stored: nothing to delete
                    CallIfImplemented(obj, "MarkNew");
                    return obj;
                }
                Invoke(obj, name, EmptyCriteria.Instance, context, operation);
                if (obj is Core.BusinessBase)
                    CallIfImplemented(obj, name == "DataPortal_DeleteSelf" ? "MarkNew" : "MarkOld");
                return obj;
            });
        }

        public DataPortalResult Delete(Type objectType, object criteria, DataPortalContext context)
        {
            object obj = null;
            return Operation(context, DataPortalOperations.Delete, objectType, () => obj, () =>
            {
                obj = NewObject(objectType);
                Invoke(obj, "DataPortal_Delete", criteria, context, DataPortalOperations.Delete);
                return null;
            });
        }

        /// <summary>The method an update calls on the object, by its state.</summary>
        public static string UpdateMethodName(object obj)
        {
            if (obj is CommandBase) return "DataPortal_Execute";
            if (obj is Core.BusinessBase bb)
                return bb.IsDeleted ? "DataPortal_DeleteSelf" : bb.IsNew ? "DataPortal_Insert" : "DataPortal_Update";
            return "DataPortal_Update";
        }

        private static DataPortalResult Operation(DataPortalContext context, DataPortalOperations operation, Type objectType,
                                                  Func<object> current, Func<object> body)
        {
            var saved = context.IsRemotePortal ? ApplicationContext.EnterServerContext(context) : null;
            try
            {
                return new DataPortalResult(body());
            }
            catch (Exception ex)
            {
                var inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                throw new DataPortalException(string.Format("DataPortal.{0} failed ({1})", operation, inner.Message), inner,
                                              new DataPortalResult(current()));
            }
            finally
            {
                saved?.Dispose();
            }
        }

        private static object NewObject(Type objectType)
        {
            return Activator.CreateInstance(objectType, true);
        }

        private static void Invoke(object obj, string methodName, object criteria, DataPortalContext context, DataPortalOperations operation)
        {
            var args = new DataPortalEventArgs(context, obj.GetType(), operation);
            CallIfImplemented(obj, "DataPortal_OnDataPortalInvoke", args);
            try
            {
                var method = FindMethod(obj.GetType(), methodName, criteria);
                if (method == null)
                    throw new NotSupportedException(string.Format("{0}.{1}({2}) is not implemented", obj.GetType().Name, methodName,
                                                                  criteria is EmptyCriteria ? "" : criteria?.GetType().Name));
                var parameters = method.GetParameters().Length == 0 ? new object[0] : new[] { criteria };
                var transactional = (TransactionalAttribute)method.GetCustomAttributes(typeof(TransactionalAttribute), true).FirstOrDefault();
                if (transactional != null && transactional.TransactionType == TransactionalTypes.TransactionScope)
                {
                    using (var scope = new TransactionScope())
                    {
                        Call(method, obj, parameters);
                        scope.Complete();
                    }
                }
                else
                {
                    Call(method, obj, parameters);
                }
                CallIfImplemented(obj, "DataPortal_OnDataPortalInvokeComplete", args);
            }
            catch (Exception ex)
            {
                var inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                args.Exception = inner;
                CallIfImplemented(obj, "DataPortal_OnDataPortalException", args, inner);
                throw;
            }
        }

        private static void Call(MethodInfo method, object obj, object[] parameters)
        {
            try
            {
                method.Invoke(obj, parameters);
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        /// <summary>
        /// The most derived method of that name whose parameter takes the criteria (or the
        /// parameterless one for EmptyCriteria); an exact parameter type beats a wider one.
        /// </summary>
        public static MethodInfo FindMethod(Type objectType, string methodName, object criteria)
        {
            var noCriteria = criteria is EmptyCriteria;
            for (var t = objectType; t != null; t = t.BaseType)
            {
                var candidates = t.GetMethods(Flags).Where(m => m.Name == methodName).ToList();
                if (noCriteria)
                {
                    var m0 = candidates.FirstOrDefault(m => m.GetParameters().Length == 0);
                    if (m0 != null) return m0;
                    continue;
                }
                MethodInfo best = null;
                foreach (var m in candidates)
                {
                    var ps = m.GetParameters();
                    if (ps.Length != 1) continue;
                    var pt = ps[0].ParameterType;
                    if (criteria == null ? pt.IsValueType && Nullable.GetUnderlyingType(pt) == null : !pt.IsInstanceOfType(criteria)) continue;
                    if (best == null || best.GetParameters()[0].ParameterType.IsAssignableFrom(pt)) best = m;
                }
                if (best != null) return best;
            }
            return null;
        }

        private static void CallIfImplemented(object obj, string methodName, params object[] args)
        {
            for (var t = obj.GetType(); t != null; t = t.BaseType)
            {
                var m = t.GetMethods(Flags).FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length);
                if (m != null)
                {
                    Call(m, obj, args);
                    return;
                }
            }
        }
    }
}
