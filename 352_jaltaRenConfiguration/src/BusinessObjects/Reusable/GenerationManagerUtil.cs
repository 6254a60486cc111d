/*
 * Hands out unused reporting numbers for employees as decimal strings. On first use it builds one
 * GenerationManager<int> with a SequentialReportingGenerator for typeof(Employee). That generator
 * is backed by a ReportingGenerationTracker, which loads all employees, parses their Reporting
 * values to ints and adds the numbers handed out in the last 30 minutes. Each request takes the
 * lowest free number from 0 upward and records it as pending, so later requests skip it until it
 * expires.
 */
using System;
using System.Linq;
using Csla;
using jaltaRen.Framework.Common.Collections;
using System.Collections.Generic;
using jaltaRen.Configuration.BusinessObjects;

namespace jaltaRen.Configuration.BusinessObjects.Reusable
{
    static public class GenerationManagerUtil
    {
        static GenerationManager<int> mReportingGenerationManager;
        static readonly object mReportingGenerationLock = new object();

        static void InitGeneratorIfNotCreated()
        {
            // Lazy setup under a lock, so only one manager and pending tracker are built.
            lock (mReportingGenerationLock)
            {
                if (mReportingGenerationManager == null)
                {
                    mReportingGenerationManager = new GenerationManager<int>();
                    // The getter runs on every GetUsedList call, so each request reloads the full
                    // EmployeeCollection and sees the currently saved employees.
                    var empGenerator = new ReportingGenerationTracker(() =>
                    {
                        var empCollection = new EmployeeCollection().Load();
                        return (empCollection.Select(emp => emp.Reporting).ToIntParsedList());
                    }, mDefaultExpiryPendingExpiryTime);

                    mReportingGenerationManager.AddGenerator(typeof(Employee), new SequentialReportingGenerator(empGenerator));
                }
            }
        }

        /// <summary>
        /// Keeps only strings that parse as int, so "12", "abc", "7" gives [12, 7]; null or empty
        /// entries are skipped the same way.
        /// </summary>
        static List<int> ToIntParsedList(this IEnumerable<string> stringList)
        {
            var convertedInts = new List<int>();
            stringList.ForEach(repString =>
            {
                int convertedInt;
                if (int.TryParse(repString, out convertedInt))
                {
                    convertedInts.Add(convertedInt);
                }
            });
            return convertedInts;
        }

        static TimeSpan mDefaultExpiryPendingExpiryTime = new TimeSpan(0 , 30, 0); 

        static public string GenerateUnusedReporting(this Type type)
        {
            InitGeneratorIfNotCreated();
            // One caller at a time picks a number and holds it as pending, so two callers never
            // get the same one.
            lock (mReportingGenerationLock)
                return mReportingGenerationManager.GenerateNewResource(type).ToString();
        }

        static public string GenerateEmployeeReporting(this Employee employee)
        {
            // The lookup uses the exact runtime type and only Employee is registered, so any other
            // type makes GenerationManager throw.
            return GenerateUnusedReporting(employee.GetType());
        }
    }
}
