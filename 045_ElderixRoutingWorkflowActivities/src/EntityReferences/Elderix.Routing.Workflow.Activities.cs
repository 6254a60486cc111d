/*
 * Resolves entity references, each a stored Guid, into configuration entities in two settings. At
 * workflow run time, Resolve and ResolveToEntity take an IConfigProvider or IMediaRecord extension
 * from the NativeActivityContext and throw InvalidOperationException when it is absent. In the
 * designer, the EditingContext overloads ask the service container for a reference or lookup
 * service and return null when none is registered. Lookups mostly use SingleOrDefault, so a
 * missing ID gives null and a duplicate ID throws. Clone builds a new reference from the same
 * Guid.
 */
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using Elderix.Routing.Common.Configuration;
using Elderix.Routing.Workflow.Activities.EntityReferences;
using System;
using System.Activities;
using System.Activities.Presentation;
using System.Linq;
using Elderix.Routing.Workflow.Activities.Interfaces;

namespace Elderix.Routing.Workflow.Activities.EntityReferences
{
    public class EmployeeReference
        : Base.EntityReference<Employee>
    {
        public EmployeeReference(Guid id) : base(id)
		{
		}


        public override Employee Resolve(NativeActivityContext context)
        {
            var config = context.GetExtension<IConfigProvider>();
            if (config != null)
            {
                // Query applies the lambda to the employee collection; SingleOrDefault returns
                // null when no employee has this ID and throws if two do.
                return config.Employees.Query(e => (e.SingleOrDefault(employee => employee.ID == Reference)));
            }
            else
            {
                throw new InvalidOperationException(string.Format("Unable to Resolve {0} - IConfigProvider Extension was unavailable", this));
            }

        }

        public override Employee Resolve(EditingContext context)
        {
            var service = (IEntityReferenceService<Employee>)context.Services.GetService(typeof(IEntityReferenceService<Employee>));

            // The service indexer yields a sequence for the ID; an empty sequence resolves to
            // null, and so does a missing service.
            return service != null ? service[Reference].SingleOrDefault() : null;
        }

        public override IEntity ResolveToEntity(NativeActivityContext context)
        {
            // Delegates to Resolve, so it shares its missing-extension exception and its
            // null-on-no-match result.
            return Resolve(context);
        }

        public override ILookupValue ResolveToLookup(NativeActivityContext context)
        {
            throw new NotImplementedException();
        }
        
        public override IEntity ResolveToEntity(EditingContext context)
        {
            return Resolve(context);
        }
        public override ILookupValue ResolveToLookup(EditingContext context)
        {
            var service = (IEntityLookupService<Employee>)context.Services.GetService(typeof(IEntityLookupService<Employee>));
            if (service == null) return null;
            // The lookup service returns the lookup value for the ID directly, with no
            // single-match check here.
            return service[Reference];
        }

        public override object Clone()
        {
            return new EmployeeReference(this.Reference);
        }
    }
}

namespace Elderix.Routing.Workflow.Activities.EntityReferences
{
    public class QueueReference
        : Base.EntityReference<QueueBase>
	{

        public QueueReference()
        {
        }
		
		public QueueReference(Guid id) : base(id)
		{
		}

        /// <summary>
        /// queueEntity must not be null, since its ID is read while the chained constructor call is
        /// being set up.
        /// </summary>
        public QueueReference(QueueBase queueEntity) : this(queueEntity.ID)
        {
        }

        public override QueueBase Resolve(NativeActivityContext context)
        {
            var config = context.GetExtension<IConfigProvider>();
            if (config != null)
            {
                // Returns null when no queue carries this ID; two queues with the same ID make
                // SingleOrDefault throw.
                return config.Queues.Query(queues => queues.SingleOrDefault(q => q.ID == Reference));
            }
            else
            {
                throw new InvalidOperationException(string.Format("Unable to Resolve {0} - IConfigProvider Extension was unavailable", this));
            }

        }

        public override QueueBase Resolve(EditingContext context)
        {
            var service = (IEntityReferenceService<QueueBase>)context.Services.GetService(typeof(IEntityReferenceService<QueueBase>));

            return service != null ? service[Reference].SingleOrDefault() : null;
        }

        public override IEntity ResolveToEntity(NativeActivityContext context)
        {
            var config = context.GetExtension<IConfigProvider>();
            if (config != null)
            {
                // Repeats the Resolve query inline rather than calling Resolve, so a change to one
                // must be mirrored in the other.
                return config.Queues.Query(queues => queues.SingleOrDefault(q => q.ID == Reference));
            }
            else
            {
                throw new InvalidOperationException(string.Format("Unable to Resolve {0} - IConfigProvider Extension was unavailable", this));
            }
        }

        public override ILookupValue ResolveToLookup(NativeActivityContext context)
        {
            throw new NotImplementedException();
        }
        
        public override IEntity ResolveToEntity(EditingContext context)
        {
            // Same as the designer Resolve overload: null without a service or a match.
            var service = (IEntityReferenceService<QueueBase>)context.Services.GetService(typeof(IEntityReferenceService<QueueBase>));

            return service != null ? service[Reference].SingleOrDefault() : null;
        }
        public override ILookupValue ResolveToLookup(EditingContext context)
        {
            // Null when the designer has registered no lookup service for QueueBase.
            var service = (IEntityLookupService<QueueBase>)context.Services.GetService(typeof(IEntityLookupService<QueueBase>));
            if (service == null) return null;
            return service[Reference];
        }

        public override object Clone()
        {
            // Copies only the Guid, which is the whole state of the reference.
            return new QueueReference(this.Reference);
}
}
}

