/*
 * Decorator that shows its child at the top with a faded, upside-down copy beneath it. Measuring
 * reserves 2.6 times the child's height, arranging gives the child the top 1/2.6 of the final
 * height, and rendering paints a flipped VisualBrush of the child into the lower half at 30%
 * opacity under a gradient mask.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace YourSiteExplorer.StartPage.WPFControls
{
    public class ReflectionControl : Decorator
    {
        /// <summary>
        /// Pointed at the current Child on each render, so a replaced child is reflected without
        /// building a new brush.
        /// </summary>
        readonly VisualBrush _reflection = null;
        readonly LinearGradientBrush _opacityMask = null;

        public ReflectionControl()
        {
            VerticalAlignment = VerticalAlignment.Bottom;
            HorizontalAlignment = HorizontalAlignment.Center;

            _opacityMask = new LinearGradientBrush { StartPoint = new Point(0, 0), EndPoint = new Point(0, 0.8) };
            _opacityMask.GradientStops.Add(new GradientStop(Colors.Black, 0d));
            _opacityMask.GradientStops.Add(new GradientStop(Colors.Black, 0.5d));
            _opacityMask.GradientStops.Add(new GradientStop(Colors.Transparent, 0.8d));
            _opacityMask.GradientStops.Add(new GradientStop(Colors.Transparent, 1.0d));

            _reflection = new VisualBrush { Transform = new ScaleTransform (1, -1) };
        }

        protected override Size MeasureOverride(Size constraint)
        {
            if (Child == null)
                return new Size(0, 0);

            Child.Measure(constraint);

            // Example: a child 100 high asks for 260, and is later arranged in 260 / 2.6 = 100.
            return new Size(Child.DesiredSize.Width, Child.DesiredSize.Height * 2.6);
        }


        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            if (Child == null)
                return new Size(0, 0);

            // Arranges the child at the top edge in the height it measured, leaving the rest
            // for the reflection.
            Child.Arrange(new Rect(0, 0, arrangeBounds.Width, arrangeBounds.Height / 2.6));

            return arrangeBounds;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);

            drawingContext.PushOpacityMask(_opacityMask);
            drawingContext.PushOpacity(0.3);

            _reflection.Visual = Child;

            ((ScaleTransform)_reflection.Transform).CenterY = (4 * ActualHeight) / 5;

            // The copy is mirrored about a horizontal line at four fifths of ActualHeight, which
            // is 208 for a height of 260.
            drawingContext.DrawRectangle(_reflection, null, new Rect(0, ActualHeight / 2, ActualWidth, ActualHeight / 2));

            drawingContext.Pop();

            // The second Pop removes the opacity mask, which was pushed first.
            drawingContext.Pop();
        }
    }
}
