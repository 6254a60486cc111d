// Stand-in for the Syncfusion WPF controls: tile view (items with a state), wizard (pages, the
// selected page, button states, a cancellable page change) and the editors the pages name,
// built on the WPF controls nearest to them.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Shared")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Tools.Controls")]

namespace Syncfusion.Windows.Shared
{
    public enum TileViewItemState { Normal, Maximized, Minimized, Hidden }

    // the date editor whose Text CustomPropertiesView reads
    public class DateTimeEdit : TextBox { }

    public class TileViewItem : HeaderedContentControl
    {
        public TileViewItemState TileViewItemState { get; set; }
        public Visibility CloseButtonVisibility { get; set; }
        public Visibility MinMaxButtonVisibility { get; set; }
    }

    public class TileViewControl : ItemsControl
    {
        protected override DependencyObject GetContainerForItemOverride() => new TileViewItem();
        protected override bool IsItemItsOwnContainerOverride(object item) => item is TileViewItem;
    }

    public class UpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double), typeof(UpDown), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public double Value { get { return (double)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
        public double MinValue { get; set; }
        public double MaxValue { get; set; } = double.MaxValue;
    }

    public class PercentTextBox : TextBox
    {
        public static readonly DependencyProperty PercentValueProperty =
            DependencyProperty.Register("PercentValue", typeof(double), typeof(PercentTextBox), new FrameworkPropertyMetadata(0d, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public double PercentValue { get { return (double)GetValue(PercentValueProperty); } set { SetValue(PercentValueProperty, value); } }
    }

    public class TimeSpanEdit : TextBox
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(TimeSpan), typeof(TimeSpanEdit), new FrameworkPropertyMetadata(TimeSpan.Zero, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        public TimeSpan Value { get { return (TimeSpan)GetValue(ValueProperty); } set { SetValue(ValueProperty, value); } }
    }
}

namespace Syncfusion.Windows.Tools.Controls
{
    public enum WizardPageType { Blank, Interior, Exterior }
    public enum WizardPageSelectionChangeCause { UserInitiated, Programmatic }

    public class WizardPage : ContentControl
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public WizardPageType PageType { get; set; }
    }

    public class WizardPageSelectionChangeEventArgs : EventArgs
    {
        public WizardPageSelectionChangeEventArgs(WizardPage oldPage, WizardPage newPage, WizardPageSelectionChangeCause cause)
        {
            OldPage = oldPage; NewPage = newPage; Cause = cause;
        }
        public WizardPage OldPage { get; }
        public WizardPage NewPage { get; }
        public WizardPageSelectionChangeCause Cause { get; }
        public bool Cancel { get; set; }
    }

    /// <summary>Pages shown one at a time; Next/Back move between them unless a handler cancels.</summary>
    public class WizardControl : ItemsControl
    {
        WizardPage selected;

        public bool BackEnabled { get; set; } = true;
        public bool NextEnabled { get; set; } = true;
        public bool FinishEnabled { get; set; }
        public bool CancelEnabled { get; set; } = true;
        public event EventHandler<WizardPageSelectionChangeEventArgs> SelectedPageChanging;
        public event RoutedEventHandler SelectedPageChanged;
        public event RoutedEventHandler Finish;
        public event RoutedEventHandler Cancel;

        public WizardPage SelectedWizardPage
        {
            get { return selected ?? (Items.Count > 0 ? Items[0] as WizardPage : null); }
            set { Select(value, WizardPageSelectionChangeCause.Programmatic); }
        }

        bool Select(WizardPage page, WizardPageSelectionChangeCause cause)
        {
            var e = new WizardPageSelectionChangeEventArgs(SelectedWizardPage, page, cause);
            SelectedPageChanging?.Invoke(this, e);
            if (e.Cancel) return false;
            selected = page;
            SelectedPageChanged?.Invoke(this, new RoutedEventArgs());
            return true;
        }

        public bool Next()
        {
            int i = Items.IndexOf(SelectedWizardPage);
            return NextEnabled && i + 1 < Items.Count && Select((WizardPage)Items[i + 1], WizardPageSelectionChangeCause.UserInitiated);
        }

        public bool Back()
        {
            int i = Items.IndexOf(SelectedWizardPage);
            return BackEnabled && i > 0 && Select((WizardPage)Items[i - 1], WizardPageSelectionChangeCause.UserInitiated);
        }

        public void OnFinish() { Finish?.Invoke(this, new RoutedEventArgs()); }
        public void OnCancel() { Cancel?.Invoke(this, new RoutedEventArgs()); }
    }
}

namespace Syncfusion.Windows.Controls { internal static class NamespaceHolder { } }
