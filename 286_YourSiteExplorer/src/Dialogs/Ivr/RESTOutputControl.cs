/*
 * Runs a REST web service process using its parameters' test values, shows the returned XML as a
 * tree, and lets the user pick a node as the value to extract. LoadControl fills the tree.
 * Selecting a node records its name and parent name on the process and enables OK. OK reparses the
 * same test XML, asks the REST invoker for the results and raises ResultsApplied with them.
 * Process is shared state: the invoker, the selection handler and the OK handler all go through
 * it.
 */
using Elderix.Routing.Workflow.Activities.Execution;
using Elderix.Routing.Workflow.Activities.Execution.ExecuteProcessChildren;
using jaltaRen.Framework.Common.Logging;
using Syncfusion.Windows.Forms.Tools;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using jaltaRen.Common;
using Elderix.Routing.Workflow.Common.Media;

namespace YourSiteExplorer.Dialogs.Ivr
{
    public partial class RESTOutputControl : UserControl
    {
        public event EventHandler<RESTResultEventArgs> ResultsApplied;
        public ExecutionResult Result { get; private set; }
        /// <summary>
        /// Null when no process has been set, as with the parameterless constructor before
        /// LoadControl runs.
        /// </summary>
        protected WebServiceRest WebServiceREST
        {
            get
            {
                if (Process != null)
                {
                    return Process.WebServiceInvokerRest;
                }
                else
                {
                    return null;
                }
            }
        }

        public ExecuteProcessWebService Process { get; private set; }
        public XmlDocument TestResult { get; private set; }

        public RESTOutputControl() : this(null)
        {

        }
        
        public RESTOutputControl(ExecuteProcessWebService process)
        {
            InitializeComponent();
            Process = process;
        }

        public void LoadControl(ExecuteProcessWebService process, bool useTestValue)
        {
            try
            {

                Process = process;

                xmlOutput.Nodes.Clear();

                Dictionary<ExecutionInputParameter, object> inputparameters = new Dictionary<ExecutionInputParameter, object>();

                // Each input parameter is keyed to its own TestValue. Dictionary.Add throws on a
                // key already present, and the catch below only logs that.
                foreach (ExecutionInputParameter parameter in ((ExecuteProcess)process).InputParameters.ToList())
                {
                    inputparameters.Add(parameter, parameter.TestValue);
                }


                Dictionary<ExecutionInputParameter, object> headers = new Dictionary<ExecutionInputParameter, object>();
   
                foreach (ExecutionInputParameter header in ((ExecuteProcess)process).Headers.ToList())
                {
                    headers.Add(header, header.TestValue);
                }
                // The test call is made as an HTTP GET with a new, empty media record.
                TestResult = WebServiceREST.LoadXml(process, null, inputparameters, headers, HttpActionType.Get, new MediaRecord(), -1);

                //Test result is a XmlDocument...traverse the XML Document and add
                //the results to the tree view.

                xmlOutput.Nodes.Add(new TreeNodeAdv(TestResult.DocumentElement.Name));
                xmlOutput.SelectedNodeBackground = new Syncfusion.Drawing.BrushInfo(System.Drawing.Color.Green);
                TreeNodeAdv controlNode = new TreeNodeAdv();
 
                // After the Clear above, the root just added is the only top-level node.
                controlNode = xmlOutput.Nodes[0];
                // Example: <a><b>5</b><c/></a> gives root "a" with children "b" and "c". The text
                // child of b becomes a leaf showing "5", and the empty c is renamed "<c />"
                // because it has no children.
                AddNode(TestResult.DocumentElement, controlNode);

                xmlOutput.ExpandAll();
            }
            catch (Exception ex)
            {
                // Any failure, including a missing document element, is only logged, and the tree
                // keeps whatever was added before the failure.
                Logger.Log(jaltaRen.Framework.Common.Logging .Level .Error , ex.Message);
            }
        }
     
    
        private void kbtnOK_Click(object sender, EventArgs e)
        {
            // Relies on TestResult from a successful LoadControl; the whole test document is
            // reparsed as an XElement for FindResults.
            RESTResultEventArgs args = new RESTResultEventArgs
            {
                Result = WebServiceREST.FindResults(Process, System.Xml.Linq.XElement.Parse(TestResult.OuterXml))
            };
            EventsHelper.Fire(ResultsApplied, this, args);        
        }

        
        /// <summary>
        /// The selected node's text and its parent's text are written straight into the process. A
        /// root node has no parent, so its parent name is empty.
        /// </summary>
        private void xmlOutput_AfterSelect(object sender, EventArgs e)
        {
            txtSelectedNode.Text = xmlOutput.SelectedNode.FullPath;
            Process.XmlSelectedNode = xmlOutput.SelectedNode.Text;
            Process.XmlSelectedNodeParentName = xmlOutput.SelectedNode.Parent == null ? string.Empty : xmlOutput.SelectedNode.Parent.Text;
            kbtnOK.Enabled = true;      
        }

        /// <summary>
        /// Recursively mirrors XML children as tree children. Nodes[i] is the node just added,
        /// because every inTreeNode here starts with no children of its own.
        /// </summary>
        private void AddNode(XmlNode inXmlNode, TreeNodeAdv inTreeNode)
        {
            if (inXmlNode.HasChildNodes)
            {
                XmlNodeList nodeList;
                nodeList = inXmlNode.ChildNodes;
                for (int i = 0; i <= nodeList.Count - 1; i++)
                {
                    XmlNode xNode;
                    xNode = inXmlNode.ChildNodes[i];
                    inTreeNode.Nodes.Add(new TreeNodeAdv (xNode.Name));
                    TreeNodeAdv tNode;
                    tNode = inTreeNode.Nodes[i];
                    AddNode(xNode, tNode);
                }
            }
            else
            {
                inTreeNode.Text = inXmlNode.OuterXml.Trim();
            }
        }
    }

    
}
