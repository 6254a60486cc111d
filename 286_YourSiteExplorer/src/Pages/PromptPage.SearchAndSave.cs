/*
 * Filters the non-member grids of the prompt page's dual-grid membership controls, reacts to
 * membership edits on the bound prompt, and brackets each save. Each search handler filters a
 * backing collection by a case-insensitive name match, rebinds the grid and refreshes the record
 * count through UpdateSelectedRecordCount. Membership changes mark the page dirty and reset
 * grouping lists on every tab that shows the same category. App_BeforeSave starts a stopwatch and
 * hands the prompt only its dirty child items. App_AfterSave rebuilds the membership controls and
 * logs the elapsed time from that same stopwatch.
 */
using Csla;
using jaltaRen.Configuration.BusinessObjects;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue;
using jaltaRen.Configuration.BusinessObjects.IntelligentQueue.Prompts;
using jaltaRen.Configuration.BusinessObjects.Security;
using jaltaRen.CustomControls;
using jaltaRen.CustomControls.Types;
using jaltaRen.Framework.Common;
using jaltaRen.Framework.Common.Logging;
using jaltaRen.Lookup;
using YourSiteExplorer.ObjectModel.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using YourSiteExplorer.Properties;
using YourSiteExplorer.ObjectModel;
using IWorkflowEntity = jaltaRen.Configuration.BusinessObjects.IntelligentQueue.IWorkflowEntity;

namespace YourSiteExplorer.Pages
{
    using Resources = YourSiteExplorer.Properties.Resources;
    public partial class PromptPage : DataPageBase
    {
        private void GridTextNonMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // Both sides are lowered before Contains, so a search for "wel" matches "Welcome". The
            // query is deferred, so the name and language checks run each time the grid enumerates
            // the results, not when the search fires.
            var results = mPromptTextCollection.Where(ms => ms.Name.ToLower().Contains(e.RawSearchString.ToLower()) && ms.Language == (Languages)cmbLanguage.SelectedValue);
            dualGridMembershipControlText.GridNonMembers.Grid.DataSource = results;
            UpdateSelectedRecordCount(dualGridMembershipControlText.GridNonMembers.Grid, dualGridMembershipControlText.NonMembersPagingControl);
        }

