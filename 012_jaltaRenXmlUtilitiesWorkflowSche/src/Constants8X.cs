/*
 * Holds 8.X conversion data: a map from workflow type names to shorter names, and node transforms.
 * Each transform has the same (old node, new node, context) shape and returns either a node, null
 * or a list of nodes. The two reference transforms use the XamlXReferenceService to follow an
 * x:Reference from the referring element to its target. The third flattens the parameter children
 * of a node.
 */
using jaltaRen.Xml.Utilities.Workflow.Base;
using jaltaRen.Xml.Utilities.Workflow.Base.ConversionServices;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace jaltaRen.Xml.Utilities.Workflow.Schemas
{
    public static class Constants8X
    {
        #region Maps
        /// <summary>
        /// Every key but one just drops the "VoiceLync" prefix; "VoiceLyncInbound" maps to "Voice",
        /// not "Inbound".
        /// </summary>
        public static Dictionary<string, string> WorkflowTypeMap = new Dictionary<string, string>()
        {
            { "VoiceLyncOutbound", "Outbound" },
            { "VoiceLyncManagement", "Management" },
            { "VoiceLyncRad", "Rad" },
            { "VoiceLyncResponse", "Response" },
            { "VoiceLyncCallbackInbound", "CallbackInbound" },
            { "VoiceLyncInbound", "Voice" }
        };

        public static class Transformations 
        {
            public static Func<XmlNode, XmlNode, XmlConversionContext, object> BookmarkReferenceTransform = (oldNode, newNode, context) =>
            {
                var service = context.GetService<XamlXReferenceService>();
                // The new node's parent must already carry an ID that parses as a Guid, or the
                // Guid constructor throws before any lookup.
                Guid guid = new Guid(Constants6X.Properties.ID[newNode.ParentNode].Value.ToString());
                var refer = service.Referenced<Guid>(guid) as XmlElement;

                if (refer != null && refer.HasAttribute("Bookmark"))
                {
                    // The Bookmark value is compared against XamlConstants.Null before any parsing
                    // is attempted.
                    var oldID = refer.Attributes["Bookmark"].Value;

                    if (oldID == XamlConstants.Null)
                    {
                        return null;
                    }
                        
                    // Keeps the last space-separated token without "}", so "{x:Reference
                    // __ReferenceID3}" becomes "__ReferenceID3", the key for the string lookup.
                    oldID = oldID.Split(' ').Last().Replace("}", "");

                    var node = service.Referenced<string>(oldID);

                    if (node != null)
                        return context.CurrentDocument.ImportNode(node, true);
                    else
                        throw new NullReferenceException(String.Format("x:Reference '{0}' on Bookmark was not found in XML", oldID));
                }
                else
                {
                    if(!oldNode.HasChildNodes)
                    {
                        return null;
                    } 
                    else
                    {
                        // Without a Bookmark reference, the first child of the old node is
                        // deep-cloned, and null is returned if there are no children.
                        return oldNode.FirstChild.CloneNode(true);
                    }
                }
            };

            public static Func<XmlNode, XmlNode, XmlConversionContext, object> TargetReferenceTransform = (oldNode, newNode, context) =>
            {
                var service = context.GetService<XamlXReferenceService>();
                // Mirrors BookmarkReferenceTransform, but it reads the TargetActivity attribute
                // and reports "Target" in its error.
                Guid guid = new Guid(Constants6X.Properties.ID[newNode.ParentNode].Value.ToString());
                var refer = service.Referenced<Guid>(guid) as XmlElement;

                if (refer != null && refer.HasAttribute("TargetActivity"))
                {
                    var oldID = refer.Attributes["TargetActivity"].Value;


                    if (oldID == XamlConstants.Null)
                    {
                        return null;
                    }

                    oldID = oldID.Split(' ').Last().Replace("}", "");

                    var node = service.Referenced<string>(oldID);

                    if (node != null)
                        return context.CurrentDocument.ImportNode(node, true);
                    else
                        throw new NullReferenceException(String.Format("x:Reference '{0}' on Target was not found in XML", oldID));
                }
                else
                {
                    if(!oldNode.HasChildNodes)
                    {
                        return null;
                    }
                    else
                    {
                        return oldNode.FirstChild.CloneNode(true);
                    }
                }
            };

            public static Func<XmlNode, XmlNode, XmlConversionContext, object> ExecuteProcessPersisitedMapParam = (oldNode, newNode, context) =>
            {
                if(oldNode.HasChildNodes)
                {
                    List<XmlNode> list = new List<XmlNode>();

                    XmlNode testNode = oldNode;
                    // If the first child is not already a parameter or mapping element, it is
                    // treated as a wrapper and its children are read instead.
                    if (testNode.FirstChild.LocalName != "ExecutionInputParameter" && testNode.FirstChild.LocalName != "ExecutionOutputMapping")
                        testNode = testNode.FirstChild;
                    
                    // Only element children are taken, so text and whitespace nodes are dropped.
                    foreach (XmlElement child in testNode.ChildNodes.OfType<XmlElement>())
                    {
                        var clone = context.CurrentDocument.ImportNode(child, true);
                        var typeArgs = clone.Attributes["x:TypeArguments"];
                        if (typeArgs != null)
                        {
                            // Renames only the prefix inside the type argument text, so it relies
                            // on the output document mapping mrwae1.
                            typeArgs.Value = typeArgs.Value.Replace("prwae1:", "mrwae1:");
                            typeArgs.Value = typeArgs.Value.Replace("prwae1:", "mrwae1:");
                        }
                        list.Add(clone);
                    }

                    return list;
                } 
                else return new List<XmlNode>();
            };
        #endregion
        }
    }
}
