/*
 * Carries a sequence of column names and nothing else.
 */
using System.Collections.Generic;

namespace Elderix.RenvoVik.Models
{
    public class ImportFromFileModel
    {
        public IEnumerable<string> Columns { get; set; }
    }

}