        private void GridSystemNonMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // Filters the same way as the text search, but over system recordings and with that
            // control's grid and paging control.
            var results = mPromptSystemRecordingCollection.Where(ms => ms.Name.ToLower().Contains(e.RawSearchString.ToLower()) && ms.Language == (Languages)cmbLanguage.SelectedValue);
            dualGridMembershipControlSystemPrompt.GridNonMembers.Grid.DataSource = results;
            UpdateSelectedRecordCount(dualGridMembershipControlSystemPrompt.GridNonMembers.Grid, dualGridMembershipControlSystemPrompt.NonMembersPagingControl);
        }

        private void PromptGridNonMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // Call variables are filtered by name only; the language selection plays no part here.
            IEnumerable<CallVariable> results = mCallVariableCollection.Where(ms => ms.Name.ToLower().Contains(e.RawSearchString.ToLower()));
            dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.DataSource = results;
            UpdateSelectedRecordCount(dualGridMembershipControlVariablePrompt.GridNonMembers.Grid, dualGridMembershipControlVariablePrompt.NonMembersPagingControl);
        }

        private void PromptGridNonMembers_SearchReset(object sender, EventArgs e)
        {
            // Rebinding the full collection undoes any earlier filter, and the record count is
            // then recomputed.
            dualGridMembershipControlVariablePrompt.GridNonMembers.Grid.DataSource = mCallVariableCollection;
            UpdateSelectedRecordCount(dualGridMembershipControlVariablePrompt.GridNonMembers.Grid, dualGridMembershipControlVariablePrompt.NonMembersPagingControl);
        }

        private void QueuestatsGridNonMembers_PerformSearch(object sender, PerformSearchEventArgs e)
        {
            // The cast lets LINQ run over the queue-stat pairs. Matching uses the pair's string
            // Value, not its enum Key.
            IEnumerable<KeyValuePair<Enum, string>> results = ((IEnumerable<KeyValuePair<Enum, string>>)mListQueueStats).Where(ms => ms.Value.ToLower().Contains(e.RawSearchString.ToLower()));
            dualGridMembershipControlQueuestats.GridNonMembers.Grid.DataSource = results;
            UpdateSelectedRecordCount(dualGridMembershipControlQueuestats.GridNonMembers.Grid, dualGridMembershipControlQueuestats.NonMembersPagingControl);
        }

        private void QueuestatsGridNonMembers_SearchReset(object sender, EventArgs e)
        {
            // Clears a queue-stat search by binding the complete list again.
            dualGridMembershipControlQueuestats.GridNonMembers.Grid.DataSource = mListQueueStats;
            UpdateSelectedRecordCount(dualGridMembershipControlQueuestats.GridNonMembers.Grid, dualGridMembershipControlQueuestats.NonMembersPagingControl);
        }
        
        private void DataSource_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change to "Members", compared without regard to case, on a dirty prompt
            // counts here. The system-text case returns early, so PromptChange never runs for that
            // category.
            if (e.PropertyName.Equals("Members", StringComparison.CurrentCultureIgnoreCase) && DataSource.Category == Resources.SystemText && DataSource.IsDirty)
            {
                ApplySystemPromptTemplate();
                return;
            }
            // PromptChange runs only when the workflow prompt list has at least one entry.
            if (e.PropertyName.Equals("Members", StringComparison.CurrentCultureIgnoreCase) && DataSource.IsDirty && mWorkflowsPromptList.Count > 0)
            {
                PromptChange();
            }
        }

        private void ApplySystemPromptTemplate()
        {
            // Assumes the active tab's page is a DataSplitLayoutPageBase whose CategoryPage is a
            // PromptCategoryPage. After the paste, the container is refreshed so the page shows
            // the result.
            var dataSplitLayoutPageBase = ObjectModel.App.ActiveTab.Page as DataSplitLayoutPageBase;
            (dataSplitLayoutPageBase.CategoryPage as PromptCategoryPage).CopyPastePrompt();
            DataSourceContainer.Refresh();
        }

        protected override void OnDataSourceChanged(object sender, ContainerDataSourceChangedEventArgs e)
        {
            // The base handling runs before this page adjusts its dirty flag.
            base.OnDataSourceChanged(sender, e);

            if (e.ChangeType == ItemChangeType.Saved)
            {
                // A completed save clears the page's dirty flag.
                PageIsDirty = false;
            }

            // The null check comes before MembershipChanged, so events without a property name
            // never mark the page dirty.
            if (e.ChangedPropertyName != null && DataGroupPageBase.MembershipChanged(e))
            {
                PageIsDirty = true;
                InvalidatePromptGrid();
            }
        }

        private void InvalidatePromptGrid() 
        {
            // Finds the category that owns this page's container, then asks every tab holding that
            // category to rebuild its grouping-filtered list. The null checks skip this quietly
            // when no category, tab list or category page exists.
            var category = ObjectModel.App.GetCategoryForContainer(DataSourceContainer);
            if (category != null)
            {
                var tabs = ObjectModel.App.Tabs.FindAllTabsContainingBusinessObjectContainer(category);
                if (tabs != null)
                {
                    foreach (var tab in tabs)
                    {
                        var dataSplitLayoutPageBase = tab.Page as DataSplitLayoutPageBase;
                        if (dataSplitLayoutPageBase != null && dataSplitLayoutPageBase.CategoryPage != null)
                        {
                            dataSplitLayoutPageBase.CategoryPage.InvalidiateGroupingFilteredList();
                        }
                    }
                }
            }
        }

        protected override void App_AfterSave(object sender, AfterSaveEventArgs e)
        {
            // With a saved prompt, the membership entity is pointed at it before
            // InitializateMembershipControls runs, and the non-member grids are redrawn.
            if (DataSource != null)
            {
                SetupControlsForSiteBasedSecurity();
                mMembershipEntity = DataSource;
                InitializateMembershipControls();
                dualGridMembershipControlQueuestats.GridNonMembers.Grid.Refresh();
                dualGridMembershipControlCustomPrompt.GridNonMembers.Grid.Refresh();
                dualGridMembershipControlSystemPrompt.GridNonMembers.Grid.Refresh();
                dualGridMembershipControlText.GridNonMembers.Grid.Refresh();
            }

            // The callflow selection is refreshed and the base handler runs whether or not a data
            // source is present.
            ObjectModel.App.RefreshCallflowSelectObject(sender, EventArgs.Empty);
            base.App_AfterSave(sender, e);
            // Stops the stopwatch started in App_BeforeSave, so the logged time covers the span
            // from before-save to after-save.
            mSaveStopWatch.Stop();
            Logger.Log(Level.Performance, "Saving Prompt took {0} ms", mSaveStopWatch.ElapsedMilliseconds);
        }

        protected override void App_BeforeSave(object sender, BeforeSaveEventArgs e)
        {
            // Reset already stops and zeroes the stopwatch, and Start then begins a fresh
            // measurement.
            mSaveStopWatch.Reset();
            mSaveStopWatch.Stop();
            mSaveStopWatch.Start();

            // When the data source is missing or not dirty the collections are left as they are and
            // only the base save runs.
            if (DataSource != null && DataSource.IsDirty)
            {
                // Only dirty items are copied. For example, ten custom recordings with two edited
                // give a collection of two for the prompt to save.
                var customRecordings = new PromptCustomRecordingCollection();
                mPromptCustomRecordingCollection.Where(cr => cr.IsDirty).ToList().ForEach(customRecordings.Add);
                DataSource.SetCustomRecordingCollection(customRecordings);

                var systemRecordings = new PromptSystemRecordingCollection();
                mPromptSystemRecordingCollection.Where(cr => cr.IsDirty).ToList().ForEach(systemRecordings.Add);
                DataSource.SetSystemRecordingCollection(systemRecordings);

                var promptTexts = new PromptTextCollection();
                mPromptTextCollection.Where(cr => cr.IsDirty).ToList().ForEach(promptTexts.Add);
                DataSource.SetTextCollection(promptTexts);
            }
            // The base save runs in every case, after the collections have been handed over.
            base.App_BeforeSave(sender, e);
        }
    }
}
