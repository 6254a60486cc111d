/*
 * Holds the column names for a file import.
 */
using System;
using System.Collections.Generic;

namespace Elderix.DralelioConfig.Models
{
    public class ImportFromFileModel
    {
        public IEnumerable<String> Columns { get; set; }
    }
}
