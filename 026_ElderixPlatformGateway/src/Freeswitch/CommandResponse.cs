/*
 * Reduces a raw command or api reply to a success flag and a result string: header lines are
 * skipped by content type, any +OK line marks success, and the other non-empty lines become the
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace Elderix.PlatformGateway.Freeswitch
{
    public class CommandResponse
    {
        public CommandResponse()
        {
        }

        public CommandResponse(string rawData)
        {
            RawData = rawData;

            if (!string.IsNullOrEmpty(rawData))
            {
                // Command replies skip two leading lines and api responses skip five; the
                // command/reply test runs first.
                int skipCount = 0;
                if (rawData.Contains("command/reply"))
                    skipCount = 2;
                else if (rawData.Contains("api/response"))
                    skipCount = 5;

                List<string> results =
                rawData.Split('\n')
                    .Skip(skipCount)
                    .Where(s =>
                              {
                                  bool result = false;
                                  // Runs inside the filter while ToList enumerates, so it sets
                                  // IsSuccess and Result as a side effect and drops the OK line
                                  // itself from the list.
                                  if (s.Contains("+OK") || s.Contains("%2BOK"))
                                  {
                                      IsSuccess = true;
                                      Result = "OK";
                                  }
                                  else if (!string.IsNullOrEmpty(s))
                                      result = true;

                                  return result;
                              }).ToList();

                // Kept lines replace "OK": "+OK\nfoo" with no header gives IsSuccess true and
                // Result "foo".
                if (results.Any())
                    Result = string.Join(Environment.NewLine, results);
            }

        }

        public string RawData { get; set; }
        public string Result { get; set; }
        public bool IsSuccess { get; set; }

        public override string ToString()
        {
            return RawData;
        }
    }
}
