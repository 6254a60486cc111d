/*
 * Code-behind for a user control whose layout and behavior come entirely from its XAML markup.
 */
using EO.WebBrowser;
using MultimediaExtension.Models;
using MultimediaExtension.ViewModels;
using Syncfusion.Windows.Controls.Grid;
using System.Web;
using System.Windows;
using System.Windows.Controls;


namespace MultimediaExtension.Controls
{
    /// <summary>
    /// Interaction logic for MediaGridViewControl.xaml
    /// </summary>
    public partial class MediaGridViewControl : UserControl
    {
        public MediaGridViewControl()
        {
            // This must run first, so that the elements defined in markup exist before any later
            // constructor code uses them.
            this.InitializeComponent();

        }
    }
}
