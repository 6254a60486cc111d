/*
 * Lets a user pick a record type and an Elasticsearch index, and passes button clicks, index
 * changes and closing on to subscribers through events, who do the cleanup work themselves.
 * Choosing a record type refills the index list with fixed names plus the live indices the client
 * lists. Selecting an index hides every result and action control again, so subscribers decide
 * what to show. Owners reach the controls through the getter methods, and the two result-label
 * getters also make those labels visible. A user close hides the form instead of disposing it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models;

namespace Mi.GridComponent
{
  public partial class FormDocumentCleanup : Form
  {
    #region Member Variables
    /// <summary>
    /// Created once in the constructor and reused for every index listing while the form lives.
    /// </summary>
    private IDralelioElasticClient mClient = null;
    #endregion Member Variables

    #region Constructors
    public FormDocumentCleanup()
    {
      this.InitializeComponent();
      this.mClient = jaltaRen.MCC.Server.Common.Util.CreateElasticsearchClient();
      // ResetForm runs before the record types are added, so the form starts with its options
      // hidden and its result labels empty.
      this.ResetForm();
      this.FormClosing += this.DocumentCleanupDialogFormClosing;
      // PopulateIndexComboBox reads the Name of the selected item as the type string, e.g.
      // "message" for Multimedia.
      this.GetRecordTypeComboBox().Items.AddRange(new Object[] { new CBI("Case", "case"), new CBI("Multimedia", "message"), new CBI("Popularity", "popularity"), new CBI("Voice", "voice") });
    }

    #endregion Constructors

    #region Methods
    /// <summary>
    /// Maps a display name to a position in the record-type list, and an unknown name falls back to
    /// position 0. A null or empty name leaves the selection as it is. Changing the position raises
    /// cboRecordType_SelectedIndexChanged, which repopulates the index list.
    /// </summary>
    public void SelectDefaultRecordType(string selectedType)
    {
      if(! String.IsNullOrEmpty(selectedType))
      {
        switch(selectedType)
        {
          case "Multimedia":
            this.GetRecordTypeComboBox().SelectedIndex = 1;
            break;
          case "Popularity":
            this.GetRecordTypeComboBox().SelectedIndex = 2;
            break;
          case "Voice":
            this.GetRecordTypeComboBox().SelectedIndex = 3;
            break;
          case "Case":
            this.GetRecordTypeComboBox().SelectedIndex = 0;
            break;
          default:
            this.GetRecordTypeComboBox().SelectedIndex = 0;
            break;
        }
      }
    }

    /// <summary>
    /// Hides the options and the delete button and clears the three result labels. The publish box
    /// is unchecked only when the archive settings report Installed; otherwise it keeps its checked
    /// default or its last state.
    /// </summary>
    public void ResetForm()
    {
      this.chkDeleteOption.Checked = false;
      this.chkDeleteOption.Visible = false;
      this.chkPublishComplete.Visible = false;
      this.btnDeleteDocuments.Visible = false;
      this.lblResults.Text = "";
      this.lblDeleteResults2.Text = "";
      this.lblDeleteResults.Text = "";


      if (jaltaRen.BAL.Settings.SettingsArchiveWrapper.Installed)
      {
        this.chkPublishComplete.Checked = false;
      }
    }

    public void PopulateIndexComboBox()
    {
      this.ResetForm();
      var type = (this.GetRecordTypeComboBox().SelectedItem as CBI).Name;
      this.cboIndexes.Items.Clear();

      // The fixed index names for each type come first, and any other type string adds none.
      switch(type)
      {
        case "voice":
          this.cboIndexes.Items.Add("elderix_voice_search_all");
          this.cboIndexes.Items.Add("elderix_voice_search");
          break;
        case "message":
          this.cboIndexes.Items.Add("message_search_all");
          this.cboIndexes.Items.Add("message_search");
          break;
        case "popularity":
          this.cboIndexes.Items.Add("elderix_popularity");
          break;
        case "case":
          this.cboIndexes.Items.Add("case_search_all");
          this.cboIndexes.Items.Add("case_search");
          break;
      }


      // Lists every index on the cluster. Each name that contains the type string and not "copy"
      // is added, e.g. "voice_archive" for type "voice". The popularity type never adds live
      // indices.
      var catResponse = this.mClient.Cat.Indices(ec => ec.Index(Nest.Indices.All));

      foreach(var e in catResponse.Records)
      {
        var indexName = e.Index;
        if(indexName.Contains(type) && type != "popularity" && ! indexName.Contains("copy"))
        {
          this.cboIndexes.Items.Add(indexName);
        }
      }

      // Because the list is sorted, position 0 is the alphabetically first name. Selecting it
      // raises cboIndexes_SelectedIndexChanged and so CleanupSelectedIndexChanged. An empty list
      // leaves nothing selected.
      if(0 < this.cboIndexes.Items.Count)
      {
        this.cboIndexes.SelectedIndex = 0;
      }
    }

    public ComboBox GetIndexComboBox()
    {
      return this.cboIndexes;
    }

    public ComboBox GetRecordTypeComboBox()
    {
      return this.cboRecordType;
    }

    /// <summary>
    /// Each result getter shows its label as a side effect, so a caller that only reads the label
    /// still makes it visible.
    /// </summary>
    public Label GetResults()
    {
      this.lblResults.Visible = true;
      return this.lblResults;
    }

    public Button GetDeleteDocumentsButton()
    {
      return this.btnDeleteDocuments;
    }

    public Button GetDeleteEmptyCaseButton()
    {
      return this.btnDeleteEmptyCases;
    }

    public Label GetDeleteResults()
    {
      this.lblDeleteResults.Visible = true;
      return this.lblDeleteResults;
    }

    public CheckBox GetDeleteOptionCheckbox()
    {
      return this.chkDeleteOption;
    }

    public CheckBox GetPublishCompleteCheckbox()
    {
      return this.chkPublishComplete;
    }
    #endregion Methods

    #region Events
    public delegate void CommonHandlerWithEventArgs(object myObject, EventArgs myArgs);
    //event to handle cleanup from the form.
    public event CommonHandlerWithEventArgs DeleteDocumentsBtnClicked;
    public event CommonHandlerWithEventArgs CleanupSelectedIndexChanged;
    public event CommonHandlerWithEventArgs DeleteEmptyCasesBtnClicked;
    public event CommonHandlerWithEventArgs OnDocumentCleanupDialogClosing;

    /// <summary>
    /// A user close only hides the form and cancels the close, so the same instance and its client
    /// can be shown again.
    /// </summary>
    private void DocumentCleanupDialogFormClosing(object sender, FormClosingEventArgs e)
    {
      // Subscribers run before the close decision and get the same arguments, whatever the close
      // reason.
      if(this.OnDocumentCleanupDialogClosing != null)
      {
        this.OnDocumentCleanupDialogClosing(sender, e);
      }

      // Only a user close is cancelled; other reasons, such as application exit, let the form
      // close.
      if(e.CloseReason == CloseReason.UserClosing)
      {
        this.Hide();
        e.Cancel = true;
      }
    }


    private void cboRecordType_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.PopulateIndexComboBox();
    }

    /// <summary>
    /// Clears every result and hides every action control before notifying subscribers, so they
    /// start from a blank state for the new index.
    /// </summary>
    private void cboIndexes_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.btnDeleteDocuments.Visible = false;
      this.btnDeleteEmptyCases.Visible = false;
      this.lblDeleteResults.Visible = false;
      this.lblDeleteResults2.Visible = false;
      this.lblResults.Visible = false;
      this.chkDeleteOption.Visible = false;
      this.chkPublishComplete.Visible = false;
      this.lblResults.Text = "";
      this.lblDeleteResults2.Text = "";
      this.lblDeleteResults.Text = "";

      if(this.CleanupSelectedIndexChanged != null)
      {
        this.CleanupSelectedIndexChanged(sender, e);
      }
    }


    /// <summary>
    /// Both button handlers do nothing unless something has subscribed.
    /// </summary>
    private void btnDeleteEmptyCases_Click(object sender, EventArgs e)
    {
      if(DeleteEmptyCasesBtnClicked != null)
      {
        this.DeleteEmptyCasesBtnClicked(sender, e);
      }
    }

    private void btnDeleteDocuments_Click(object sender, EventArgs e)
    {
      if(DeleteDocumentsBtnClicked != null)
      {
        this.DeleteDocumentsBtnClicked(sender, e);
      }
    }
    #endregion Events
  }
}
