/*
 * Carries a problem report: the application, a description and any number of log entries.
 */
using System;
using System.Collections.Generic;

namespace Elderix.DralelioConfig.Models
{
    public class ProblemReportModel
    {
        public String Application { get; set; }
        public String Description { get; set; }

        public IEnumerable<String> Logs { get; set; }
    }
}
