using System;
using System.Runtime.Serialization;

namespace jaltaRen.Ccmwa.CSharpTestNetUtils
{
    /// <summary>
    /// A weak reference with a nice typed API.
    /// </summary>
    /// <typeparam name="T">The type of target for the reference</typeparam>
    [Serializable]
    public class WeakReference<T> : WeakReference where T : class
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WeakReference&lt;T&gt;"/> class with
        /// the given reference.
        /// </summary>
        /// <param name="instance">The referenced instance.</param>
        public WeakReference(T instance)
            : base(instance)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WeakReference&lt;T&gt;"/> from an already existing <see cref="SerializationInfo"/> and <see cref="StreamingContext"/>.
        /// </summary>
        /// <param name="info">A <see cref="SerializationInfo"/> instance containing information about the weak reference to deserialize.</param>
        /// <param name="context">A <see cref="StreamingContext"/> instance containing information about the context from which the weak reference originated.</param>
        protected WeakReference(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Gets a value indicating whether the object referenced by the current
        /// <see cref="WeakReference{T}"/> object has been garbage collected.
        /// </summary>
        /// <returns>
        /// true if the object referenced by the current <see cref="WeakReference{T}"/> object has not been garbage collected and is still accessible;.
        /// otherwise, false.
        /// </returns>
        public override bool IsAlive
        {
            get
            {
                // A live target of some other type counts as not alive, which keeps IsAlive
                // consistent with the typed Target returning null.
                return base.IsAlive && (base.Target is T);
            }
        }

        /// <summary>
        /// Gets or sets the object referenced by the current <see cref="WeakReference&lt;T&gt;"/> object.
        /// </summary>
        /// <returns>
        /// <c>null</c> if the object referenced by the current <see cref="WeakReference"/> object
        /// has been garbage collected; otherwise, a reference to the object referenced
        /// by the current <see cref="WeakReference"/> object.
        /// </returns>
        public new T Target
        {
            get
            {
                // The `as` cast yields null both when the target was collected and when it is not
                // a T.
                return base.Target as T;
            }

            set
            {
                base.Target = value;
            }
        }

        /// <summary>
        /// Tries to get the object referenced by the current <see cref="WeakReference" /> object.
        /// </summary>
        /// <param name="value">the object referenced if it is found; null if the target object has already been garbage collected.</param>
        /// <returns><c>true</c> if the target object has not been garbage collected, <c>false</c> otherwise.</returns>
        public bool TryGetTarget(out T value)
        {
            // Target is read only once, so the returned value and the result cannot disagree if a
            // collection happens between two reads.
            value = base.Target as T;
            // A true result holds a strong reference in value, which keeps the target alive while
            // the caller uses it.
            return value != null;
        }
    }
}
