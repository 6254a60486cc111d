/*
 * Defines an abstract reference to entity collections, keyed by type/Guid pairs, which subclasses
 * resolve either at run time through a NativeActivityContext or in the designer through an
 * EditingContext. Resolve flattens the resolved collections into one typed list.
 * ContainsNullReference checks that every referenced Guid appears in some resolved collection.
 * TypedReferenceKey holds the pairs, looks up Guids by type, and clones the list.
 */
using System;
using System.Collections.Generic;
using System.Activities;
using System.Activities.Presentation;
using System.Linq;
using Elderix.Routing.Workflow.Activities.Interfaces;
using jaltaRen.Configuration.BusinessObjects;

namespace Elderix.Routing.Workflow.Activities.Base
{
    /// <summary>
    /// Represents an entity collection, interface serves as the reference in flow control activities
    /// </summary>
    public abstract class EntityCollectionReference<T> : IEntityCollectionReference<TypedReferenceKey, T>, IEntityCollectionReference<TypedReferenceKey>, ICloneable
    {
        #region IEntityCollectionReference<TypedReferenceKey, T> & IEntityCollectionReference<TypedReferenceKey> Implementation

        public EntityCollectionReference(TypedReferenceKey references)
        {
            Reference = references;
        }

        public abstract IList<IEntityCollection> ResolveToCollection(NativeActivityContext context);

        /// <summary>
        /// Returns a list of entities
        /// </summary>
        public virtual IList<T> Resolve(NativeActivityContext context)
        {
            // Concatenates the resolved collections in order and keeps only items of type T;
            // OfType drops items of other types and null items.
            IList<IEntityCollection> tmp = ResolveToCollection(context);

            List<T> ret = new List<T>();
            foreach (IEntityCollection item in tmp)
            {
                ret.AddRange(item.OfType<T>());
            }
            return ret;
        }

        /// <summary>
        /// Reference to the entity collection
        /// </summary>
        public TypedReferenceKey Reference { get; set; }

        public abstract IList<ILookupValue> ResolveToLookup(NativeActivityContext context);

        /// <summary>
        /// Returns true when at least one Guid in Reference is not contained in any resolved
        /// collection, and false for an empty Reference. Example: pairs for Guids A and B where
        /// only A is found gives true.
        /// </summary>
        public virtual bool ContainsNullReference(NativeActivityContext context)
        {
            var resolved = ResolveToCollection(context);
            bool anyNulls = false;

            Reference.ForEach(kvp =>
                                {
                                    if (!resolved.Any(collection => collection.Contains(kvp.Value)))
                                        anyNulls = true;
                                });

            return anyNulls;
        }

        /// <summary>
        /// Always reports ICollection&lt;T&gt;, whatever the subclass resolves.
        /// </summary>
        public virtual Type CollectionType
        {
            get { return typeof(ICollection<T>); }
        }

        public abstract IList<T> Resolve(EditingContext provider);

        public abstract IList<IEntityCollection> ResolveToCollection(EditingContext context);

        public abstract IList<ILookupValue> ResolveToLookup(EditingContext context);

        /// <summary>
        /// Runs the same check as the run-time overload, resolved through the designer's
        /// EditingContext; unlike that overload, this one is not virtual.
        /// </summary>
        public bool ContainsNullReference(EditingContext context)
        {
            var resolved = ResolveToCollection(context);
            bool anyNulls = false;

            Reference.ForEach(kvp =>
            {
                if (!resolved.Any(collection => collection.Contains(kvp.Value)))
                    anyNulls = true;
            });

            return anyNulls;
        }
        #endregion

        #region ICloneable Implementation
        public abstract object Clone();
        #endregion
    }

    /// <summary>
    /// Ordered list of type/Guid pairs; nothing here rejects duplicate entries.
    /// </summary>
    public class TypedReferenceKey : List<KeyValuePair<Type, Guid>>, ICloneable
    {
        public IEnumerable<Guid> this[Type ofType]
        {
            get
            {
                // Matches entries whose key is ofType or a base type or interface of it, so a key
                // of typeof(object) matches any lookup. The query is lazy and sees entries added
                // before it is enumerated.
                return this.Where(kvp => kvp.Key.IsAssignableFrom(ofType)).Select(kvp => kvp.Value);
            }
        }

        public TypedReferenceKey()
            : base()
        {
        }

        public TypedReferenceKey(int capacity)
            : base(capacity)
        {
        }

        public TypedReferenceKey(IEnumerable<KeyValuePair<Type, Guid>> collection)
            : base(collection)
        {
        }

        #region ICloneable Implementation
        public object Clone()
        {
            List<KeyValuePair<Type, Guid>> newList = new List<KeyValuePair<Type, Guid>>();

            foreach (var kvp in this)
            {
                // Rebuilds each Guid from its string form; the Type keys are the same Type objects
                // as in the source list.
                newList.Add(new KeyValuePair<Type, Guid>(kvp.Key, new Guid(kvp.Value.ToString())));
            }

            return new TypedReferenceKey(newList);
        }


        #endregion
    }
}
