// Stand-in for EO.Wpf's WebControl: the WPF control that hosts an EO WebView and shows its
// address, page title or failure message (no HTML is laid out), running the view's shortcuts.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Markup;
using EO.WebBrowser;

[assembly: XmlnsDefinition("http://schemas.essentialobjects.com/wpf/", "EO.Wpf")]

namespace EO.Wpf
{
    public class WebControl : Control
    {
        public static readonly DependencyProperty WebViewProperty =
            DependencyProperty.Register("WebView", typeof(WebView), typeof(WebControl), new PropertyMetadata(null, OnWebViewChanged));

        public WebControl()
        {
            Focusable = true;
        }

        public WebView WebView
        {
            get { return (WebView)GetValue(WebViewProperty); }
            set { SetValue(WebViewProperty, value); }
        }

        private static void OnWebViewChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            WebControl control = (WebControl)d;
            if (e.OldValue is WebView oldView)
                oldView.StateChanged -= control.OnViewStateChanged;
            if (e.NewValue is WebView newView)
                newView.StateChanged += control.OnViewStateChanged;
            control.InvalidateVisual();
        }

        private void OnViewStateChanged(object sender, EventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(InvalidateVisual));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            WebView view = WebView;
            if (view == null)
                return;
            ModifierKeys modifiers = Keyboard.Modifiers;
            // 0x0104 is WM_SYSKEYDOWN (a key with Alt), 0x0100 WM_KEYDOWN.
            Key key = e.Key == Key.System ? e.SystemKey : e.Key;
            view.RaiseKeyDown(new EO.Base.UI.WndMsgEventArgs(IntPtr.Zero, e.Key == Key.System ? 0x0104 : 0x0100, (IntPtr)KeyInterop.VirtualKeyFromKey(key), IntPtr.Zero));
            int command = view.FindShortcut(KeyInterop.VirtualKeyFromKey(e.Key), (modifiers & ModifierKeys.Control) != 0, (modifiers & ModifierKeys.Alt) != 0, (modifiers & ModifierKeys.Shift) != 0);
            if (command != 0)
            {
                e.Handled = true;
                view.ExecCommand(command);
            }
        }

        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);
            dc.DrawRectangle(Background ?? Brushes.White, null, new Rect(0, 0, ActualWidth, ActualHeight));
            WebView view = WebView;
            if (view == null || string.IsNullOrEmpty(view.Url))
                return;
            string state = view.IsLoading ? "Loading " + view.Url : view.ErrorMessage ?? view.Title ?? view.Url;
            dc.DrawText(new FormattedText(state, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, new Typeface("Segoe UI"), 14, Foreground ?? Brushes.Black, 1.0), new Point(4, 4));
        }
    }
}

namespace EO.WebBrowser.Wpf { internal static class NamespaceHolder { } }
