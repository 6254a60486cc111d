/*
 * Builds a looping storyboard that nudges an element 10 units in one direction and lets it bounce
 * back, for use as an INoticeAnimation. The direction comes from the constructor argument and
 * picks both the animated axis and the sign of the offset. The property path assumes the element's
 * RenderTransform is a group whose first child is a TranslateTransform, which DefaultTransform
 * supplies. Start and Stop both address TargetElement, and IsStarted guards stopping.
 */
using jaltaRen.Framework.Common.Logging;
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace Ignite.Extensibility.Behaviours
{
	public class BounceNoticeAnimation : Storyboard, INoticeAnimation
	{
		public static readonly DependencyProperty BounceDirectionProperty = DependencyProperty.Register("BounceDirection", typeof(BounceDirection), typeof(BounceNoticeAnimation), new PropertyMetadata(BounceDirection.Up));

		public BounceDirection Direction
		{
			get { return (BounceDirection) GetValue(BounceDirectionProperty); }
			set { SetValue(BounceDirectionProperty, value); }
		}

		/// <summary>
		/// Accepts untyped input. Anything that is not a BounceDirection, null included, leaves
		/// Direction unchanged, which after construction is the default, Up.
		/// </summary>
		public object AnimationProperty
		{
			set
			{
				if (value is BounceDirection)
					Direction = (BounceDirection) value;
			}
		}

		#region INoticeAnimation

		public bool IsStarted { get; private set; }
		public FrameworkElement TargetElement { get; private set; }

		private string TransformString
		{
			get
			{
				// Up and Down move along Y, and every other direction moves along X.
				if (Direction == BounceDirection.Up || Direction == BounceDirection.Down)
					return "RenderTransform.Children[0].Y";

				return "RenderTransform.Children[0].X";
			}
		}

		private double TransformOffset
		{
			get
			{
				// Negative values move up or left in screen coordinates. For example, Left yields
				// X with -10, and Down yields Y with +10.
				if (Direction == BounceDirection.Up || Direction == BounceDirection.Left)
					return -10;

				return 10;
			}
		}

		#endregion

		#region DefaultTransform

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

		public BounceNoticeAnimation (object animationProperty, FrameworkElement targetElement)
		{
			TargetElement = targetElement;
			// This must come before the key frames are built, since TransformString and
			// TransformOffset both read Direction.
			AnimationProperty = animationProperty;

			var bounceAnimation = new DoubleAnimationUsingKeyFrames();

			bounceAnimation.SetValue(TargetProperty, TargetElement);
			bounceAnimation.SetValue(TargetPropertyProperty, new PropertyPath(TransformString));
			bounceAnimation.RepeatBehavior = RepeatBehavior.Forever;
			// One 2-second cycle: the element moves out to the offset in 0.25 s, bounces back to 0
			// by 1.5 s, then rests until 2 s before repeating.
			bounceAnimation.KeyFrames = new DoubleKeyFrameCollection
			{
				new LinearDoubleKeyFrame(TransformOffset, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(0.25))),
				new EasingDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(1.5)), new BounceEase { Bounces = 3 }),
				new DiscreteDoubleKeyFrame(0, KeyTime.FromTimeSpan(TimeSpan.FromSeconds(2)))
			};

			Children.Add(bounceAnimation);
		}

		public void Start()
		{
			// Passing true makes the storyboard controllable, which Stop(TargetElement) relies on.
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
				// Cleared before stopping, so a stop that throws still leaves the animation marked
				// as stopped.
				IsStarted = false;

				Stop(TargetElement);
			}
			catch (InvalidOperationException ex)
			{
				Logger.Log(this, Level.Error, "Error on bounce notice animation stop: {0}", ex);
			}
		}
	}
}
