using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Elderix.Routing.Workflow.Common;
using jaltaRen.Common;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Framework.ContactCenterManagement.Windows.Forms.Dialogs.Tasks;
using jaltaRen.Framework.IO;
using jaltaRen.Lookup;
using Syncfusion.Grouping;
using Syncfusion.Windows.Forms.Grid;
using Syncfusion.Windows.Forms.Grid.Grouping;
using Csla;
using YourSiteExplorer.Dialogs.Ivr;
using YourSiteExplorer.ObjectModel;
using YourSiteExplorer.Properties;
using YourSiteExplorer.Utils;
using Enumerable = System.Linq.Enumerable;
using File = System.IO.File;
using FileInfo = System.IO.FileInfo;
using Path = System.IO.Path;
using PromptTypes = Elderix.Routing.Workflow.Common.Prompt.PromptTypes;
using Queryable = System.Linq.Queryable;


namespace YourSiteExplorer.Pages
{
    using App = YourSiteExplorer.ObjectModel.App;
    using Resources = YourSiteExplorer.Properties.Resources;
	public partial class PromptPage : DataPageBase
	{
		protected virtual void dualGridMembershipControl_TableQueryCellStyleInfo(object sender, GridTableCellStyleInfoEventArgs e)
		{
            try
			{
                Record r = e.TableCellIdentity.DisplayElement.GetRecord();
				if(r != null)
				{
                    PromptMember pm = r.GetData() as PromptMember;

					// Column 0 maps to descriptor column 0; any later display column maps to the
					// descriptor column one to its left. For example, display column 3 reads the
					// mapping name of descriptor column 2.
					int colIndex = e.TableCellIdentity.ColIndex == 0 ? e.TableCellIdentity.ColIndex : e.TableCellIdentity.ColIndex - 1;

					// Guards the descriptor lookup so that a display column past the last
					// descriptor column is skipped.
					if (e.TableCellIdentity.Table.TableDescriptor.Columns.Count > colIndex)
					{
                        if (e.TableCellIdentity.Table.TableDescriptor.Columns[colIndex].MappingName == "ValueField")
						{
							// This dereferences pm before the null check further down. The catch
							// below absorbs the exception if the record is not a PromptMember.
							if (pm.PromptType != PromptTypes.UserControl)
							{
                                e.Style.CellType = "Static"; 
                                e.Style.ReadOnly = true;
							}
							else
							{
                                e.Style.CellType = "TabUserControl"; 
							}
						}
					}
                    
                    // Bold marks members with unsaved edits and members newly added to the group
                    // during this session.
                    e.Style.Font.Bold = (pm != null && (pm.IsDirty || pm.IsNewGroupMember));

                    if (pm != null)
                    {
                        // A red background flags a member whose file is not on the hard drive.
                        // Members whose file is present keep the grid's own background.
                        e.Style.BackColor = pm.IsFileOnHardDrive ? System.Drawing.Color.Transparent : System.Drawing.Color.Red;
                    }
				}
			}
			catch (Exception)
			{
			}
		}

        void GridNonMembers_AddRow(object sender, AddRowEventArgs e)
		{
            // The add-options panel sits just right of the first toolstrip item, one
            // toolstrip-item height below the top of the non-members grid, so it appears under the
            // add button.
            pnlAddOptions.Location = new System.Drawing.Point(dualGridMembershipControlCustomPrompt.GridNonMembers.ToolStrip.Items[0].Size.Width, dualGridMembershipControlCustomPrompt.GridNonMembers.Location.Y +
                                                              dualGridMembershipControlCustomPrompt.GridNonMembers.ToolStrip.Items[1].Height);
			pnlAddOptions.Visible = true;
			pnlAddOptions.Focus();
		}

        void GridTextNonMembers_AddRow(object sender, AddRowEventArgs e)
        {
            // The same placement as the custom prompt panel, measured against the text grid's
            // toolstrip.
            pnlAddTextOptions.Location = new System.Drawing.Point(dualGridMembershipControlText.GridNonMembers.ToolStrip.Items[0].Size.Width, dualGridMembershipControlText.GridNonMembers.Location.Y +
                                                                  dualGridMembershipControlText.GridNonMembers.ToolStrip.Items[1].Height);
            pnlAddTextOptions.Visible = true;
            pnlAddTextOptions.Focus();
        }

