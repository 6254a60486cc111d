using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;

namespace Elderix.DralelioConfig.Models
{
    public class AccountCodeModel : DeviceModelBase
    {
        /// <summary>
        /// Account code label for display on account code authorizer UI
        /// </summary>
        public string Label
        {
            get
            {
                // For example Name "Sales" and Reporting "100" give "Sales - 100"; an empty
                // Reporting leaves just "Sales".
                return Name + (string.IsNullOrEmpty(Reporting) ? "" : " - " + Reporting);
            }
        }

        /// <summary>
        /// True if this tree node need not request children because we
        /// already know that he has no children
        /// </summary>
        public bool NoLeaf
        {
            // True only when there are no loaded children and the id is empty, so a node with a
            // real id is still expanded on demand.
            get { return (Children == null || !Children.Any()) && Id == Guid.Empty; }
        }

        public string Path { get; set; }

        public bool IsClassificationCode { get; set; }

        public Guid? EmployeeRefId { get; set; }

        public IEnumerable<AccountCodeModel> Children { get; set; }
    }
}
