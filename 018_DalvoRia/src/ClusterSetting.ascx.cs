namespace DalvoRia {
    using Microsoft.VisualBasic;
    using System;
    using System.Data;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Runtime.CompilerServices;
    
    
    public partial class usercontrols_ClusterSetting : System.Web.UI.UserControl {
        public usercontrols_ClusterSetting() {
            this.Load += new System.EventHandler(Page_Load);
        }

        protected void Page_Load(object sender, System.EventArgs e) {
            if (!this.Page.IsPostBack) {
                // The script finds controls by their rendered client IDs, so it only works while
                // this control is placed with the ID ucClusterSetting. Unchecking also clears the
                // cluster ID text.
                chkIsPartOfCluster.Attributes.Add("onclick", "fnToggleObjectDisabled(document.all.ucClusterSetting_chkIsPartOfCluster,document.all.ucClusterSetting_txtClusterID);if(!document.all.ucClusterSetting_chkIsPartOfCluster.checked){document.all.ucClusterSetting_txtClusterID.value='';}");
                //Cluster fail over parmaeter
                if (Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(Request.QueryString["AddFailOver"]) == 1d) {
                    DisableClusterSelection();
                }
                else {
                    LoadDropDown();
                }
                System.Guid nodeId = Utility.GetGuidFromString(Request.QueryString["ID"]);
                if (nodeId != Guid.Empty) {
                    // Runs after LoadDropDown, so an existing node with home/back media still ends
                    // up locked even though its list was filled.
                    this.hasFailOver(nodeId);
                }
                SetUpFormLanguage();
            }
        }

        private void DisableClusterSelection() {
            ddlClusterNames.Attributes.Add("style", "display:none");
            ddlClusterNames.Attributes.Remove("onclick");
            //remove all the names
            ddlClusterNames.Items.Clear();
            ddlClusterNames.Enabled = false;
            txt_ClusterNames.ReadOnly = true;
        }


        public void hasFailOver(System.Guid node) {
            BaseWebForm w = (BaseWebForm)this.Page;
            if (w.IsLicensedForResiliancy == true) {
                var t = Utility.GetHomeBackMedias(node);
                if (t.Rows.Count > 0) {
                    DisableClusterSelection();
                }
            }
        }

        
        /// <summary>
        /// The name of the Cluster
        /// </summary>
        public string ClusterName {
            get {
                return txt_ClusterNames.Text;
            }
            set {
                // Null or empty falls back to the same placeholder text used as the first
                // drop-down item.
                if (string.IsNullOrEmpty(value)) {
                    txt_ClusterNames.Text = Resources.ZENVAFENWebstrings._1120;
                }
                else {
                    txt_ClusterNames.Text = value;
                }
            }
        }

        /// <summary>
        /// The Clustername identifier within the cluster table
        /// </summary>
        public System.Guid HidClusterNameID {
            get {
                // Throws if the hidden field is empty or not a GUID, so it must have been set
                // before it is read.
                return new System.Guid(hidClusterKey.Value);
            }
            set {
                hidClusterKey.Value = value.ToString();
            }
        }
        
        /// <summary>
        /// The external identifier of the Cluster
        /// </summary>
        public string ClusterID {
            get {
                return txtClusterID.Text;
            }
            set {
                txtClusterID.Text = value;
            }
        }
        /// <summary>
        /// Toggle the checkbox when loading to indicate if it is part of the cluster
        /// </summary>
        public void setPartOfCluster() {
            // A non-empty cluster ID alone decides the checkbox state.
            if (txtClusterID.Text.Length > 0) {
                chkIsPartOfCluster.Checked = true;
            }
            else {
                chkIsPartOfCluster.Checked = false;
            }
        }
        /// <summary>
        /// populate the drop down box with cluster names
        /// </summary>
        private void LoadDropDown() {
            //Retrieve all the cluster names
            System.Guid id1;
            DataTable dtblnames = jaltaRen.DataUtilities.getAllClusterNames(SiteConfig.getConnectionString());
            ddlClusterNames.DataSource = dtblnames.DefaultView;
            ddlClusterNames.DataBind();
            // The placeholder goes in after DataBind so the rebinding does not drop it. Its value
            // is the empty GUID, meaning no saved cluster.
            ddlClusterNames.Items.Insert(0, new ListItem(Resources.ZENVAFENWebstrings._1120, Guid.Empty.ToString()));
            id1 = Utility.GetGuidFromString(Request.QueryString["ID"]);
            if (id1.Equals(System.Guid.Empty)) {
                // Only a new node (no ID in the query string) gets the placeholder preset.
                // Existing nodes keep the values set by the host page.
                txt_ClusterNames.Text = ddlClusterNames.Items[0].Text;
                hidClusterKey.Value = ddlClusterNames.Items[0].Value;
            }
        }

        /// <summary>
        /// Resolves the typed cluster name to a key: an exact text match in the drop-down reuses
        /// that item's value, otherwise the name is inserted as a new cluster and its returned key
        /// stored. Skipped when selection is locked (AddFailOver is 1, or the node has home/back
        /// media), because the list was emptied.
        /// </summary>
        public void saveClusterName() {
            if (Microsoft.VisualBasic.CompilerServices.Conversions.ToDouble(Request.QueryString["AddFailOver"]) != 1d && ddlClusterNames.Enabled) {
                ListItem id = ddlClusterNames.Items.FindByText(txt_ClusterNames.Text);
                if (id == null) {
                    //Add the cluster name and save it.
                    this.HidClusterNameID = jaltaRen.DataUtilities.AddClusterName(txt_ClusterNames.Text, SiteConfig.getConnectionString());
                }
                else {
                    this.HidClusterNameID = new Guid(id.Value);
                }
            }
        }

        private void SetUpFormLanguage() {
            //fieldset Title
            lbl_clusterTitle.InnerHtml = Resources.ZENVAFENWebstrings.clusterSetting_Title;
            //lbl_ClusterName
            lbl_ClusterName.Text = Resources.ZENVAFENWebstrings.clusterSetting_Name;
            //lblClusterID
            lblClusterID.InnerHtml = Resources.ZENVAFENWebstrings._553;
            //chkIsPartOfCluster
            chkIsPartOfCluster.Text = Resources.ZENVAFENWebstrings._1720;
            //fieldsetTitle
            lbl_clusterTitle.InnerHtml = Resources.ZENVAFENWebstrings.cluster_Title;
            //rgvClusterID
            CustomValidator1.ErrorMessage = Resources.ZENVAFENWebstrings.ClusterIDMandWithResiliancy;
        }
    }
}
