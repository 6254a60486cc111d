/*
 * Describes an account code that can hold nested child codes, and derives a display label and a
 * placeholder flag from inherited fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Elderix.RenvoVik.Models
{
    public class AccountCodeModel : DeviceModelBase
    {
        /// <summary>
        /// Appends " - Reporting" only when Reporting is non-empty, so Name "Sales" with Reporting
        /// "12" gives "Sales - 12".
        /// </summary>
        public string Label => Name + (string.IsNullOrEmpty(Reporting) ? "" : $" - {Reporting}");

        /// <summary>
        /// True only when Id is Guid.Empty and Children is null or empty.
        /// </summary>
        public bool NoLeaf => (Children == null || !Children.Any()) && (Id == Guid.Empty);

        public string Path { get; set; }

        public bool IsClassificationCode { get; set; }
        public Guid? EmployeeRefId { get; set; }

        public IEnumerable<AccountCodeModel> Children { get; set; }
    }
}
