/*
 * Start page view with two Syncfusion tile dashboards fed from a StartPageDataSource: one for the
 * getting-started widgets and one for the system information widgets. When each dashboard loads,
 * its generated tiles are restyled, stripped of their close and min/max buttons, and wired to
 * mouse handlers, so that a click maximizes a minimized tile and a minimized tile shows a hand
 * cursor. ResetState detaches the data, and the startup checkbox writes back to the data source.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections.Generic;
using System.Windows.Threading;
using Syncfusion.Windows.Tools.Controls;
using Syncfusion.Windows.Shared;

namespace YourSiteExplorer.StartPage.WPFControls
{
    /// <summary>
    /// Interaction logic for StartPageControl.xaml
    /// </summary>
    public partial class StartPageControl : UserControl
    {
        public StartPageDataSource DataSource { get; set; }

        /// <summary>
        /// DataSource is stored before InitializeComponent, and ItemsSource is set after it because
        /// the named dashboards are only assigned once the XAML has been loaded.
        /// </summary>
        public StartPageControl(StartPageDataSource aDataSource)
        {
            DataSource = aDataSource;
            InitializeComponent();
            GetStartedDashboard.ItemsSource = DataSource.GetingStartedDataSource;
            GuidanceAndResourcesDashboard.ItemsSource = DataSource.SystemInformationDataSource;
            GetStartedDashboard.Loaded += new RoutedEventHandler(Dashboard_Loaded);
            GuidanceAndResourcesDashboard.Loaded += new RoutedEventHandler(Dashboard_Loaded);
        }

        /// <summary>
        /// Drops the data source and empties both dashboards.
        /// </summary>
        public void ResetState()
        {
            DataSource = null;
            GetStartedDashboard.ItemsSource = null;
            GuidanceAndResourcesDashboard.ItemsSource = null;
        }

        private void Dashboard_Loaded(object sender, RoutedEventArgs e)
        {
            // Containers are fetched by index and may be null when a tile has not been generated
            // yet; such tiles are skipped.
            var lDashBoard = sender as TileViewControl;
            if (lDashBoard != null && lDashBoard.Items.Count > 0)
            {
                for (int i = 0; i < lDashBoard.Items.Count; i++)
                {
                    var lDataItem = lDashBoard.ItemContainerGenerator.ContainerFromIndex(i) as TileViewItem;
                    if (lDataItem != null)
                    {
                        if (i == 0) // expand the first Tile only
                            lDataItem.TileViewItemState = TileViewItemState.Maximized;
                        // The style is looked up for each tile and only assigned when it differs,
                        // so a repeated Loaded doesn't reapply it.
                        var lStyle = FindResource("TileViewItemStyle") as Style;
                        if (lDataItem.Style != lStyle)
                            lDataItem.Style = lStyle;
                        lDataItem.CloseButtonVisibility = Visibility.Collapsed;
                        lDataItem.MinMaxButtonVisibility = Visibility.Collapsed;

                        // Each handler is removed before being added, so that Loaded firing again
                        // does not attach it twice; the removal matches the same method on this
                        // instance.
                        lDataItem.RemoveHandler(TileViewItem.MouseUpEvent, new MouseButtonEventHandler(TileViewItem_MouseUp));
                        lDataItem.AddHandler(TileViewItem.MouseUpEvent, new MouseButtonEventHandler(TileViewItem_MouseUp));

                        lDataItem.RemoveHandler(TileViewItem.MouseEnterEvent, new MouseEventHandler(TileViewItem_MouseEnter));
                        lDataItem.AddHandler(TileViewItem.MouseEnterEvent, new MouseEventHandler(TileViewItem_MouseEnter));

                        lDataItem.RemoveHandler(TileViewItem.MouseLeaveEvent, new MouseEventHandler(TileViewItem_MouseLeave));
                        lDataItem.AddHandler(TileViewItem.MouseLeaveEvent, new MouseEventHandler(TileViewItem_MouseLeave));

                    }
                }
            }
        }

        /// <summary>
        /// Only minimized tiles react to a click, so only they get the hand cursor. The override is
        /// application-wide and is cleared on leaving the tile, on entering any other tile, and when
        /// a click maximizes the tile.
        /// </summary>
        private void TileViewItem_MouseEnter(object sender, MouseEventArgs e)
        {
            var lSender = sender as TileViewItem;
            if (lSender != null && lSender.TileViewItemState == TileViewItemState.Minimized)
                    Mouse.OverrideCursor = Cursors.Hand;
            else
                Mouse.OverrideCursor = null;
        }

        private void TileViewItem_MouseLeave(object sender, MouseEventArgs e)
        {
            Mouse.OverrideCursor = null;
        }

        private void TileViewItem_MouseUp(object sender, MouseButtonEventArgs e)
        {
            var lSender = sender as TileViewItem;
            if (lSender != null && lSender.TileViewItemState == TileViewItemState.Minimized)
            {
                    // The cursor is cleared here because a maximized tile no longer reacts to
                    // clicks, and MouseLeave may not come until later.
                    lSender.TileViewItemState = TileViewItemState.Maximized;
                    Mouse.OverrideCursor = null;
            }
        }

        private void chkBoxShowPageOnStartup_Click(object sender, RoutedEventArgs e)
        {
            // An indeterminate (null) IsChecked counts as checked and is stored as true.
            DataSource.ShowYSEStartPage = chkBoxShowPageOnStartup.IsChecked.GetValueOrDefault(true);
        }
    }
}
