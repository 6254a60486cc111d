using System;
namespace SqlFunctions {
	/// <summary> Object superclass, .NET version.</summary>
	internal class DisposableBase : ConfigurableBase, IDisposable {
		/// <summary> Initialize.</summary>
		protected internal DisposableBase(object syncRoot) : base(syncRoot) {
			/* Empty */
		}
		/// <summary> Finalizer, disposes the object.</summary>
		~DisposableBase() {
			try {
				// Exceptions thrown during finalization are swallowed so they cannot end the
				// finalizer thread.
				Dispose();
			} catch {
				/* Can't do anything */
			}
		}
		/// <summary> Dispose the object.</summary>
		public void Dispose() {
			try {
				// DisposeCore receives true only on the first call; later calls pass false, so
				// overrides should do their release work only when given true.
				DisposeCore(!IsDisposed);
			} finally {
				// Runs even if DisposeCore throws, so the object is always marked disposed and its
				// finalizer is never queued again.
				IsDisposed = true;
				GC.SuppressFinalize(this);
			}
		}
		/// <summary> Virtual dispose callback.</summary>
		public virtual void DisposeCore(bool disposing) {
		}
	} // class DisposableBase
} // namespace
