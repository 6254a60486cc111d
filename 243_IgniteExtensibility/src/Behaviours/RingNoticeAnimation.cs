/*
 * Builds a looping storyboard that rocks an element's rotation angle between 15 and 25 degrees,
 * for use as an INoticeAnimation. Its path targets LayoutTransform, so the element's
 * LayoutTransform must be a group whose first child is a RotateTransform, which DefaultTransform
 * supplies. Start and Stop address TargetElement, and IsStarted guards stopping.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Ignite.Extensibility.Behaviours
{
	public class RingNoticeAnimation : Storyboard, INoticeAnimation
	{
		public object AnimationProperty { get; set; }

		#region DefaultTransform

		public TransformGroup DefaultTransform
		{
			get
			{
				// Starts at 20 degrees, the middle of the animated range, before the animation
				// runs.
				return new TransformGroup
				{
					Children = new TransformCollection {new RotateTransform(20)}
				};
			}
		}

		#endregion

		public FrameworkElement TargetElement { get; private set; }
		public bool IsStarted { get; private set; }

		public RingNoticeAnimation (object animationProperty, FrameworkElement targetElement)
		{
			TargetElement = targetElement;
			AnimationProperty = animationProperty;

			var ringAnimation = new DoubleAnimationUsingKeyFrames();

			ringAnimation.SetValue(TargetProperty, TargetElement);
			ringAnimation.SetValue(TargetPropertyProperty, new PropertyPath("LayoutTransform.Children[0].Angle"));
			ringAnimation.RepeatBehavior = RepeatBehavior.Forever;

			// Four quick swings in 0.4 s, then a pause at 15 degrees until the 2-second cycle
			// repeats.
			ringAnimation.KeyFrames = new DoubleKeyFrameCollection
			{
				new SplineDoubleKeyFrame(15, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0))),
				new SplineDoubleKeyFrame(25, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.1))),
				new SplineDoubleKeyFrame(15, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.2))),
				new SplineDoubleKeyFrame(25, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.3))),
				new SplineDoubleKeyFrame(15, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.4))),
				new LinearDoubleKeyFrame(15, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(2)))
			};

			Children.Add(ringAnimation);
		}

		public void Start()
		{
			// Passing true makes the storyboard controllable, so Stop(TargetElement) can end it.
			Begin(TargetElement, true);

			IsStarted = true;
		}

		public void Stop()
		{
			if (!IsStarted)
			{
				return;
			}

			try
			{
				// Cleared before stopping. An InvalidOperationException is logged instead of
				// propagating.
				IsStarted = false;

				Stop(TargetElement);
			}
			catch (InvalidOperationException ex)
			{
				Logger.Log(this, Level.Error, "Error on ring notice animation stop: {0}", ex);
			}
		}
	}
}
