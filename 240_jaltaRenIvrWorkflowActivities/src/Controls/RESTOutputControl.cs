/*
 * Runs a web-service process with its parameters' test values, shows the returned XML as a tree
 * and lets the user pick a node from it. LoadControl calls the process's REST invoker and fills
 * the tree. Selecting a node records its text and its parent's text on the process and enables OK.
 * OK asks the invoker to extract results from the stored test XML and raises ResultsApplied with
 * them. Process must be set, by the constructor or LoadControl, before a node is selected or OK is
 * pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using jaltaRen.Common;

namespace jaltaRen.Ivr.Workflow.Activities.Controls
{
    public partial class RESTOutputControl : UserControl
    {
        #region Events

        public event EventHandler<RESTResultEventArgs> ResultsApplied;

        #endregion

        #region Properties

        public ExecutionResult Result
        {
            get;
            private set;
        }

        /// <summary>
        /// Null while no process is set, so anything calling through it needs Process assigned
        /// first.
        /// </summary>
        protected WebServiceREST WebServiceREST
        {
            get
            {                
                return Process == null ? null : Process.WebServiceInvoker_REST;
            }
        }

        public ExecuteProcessWebService Process 
        {
            get;
            private set;
        }
        public System.Xml.Linq.XElement TestResult
        {
            get;
            private set;
        }

        #endregion








        #region Constructor

        public RESTOutputControl():this(null){}

        public RESTOutputControl(ExecuteProcessWebService process)
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            Process = process;
        }

        #endregion

        #region Helper Methods

        /// <summary>
        /// Replaces Process, clears the tree and rebuilds it. Any exception, such as a duplicate
        /// parameter key or XML that fails to parse, is logged as a warning and leaves whatever
        /// tree was built so far.
        /// </summary>
        public void LoadControl(ExecuteProcessWebService process , bool useTestValue)
        {
            try
            {
                this.Process = process;
                xmlOutput.Nodes.Clear();

                // Build Paramters dictionary.
                Dictionary<ExecutionInputParameter, object> parameters
                   = new Dictionary<ExecutionInputParameter, object>();
                // Each input parameter is mapped to its TestValue; Add throws if a parameter is
                // listed twice.
                foreach (ExecutionInputParameter parameter in process.InputParameters.ToList())
                {
                    parameters.Add(parameter, parameter.TestValue);
                }

                this.TestResult = this.WebServiceREST.LoadXml(process, parameters);


                // The XElement result is round-tripped through its string form into an
                // XmlDocument, so AddNode can walk XmlNode children.
                System.Xml.XmlDocument webServiceReturnXml = new System.Xml.XmlDocument();
                webServiceReturnXml.LoadXml( this.TestResult.ToString());


                // Add the return code node.

                xmlOutput.Nodes.Add(new Syncfusion.Windows.Forms.Tools.TreeNodeAdv(webServiceReturnXml.DocumentElement.Name));

                this.xmlOutput.SelectedNodeBackground = new Syncfusion.Drawing.BrushInfo(Color.Green);


                Syncfusion.Windows.Forms.Tools.TreeNodeAdv outputRootNode = new Syncfusion.Windows.Forms.Tools.TreeNodeAdv();            
                // After Clear and the single Add, the root is the only node, at index 0.
                outputRootNode = xmlOutput.Nodes[0];
                AddNode(webServiceReturnXml.DocumentElement, outputRootNode);
                xmlOutput.ExpandAll();
                
            }
            catch(Exception ex)
            {
                jaltaRen.Framework.Common.Logging.Logger.Log(jaltaRen.Framework.Common.Logging.Level.WARNING, ex.Message);
            }
        }

        #endregion
        #region Event Handlers
        private void kbtnOK_Click(object sender, EventArgs e)
        {
            // Uses the TestResult stored by the last LoadControl, together with the node choice
            // recorded on Process by AfterSelect.
            RESTResultEventArgs eventArgs = new RESTResultEventArgs() { Result = this.WebServiceREST.FindResults(Process, TestResult)};

            EventsHelper.Fire<RESTResultEventArgs>(ResultsApplied, this, eventArgs);
        }

        #endregion

        #region Helper Methods
        /// <summary>
        /// For a leaf, XmlSelectedNode receives the leaf's XML text, for example a value. The
        /// parent name is the enclosing element. The root has no parent, which gives an empty
        /// string.
        /// </summary>
        private void xmlOutput_AfterSelect(object sender, EventArgs e)
        {                        
            txtSelectedNode.Text = xmlOutput.SelectedNode.FullPath; 
            Process.XmlSelectedNode = xmlOutput.SelectedNode.Text;
            Process.XmlSelectedNodeParentName = xmlOutput.SelectedNode.Parent == null ? string.Empty : xmlOutput.SelectedNode.Parent.Text;
            kbtnOK.Enabled = true;
        }

        /// <summary>
        /// Mirrors the XML structure: each child gets a tree node named by its XmlNode Name and is
        /// walked in turn. A node without children has its tree text replaced by its trimmed
        /// OuterXml. Example: &lt;r&gt;&lt;id&gt;5&lt;/id&gt;&lt;/r&gt; gives r, then id, then a
        /// #text node renamed to 5.
        /// </summary>
        private void AddNode(System.Xml.XmlNode inXmlNode,
            Syncfusion.Windows.Forms.Tools.TreeNodeAdv inTreeNode)
        {       
                if (inXmlNode.HasChildNodes)
                {
                    System.Xml.XmlNode xnode;
                    Syncfusion.Windows.Forms.Tools.TreeNodeAdv addNode;

                    System.Xml.XmlNodeList nodeList = inXmlNode.ChildNodes;
                    for (int i = 0; i <= nodeList.Count - 1; i++)
                    {
                        xnode = inXmlNode.ChildNodes[i];
                        inTreeNode.Nodes.Add(new Syncfusion.Windows.Forms.Tools.TreeNodeAdv(xnode.Name));
                        // inTreeNode starts out empty, so the node just added sits at index i.
                        addNode = inTreeNode.Nodes[i];
                        this.AddNode(xnode, addNode);
                    }
                }
                else
                {
                    inTreeNode.Text = inXmlNode.OuterXml.Trim();
                }
        }

        #endregion

    }

    public class RESTResultEventArgs : EventArgs
    {
        #region Properties

        public ExecutionResult Result
        {
            get;
            set;
        }

        #endregion
    }
}
