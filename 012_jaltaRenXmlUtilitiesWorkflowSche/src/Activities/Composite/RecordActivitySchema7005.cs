namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Composite
{
    using jaltaRen.Xml.Utilities.Workflow.Attributes;
    using jaltaRen.Xml.Utilities.Workflow.Base;
    using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml;

    [PFXmlVersion("7.0.0.5")]
    [PFXmlName("RecordActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class RecordActivitySchema7005 : RecordActivitySchema6000
    {
        /// <summary>
        /// The shared 7.X properties come from Constants7X, so other 7.X schemas in this document
        /// use the same instances.
        /// </summary>
        public static XmlProperty SystemName = Constants7X.Properties.SystemName;
        public static XmlProperty DisplayName = Constants7X.Properties.DisplayName;
        public static XmlProperty Bookmark = Constants7X.Properties.Bookmark;
        public static XmlProperty MediaRecord = Constants7X.Properties.MediaRecord;
        public static XmlProperty RecordingOutputFilename = XmlProperty.Generate("RecordingOutputFilename", @"");
        public static XmlProperty AppendTimestampToOutputFilename = XmlProperty.Generate("AppendTimestampToOutputFilename", false.ToString());
        public static XmlProperty TerminatingDigit = XmlProperty.Generate("TerminatingDigit", "ONE");
        public static XmlProperty RecordingConfirmationPromptRefId = XmlProperty.Generate("RecordingConfirmationPromptRefId", @"2182E023-5B31-4825-AEA5-74F96E2BCBA2");
        public static XmlProperty ChildReportingEnabled = Constants7X.Properties.ChildReportingEnabled;
        /// <summary>
        /// The three branch properties use XmlNodeFormat.ParentQualifiedElement, and PreProcess
        /// appends a template to each of them.
        /// </summary>
        public static XmlProperty SaveBranch = XmlProperty.Generate("SaveBranch", "", XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty DiscardBranch = XmlProperty.Generate("DiscardBranch", "", XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty ReviewBranch = XmlProperty.Generate("ReviewBranch", "", XmlNodeFormat.ParentQualifiedElement);
        public static XmlProperty AnnotationText = Constants7X.Properties.AnnotationText;

        /// <summary>
        /// Removal runs before Add and Update, so the 6.X properties that are gone in 7.X are
        /// dropped before the new properties and mappings are registered.
        /// </summary>
        public RecordActivitySchema7005()
            : base()
        {
            // Remove previous properties
            this.Remove<RecordActivitySchema7005>(XmlProperty.GetStaticXmlProperties<RecordActivitySchema6000>(this)
                .Where((xp) => Constants7X.Properties.RemovedIn7X.Contains(xp)));

            // These three properties are removed by hand because they are not in RemovedIn7X but
            // have new names below.
            this.Remove<RecordActivitySchema7005>(RecordActivitySchema6000.AppendDateTimeStampToOutputPromptName);
            this.Remove<RecordActivitySchema7005>(RecordActivitySchema6000.RecordingOutputPromptName);
            this.Remove<RecordActivitySchema7005>(RecordActivitySchema6000.ReturnCode);
            
            // Add New Properties
            this.Add<RecordActivitySchema7005>();

            // Mapped properties
            this.Update<RecordActivitySchema7005>(RecordActivitySchema6000.ID, RecordActivitySchema6000.ID, Transformations.PassThroughValue);
            // The new property comes first and its 6.X source second, so the 6.X Name value fills
            // SystemName and FriendlyName fills DisplayName.
            this.Update<RecordActivitySchema7005>(RecordActivitySchema7005.SystemName, RecordActivitySchema6000.Name, Transformations.PassThroughValue);
            this.Update<RecordActivitySchema7005>(RecordActivitySchema7005.DisplayName, RecordActivitySchema6000.FriendlyName, Transformations.PassThroughValue);
            this.Update<RecordActivitySchema7005>(RecordActivitySchema6000.Timeout, RecordActivitySchema6000.Timeout, Transformations.PassThroughValue);
            // The lambda divides by 1000 with integer division, so the default 2000 gives 2 and
            // 2500 also gives 2.
            this.Update<RecordActivitySchema7005>(RecordActivitySchema6000.RecordingTimeout, RecordActivitySchema6000.RecordingTimeout, Transformations.PassThroughInt(120, (i) => i / 1000));
            this.Update<RecordActivitySchema7005>(RecordActivitySchema6000.LastModifiedOn, RecordActivitySchema6000.LastModifiedOn, Transformations.PassThroughValue);
            this.Update<RecordActivitySchema7005>(RecordActivitySchema6000.LastModifiedBy, RecordActivitySchema6000.LastModifiedBy, Transformations.PassThroughValue);
            this.Update<RecordActivitySchema7005>(RecordActivitySchema6000.CreatedOn, RecordActivitySchema6000.CreatedOn, Transformations.PassThroughValue);
            this.Update<RecordActivitySchema7005>(RecordActivitySchema6000.CreatedBy, RecordActivitySchema6000.CreatedBy, Transformations.PassThroughValue);
            this.Update<RecordActivitySchema7005>(RecordActivitySchema6000.RecordingInstructionPromptRefId, RecordActivitySchema6000.RecordingInstructionPromptRefId, Transformations.PassThroughValue);
            // The 6.X output prompt name and its timestamp flag are carried into the renamed
            // filename properties.
            this.Update<RecordActivitySchema7005>(RecordingOutputFilename, RecordActivitySchema6000.RecordingOutputPromptName, Transformations.PassThroughValue);
            this.Update<RecordActivitySchema7005>(AppendTimestampToOutputFilename, RecordActivitySchema6000.AppendDateTimeStampToOutputPromptName, Transformations.PassThroughBool(true));
        }

        /// <summary>
        /// Union joins the base children with the bookmark and the three branch nodes and drops any
        /// node that appears twice, so each is processed only once.
        /// </summary>
        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            return base.ChildrenToProcess(converted, context).Union(new List<XmlNode> 
            { 
                Bookmark[converted],
                SaveBranch[converted],
                DiscardBranch[converted],
                ReviewBranch[converted]
            });
        }

        public override bool IsMatch(XmlNode node)
        {
            int intValue;
            return base.IsMatch(node) && RecordActivitySchema6000.RecordingTimeout[node] != null && int.TryParse(RecordActivitySchema6000.RecordingTimeout[node].Value, out intValue);
        }

        public override void PreProcess(XmlNode processed, XmlNode original, XmlProcessContext context)
        {
            // All three branches are built from templates that the templating service in the
            // context creates.
            XmlTemplatingService templatingService = context.GetService<XmlTemplatingService>();
            XmlElement templateNode = templatingService[XmlTemplatingService.Record_DiscardBranch7000].GenerateTemplate(processed.OwnerDocument);
            // Single throws unless exactly one child element ends with each expected name. A
            // template without that chain stops the conversion here instead of writing the
            // bookmark to the wrong element.
            templateNode
                .ChildNodes.OfType<XmlElement>()                    //Branches
                .Single((e) => e.LocalName.EndsWith("BranchPattern"))   //BranchPattern
                .ChildNodes.OfType<XmlElement>()                    //Activities
                .Single((e) => e.LocalName.EndsWith("Activities"))
                .ChildNodes.OfType<XmlElement>()                    //GoToActivity
                .Single((e) => e.LocalName.EndsWith("GoToActivity"))
                .ChildNodes.OfType<XmlElement>()                    //TargetActivity
                .Single((e) => e.LocalName.EndsWith("TargetActivity"))
                .ChildNodes.OfType<XmlElement>()                    //ActivityBookmark
                .Single((e) => e.LocalName.EndsWith("ActivityBookmark"))
                .Attributes["BookmarkID"].Value =
                    Bookmark[processed].FirstChild.Attributes["BookmarkID"].Value;

            // The discard branch gets the edited template, so its GoToActivity targets this
            // activity's own bookmark.
            DiscardBranch[processed].AppendChild(templateNode);

            // The save and review branch templates are appended without changes.
            SaveBranch[processed].AppendChild(templatingService[XmlTemplatingService.Record_SaveBranch7000].GenerateTemplate(processed.OwnerDocument));
            ReviewBranch[processed].AppendChild(templatingService[XmlTemplatingService.Record_ReviewBranch7000].GenerateTemplate(processed.OwnerDocument));
        }
    }

    /// <summary>
    /// Helpers that convert between System.Xml nodes and System.Xml.Linq elements by writing or
    /// reading through an XmlWriter or XmlReader.
    /// </summary>
    public static class MyExtensions
    {
        /// <summary>
        /// The using block closes the writer before Root is read, and XDocument only holds the
        /// written content once its writer is closed.
        /// </summary>
        public static System.Xml.Linq.XElement GetXElement(this System.Xml.XmlNode node)
        {
            System.Xml.Linq.XDocument xDoc = new System.Xml.Linq.XDocument();
            using (System.Xml.XmlWriter xmlWriter = xDoc.CreateWriter())
                node.WriteTo(xmlWriter);
            return xDoc.Root;
        }

        /// <summary>
        /// Loads the element into a new XmlDocument and returns that document. The copy is not part
        /// of any existing document, so the caller must import it before adding it to another tree.
        /// </summary>
        public static System.Xml.XmlNode GetXmlNode(this System.Xml.Linq.XElement element)
        {
            using (System.Xml.XmlReader xmlReader = element.CreateReader())
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(xmlReader);
                return doc;
            }
        }

        /// <summary>
        /// Does the same as GetXmlNode but keeps the XmlDocument type, so callers can reach
        /// DocumentElement without a cast.
        /// </summary>
        public static System.Xml.XmlDocument GetXmlDoc(this System.Xml.Linq.XElement element)
        {
            using (System.Xml.XmlReader xmlReader = element.CreateReader())
            {
                System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
                doc.Load(xmlReader);
                return doc;
            }
        }

    }
}
