/*
 * A mutable pair of values that compares by content and hashes by adding its members' hashes, so
 * it can serve as a dictionary key.
 */
namespace CTIAdapterSharpLib
{
    using System;

    public class Pair<X, Y>
    {
        X _x;
        Y _y;
        
        public Pair(X first, Y second)
        {
            this._x = first;
            this._y = second;
        }

        public X first
        {
            get { return this._x; }
            set { this._x = value; }
        }

        public Y second
        {
            get { return this._y; }
            set { this._y = value; }
        }

        /// <summary>
        /// True only for another Pair with the same type arguments whose two members are equal in
        /// turn, where a null member matches only null.
        /// </summary>
        public override bool Equals(object obj) 
        {
            if (obj == null)
            {
                return false;
            }
            else if (obj == this)
            {
                return true;
            }
            else
            {
                Pair<X, Y> p = obj as Pair<X, Y>;
                if (p != null)
                {
                    return ((this.first == null && p.first == null) || (this.first != null && this.first.Equals(p.first))) && 
                        ((this.second == null && p.second == null) || (this.second != null && this.second.Equals(p.second)));
                }
                else
                {
                    return false;
                }
            }
        }

        // hash used when placing Pair objects into collections
        public override int GetHashCode()
        {
            // Nulls add 0 and addition ignores order, so Pair(1, 2) and Pair(2, 1) both hash to 3
            // but are not Equal. Changing first or second while a pair is a key changes its hash.
            int hash = 0;
            if (this.first != null)
            {
                hash += this.first.GetHashCode();
            }
            if (this.second != null)
            {
                hash += this.second.GetHashCode();
            }
            return hash;
        }
    }
}
