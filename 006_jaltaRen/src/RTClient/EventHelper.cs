using System;
using System.Linq;

using jaltaRen.Framework.Common.Logging;

namespace jaltaRen.RTClient
{
    /// <summary>
    /// Invokes every handler of an event on its own, so one throwing listener does not stop the
    /// rest.
    /// </summary>
    internal class EventHelper
    {
        /// <summary>
        /// Call this to safely raise events that are delegates.
        /// </summary>
        /// <remarks>
        /// The problem with calling events that are delegates is that 
        /// if we have multiple listeners to our event we'll be calling all
        /// of the code they listen that code. Unfortunately, .NET doesn't
        /// allow for the potential to catch exceptions from one of the listeners
        /// and continue calling other listeners, instead the exception will
        /// go back to the foreach loop that is iterating through the Delegate's
        /// invocation list which is in this class, not in the class that is 
        /// raising the exception.
        ///
        /// So what will usually happen instead is an exception will be raised
        /// from this location that is not chaught resulting in a crash.
        /// </remarks>
        public static void RaiseEvent(Delegate del, params object[] args)
        {
            if (del != null)
            {
                // The invocation list is a snapshot taken now; handlers added or removed during
                // the loop do not affect this raise.
                Delegate[] invocList = del.GetInvocationList();
                foreach (Delegate handler in invocList)
                {
                    try
                    {
                        //Using the dynamic invoke because args handles any number of params
                        handler.DynamicInvoke( args );
                    }
                    catch( Exception ex )
                    {
                        // The exception is logged and swallowed, and the loop goes on to the next
                        // handler.
                        Logger.Log( Level.ERROR, "Error while raising RTClient event {0}", ex );
                    }
                }
            }
        }
    }
}