        void GridVariableNonMembers_AddRow(object sender, AddRowEventArgs e)
        {
            // Call variables are added to the local collection only. Nothing is saved here; the
            // non-members list is rebuilt so the new variable can be selected.
            using (var newVarDialog = new AddPromptVariable())
            {
                if (newVarDialog.ShowDialog() == DialogResult.OK)
                {
                    mCallVariableCollection.Add(newVarDialog.NewVariable);

                    RefreshNonMembersDataSource();
                    InvalidatePromptGrid();
                }
            }
        }

        void dualGridMembershipControlNonMembers_AddingToSelectedList(object sender, jaltaRen.CustomControls.GridItemsChangedEventArgs e)
        {
            try
            {
                BeginUpdateDualMembershipGrid();

                if (e.Items != null)
                {
                    // The whole batch is typed from its first item, so a batch is expected to be
                    // either all entities or all queue-stat pairs. A mixed batch would fail in the
                    // loop cast and be reported by the catch.
                    if (e.Items[0] is IEntity)
                    {
                        List<IEntity> members = new List<IEntity>();

                        foreach (object item in e.Items)
                        {
                            IEntity entity = item as IEntity;

                            // Call variables are not added as they are. Each is wrapped in a new
                            // PromptVariable bound to the currently selected language, with the
                            // variable's ID kept as the reference.
                            if (entity is CallVariable)
                            {
                                var pv = PromptVariable.New();
                                pv.Name = entity.Name;
                                pv.Language = (Languages) cmbLanguage.SelectedValue;
                                pv.VariableId = entity.ID;
                                members.Add(pv);
                            }
                            else
                            {
                                members.Add(entity);
                            }
                        }

                        DataSource.AddToGroup(members.ToArray());

                        // Mark it clean after the apply button is pressed
                        if (mApplyCopy)
                        {
                            DataSource.MarkClean();
                        }

                        RefreshSelectedMembersDataSource();

                    }
                    else if (e.Items[0] is System.Collections.Generic.KeyValuePair<eQueueStatType, string>)
                    {
                        List<IEntity> members = new List<IEntity>();

                        foreach (System.Collections.Generic.KeyValuePair<eQueueStatType, string> item in e.Items)
                        {
                            // Each queue-stat pair becomes a PromptQueue. The key is the statistic
                            // type, the value is the display name, and the language is the one
                            // currently selected.
                            var pq = PromptQueue.New();
                            pq.Name = item.Value;
                            pq.QueueStatsType = item.Key;
                            pq.Language = (Languages) cmbLanguage.SelectedValue;

                            members.Add(pq);
                        }

                        DataSource.AddToGroup(members.ToArray());

                        // Mark it clean after the apply button is pressed
                        if (mApplyCopy)
                        {
                            DataSource.MarkClean();
                        }

                        RefreshSelectedMembersDataSource();
                    }
                }

                UpdateMembersTotalControl();
                // Validation runs after the totals are updated, so errors such as a missing
                // language reflect the new membership.
                DataSource.Validate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                // Runs even when adding failed, so the grid is never left suspended.
                EndUpdateDualMembershipGrid();
            }
        }

        void tsRecordNewAudioFile_Click(object sender, EventArgs e)
        {
            using (var recordingForm = new RecordingForm((Languages) cmbLanguage.SelectedValue, PromptTypes.Audio))
            {
                recordingForm.Location = PointToScreen(dualGridMembershipControlCustomPrompt.GridNonMembers.ToolStrip.Location);

                if (recordingForm.ShowDialog() == DialogResult.OK)
                {
                    var prompt = recordingForm.GetDefaultRecordedPromptRecord();
                    // The recording is saved before it is added to the local collection, so the list
                    // only ever shows persisted recordings.
                    prompt.Save();
                    mPromptCustomRecordingCollection.Add(prompt);
                    RefreshCustomNonMemberGrid();
                }
            }
        }

        void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This call ensures there is a validation error if the new language selected
            // is not in the language collection for the prompt.
            // Selecting a value with no language skips both this assignment and the grid rebuild.
            if (cmbLanguage.SelectedValue != null)
            {
                DataSource.LanguageSelected = (Languages) cmbLanguage.SelectedValue;
                InitializateMembershipControls();
                DataSource.Validate();
            }
        }
        
