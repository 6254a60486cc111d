/*
 * Builds a looping storyboard that fades an element's Opacity from 1 to 0 and back, then holds it
 * visible, for use as an INoticeAnimation. Start begins it as controllable on TargetElement and
 * Stop ends it there, with IsStarted guarding against stopping one that never began.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Ignite.Extensibility.Behaviours
{
	public class PulseNoticeAnimation : Storyboard, INoticeAnimation
	{
		public object AnimationProperty { get; set; }

		#region INoticeAnimation

		private string PropertyString
		{
			get { return "Opacity"; }
		}

		public FrameworkElement TargetElement { get; private set; }
		public bool IsStarted { get; private set; }

		#endregion

		#region DefaultTransform

		/// <summary>
		/// The storyboard animates Opacity directly, so the behaviour installs only this neutral
		/// translate.
		/// </summary>
		public TransformGroup DefaultTransform
		{
			get
			{
				return new TransformGroup
				{
					Children = new TransformCollection {new TranslateTransform(0, 0)}
				};
			}
		}

		#endregion

		public PulseNoticeAnimation (object animationProperty, FrameworkElement targetElement)
		{
			TargetElement = targetElement;
			AnimationProperty = animationProperty;

			var bounceAnimation = new DoubleAnimationUsingKeyFrames();

			bounceAnimation.SetValue(TargetProperty, TargetElement);
			bounceAnimation.SetValue(TargetPropertyProperty, new PropertyPath(PropertyString));
			bounceAnimation.RepeatBehavior = RepeatBehavior.Forever;

			// One 4-second cycle: the element fades out over the first second, comes back in by 2
			// s, then stays fully opaque until 4 s.
			bounceAnimation.KeyFrames = new DoubleKeyFrameCollection
			{
				new EasingDoubleKeyFrame ( 1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0))),
				new EasingDoubleKeyFrame ( 0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1))),
				new EasingDoubleKeyFrame ( 1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(2))),
				new EasingDoubleKeyFrame ( 1, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(4)))
			};

			Children.Add(bounceAnimation);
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
				// Cleared first, so a stop that throws still counts as stopped. Such errors are
				// only logged.
				IsStarted = false;

				Stop(TargetElement);
			}
			catch (InvalidOperationException ex)
			{
				Logger.Log(this, Level.Error, "Error on pulse notice animation stop: {0}", ex);
			}
		}
	}
}
