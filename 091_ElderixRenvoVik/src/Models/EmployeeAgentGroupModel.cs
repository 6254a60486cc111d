/*
 * Describes an employee's agent group with its per-media presence statuses.
 */
using System;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;

namespace Elderix.RenvoVik.Models
{
    public class EmployeeAgentGroupModel : Resource
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Reporting { get; set; }

        public IEnumerable<EmployeeAgentGroupStatus> Statuses { get; set; }
    }
}
