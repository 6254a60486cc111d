/*
 * Describes one validator outcome: its type, a label, the text, a descriptive label and a list of
 * additional details, each of which can carry the records it refers to. The constructors differ
 * only in how the detail list starts: empty, with one text detail, or as the caller's own list.
 */
using System.Collections.Generic;
using jaltaRen.Validation.HealthCheckValidator.Engine;

namespace jaltaRen.Validation.HealthCheckValidator.ValidationEngine
{
    public class ValidationResult
    {
        public ValidationResultType ResultType { get; private set; }
        public string TestLabel { get; private set; }
        public string Text { get; private set; }
        public string DescriptiveTestLabel { get; set; }
        public List<AdditionalDetail> AdditionalDetails { get; set; }

        /// <summary>
        /// resultOriginator becomes TestLabel and validatorName becomes DescriptiveTestLabel; the
        /// detail list starts empty.
        /// </summary>
        public ValidationResult( ValidationResultType resultType, 
                                 string resultOriginator, 
                                 string resultDescription,
                                 string validatorName )
        {
            AdditionalDetails = new List<AdditionalDetail>();
            ResultType = resultType;
            TestLabel = resultOriginator;
            Text = resultDescription;
            DescriptiveTestLabel = validatorName;
        }

        public ValidationResult( ValidationResultType resultType, 
                                 string resultOriginator, 
                                 string resultDescription,
                                 string validatorName, 
                                 string additionalDetail )
            : this( resultType , resultOriginator , resultDescription , validatorName )
        {
            AdditionalDetails.Add( new AdditionalDetail( additionalDetail ) );
        }

        public ValidationResult( ValidationResultType resultType , 
                                 string resultOriginator , 
                                 string resultDescription ,
                                 string validatorName , 
                                 List<AdditionalDetail> additionalDetails )
            : this( resultType , resultOriginator , resultDescription , validatorName )
        {
            // Replaces the empty list with the caller's instance, so later changes to that list
            // show up here, and a null argument leaves AdditionalDetails null.
            AdditionalDetails = additionalDetails;
        }


        public class AdditionalDetail
        {
            public string Detail { get; set; }
            public List<Record> AssociatedRecords { get; set; }

            public AdditionalDetail( string detail )
            {
                Detail = detail;
                AssociatedRecords = new List<Record>();
            }
            /// <summary>
            /// StreamReporter prints details through this, so each detail line shows only its text;
            /// the records are printed on separate lines.
            /// </summary>
            public override string ToString()
            {
                return Detail;
            }
        }


    }
}
