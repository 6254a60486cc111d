/*
 * Dialog for listing, adding and deleting the aliases of one search index. SetIndexName records
 * the index, loads its current aliases and, from the index-name prefix, picks two default aliases
 * or none. Adding goes through ElasticsearchUtil.AddAlias after an emptiness and character check,
 * while deleting calls the client's DeleteAlias directly. The alias list is reloaded after each
 * successful add or delete and after adding defaults. Closing the form raises OnRefreshIndices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Nest;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;
using jaltaRen.MCC.Server.Common.Elasticsearch;

namespace Mi.GridComponent
{
    public partial class FormAliases : Form
    {
        /// <summary>
        /// Used only for deleting aliases. Listing and adding go through ElasticsearchUtil.
        /// </summary>
        IDralelioElasticClient mClient;
        private string mIndexName = "";
        /// <summary>
        /// Stays null until PopulateAliasesList first succeeds.
        /// </summary>
        private string[] mAliases;
        private string[] mDefaultAliases = new string[0];
        /// <summary>
        /// Checked by ValidCharacters and also joined into the warning text, so the message and the
        /// check always agree.
        /// </summary>
        private List<String> mBadChars = new List<string>() { " ", "*", "?", "\"", "<", ">", "|", "'" };

        public FormAliases()
        {
            InitializeComponent();
            mClient = Util.CreateElasticsearchClient( 1, true );
        }

        public void SetIndexName(string indexName)
        {
            mIndexName = indexName;
            lblIndex.Text = indexName;
            // This runs before the empty-name check below, so even an empty name triggers an alias
            // query.
            PopulateAliasesList();

            // On an empty name the method returns before the default list is filled, so
            // mDefaultAliases keeps its earlier value, or an empty array if none was ever set.
            if (!String.IsNullOrEmpty(mIndexName))
            {
                btnAddDefault.Enabled = true;
                mDefaultAliases = new string[2];
                // Prefix tests ignore case and run in order: for example, "Elderix_Voice_x"
                // lowercases to match only the third branch and yields elderix_voice_search and
                // elderix_voice_search_all.
                if (mIndexName.ToLower().StartsWith("message"))
                {
                    mDefaultAliases[0] = "message_search";
                    mDefaultAliases[1] = "message_search_all";
                }
                else if (mIndexName.ToLower().StartsWith("elderix_case"))
                {
                    mDefaultAliases[0] = "case_search";
                    mDefaultAliases[1] = "case_search_all";
                }
                else if (mIndexName.ToLower().StartsWith("elderix_voice"))
                {
                    mDefaultAliases[0] = "elderix_voice_search";
                    mDefaultAliases[1] = "elderix_voice_search_all";
                }
                else
                {
                    // An unknown prefix means no defaults, and the button is disabled so the empty
                    // list cannot be applied.
                    mDefaultAliases = new string[0];
                    btnAddDefault.Enabled = false;
                }
            }
            else
            {
                Logger.Log(this, Level.ERROR, "SetIndexName() - indexName is empty");
                return;
            }

            // The list is cleared first so that a repeated SetIndexName replaces the items instead
            // of appending to them.
            listDefaultAliases.Items.Clear();
            foreach (string a in mDefaultAliases)
            {
                listDefaultAliases.Items.Add(a);
            }
        }

        private void PopulateAliasesList()
        {
            try
            {
                // If this throws, the list keeps its earlier items and mAliases keeps its earlier
                // value. The error is logged and shown but not rethrown.
                mAliases = ElasticsearchUtil.GetAliases(mIndexName);
                listAliases.Items.Clear();
                foreach (string a in mAliases)
                {
                    listAliases.Items.Add(a);
                }
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.ERROR, "PopulateAliasesList() - Failed to get aliases. {0}", ex.Message);
                MessageBox.Show("Failed to load aliases.", "Aliases Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Events
        public event CommonHandlerWithEventArgs OnRefreshIndices;
        public delegate void CommonHandlerWithEventArgs(object myObject, EventArgs myArgs);
        #endregion

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (listAliases.SelectedItem == null)
            {
                MessageBox.Show("Please select an alias to delete", "Select Alias", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string aliasToDelete = string.Empty;
            try
            {
                // For a ListBox, Text returns the selected item's text.
                aliasToDelete = listAliases.Text;
                Logger.Log(this, Level.INFO, "Deleting alias [{0}] for index [{1}]", aliasToDelete, mIndexName);
                var deleteIndexResponse = mClient.Indices.DeleteAlias((Indices)mIndexName, (Names)aliasToDelete);
                // Both checks must pass. Otherwise a bare Exception sends the failure into the
                // shared catch, whose message is then the generic default text.
                if (deleteIndexResponse.IsValid && deleteIndexResponse.ApiCall.Success)
                {
                    Logger.Log(this, Level.INFO, "The alias [{0}] deleted successfully.", aliasToDelete);
                    PopulateAliasesList();
                }
                else throw new Exception();
            }
            catch (Exception ex)
            {
                Logger.Log(this, Level.ERROR, "Error deleting alias '{0}'. {1}", aliasToDelete, ex.Message);
                MessageBox.Show("Failed to delete alias. " + ex.Message, "Delete Alias Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The text is not trimmed, so leading or trailing spaces are rejected by the space
            // check below.
            string newAlias = txtNewAlias.Text;
            if (String.IsNullOrEmpty(newAlias))
            {
                MessageBox.Show("Please enter a new alias to add", "Enter Alias", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtNewAlias.Focus();
                return;
            }

            if (!ValidCharacters())
            {
                MessageBox.Show(String.Format("Alias cannot contain the following characters:\n({0})", String.Join(",", mBadChars)), "Invalid Character", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txtNewAlias.Focus();
                return;
            }

            // The box is cleared and the list reloaded only on success. On failure the typed alias
            // stays so it can be edited.
            if (ElasticsearchUtil.AddAlias(mIndexName, newAlias))
            {
                ResetForm();
                PopulateAliasesList();
            }
            else
            {
                MessageBox.Show("Failed to add alias.", "Add Alias Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public void ResetForm()
        {
            txtNewAlias.Text = "";
            txtNewAlias.Focus();
        }

        /// <summary>
        /// A plain substring test that stops at the first match in mBadChars order. For "a b*", the
        /// space is reported and the asterisk is never checked.
        /// </summary>
        private bool ValidCharacters()
        {
            foreach (string c in mBadChars)
            {
                if (txtNewAlias.Text.Contains(c))
                {
                    Logger.Log(this, Level.WARNING, "ValidCharacters() - Found invalid character: [{0}]", c);
                    return false;
                }
            }
            return true;
        }

        private void btnAddDefault_Click(object sender, EventArgs e)
        {
            Logger.Log(this, Level.INFO, "Adding default aliases for index [{0}]", mIndexName);
            // AddAlias results are ignored, so one failed default does not stop the next, and the
            // list is reloaded either way.
            foreach (string alias in mDefaultAliases)
            {
                ElasticsearchUtil.AddAlias(mIndexName, alias);
            }
            PopulateAliasesList();
        }

        private void FormAliases_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The check is needed because nobody may have subscribed. The form's own sender and
            // close arguments are passed on.
            if (OnRefreshIndices != null)
                OnRefreshIndices(sender, e);
        }

        private void FormAliases_Load(object sender, EventArgs e)
        {
            ResetForm();
        }
    }
}