        void Model_QueryColWidth(object sender, GridRowColSizeEventArgs e)
        {
            // This event handler manages the column widths

            // We want the UI to appear active by filling the grid widty -is a workaround
            // for an inability to use percentage widths on the column size in the xml file.
            // This, along w/ dynamic expansion of the grid is what normally has to happen to 
            // give the illusion of an active gui.


            // Cast the sender passed in for convenience
            GridTableModel model = sender as GridTableModel;

            // grab the active grid from within the control for convenience w/ some of the calcs.
            GridControlBase tableView = model.ActiveGridView as GridControlBase;

            // model is dereferenced on the line before this null check, so a sender that is not a
            // GridTableModel throws before it is reached.
            if (model != null && tableView != null)
            {
                // Also for convenience - most of the calcs want to exclude the last (index of -1) and 2nd to 
                // the last (index - 2).

                // why? last isn't shown - because it's the scaler column (which dynamically expands to fill the space); 
                // 2nd to last typically contains embedded controls that shouldn't be changed.
                int lastColIndex = model.ColCount - 2;

                // If the item being measured is the first actual column to be worked on
                // then we need to ignore the sizing harness, as this specific column length
                // would indirectly impact itself if we didn't.
                if (e.Index == lastColIndex)
                {
                    // Sums the widths of columns 0 through lastColIndex - 1. With a ColCount of 5,
                    // lastColIndex is 3, so columns 0 to 2 are summed and column 3 takes the
                    // remaining client width.
                    int totalSizing = model.ColCount <= 0 ? 0 : model.ColWidths.GetTotal(0, lastColIndex - 1);

                    // Make it the width of the basegrid
                    e.Size = tableView.ClientRectangle.Width - totalSizing;

                    // Now we handled it, so let the framework know not to do so as well.
                    e.Handled = true;
                }
            }
        }



        void tsAddExistingAudioFile_Click(object sender, EventArgs e)
        {
            string[] newFileNames;

            Languages selectedLanguage = (Languages) cmbLanguage.SelectedValue;

            var files = GeneratePromptRecordingsFromWaveFiles(true, selectedLanguage);

            if (files.Count != 0)
            {
                // Duplicates are matched on filename plus language, and under site-based security
                // only within the associated site. Identical names for other languages or sites
                // are allowed.
                newFileNames = files.Select(p => p.Filename).ToArray();

                // We now need to make sure no one else got into our current repository, and added one of hte same name.
                // do a basic check for that
                var checkFiles = mPromptCustomRecordingCollection.Where(p => newFileNames.Contains(p.Filename) && p.Language == selectedLanguage);

                if (App.UsingSiteBasedSecurity())
                    checkFiles = checkFiles.Where(pr => pr.SiteRefId == ClientContext.AssociatedSite);

                // One clash rejects the whole import, not just the clashing file. Nothing is saved
                // in that case.
                if (!checkFiles.Any())
                {
                    PromptCustomRecordingCollection newWaveFiles = new PromptCustomRecordingCollection();

                    // we simply add the custom files to those available.
                    files.ForEach(c => newWaveFiles.Add(c));

                    // The new files are saved together as a separate collection and only then
                    // merged into the cached list, so the cached list never holds unsaved imports.
                    newWaveFiles.Save();
                    mPromptCustomRecordingCollection.AddAll(newWaveFiles);

                    // refresh the collection, so it's sorted correctly
                    RefreshCustomNonMemberGrid();
                }
                else
                {
                    TaskDialog.MessageBox(ParentForm, Resources.Error_Title, Resources.MessageInstruction_DuplicateFileName,
                                          String.Format(Resources.MessageDescription_DuplicateFileName, checkFiles.FirstOrDefault().Filename), PublicTaskDialogEnums.eTaskDialogButtons.OK, PublicTaskDialogEnums.eSysIcons.Warning);
                }


            }
        }


        // shared in various different cosumers
        public static List<PromptRecording> GeneratePromptRecordingsFromWaveFiles(bool selectMultiple, Languages language)
		{
            return AudioHelper.AddCustomWaveFiles(selectMultiple, language);
		}

