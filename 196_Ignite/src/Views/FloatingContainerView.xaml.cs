/*
 * Hosts a feature's view model in a floating window that can shrink to just its caption and grow
 * back. The constructor gets the view model from ApplicationStateController and listens to its
 * property changes. A "BringToFront" change raises the window. A "CollapseToCaption" change
 * resizes the window to the caption part or to the remembered size, then moves it under the mouse.
 * OnSizeChanged records sizes the user chooses while expanded so a restore returns to them, and
 * unloading hands the view model back to the controller.
 */
#region Using Directives
using System;
using System.Windows;
using System.ComponentModel;
using Ignite.Extensibility.Utilities;
using Ignite.ViewModels;
using Ignite.Extensibility.Extensions;
using Ignite.Controllers;
#endregion

namespace Ignite.Views
{
    /// <summary>
    /// Interaction logic for FloatingContainerView.xaml
    /// </summary>
    public partial class FloatingContainerView : Window, INotifyPropertyChanged
    {
        #region Members

        private Window _targetWindow;
        /// <summary>
        /// Last expanded size, starting at 480 by 320; expanding restores to this width and the
        /// height below.
        /// </summary>
        private double _originalWidth;
        private double _originalHeight;
        /// <summary>
        /// Set only while the collapse handler assigns Width and Height, so OnSizeChanged does not
        /// record those sizes as the user's own.
        /// </summary>
        private bool _suppressSizeChange;

        #endregion

        #region Properties

        public Window TargetWindow
        {
            get
            {
                return _targetWindow;
            }
            set
            {
                _targetWindow = value;
                OnPropertyChanged("TargetWindow");
            }
        }
        internal FloatingViewModel ViewModel
        {
            // Null when DataContext is not a FloatingViewModel; OnSizeChanged and OnStateChanged
            // dereference it, so they assume it is set.
            get { return this.DataContext as FloatingViewModel; }
        }
        #endregion

        /// <summary>
        /// Constructor for the double-click container window.       
        /// </summary>
        /// <param name="model">This is used on the double click features</param>
        public FloatingContainerView(IFeature model)
        {
            this.DataContext = ApplicationStateController.Instance.CreateViewModel("FloatingViewModel", model);
            // Subscribed before InitializeComponent, so view model changes raised while the XAML
            // loads already reach the handler.
            if (this.DataContext is INotifyPropertyChanged npc)
            {
                npc.PropertyChanged += OnViewModelPropertyChanged;
            }

            this.InitializeComponent();
            this.Loaded += OnLoaded;
            this.Unloaded += OnUnloaded;
            this.SizeChanged += OnSizeChanged;
            this.Width = 480; this.Height = 320;
            // Copies the initial size as the baseline that expanding returns to until the user
            // resizes.
            this._originalWidth = Width; this._originalHeight = Height;
        }

        /// <summary>
        /// Constructor for the margin flip out tab.
        /// </summary>
        public FloatingContainerView() : this(null) { }


        #region Public Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Public and Private OnPropertyChanged

        private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            FloatingViewModel viewModel = sender as FloatingViewModel;
            switch (e.PropertyName)
            {
                case "BringToFront":
                    if (viewModel.BringToFront)
                    {
                        // Setting Topmost true then false raises the window above the others
                        // without leaving it pinned on top.
                        this.Topmost = true;
                        this.Topmost = false;
                    }
                    break;
                case "CollapseToCaption":
                    this._suppressSizeChange = true;
                    if (viewModel.CollapseToCaption)
                    {
                        // The collapsed size is the caption's rendered size plus its margins, e.g.
                        // a caption 200 wide with left and right margins of 4 gives a window 208
                        // wide.
                        this.Width = this.PART_CaptionTitle.ActualWidth + this.PART_CaptionTitle.Margin.Left + this.PART_CaptionTitle.Margin.Right;
                        this.Height = this.PART_CaptionTitle.ActualHeight + this.PART_CaptionTitle.Margin.Top + this.PART_CaptionTitle.Margin.Bottom;
                    }
                    else
                    {
                        this.Width = _originalWidth;
                        this.Height = _originalHeight;
                    }
                    this._suppressSizeChange = false;
                    // Now fix the caption to the mouse.
                    this.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        // Queued at ContextIdle so it runs after the new size has been laid out;
                        // the window's corner is offset by half the caption height on both axes so
                        // the pointer lands inside the caption.
                        var p = this.MouseScreenPoint();
                        this.Left = p.X - this.PART_CaptionTitle.ActualHeight / 2.0;
                        this.Top = p.Y - this.PART_CaptionTitle.ActualHeight / 2.0;
                    }), System.Windows.Threading.DispatcherPriority.ContextIdle);
                    break;
            }
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // StateChanged is hooked only once the window has loaded.
            this.StateChanged += OnStateChanged;
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            ApplicationStateController.Instance.RemoveFloatingViewModel(this.ViewModel);
            Ignite.Extensibility.Utilities.Extensions.DetachBehaviors(this);
        }
        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // ignore size changes when collapsed (or when they're ours)
            if (this.ViewModel.CollapseToCaption || this._suppressSizeChange) { return; }
            // Only the dimensions that actually changed are recorded, so a width-only drag keeps
            // the stored height.
            if (e.WidthChanged)
            {
                this._originalWidth = e.NewSize.Width;
            }
            if (e.HeightChanged)
            {
                this._originalHeight = e.NewSize.Height;
            }
        }
        private void OnStateChanged(object sender, EventArgs e)
        {
            // Only a return to Normal is pushed into the view model; minimizing or maximizing
            // through the window itself is not mirrored here.
            if (this.WindowState == WindowState.Normal && this.ViewModel.WindowState != Extensibility.UI.UIWindowState.Normal)
            {
                this.ViewModel.WindowState = Extensibility.UI.UIWindowState.Normal;
            }
        }
        private void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
            }
        }
        #endregion Public and Private OnPropertyChanged
    }
}
