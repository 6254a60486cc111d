using System;
using System.Collections;

namespace jaltaRen.Utilities.Collections
{
    public interface ISet : ICollection, IEnumerable, ICloneable
    {

        //+-----------------------------------------------------------------------------
        //|
        //| Computation. In these methods, we don't allow changes to the set.
        //|
        //+-----------------------------------------------------------------------------
        ISet Union(ISet a);
        /// <summary>
        /// Like Union, this returns a result set and leaves this set unchanged.
        /// </summary>
        ISet Intersect(ISet a);
        /// <summary>
        /// Minus keeps the members of this set that are not in a, so its operands are not
        /// interchangeable.
        /// </summary>
        ISet Minus    (ISet a);
        /// <summary>
        /// The result holds the members found in exactly one of the two sets.
        /// </summary>
        ISet ExclusiveOr (ISet a);

        //+-----------------------------------------------------------------------------
        //|
        //| Membership
        //|
        //+-----------------------------------------------------------------------------
        bool Contains(object o);
        /// <summary>
        /// Every element of c must be a member for this to return true.
        /// </summary>
        bool ContainsAll(ICollection c);
        bool IsEmpty    { get; }

        //+-----------------------------------------------------------------------------
        //|
        //| Operations which change the set. Each of them returns true if the set
        //| has changed as a result of its operation.
        //|
        //+-----------------------------------------------------------------------------
        bool Add         (object o);
        /// <summary>
        /// This returns true if at least one element of c was newly added.
        /// </summary>
        bool AddAll      (ICollection c);
        bool Remove      (object o);
        bool RemoveAll   (ICollection c);
        /// <summary>
        /// Members that are not in c are removed, so an empty c empties the set.
        /// </summary>
        bool RetainAll   (ICollection c);
        /// <summary>
        /// Clear returns no flag, unlike the other changing operations.
        /// </summary>
        void Clear       ();
    }
}
