using System.Windows;

namespace Ignite.Extensibility.Behaviours
{
    /// <summary>
    /// Attached flag that puts a window in full screen (maximized) and back; the main window reads
    /// it to refuse resizing while full screen (it stood nowhere; written from that caller).
    /// </summary>
    public static class FullScreenBehavior
    {
        public static readonly DependencyProperty IsFullScreenProperty = DependencyProperty.RegisterAttached(
            "IsFullScreen", typeof(bool), typeof(FullScreenBehavior), new PropertyMetadata(false, OnIsFullScreenChanged));

        public static bool GetIsFullScreen(DependencyObject element)
        {
            return (bool)element.GetValue(IsFullScreenProperty);
        }

        public static void SetIsFullScreen(DependencyObject element, bool value)
        {
            element.SetValue(IsFullScreenProperty, value);
        }

        private static void OnIsFullScreenChanged(DependencyObject element, DependencyPropertyChangedEventArgs args)
        {
            if (element is Window window)
            {
                window.WindowState = (bool)args.NewValue ? WindowState.Maximized : WindowState.Normal;
            }
        }
    }
}
