/*
 * Draws a partial ring of fading white dots once, on first load, and spins the whole spinner while
 * the control is visible. Becoming visible calls Start, which hooks the tick handler, starts the
 * timer and shows the wait cursor application-wide. Becoming hidden or unloading calls Stop, which
 * undoes all three.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;

namespace Ignite.Extensibility.UI.Controls {
    /// <summary>
    /// Interaction logic for CircleProgressBar.xaml
    /// </summary>
    public partial class CircleProgressBar : UserControl {
        private readonly DispatcherTimer mAnimationTimer;
        private double mDivs = 72d;
        private double mRadius = 50d;
        private bool mCirclesCreated;

        public CircleProgressBar() {
            InitializeComponent();
            // The timer is created idle on the control's own dispatcher and runs only between
            // Start and Stop.
            mAnimationTimer = new DispatcherTimer(DispatcherPriority.ContextIdle, Dispatcher) { Interval = TimeSpan.FromMilliseconds(75) };
        }

        private void Start() {
            Mouse.OverrideCursor = Cursors.Wait;
            mAnimationTimer.Tick += OnAnimationTick;
            mAnimationTimer.Start();
        }

        /// <summary>
        /// Clears the global cursor override so controls show their own cursors again.
        /// </summary>
        private void Stop() {
            mAnimationTimer.Stop();
            Mouse.OverrideCursor = null;
            mAnimationTimer.Tick -= OnAnimationTick;
        }

        private void OnAnimationTick(object sender, EventArgs e) {
            // Each tick adds 36 degrees, so ten ticks of 75 ms make one turn every 750 ms, and the
            // modulo keeps the angle within 0 to 359.
            SpinnerRotate.Angle = (SpinnerRotate.Angle + 36)%360;
        }

        private void OnLoaded(object sender, RoutedEventArgs e) {
            // Loaded can fire again when the control is re-parented, so this flag keeps the dots
            // from being added twice.
            if (mCirclesCreated) {
                return;
            }
            mCirclesCreated = true;
            CreateCircles(PART_Canvas);
        }

        private void CreateCircles(Canvas canvas) {
            double offSet = Math.PI;
            double step = (Math.PI*2)/mDivs;

            // With 72 divisions the bound is 43.2, so j runs from 0 to 43 and draws 44 dots five
            // degrees apart. That covers about 60% of the circle, with opacity falling from 1 at j
            // = 0 to about 0.005 at j = 43.
            for (double i = mDivs*0.6, j = 0; j < i; j++) {
                var ellipse = new Ellipse {
                    Fill = Brushes.White,
                    Opacity = (i - j)/i,
                    Width = 16,
                    Height = 16,
                    Stretch = Stretch.Fill,
                    RenderTransformOrigin = new Point(0.5, 0.5)
                };

                ellipse.SetValue(RenderTransformProperty, new RotateTransform(j));
                canvas.Children.Add(ellipse);
                SetPosition(ellipse, offSet, j, step);
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e) {
            Stop();
        }

        private void OnIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e) {
            if ((bool)e.NewValue) {
                Start();
            }
            else {
                Stop();
            }
        }

        private void SetPosition(FrameworkElement element, double offset, double posOffSet, double step) {
            // With offset π, j = 0 gives sin 0 and cos −1, so Left = 52 and Top = 0. Each dot's
            // top-left corner therefore lies on a circle of radius 52 centred at (52, 52),
            // starting at the top.
            element.SetValue(Canvas.LeftProperty, mRadius + 2 + Math.Sin(offset + (posOffSet * step)) * (mRadius + 2));
            element.SetValue(Canvas.TopProperty, mRadius + 2 + Math.Cos(offset + (posOffSet * step)) * (mRadius + 2));
        }
    }
}
