/*
 * Supplies the complete callflow and subroutine collections for lookups. Both properties are
 * read-only, so callers cannot replace the collections through this interface.
 */
using Csla.Rules;

using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.MediaEntities;
using jaltaRen.Configuration.EnterpriseServices.Configuration.Types;
using jaltaRen.Lookup;
using jaltaRen.Configuration.BusinessObjects.Reusable;

namespace jaltaRen.Configuration.BusinessObjects
{
    public interface ILookUpManager
    {
        CallflowCollection CallFlowAll { get; }
        SubroutineCollection SubroutineAll { get; }
    }
}
