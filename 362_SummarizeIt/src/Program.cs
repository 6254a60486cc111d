/*
 * Runs a summarize pass over a date range chosen on the command line and reports the outcome as
 * the process exit code. ParseCommandLine fills the shared start and finish fields, or shows help,
 * or rejects a reversed range. Main runs the summarize only when parsing returns Success. It times
 * the call and exits with the resulting Result value.
 */
using System;

namespace SummarizeIt
{
    internal class Program
    {
        /// <summary>
        /// These values double as process exit codes: Success is 0 and each later member counts up
        /// by one, so Exception is 4. ShowHelp lists them by enumerating the type, so a new member
        /// appears there automatically.
        /// </summary>
        private enum Result : int
        {
            Success = 0,
            ShowHelp,
            InvalidArguments,
            SummarizeFailed,
            Exception
        };

        /// <summary>
        /// Both bounds start as midnight today and are shared between ParseCommandLine, which
        /// adjusts them, and Main, which passes them to the summarize call.
        /// </summary>
        private static DateTime start = DateTime.Today;
        private static DateTime finish = DateTime.Today;

        private static void ShowHelp()
        {
            Console.WriteLine();
            Console.WriteLine("SummarizeIt command line utility.");
            Console.WriteLine("--------------------------------------------------------------------------------");
            Console.WriteLine("Sample usages: (using North American date format)");
            Console.WriteLine();
            Console.WriteLine("To summarize for days between Dec 3, 2009 through Dec 29, 2009, enter:");
            Console.WriteLine("        SummarizeIt /StartDate:12/3/2009 /FinishDate:12/29/2009");
            Console.WriteLine();
            Console.WriteLine("To summarize for days between Dec 3, 2009 through today, enter:");
            Console.WriteLine("        SummarizeIt /FinishDate:12/3/2009");
            Console.WriteLine();
            Console.WriteLine("To summarize for only today, enter:");
            Console.WriteLine("        SummarizeIt");
            Console.WriteLine();
            Console.WriteLine("To summarize for yesterday, today, and tomorrow, enter:");
            Console.WriteLine("        SummarizeIt /StartOffset:-1 /FinishOffset:1");
            Console.WriteLine();
            Console.WriteLine("To summarize for the past week, enter:");
            Console.WriteLine("        SummarizeIt /StartOffset:-7");
            Console.WriteLine();

            Console.WriteLine("--------------------------------------------------------------------------------");
            Console.WriteLine("The 'errorlevel' environment variable will contain one of the following result codes:");
            Console.WriteLine("");
            // Prints each member's numeric code next to its name, for example "  2 =
            // InvalidArguments".
            foreach (Result r in Enum.GetValues(typeof(Result)))
            {
                Console.WriteLine(String.Format("  {0} = {1}", (int)r, r));
            }

            Console.WriteLine();
            Console.WriteLine();
        }

        private static Result ParseCommandLine(string[] args)
        {
            // Only the first argument is checked for "/?", and that check wins over every other
            // switch.
            if (args.Length > 0 && args[0].StartsWith("/?"))
            {
                ShowHelp();
                return Result.ShowHelp;
            }

            foreach (string arg in args)
            {
                // Arguments without a colon are skipped. Only the text between the first and
                // second colon becomes the value, so anything after a second colon is dropped.
                string[] pair = arg.Split(new char[]{':'});
                if (pair.Length >= 2)
                {
                    string name = pair[0];
                    string value = pair[1];

                    DateTime dt;
                    // Switch names are matched case-sensitively, and unrecognised names are
                    // ignored silently.
                    switch (name)
                    {
                        case "/StartDate":
                            if (DateTime.TryParse(value, out dt))
                            {
                                start = dt;
                            }
                            else
                            {
                                // An unparsable date resets the bound to today, which also
                                // discards any offset applied to it earlier.
                                start = DateTime.Today;
                            }
                            break;
                        case "/FinishDate":
                            if (DateTime.TryParse(value, out dt))
                            {
                                finish = dt;
                            }
                            else
                            {
                                finish = DateTime.Today;
                            }
                            break;
                        case "/StartOffset":
                            {
                                double offset = 0;
                                // A failed parse leaves offset at 0, so the bound is unchanged.
                                // Fractional days work too: 0.5 adds 12 hours.
                                double.TryParse(value, out offset);
                                // The offset applies to whatever start holds at this point, so
                                // argument order matters. "/StartDate:12/3/2009 /StartOffset:-1"
                                // gives Dec 2. In the reverse order, the StartDate overwrites the
                                // shifted today.
                                start = start.AddDays(offset);
                                break;
                            }
                        case "/FinishOffset":
                            {
                                double offset = 0;
                                double.TryParse(value, out offset);
                                finish = finish.AddDays(offset);
                                break;
                            }
                    }
                }
            }

            // Equal bounds pass, which is how the no-argument case summarizes just today. With
            // "/StartOffset:1" alone, start becomes tomorrow while finish stays today, so this
            // returns InvalidArguments.
            if (start > finish)
            {
                Console.WriteLine();
                Console.WriteLine(String.Format("Error: finish date ({0}) must be the same as or later than the start date ({1})",
                    finish, start));
                Console.WriteLine("Summarize was NOT performed!");
                return Result.InvalidArguments;
            }

            return Result.Success;
        }

        private static void Main(string[] args)
        {
            // Enable TLS 1.0 through 1.3, regardless of policy
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls13;

            Result r = ParseCommandLine(args);
            try
            {
                // ShowHelp and InvalidArguments skip the summarize and become the exit code
                // unchanged.
                if (r == Result.Success)
                {
                    // All the flush flags set here are on except FlushAdvancedInspector.
                    jaltaRen.BAL.DataAnalysis.Summarize s = new jaltaRen.BAL.DataAnalysis.Summarize();
                    s.FlushByPeriod = true;
                    s.FlushCostingByPeriod = true;
                    s.FlushCostingTrace = true;
                    s.FlushAdvancedInspector = false;
                    s.FlushAgentEventTrace = true;
                    s.FlushDeviceByDevice = true;
                    s.FlushRTSA = true;
                    s.FlushTraffic = true;

                    s.DaysBeforeFlush = -1;         // Always flush

                    System.Diagnostics.Stopwatch sw = new System.Diagnostics.Stopwatch();
                    // The stopwatch brackets only the SummarizeSelectMedia call, so the reported
                    // time excludes parsing and setup.
                    sw.Start();

                    // The boolean result of the summarize maps to Success or SummarizeFailed. An
                    // exception thrown from it goes to the catch below instead.
                    r = s.SummarizeSelectMedia(null, start, finish, 3600, false, "manual", null, null) ? Result.Success : Result.SummarizeFailed;
                    sw.Stop();

                    Console.WriteLine();
                    Console.WriteLine(String.Format("Summarize for {0} to {1} completed {2} in time {3}",
                        start, finish, r == Result.Success ? "successfully" : "with errors", sw.Elapsed));
                }
            }
            catch (Exception ex)
            {
                // Both the message and the stack trace go to standard output, and the exit code
                // becomes 4.
                Console.WriteLine(String.Format("Exception: {0}{1}{2}", ex.Message, Environment.NewLine, ex.StackTrace));
                r = Result.Exception;
            }

            // Exit ends the process with the enum's numeric value, which a calling batch script
            // reads as errorlevel.
            Environment.Exit((int)r);
        }
    }
}
