/*
 * User control that carries a title, an expanded flag, a header object and a content object as
 * dependency properties for its markup to bind to. None of them has a change callback, so
 * everything these values drive happens in the XAML.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ignite.Extensibility.UI.Controls
{
    public partial class HeaderedPanel : UserControl
    {
        /// <summary>
        /// The title defaults to an empty string, not null.
        /// </summary>
        public static readonly DependencyProperty PanelTitleProperty = DependencyProperty.Register("PanelTitle", typeof(string), typeof(HeaderedPanel), new PropertyMetadata(""));
        /// <summary>
        /// Panels start expanded unless IsExpanded is set to false.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(HeaderedPanel), new PropertyMetadata(true));
        /// <summary>
        /// PanelHeader and PanelContent take any object and default to null.
        /// </summary>
        public static readonly DependencyProperty PanelHeaderProperty = DependencyProperty.Register("PanelHeader", typeof(object), typeof(HeaderedPanel), new PropertyMetadata(null));
        public static readonly DependencyProperty PanelContentProperty = DependencyProperty.Register("PanelContent", typeof(object), typeof(HeaderedPanel), new PropertyMetadata(null));

        public string PanelTitle
        {
            get { return (string)GetValue(PanelTitleProperty); }
            set { SetValue(PanelTitleProperty, value); }
        }

        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        public object PanelHeader
        {
            get { return GetValue(PanelHeaderProperty); }
            set { SetValue(PanelHeaderProperty, value); }
        }

        public object PanelContent
        {
            get { return GetValue(PanelContentProperty); }
            set { SetValue(PanelContentProperty, value); }
        }

        public HeaderedPanel()
        {
            InitializeComponent();
        }
    }
}
