/*
 * Content control holding Text and SearchTerm dependency properties, both empty strings by
 * default. It can also produce the opening tag of a XAML TextBlock that carries the control's own
 * font size and weight.
 */
using System.Windows;
using System.Windows.Controls;

namespace Ignite.Extensibility.UI.Controls
{
    /// <summary>
    /// Interaction logic for SearchTextBlock.xaml
    /// </summary>
    public partial class SearchTextBlock : ContentControl, ISearchTextElement
    {
        public static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text", typeof(string), typeof(SearchTextBlock), new UIPropertyMetadata(""));
        public static readonly DependencyProperty SearchTermProperty = DependencyProperty.Register("SearchTerm", typeof(string), typeof(SearchTextBlock), new UIPropertyMetadata(""));



        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public string SearchTerm
        {
            get { return (string)GetValue(SearchTermProperty); }
            set { SetValue(SearchTermProperty, value); }
        }

        public SearchTextBlock()
        {
            InitializeComponent();
        }

        public string PrepareTextBlockXaml()
        {
            // FontSize is written with the invariant culture so the number uses a dot, e.g. 14.5
            // rather than 14,5. The result is only an opening tag, so a caller must append the
            // inline content and the closing tag.
            string xaml = "<TextBlock xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\" TextWrapping=\"Wrap\"" +
                " FontSize=\"" + this.FontSize.ToString(System.Globalization.CultureInfo.InvariantCulture) + "\"" +
                " FontWeight=\"" + this.FontWeight.ToString() + "\"" +
                " >";  //Vital to prevent long text images from pushing content far off the screen.
            return xaml;
        }

    }
}
