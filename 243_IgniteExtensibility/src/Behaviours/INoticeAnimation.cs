/*
 * Contract for an animation on a FrameworkElement that callers start and stop. It exposes the
 * element, its default transform group and whether it is running.
 */
using System.Windows;
using System.Windows.Media;

namespace Ignite.Extensibility.Behaviours
{
    public interface INoticeAnimation
    {
        object AnimationProperty { set; }

        TransformGroup DefaultTransform { get; }

        bool IsStarted { get; }

        FrameworkElement TargetElement { get; }

        void Start();

        void Stop();
    }
}
