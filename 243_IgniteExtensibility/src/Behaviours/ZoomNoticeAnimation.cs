/*
 * Builds a looping storyboard that briefly enlarges an element by a zoom factor and bounces it
 * back to normal size, for use as an INoticeAnimation. Two key-frame animations run in step on
 * ScaleX and ScaleY of the first child of the element's RenderTransform group. DefaultTransform
 * supplies that child as a unit ScaleTransform. The factor comes from the constructor argument and
 * defaults to 1.25.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Ignite.Extensibility.Behaviours
{
	public class ZoomNoticeAnimation : Storyboard, INoticeAnimation
	{
		public static readonly DependencyProperty ZoomFactorProperty = DependencyProperty.Register("ZoomFactor", typeof(double), typeof(ZoomNoticeAnimation), new PropertyMetadata(1.25));

		public double ZoomFactor
		{
			get { return (double) GetValue(ZoomFactorProperty); }
			set { SetValue(ZoomFactorProperty, value); }
		}

		/// <summary>
		/// Only a boxed double changes ZoomFactor. Any other value, null included, keeps 1.25.
		/// </summary>
		public object AnimationProperty
		{
			set
			{
				if (value is double)
					ZoomFactor = (double)value;
			}
		}

		public FrameworkElement TargetElement { get; private set; }
		public bool IsStarted { get; private set; }

		public TransformGroup DefaultTransform
		{
			get
			{
				return new TransformGroup
				{
					Children = new TransformCollection {new ScaleTransform(1, 1)}
				};
			}
		}

		public ZoomNoticeAnimation(object animationProperty, FrameworkElement targetElement)
		{
			// Set before the key frames are built, because they copy ZoomFactor's value. Changing
			// ZoomFactor later does not alter the animation.
			AnimationProperty = animationProperty;
			TargetElement = targetElement;

			var widthAnimation = new DoubleAnimationUsingKeyFrames();

			widthAnimation.SetValue(TargetProperty, TargetElement);
			widthAnimation.SetValue(TargetPropertyProperty, new PropertyPath("RenderTransform.Children[0].ScaleX"));
			// X repeats forever, like Y.
			widthAnimation.RepeatBehavior = RepeatBehavior.Forever;
			// With the default 1.25, the element grows to 125% in 0.25 s, bounces back to 100% by
			// 1.5 s, holds until 2 s, then repeats.
			widthAnimation.KeyFrames = new DoubleKeyFrameCollection
			{
				new LinearDoubleKeyFrame(ZoomFactor, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.25))),
                new EasingDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1.5)), new BounceEase {Bounces = 3}),
				new DiscreteDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(2)))
			};

			Children.Add(widthAnimation);

			var heightAnimation = new DoubleAnimationUsingKeyFrames();

			heightAnimation.SetValue(TargetProperty, targetElement);
			heightAnimation.SetValue(TargetPropertyProperty, new PropertyPath("RenderTransform.Children[0].ScaleY"));
			heightAnimation.RepeatBehavior = RepeatBehavior.Forever;
			// Identical frames keep the height in step with the width, so the element scales
			// uniformly.
			heightAnimation.KeyFrames = new DoubleKeyFrameCollection
			{
				new LinearDoubleKeyFrame(ZoomFactor, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.25))),
				new EasingDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1.5)), new BounceEase {Bounces = 3}),
				new DiscreteDoubleKeyFrame(1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(2)))
			};

			Children.Add(heightAnimation);
		}

		public void Start()
		{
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
				// Cleared before stopping. An InvalidOperationException from the stop is logged,
				// not rethrown.
				IsStarted = false;

				Stop(TargetElement);
			}
			catch (InvalidOperationException ex)
			{
				Logger.Log(this, Level.Error, "Error on zoom notice animation stop: {0}", ex);
			}
		}
	}
}
