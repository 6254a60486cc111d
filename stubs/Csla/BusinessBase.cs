// Stand-in for CSLA .NET: Csla.BusinessBase<T>, the editable root or child object with Save and Clone.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Csla.Core;
using Csla.Validation;

namespace Csla
{
    [Serializable]
    public abstract class BusinessBase<T> : Core.BusinessBase, ISavable where T : BusinessBase<T>
    {
        [NonSerialized] [NotUndoable] private EventHandler<SavedEventArgs> _saved;

        /// <summary>The rules of the object, typed by T so rule methods taking T bind without type arguments.</summary>
        protected new ValidationRules<T> ValidationRules => (ValidationRules<T>)base.ValidationRules;

        internal override ValidationRules CreateValidationRules() => new ValidationRules<T>(this);

        /// <summary>Registers a property of T.</summary>
        protected static PropertyInfo<P> RegisterProperty<P>(PropertyInfo<P> info)
            => PropertyInfoManager.RegisterProperty(typeof(T), info);

        /// <summary>Registers a property of T named by a lambda (c => c.Name).</summary>
        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> propertyLambdaExpression)
            => RegisterProperty(new PropertyInfo<P>(MemberName(propertyLambdaExpression)));

        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> propertyLambdaExpression, string friendlyName)
            => RegisterProperty(new PropertyInfo<P>(MemberName(propertyLambdaExpression), friendlyName));

        protected static PropertyInfo<P> RegisterProperty<P>(Expression<Func<T, object>> propertyLambdaExpression, string friendlyName, P defaultValue)
            => RegisterProperty(new PropertyInfo<P>(MemberName(propertyLambdaExpression), friendlyName, defaultValue));

        private static string MemberName(Expression<Func<T, object>> lambda)
        {
            var body = lambda.Body is UnaryExpression convert ? convert.Operand : lambda.Body;
            if (body is MemberExpression member) return member.Member.Name;
            throw new ArgumentException("The expression must name a property of " + typeof(T).Name, nameof(lambda));
        }

        public virtual T Clone() => (T)GetClone();

        /// <summary>
        /// Saves the object through the data portal: inserts it when new, updates it when old,
        /// deletes it when marked deleted. Children are saved by their parent.
        /// </summary>
        public virtual T Save()
        {
            if (IsChild) throw new NotSupportedException("A child object can not be saved directly");
            if (EditLevel > 0) throw new InvalidOperationException("Object is still being edited and can not be saved");
            if (!IsValid && !IsDeleted) throw new ValidationException("Object is not valid and can not be saved");
            T result;
            try
            {
                result = IsDirty ? DataPortal.Update<T>((T)this) : (T)this;
            }
            catch (Exception ex)
            {
                OnSaved(null, ex, null);
                throw;
            }
            OnSaved(result, null, null);
            return result;
        }

        /// <summary>Saves; with forceUpdate a new object is taken as existing, so it is updated.</summary>
        public T Save(bool forceUpdate)
        {
            if (forceUpdate && IsNew)
            {
                MarkOld();
                MarkDirty(true);
            }
            return Save();
        }

        object ISavable.Save() => Save();

        void ISavable.SaveComplete(object newObject) => OnSaved((T)newObject, null, null);

        public event EventHandler<SavedEventArgs> Saved
        {
            add { _saved = (EventHandler<SavedEventArgs>)Delegate.Combine(_saved, value); }
            remove { _saved = (EventHandler<SavedEventArgs>)Delegate.Remove(_saved, value); }
        }

        protected virtual void OnSaved(T newObject, Exception error, object userState)
        {
            _saved?.Invoke(this, new SavedEventArgs(newObject, error, userState));
        }

        /// <summary>Equality by identity value where a subclass gives one.</summary>
        protected virtual object GetIdValue() => null;
    }
}
