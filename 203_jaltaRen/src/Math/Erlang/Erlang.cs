using System;
using System.Collections.Generic;

namespace jaltaRen.Math.Erlang
{
    // This class is an abstract class that defines
    // instance members (fields and properties) that are
    // used by different types of calculators in the
    // Erlang class.
    public abstract class Erlang
    {
        // These are available to all classes that derive from this class
        private static ErlangB m_B = new ErlangB();
        /// <summary>
        /// The calculators hold no instance fields, so one shared instance of each serves every
        /// caller.
        /// </summary>
        private static ErlangBExt m_BExt = new ErlangBExt();
        private static ErlangC m_C = new ErlangC();

        // These are readonly properties returning the other Erlang derived classes.
        // Rather than creating instances of the calculator classes (e.g., ErlangB),
        // you'd use these properties to ensure you get a properly formed instance.
        public static ErlangB B { get { return m_B; } }
        public static ErlangBExt BExtended { get { return m_BExt; } }
        public static ErlangC C { get { return m_C; } }

        // A static method used to return an Erlang time value
        // This is a helper method that is not present in the spreadsheet
        public static double GetErlangs(double callsOffered, double overNumberOfMinutes,
            double averageTalkTime, double averageWrapUpTime)
        {
            // Times are in seconds and the period in minutes, and calls are scaled to an hourly
            // rate first. Example: 120 calls over 30 minutes with 180 s talk and 60 s wrap give
            // 240 calls/h × 240 s / 3600 = 16 erlangs. A zero period leaves the count as if
            // already hourly.
            double erlangs = 0;
            double fractionalMinutes = overNumberOfMinutes / 60;
            if (0 != fractionalMinutes)
                callsOffered = callsOffered / fractionalMinutes;
            double talkTimeAndW = averageTalkTime + averageWrapUpTime;
            if (talkTimeAndW <= 0 || callsOffered <= 0)
                return 0;
            erlangs = callsOffered * talkTimeAndW / 3600;
            return erlangs;
        }

        // Utility method in Erlang class that calculates the Erlang B (GOS) probability
        protected static double PFTrafErlangBGOS(double dblTrafficInErlangs, double dblNumberOfLines)
        {
            // Erlang B is computed by the recursion B(k) = A·B(k−1) / (k + A·B(k−1)), starting
            // from B(0) = 1. Example: A = 2 and N = 2 give B(1) = 2/3 and B(2) = 1.333 / 3.333 =
            // 0.4.
            double dblProbOfErlangB = 1.0;
            // Traffic below 1e-15 throws. Every caller in this file catches it and maps it to its
            // own fallback value.
            if (dblTrafficInErlangs < 0.000000000000001)
                throw new Exception("Traffic in Erlangs is to low");
            if (dblNumberOfLines > 0)
            {
                double dblDummy;
                double dblPower = 1;
                double dblRecursion = 1;
                // The loop runs in whole steps up to N, so a fractional line count such as 2.5
                // gives the same result as 2. Zero or negative lines skip the loop and return 1.
                while (dblRecursion <= dblNumberOfLines)
                {
                    // Stops once the probability has shrunk to 1e-15, which ends the loop early
                    // for large line counts.
                    if (dblPower <= 0.000000000000001)
                        break;
                    dblDummy = dblTrafficInErlangs * dblPower;
                    dblPower = dblRecursion + dblDummy;
                    dblRecursion++;
                    dblPower = dblDummy / dblPower;
                }
                if (dblPower > 1)
                    dblPower = 1;
                dblProbOfErlangB = dblPower;
            }
            return dblProbOfErlangB;
        }
    }

