/*
 * Status panel entry that mirrors an AgentStatusViewModel's current state and status title into
 * its own StatusColor and Title, raising PropertyChanged for each. It listens to whichever
 * INotifyPropertyChanged object is its data context and detaches from the old one when the context
 * changes. Both values are seeded each time a new context arrives. Later changes from the view
 * model are handed to Extension.ExecuteOnUIThread as an action that re-reads the current context
 * before copying values.
 */
using AgentControlExtension.ViewModels;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.UI;
using Ignite.Extensibility.Utilities;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace AgentControlExtension.Views
{
    /// <summary>
    /// Interaction logic for AgentStatusBarView.xaml
    /// </summary>
    public partial class AgentStatusBarView : UserControl, IStatusPanelView
    {

        private string _StatusTitle;
        public string Title
        {
            get
            { return _StatusTitle; }
            set
            {
                _StatusTitle = value;
                OnPropertyChanged("Title");
            }
        }

        /// <summary>
        /// Starts transparent, so no status colour shows until a view model supplies a state.
        /// </summary>
        private Brush _StatusColor = Brushes.Transparent;
        public System.Windows.Media.Brush StatusColor
        {
            get { return _StatusColor; }
            private set
            {
                _StatusColor = value;
                OnPropertyChanged("StatusColor");
            }
        }

        /// <summary>
        /// The getter always returns null and the setter discards its value, so this entry never
        /// has a glyph.
        /// </summary>
        public System.Windows.Media.Geometry Glyph
        {
            get { return null; }
            set { return; }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public AgentStatusBarView()
        {
            InitializeComponent();
            // The change handler is attached only after this point, so a context already present
            // after InitializeComponent is hooked and seeded here by hand.
            if (this.DataContext != null && this.DataContext is INotifyPropertyChanged)
            {
                (this.DataContext as INotifyPropertyChanged).PropertyChanged += OnViewModelPropertyChanged;
                UpdateVMData(this.DataContext as AgentStatusViewModel);
            }
            this.DataContextChanged += OnDataContextChanged;
        }

        void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Detaching from the old context stops a replaced view model from still pushing
            // updates into this view.
            if (e.OldValue is INotifyPropertyChanged)
            {
                (e.OldValue as INotifyPropertyChanged).PropertyChanged -= OnViewModelPropertyChanged;
            }

            if (e.NewValue is INotifyPropertyChanged)
            {
                (e.NewValue as INotifyPropertyChanged).PropertyChanged += OnViewModelPropertyChanged;
                UpdateVMData(e.NewValue as AgentStatusViewModel);
            }
        }

        private void UpdateVMData(AgentStatusViewModel vm)
        {
            // A null vm, meaning the context is not an AgentStatusViewModel, leaves the current
            // colour and title unchanged.
            if (vm == null)
                return;

            this.StatusColor = vm.CurrentState.ColorOf();
            this.Title = vm.AgentStatusTitle;
        }

        void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The action reads DataContext when it runs rather than using the sender, so it acts
            // on whichever view model is current at that time.
            Extension.ExecuteOnUIThread = () =>
            {
                var vm = this.DataContext as AgentStatusViewModel;
                if (vm == null)
                    return;

                // Only these two property names are handled. Every other change notification from
                // the view model is ignored.
                if (e.PropertyName == "CurrentState")
                {
                    this.StatusColor = vm.CurrentState.ColorOf();
                }
                else if (e.PropertyName == "AgentStatusTitle")
                {
                    this.Title = vm.AgentStatusTitle;
                }
            };
        }

        private void OnPropertyChanged(string name)
        {
            if (this.PropertyChanged != null)
                this.PropertyChanged(this, new PropertyChangedEventArgs(name));
        }
    }
}
