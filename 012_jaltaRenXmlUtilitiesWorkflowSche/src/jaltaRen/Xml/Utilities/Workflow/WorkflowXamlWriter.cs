using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xaml;
using System.Runtime.CompilerServices;

namespace jaltaRen.Xml.Utilities.Workflow
{
    /// <summary>
    /// Custom XamlXmlWriter that ignores specific namespaces. 
    /// </summary>
    public class WorkflowXamlWriter : XamlXmlWriter
    {
        /// <summary>
        /// The String for the AlternateContent Ignorable Namespace Alias
        /// </summary>
        public static string IgnorableAlias = "pfIgnorable";
        /// <summary>
        /// The Ignorable NamespaceDeclaration
        /// </summary>
        public static NamespaceDeclaration IgnorableNamespace = new NamespaceDeclaration("http://schemas.openxmlformats.org/markup-compatibility/2006", IgnorableAlias);
        /// <summary>
        /// The Ignorable XamlDirective {http://schemas.openxmlformats.org/markup-compatibility/2006}Ignorable
        /// </summary>
        public static XamlDirective IgnorableDirective = new XamlDirective("http://schemas.openxmlformats.org/markup-compatibility/2006", "Ignorable");
        /// <summary>
        /// List of Namespaces to include in the Ignorable Directive.
        /// </summary>
        public static List<string> IgnoredNamespaces = new List<string>
        { "http://schemas.microsoft.com/netfx/2009/xaml/activities/presentation", 
          "http://schemas.microsoft.com/netfx/2010/xaml/activities/presentation" };

        /// <summary>
        /// Never assigned in this class.
        /// </summary>
        private HashSet<NamespaceDeclaration> mIgnorableNamespaces;
        //
        // collection of namespaces that were encountered during original wf xaml parsing
        private HashSet<NamespaceDeclaration> mAllNamespaces;
        // Ignorable Directive has been written
        private bool mObjectWritten = false;
        //vars for flagging Ignorable Namespaces and save the prefixes to build the list
        private bool mHasDesignNamespace = false;
        /// <summary>
        /// Prefixes are collected in declaration order and joined with spaces for the Ignorable
        /// value.
        /// </summary>
        private List<string> mDesignNamespacePrefix = new List<string>();

        public WorkflowXamlWriter(System.Xml.XmlWriter xmlWriter, XamlSchemaContext schemaContext)
            : base(xmlWriter, schemaContext)
        {
            mAllNamespaces = new HashSet<NamespaceDeclaration>();
        }

        /// <summary>
        /// This Override saves the Namespace Declarations and the prefixes
        /// of the ignored namespaces.
        /// </summary>
        /// <param name="namespaceDeclaration"></param>
        public override void WriteNamespace(NamespaceDeclaration namespaceDeclaration)
        {
            //
            //  This method build a collection of all the namespaces that were encountered
            //  during the original parsing. It saves the xmlns declarations used during the
            //  actual serialization from xaml below the activity.
            //
            if (!mObjectWritten)
            {
                mAllNamespaces.Add(namespaceDeclaration);

                //This saves the Namespace Prefix for later use.
                if (IgnoredNamespaces.Contains(namespaceDeclaration.Namespace))
                {
                    mHasDesignNamespace = true;
                    mDesignNamespacePrefix.Add(namespaceDeclaration.Prefix);
                }
            }

            base.WriteNamespace(namespaceDeclaration);
        }

        /// <summary>
        /// This Override adds the pfIgnorable namespaces if they exist, then
        /// adds the Ignorable Directive below the start object.
        /// 
        /// NOTE : The Ignorable Directive is added once only!!!!
        /// </summary>
        /// <param name="type"></param>
        public override void WriteStartObject(XamlType type)
        {
            //This will add the ignorable namespaces if they exist.
            if (!mObjectWritten && mHasDesignNamespace)
            {
                // The compatibility namespace must be declared before the root object starts,
                // because namespace declarations attach to the next object written.
                WriteNamespace(IgnorableNamespace);
            }

            base.WriteStartObject(type);

            if (!mObjectWritten && mHasDesignNamespace)
            {
                //
                // set the Ignorable property to the prefixes of the
                // design namespaces declared in the original workflow
                WriteStartMember(IgnorableDirective);
                // With prefixes d and sap this writes "d sap ", including a trailing space.
                WriteValue(GetNamespacePrefix(mDesignNamespacePrefix));
                WriteEndMember();
                // Set only after the directive is written, so the root gets it once and later
                // objects and namespaces are left alone.
                mObjectWritten = true;
            }
        }


        //This method Formats and returns a string of NS Prefixes for assignment to the Ignorable directive value.
        private static string GetNamespacePrefix(List<string> Prefixes)
        {
            StringBuilder sb = new StringBuilder();
            Prefixes.ForEach(p => sb.Append(p + " "));
            return sb.ToString();
        }
    }
}
