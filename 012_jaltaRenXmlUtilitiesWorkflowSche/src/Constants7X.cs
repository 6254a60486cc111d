/*
 * Holds the 7.X workflow schema constants and the helpers that build 7.X XAML nodes. Namespaces
 * and Values supply prefix/URI pairs and default strings. Properties declares XmlProperty entries:
 * some reuse Constants6X, and some take generator delegates (GenerateBookmark,
 * GenerateActivityAction) that create elements in the owning document. Transformations turns old
 * nodes into new ones: it renames variables across a canvas from a shared mapping file, wraps
 * array children in a generic List element, and wraps an old branch in an ActivityAction.
 * Generators that emit prefixed names register those namespaces on the document first, so the
 * prefixes resolve.
 */
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.BAL.Settings;
using jaltaRen.Xml.Utilities.Workflow.Attributes;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas
{

    static class Constants7X
    {
        /// <summary>
        /// Builds a new prwae:ActivityBookmark element as the Bookmark default. The x, prwae and
        /// prwab namespaces are registered on the owning document first, so that the element prefix
        /// and the TypeArguments value prwab:RoutingActivity can be resolved.
        /// </summary>
        static Func<XmlNode, XmlProcessContext, object> GenerateBookmark = (property, context) =>
        {
            context.GetService<XmlNamespaceService>().RegisterNamespaces(
                new List<PFXmlNamespace>() { Namespaces.x, Namespaces.prwae, Namespaces.prwab }, property.OwnerDocument);

            var bookmark = property.OwnerDocument.CreateElement(Constants7X.Namespaces.prwae.Prefix, "ActivityBookmark", Constants7X.Namespaces.prwae.NamespaceUri);
            bookmark.SetAttribute("TypeArguments", Namespaces.x.NamespaceUri, "prwab:RoutingActivity");
            // Guid.NewGuid gives each call a distinct BookmarkID, so two generated bookmarks do
            // not share one.
            bookmark.SetAttribute("BookmarkID", Guid.NewGuid().ToString());
            bookmark.SetAttribute("BookmarkOptions", "MultipleResume, NonBlocking");

            return bookmark;
        };

        /// <summary>
        /// Creates a blank ActivityAction in the WF4 default namespace with an empty DisplayName.
        /// It has no prefix, so nothing is registered. It is the default for FailureBranch,
        /// SuccessBranch, TimeoutBranch, InvalidBranch, NoMatchBranch, AbandonedBranch and
        /// DestinationBusyBranch.
        /// </summary>
        public static Func<XmlNode, XmlProcessContext, XmlElement> GenerateActivityAction = (property, context) =>
        {
            var resultNode = property.OwnerDocument.CreateElement("ActivityAction", Constants7X.Namespaces.WF4default.NamespaceUri);
            resultNode.SetAttribute("DisplayName", string.Empty);            
            return resultNode;
        };

        /// <summary>
        /// Prefix and URI pairs for 7.X XAML; generators pass them to XmlNamespaceService before
        /// creating prefixed nodes.
        /// </summary>
        public static class Namespaces
        {
            public static PFXmlNamespace x = new PFXmlNamespace("x", "http://schemas.microsoft.com/winfx/2006/xaml");
            public static PFXmlNamespace scg = new PFXmlNamespace("scg", "clr-namespace:System.Collections.Generic;assembly=mscorlib");
            public static PFXmlNamespace sco = new PFXmlNamespace("sco", "clr-namespace:System.Collections.ObjectModel;assembly=mscorlib");

            /// <summary>
            /// Built with the one-argument constructor, so it carries only a URI, and elements in
            /// it are created without a prefix.
            /// </summary>
            public static PFXmlNamespace WF4default = new PFXmlNamespace("http://schemas.microsoft.com/netfx/2009/xaml/activities");
            public static PFXmlNamespace prwae = new PFXmlNamespace("prwae", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Extensions;assembly=jaltaRen.Routing.Workflow.Activities");
            public static PFXmlNamespace prwab = new PFXmlNamespace("prwab", "clr-namespace:jaltaRen.Routing.Workflow.Activities.Base;assembly=jaltaRen.Routing.Workflow.Activities");
        }

        public static class Values
        {
            public static string MediaRecord = "[MediaRecord]";
            public static string DefaultActivityTimeout = "10000";
        }

        public static class Properties
        {
            #region Removed In 7.X
            /// <summary>
            /// 6.X properties listed as removed in 7.X; the entries are the Constants6X fields
            /// themselves.
            /// </summary>
            public static IEnumerable<XmlProperty> RemovedIn7X = new List<XmlProperty>()
            {
                Constants6X.Properties.Name,
                Constants6X.Properties.FriendlyName,
                Constants6X.Properties.Description,
                Constants6X.Properties.Errors,
                Constants6X.Properties.Warnings,
                Constants6X.Properties.HasErrors,
                Constants6X.Properties.HasWarnings,
                Constants6X.Properties.IsDirty
            };
            #endregion

            /// <summary>
            /// Unlike most entries here, it names its own namespace, the 2010 activities
            /// presentation one, and is written as an attribute.
            /// </summary>
            public static XmlProperty AnnotationText = XmlProperty.Generate("Annotation.AnnotationText", "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation", string.Empty, XmlNodeFormat.Attribute);
            /// <summary>
            /// ID and the four audit fields below reuse the 6.X definitions instead of declaring
            /// new ones.
            /// </summary>
            public static XmlProperty ID = Constants6X.Properties.ID;
            /// <summary>
            /// Defaults to XamlConstants.Null and combines the Attribute and UniqueIdentifier flags
            /// with a bitwise OR.
            /// </summary>
            public static XmlProperty SystemName = XmlProperty.Generate("SystemName", XamlConstants.Null, XmlNodeFormat.Attribute | XmlNodeFormat.UniqueIdentifier);
            public static XmlProperty DisplayName = XmlProperty.Generate("DisplayName", string.Empty);
            /// <summary>
            /// Takes the GenerateBookmark delegate as its default instead of a fixed string, and is
            /// written as a parent-qualified element.
            /// </summary>
            public static XmlProperty Bookmark = XmlProperty.Generate("Bookmark", GenerateBookmark, XmlNodeFormat.ParentQualifiedElement);
            public static XmlProperty Type = XmlProperty.Generate("Type", "Voice");
            public static XmlProperty LastModifiedOn = Constants6X.Properties.LastModifiedOn;
            public static XmlProperty CreatedOn = Constants6X.Properties.CreatedOn;
            public static XmlProperty LastModifiedBy = Constants6X.Properties.LastModifiedBy;
            public static XmlProperty CreatedBy = Constants6X.Properties.CreatedBy;
            /// <summary>
            /// false.ToString() yields "False" with a capital F, and that text is the stored
            /// default.
            /// </summary>
            public static XmlProperty EnableValidationRule = XmlProperty.Generate("EnableValidationRule", false.ToString());
            public static XmlProperty Timeout = XmlProperty.Generate("Timeout", Values.DefaultActivityTimeout);
            public static XmlProperty MediaRecord = XmlProperty.Generate("MediaRecord", Values.MediaRecord);
            public static XmlProperty ContinuouslyExecute = XmlProperty.Generate("ContinuouslyExecute", false.ToString());
            public static XmlProperty ChildReportingEnabled = XmlProperty.Generate("ChildReportingEnabled", XamlConstants.Null);

            public static XmlProperty Activities = XmlProperty.Generate("Activities", string.Empty, XmlNodeFormat.ParentQualifiedElement);
            public static XmlProperty ChildBranches = XmlProperty.Generate("ChildBranches", string.Empty, XmlNodeFormat.ParentQualifiedElement);

            /// <summary>
            /// Each branch property here defaults to a blank ActivityAction from
            /// GenerateActivityAction.
            /// </summary>
            public static XmlProperty FailureBranch = XmlProperty.Generate("FailureBranch", GenerateActivityAction, XmlNodeFormat.ParentQualifiedElement);
            public static XmlProperty SuccessBranch = XmlProperty.Generate("SuccessBranch", GenerateActivityAction, XmlNodeFormat.ParentQualifiedElement);
            public static XmlProperty TimeoutBranch = XmlProperty.Generate("TimeoutBranch", GenerateActivityAction, XmlNodeFormat.ParentQualifiedElement);
            public static XmlProperty InvalidBranch = XmlProperty.Generate("InvalidBranch", GenerateActivityAction, XmlNodeFormat.ParentQualifiedElement);
            public static XmlProperty NoMatchBranch = XmlProperty.Generate("NoMatchBranch", GenerateActivityAction, XmlNodeFormat.ParentQualifiedElement);
            public static XmlProperty AbandonedBranch = XmlProperty.Generate("AbandonedBranch", GenerateActivityAction, XmlNodeFormat.ParentQualifiedElement);
            /// <summary>
            /// Parent-qualified like the branches, but it defaults to XamlConstants.Null rather
            /// than an ActivityAction.
            /// </summary>
            public static XmlProperty Condition = XmlProperty.Generate("Condition", XamlConstants.Null, XmlNodeFormat.ParentQualifiedElement);
            public static XmlProperty DestinationBusyBranch = XmlProperty.Generate("DestinationBusyBranch", GenerateActivityAction, XmlNodeFormat.ParentQualifiedElement);
            
            public static XmlProperty IsReportable = XmlProperty.Generate("IsReportable", false.ToString());
            /// <summary>
            /// TimeSpan.FromSeconds(0).ToString() yields "00:00:00", so the default is stored in
            /// TimeSpan text form.
            /// </summary>
            public static XmlProperty ReseizeTimer = XmlProperty.Generate("ReseizeTimer", TimeSpan.FromSeconds(0).ToString());
        }

        public static class Transformations
        {
            /// <summary>
            /// Reads VariableNamesTaken.txt from the shared IVR folder. Each line's first
            /// space-separated word becomes a key, and its second word the value; for example, "a
            /// b" adds a→b, and any later words are ignored. A missing file gives an empty map. A
            /// line with no space throws IndexOutOfRangeException, and a repeated first word throws
            /// ArgumentException. Either is logged, and the map keeps the lines read before it.
            /// </summary>
            internal static IDictionary<string, string> GetVariableDuplicateMapping()
            {
                string fileSourcePath = Path.Combine(jaltaRen.BAL.Settings.Common.IvrNetworkShared, "VariableNamesTaken.txt");
                var variableOriginalNames = new Dictionary<string, string>();
                if (File.Exists(fileSourcePath))
                {
                    try
                    {
                        var fileRead = File.ReadAllLines(Path.Combine(jaltaRen.BAL.Settings.Common.IvrNetworkShared, "VariableNamesTaken.txt")).ToList();
                        foreach (var element in fileRead)
                        {
                            variableOriginalNames.Add(element.Split(' ')[0], element.Split(' ')[1]);
                        }

                        
                    }
                    catch (Exception e)
                    {
                        Logger.Log(e);
                    }
                    
                }

                return variableOriginalNames;
            }

            /// <summary>
            /// Returns a deep copy of the canvas's child nodes, with each mapped variable name
            /// replaced in node values and attributes. Only the clone is edited, so oldCanvas is
            /// unchanged. The returned nodes belong to the detached clone, and the mapping file is
            /// read on every call. A null canvas, or one without children, gives an empty list.
            /// </summary>
            public static IEnumerable<XmlNode> ProcessCanvasChildren(XmlNode oldCanvas)
            {
                if (oldCanvas != null && oldCanvas.HasChildNodes)
                {
                    IEnumerable<XmlNode> allNodes = oldCanvas.CloneNode(true).ChildNodes.OfType<XmlNode>();
                    IDictionary<string, string> variableOriginalNames = GetVariableDuplicateMapping();
                    foreach (XmlNode ivrStage in allNodes)
                    {
                        // Collects all descendant nodes and all attributes of the stage itself
                        // and of its descendant elements.
                        ivrStage.SelectNodes("descendant::node() | descendant-or-self::*/@*").OfType<XmlNode>().ToList()
                            .ForEach(dataNode =>
                        {
                            // Nodes whose Value is null or empty, such as elements, skip this
                            // step.
                            if (!String.IsNullOrEmpty(dataNode.Value))
                            {
                                // String.Replace replaces every occurrence; with the mapping
                                // Var1→Caller, "[Var1]" becomes "[Caller]".
                                foreach (var variableName in variableOriginalNames.Keys)
                                {
                                    if (dataNode.Value.Contains(variableName))
                                    {
                                        dataNode.Value = dataNode.Value.Replace(variableName, variableOriginalNames[variableName]);
                                    }
                                }
                            }
                                // XmlNode.Attributes is null for attributes and text nodes, so
                                // only elements reach this loop, which rewrites their own
                                // attributes.
                                if (dataNode.Attributes != null)
                                {
                                    foreach (XmlAttribute xmlAttribute in dataNode.Attributes.OfType<XmlAttribute>())
                                    {
                                        foreach (var variableName in variableOriginalNames.Keys)
                                        {
                                            if (xmlAttribute.Value.Contains(variableName))
                                            {
                                                xmlAttribute.Value = xmlAttribute.Value.Replace(variableName, variableOriginalNames[variableName]);
                                            }
                                        }
                                    }
                                }
                            }
                        );
                    }
                    return allNodes;
                }

                return new List<XmlNode>();
            }

            /// <summary>
            /// Returns a converter that copies a node's children into a new scg:List, with
            /// ElementTypeName as its x:TypeArguments. scg is registered first so the List prefix
            /// resolves. The type's prefix comes from the document's namespace lookup. For example,
            /// Name "Foo" in a namespace bound to "p" gives "p:Foo", and with no binding just
            /// "Foo".
            /// </summary>
            public static Func<XmlNode, XmlProcessContext, XmlNode> ArrayToList(XmlQualifiedName ElementTypeName)
            {
                return (array, context) =>
                {
                    var nsService = context.GetService<XmlNamespaceService>();
                    nsService.RegisterNamespaces(new List<PFXmlNamespace>() { Namespaces.scg }, array.OwnerDocument);

                    var list = array.OwnerDocument.CreateElement(Namespaces.scg.Prefix, "List", Namespaces.scg.NamespaceUri);

                    var namespacePrefix = nsService[array.OwnerDocument].LookupPrefix(ElementTypeName.Namespace);
                    var fullName = String.IsNullOrEmpty(namespacePrefix) ? ElementTypeName.Name : String.Format("{0}:{1}", namespacePrefix, ElementTypeName.Name);
                    list.SetAttribute("TypeArguments", Namespaces.x.NamespaceUri, fullName);

                    foreach (XmlNode element in array.ChildNodes)
                    {
                        // Deep clones are appended, so the source array keeps its children.
                        list.AppendChild(element.CloneNode(true));
                    }

                    return list;
                };
            }

            /// <summary>
            /// Uses the CLR short name and CLR namespace string; for example, System.String gives
            /// Name "String" and Namespace "System".
            /// </summary>
            public static Func<XmlNode, XmlProcessContext, XmlNode> ArrayToList<T>()
            {
                return ArrayToList(new XmlQualifiedName(typeof(T).Name, typeof(T).Namespace));
            }

            /// <summary>
            /// Wraps a deep clone of the old branch in a WF4 ActivityAction, whose DisplayName is
            /// read from the old branch through the 6.X FriendlyName property.
            /// </summary>
            public static Func<XmlNode, XmlProcessContext, XmlNode> BranchToActivityAction = (oldBranch, context) =>
            {
                var newBranch = oldBranch.OwnerDocument.CreateElement("ActivityAction", Namespaces.WF4default.NamespaceUri);
                newBranch.SetAttribute("DisplayName", Constants6X.Properties.FriendlyName[oldBranch].Value);
                newBranch.AppendChild(oldBranch.CloneNode(true));
                return newBranch;
            };
        }
    }
}