    // This class calculates the two-parameter traditional Erlang B calculator
    public class ErlangB : Erlang
    {
        // Calculates the Grade of Service (Erlang B) probability of blocking
        // Equivalent to: =PFTrafErlangBGOS(F23,F51)
        // In the spreadsheet, parameters match the following cells:
        // dblOfferedTrafficInErlangs - F23
        // dblNumberOfLines - F51
        public double GetGOS(double dblTrafficInErlangs, double dblNumberOfLines)
        {
            double dblGOSProbOfBlocking = 0;
            try
            {
                // Any exception from the calculation is returned as 0 blocking.
                dblGOSProbOfBlocking = PFTrafErlangBGOS(dblTrafficInErlangs, dblNumberOfLines);
            }
            catch (Exception)
            {
            }
            return dblGOSProbOfBlocking;
        }

        // Calculates the lines required when provided with Erlangs and EBGOS maximum probability of blocking
        // Equivalent to: =CEILING(IF(OR(F23<=0,F24<=0),"0",THE$43))
        // In the spreadsheet, parameters match the following cells:
        // dblOfferedTrafficInErlangs - F23
        // dblEBGOSMaxProbOfBlocking - F24
        public double GetLinesRequired(double dblTrafficInErlangs, double dblEBGOSMaxProbOfBlocking)
        {
            double dblLinesRequired = 0;
            // Invalid input returns 0 lines rather than throwing. The target must lie in (0, 1].
            if (dblTrafficInErlangs <= 0 || dblEBGOSMaxProbOfBlocking <= 0 || dblEBGOSMaxProbOfBlocking > 1)
            {
                dblLinesRequired = 0;
                return dblLinesRequired;
            }
            // Bisection starts between 0 and three times the traffic rounded up.
            double dblMaxLines = System.Math.Ceiling(dblTrafficInErlangs) * 3.0;
            double dblMinLines = 0.0;
            double dblLinesTOC = (dblMaxLines - dblMinLines) / 2.0;
            double dblLinesTOC1 = dblLinesTOC + dblMinLines;
            for (int i = 0; i < 10000; i++)
            {
                double dblErlangBGOS = 0;
                try
                {
                    dblErlangBGOS = PFTrafErlangBGOS(dblTrafficInErlangs, dblLinesTOC1);
                }
                catch (Exception)
                {
                    dblLinesRequired = 0;
                    return dblLinesRequired;
                }
                if (dblErlangBGOS < dblEBGOSMaxProbOfBlocking)
                {
                    // Is this period close enough to quit?
                    if (dblEBGOSMaxProbOfBlocking - dblErlangBGOS <= 0.000000000000001)
                        break;
                    dblMaxLines = dblLinesTOC1;
                    dblLinesTOC = (dblMaxLines - dblMinLines) / 2.0;
                    dblLinesTOC1 = dblLinesTOC + dblMinLines;
                }
                else
                {
                    // Is this period close enough to quit?
                    if (dblErlangBGOS - dblEBGOSMaxProbOfBlocking <= 0.000000000000001)
                        break;
                    dblMinLines = dblLinesTOC1;
                    dblLinesTOC = (dblMaxLines - dblMinLines) / 2.0;
                    dblLinesTOC1 = dblLinesTOC + dblMinLines;
                }
                // After each halving the gap between the bounds is measured. Once it rounds up to
                // 5 lines or fewer, the search switches to the scan below.
                dblLinesTOC = dblMaxLines - dblMinLines;
                if (System.Math.Ceiling(dblLinesTOC) <= 5)
                {
                    // Scans upward from the lower bound in half-line steps, at most 20, so up to
                    // 9.5 lines above it. Because Erlang B floors fractional lines, each whole
                    // count is tried twice. Example: A = 2 and target 0.1 give max 6; midpoint 3
                    // gives 0.21, so min becomes 3 and the gap of 3 starts the scan. Then 3 and
                    // 3.5 give 0.21 and 4 gives 0.095, so the answer is 4.
                    dblLinesTOC1 = dblMinLines;
                    for (int j = 0; j < 20; j++)
                    {
                        try
                        {
                            dblErlangBGOS = PFTrafErlangBGOS(dblTrafficInErlangs, dblLinesTOC1);
                        }
                        catch (Exception)
                        {
                            dblLinesRequired = 0;
                            return dblLinesRequired;
                        }
                        if (dblErlangBGOS <= dblEBGOSMaxProbOfBlocking)
                            break;
                        dblLinesTOC1 += 0.5;
                    }
                    break;
                }
            }
            // Rounds up, so a fractional stopping point still gives a whole number of lines.
            dblLinesRequired = System.Math.Ceiling(dblLinesTOC1);
            return dblLinesRequired;
        }

