/*
 * Mode-of-operation contract made of a Reporting string, a Name and a PortState.
 */
using System;
using Csla;
using Elderix.Routing.Workflow.Common.Telephony;

namespace jaltaRen.Configuration.BusinessObjects.IntelligentQueue
{
    public interface IModeOfOperation
    {
        string Reporting { get; set; }
        String Name { get; set; }
        PortState PortState { get; set; }
    }
}
