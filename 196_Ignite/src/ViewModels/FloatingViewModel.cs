/*
 * Holds the state of a window that shows one feature, as properties that a view can bind to.
 * Setting the feature picks that feature's first dashboard view model as the selected panel. The
 * constructor builds four window command items, each wired to call back into ExecuteWindowCommand.
 * It then runs the Restore command once, so the window starts in the normal state with Maximize
 * offered. After that, commands change WindowState, swap which of Restore and Maximize is visible,
 * or set RedockToDashboard.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ignite.Extensibility.Extensions;
using Ignite.Extensibility.Models;
using Ignite.Extensibility.UI;

namespace Ignite.ViewModels
{
    /// <summary>
    /// Every property setter goes through SetPropertyValue, which receives the backing field by
    /// reference and a lambda naming the property.
    /// </summary>
    internal class FloatingViewModel : ImplNotifyPropertyChanged
    {
        private IFeature _feature;
        private object _selectedFeaturePanel;

        private bool _bringToFront;
        private bool _collapseToCaption;
        /// <summary>
        /// Built once in the constructor. ExecuteWindowCommand looks up the Restore and Maximize
        /// entries here by key.
        /// </summary>
        private ObservableCollection<IContentAction> _windowcommands;
        private UIWindowState _windowState;
        /// <summary>
        /// Only the Swap command sets this, and only ever to true. Nothing in this class resets it.
        /// </summary>
        private bool _redockToDashboard;

        public IFeature Feature
        {
            get => _feature;
            // The selected panel is derived from the new feature, so it is replaced on every
            // assignment, including a repeat assignment of the same feature.
            set
            {
                SetPropertyValue(value, ref _feature, () => Feature);
                // The panel is the first dashboard view model if the feature has any. For a null
                // feature, the null-conditional yields null and "?? false" turns that into false,
                // so the panel is cleared. A feature whose DashboardViewModels is empty also
                // clears it.
                SelectedFeaturePanel = _feature?.DashboardViewModels.Any() ?? false
                    ? _feature.DashboardViewModels[0]
                    : null;
            }
        }

        public object SelectedFeaturePanel
        {
            get => _selectedFeaturePanel;
            set => SetPropertyValue(value, ref _selectedFeaturePanel, () => SelectedFeaturePanel);
        }

        /// <summary>
        /// List of commands.
        /// </summary>
        public ObservableCollection<IContentAction> WindowCommands
        {
            get => _windowcommands;
            set => SetPropertyValue(value, ref _windowcommands, () => WindowCommands);
        }

        public UIWindowState WindowState
        {
            get => _windowState;
            set => SetPropertyValue(value, ref _windowState, () => WindowState);
        }

        public bool RedockToDashboard
        {
            get => _redockToDashboard;
            set => SetPropertyValue(value, ref _redockToDashboard, () => RedockToDashboard);
        }

        public bool BringToFront
        {
            get => _bringToFront;
            set => SetPropertyValue(value, ref _bringToFront, () => BringToFront);
        }

        public bool CollapseToCaption
        {
            get => _collapseToCaption;
            set => SetPropertyValue(value, ref _collapseToCaption, () => CollapseToCaption);
        }

        public FloatingViewModel(IFeature model)
        {
            // Assigned through the property rather than the field so the setter also selects the
            // initial panel.
            Feature = model;
            
            // Each item gets a key, a caption, an icon path string and ExecuteWindowCommand as its
            // callback. The Swap caption is a literal rather than a resource. The field is
            // assigned directly, before the call below, because ExecuteWindowCommand reads
            // _windowcommands to find the sibling Restore or Maximize item.
            _windowcommands = new ObservableCollection<IContentAction>
            {
                new WindowCommandItem(ActionName.Minimize, Properties.Resources.Minimize, "M0,0L53.333,0 53.333,8.888 0,8.888z", ExecuteWindowCommand),
                new WindowCommandItem(ActionName.Restore, Properties.Resources.Restore, "M7.6501404,21.210974C6.6003032,21.210974,5.7401686,21.970794,5.7401686,22.890781L5.7401686,43.472335C5.7401686,44.402579,6.6003032,45.162398,7.6501404,45.162398L46.211398,45.162398C47.261481,45.162398,48.121615,44.402579,48.121615,43.472335L48.121615,22.890781C48.121615,21.970794,47.261481,21.210974,46.211398,21.210974z M25.910718,13.400355C24.380885,13.400354 23.140613,14.640189 23.140613,16.170573 23.140613,17.700468 24.380885,18.950558 25.910718,18.950558 27.440795,18.950558 28.690833,17.700468 28.690833,16.170573 28.690833,14.640189 27.440795,13.400354 25.910718,13.400355z M16.850621,13.400355C15.320545,13.400354 14.080516,14.640189 14.080516,16.170573 14.080516,17.700468 15.320545,18.950558 16.850621,18.950558 18.390464,18.950558 19.630738,17.700468 19.630738,16.170573 19.630738,14.640189 18.390464,13.400354 16.850621,13.400355z M7.8002916,13.400355C6.2602044,13.400354 5.0201755,14.640189 5.020176,16.170573 5.0201755,17.700468 6.2602044,18.950558 7.8002916,18.950558 9.3303681,18.950558 10.570397,17.700468 10.570397,16.170573 10.570397,14.640189 9.3303681,13.400354 7.8002916,13.400355z M1.9099715,9.7199147L51.371715,9.7199147C52.431563,9.7199145,53.291698,10.580328,53.291698,11.639974L53.291698,48.442908C53.291698,49.503043,52.431563,50.352714,51.371715,50.352714L1.9099715,50.352714C0.85012413,50.352714,0,49.503043,0,48.442908L0,11.639974C0,10.580328,0.85012413,9.7199145,1.9099715,9.7199147z M15.069444,0L59.340991,0C61.170642,0,62.660358,1.4898348,62.660358,3.3196311L62.660358,40.425508C62.660358,42.145316 61.270621,43.535163 59.550948,43.535163 57.831279,43.535163 56.441543,42.145316 56.441543,40.425508L56.441543,6.6292632 15.069444,6.6292632C13.239793,6.6292636 11.750077,5.1494279 11.750077,3.3196311 11.750077,1.4898348 13.239793,0 15.069444,0z", ExecuteWindowCommand),
                new WindowCommandItem(ActionName.Maximize, Properties.Resources.Maximize, "F1M2302.41,5429.26L2244.22,5429.26C2242.98,5429.26,2241.99,5430.27,2241.99,5431.51L2241.99,5474.78C2241.99,5476.03,2242.98,5477.04,2244.22,5477.04L2302.41,5477.04C2303.64,5477.04,2304.66,5476.03,2304.66,5474.78L2304.66,5431.51C2304.66,5430.27,2303.64,5429.26,2302.41,5429.26 M2272.45,5433.57C2274.26,5433.57 2275.72,5435.03 2275.72,5436.84 2275.72,5438.64 2274.26,5440.1 2272.45,5440.1 2270.64,5440.1 2269.19,5438.64 2269.19,5436.84 2269.19,5435.03 2270.64,5433.57 2272.45,5433.57 M2261.8,5433.57C2263.61,5433.57 2265.08,5435.03 2265.08,5436.84 2265.08,5438.64 2263.61,5440.1 2261.8,5440.1 2260,5440.1 2258.54,5438.64 2258.54,5436.84 2258.54,5435.03 2260,5433.57 2261.8,5433.57 M2251.15,5433.57C2252.96,5433.57 2254.41,5435.03 2254.41,5436.84 2254.41,5438.64 2252.96,5440.1 2251.15,5440.1 2249.35,5440.1 2247.89,5438.64 2247.89,5436.84 2247.89,5435.03 2249.35,5433.57 2251.15,5433.57 M2298.57,5469.15C2298.57,5470.24,2297.56,5471.13,2296.32,5471.13L2250.98,5471.13C2249.74,5471.13,2248.74,5470.24,2248.74,5469.15L2248.74,5444.95C2248.74,5443.85,2249.74,5442.96,2250.98,5442.96L2296.32,5442.96C2297.56,5442.96,2298.57,5443.85,2298.57,5444.95L2298.57,5469.15z", ExecuteWindowCommand),
                new WindowCommandItem(ActionName.Swap, "Redock to Dashboard", "M0,38.699624L5.2197278,38.699624 5.2197278,48.822655C5.2197273,50.312829,6.4396413,51.533396,7.9295614,51.533396L54.737437,51.533396C56.227359,51.533396,57.447272,50.312829,57.447272,48.822655L57.447272,38.699624 62.667002,38.699624 62.667002,48.822655C62.667002,53.203798,59.11724,56.754625,54.737437,56.754625L7.9295614,56.754625C3.5497613,56.754625,0,53.203798,0,48.822655z M31.332997,0C31.91311,0 32.443213,0.17999268 32.883296,0.46997452 33.623439,0.96994781 34.113536,1.8099022 34.113536,2.7698479L34.113536,28.388441 42.33512,20.158894C43.415328,19.078953 45.165667,19.078953 46.245875,20.158894 47.326083,21.238834 47.326083,22.988738 46.245875,24.078678L33.293376,37.017968C33.15335,37.14796 33.093337,37.197958 33.033324,37.247955 32.983317,37.287953 32.933307,37.317951 32.883296,37.347949 32.823287,37.397947 32.763274,37.437944 32.693259,37.477942 32.643248,37.497941 32.583239,37.527939 32.523227,37.557937 32.483218,37.577937 32.443213,37.607935 32.403205,37.627934 32.263179,37.667932 32.213168,37.687931 32.153155,37.70793 32.073142,37.727928 32.003127,37.747927 31.933114,37.767926 31.873101,37.777926 31.823092,37.787925 31.763079,37.797925 31.683064,37.797925 31.613051,37.817923 31.533036,37.827923 31.473025,37.827923 31.413012,37.827923 31.353001,37.827923 31.282988,37.827923 31.212973,37.827923 31.132958,37.827923 31.072947,37.807924 31.012936,37.807924 30.952924,37.797925 30.882911,37.787925 30.802895,37.777926 30.732882,37.767926 30.672869,37.747927 30.622861,37.727928 30.552846,37.717929 30.482833,37.687931 30.41282,37.667932 30.342807,37.637933 30.102759,37.537939 30.042748,37.507941 29.972735,37.467942 29.912722,37.437944 29.862714,37.397947 29.802703,37.357949 29.752692,37.317951 29.692681,37.287953 29.64267,37.247955 29.58266,37.197958 29.522649,37.14796 29.472638,37.097964L29.382621,37.027967 16.430121,24.078678C15.890016,23.528708 15.619964,22.828747 15.619964,22.118786 15.619964,21.408825 15.890016,20.698864 16.430121,20.158894 17.510329,19.078953 19.260667,19.078953 20.340874,20.158894L28.572465,28.388441 28.572465,2.7698479C28.572465,2.0098915 28.882523,1.3099289 29.382621,0.8099556 29.882718,0.3099823 30.57285,0 31.332997,0z", ExecuteWindowCommand)
            };

            // Running Restore at start hides the Restore button, shows Maximize and sets
            // WindowState to Normal. The two buttons therefore start out as one visible and one
            // hidden.
            ExecuteWindowCommand(_windowcommands.FirstOrDefault(c => c.Key == ActionName.Restore));
        }

        /// <summary>
        /// Invoked by the command items with the item that was triggered. The constructor also
        /// calls it directly with the Restore item.
        /// </summary>
        private void ExecuteWindowCommand(IContentAction item)
        {
            // Keys not listed here, and any key outside these four, fall through with no effect,
            // because there is no default branch.
            switch (item.Key)
            {
                // Minimize changes only the window state. The Restore and Maximize visibility
                // stays as it was, so the toggle pair is kept for when the window returns.
                case ActionName.Minimize:
                    WindowState = UIWindowState.Minimized;
                    break;
                // Restore and Maximize hide themselves and show the other one. For example, after
                // Maximize only Restore is visible, and after Restore only Maximize is visible.
                case ActionName.Restore:
                    item.Visible = false;
                    // The sibling item must exist in the collection. Any other WindowCommands
                    // collection would need both a Restore and a Maximize entry.
                    _windowcommands.FirstOrDefault(c => c.Key == ActionName.Maximize).Visible = true;
                    WindowState = UIWindowState.Normal;
                    break;
                case ActionName.Maximize:
                    item.Visible = false;
                    _windowcommands.FirstOrDefault(c => c.Key == ActionName.Restore).Visible = true;
                    WindowState = UIWindowState.Maximized;
                    break;
                // Swap only sets RedockToDashboard. The window state and button visibility are
                // left untouched.
                case ActionName.Swap:
                    RedockToDashboard = true;
                    break;
            }
        }
    }
}
