/*
 * Builds a layered DrawingBrush from two gradient drawings in a unit square. Chromeified fills the
 * whole square with a radial gradient, then lays a translucent white linear gradient over its top
 * 48 percent; GetSmoothedGradients supplies the radial brush's three stops. Nothing is cached:
 * every call creates fresh brush objects.
 */
using System.Windows.Media;
using System.Windows;

namespace Elderix.Routing.Workflow.Presentation.Designer.Base.Theme
{
    public static class WorkflowThemeHelper
    {
        public static class Brushes
        {
            /// <summary>
            /// The drawing spans 0 to 1 on both axes, so the brush's default Fill stretch maps that
            /// square onto whatever area it paints.
            /// </summary>
            public static DrawingBrush Chromeified()
            {
                // Children draw in order, so the linear layer lies on top; its gradient maps to
                // its own bounding box, so the alpha fade from 255 to 55 runs from the top edge
                // down to 0.48 of the height.
                return new DrawingBrush()
                       {
                           Drawing =
                               new DrawingGroup()
                               {
                                   Children =
                                       {
                                           new GeometryDrawing()
                                           {
                                               // GradientOrigin sits 0.111 left of Center (0.4326
                                               // against 0.54326) at the same height, so the focal
                                               // point is off-centre; RadiusY 1.02049 is about 1.7
                                               // times RadiusX 0.602049, giving a tall ellipse.
                                               Brush = new RadialGradientBrush()
                                                       {
                                                           Center = new Point(.54326, .45465),
                                                           RadiusX = .602049,
                                                           RadiusY = 1.02049,
                                                           GradientOrigin = new Point(.4326, .45465),
                                                           GradientStops = GetSmoothedGradients()
                                                       },
                                               Geometry =
                                                   new RectangleGeometry() { Rect = new Rect(0, 0, 1, 1) }
                                           },
                                           new GeometryDrawing()
                                           {
                                               Brush = new LinearGradientBrush()
                                                       {
                                                           StartPoint = new Point(0, 0),
                                                           EndPoint = new Point(0, 1),
                                                           SpreadMethod = GradientSpreadMethod.Pad,
                                                           GradientStops = new GradientStopCollection()
                                                                           {
                                                                               new GradientStop(Color.FromArgb(255, 255, 255, 255), 0),
                                                                               new GradientStop(Color.FromArgb(55, 255, 255, 255), 1)
                                                                           }
                                                       },
                                               Geometry = new RectangleGeometry() { Rect = new Rect(0, 0, 1, .48) }
                                           }
                                       }
                               }
                       };
            }

            /// <summary>
            /// Offsets 0, about 0.7185 and 1 place the middle colour roughly 72 percent of the way
            /// from the focal point to the ellipse edge; a new collection is returned on each call.
            /// </summary>
            private static GradientStopCollection GetSmoothedGradients()
            {
                return new GradientStopCollection()
                       {
                           new GradientStop(Color.FromArgb(255, 156, 203, 247), 0),
                           new GradientStop(Color.FromArgb(255, 56, 170, 248), 0.718518495559692),
                           new GradientStop(Color.FromArgb(255, 0, 89, 201), 1)
                       };
            }
        }
    }
}