		/// <summary>
		/// Create the text prompt member for this prompt
		/// </summary>
		/// <param name="language"></param>
		/// <param name="previousValue">If this is not empty, it's an indication we are editing, rather than creating a new one</param>
		/// <returns></returns>
        public static List<IEntity> CreateTextPromptMember(Languages language, string previousValue)
		{
			var promptRecordings = new List<IEntity>();
			string filename = string.Empty;

			try
			{
                // An empty previousValue opens a blank dialog. Anything else, null included, opens
                // the editing form of the dialog. tsmText_Click passes null, so it gets the
                // editing form.
                using (var atd = previousValue == string.Empty ? new AddTextDialog() : new AddTextDialog(previousValue, false))
				{
					if (atd.ShowDialog() == DialogResult.OK)
					{
						// Save the text file, then the record of it.
                        if (atd.FileAdded == true)
						{
							string shortFilename;
                            // The file name is built from the first 30 characters of the text. Two
                            // texts sharing those 30 characters produce the same name, so a
                            // numbered suffix is added to keep the earlier file.
                            if (atd.TextToSpeech.Length > 30)
                                shortFilename = atd.TextToSpeech.Substring(0, 30);
							else
                                shortFilename = atd.TextToSpeech;

							// ssml used here to describe the speech server markup language
							if (!shortFilename.ToLowerInvariant().EndsWith(".ssml"))
							{
								shortFilename += ".ssml";
								// Invalid file-name characters are stripped only when ".ssml" had
								// to be appended. A name the user already ended in ".ssml" is used
								// unstripped.
								shortFilename = Path.GetInvalidFileNameChars().Aggregate(shortFilename, (current, c) => current.Replace(c.ToString(), String.Empty));
							}

							var fullFilename = PromptRecording.GetFullPath(language, shortFilename, PromptTypes.Text, ClientContext.AssociatedSite);
							for (int i = 1; File.Exists(fullFilename); i++)
								fullFilename = PromptRecording.GetFullPath(language, Path.GetFileNameWithoutExtension(shortFilename) + "_" + i + Path.GetExtension(shortFilename), PromptTypes.Text, ClientContext.AssociatedSite);

							File.WriteAllText(fullFilename, atd.TextToSpeech);

                            filename = new FileInfo(fullFilename).Name;
						}
						else
						{
							// Without a file, the raw text itself becomes the recording's
							// filename.
							filename = atd.TextToSpeech;
						}

						var pt = PromptRecording.New(filename, language, PromptTypes.Text);

						// An invalid record is neither saved nor returned, so the caller can
						// receive an empty list.
						if (pt.IsValid)
						{
							pt.Save();

							promptRecordings.Add(pt);
						}
					}
				}
			}
			catch(Exception exp)
			{
				// Failures are logged and an empty or partial list is returned. Callers are never
				// told that the operation failed.
				Logger.Log(exp);
			}

			return promptRecordings;
		}
        /// <summary>
        /// Shared import routine used in various places.
        /// </summary>
        /// <param name="fileNames"></param>
        /// <param name="language"></param>
        public void ImportSSMLFile(List<string> fileNames, Languages language)
        {
            var files = new List<PromptRecording>();

            // create the necessary structures in the repository.
            foreach (var fileName in fileNames)
            {
                var stream = fileName;
                var name = Path.GetFileName(fileName);

                var ssml = PromptRecording.New();
                // The file content is stored compressed in the record. The name used is the bare
                // file name, without its directory.
                ssml.FileData = Compressor.StreamFileCompressed(stream);
                ssml.Filename = name;
                ssml.Name = ssml.Filename;
                ssml.Language = language;
                ssml.PromptType = PromptTypes.Text;

                files.Add(ssml);
            }

            if (files.Count != 0)
            {

                
                string[] newFileNames = files.Select(p => p.Filename).ToArray();

                // We now need to make sure no one else got into our current repository, and added one of hte same name.
                // do a basic check for that
                var checkFiles = mPromptTextCollection.Where(p => newFileNames.Contains(p.Filename) && p.Language == language);

                if(App.UsingSiteBasedSecurity())
                    checkFiles = checkFiles.Where(pr => pr.SiteRefId == ClientContext.AssociatedSite);

                if(!checkFiles.Any())
                {

                    // This mirrors the audio import: all the files are saved as one batch, then
                    // merged into the cached text list.
                    PromptTextCollection filesToAdd = new PromptTextCollection();
                    
                    // we simply add the custom files to those available.
                    files.ForEach(c => filesToAdd.Add(c));
                
                    filesToAdd.Save();
                    mPromptTextCollection.AddAll(filesToAdd);
                
                    // refresh the collection, so it's sorted correctly
                    RefreshTextNonMemberGrid();

                }
                else
                {
                    TaskDialog.MessageBox(ParentForm, YourSiteExplorer.Properties.Resources.Error_Title,
                                          YourSiteExplorer.Properties.Resources.MessageInstruction_DuplicateFileName,
                                          String.Format(YourSiteExplorer.Properties.Resources.MessageDescription_DuplicateFileName, checkFiles.FirstOrDefault().Filename), PublicTaskDialogEnums.eTaskDialogButtons.OK,
                                          PublicTaskDialogEnums.eSysIcons.Warning);
                }

            }
        }

        void RefreshCustomNonMemberGrid()
        {
            RefreshLanguageSpecificCustomCollection();
            dualGridMembershipControlCustomPrompt.GridNonMembers.Refresh();
            UpdateMembersTotalControl();
            UpdateSelectedRecordCount(dualGridMembershipControlCustomPrompt.GridNonMembers.Grid, dualGridMembershipControlCustomPrompt.NonMembersPagingControl);
        }

