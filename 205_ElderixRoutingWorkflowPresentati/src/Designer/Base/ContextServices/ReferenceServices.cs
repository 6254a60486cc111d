/*
 * Exposes entity collections held by LookUpManager to the workflow designer as editing-context
 * services, one per entity type. The abstract base sends every query (contains, lookup by ID,
 * count, enumeration) through the Loaded property. Each subclass points Loaded at one
 * LookUpManager collection, so results reflect that collection at the moment of the call. Publish
 * registers the instance under IEntityReferenceService<E>, and Refresh reloads the shared
 * collection.
 */
using System;
using System.Activities.Presentation.Model;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using System.Activities.Presentation;
using Elderix.Routing.Workflow.Activities.Interfaces;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.ContextServices
{
	public abstract class EntityReferenceService<C, E> : IEntityReferenceService<E>
		where C : EntityCollection<C, E>, IEntityCollection, new()
		where E : Entity<E>
	{

		public abstract C Loaded { get; }

		public void Publish(EditingContext context)
		{
			// Only the first service published for an entity type is kept; a later instance for
			// the same E is ignored, so the existing one keeps serving lookups.
			if (!context.Services.Contains<IEntityReferenceService<E>>())
			{
				context.Services.Publish<IEntityReferenceService<E>>(this);
			}
		}

		public virtual void Refresh()
		{
			Loaded.Reload();
		}

		public bool Contains(Guid key)
		{
			return Loaded.Contains(key);
		}

		/// <summary>
		/// The loaded entities with this ID (the group GetEnumerator yields for it).
		/// </summary>
		public IEnumerable<E> this[Guid key]
		{
			// Returns a lazy filter, so it scans Loaded again each time it is enumerated, and it
			// yields nothing for an unknown ID.
			get { return Loaded.Where<E>(q => q.ID == key); }
		}

		public int Count
		{
			get { return Loaded.Count; }
		}

		public IEnumerator<IGrouping<Guid, E>> GetEnumerator()
		{
			// Grouping by ID folds duplicate IDs into one group; for example, three entities with
			// two distinct IDs give two groups.
			return Loaded.GroupBy<E, Guid>(q => q.ID).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			// The non-generic enumerator yields the entities themselves rather than the ID groups.
			return Loaded.GetEnumerator();
		}

		public virtual void Dispose()
		{
		}

		public virtual Type ServiceType
		{
			get { return typeof(IEntityReferenceService<E>); }
		}
	}

	public class CallVariableReferenceService : EntityReferenceService<CallVariableCollection, CallVariable>
	{
		public override CallVariableCollection Loaded
		{
			get { return LookUpManager.CallVariableAll; }
		}

		public CallVariableReferenceService() : base()
		{
		}

		public override void Dispose()
		{
		}
	}



	public class SubroutineReferenceService : EntityReferenceService<SubroutineCollection, Subroutine>
	{
		public override SubroutineCollection Loaded
		{
			get { return LookUpManager.SubroutineAll; }
		}

		public SubroutineReferenceService() : base()
		{
		}

		public override void Dispose()
		{
		}
	}

	public class QueueGroupReferenceService : EntityReferenceService<QueueGroupCollection, QueueGroup>
	{
		public override QueueGroupCollection Loaded
		{
			get { return LookUpManager.QueueGroup; }
		}

		public QueueGroupReferenceService() : base()
		{
		}

		public override void Dispose()
		{
		}
	}

	public class QueueReferenceService : EntityReferenceService<QueueCollection, QueueBase>
	{
		public override QueueCollection Loaded
		{
			get { return LookUpManager.Queue; }
		}

		public QueueReferenceService() : base()
		{
		}

		public override void Dispose()
		{
		}
	}
}
