/*
 * Collects the error elements from one verification run. It serializes as an ErrorReport root with
 * a Passed attribute and repeated Error elements.
 */
using System.Collections.ObjectModel;
using System.Xml.Serialization;

namespace DeploymentVerificationLibrary.Reporting
{
    [XmlRoot("ErrorReport")]
    public class ErrorReport
    {
        /// <summary>
        /// Used by the verifier for files absent on disk; content mismatches use the literal
        /// Different instead.
        /// </summary>
        public const string cErrorTypeMissing = "Missing";
        [XmlAttribute]
        public bool Passed { get; set; }
        
        [XmlElement("Error")]
        public ObservableCollection<ErrorElement> ErrorElements { get; set; }

        public ErrorReport()
        {
            ErrorElements = new ObservableCollection<ErrorElement>();
        }

        public void AddErrorElement(ErrorElement err)
        {
            ErrorElements.Add(err);
        }
    }
}
