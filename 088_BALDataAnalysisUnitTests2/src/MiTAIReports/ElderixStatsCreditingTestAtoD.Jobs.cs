using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BAL.DataAnalysis.UnitTests2.MiTAIReports
{
    partial class ElderixStatsCreditingTestAtoD
    {
        /// <summary>The calls the crediting job reads (the fixture's own, and those insertSesam adds).</summary>
        protected List<ElderixStatsCreditingCall> elderix = new List<ElderixStatsCreditingCall>();

        /// <summary>The IP user the job is limited to; empty for all.</summary>
        protected string IpName = "";

        /// <summary>All the calls the job reads.</summary>
        protected int CountItems()
        {
            return elderix.Count;
        }

        /// <summary>
        /// Runs the job on q1's request: the creditable calls are counted, and their number and
        /// duration are written back to q1 (Num Of Calls, Call Duration (sec)).
        /// </summary>
        protected int CountCreditableCalls()
        {
            var request = DataDictionaryInterpreter<ElderixStatsCreditingJobRequestParameters>.FromParameterValuesDictionary(q1);
            var credited = request.CreditCalls(elderix, IpName);
            q1[nameof(request.NumOfCalls)] = request.NumOfCalls.ToString(CultureInfo.InvariantCulture);
            q1[nameof(request.CallDuration)] = request.CallDuration.ToString(CultureInfo.InvariantCulture);
            return credited.Count;
        }

        /// <summary>
        /// Inserts one call into the calls: at the request's first credited moment (its start
        /// date and time as set so far), of the given duration in seconds, from one number to
        /// another, through the fixture's IP user.
        /// </summary>
        protected void insertSesam(Dictionary<string, string> request, List<ElderixStatsCreditingCall> calls, int durationSeconds, int from, int to)
        {
            calls.Add(new ElderixStatsCreditingCall
            {
                Start = DataDictionaryInterpreter<ElderixStatsCreditingJobRequestParameters>.FromParameterValuesDictionary(request).FirstCreditedTime(),
                DurationSeconds = durationSeconds,
                From = from.ToString(CultureInfo.InvariantCulture),
                To = to.ToString(CultureInfo.InvariantCulture),
                IpName = IpName
            });
        }
    }
}
