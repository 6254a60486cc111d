/*
 * Lets a window be dragged by pressing the left mouse button on chosen grab elements, which
 * default to the whole window. Attaching pairs the behaviour with any SnapWindowBehaviour on the
 * same window and subscribes one filtered mouse-move stream per grab element. Each qualifying move
 * calls DragMove. Changing the GrabWindow attached property disposes those subscriptions and
 * builds new ones, and detaching unpairs and disposes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interactivity;
using Ignite.Extensibility.Utilities;
using jaltaRen.Framework.Common.Logging;

namespace Ignite.Extensibility.Behaviours
{
	public class MoveWindowBehaviour : SelfReferencingBehaviour<Window>
	{
		private static readonly Point DefaultPoint = new Point (double.MaxValue, double.MaxValue);
		/// <summary>
		/// Holds a list so several elements can act as grab handles. Its change callback rebuilds
		/// the subscriptions for the new list.
		/// </summary>
		private static readonly DependencyProperty GrabWindowProperty =
			DependencyProperty.RegisterAttached (
				"GrabWindow",
				typeof (List<FrameworkElement>),
				typeof (MoveWindowBehaviour),
				new PropertyMetadata (null, OnGrabWindowChanged));

		/// <summary>
		/// Defaults to true, and is read on each mouse move, so toggling it takes effect without
		/// resubscribing.
		/// </summary>
		private static readonly DependencyProperty IsMoveEnabledProperty =
			DependencyProperty.RegisterAttached (
				"IsMoveEnabled",
				typeof (bool),
				typeof (MoveWindowBehaviour),
				new PropertyMetadata (true));

		protected Point _lastLocation = DefaultPoint;
		private IDisposable _observeMouseLeftButtonDownEvents;
		private IDisposable _observePreviewMouseLeftButtonUpEvents;
		private List<IDisposable> _observePreviewMouseMoveEvents = new List<IDisposable> ();

		#region Attached Properties

		public static List<FrameworkElement> GetGrabWindow (Window window)
		{
			// An unset value falls back to a new one-element list holding the window itself.
			var fe = window.GetValue (GrabWindowProperty) as List<FrameworkElement>;

			return fe ?? new List<FrameworkElement> { window };
		}

		public static void SetGrabWindow (Window window, FrameworkElement value)
		{
			window.SetValue (GrabWindowProperty, new List<FrameworkElement> { value });
		}

		public static void SetGrabWindowMultiple (Window window, List<FrameworkElement> values)
		{
			window.SetValue (GrabWindowProperty, values);
		}

		private static void OnGrabWindowChanged (DependencyObject sender, DependencyPropertyChangedEventArgs e)
		{
			try
			{
				// A change on a window where no MoveWindowBehaviour is found is ignored.
				// Exceptions are logged, not rethrown.
				var behavior = GetSourceBehavior<MoveWindowBehaviour> (sender as Window);

				if (behavior == null)
				{
					return;
				}

				// Unregistering first disposes and clears the old targets' subscriptions before
				// the new ones are added.
				behavior.UnregisterReactiveEvents ();
				behavior.RegisterReactiveEvents ();
			}
			catch (Exception ex)
			{
				Logger.Log (Level.Error, "Error on grab window changed: {0}", ex);
			}
		}

		public static bool GetIsMoveEnabled (Window window)
		{
			return (bool)window.GetValue (IsMoveEnabledProperty);
		}

		public static void SetIsMoveEnabled (Window window, bool value)
		{
			window.SetValue (IsMoveEnabledProperty, value);
		}

		#endregion

		#region Methods

		protected override void OnAttached ()
		{
			base.OnAttached ();

			// Snap behaviours are paired before mouse events flow, and OnDetaching undoes both
			// steps in reverse order.
			PairWithSnapBehaviors ();
			RegisterReactiveEvents ();
		}

		protected override void OnDetaching ()
		{
			UnpairWithSnapBehaviors ();
			UnregisterReactiveEvents ();

			base.OnDetaching ();
		}

		private void RegisterReactiveEvents ()
		{
			var grabTargets = GetGrabWindow (AssociatedObject);

			if (grabTargets == null)
			{
				return;
			}

			foreach (var grabTarget in grabTargets)
			{
				// The filter is evaluated on every move: moving must be enabled, the left button
				// must be held, and the pointer must be over this grab target or the window must
				// hold capture. Points are mapped to screen coordinates, and DistinctUntilChanged
				// drops repeated identical points so they do not trigger another DragMove.
				var disposable = AssociatedObject.ObserveMouseMoveEvents ()
					.Where (e =>
							GetIsMoveEnabled (AssociatedObject) &&
							e.EventArgs.LeftButton == MouseButtonState.Pressed &&
							(grabTarget.ContainsMousePoint () ||
							 AssociatedObject.IsMouseCaptured))
					.Select (e => grabTarget.PointToScreen (e.EventArgs.GetPosition (grabTarget)))
					.DistinctUntilChanged ()
					.Subscribe (p =>
							{
								// Returns without dragging while the window or any element inside
								// it holds mouse capture.
								if (AssociatedObject.IsMouseCaptureWithin)
								{
									return;
								}

								AssociatedObject.DragMove ();
							});

				// Kept so UnregisterReactiveEvents can dispose every target's subscription.
				_observePreviewMouseMoveEvents.Add (disposable);
			}
		}

		private void UnregisterReactiveEvents ()
		{
			if (_observeMouseLeftButtonDownEvents != null)
			{
				_observeMouseLeftButtonDownEvents.Dispose ();
			}

			if (_observePreviewMouseLeftButtonUpEvents != null)
			{
				_observePreviewMouseLeftButtonUpEvents.Dispose ();
			}

			if (_observePreviewMouseMoveEvents != null)
			{
				// Disposing and then clearing the list keeps subscriptions from piling up when
				// RegisterReactiveEvents runs again.
				_observePreviewMouseMoveEvents.ForEach (e => e.Dispose ());

				_observePreviewMouseMoveEvents.Clear ();
			}
		}

		private void PairWithSnapBehaviors ()
		{
			// ToList takes a snapshot of the snap behaviours before each one is told about this
			// instance.
			Interaction.GetBehaviors (AssociatedObject)
				.OfType<SnapWindowBehaviour> ()
				.ToList ()
				.ForEach (b => b.PairWithMoveBehavior (this));
		}

		private void UnpairWithSnapBehaviors ()
		{
			Interaction.GetBehaviors (AssociatedObject)
				.OfType<SnapWindowBehaviour> ()
				.ToList ()
				.ForEach (b => b.UnpairWithMoveBehavior (this));
		}

		#endregion
	}
}
