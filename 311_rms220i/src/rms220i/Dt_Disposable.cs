using System;

namespace rms220i {
    /// <summary>
    /// Maintains a setting of whether or not the 'Disposable' object has been 'disposed'
    /// and can be GC'd.
    /// </summary>
    class Dt_Disposable {
        /// <summary>
        /// Volatile, so a write made on one thread is seen by reads on other threads without a
        /// lock.
        /// </summary>
        private volatile bool disposingVL = false;	      
        /// <summary>
        /// Only sets the flag; it frees nothing and may be called more than once.
        /// </summary>
        public void Dispose() { // Changes the flag to make this object be disposable.            
            this.disposingVL = true;
        }
    }// eof Dt_Disposable class....
}// eof rms220i namespace.
