using System;

namespace jaltaRen.Framework.Common.Events
{
    /// <summary>
    /// Represents an observable where the underlying observable is created as late as possibly - when someone actually subscribes to it.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class LazyObservable<T> : IObservable<T>
    {
        private IObservable<T> mObservable;
        private readonly Func<IObservable<T>> mObservableCreator;

        public LazyObservable(Func<IObservable<T>> observableCreator)
        {
            mObservableCreator = observableCreator;
        }

        /// <summary>
        /// The creator runs on the first Subscribe rather than at construction; once it returns a
        /// non-null observable, every later subscriber attaches to that same instance.
        /// </summary>
        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (Equals(mObservable, null))
            {
                mObservable = mObservableCreator.Invoke();
            }

            return mObservable.Subscribe(observer);
        }
    }
}
