/*
 * Builds the column layout of a Syncfusion GridDataControl for a folder view, choosing one of
 * three column sets from the folder's content type and, for search folders, from the folder's
 * display name. A caller invokes PrepareColumns, which wraps the work in a delegate assigned to
 * Extension.ExecuteOnUIThread. That delegate clears the grid's visible columns and calls exactly
 * one private builder, which appends columns in display order. The builders share one centered
 * cell style created in the constructor. A recovery flag shared by every call on the instance lets
 * a failed build schedule one retry two seconds later, and the next successful build clears it.
 */
using MultimediaExtension.ViewModels;
using jaltaRen.Framework.Common.Logging;
using Syncfusion.Linq;
using Syncfusion.Windows.Controls.Grid;
using Syncfusion.Windows.Data;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace MultimediaExtension.Controllers
{
    /// <summary>
    /// An instance keeps state between calls: the shared cell style and the retry flag. Builds for
    /// different grids through the same instance therefore share one retry allowance.
    /// </summary>
    public class GridColumnManager
    {
        #region Private Members
        /// <summary>
        /// Observer passed to the constructor and stored as given, with no null check.
        /// </summary>
        private IFilterPaneObserver mFilterPaneObserver;
        /// <summary>
        /// One style object assigned to every centered column in all three layouts. A change to it
        /// after construction affects each of those columns at once, so a column that needs a
        /// different look must get its own style instance.
        /// </summary>
        private GridDataColumnStyle mCenteredCellStyle;
        /// <summary>
        /// Set when a failed build schedules its one retry, and cleared by any build that
        /// completes; while it is true, a further failure is only logged. Example: a build fails
        /// and schedules a retry (true), the retry fails and is only logged, and the flag stays
        /// true until some later call succeeds.
        /// </summary>
        private bool mAttemptedRecovery = false;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates the centered style once so all builders can share it; the observer argument is
        /// stored without validation.
        /// </summary>
        public GridColumnManager(IFilterPaneObserver filterPaneObserver)
        {
            // Only horizontal alignment is set; every other style property keeps the library
            // default.
            mCenteredCellStyle = new GridDataColumnStyle() { HorizontalAlignment = HorizontalAlignment.Center };
            mFilterPaneObserver = filterPaneObserver;
        }
        #endregion

        #region Helper Methods
        /// <summary>
        /// Rebuilds the grid's columns for the given content type. Nothing is built during the call
        /// itself: the work is assigned as a delegate to Extension.ExecuteOnUIThread, and every
        /// check, including the null grid check, happens inside that delegate. folderName is read
        /// only for the Search type.
        /// </summary>
        public void PrepareColumns(FolderContentViewModel.FolderContentType contentType, Syncfusion.Windows.Controls.Grid.GridDataControl grid,
                                 string folderName)
        {
            // The closure captures contentType, grid and folderName, so the retry below replays
            // these same arguments rather than any newer ones.
            Extension.ExecuteOnUIThread = new Action(() =>
            {
                // The whole delegate body is inside the try, so an exception from any builder is
                // logged and handled here instead of escaping to whatever runs the delegate.
                try
                {
                    // A null grid ends the delegate quietly: no log entry, no retry, and the
                    // recovery flag keeps its current value.
                    if (grid == null)
                        return;

                    // Clearing first makes each call replace the layout instead of appending to
                    // it. A retry after a partial failure therefore starts from an empty
                    // collection rather than duplicating the columns already added.
                    grid.VisibleColumns.Clear();

                    // A content type with no case here leaves the grid with no columns after the
                    // clear above, yet it still counts as a success and resets the recovery flag.
                    switch (contentType)
                    {
                        // IVQ, Unified and Reporting fall through to the same queue layout, so a
                        // change to PrepareIVQColumns affects all three views.
                        case FolderContentViewModel.FolderContentType.IVQ:
                        case FolderContentViewModel.FolderContentType.Unified:
                        case FolderContentViewModel.FolderContentType.Reporting:
                            // The builders only append, so they rely on the clear above having run
                            // first.
                            PrepareIVQColumns(grid);
                            break;

                        // ACD gets its own layout, with agent timing columns and no queue position
                        // column.
                        case FolderContentViewModel.FolderContentType.ACD:
                            PrepareACDColumns(grid);
                            break;

                        // Search folders use the historical layout, whose columns also depend on
                        // the folder's display name.
                        case FolderContentViewModel.FolderContentType.Search:
                            PrepareHistoricalColumns(grid, folderName);
                            break;
                    }

                    // Reached only when the chosen builder returns without throwing. It re-arms
                    // recovery so that a later failure can schedule its own retry.
                    mAttemptedRecovery = false;
                }
                catch (Exception e)
                {
                    // Passes the exception as the argument for the {0} placeholder, so the logged
                    // text carries the exception's details.
                    jaltaRen.Framework.Common.Logging.Logger
                       .Log(this, Level.Error, "Error preparing columns: {0}", e);

                    // At most one retry is pending per run of failures: the first failure
                    // schedules it, and later failures while the flag is set are only logged.
                    if (!mAttemptedRecovery)
                    {
                        // Set before the timer is created, so a second failure that arrives before
                        // the retry runs does not schedule another one.
                        mAttemptedRecovery = true;

                        // Observable.Timer produces a single value after two seconds and then
                        // completes, so the callback runs once. The returned subscription is not
                        // kept, so the retry cannot be cancelled from here.
                        System.Reactive.Linq.Observable.Timer(TimeSpan.FromSeconds(2)).Subscribe((t) =>
                        {
                            // The retry goes back through PrepareColumns, so its grid work is
                            // again assigned to Extension.ExecuteOnUIThread instead of being done
                            // directly in the timer callback.
                            this.PrepareColumns(contentType, grid, folderName);
                        });
                    }
                }
            });
        }

        /// <summary>
        /// Queue layout used by IVQ, Unified and Reporting. It adds seventeen columns in display
        /// order: the first nine are shown and the last eight are added with IsHidden set. Most
        /// columns map to properties under the row's Model object, but StatusProvider and
        /// AutoServiceLevelCountDown have no Model prefix and resolve against the row item itself.
        /// Every column has AllowFilter set to false.
        /// </summary>
        private void PrepareIVQColumns(Syncfusion.Windows.Controls.Grid.GridDataControl grid)
        {
            //Position in Queue
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.Position,
                MappingName = "Model.PositionInQueue",
                AllowResize = true,
                AllowSort = true,
                AllowDrag = true,
                AllowGroup = true,
                AllowFilter = false,
                ColumnStyle = mCenteredCellStyle,
                Width = new GridDataControlLength(50),
                IsHidden = false,
                MinimumWidth = 20,
            });

            //Media Type
            GridDataVisibleColumn mediaTypeColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.MediaType,
                MappingName = "Model.MediaTypeComparable",
                AllowResize = false,
                AllowGroup = true,
                AllowSort = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = new GridDataControlLength(60)
            };
            // Media type follows queue position here. It is the only column in this layout with
            // resizing turned off, so its 60-pixel width stays fixed.
            grid.VisibleColumns.Add(mediaTypeColumn);

            // Queue
            GridDataVisibleColumn queueColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.QueueName, MappingName = "Model.QueueName",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = new GridDataControlLength(90)
            };
            // Queue name starts at 90 pixels. The fixed widths in this layout are starting sizes
            // on resizable columns, each with a 20-pixel minimum.
            grid.VisibleColumns.Add(queueColumn);

            // Media State
            GridDataVisibleColumn mediaStateColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.MediaState,
                MappingName = "StatusProvider",
                AllowResize = true,
                AllowGroup = true,
                AllowSort = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = new GridDataControlLength(75)
            };
            // Media state maps to StatusProvider on the row item rather than to a Model field, so
            // it follows that property of the row object.
            grid.VisibleColumns.Add(mediaStateColumn);

            // From Address
            GridDataVisibleColumn fromAddressColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.FromAddress,
                MappingName = "Model.FromAddress",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = new GridDataControlLength(200)
            };
            // From address and subject both start at the widest fixed width in this layout, 200
            // pixels.
            grid.VisibleColumns.Add(fromAddressColumn);

            // From Name
            GridDataVisibleColumn fromNameColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.FromName,
                MappingName = "Model.FromName",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = new GridDataControlLength(140)
            };
            // From name starts narrower, at 140 pixels.
            grid.VisibleColumns.Add(fromNameColumn);

            // Subject
            GridDataVisibleColumn subjectColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.Subject,
                MappingName = "Model.Subject",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = new GridDataControlLength(200)
            };
            // Subject is the last fixed-width shown column. Of the two that follow, time in system
            // sizes to its cell content and the countdown sizes to its header.
            grid.VisibleColumns.Add(subjectColumn);

            //Time in System
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.TimeOfferedToSystem,
                MappingName = "Model.TimeOfferedToSystem",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = GridDataControlLength.SizeToCells
            });

            //Service Level Countdown
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.SLCountdown,
                MappingName = "AutoServiceLevelCountDown",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                ColumnStyle = mCenteredCellStyle,
                MinimumWidth = 20,
                Width = GridDataControlLength.SizeToHeader
            });

            //Duration in System
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.DurationInSystem,
                MappingName = "Model.DurationInSystem",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = GridDataControlLength.SizeToHeader,
                IsHidden = true
            });

            //Duration in Queue
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.DurationInQueue,
                MappingName = "Model.DurationInQueue",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = GridDataControlLength.SizeToHeader,
                IsHidden = true
            });

            // Transfer count is hidden and uses the QueueHops resource as its header. It carries
            // an Int32 slider filter pane preset to a LessThan filter joined with And, drawn with
            // a white background and black text, with theming turned off. AllowFilter on the
            // column itself stays false.
            grid.VisibleColumns.Add(
                    //Transfer Count
                    new GridDataVisibleColumn()
                    {
                        HeaderText = Properties.Resources.QueueHops,
                        MappingName = "Model.TransferCount",
                        AllowResize = true,
                        AllowSort = true,
                        AllowGroup = true,
                        AllowDrag = true,
                        AllowFilter = false,
                        FilterPane = new GridDataInt32SliderFilteringPane()
                        {
                            Background = Brushes.White,
                            Foreground = Brushes.Black,
                            PredicateType = PredicateType.And,
                            CurrentFilterType = FilterType.LessThan,
                            IsThemed = false
                        },
                        ColumnStyle = mCenteredCellStyle,
                        MinimumWidth = 20,
                        Width = GridDataControlLength.SizeToHeader,
                        IsHidden = true
                    });

            // The remaining hidden columns keep the same flags. Those that hold short values use
            // the shared centered style.
            grid.VisibleColumns.Add(
                //Queue Dialable
                new GridDataVisibleColumn()
                {
                    HeaderText = Properties.Resources.QueueDialable,
                    MappingName = "Model.QueueDialable",
                    AllowResize = true,
                    AllowSort = true,
                    AllowGroup = true,
                    AllowDrag = true,
                    AllowFilter = false,
                    ColumnStyle = mCenteredCellStyle,
                    MinimumWidth = 20,
                    Width = GridDataControlLength.SizeToHeader,
                    IsHidden = true
                });

            // Priority appears only in this layout; the ACD and historical sets have no priority
            // column.
            grid.VisibleColumns.Add(
                //Priority
                new GridDataVisibleColumn()
                {
                    HeaderText = Properties.Resources.Priority,
                    MappingName = "Model.Priority",
                    AllowResize = true,
                    AllowSort = true,
                    AllowGroup = true,
                    AllowDrag = true,
                    AllowFilter = false,
                    ColumnStyle = mCenteredCellStyle,
                    MinimumWidth = 20,
                    Width = GridDataControlLength.SizeToHeader,
                    IsHidden = true
                });

            // Queue reporting is hidden here but shown in the historical layout. It is followed by
            // collected info at a fixed 140 pixels and then ticket ID, which maps to
            // Model.ConversationId.
            grid.VisibleColumns.Add(
                //Queue Reportable
                new GridDataVisibleColumn()
                {
                    HeaderText = Properties.Resources.QueueReporting,
                    MappingName = "Model.QueueReporting",
                    AllowResize = true,
                    AllowSort = true,
                    AllowGroup = true,
                    AllowDrag = true,
                    AllowFilter = false,
                    ColumnStyle = mCenteredCellStyle,
                    MinimumWidth = 20,
                    Width = GridDataControlLength.SizeToHeader,
                    IsHidden = true
                });

            //Collected Info
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.CollectedInfo,
                MappingName = "Model.CollectedInfo",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = new GridDataControlLength(140),
                IsHidden = true
            });

            //Ticket ID
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.TicketId,
                MappingName = "Model.ConversationId",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = new GridDataControlLength(140),
                IsHidden = true
            });
        }

        /// <summary>
        /// ACD layout of nineteen columns in display order: ten shown and nine hidden. It starts
        /// with media type instead of queue position and adds agent-facing times such as time
        /// offered to agent and last agent response. It has no priority or collected info column.
        /// As in the queue layout, StatusProvider and the two Auto-prefixed mappings resolve
        /// against the row item rather than Model.
        /// </summary>
        private void PrepareACDColumns(Syncfusion.Windows.Controls.Grid.GridDataControl grid)
        {
            //Media Type
            GridDataVisibleColumn mediaTypeColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.MediaType,
                MappingName = "Model.MediaTypeComparable",
                AllowResize = false,
                AllowGroup = true,
                AllowSort = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = new GridDataControlLength(60)
            };
            // Media type is the first column in this layout and again cannot be resized.
            grid.VisibleColumns.Add(mediaTypeColumn);

            // Queue
            GridDataVisibleColumn queueColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.QueueName, MappingName = "Model.QueueName",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = new GridDataControlLength(90)
            };
            // Queue, media state, address, name and subject repeat the queue layout's widths, so
            // both live views start with matching column sizes.
            grid.VisibleColumns.Add(queueColumn);

            // Media State
            GridDataVisibleColumn mediaStateColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.MediaState,
                MappingName = "StatusProvider",
                AllowResize = true,
                AllowGroup = true,
                AllowSort = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = new GridDataControlLength(75),
                MinimumWidth = 20
            };
            // Media state lists Width before MinimumWidth here; initializer order has no effect,
            // and the values match the queue layout.
            grid.VisibleColumns.Add(mediaStateColumn);

            // From Address
            GridDataVisibleColumn fromAddressColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.FromAddress,
                MappingName = "Model.FromAddress",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = new GridDataControlLength(200)
            };
            grid.VisibleColumns.Add(fromAddressColumn);

            // From Name
            GridDataVisibleColumn fromNameColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.FromName,
                MappingName = "Model.FromName",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = new GridDataControlLength(140)
            };
            grid.VisibleColumns.Add(fromNameColumn);

            // Subject
            GridDataVisibleColumn subjectColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.Subject,
                MappingName = "Model.Subject",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = new GridDataControlLength(200)
            };
            // After subject, two timestamp columns size to their cells. The countdown and last
            // agent response that follow size to their headers and are shown.
            grid.VisibleColumns.Add(subjectColumn);

            //Time in System
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.TimeOfferedToSystem,
                MappingName = "Model.TimeOfferedToSystem",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = GridDataControlLength.SizeToCells
            });

            //Time Offered to Agent
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.TimeOfferedToAgent,
                MappingName = "Model.TimeOfferedToAgent",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = GridDataControlLength.SizeToCells
            });

            //Service Level Countdown
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.SLCountdown,
                MappingName = "AutoServiceLevelCountDown",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                ColumnStyle = mCenteredCellStyle,
                Width = GridDataControlLength.SizeToHeader,
                MinimumWidth = 20
            });

            //Time Of Last Agent Response
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.TimeOfLastAgentResponse,
                MappingName = "Model.TimeOfLastAgentResponse",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = GridDataControlLength.SizeToHeader,
                MinimumWidth = 20
            });

            //Duration Since Last Customer Response
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.DurationSinceLastCustomerResponse,
                MappingName = "AutoDurationSinceLastCustomerResponse",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = GridDataControlLength.SizeToHeader,
                MinimumWidth = 20,
                IsHidden = true
            });

            //Duration in System
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.DurationInSystem,
                MappingName = "Model.DurationInSystem",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = GridDataControlLength.SizeToHeader,
                MinimumWidth = 20,
                IsHidden = true
            });

            //Duration with Agent
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.DurationWithAgent,
                MappingName = "Model.DurationWithAgent",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = GridDataControlLength.SizeToHeader,
                MinimumWidth = 20,
                IsHidden = true
            });

            //Time Offered to Queue
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.TimeOfferedToQueue,
                MappingName = "Model.TimeOfferedToQueue",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = GridDataControlLength.SizeToCells,
                MinimumWidth = 20,
                IsHidden = true
            });

            // Duration in queue is hidden and sizes to its header, as do the next three hidden
            // columns.
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.DurationInQueue,
                MappingName = "Model.DurationInQueue",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = GridDataControlLength.SizeToHeader,
                MinimumWidth = 20,
                IsHidden = true
            });

            // Transfer count here takes its header from the TransferCount resource instead of
            // QueueHops. It still maps to Model.TransferCount and has the same slider filter pane
            // settings as in the queue layout.
            grid.VisibleColumns.Add(
                //Transfer Count
                new GridDataVisibleColumn()
                {
                    HeaderText = Properties.Resources.TransferCount,
                    MappingName = "Model.TransferCount",
                    AllowResize = true,
                    AllowSort = true,
                    AllowGroup = true,
                    AllowDrag = true,
                    AllowFilter = false,
                    FilterPane = new GridDataInt32SliderFilteringPane()
                    {
                        Background = Brushes.White,
                        Foreground = Brushes.Black,
                        PredicateType = PredicateType.And,
                        CurrentFilterType = FilterType.LessThan,
                        IsThemed = false
                    },
                    ColumnStyle = mCenteredCellStyle,
                    Width = GridDataControlLength.SizeToHeader,
                    MinimumWidth = 20,
                    IsHidden = true
                });

            // Queue dialable and queue reporting use the shared centered style; no priority column
            // is added in this layout.
            grid.VisibleColumns.Add(
                //Queue Dialable
                new GridDataVisibleColumn()
                {
                    HeaderText = Properties.Resources.QueueDialable,
                    MappingName = "Model.QueueDialable",
                    AllowResize = true,
                    AllowSort = true,
                    AllowGroup = true,
                    AllowDrag = true,
                    AllowFilter = false,
                    ColumnStyle = mCenteredCellStyle,
                    Width = GridDataControlLength.SizeToHeader,
                    MinimumWidth = 20,
                    IsHidden = true
                });

            // Queue reporting is hidden. The ticket ID column that follows maps to
            // Model.ConversationId with a fixed 140-pixel width, as in the queue layout.
            grid.VisibleColumns.Add(
                //Queue Reporting
                new GridDataVisibleColumn()
                {
                    HeaderText = Properties.Resources.QueueReporting,
                    MappingName = "Model.QueueReporting",
                    AllowResize = true,
                    AllowSort = true,
                    AllowGroup = true,
                    AllowDrag = true,
                    AllowFilter = false,
                    ColumnStyle = mCenteredCellStyle,
                    Width = GridDataControlLength.SizeToHeader,
                    MinimumWidth = 20,
                    IsHidden = true
                });

            //Ticket ID
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.TicketId,
                MappingName = "Model.ConversationId",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = new GridDataControlLength(140),
                IsHidden = true
            });
        }

        /// <summary>
        /// Historical layout for search folders. Thirteen columns are always added, none of them
        /// hidden, plus a category column for the History and MyHistory folders and a failed route
        /// reason column for the Failed folder. folderName must not be null: a null value throws at
        /// the first Equals call, and PrepareColumns catches that, logs it and retries once with
        /// the same null.
        /// </summary>
        private void PrepareHistoricalColumns(Syncfusion.Windows.Controls.Grid.GridDataControl grid, string folderName)
        {
            //Media Type
            GridDataVisibleColumn mediaTypeColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.MediaType,
                MappingName = "Model.MediaTypeComparable",
                AllowResize = false,
                AllowGroup = true,
                AllowSort = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = new GridDataControlLength(60),
                MinimumWidth = 20
            };
            // Media type comes first and is fixed at 60 pixels, as in the live layouts.
            grid.VisibleColumns.Add(mediaTypeColumn);

            // string.Equals here is an ordinal, case-sensitive comparison against localized
            // resource text. folderName must exactly match the display name in the current
            // resource culture for the category column, which maps to Model.CategoryString and has
            // a 30-pixel minimum, to appear.
            if (folderName.Equals(Properties.Resources.History) || folderName.Equals(Properties.Resources.MyHistory))
            {
                // Category
                grid.VisibleColumns.Add(new GridDataVisibleColumn()
                {
                    HeaderText = Properties.Resources.Category,
                    MappingName = "Model.CategoryString",
                    AllowResize = true,
                    AllowSort = true,
                    AllowGroup = true,
                    AllowDrag = true,
                    AllowFilter = false,
                    Width = new GridDataControlLength(95),
                    MinimumWidth = 30
                });
            }

            // From Address
            GridDataVisibleColumn fromAddressColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.FromAddress,
                MappingName = "Model.FromAddress",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = new GridDataControlLength(200),
                MinimumWidth = 20
            };
            // Address and name both start at 200 pixels here, so the name column is wider than in
            // the live layouts.
            grid.VisibleColumns.Add(fromAddressColumn);

            // From Name
            GridDataVisibleColumn fromNameColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.FromName,
                MappingName = "Model.FromName",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = new GridDataControlLength(200),
                MinimumWidth = 20
            };
            grid.VisibleColumns.Add(fromNameColumn);

            // Queue
            GridDataVisibleColumn queueColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.QueueName, MappingName = "Model.QueueName",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = new GridDataControlLength(90),
                MinimumWidth = 20
            };
            // Queue comes after the sender columns in this layout. It is followed by queue
            // reporting, which is shown here instead of hidden.
            grid.VisibleColumns.Add(queueColumn);

            //Queue Reportable
            GridDataVisibleColumn queueReportingColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.QueueReporting,
                MappingName = "Model.QueueReporting",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                ColumnStyle = mCenteredCellStyle,
                Width = GridDataControlLength.SizeToHeader,
                MinimumWidth = 20
            };
            // Time offered to system comes after queue reporting and before subject, an order that
            // differs from the live layouts.
            grid.VisibleColumns.Add(queueReportingColumn);

            //Time in System
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.TimeOfferedToSystem,
                MappingName = "Model.TimeOfferedToSystem",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = GridDataControlLength.SizeToCells,
            });

            // Subject
            GridDataVisibleColumn subjectColumn = new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.Subject,
                MappingName = "Model.Subject",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = new GridDataControlLength(200),
                MinimumWidth = 20
            };
            // Agent columns follow subject: name at 200 pixels, reporting ID and last action type
            // sized to their headers, and action time mapped to Model.TimeOfLastAgentResponse and
            // sized to its cells. Case ID and ticket ID close the fixed set; ticket ID maps to
            // Model.TicketId here, not to Model.ConversationId as in the live layouts.
            grid.VisibleColumns.Add(subjectColumn);

            //Agent Name
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.AgentName,
                MappingName = "Model.AgentName",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = new GridDataControlLength(200),
                MinimumWidth = 20
            });

            //Agent ID
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.AgentID,
                MappingName = "Model.AgentReportingID",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = GridDataControlLength.SizeToHeader,
                MinimumWidth = 20
            });

            //Agent Action
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.AgentAction,
                MappingName = "Model.LastAgentActionType",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = GridDataControlLength.SizeToHeader,
                MinimumWidth = 20
            });

            //Agent Action Time
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.AgentActionTime,
                MappingName = "Model.TimeOfLastAgentResponse",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                MinimumWidth = 20,
                Width = GridDataControlLength.SizeToCells,
            });

            //Case Id
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.CaseId,
                MappingName = "Model.CaseId",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = GridDataControlLength.SizeToHeader,
                MinimumWidth = 20
            });

            //Ticket ID
            grid.VisibleColumns.Add(new GridDataVisibleColumn()
            {
                HeaderText = Properties.Resources.TicketId,
                MappingName = "Model.TicketId",
                AllowResize = true,
                AllowSort = true,
                AllowGroup = true,
                AllowDrag = true,
                AllowFilter = false,
                Width = GridDataControlLength.SizeToHeader,
                MinimumWidth = 20
            });

            // Only the Failed folder gets the failure reason, as the final column. The same
            // exact-match rule on localized text applies, and its minimum width is 30 pixels, like
            // the category column.
            if (folderName.Equals(Properties.Resources.Failed))
            {
                //Failed Route
                grid.VisibleColumns.Add(new GridDataVisibleColumn()
                {
                    HeaderText = Properties.Resources.FailedRouteReason,
                    MappingName = "Model.FailedRouteReason",
                    AllowResize = true,
                    AllowSort = true,
                    AllowGroup = true,
                    AllowDrag = true,
                    AllowFilter = false,
                    Width = GridDataControlLength.SizeToHeader,
                    MinimumWidth = 30
                });
            }
        }
        #endregion
    }
}
