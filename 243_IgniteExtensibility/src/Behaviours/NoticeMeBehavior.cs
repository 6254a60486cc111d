/*
 * Attaches an attention-getting animation to an element and runs it while AnimationTrigger is
 * true. On attach it builds one INoticeAnimation from AnimationType and AnimationParameter. Unless
 * told not to, it installs that animation's default transform on the element, and it starts the
 * animation at once if the trigger is already set. Later trigger changes start or stop that same
 * animation, and the element's Unloaded event or detaching stops it.
 */
using System.Windows;
using System.Windows.Interactivity;

namespace Ignite.Extensibility.Behaviours
{
	public class NoticeMeBehavior : SelfReferencingBehaviour<FrameworkElement>
	{
		public static readonly DependencyProperty AnimationTriggerProperty = DependencyProperty.Register("AnimationTrigger", typeof(bool), typeof(NoticeMeBehavior), new PropertyMetadata(false, OnAnimationTriggerPropertyChanged));

		public bool AnimationTrigger
		{
			get 
			{ 
				return (bool)GetValue(AnimationTriggerProperty);
			}
			set 
			{ 
				SetValue(AnimationTriggerProperty, value);
			}
		}

		/// <summary>
		/// This can fire before attach. In that case no animation exists yet, and Start and Stop do
		/// nothing.
		/// </summary>
		private static void OnAnimationTriggerPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
		{
			var instance = obj as NoticeMeBehavior;

			if (instance == null)
			{
				return;
			}

			instance.UpdateAnimation((bool)args.NewValue);
		}

		public enum NoticeAnimationType
		{
			BounceNotice, // Required parameter property is BounceDirection enum
			ZoomNotice,			// Optional attribute is zoom factor
			PulseNotice,
			RingNotice
		}

		public static readonly DependencyProperty AnimationTypeProperty = DependencyProperty.Register("AnimationType", typeof(NoticeAnimationType), typeof(NoticeMeBehavior), new PropertyMetadata(NoticeAnimationType.BounceNotice));

		public NoticeAnimationType AnimationType
		{
			get { return (NoticeAnimationType)GetValue(AnimationTypeProperty); }
			set { SetValue(AnimationTypeProperty, value); }
		}

		public static readonly DependencyProperty AnimationParameterProperty = DependencyProperty.Register("AnimationParameter", typeof(object), typeof(NoticeMeBehavior), new PropertyMetadata());

		public object AnimationParameter
		{
			get { return GetValue(AnimationParameterProperty); }
			set { SetValue(AnimationParameterProperty, value); }
		}

		public static readonly DependencyProperty OverrideDefaultTransformProperty = DependencyProperty.Register("OverrideDefaultTransform", typeof(bool), typeof(NoticeMeBehavior), new PropertyMetadata(false));

		public bool OverrideDefaultTransform
		{
			get { return (bool)GetValue(OverrideDefaultTransformProperty); }
			set { SetValue(OverrideDefaultTransformProperty, value); }
		}

		public static readonly DependencyProperty UseRenderTransformProperty = DependencyProperty.Register("UseRenderTransform", typeof(bool), typeof(NoticeMeBehavior), new PropertyMetadata(true));

		public bool UseRenderTransform
		{
			get { return (bool)GetValue(UseRenderTransformProperty); }
			set { SetValue(UseRenderTransformProperty, value); }
		}

		private INoticeAnimation _animationStoryboard;

		protected override void OnAttached()
		{
			base.OnAttached();

			// AnimationType and AnimationParameter are read only here, so setting them after
			// attach does not change the animation.
			_animationStoryboard = PrepareAnimation();

			// The animations' property paths expect a transform group with a specific first child.
			// With OverrideDefaultTransform set, the element must already provide such a group.
			if (_animationStoryboard != null && !OverrideDefaultTransform)
			{
				if (UseRenderTransform)
				{
					AssociatedObject.RenderTransform = _animationStoryboard.DefaultTransform;
					// Scaling and rotation pivot on the left edge at half height.
					AssociatedObject.RenderTransformOrigin = new Point(0, 0.5);
				}
				else
				{
					// RingNoticeAnimation animates LayoutTransform, so it needs UseRenderTransform
					// set to false. The bounce and zoom paths address RenderTransform instead.
					AssociatedObject.LayoutTransform = _animationStoryboard.DefaultTransform;
				}
			}

			AssociatedObject.Unloaded += OnAssociatedObjectUnloaded;

			// Covers a trigger that was set to true before attach, when its change callback found
			// no animation to start.
			if (AnimationTrigger)
			{
				StartAnimation();
			}
		}


		protected override void OnDetaching()
		{
			AssociatedObject.Unloaded -= OnAssociatedObjectUnloaded;
			StopAnimation();

			base.OnDetaching();
		}

		private void OnAssociatedObjectUnloaded(object sender, RoutedEventArgs e)
		{
			// Stops the animation when the element leaves the tree, even if the trigger is still
			// true.
			StopAnimation();
		}

		private void StartAnimation()
		{
			if (_animationStoryboard != null)
			{
				_animationStoryboard.Start();
			}
		}

		private void StopAnimation()
		{
			if (_animationStoryboard != null)
			{
				_animationStoryboard.Stop();
			}
		}

		private void UpdateAnimation (bool start)
		{
			if (start)
			{
				StartAnimation();
			}
			else
			{
				StopAnimation();
			}
		}

		private INoticeAnimation PrepareAnimation()
		{
			switch (AnimationType)
			{
				case NoticeAnimationType.BounceNotice:
					return new BounceNoticeAnimation(AnimationParameter, AssociatedObject);
				case NoticeAnimationType.ZoomNotice:
					return new ZoomNoticeAnimation(AnimationParameter, AssociatedObject);
				case NoticeAnimationType.PulseNotice:
					return new PulseNoticeAnimation(AnimationParameter, AssociatedObject);
				case NoticeAnimationType.RingNotice:
					return new RingNoticeAnimation(AnimationParameter, AssociatedObject);
			}

			// Reached only for values outside the enum. Every later use checks for null.
			return null;
		}
	}
}
