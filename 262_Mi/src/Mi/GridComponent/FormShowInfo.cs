/*
 * Shows the info text for one search index in a dialog. SetIndexName stores the name, updates the
 * label and fetches the text at once, so the content is filled when that method is called, not
 * when the form opens. A failed fetch puts the exception message in the text box, logs it and
 * shows an error box.
 */
using System;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch;

namespace Mi.GridComponent
{
  public partial class FormShowInfo : Form
  {
    public delegate void CommonHandlerWithEventArgs(Object myObject, EventArgs myArgs);

    private string mIndexName = "";
    private string mInfo = "";


    public FormShowInfo()
    {
      InitializeComponent();
    }


    private void PopulateInfo()
    {
      try
      {
        mInfo = ElasticsearchUtil.GetIndexInfo(mIndexName);

        txtInfo.Text = mInfo;
      }
      catch (Exception ex)
      {
        txtInfo.Text = ex.Message;

        Logger.Log(this, Level.ERROR, "PopulateInfo() - Failed to get info for index '{0}'. {1}",
          mIndexName, ex.Message);

        MessageBox.Show(string.Format("Failed to get info for index '{0}'.",
          mIndexName), "Info Failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void btnClose_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    public void SetIndexName(string indexName)
    {
      // A null or empty name changes nothing: the label and text keep their earlier values, and
      // only an error is logged.
      if (string.IsNullOrEmpty(indexName) == false)
      {
        mIndexName = indexName;

        lblIndexName.Text = "Index: " + mIndexName;

        PopulateInfo();
      }
      else
      {
        Logger.Log(this, Level.ERROR, "SetIndexName() - indexName is empty");
      }
    }
  }
}
