/*
 * Holds a reporting number, an optional group name and the record it came from, so a validator can
 * deduplicate and sort on the strings and still attach the source record to a reported detail.
 */
using jaltaRen.Validation.HealthCheckValidator.Engine;

namespace jaltaRen.Validation.Validators
{
    // A class used by validators to associate Reporting Numbers with a particular Record!

    class ReportingNumberAndRelatedRecord
    {
        private string reporting;
        public string Reporting
        {
            get { return reporting; }
            set { reporting = value; }
        }

        private string group;
        public string Group
        {
            get { return group; }
            set { group = value; }
        }

        private Record relatedRecord;
        public Record RelatedRecord
        {
            get { return relatedRecord; }
            set { relatedRecord = value; }
        }

        /// <summary>
        /// Group stays null here, so only lists built with the three-argument constructor are safe
        /// for sorts that compare Group.
        /// </summary>
        public ReportingNumberAndRelatedRecord(string reporting, Record record)
        {
            this.Reporting = reporting;
            this.RelatedRecord = record;
        }

        public ReportingNumberAndRelatedRecord(string reporting, string group, Record record)
        {
            this.Reporting = reporting;
            this.Group = group;
            this.RelatedRecord = record;
        }
    }
}
