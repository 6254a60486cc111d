using System;
using System.Threading;

namespace jaltaRen.Framework.Common.Threading
{
    public static class SynchronizationContextExtensions
    {
        /// <summary>
        /// Hands the call to the context (Post: it runs there, later, and this returns at once);
        /// without a context it runs right away on the calling thread.
        /// </summary>
        public static void Invoke<T>(this SynchronizationContext aContext, Action<T> aAction, T aArg)
        {
            if (aContext == null)
            {
                aAction(aArg);
                return;
            }

            aContext.Post(aState => aAction((T)aState), aArg);
        }

        /// <summary>
        /// Runs the function on the context (Send: this waits for it) and returns its result; without a
        /// context it runs right away on the calling thread.
        /// </summary>
        public static T Read<T>(this SynchronizationContext aContext, Func<T> aFunc)
        {
            if (aContext == null)
            {
                return aFunc();
            }

            T result = default(T);
            aContext.Send(aState => result = aFunc(), null);
            return result;
        }
    }
}
