using System.Windows;
using System.Windows.Media;

namespace Ignite.Extensibility.Behaviours
{
	/// <summary>
	/// Rotates its element by the attached Angle, applied as a layout transform so the surrounding
	/// layout makes room for the rotated bounds.
	/// </summary>
	public class RotatedBehavior:SelfReferencingBehaviour<FrameworkElement>
	{
		#region Dependency properties

		/// <summary>
		/// Handle getting value of angle property
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static double GetAngle(DependencyObject obj)
		{
			return (double)obj.GetValue(AngleProperty);
		}

		/// <summary>
		/// HAndle setting value of angle proeprty
		/// </summary>
		/// <param name="obj"></param>
		/// <param name="value"></param>
		public static void SetAngle(DependencyObject obj, double value)
		{
			obj.SetValue(AngleProperty, value);
		}

		public static readonly DependencyProperty AngleProperty=
			DependencyProperty.RegisterAttached("Angle",
			                                    typeof(double),
			                                    typeof(RotatedBehavior),
			                                    new UIPropertyMetadata(0d,OnAngleChange));
		
		/// <summary>
		/// React to changes on the <see cref="AngleProperty"/>
		/// </summary>
		/// <param name="d"><see cref="DependencyObject"/> wiht updated angle property</param>
		/// <param name="e"><see cref="DependencyPropertyChangedEventArgs"/> with current and old values of angle</param>
		private static void OnAngleChange(DependencyObject d,DependencyPropertyChangedEventArgs e)
		{
			// Angle can change before the behaviour attaches; then no behaviour is registered yet
			// and OnAttached applies the angle instead.
			RotatedBehavior behavior=GetSourceBehavior<RotatedBehavior>(d as FrameworkElement);
			behavior ?.UpdateTransform();
		}

		/// <summary>
		/// Gets/Sets the origin point.
		/// </summary>
		public Point Origin
		{
			get { return (Point)GetValue(OriginProperty); }
			set { SetValue(OriginProperty,value);}
		}

		/// <summary>
		/// Defaults to the element centre, as RenderTransformOrigin uses relative coordinates where
		/// (0.5,0.5) is the middle.
		/// </summary>
		public static readonly DependencyProperty OriginProperty=
			DependencyProperty.Register("Origin",
			                            typeof(Point),
			                            typeof(RotatedBehavior),
			                            new UIPropertyMetadata(new Point(0.5,0.5)));

		#endregion
		#region Overrides of Behavior

		/// <summary>
		///  Called after the behavior is attached to an AssociatedObject.
		/// </summary>
		/// <remarks>Override this to hook up functionality to the AssociatedObject.</remarks>
		protected override void OnAttached()
		{
			base.OnAttached();
			UpdateTransform();
		}

		/// <summary>
		/// Builds a new transform on each call rather than mutating the old one; Origin is read
		/// only here, so changing it alone has no effect until Angle changes or the behaviour
		/// reattaches.
		/// </summary>
		private void UpdateTransform()
		{
			// RenderTransformOrigin applies to RenderTransform, not to the LayoutTransform set
			// below.
			AssociatedObject.RenderTransformOrigin=Origin;
			AssociatedObject.LayoutTransform=new TransformGroup()
			{
				Children=new TransformCollection()
				{
					new RotateTransform(GetAngle(AssociatedObject))
				}
			};
		}
		#endregion
	}
}