        // Calculates the busy hour traffic required when provided with number of lines and EBGOS maximum probability of blocking
        // Equivalent to: =IF(OR(F51<=0,F24<=0),"0.000",ROUND(THE$206,3))
        // In the spreadsheet, parameters match the following cells:
        // dblEBGOSMaxProbOfBlocking - F24
        // dblNumberOfLines - F51
        public double GetBusyHourTraffic(double dblEBGOSMaxProbOfBlocking, double dblNumberOfLines)
        {
            double dblBHTraffic = 0;
            // Traffic rises in 0.1-erlang steps from 0.1 until blocking reaches the target, then
            // steps back one, returning the last value that stayed below it. Example: 2 lines with
            // target 0.1 give 0.077 at 0.5 and 0.101 at 0.6, so 0.5 is returned. The 10000-step
            // limit bounds the search at about 1000 erlangs.
            double dblTrafficIter = 0.1;
            double dblErlangBGOS = 0;
            for (int i = 0; i < 10000; i++)
            {
                dblErlangBGOS = 0;
                try
                {
                    dblErlangBGOS = PFTrafErlangBGOS(dblTrafficIter, dblNumberOfLines);
                }
                catch (Exception)
                {
                    dblBHTraffic = 0;
                    return dblBHTraffic;
                }
                if (dblErlangBGOS >= dblEBGOSMaxProbOfBlocking)
                    break;
                dblTrafficIter += 0.1;
            }
            // If the first step already meets the target, the result is about zero. Repeated
            // addition of 0.1 makes results close to, not exactly, tenths.
            dblTrafficIter -= 0.1;
            dblBHTraffic = dblTrafficIter;
            return dblBHTraffic;
        }
    }

    // This class calculates the two-parameter Erlang B calculator
    // Capturing the percentage of blocked calls that are recalled
    public class ErlangBExt : Erlang
    {
        // Calculates the Grade of Service for Extended Erlang B
        // Equivalent to: =THE$126
        // In the spreadsheet, parameters match the following cells:
        // dblOfferedTrafficInErlangs - F69
        // dblNumberOfLines - F92
        // dblRecallFactor - F93
        public double GetGOS(double dblTrafficInErlangs, double dblNumberOfLines, double dblRecallFactor)
        {
            double dblGOSProbOfBlocking = 0;
            // A recall factor outside 0 to 0.9 returns 0 without calculating.
            if (dblRecallFactor < 0 || dblRecallFactor > 0.9)
            {
                dblGOSProbOfBlocking = 0;
                return dblGOSProbOfBlocking;
            }
            double dblTrafficIter = dblTrafficInErlangs;
            double dblTOC = 0;
            // Offered traffic is raised by the recalled share of blocked traffic, A(k+1) = A0 +
            // R·B·A(k). This repeats until A(k) − R·B·A(k) reaches 99.99% of the original A0, that
            // is, until one more round would add under about 0.01% of A0. With R = 0 the first
            // pass meets this test, giving plain Erlang B.
            double dblMaxIterAccuracy = 0.9999 * dblTrafficInErlangs;
            for (int i = 0; i < 10000; i++)
            {
                try
                {
                    dblTOC = PFTrafErlangBGOS(dblTrafficInErlangs, dblNumberOfLines);
                }
                catch (Exception)
                {
                    dblGOSProbOfBlocking = 0;
                    return dblGOSProbOfBlocking;
                }
                if (((1 - dblTOC) * dblTrafficInErlangs + (1 - dblRecallFactor) * dblTOC * dblTrafficInErlangs) >= dblMaxIterAccuracy)
                    break;
                // dblTrafficIter keeps the original traffic, while the parameter itself carries
                // the raised value into the next pass.
                dblTrafficInErlangs = dblTrafficIter + dblRecallFactor * dblTOC * dblTrafficInErlangs;
            }
            if (dblTOC > 1)
                dblTOC = 1;
            dblGOSProbOfBlocking = dblTOC;
            return dblGOSProbOfBlocking;
        }

