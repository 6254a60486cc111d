/*
 * Defines an abstract reference to one entity of type T, stored as a Guid, which subclasses
 * resolve to a typed value, an IEntity or a lookup value, either at run time or in the designer.
 * IsNullReference counts a null IEntity result as a missing entity.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using Elderix.Routing.Workflow.Activities.Interfaces;
using jaltaRen.Configuration.BusinessObjects;

namespace Elderix.Routing.Workflow.Activities.Base
{
    /// <summary>
    /// Represents an entity reference for use in flow control activities
    /// </summary>
    public abstract class EntityReference<T> : IEntityReference<T>, IEntityReference, ICloneable
    {
        #region IEntityReference<T> & IEntityReference Implementation

        public abstract T Resolve(NativeActivityContext context);
        public abstract T Resolve(EditingContext context);
        public abstract IEntity ResolveToEntity(NativeActivityContext context);
        public abstract ILookupValue ResolveToLookup(NativeActivityContext context);
        public abstract IEntity ResolveToEntity(EditingContext context);
        public abstract ILookupValue ResolveToLookup(EditingContext context);


        public Guid Reference
        {
            get;
            set;
        }

        public Type EntityType
        {
            get
            {
                return typeof(T);
            }
        }

        /// <summary>
        /// Every public constructor ends here: a string is parsed to a Guid, the Guid is turned
        /// into bytes and rebuilt, and the parameterless constructor starts from Guid.Empty.
        /// </summary>
        private EntityReference(byte[] id)
        {
            Reference = new Guid(id);
        }

        /// <summary>
        /// new Guid(string) throws FormatException when g is not in a recognised Guid format.
        /// </summary>
        public EntityReference(string g)
            : this(new Guid(g))
        {
        }

        public EntityReference(Guid id)
            : this(id.ToByteArray())
        {
        }

        public EntityReference()
            : this(Guid.Empty)
        {
        }

        public bool IsNullReference(NativeActivityContext context)
        {
            return ResolveToEntity(context) == null;
        }

        public bool IsNullReference(EditingContext context)
        {
            return ResolveToEntity(context) == null;
        }

        public static implicit operator Guid(EntityReference<T> binary)
        {
            // Returns a Guid equal to Reference, rebuilt from its bytes.
            return new Guid(binary.Reference.ToByteArray());
        }

        #endregion

        #region ICloneable Implementation
        public abstract object Clone();
        #endregion
    }
}
