/*
 * Base for queue roles, holding the queue ID that derived classes read and write.
 */
using System;

namespace jaltaRen.Configuration.Business
{

	public abstract class RoleQueue : YSCRole
	{
		protected Guid _intQueue;

		internal RoleQueue()
		{
		}

		internal Guid setQueueID
		{
			set { _intQueue = value; }
		}

		public Guid QueueID
		{
			get { return _intQueue; }
		}
	}

}