        // Calculates the lines required when provided with Erlangs and EBGOS maximum probability of blocking
        // Equivalent to: =CEILING(IF(OR(F69<=0,F70<=0),"0",THE$133))
        // In the spreadsheet, parameters match the following cells:
        // dblOfferedTrafficInErlangs - F69
        // dblEBGOSMaxProbOfBlocking - F70
        // dblRecallFactor - F93
        public double GetLinesRequired(double dblTrafficInErlangs, double dblEBGOSMaxProbOfBlocking, double dblRecallFactor)
        {
            double dblLinesRequired = 0;
            if (dblTrafficInErlangs <= 0 || dblEBGOSMaxProbOfBlocking <= 0 || dblEBGOSMaxProbOfBlocking > 1)
            {
                dblLinesRequired = 0;
                return dblLinesRequired;
            }
            double dblMaxLines = System.Math.Ceiling(dblTrafficInErlangs) * 3.0;
            double dblMinLines = 0.0;
            double dblLinesTOC = (dblMaxLines - dblMinLines) / 2.0;
            double dblLinesTOC1 = dblLinesTOC + dblMinLines;
            for (int i = 0; i < 10000; i++)
            {
                double dblErlangBGOS = 0;
                try
                {
                    // Same bisection and scan as ErlangB.GetLinesRequired, but on the
                    // recall-adjusted blocking. An out-of-range recall factor makes every
                    // candidate return 0, so the search ends at 0 lines.
                    dblErlangBGOS = this.GetGOS(dblTrafficInErlangs, dblLinesTOC1, dblRecallFactor);
                }
                catch (Exception)
                {
                    dblLinesRequired = 0;
                    return dblLinesRequired;
                }
                if (dblErlangBGOS < dblEBGOSMaxProbOfBlocking)
                {
                    // Is this period close enough to quit?
                    if (dblEBGOSMaxProbOfBlocking - dblErlangBGOS <= 0.000000000000001)
                        break;
                    dblMaxLines = dblLinesTOC1;
                    dblLinesTOC = (dblMaxLines - dblMinLines) / 2.0;
                    dblLinesTOC1 = dblLinesTOC + dblMinLines;
                }
                else
                {
                    // Is this period close enough to quit?
                    if (dblErlangBGOS - dblEBGOSMaxProbOfBlocking <= 0.000000000000001)
                        break;
                    dblMinLines = dblLinesTOC1;
                    dblLinesTOC = (dblMaxLines - dblMinLines) / 2.0;
                    dblLinesTOC1 = dblLinesTOC + dblMinLines;
                }
                dblLinesTOC = dblMaxLines - dblMinLines;
                if (System.Math.Ceiling(dblLinesTOC) <= 5)
                {
                    dblLinesTOC1 = dblMinLines;
                    for (int j = 0; j < 20; j++)
                    {
                        try
                        {
                            dblErlangBGOS = this.GetGOS(dblTrafficInErlangs, dblLinesTOC1, dblRecallFactor);
                        }
                        catch (Exception)
                        {
                            dblLinesRequired = 0;
                            return dblLinesRequired;
                        }
                        if (dblErlangBGOS <= dblEBGOSMaxProbOfBlocking)
                            break;
                        dblLinesTOC1 += 0.5;
                    }
                    break;
                }
            }
            dblLinesRequired = System.Math.Ceiling(dblLinesTOC1);
            return dblLinesRequired;
        }

