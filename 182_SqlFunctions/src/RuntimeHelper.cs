using System;
using System.Collections;
using System.Threading;

namespace SqlFunctions {
	internal sealed class RuntimeHelper {
		/// <summary>Copies a range of bytes from an array starting at the specified source index and pastes them to an array starting at the specified destination index.</summary>
		/// <param name="source">The bytearray containing the data to copy</param>
		/// <param name="srcOfs">The index in the source array at which copying begins</param>
		/// <param name="target">The bytearray that receives the data</param>
		/// <param name="dstOfs">The index in the destination array at which storing begins</param>
		/// <param name="len">The number of elements to copy</param>
		public static void BlockCopy (byte[] source, int srcOfs, byte[] target, int dstOfs, int len) { 
			// Array.Copy handles an overlapping copy within one array.
			Array.Copy (source, srcOfs, target, dstOfs, len); 
		}

		/// <summary>Notifies all threads in the object's waiting queue.</summary>
		/// <param name="obj">The object that a thread is waiting for</param>
		public static void PulseAll (object obj) { 
			// The caller must hold the monitor lock on obj, or this throws
			// SynchronizationLockException.
			Monitor.PulseAll (obj);
		}

		/// <summary>
		/// Releases the lock on an object and blocks the current thread in the waiting queue.
		/// </summary>
		/// <param name="obj">The object for which to wait</param>
		/// <param name="millisTimeout">The time in milliseconds to wait before the thread enters the ready queue. A value of Timeout.Infinite (-1) causes the thread to wait indefinitely</param>
		/// <remarks>
		/// The current thread releases the lock on the obj object and is blocked in the object's waiting queue until the lock is reacquired or until the time-out, if provided, expires. 
		/// </remarks>
		public static void WaitOn (object obj, int millisTimeout) { 
			// Must be called while holding obj's lock; the lock is reacquired before return,
			// timeout or not.
			Monitor.Wait (obj, millisTimeout);
		}

		/// <summary>Gets the value associated with the specified key.</summary>
		/// <param name="coll">The object to extract a value from</param>
		/// <param name="key">The key whose value is to be gotten</param>
		/// <returns>the value</returns>
		public static object GetDictionaryValue (IDictionary coll, object key) { 
			// For a Hashtable a missing key yields null; other IDictionary types may throw
			// instead.
			object o = coll[key];
			return o;
		}

		/// <summary>Sets (or replaces) the value associated with the specified key.</summary>
		/// <param name="coll">The object to set a value to.</param>
		/// <param name="key">The key whose value is to be set</param>
		/// <param name="val">The value to set</param>
		public static void SetDictionaryValue (IDictionary coll, object key, object val) { 
			coll[key] = val;
		}

		/// <summary>
		/// Creates an instance of the specified type using that type's no-argument constructor.
		/// </summary>
		/// <param name="t">The <c>Type</c> of the object to create.</param>
		/// <returns>The newly instanciated object.</returns>
		public static object CreateInstance (Type t) { 
			// Requires a public parameterless constructor on the type.
			object o = Activator.CreateInstance (t);
			return o;
		}
	}
}