        void RefreshTextNonMemberGrid()
        {
            RefreshLanguageSpecificTextCollection();
            dualGridMembershipControlText.GridNonMembers.Refresh();
            UpdateMembersTotalControl();
            UpdateSelectedRecordCount(dualGridMembershipControlText.GridNonMembers.Grid, dualGridMembershipControlText.NonMembersPagingControl);
        }

        public void ResetRequestChange()
        {
            mFirstChangeRequest = true;
        }
		
		void PromptChange()
		{
            // The confirmation logic runs only on the first change after ResetRequestChange. Later
            // changes just refresh the grid.
            if (mFirstChangeRequest)
            {
                mFirstChangeRequest = false;

                if (mShowPromptChangeDialog)
                {
                    ConfirmPromptChangesDialog dialog = new ConfirmPromptChangesDialog();
                    ConfirmPromptChangesDialogResponse response = dialog.ShowResponseDialog(App.ApplicationContext.MainForm);

                    if (response.DialogResult == DialogResult.OK)
                    {
                        // Applying to the current site only copies the prompt first, through the
                        // category page, and then sets mApplyCopy so that later additions mark the
                        // source clean.
                        if (response.ApplyToAll == false)
                        {
                            var page = ((YourSiteExplorer.ObjectModel.App.ActiveTab.Page as DataSplitLayoutPageBase));

                            if (page.CategoryPage is PromptCategoryPage)
                            {
                                (page.CategoryPage as PromptCategoryPage).CopyPastePrompt();
                            }

                            mApplyCopy = true;
                        }


                        // Once the user ticks "remind me", the dialog is not shown again, and that
                        // same choice is applied automatically on later first changes.
                        if (response.RemindMe == true)
                        {
                            mShowPromptChangeDialog = false;

                            // this flag states whether to do the copy above when the prompt
                            // page is non dirty and someone double-clicks on a node.  Also indicates
                            // whether the prompt change was "applied to all sites"
                            mActionCopyPromptChange = response.ApplyToAll == false;
                        }
                    }
                }
                else
                {
                    if (mActionCopyPromptChange)
                    {
                        // Unlike the dialog branch, this cast is not type-checked and assumes the
                        // category page is a PromptCategoryPage.
                        var page = App.ActiveTab.Page as DataSplitLayoutPageBase;

                        (page.CategoryPage as PromptCategoryPage).CopyPastePrompt();
                        mApplyCopy = true;
                    }


                }
            }

            RefreshSelectedMembersDataSource();
        }

        static void UpdateSelectedRecordCount(GridGroupingControl grid, jaltaRen.CustomControls.PagingControl pagingControl)
        {
            if (grid.Table.SelectedRecords.Count > 0)
            {
                // Making the first selected record current is left to drive the paging display.
                // With no selection, the pager is re-initialised directly and shows a count of
                // zero.
                grid.Table.SelectedRecords[0].Record.SetCurrent();
            }
            else
            {
                pagingControl.Initialize(pagingControl.CurrentPageIndex, grid.Table.GetRecordCount(), grid.Table.Records.Count);
                pagingControl.SelectedRecordsCount = 0;
            }
        }

        void tsmText_Click(object sender, EventArgs e)
        {
            var members = PromptPage.CreateTextPromptMember((Languages) cmbLanguage.SelectedValue, null);

            DataSource.AddToGroup(members.ToArray());

            RefreshSelectedMembersDataSource();

            // If any include ssml - create a file to link it up
            var texts = members.Where(n => n.Name.EndsWith(".ssml"));

            // Only members whose name ends in ".ssml", meaning file-backed text, are also added to
            // the text non-members list. Inline text is not added there.
            mPromptTextCollection.AddAll(texts);

            RefreshTextNonMemberGrid();
        }

        void tsmAddFile_Click(object sender, EventArgs e)
        {
            Languages language = (Languages)cmbLanguage.SelectedValue;
            var files = new List<PromptRecording>();
            
            OpenFileDialog ofd = new OpenFileDialog();
            // The dialog does not set Multiselect, so FileNames holds at most one path.
            ofd.Filter = "Speech Server Markup Language files (.ssml) | *.ssml";
            DialogResult dr = ofd.ShowDialog();

            if (dr == DialogResult.OK)
            {
                ImportSSMLFile(ofd.FileNames.ToList(), language);
            }
        }
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
	}
}