        // Calculates the busy hour traffic required when provided with number of lines and EBGOS maximum probability of blocking
        // Equivalent to: =IF(OR(F92<=0,F70<=0),"0.000",THE$221)
        // In the spreadsheet, parameters match the following cells:
        // dblEBGOSMaxProbOfBlocking - F70
        // dblNumberOfLines - F92
        // dblRecallFactor - F93
        public double GetBusyHourTraffic(double dblEBGOSMaxProbOfBlocking, double dblNumberOfLines, double dblRecallFactor)
        {
            double dblBHTraffic = 0;
            double dblTrafficIter = 0.1;
            double dblErlangBGOS = 0;
            for (int i = 0; i < 10000; i++)
            {
                dblErlangBGOS = 0;
                try
                {
                    // Steps and backs off as in ErlangB.GetBusyHourTraffic, using the
                    // recall-adjusted blocking.
                    dblErlangBGOS = this.GetGOS(dblTrafficIter, dblNumberOfLines, dblRecallFactor);
                }
                catch (Exception)
                {
                    dblBHTraffic = 0;
                    return dblBHTraffic;
                }
                if (dblErlangBGOS >= dblEBGOSMaxProbOfBlocking)
                    break;
                dblTrafficIter += 0.1;
            }
            dblTrafficIter -= 0.1;
            dblBHTraffic = dblTrafficIter;
            return dblBHTraffic;
        }
    }

    // This class calculates the two-parameter Erlang C Queue calculator
    public class ErlangC : Erlang
    {
        // Calculates the average number of callers in the queue
        // Equivalent to: =THE$15
        // In the spreadsheet, parameters match the following cells:
        // dblOfferedTrafficInErlangs - B15
        // dblAgentsWorking - B7
        // dblAvgTalkTimeInSecs - B5
        public double GetAvgNumberCallersInQueue(double dblTrafficInErlangs, double dblAgentsWorking,
            double dblAvgTalkTimeInSecs)
        {
            double dblAvgNumberInQ = 0;
            // Erlang C assumes fewer erlangs than agents; at or above that load the queue has no
            // steady state and 0 is returned. The talk time is checked but does not enter the
            // formula.
            if (dblTrafficInErlangs >= dblAgentsWorking || dblAvgTalkTimeInSecs <= 0)
            {
                dblAvgNumberInQ = 0;
                return dblAvgNumberInQ;
            }
            double dblProbAgentIsBusyAndCallerMustWait = 0;
            try
            {
                dblProbAgentIsBusyAndCallerMustWait = GetGOS(dblTrafficInErlangs, dblAgentsWorking);
            }
            catch (Exception)
            {
                dblAvgNumberInQ = 0;
                return dblAvgNumberInQ;
            }
            double dblAgents = dblAgentsWorking - dblTrafficInErlangs;
            double dblAgentsInverse = dblTrafficInErlangs / dblAgents;
            // Average queue length is Lq = C·A / (N − A). Example: A = 2 and N = 3 give C = 0.444,
            // so 0.444 × 2 / 1 = 0.889 callers.
            double dblMultiplier = dblProbAgentIsBusyAndCallerMustWait * dblAgentsInverse;
            dblAvgNumberInQ = dblMultiplier;
            return dblAvgNumberInQ;
        }

