/*
 * Shows an enterprise hierarchy in a TreeView and preselects one node in it. The tree is built
 * from an XML summary fetched from the database and rendered through an XSL file. The host page
 * sets ItemType and NodeData, and on the first request BuildTreeView binds the tree and then picks
 * the node to select. Node positions are dotted index strings such as "0.2.1", meaning enterprise,
 * site, then server. The selection, delete and select-change code all split these strings to walk
 * Nodes level by level. Before rendering, every node's text is shortened.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Configuration;
using System.Web.Profile;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Web.UI.WebControls;
namespace DalvoRia
{
    public class EnterpriseTree : UserControl
    {
        [AccessedThroughProperty("tvwEnterpriseSummary")]
        private TreeView _tvwEnterpriseSummary;
        /// <summary>
        /// The setter moves the SelectedIndexChange and PreRender handlers from the old tree to the
        /// new one. Replacing the control therefore leaves no handlers on a discarded tree and
        /// never subscribes them twice.
        /// </summary>
        protected virtual TreeView tvwEnterpriseSummary
        {
            get
            {
                return this._tvwEnterpriseSummary;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                SelectEventHandler value2 = new SelectEventHandler(this.tvwEnterpriseSummary_SelectedIndexChange);
                EventHandler eventHandler = new EventHandler(this.tvwEnterpriseSummary_PreRender);
                if (this._tvwEnterpriseSummary != null)
                {
                    this._tvwEnterpriseSummary.SelectedIndexChange -= value2;
                    this._tvwEnterpriseSummary.PreRender -= eventHandler;
                }
                this._tvwEnterpriseSummary = value;
                if (this._tvwEnterpriseSummary != null)
                {
                    this._tvwEnterpriseSummary.SelectedIndexChange += value2;
                    this._tvwEnterpriseSummary.PreRender += eventHandler;
                }
            }
        }

        [AccessedThroughProperty("ucServerValidate")]
        private PFServerSideValidator _ucServerValidate;
        private const string CONTEXT_SITEID = "SITEID";
        /// <summary>
        /// Plain holder with no event wiring. The delete methods set its header, message and
        /// IsValid to report that nothing suitable is selected.
        /// </summary>
        protected virtual PFServerSideValidator ucServerValidate
        {
            get
            {
                return this._ucServerValidate;
            }

            [MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                this._ucServerValidate = value;
            }
        }

        /// <summary>
        /// Casts the context's profile to the typed profile class; the cast throws if the runtime
        /// profile is another type.
        /// </summary>
        protected DefaultProfile Profile
        {
            get
            {
                return (DefaultProfile)this.Context.Profile;
            }
        }

        protected ASP.global_asax ApplicationInstance
        {
            get
            {
                return (ASP.global_asax)this.Context.ApplicationInstance;
            }
        }

        /// <summary>
        /// Tells DetermineSelectedItem which tree level to preselect.
        /// </summary>
        public enum EnterpriseItemType
        {
            Enterprise = 0,
            Site = 1,
            MediaServer = 2
        }

        private Guid _NodeData;
        /// <summary>
        /// Guid of the item to preselect. Guid.Empty makes the lookup methods fall back to the
        /// first site or first server.
        /// </summary>
        public Guid NodeData
        {
            get
            {
                return this._NodeData;
            }
            set
            {
                this._NodeData = value;
            }
        }

        /// <summary>
        /// Site position parsed from an index string by SetSelectedIndex, e.g. "3" from "0.3.1".
        /// </summary>
        private string _SelectedSite;
        private EnterpriseItemType _EntType;
        public EnterpriseItemType ItemType
        {
            get
            {
                return this._EntType;
            }
            set
            {
                this._EntType = value;
            }
        }

        private const int RESOURCE_NO_SITE_SELECTED = 604;
        private const int RESOURCE_NO_SERVER_SELECTED = 603;
        /// <summary>
        /// With the defaults set here, a host that sets nothing gets the root enterprise node
        /// selected.
        /// </summary>
        public EnterpriseTree() : base()
        {
            base.Init += this.Page_Init;
            base.Load += this.Page_Load;
            this.NodeData = Guid.Empty;
            this.ItemType = EnterpriseItemType.Enterprise;
        }

        [DebuggerStepThrough()]
        private void InitializeComponent()
        {
        }

        private void Page_Init(object sender, EventArgs e)
        {
            this.InitializeComponent();
        }

        private void Page_Load(object sender, EventArgs e)
        {
            // Only the first request builds the tree. A host that changes ItemType or NodeData on
            // a postback must call BuildTreeView itself.
            if (!this.IsPostBack)
                this.BuildTreeView();
        }

        /// <summary>
        /// The order matters: DetermineSelectedItem searches Nodes, which stay empty until
        /// GenerateTreeViewControl has bound them.
        /// </summary>
        public void BuildTreeView()
        {
            this.GenerateTreeViewControl();
            this.DetermineSelectedItem();
        }

        /// <summary>
        /// Rebuilds the tree from scratch so that repeated calls do not stack nodes.
        /// </summary>
        private void GenerateTreeViewControl()
        {
            var dba = new jaltaRen.Enterprise.Data.Enterprise(SiteConfig.getConnectionString());
            this.tvwEnterpriseSummary.Nodes.Clear();
            this.tvwEnterpriseSummary.ShowToolTip = false;
            this.tvwEnterpriseSummary.TreeNodeXsltSrc = Server.MapPath("~/xml-xsl/EnterpriseSummary.xsl");
            jaltaRen.Configuration.EnterpriseServices.Management.Types.LicenseInformation licInfo;
            // The summary is limited to what the session's security role key allows.
            string eSummary = dba.GetEnterpriseSummary(LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key);

            // Assumes the hosting page is a BaseWebForm; any other page makes this cast throw.
            licInfo = ((BaseWebForm)this.Page).LicenseManager;
            // Fills the "replaceentname" placeholder with the licensed company name. XML-encoding
            // keeps characters such as & or < from breaking the tree XML.
            eSummary = eSummary.Replace("replaceentname", Utility.XmlEncode(licInfo.CompanyName));

            this.tvwEnterpriseSummary.TreeNodeSrc = eSummary;
            this.tvwEnterpriseSummary.DataBind();

            dba = null;
        }

        /// <summary>
        /// Expands the selected site's branch and marks the node as selected. Any failure, such as
        /// a null index or a position past the end, is caught and falls back to the root.
        /// </summary>
        private void SetSelectedIndex(int vExpandLevel, string vSelectedNodeIndex)
        {
            try
            {
                this.tvwEnterpriseSummary.ExpandLevel = 1;
                if (vSelectedNodeIndex != "0")
                {
                    int firstidx;
                    int lastidx;
                    firstidx = vSelectedNodeIndex.IndexOf(".");
                    lastidx = vSelectedNodeIndex.LastIndexOf(".");

                    // For "0.3" both dots are at position 1, so the substring from 2 gives "3".
                    // For "0.3.1" the dots are at 1 and 3, so Substring(2, 1) also gives "3".
                    if (firstidx == lastidx)
                        this._SelectedSite = vSelectedNodeIndex.Substring((firstidx + 1));
                    else
                        this._SelectedSite = vSelectedNodeIndex.Substring((firstidx + 1), (lastidx - (firstidx + 1)));

                    this.tvwEnterpriseSummary.Nodes[0].Nodes[Conversions.ToInteger(this._SelectedSite)].Expanded = true;
                }
                this.tvwEnterpriseSummary.SelectedNodeIndex = vSelectedNodeIndex;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                var ex1 = ex;
                // Fallback: collapse to the top level and select the root, "0".
                this.tvwEnterpriseSummary.ExpandLevel = 0;
                this.tvwEnterpriseSummary.SelectedNodeIndex = 0.ToString();
                ProjectData.ClearProjectError();
            }
        }

        /// <summary>
        /// Deletes the server node at the selected index. The index needs enterprise, site and
        /// server parts.
        /// </summary>
        private void DeleteSelectedServer()
        {
            string selectedIndex = this.tvwEnterpriseSummary.SelectedNodeIndex;
            string[] nodeParts = selectedIndex.Split('.');
            jaltaRen.Enterprise.Data.Node ms;
            TreeNode msNode;
            TreeNode siteNode;
            TreeNode entNode;

            // For example "0.2" splits into two parts, so the validator shows the no-server
            // message instead of deleting anything.
            if (nodeParts.Length < 3)
            {
                this.ucServerValidate.HeaderText = Resources.ZENVAFENWebstrings._241;
                this.ucServerValidate.ErrorMessage = Resources.ZENVAFENWebstrings._603;
                this.ucServerValidate.IsValid = false;
            }
            else
            {
                int entIdx = Conversions.ToInteger(nodeParts[0]);
                var eNode = this.tvwEnterpriseSummary.Nodes[Conversions.ToInteger(nodeParts[0])];
                entNode = eNode;

                var sNode = entNode.Nodes[Conversions.ToInteger(nodeParts[1])];
                siteNode = sNode;

                var mNode = siteNode.Nodes[Conversions.ToInteger(nodeParts[2])];
                msNode = mNode;
                ms = new jaltaRen.Enterprise.Data.Node(SiteConfig.getConnectionString());

                {
                    var withBlock = ms;
                    // The record is identified by the Guid held in the server node's NodeData, not
                    // by its tree position.
                    withBlock.Delete(new Guid(msNode.NodeData));
                }

                ms = null;

                // Send event to ChangeManager
                jaltaRen.Configuration.BusinessObjects.Enterprise.NotifyEntityChanged(jaltaRen.Configuration.BusinessObjects.MediaServerBase.Empty, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType.Delete);

                // Sends the user back to the parent site's page. Response.Redirect ends the
                // response, so nothing after it runs.
                Response.Redirect("~/webforms/enterprisemanager/Site.aspx?ID=" + siteNode.NodeData);
            }
        }
        /// <summary>
        /// Same steps as DeleteSelectedServer, one level up: it needs at least "enterprise.site"
        /// and removes that site's record.
        /// </summary>
        private void DeleteSelectedSite()
        {
            string selectedIndex = this.tvwEnterpriseSummary.SelectedNodeIndex;
            string[] nodeParts = selectedIndex.Split('.');
            jaltaRen.Enterprise.Data.Site ste;
            TreeNode siteNode;
            TreeNode entNode;

            // The bare root index "0" has a single part and produces the no-site message.
            if (nodeParts.Length < 2)
            {
                this.ucServerValidate.HeaderText = Resources.ZENVAFENWebstrings._241;
                this.ucServerValidate.ErrorMessage = Resources.ZENVAFENWebstrings._604;
                this.ucServerValidate.IsValid = false;
            }
            else
            {
                int entIdx = Conversions.ToInteger(nodeParts[0]);
                var eNode = this.tvwEnterpriseSummary.Nodes[Conversions.ToInteger(nodeParts[0])];
                entNode = eNode;

                var sNode = entNode.Nodes[Conversions.ToInteger(nodeParts[1])];
                siteNode = sNode;
                ste = new jaltaRen.Enterprise.Data.Site(SiteConfig.getConnectionString(), LoginHelper.GetSessionSecurityRolePropertiesFromSession().Key);

                {
                    var withBlock = ste;
                    withBlock.Delete(new Guid(siteNode.NodeData));
                }

                ste = null;

                // Send event to ChangeManager
                jaltaRen.Configuration.BusinessObjects.Enterprise.NotifyEntityChanged(jaltaRen.Configuration.BusinessObjects.Sites.Empty, jaltaRen.Configuration.EnterpriseServices.Configuration.Types.EntityDataChangeType.Delete);

                Response.Redirect("~/webforms/enterprisemanager/EnterpriseInfo.aspx");
            }
        }

        /// <summary>
        /// Turns ItemType into an index string and hands it to SetSelectedIndex.
        /// </summary>
        private void DetermineSelectedItem()
        {
            switch (this._EntType)
            {
                case EnterpriseItemType.Enterprise:
                    {
                        // selected the Enterprise
                        this.SetSelectedIndex(0, "0");
                        break;
                    }

                case EnterpriseItemType.Site:
                    {
                        // selected a site
                        this.SetSelectedIndex(1, this.GetSelectedIndexForSite());
                        break;
                    }

                case EnterpriseItemType.MediaServer:
                    {
                        // selected a MediaServer
                        this.SetSelectedIndex(2, this.GetSelectedIndexForMediaServer());
                        break;
                    }
            }
        }
        /// <summary>
        /// Returns "0.0", the first site, when no Guid is set. Otherwise it scans the root's
        /// children for a node whose NodeData parses to NodeData and returns its index, e.g. "0.2".
        /// It returns null when nothing matches, which SetSelectedIndex turns into a root
        /// selection.
        /// </summary>
        private string GetSelectedIndexForSite()
        {
            string retVal = null;
            TreeNode node;
            if (this._NodeData.Equals(Guid.Empty))
            {
                retVal = "0.0";
            }
            else
            {
                foreach (TreeNode node_loopVariable in this.tvwEnterpriseSummary.Nodes[0].Nodes)
                {
                    node = node_loopVariable;
                    if (Utility.GetGuidFromString(node.NodeData).Equals(this._NodeData))
                    {
                        retVal = node.GetNodeIndex();
                        break;
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Searches servers under every site, returning at the first match. The loop variable
        /// entnode holds site nodes. Defaults to "0.0.0" and returns null when no server matches.
        /// </summary>
        private string GetSelectedIndexForMediaServer()
        {
            string retVal = null;
            if (this._NodeData.Equals(Guid.Empty))
            {
                retVal = "0.0.0";
            }
            else
            {
                foreach (TreeNode entnode in this.tvwEnterpriseSummary.Nodes[0].Nodes)
                {
                    foreach (TreeNode node in entnode.Nodes)
                    {
                        if (Utility.GetGuidFromString(node.NodeData).Equals(this._NodeData))
                        {
                            retVal = node.GetNodeIndex();
                            return retVal;
                        }
                    }
                }
            }
            return retVal;
        }
        /// <summary>
        /// Finds the site child whose index equals the tree's SelectedNodeIndex and converts its
        /// NodeData to an integer. Returns 0 when no site matches, including when a server or the
        /// root is selected.
        /// </summary>
        private int GetNodeData()
        {
            int retVal = 0;
            foreach (TreeNode node in this.tvwEnterpriseSummary.Nodes[0].Nodes)
            {
                if (node.GetNodeIndex().Equals(this.tvwEnterpriseSummary.SelectedNodeIndex))
                {
                    retVal = Conversions.ToInteger(node.NodeData);
                    break;
                }
            }
            return retVal;
        }
        /// <summary>
        /// Runs just before rendering, so truncation also covers any text set while events were
        /// handled.
        /// </summary>
        private void tvwEnterpriseSummary_PreRender(object sender, EventArgs e)
        {
            this.CheckStringLength(this.tvwEnterpriseSummary.Nodes);
        }

        /// <summary>
        /// Walks every depth recursively, passing each node's text through Utility.ElipseString
        /// with a limit of 15.
        /// </summary>
        private void CheckStringLength(TreeNodeCollection vNodes)
        {
            foreach (TreeNode node in vNodes)
            {
                node.Text = Utility.ElipseString(node.Text, 15);
                if (node.Nodes.Count > 0)
                    this.CheckStringLength(node.Nodes);
            }
        }

        /// <summary>
        /// Only server nodes trigger an action; selecting any other node type does nothing here.
        /// The node type comes from the Guid in the newly selected node's NodeData.
        /// </summary>
        private void tvwEnterpriseSummary_SelectedIndexChange(object sender, TreeViewSelectEventArgs e)
        {
            Guid gNodeID;
            jaltaRen.Lookup.NodeTypes nodeType;
            TreeNode currNode = this.tvwEnterpriseSummary.GetNodeFromIndex(e.NewNode);
            gNodeID = Utility.GetGuidFromString(currNode.NodeData);
            nodeType = Utility.GetNodeType(gNodeID);

            switch (nodeType)
            {
                case jaltaRen.Lookup.NodeTypes.ServerNode:
                    {
                        int entIdx;
                        // The parent site is found from the tree's current SelectedNodeIndex, so a
                        // server index is expected to have at least two parts.
                        string selectedIndex = this.tvwEnterpriseSummary.SelectedNodeIndex;
                        string[] nodeParts = selectedIndex.Split('.');
                        TreeNode siteNode;
                        TreeNode entNode;
                        entIdx = Conversions.ToInteger(nodeParts[0]);
                        var eNode = this.tvwEnterpriseSummary.Nodes[Conversions.ToInteger(nodeParts[0])];
                        entNode = eNode;
                        var sNode = entNode.Nodes[Conversions.ToInteger(nodeParts[1])];
                        siteNode = sNode;

                        // Writes a script that shows the warning and then goes to the parent
                        // site's page. The relative URL resolves against the current page's
                        // folder.
                        this.Response.Write(("<script language='javascript'>alert('" + Resources.ZENVAFENWebstrings.WarningMessageYouMustUseYSEToEditCallator) + ("');window.location.href='Site.aspx?ID=" + siteNode.NodeData + "';</script>"));
                        break;
                    }
            }
        }

    }
}
