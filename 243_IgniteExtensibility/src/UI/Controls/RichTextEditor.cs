using System.Windows;
using System.Windows.Controls;

namespace Ignite.Extensibility.UI.Controls {
    /// <summary>
    /// Hosts a rich text box. While IsReadOnly is set, RichTextboxAssistant drops the edits of a box
    /// inside it, so they never reach the bound document.
    /// </summary>
    public class RichTextEditor : ContentControl {
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register(
            "IsReadOnly", typeof (bool), typeof (RichTextEditor), new PropertyMetadata(false));

        public bool IsReadOnly {
            get { return (bool) GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }
    }
}
