using System;
using System.Collections.Generic;
using System.Windows.Forms;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.MCC.Server.Common.Elasticsearch.Models.IndexRecord;
using jaltaRen.MCC.Server.Common.Models;

namespace Mi.GridComponent
{
    /// <summary>
    /// The contact and popularity grids' saves (written for this build from their caller,
    /// StartDataSavingThread): each pending edit is written as SaveReplyTemplateData writes a
    /// template's, an empty value removes the property, any other sets it on a record that
    /// carries only the id; each edit counts once on the save bar unless its save fails, which is
    /// shown.
    /// </summary>
    public partial class FrmGridContainer : Form
    {
        private void SaveContactData()
        {
            var sortedSet = new SortedSet<ContactCellChangeValue>(mAllChangedContactCellsOnCurrentPage, new ContactCellChangeComparer());
            foreach (ContactCellChangeValue contactCellChangeValue in sortedSet)
            {
                try
                {
                    if (contactCellChangeValue.Value == null || contactCellChangeValue.Value.Equals(string.Empty))
                    {
                        ContactIndexController.Remove(contactCellChangeValue.ContactId, contactCellChangeValue.Property);
                    }
                    else if (contactCellChangeValue.Value == DBNull.Value)
                    {
                        ContactIndexController.Remove(contactCellChangeValue.ContactId, contactCellChangeValue.Property);
                        UpdateCell(contactCellChangeValue.Row, ContactPropertyName.DateModified.ToString(), DateTime.UtcNow);
                    }
                    else
                    {
                        var updatedRecord = new ContactRecord(contactCellChangeValue.ContactId);
                        updatedRecord.SetPropertyValue(contactCellChangeValue.Property, contactCellChangeValue.Value);
                        ContactIndexController.Update(updatedRecord);
                        UpdateCell(contactCellChangeValue.Row, ContactPropertyName.DateModified.ToString(), updatedRecord.DateModified.Value);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Exception, "The following error occured while saving values: {0}", ex);
                    MessageBox.Show(string.Format("Cannot save property {0}: {1}", contactCellChangeValue.Property, ex.Message), "Update property", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }

                mFilesSaved++;
                UpdateSaveBar("Saving: ");
            }
        }

        private void SavePopularityData()
        {
            var sortedSet = new SortedSet<PopularityCellChangeValue>(mAllChangedPopularityCellsOnCurrentPage, new PopularityCellChangeComparer());
            foreach (PopularityCellChangeValue popularityCellChangeValue in sortedSet)
            {
                try
                {
                    if (popularityCellChangeValue.Value == null || popularityCellChangeValue.Value.Equals(string.Empty))
                    {
                        PopularityIndexController.Remove(popularityCellChangeValue.Id, popularityCellChangeValue.Property);
                    }
                    else if (popularityCellChangeValue.Value == DBNull.Value)
                    {
                        PopularityIndexController.Remove(popularityCellChangeValue.Id, popularityCellChangeValue.Property);
                        UpdateCell(popularityCellChangeValue.Row, PopularityPropertyName.DateModified.ToString(), DateTime.UtcNow);
                    }
                    else
                    {
                        var updatedRecord = new PopularityRecord(popularityCellChangeValue.Id);
                        updatedRecord.SetPropertyValue(popularityCellChangeValue.Property, popularityCellChangeValue.Value);
                        PopularityIndexController.Update(updatedRecord);
                        UpdateCell(popularityCellChangeValue.Row, PopularityPropertyName.DateModified.ToString(), updatedRecord.DateModified.Value);
                    }
                }
                catch (Exception ex)
                {
                    Logger.Log(this, Level.Exception, "The following error occured while saving values: {0}", ex);
                    MessageBox.Show(string.Format("Cannot save property {0}: {1}", popularityCellChangeValue.Property, ex.Message), "Update property", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    continue;
                }

                mFilesSaved++;
                UpdateSaveBar("Saving: ");
            }
        }
    }
}
