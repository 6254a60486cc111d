using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Transactions;

namespace jaltaRen.Framework.Common.Transactions
{
    /// <summary>
    /// A value that takes part in the ambient transaction. The first touch of Value inside a
    /// transaction enlists and works on a copy; the copy becomes the value when the transaction
    /// commits and is dropped when it rolls back. Outside a transaction Value is the value itself.
    /// </summary>
    public class Transactional<T> : IEnlistmentNotification
    {
        private T mValue;
        private T mTemporaryValue;
        private Transaction mCurrentTransaction;

        public Transactional()
        {
        }

        public Transactional(T value)
        {
            mValue = value;
        }

        public T Value
        {
            get
            {
                return Enlist() ? mTemporaryValue : mValue;
            }
            set
            {
                if (Enlist())
                    mTemporaryValue = value;
                else
                    mValue = value;
            }
        }

        void IEnlistmentNotification.Prepare(PreparingEnlistment preparingEnlistment)
        {
            preparingEnlistment.Prepared();
        }

        void IEnlistmentNotification.Commit(Enlistment enlistment)
        {
            mValue = mTemporaryValue;
            EndTransaction();
            enlistment.Done();
        }

        void IEnlistmentNotification.Rollback(Enlistment enlistment)
        {
            EndTransaction();
            enlistment.Done();
        }

        void IEnlistmentNotification.InDoubt(Enlistment enlistment)
        {
            EndTransaction();
            enlistment.Done();
        }

        /// <summary>
        /// Whether a transaction is running for this value, enlisting in the ambient one first.
        /// </summary>
        private bool Enlist()
        {
            Transaction lTransaction = Transaction.Current;
            if (lTransaction == null)
                return mCurrentTransaction != null;

            if (mCurrentTransaction == null)
            {
                mTemporaryValue = Copy(mValue);
                mCurrentTransaction = lTransaction;
                lTransaction.EnlistVolatile(this, EnlistmentOptions.None);
            }
            else if (!mCurrentTransaction.Equals(lTransaction))
            {
                throw new InvalidOperationException("The value is already taking part in another transaction.");
            }

            return true;
        }

        private void EndTransaction()
        {
            mTemporaryValue = default(T);
            mCurrentTransaction = null;
        }

        /// <summary>
        /// A data set is copied with its data, other cloneable values by Clone, anything else by
        /// serialization.
        /// </summary>
        private static T Copy(T aValue)
        {
            object lValue = aValue;
            if (lValue == null)
                return aValue;
            if (lValue is DataSet)
                return (T)(object)((DataSet)lValue).Copy();
            if (lValue is ICloneable)
                return (T)((ICloneable)lValue).Clone();

            using (var lStream = new MemoryStream())
            {
                var lFormatter = new BinaryFormatter();
                lFormatter.Serialize(lStream, lValue);
                lStream.Position = 0;
                return (T)lFormatter.Deserialize(lStream);
            }
        }
    }
}
