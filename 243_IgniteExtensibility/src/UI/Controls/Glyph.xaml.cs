/*
 * Shows a DataTemplate in PART_Content, set either directly through GlyphTemplate or by resource
 * key through GlyphTemplateName. A change to either property runs UpdateGlyphTemplate. A non-empty
 * name wins and overwrites GlyphTemplate with the template found under that key.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ignite.Extensibility.UI.Controls {
    /// <summary>
    /// Interaction logic for Glyph.xaml
    /// </summary>
    public partial class Glyph : UserControl {
        public Glyph() {
            InitializeComponent();
            // This runs after InitializeComponent so that PART_Content exists before its template
            // is assigned.
            UpdateGlyphTemplate();
        }

        /// <summary>
        /// The resource key of a DataTemplate available to our control
        /// </summary>
        public static readonly DependencyProperty GlyphTemplateNameProperty = DependencyProperty.Register(
            "GlyphTemplateName", typeof (string), typeof (Glyph), new PropertyMetadata(null, OnGlyphTemplateNameChanged));

        public string GlyphTemplateName {
            get { return (string) GetValue(GlyphTemplateNameProperty); }
            set { SetValue(GlyphTemplateNameProperty, value); }
        }

        private static void OnGlyphTemplateNameChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (d != null && d is Glyph) {
                (d as Glyph).UpdateGlyphTemplate();
            }
        }

        public static readonly DependencyProperty GlyphTemplateProperty = DependencyProperty.Register("GlyphTemplate",
            typeof (DataTemplate), typeof (Glyph), new PropertyMetadata(null, OnGlyphTemplateUpdated));

        public DataTemplate GlyphTemplate {
            get { return (DataTemplate) GetValue(GlyphTemplateProperty); }
            set { SetValue(GlyphTemplateProperty, value); }
        }

        private static void OnGlyphTemplateUpdated(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            if (d != null && d is Glyph) {
                (d as Glyph).UpdateGlyphTemplate();
            }
        }

        private void UpdateGlyphTemplate() {
            if (!string.IsNullOrEmpty(GlyphTemplateName)) {
                // FindResource throws if the key is not found, and 'as' gives null when the
                // resource is not a DataTemplate. Setting GlyphTemplate here fires
                // OnGlyphTemplateUpdated and reruns this method. The second lookup returns the
                // same template, so the value does not change and no further callback follows.
                GlyphTemplate = FindResource(GlyphTemplateName) as DataTemplate;
            }

            PART_Content.ContentTemplate = GlyphTemplate;
        }

    }
}
