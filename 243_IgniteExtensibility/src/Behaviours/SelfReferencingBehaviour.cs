/*
 * Lets static property callbacks find the behaviour instance attached to an object. On attach,
 * each behaviour adds itself to a list stored in an attached property on its target, and on detach
 * it removes itself. GetSourceBehavior then searches that list by type. The attached property is a
 * static field of the generic class, so each closed type, such as the FrameworkElement and
 * DependencyObject forms, registers and reads its own separate list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;
using jaltaRen.Framework.Common.Logging;

namespace Ignite.Extensibility.Behaviours
{
	public class SelfReferencingBehaviour<T>:Behavior<T> where T:DependencyObject
	{
		/// <summary>
		/// Registered once per closed generic type; the shared name is accepted because each
		/// registration has a different owner type.
		/// </summary>
		private static readonly DependencyProperty SourceBehaviorsProperty= DependencyProperty.RegisterAttached(
		                                                                                                         "SourceBehaviors",
		                                                                                                         typeof(List<Behavior<T>>),
		                                                                                                         typeof(SelfReferencingBehaviour<T>),
		                                                                                                         new PropertyMetadata(null));

		public static List<Behavior<T>> GetSourceBehaviors(T target)
		{
			return target.GetValue(SourceBehaviorsProperty) as List<Behavior<T>>;
		}

		public static void SetSourceBehaviors(T target,List<Behavior<T>> value)
		{
			target.SetValue(SourceBehaviorsProperty,value);
		}

		/// <summary>
		/// Keeps at most one behaviour per exact runtime type: a second instance of the same type
		/// is not added, so lookups keep returning the first.
		/// </summary>
		public static void SetSourceBehavior(T target,Behavior<T> behavior)
		{
			var behaviors=GetSourceBehaviors(target);
			if(behaviors==null)
			{
				behaviors=new List<Behavior<T>>();
			}
			else
			{
				var behaviourOfType=behaviors.FirstOrDefault((b)=>b.GetType() ==behavior.GetType());
				if(behaviourOfType !=null)
				{
					return;
				}
			}
			behaviors.Add(behavior);
			// When the list already existed, this stores the same reference again, which is not a
			// value change.
			target.SetValue(SourceBehaviorsProperty,behaviors);
		}

		/// <summary>
		/// Returns the first registered behaviour whose type is TBehavior or derives from it, or
		/// null when there is no list or no match. Any exception, including the one raised for a
		/// null target, is logged and also yields null.
		/// </summary>
		public static TBehavior GetSourceBehavior<TBehavior>(T target)where TBehavior:Behavior<T>
		{
		    try
		    {
		        var behaviors = GetSourceBehaviors(target);

		        if (behaviors == null) return default(TBehavior);
		        var type = typeof(TBehavior);
		        foreach (var behavior in behaviors)
		        {
		            var behaviorType = behavior.GetType();
		            if (behaviorType == type || behaviorType.IsSubclassOf(type))
		                return behavior as TBehavior;
		        }
		    }
		    catch (Exception ex)
		    {
                Logger.Log(Level.Error,"Error getting source behavior: {0}",ex);
		    }

		    return default(TBehavior);
		}


		#region Overrides of Behavior

		/// <summary>
		/// Called after the behavior is attached to an AssociatedObject.
		/// </summary>
		/// <remarks>Override this to hook up functionality to the AssociatedObject.</remarks>
		protected override void OnAttached()
		{
			base.OnAttached();
			SetSourceBehavior(AssociatedObject,this);
		}

		/// <summary>
		/// Called when the behavior is being detached from its AssociatedObject.
		/// </summary>
		protected override void OnDetaching()
		{
			// Removes this instance by reference, leaving the entries of other behaviours on the
			// target in place.
			var behaviors=GetSourceBehaviors(AssociatedObject);
			if(behaviors !=null)
			{
				behaviors.Remove(this);
			}
			base.OnDetaching();
		}
		#endregion
	}
}