        // Calculates the agents required to meet a service level defined in seconds
        // If your service level is for example to answer 80% within 20 sec this cell will return
        // the number of agents required, to meet this service
        // Equivalent to: =IF(OR(B25<=0,B24<=0,B24>1),"0",CEILING(THE$34,1))
        // In the spreadsheet, parameters match the following cells:
        // dblOfferedTrafficInErlangs - B15
        // dblAvgTalkTimeInSecs - B5
        // dblProbAnsweredInTSF - B25
        // dblTSFTimeInSeconds - B24
        public double GetAgentsReqdForTSFTime(double dblTrafficInErlangs, double dblAvgTalkTimeInSecs,
            double dblProbAnsweredInTSF, double dblTSFTimeInSeconds)
        {
            double dblAgentsReqd = 0;
            // Invalid targets return 0 agents. The answered-within fraction must lie in (0, 1].
            if (dblTSFTimeInSeconds <= 0 || dblProbAnsweredInTSF <= 0 || dblProbAnsweredInTSF > 1)
            {
                dblAgentsReqd = 0;
                return dblAgentsReqd;
            }
            // The search starts at the traffic rounded up and adds one agent at a time, at most
            // 2000 times. Example: A = 2, talk 180 s, 80% within 20 s. Here 2 agents answer none
            // in time, 3 answer 60% and 4 answer 86%, so 4 is returned.
            double dblAgentsWorking = System.Math.Ceiling(dblTrafficInErlangs);
            for (int i = 0; i < 2000; i++)
            {
                double dblProbDelayBTSF = 0;
                try
                {
                    dblProbDelayBTSF = GetProbDelayComparedToTSFTimeInSecs(dblTrafficInErlangs, dblAgentsWorking, dblAvgTalkTimeInSecs, dblTSFTimeInSeconds);
                }
                catch (Exception)
                {
                    dblAgentsReqd = 0;
                    return dblAgentsReqd;
                }
                double dblProbAnsweredInTSFIter = 1.0 - dblProbDelayBTSF;
                if (dblProbAnsweredInTSFIter >= dblProbAnsweredInTSF)
                    break;
                dblAgentsWorking += 1;
            }
            dblAgentsReqd = dblAgentsWorking;
            return dblAgentsReqd;
        }

        // Calculates the probability of a delay compared to austable service level (TSF) time in seconds
        // If the answer is for example 0.15 it means 15% of all calls will be queued longer then your service level.
        // This means that if you have a Service Measure that says 80% of all calls must be answered within 20 sec, this equation will return the fraction of callers 
        // in the queue taking longer than 20 sec to answer. This fraction is 1-SM*0.01. 
        // Equivalent to: =IF(B15>=B24,1,THE$30)
        // In the spreadsheet, parameters match the following cells:
        // dblOfferedTrafficInErlangs - B15
        // dblAgentsWorking - B24
        // dblAvgTalkTimeInSecs - B5
        // dblTSFTimeInSeconds - B25
        public double GetProbDelayComparedToTSFTimeInSecs(double dblTrafficInErlangs, double dblAgentsWorking,
            double dblAvgTalkTimeInSecs, double dblTSFTimeInSeconds)
        {
            double dblProbOfWaitingMoreThanTSF = 0;
            // With traffic at or above the agent count, every caller is counted as waiting too
            // long.
            if (dblTrafficInErlangs >= dblAgentsWorking)
                return 1;
            double dblProbAgentIsBusyAndCallerMustWait = 0;
            try
            {
                dblProbAgentIsBusyAndCallerMustWait = GetGOS(dblTrafficInErlangs, dblAgentsWorking);
            }
            catch (Exception)
            {
                dblProbOfWaitingMoreThanTSF = 1;
                return dblProbOfWaitingMoreThanTSF;
            }
            double dblAgents = dblAgentsWorking - dblTrafficInErlangs;
            // P(wait > t) = C·e^(−(N−A)·t/T). Example: A = 2, N = 3, T = 180 s and t = 20 s give
            // 0.444 × e^(−0.111) = 0.398.
            double dblMultiplier = System.Math.Exp(-(dblAgents * dblTSFTimeInSeconds) / dblAvgTalkTimeInSecs);
            dblProbAgentIsBusyAndCallerMustWait = dblProbAgentIsBusyAndCallerMustWait * dblMultiplier;
            dblProbOfWaitingMoreThanTSF = dblProbAgentIsBusyAndCallerMustWait;
            return dblProbOfWaitingMoreThanTSF;
        }

