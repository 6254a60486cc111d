/*
 * Shows one of two data templates depending on the control's width: below TransitionSize the first
 * template applies, and at or above it the second. The control is its own DataContext.
 * ViewTemplate and the two visibility flags are computed CLR properties, so size changes,
 * threshold changes and loading raise PropertyChanged for them and bindings read them again.
 * Reading a visibility flag also records which view is active and calls ActiveViewIndexChanged
 * when that flips. Each change of Data, and each Loaded, raises DataChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Markup;

namespace Ignite.Extensibility.UI.Controls
{
    /// <summary>
    /// Interaction logic for DualModeDataView.xaml
    /// </summary>
    public partial class DualModeDataView : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised with the names of the computed properties whenever the width or the threshold may
        /// have changed their values.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised on every change of the Data dependency property and again on each Loaded.
        /// </summary>
        public event EventHandler DataChanged;

        private DataTemplate _view1Template;
        private DataTemplate _view2Template;

        private bool mView1IsVisible = false;
        private bool mView2IsVisible = false;
        /// <summary>
        /// Index last reported through ActiveViewIndexChanged: 0 for the first view and 1 for the
        /// second. It starts at -1, so the first getter read that finds its view visible always
        /// updates it and calls any attached callback.
        /// </summary>
        private int mCurrentVisibleViewIndex = -1;

        public static readonly DependencyProperty TransitionSizeProperty =
            DependencyProperty.Register("TransitionSize", typeof(double), typeof(DualModeDataView),
                                            new PropertyMetadata(200d, new PropertyChangedCallback(OnTransitionSizeChanged)));

        public static readonly DependencyProperty DataProperty =
            DependencyProperty.Register("Data", typeof(object), typeof(DualModeDataView),
                                        new PropertyMetadata(null, new PropertyChangedCallback(OnDataChanged)));



        /// <summary>
        /// A public delegate field rather than an event, so assigning it replaces any earlier
        /// handler. It receives 0 or 1 from the visibility getters.
        /// </summary>
        public System.Action<int> ActiveViewIndexChanged;

        public DataTemplate ViewTemplate
        {
            get
            {
                // Uses the same boundary as IsView2Visible. With TransitionSize 200, an
                // ActualWidth of 200 selects View2Template and 199.5 selects View1Template.
                if (ActualWidth >= this.TransitionSize)
                    return this.View2Template;
                else
                    return this.View1Template;
            }
        }


        public DataTemplate View1Template
        {
            get
            {
                return _view1Template;
            }
            set
            {
                _view1Template = value;
                // Only this name is raised. A binding to ViewTemplate picks up a new template only
                // at the next size or threshold change.
                this.OnPropertyChanged("View1Template");
            }
        }


        public DataTemplate View2Template
        {
            get
            {
                return _view2Template;
            }
            set
            {
                _view2Template = value;
                this.OnPropertyChanged("View2Template");
            }
        }


        public bool IsView1Visible
        {
            get
            {
                mView1IsVisible = (ActualWidth < TransitionSize);
                // Fires only on entering view 1. With threshold 200, if the width drops from 250
                // to 150, the index moves from 1 to 0 and the callback gets 0. Further reads at
                // 150 change nothing.
                if (mCurrentVisibleViewIndex != 0 && mView1IsVisible)
                {
                    mCurrentVisibleViewIndex = 0;
                    if (this.ActiveViewIndexChanged != null)
                        this.ActiveViewIndexChanged(mCurrentVisibleViewIndex);
                }
                return mView1IsVisible;
            }
        }

        public bool IsView2Visible
        {
            get
            {
                mView2IsVisible = (ActualWidth >= TransitionSize);
                if (mCurrentVisibleViewIndex != 1 && mView2IsVisible)
                {
                    mCurrentVisibleViewIndex = 1;
                    if (this.ActiveViewIndexChanged != null)
                        this.ActiveViewIndexChanged(mCurrentVisibleViewIndex);
                }
                return mView2IsVisible;
            }
        }


        public double TransitionSize
        {
            get { return (double)GetValue(TransitionSizeProperty); }
            set { SetValue(TransitionSizeProperty, value); }
        }

        static void OnTransitionSizeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            DualModeDataView dataView = obj as DualModeDataView;
            if (dataView == null)
                return;
            // ViewTemplate depends on the threshold as well as the width, so it is re-raised
            // here together with the visibility flags.
            dataView.OnPropertyChanged("ViewTemplate");
            dataView.OnPropertyChanged("IsView1Visible");
            dataView.OnPropertyChanged("IsView2Visible");
            // TransitionSize itself is raised too, so INotifyPropertyChanged listeners also learn
            // of the threshold change.
            dataView.OnPropertyChanged("TransitionSize");
        }

        public object Data
        {
            get
            {
                return GetValue(DataProperty);
            }
            set
            {
                SetValue(DataProperty, value);
            }
        }

        static void OnDataChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            DualModeDataView view = sender as DualModeDataView;
            if (view == null)
                return;
            view.OnDataChanged();
        }

        public DualModeDataView()
        {
            // Set before InitializeComponent so the markup's bindings resolve against this
            // control. Bindings placed on this element without an explicit source also resolve
            // against it.
            this.DataContext = this;
            InitializeComponent();
            // Any size change can cross the threshold, and Loaded supplies the initial
            // notifications.
            this.SizeChanged += OnSizeChanged;
            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Re-reading the flags on load reports the starting view through
            // ActiveViewIndexChanged. DataChanged lets listeners handle whatever Data already
            // holds.
            OnPropertyChanged("IsView1Visible");
            OnPropertyChanged("IsView2Visible");
            OnDataChanged();
        }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e)
        {
            // ViewTemplate is derived from ActualWidth, so it and both flags are raised again. The
            // flag reads are what trigger ActiveViewIndexChanged when the threshold is crossed.
            OnPropertyChanged("ViewTemplate");
            OnPropertyChanged("IsView1Visible");
            OnPropertyChanged("IsView2Visible");
        }

        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(name));
        }

        private void OnDataChanged()
        {
            if (this.DataChanged != null)
                this.DataChanged(this, new EventArgs());
        }
    }

}
