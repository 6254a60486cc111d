/*
 * Describes the 7.X swap-prompt activity and how 6.X swap-prompt properties convert into it. After
 * the 6.X constructor runs, this constructor removes the properties 7.X lacks, including the four
 * ID and name properties, adds its own, and maps each 7.X property from a 6.X source. SourcePrompt
 * and TargetPrompt each merge an ID and a name into one GUID string. A valid non-empty ID is kept;
 * otherwise the name is looked up in the Prompts table of the BackupRestoreDataService taken from
 * the context.
 */
using jaltaRen.Xml.Utilities.Workflow.Attributes;
using jaltaRen.Xml.Utilities.Workflow.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton
{
    [PFXmlVersion("7.X")]
    [PFXmlName("SwapPromptActivity", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]

    [PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml")]
    [PFXmlNamespace("prwais", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Inbound.StaticBranch;assembly=jaltaRen.Routing.Workflow.Activities")]
    [PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities")]
    public class SwapPromptActivitySchema7000 : jaltaRen.Xml.Utilities.Workflow.Schemas.Activities.Singleton.SwapPromptActivitySchema6000
    {
        public static new readonly XmlProperty SystemName;
        public static new readonly XmlProperty DisplayName;
        public static new readonly XmlProperty Bookmark;
        public static new readonly XmlProperty MediaRecord;
        public static new readonly XmlProperty Timeout;
        public static readonly XmlProperty SourcePrompt;
        public static readonly XmlProperty TargetPrompt;
        public static new readonly XmlProperty AnnotationText;

        static SwapPromptActivitySchema7000()
        {
            SystemName = Constants7X.Properties.SystemName;
            DisplayName = Constants7X.Properties.DisplayName;
            Bookmark = Constants7X.Properties.Bookmark;
            MediaRecord = Constants7X.Properties.MediaRecord;
            Timeout = Constants7X.Properties.Timeout;
            SourcePrompt = XmlProperty.Generate("SourcePrompt", Guid.Empty.ToString());
            TargetPrompt = XmlProperty.Generate("TargetPrompt", Guid.Empty.ToString());
            AnnotationText = Constants7X.Properties.AnnotationText;
        }

        /// <summary>
        /// An ID in braces or in upper case parses and is returned as Guid.ToString() gives it:
        /// lower case, hyphenated, without braces. An empty or unparsable value, or Guid.Empty
        /// itself, falls through to the name lookup.
        /// </summary>
        protected static string Convert_SourcePrompt_Reference(string oldvalue, XmlConversionContext context)
        {

            Guid Temp;
            if (Guid.TryParse(oldvalue, out Temp) && Temp != Guid.Empty)
                return Temp.ToString();

            // Reads the name from the node currently being converted. If that node has no
            // SourcePromptName, the result is the string form of Guid.Empty.
            if (SourcePromptName[context.CurrentNode] != null)
                return Get_Prompt_Reference(SourcePromptName[context.CurrentNode].Value, context);

            return Guid.Empty.ToString();
        }


        /// <summary>
        /// Follows the same rules as the source converter, but uses TargetPromptName for the name
        /// lookup.
        /// </summary>
        protected static string Convert_TargetPrompt_Reference(string oldvalue, XmlConversionContext context)
        {

            Guid Temp;
            if (Guid.TryParse(oldvalue, out Temp) && Temp != Guid.Empty)
                return Temp.ToString();

            if (TargetPromptName[context.CurrentNode] != null)
                return Get_Prompt_Reference(TargetPromptName[context.CurrentNode].Value, context);

            return Guid.Empty.ToString();
        }


        /// <summary>
        /// Returns the Pkey of the first Prompts row whose Name equals name with ordinal,
        /// case-sensitive comparison, or the Guid.Empty string if no row matches. Pkey is returned
        /// as text and never parsed. The rows are scanned twice, once by Any and again by First.
        /// </summary>
        protected static string Get_Prompt_Reference(string name, XmlConversionContext context)
        {
            jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices.BackupRestoreDataService bs = context.GetService<jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices.BackupRestoreDataService>();

            if (bs.Prompts.Rows.OfType<System.Data.DataRow>().Any(dr => dr["Name"].ToString() == name))
            {
                return bs.Prompts.Rows.OfType<System.Data.DataRow>().First(dr => dr["Name"].ToString() == name)["Pkey"].ToString();
            }
            else
            {
                return Guid.Empty.ToString();
            }
        }


        public SwapPromptActivitySchema7000()
            : base()
        {
            // The two RefId properties stay the sources for the Update calls below even after
            // removal, and the converters read the names from the current node.
            Remove<SwapPromptActivitySchema7000>((from xp in XmlProperty.GetStaticXmlProperties<SwapPromptActivitySchema6000>(this) where Constants7X.Properties.RemovedIn7X.Contains<XmlProperty>(xp) select xp));
            Remove<SwapPromptActivitySchema7000>(new XmlProperty[] { SourcePromptRefId });
            Remove<SwapPromptActivitySchema7000>(new XmlProperty[] { TargetPromptRefId });
            Remove<SwapPromptActivitySchema7000>(new XmlProperty[] { SourcePromptName });
            Remove<SwapPromptActivitySchema7000>(new XmlProperty[] { TargetPromptName });
            Add<SwapPromptActivitySchema7000>();
            Update<SwapPromptActivitySchema7000>(ID, ID, Transformations.PassThroughValue);
            Update<SwapPromptActivitySchema7000>(SystemName, Name, Transformations.PassThroughValue);
            Update<SwapPromptActivitySchema7000>(DisplayName, FriendlyName, Transformations.PassThroughValue);
            Update<SwapPromptActivitySchema7000>(Timeout, Timeout, Transformations.PassThroughValue);
            Update<SwapPromptActivitySchema7000>(LastModifiedOn, LastModifiedOn, Transformations.PassThroughValue);
            Update<SwapPromptActivitySchema7000>(LastModifiedBy, LastModifiedBy, Transformations.PassThroughValue);
            Update<SwapPromptActivitySchema7000>(CreatedOn, CreatedOn, Transformations.PassThroughValue);
            Update<SwapPromptActivitySchema7000>(CreatedBy, CreatedBy, Transformations.PassThroughValue);
            // Each converter gets the old RefId value and the context; the name is used only when
            // that value is not a usable GUID.
            Update<SwapPromptActivitySchema7000>(SourcePrompt, SourcePromptRefId, Convert_SourcePrompt_Reference);
            Update<SwapPromptActivitySchema7000>(TargetPrompt, TargetPromptRefId, Convert_TargetPrompt_Reference);

        }

        public override IEnumerable<XmlNode> ChildrenToProcess(XmlNode converted, XmlProcessContext context)
        {
            // Only the Bookmark node is added to the base set; Union keeps each node once.
            return base.ChildrenToProcess(converted, context).Union(
                new List<XmlNode> { Bookmark[converted] }
                );
        }
    }
}