        // If you know the acceptable service time in seconds for an average call, how many agents do you need to provide this service?
        // Tells you how many agents are needed to provide the answer time for ALL calls (not just 80%)
        // Equivalent to: =THE$55
        // In the spreadsheet, parameters match the following cells:
        // dblOfferedTrafficInErlangs - B15
        // dblAcceptableAvgDelayInSeconds - B40
        // dblAvgTalkTimeInSecs - B5
        public double GetAgentsReqdAllCalls(double dblTrafficInErlangs, double dblAcceptableAvgDelayInSeconds,
            double dblAvgTalkTimeInSecs)
        {
            double dblAgentsReqdAll = 0;
            // Starts half an agent above the traffic and steps by 0.5, so the result can be
            // fractional; it is not rounded up.
            double dblAgentsWorkingIter = dblTrafficInErlangs - (0.5) + 1;
            double dblAvgDelayInSecsAll = 0;
            for (int i = 0; i < 2000; i++)
            {
                try
                {
                    dblAvgDelayInSecsAll = GetAvgDelayInSecondsForAllCalls(dblTrafficInErlangs, dblAgentsWorkingIter, dblAvgTalkTimeInSecs);
                }
                catch (Exception)
                {
                    // If the delay calculation throws, the current count is returned as the
                    // answer.
                    dblAgentsReqdAll = dblAgentsWorkingIter;
                    return dblAgentsReqdAll;
                }
                if (dblAvgDelayInSecsAll <= dblAcceptableAvgDelayInSeconds)
                    break;
                dblAgentsWorkingIter += (0.5);
            }
            dblAgentsReqdAll = dblAgentsWorkingIter;
            return dblAgentsReqdAll;
        }

        // Calculates the average delay in seconds if you know the acceptable service time in seconds
        // for an average call how many agents do you need to provide this service
        // To check if these number of people are enough you could calculate the average delay
        // in seconds and see that it is below the required service level. This equation 
        // returns the average delay in seconds
        // Equivalent to: =THE$56
        // In the spreadsheet, parameters match the following cells:
        // dblOfferedTrafficInErlangs - B15
        // dblNumberOfLines - B55
        // dblAvgTalkTimeInSecs - B5
        public double GetAvgDelayInSecondsForAllCalls(double dblTrafficInErlangs, double dblNumberOfLines,
            double dblAvgTalkTimeInSecs)
        {
            double dblAvgDelayInSecsAll = 0;
            // Traffic above the line count returns a delay of 0.
            if (dblTrafficInErlangs > dblNumberOfLines)
                return 0;
            double dblProbAgentIsBusyAndCallerMustWait = 0;
            try
            {
                dblProbAgentIsBusyAndCallerMustWait = GetGOS(dblTrafficInErlangs, dblNumberOfLines);
            }
            catch (Exception)
            {
                dblAvgDelayInSecsAll = 0;
                return dblAvgDelayInSecsAll;
            }
            double dblAgents = dblNumberOfLines - dblTrafficInErlangs;
            // Average delay is C·T / (N − A). Example: A = 2, N = 3 and T = 180 s give 0.444 × 180
            // / 1 = 80 s.
            double dblAgentsInverse = dblAvgTalkTimeInSecs / dblAgents;
            dblAvgDelayInSecsAll = (dblProbAgentIsBusyAndCallerMustWait * dblAgentsInverse);
            return dblAvgDelayInSecsAll;
        }