namespace Elderix.Routing.Workflow.Activities.EntityReferences
{
    /// <summary>
    /// References a queue group by ID, and also implements IEntityReference&lt;QueueBase&gt;
    /// explicitly, so callers that treat it as a queue reference go through those explicit members.
    /// </summary>
    public class QueueFromGroupReference
        : Base.EntityReference<QueueGroup>,
        IEntityReference<QueueBase>
    {
        #region CTORs

        public QueueFromGroupReference()
        {
        }

        public QueueFromGroupReference(Guid id) : base(id)
        {
        }

        public QueueFromGroupReference(QueueGroup queueGroup) : this(queueGroup.ID)
        {
        }

        #endregion

        #region Overrides

        public override QueueGroup Resolve(NativeActivityContext context)
        {
            var config = context.GetExtension<IConfigProvider>();
            if (config != null)
            {
                // Looks the group up in QueueGroups, with the same null-on-missing and
                // throw-on-duplicate behaviour as the queue lookup.
                return config.QueueGroups.Query(groups => groups.SingleOrDefault(qg => qg.ID == Reference));
            }
            else
            {
                throw new InvalidOperationException(string.Format("Unable to Resolve {0} - IConfigProvider Extension was unavailable", this));
            }

        }

        public override QueueGroup Resolve(EditingContext context)
        {
            var service = (IEntityReferenceService<QueueGroup>)context.Services.GetService(typeof(IEntityReferenceService<QueueGroup>));

            // A missing service or an empty result both give null.
            return service != null ? service[Reference].SingleOrDefault() : null;
        }

        public override IEntity ResolveToEntity(NativeActivityContext context)
        {
            var config = context.GetExtension<IConfigProvider>();
            if (config != null)
            {
                return config.QueueGroups.Query(groups => groups.SingleOrDefault(qg => qg.ID == Reference));
            }
            else
            {
                throw new InvalidOperationException(string.Format("Unable to Resolve {0} - IConfigProvider Extension was unavailable", this));
            }
        }

        public override ILookupValue ResolveToLookup(NativeActivityContext context)
        {
            throw new NotImplementedException();
        }
        
        public override IEntity ResolveToEntity(EditingContext context)
        {
            var service = (IEntityReferenceService<QueueGroup>)context.Services.GetService(typeof(IEntityReferenceService<QueueGroup>));

            return service != null ? service[Reference].SingleOrDefault() : null;
        }
        public override ILookupValue ResolveToLookup(EditingContext context)
        {
            // Returns whatever the lookup service's indexer gives for this group ID, or null
            // without a service.
            var service = (IEntityLookupService<QueueGroup>)context.Services.GetService(typeof(IEntityLookupService<QueueGroup>));
            if (service == null) return null;
            return service[Reference];
        }

        public override object Clone()
        {
            return new QueueFromGroupReference(this.Reference);
        }

        #endregion

        #region IEntityReference<QueueBase>

        QueueBase IEntityReference<QueueBase>.Resolve(NativeActivityContext provider)
        {
            throw new NotImplementedException();
        }

        QueueBase IEntityReference<QueueBase>.Resolve(EditingContext context)
        {
            throw new NotImplementedException();
        }

        public bool Equals(QueueFromGroupReference other)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}

namespace Elderix.Routing.Workflow.Activities.EntityReferences
{
    /// <summary>
    /// Its Reference is the ID of a call variable whose value, held on the media record at run
    /// time, is itself the ID of a queue.
    /// </summary>
    public class QueueFromVariableReference
        : Base.EntityReference<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable>,
        IEntityReference<QueueBase>
    {
        #region CTORs

        public QueueFromVariableReference()
        {
        }

        public QueueFromVariableReference(Guid id) : base(id)
        {
        }

        public QueueFromVariableReference(jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable variable) :
            base(variable.ID)
        {
            // Only this constructor checks the variable type; the Guid constructor, which Clone
            // uses, accepts any ID unchecked.
            if (variable.VariableType != Common.Variable.VariableType.Queue)
                throw new InvalidOperationException("CallVariable must be of VariableType.Queue");
        }

        #endregion

        #region Overrides

        public override jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable Resolve(NativeActivityContext context)
        {
            var mediaRecord = context.GetExtension<Common.Media.IMediaRecord>();
            if (mediaRecord != null)
            {
                // GetVariable is called with false as its second argument; only the returned ID is
                // used to build a new CallVariable.
                return jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable.New(mediaRecord.GetVariable(Reference, false).ID);
            }

            throw new InvalidOperationException(string.Format(
                                         "Unable to Resolve {0} - IMediaRecord Extension was unavailable", this));
        }

        public override jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable Resolve(EditingContext context)
        {
            var service =
                (IEntityReferenceService<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable>)
                context.Services.GetService(
                    typeof (IEntityReferenceService<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable>));

            return service != null ? service[Reference].SingleOrDefault() : null;
        }

        public override IEntity ResolveToEntity(NativeActivityContext context)
        {
            var config = context.GetExtension<IConfigProvider>();
            if (config != null)
            {
               // Unlike Resolve, this run-time overload reads the variable definition from
               // configuration rather than from the media record.
               return config.CallVariables.Query(variables => variables.SingleOrDefault(cv => cv.ID == Reference));
            }

            throw new InvalidOperationException(string.Format(
                "Unable to Resolve {0} - IConfigProvider Extension was unavailable", this));
        }

        public override ILookupValue ResolveToLookup(NativeActivityContext context)
        {
            throw new NotImplementedException();
        }
        
        public override IEntity ResolveToEntity(EditingContext context)
        {
            var service =
                (IEntityReferenceService<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable>)
                context.Services.GetService(
                    typeof(IEntityReferenceService<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable>));
            
            // FirstOrDefault differs from the SingleOrDefault used in Resolve: a repeated ID
            // returns the first match instead of throwing.
            return service != null ? service[Reference].FirstOrDefault() : null;
        }
        public override ILookupValue ResolveToLookup(EditingContext context)
        {
            var service =
                (IEntityLookupService<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable>)
                context.Services.GetService(
                    typeof (IEntityLookupService<jaltaRen.Configuration.BusinessObjects.IntelligentQueue.CallVariable>));
            if (service == null) return null;
            // Null when no lookup service for CallVariable is registered.
            return service[Reference];
        }

        public override object Clone()
        {
            // Copies only the Guid, so the VariableType check in the CallVariable constructor is
            // not repeated.
            return new QueueFromVariableReference(this.Reference);
        }

        #endregion

        #region IEntityReference<QueueBase>

        QueueBase IEntityReference<QueueBase>.Resolve(NativeActivityContext context)
        {
            var mediaRecord = context.GetExtension<Common.Media.IMediaRecord>();
            if (mediaRecord != null)
            {
                // The variable's data on the current media record holds the queue's Guid, for
                // example a variable whose value is a queue ID G resolves to the queue whose ID is
                // G.
                var indirect = mediaRecord.GetVariableData<Guid>(Reference);
                var config = context.GetExtension<IConfigProvider>();
                if (config != null)
                {
                    // The indirect Guid is looked up among configured queues; null if none
                    // matches, an exception if several do.
                    return config.Queues.Query(q => q.SingleOrDefault(queue => queue.ID == indirect));
                }

                // Reached when the media record exists but the configuration extension does not,
                // so the message says the failure came after the indirect read.
                throw new InvalidOperationException(string.Format(
                    "Unable to Resolve {0} from Indirect Reference - IConfigProvider Extension was unavailable", this));
            }

            throw new InvalidOperationException(string.Format(
                "Unable to Resolve {0} - IMediaRecord Extension was unavailable", this));
        }

        QueueBase IEntityReference<QueueBase>.Resolve(EditingContext context)
        {
            throw new NotImplementedException();
        }

        public bool Equals(QueueFromVariableReference other)
        {
            // Two references are equal when they point at the same call variable ID.
            return other.Reference == Reference;
        }

        #endregion
    }
}
