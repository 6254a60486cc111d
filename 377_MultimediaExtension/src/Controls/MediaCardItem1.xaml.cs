/*
 * Code-behind for a user control that only loads its XAML-defined markup when constructed.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace MultimediaExtension.Controls
{
	public partial class MediaCardItem1 : UserControl
	{
        public MediaCardItem1()
        {
            this.InitializeComponent();
        }
    }
}
