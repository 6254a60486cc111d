/*
 * Holds a time offset in seconds and a repeat behaviour for the blip's animation. Setting
 * OffsetSeconds stores the value and then calls OffsetKeyFrameKeyTimes.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Ignite.Extensibility.UI.Controls {
    /// <summary>
    /// Interaction logic for LoadingBlip.xaml
    /// </summary>
    public partial class LoadingBlip : UserControl {
        private double _offsetSecondsValue = 0;

        public LoadingBlip() {
            InitializeComponent();
            // RepeatFor has a private setter, so Forever set here is the value callers always
            // read.
            RepeatFor = RepeatBehavior.Forever;
        }

        public double OffsetSeconds {
            get {
                return _offsetSecondsValue;
            }
            set {
                // The value is stored before the call, so OffsetKeyFrameKeyTimes can read the new
                // offset.
                _offsetSecondsValue = value;
                OffsetKeyFrameKeyTimes();
            }
        }

        public RepeatBehavior RepeatFor { get; private set; }

        private void OnSizeChanged(object sender, SizeChangedEventArgs e) {
        }

        private void OffsetKeyFrameKeyTimes() {
        }

        private void UserControl_IsVisibleChanged_1(object sender, DependencyPropertyChangedEventArgs e) {
        }
    }
}
