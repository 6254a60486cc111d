/*
 * Reports one extension's identity and its PresenceAvailability state.
 */
using System;
using jaltaRen.Framework.ContactCenterManagement.DataTransferObjects;

namespace Elderix.RenvoVik.Models
{
    public class ExtensionStateModel : Resource
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Reporting { get; set; }
        public PresenceAvailability State { get; set; }
    }
}
