/*
 * Carries an application name, a free-text description and a sequence of log strings.
 */
using System.Collections.Generic;

namespace Elderix.RenvoVik.Models
{
    public class ProblemReportModel
    {
        public string Application { get; set; }
        public string Description { get; set; }
        public IEnumerable<string> Logs { get; set; }
    }
}