        // Calculates the grade of service for Erlang C (in his book it's the last page of chapter Chapter 2
        // "in practical traffic engineering erlang c is calculated from the equation
        // Equivalent to: =THE$38
        // In the spreadsheet, parameters match the following cells:
        // dblOfferedTrafficInErlangs - B15
        // dblNumberOfLines - B51
        public double GetGOS(double dblTrafficInErlangs, double dblNumberOfLines)
        {
            double dblProbDelay = 0;
            try
            {
                dblProbDelay = PFTrafErlangBGOS(dblTrafficInErlangs, dblNumberOfLines);
            }
            catch (Exception)
            {
                // When Erlang B fails, for traffic below 1e-15, the delay probability is 0.
                dblProbDelay = 0;
                return dblProbDelay;
            }
            double dblEBGOS = dblProbDelay;
            if (dblEBGOS >= 1)
                dblEBGOS = 1;
            double dblErlangPrime = 1 - dblEBGOS;
            double dblRatio = dblTrafficInErlangs / dblNumberOfLines;
            double dblDenominator = 0;
            // Erlang C is derived from Erlang B as C = B / (1 − (1 − B)·A/N). Example: A = 2 and N
            // = 3 give B = 0.2105, so C = 0.2105 / (1 − 0.7895 × 2/3) = 0.444.
            dblDenominator = dblEBGOS / (1 - dblErlangPrime * dblRatio);
            if (dblDenominator > 1)
                dblDenominator = 1;
            dblProbDelay = dblDenominator;
            return dblProbDelay;
        }

        // Calculates the number of agents required for when given a service level based on winning a number of calls in X time.
        // This equation is almost identical to the previous.
        // Rather than look at the service level as a Traffic in Erlangs / Average Talk Time,
        // this method instead allows starting with a number of calls / a time unit
        // Equivalent to: =IF(OR(B25<=0,B26<B24,B24<=0,B24>1),"0",CEILING(THE$36,1))
        // In the spreadsheet, parameters match the following cells:
        // dblOfferedCalls - B25
        // dblOverNumberOfMins - B26
        // dblAvgTalkTimeInSecs - B24
        // dblAvgWrapTime - B28
        // dblProbAnsweredInTSF - B27
        // dblTSFTimeInSeconds - B25
        public double GetAgentsReqdForTSFTimeByCalls(double dblOfferedCalls, double dblOverNumberOfMins,
            double dblAvgTalkTimeInSecs, double dblAvgWrapTime, double dblProbAnsweredInTSF,
            double dblTSFTimeInSeconds)
        {
            // First adjust the number of calls based upon the time. Primarily this converts 15 and 30 minutes
            // to the equivalent number of calls per hour then the calculations are performed based upon calls per hour
            // all other add calls to the talk time. For example
            // 30 minutes / 1 call will equal 60 minutes/2 calls, 15 minutes/1 call equals 60 minutes/4 mins,
            // 30 min / 1 equals 60 minutes / 2 calls, etc.
            if (dblOverNumberOfMins == 15)
                dblOfferedCalls = dblOfferedCalls * 4;
            else if (dblOverNumberOfMins == 30)
                dblOfferedCalls = dblOfferedCalls * 2;
            // Only 15- and 30-minute periods are scaled to hourly counts, and any other period is
            // taken as already hourly. GetErlangs, by contrast, divides by any period.
            double dblAvgTalkTimeAndWrapTimeInSecs = dblAvgTalkTimeInSecs + dblAvgWrapTime;
            if (dblAvgTalkTimeAndWrapTimeInSecs <= 0 || dblOfferedCalls <= 0)
                return 0;
            // Talk plus wrap time is used both for the traffic and as the service time in the wait
            // formula. Example: 100 calls over 30 minutes become 200/h, and 150 s talk plus 30 s
            // wrap give 200 × 180 / 3600 = 10 erlangs.
            double dblTrafficInErlangs = (dblOfferedCalls * dblAvgTalkTimeAndWrapTimeInSecs) / 3600;
            return GetAgentsReqdForTSFTime(dblTrafficInErlangs, dblAvgTalkTimeAndWrapTimeInSecs, dblProbAnsweredInTSF, dblTSFTimeInSeconds);
        }
    }
}
